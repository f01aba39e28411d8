/*
 * Multi-part sort key: each slot holds an IComparable value and a direction flag, filled in order
 * by AddKey. CompareTo walks the slots pairwise and returns the first nonzero result as +1 or -1,
 * inverted for descending slots.
 */
using System;

namespace ZenriNex
{
	public class CompoundKey: IComparable
	{
		public object[] Data;
		bool[] AscDesc;

		int pos = 0;

		public CompoundKey(int count)
		{
			this.Data = new object[count];
			this.AscDesc = new bool[count];
			pos = 0;
		}


        public CompoundKey(XmlSequence seq) 
        {
            this.Data = new object[seq.Count / 2];
            this.AscDesc = new bool[seq.Count / 2];
            object val = null;
            bool IsVal = false;
            foreach (object tmp in seq)
            {
                if (!IsVal)
                {
                    val = tmp;
                    IsVal = true;
                    continue;
                }
                IsVal = false;
                if ((val is IDataSourceSequence) && ((IDataSourceSequence)val).Count == 1) val = ((IDataSourceSequence)val).ItemAt(1);
                // support XmlInfoSets (in the future, we should detect that it's not really a Metadata item)
                if (val is IDataSourceNode)
                {
                    IDataSourceNode tmpNode = val as IDataSourceNode;
                    val = tmpNode.GetChildData("@_position");

                }
                object ascdesc;
                ascdesc = tmp;
                if (ascdesc is IDataSourceNode)
                    ascdesc = "";

                this.AddKey(val, ascdesc.ToString() == "ascending");

            }
        }



		/// <summary>
		/// A value that is not IComparable throws InvalidCastException. Adding more keys than the
		/// constructor count throws IndexOutOfRangeException.
		/// </summary>
		public void AddKey(object val, bool ascDesc)
		{
            if (val is IComparable)
            {
                this.Data[pos] = val;
                this.AscDesc[pos] = ascDesc;
                pos++;
            }
            else
            {
                throw new InvalidCastException("Error Adding to CompoundKey");
            }
		}

		/// <summary>
		/// Converts obj2 to obj1's type before comparing, and returns -1 when either side is null.
		/// </summary>
		public static int CompareItems(IComparable obj1, IComparable obj2)
		{
            if (obj1 == null || obj2 == null) return -1;
			return obj1.CompareTo(Convert.ChangeType(obj2, obj1.GetType()));
		}

		/// <summary>
		/// Uses this key's directions. Example: (3,"b") vs (3,"a") with slot 2 descending: slot 1
		/// ties, slot 2 gives 1, which maps to -1. Keys of unequal length that tie on the shared
		/// slots give 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			CompoundKey otherKey = (CompoundKey)obj;

			int i = 0;

			int lastResult = 0;
			while(i < this.Data.Length && i < otherKey.Data.Length
				&& lastResult == 0)
			{
				int retGreater = (AscDesc[i]) ? 1 : -1;
				int retLess = (AscDesc[i]) ? -1 : 1;

				IComparable left = this.Data[i] as IComparable;
				IComparable right = otherKey.Data[i] as IComparable;

				int thisResult = CompareItems(left, right);
				if(thisResult > 0)
					lastResult = retGreater;
				else if(thisResult < 0)
					lastResult = retLess;

				i++;
			}

			return lastResult;
		}
	}
}
