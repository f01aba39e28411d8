/*
 * Margin stores a splitter bar's screen rectangle as two x and two y coordinates, with edge and
 * size properties, hit and overlap tests, and a Union that merges two bars into one 5-pixel-thick
 * bar. Its Controlling1, Controlling2 and Clone return null in the base. ControlNameList is an
 * ordered list of control-name strings with value-equality lookup, a slash-joined Key and the
 * child-add and find calls used by AppSharp.XAML parsing. Both types move their contents through
 * SerializationInfo, with StringArrayList storing its entries as one string array.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using AppSharp.XAML;
namespace calrora.Splitter
{
	[Serializable]
	public class Margin
	{
		public int ScreenX1=0; //left/top
		public int ScreenX2=0; //right/bottom
		public int ScreenY1=0;
		public int ScreenY2=0;
		public int Merged=0;
		//for nicer view
		public int OrigLeft;
		public int OrigTop;
		public int OrigHeight;
		public int OrigWidth;

		
		public Margin()
		{
		}
		/// <summary>
		/// Reads every field back from info, and DeSerialize writes the same keys; the type for
		/// each Controlling list comes from the current property value.
		/// </summary>
		public void Serialize(SerializationInfo info, StreamingContext context)
		{
            ScreenX1 = info.GetInt32("ScreenX1");
            ScreenX2 = info.GetInt32("ScreenX2");
            ScreenY1 = info.GetInt32("ScreenY1");
            ScreenY2 = info.GetInt32("ScreenY2");
            Merged = info.GetInt32("Merged");
            OrigLeft = info.GetInt32("OrigLeft");
            OrigTop = info.GetInt32("OrigTop");
            OrigHeight = info.GetInt32("OrigHeight");
            OrigWidth = info.GetInt32("OrigWidth");
            Controlling1 = (ControllingList)info.GetValue("Controlling1", Controlling1.GetType());
            Controlling2 = (ControllingList)info.GetValue("Controlling2", Controlling2.GetType());
        }
        public void DeSerialize(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ScreenX1", ScreenX1);
            info.AddValue("ScreenX2", ScreenX2);
            info.AddValue("ScreenY1", ScreenY1);
            info.AddValue("ScreenY2", ScreenY2);
            info.AddValue("Merged", Merged);
            info.AddValue("OrigLeft", OrigLeft);
            info.AddValue("OrigTop", OrigTop);
            info.AddValue("OrigHeight", OrigHeight);
            info.AddValue("OrigWidth", OrigWidth);
            info.AddValue("Controlling1", Controlling1);
            info.AddValue("Controlling2", Controlling2);
        }
		[PropertyNonSerialized]
		public int Left
		{get{return ScreenX1;} set {ScreenX1=value;}}
		[PropertyNonSerialized]
		public int Right
		{get{return ScreenX2;} set {ScreenX2=value;}}
		[PropertyNonSerialized]
		public int Top
		{get{return ScreenY1;} set {ScreenY1=value;}}
		[PropertyNonSerialized]
		public int Bottom
		{get{return ScreenY2;} set {ScreenY2=value;}}
		/// <summary>
		/// Setting Width moves only the right edge, so Left 100 with Width 5 gives Right 105.
		/// </summary>
		[PropertyNonSerialized]
		public int Width
		{get{return ScreenX2-ScreenX1;} set {ScreenX2=ScreenX1+value;}}
		[PropertyNonSerialized]
		public int Height
		{get {return ScreenY2-ScreenY1;} set {ScreenY2=ScreenY1+value;}}
        /// <summary>
        /// The base returns null and discards assignments, yet ToString dereferences both
        /// properties.
        /// </summary>
        [PropertyNonSerialized]
        public virtual ControllingList Controlling1 {
            get {
                return null;
            }
            set {
            }
        }
        [PropertyNonSerialized]
        public virtual ControllingList Controlling2 {
            get {
                return null;
            }
            set {
            }
        }

		/// <summary>
		/// Both rectangles grow by feather on every side before the test, so bars at x 100-105 and
		/// 110-115 with feather 3 become 97-108 and 107-118 and intersect.
		/// </summary>
		public bool Intersects(Margin other, int feather)
		{
			Rectangle r1=new Rectangle(ScreenX1, ScreenY1,
				ScreenX2-ScreenX1, ScreenY2-ScreenY1);
			Rectangle r2=new Rectangle(other.ScreenX1, other.ScreenY1,
				other.ScreenX2-other.ScreenX1, other.ScreenY2-other.ScreenY1);
            r1.Inflate(new Size(feather, feather));
            r2.Inflate(new Size(feather, feather));
            return r1.IntersectsWith(r2);
		}
		/// <summary>
		/// Rectangle.Contains counts the left and top edges but not the right and bottom ones.
		/// </summary>
		public bool Intersects(int x, int y)
		{
			Rectangle r1=new Rectangle(ScreenX1, ScreenY1,
				ScreenX2-ScreenX1, ScreenY2-ScreenY1);
            return r1.Contains(new Point(x, y));
		}

		/// <summary>
		/// With horizVert false the result is a 5-wide vertical bar from the smaller Top to the
		/// larger Bottom, so (100,0)-(105,200) and (102,180)-(107,400) give (100,0)-(105,400); with
		/// horizVert true it is a 5-high horizontal bar.
		/// </summary>
		public static void Union(Margin r1, Margin r2, Margin rOut, bool horizVert)
		{
			if (!horizVert)
			{
				rOut.Left=Math.Min(r1.Left, r2.Left);
				rOut.Top=Math.Min(r1.Top, r2.Top);
				rOut.Right=rOut.Left+5;
				rOut.Bottom=Math.Max(r1.Bottom, r2.Bottom);
			}
			else
			{
				rOut.Left=Math.Min(r1.Left, r2.Left);
				rOut.Top=Math.Min(r1.Top, r2.Top);
				rOut.Right=Math.Max(r1.Right, r2.Right);
				rOut.Bottom=rOut.Top+5;
			}
		}
		public virtual Margin Clone()
		{
			return null;
		}
		public override string ToString()
		{
			Rectangle r1=new Rectangle(ScreenX1, ScreenY1,
				ScreenX2-ScreenX1, ScreenY2-ScreenY1);
			return "c1: "+Controlling1.ToString()+" c2: "+Controlling2.ToString()+"  " + r1.ToString()+ " m: " + Merged;
		}
	}
    public class StringArrayList : ArrayList {
        /// <summary>
        /// Replaces the contents with the string array stored under "Arr"; DeSerialize writes that
        /// array, and ToArray throws if any entry is not a string.
        /// </summary>
        public void Serialize(SerializationInfo info, StreamingContext context) {
            string[] strings = (string[])info.GetValue("Arr", typeof(string[]));
            base.Clear();
            base.AddRange(strings);
        }
        public void DeSerialize(SerializationInfo info, StreamingContext context) {
            info.AddValue("Arr", base.ToArray(typeof(string)));
        }
    }
    [Serializable]
    public class ControlNameList : StringArrayList, ISerializable, ISupportsChildAdd, ISupportsChildEdit
    {
        public ControlNameList() {
        }
        /// <summary>
        /// The ISerializable constructor reads through Serialize, while GetObjectData writes
        /// through DeSerialize.
        /// </summary>
        public ControlNameList(SerializationInfo info, StreamingContext context)
        {
            Serialize(info, context);
        }
        public const string Separator="/";
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            DeSerialize(info, context);
        }
        /// <summary>
        /// Renames entries in place by lookup, keeping their order; for example, {a,b} with a
        /// mapped to x gives {x,b}.
        /// </summary>
        public void ReplaceNames(Hashtable namesLookup)
		{
			for (int i=0; i<Count; i++) 
			{
				if (namesLookup.Contains(this[i]))
					this[i]=namesLookup[this[i]].ToString();
			}
		}
        /// <summary>
        /// Joins the names with "/" and drops the final separator, so {a,b} gives "a/b" and an
        /// empty list gives "".
        /// </summary>
        public string Key { 
            get {
                string val="";
                foreach (string str in this)
                    val += str + Separator;
                if (val.EndsWith(Separator))
                    val = val.Substring(0, val.Length - 1);
                return val;
            }
        }
		public object Clone()
		{
			ControlNameList tl=new ControlNameList();
			foreach (string s in this)
				tl.Add(s);
			return tl;
		}
        #region List
        /// <summary>
        /// Uses string ==, so names match by value and case.
        /// </summary>
        public bool Contains(string item) {
			foreach (string str in this)
			{
                if (item == str)
					return true;
			}
			return false;
        }
		/// <summary>
		/// Removes only the first equal name and does nothing when the name is absent.
		/// </summary>
		public void Remove(string item)
		{
			int i=0;
			int index=-1;
			foreach (string str in this)
			{
				if (item==str)
				{
					index=i;
					break;
				}
				i++;
			}
			if (index != -1)
				RemoveAt(index);
		}
        #endregion
		public void AddMany(ControlNameList cl)
		{
			foreach (string item in cl)
				Add(item);
		}

        #region Parsing
        public void FinishedChildAdd() {
        }
        /// <summary>
        /// The id is ignored, and the child's ToString is stored.
        /// </summary>
        public void Add(string id, object child) {
            Add(child.ToString());
        }
        /// <summary>
        /// Returns the id itself when an equal name is present, otherwise null.
        /// </summary>
        public object FindObject(string id) {
            foreach (string item in this) {
                if (id == item)
                    return id;
            }
            return null;
        }

        public IEnumerator[] GetChildrenEnumerator() {
            return new IEnumerator[] { this.GetEnumerator() };
        }
        #endregion Parsing
    }
}
