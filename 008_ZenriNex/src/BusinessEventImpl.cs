/*
 * Models a named business event and the complex type that serves as its input. Init must run
 * first: it sets the name and editable flag, and either uses the given type directly or, when old
 * or new data is requested, builds a wrapper schema type with data fields plus a path string.
 * GenerateInput then returns either the new node unchanged or an XmlInfoSet holding the path and
 * both nodes. Hashing and equality rest on a cached key built from the name, schema URI and type
 * name.
 */
namespace ZenriNex
{
	using System;

	public class BusinessEventImpl : IBusinessEvent
	{
		public string WrappedCType = null;

        public object TransientRulesTag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }
		public void Init(Schema ownerSchema, string name, bool editable, Schema.ComplexType type, bool createOld, bool createNew)
		{
			this.name = name;
			this.editable = editable;
			if (type != null)
			{
				WrappedCType = type.Name;
				// With neither flag set, hasOld stays false, so GenerateInput passes the new node
				// through as the input.
				if (createOld == false && createNew == false)
					ctype = type;
				else
				{
					// create wrapper type
					hasOld = true;
					// Entries alternate between field id and field type; the "x:" prefix matches
					// the reference "x" added to the new schema below.
					System.Collections.ArrayList ars = new System.Collections.ArrayList();
					if (createOld)
					{
						ars.Add(BusinessEventImpl.oldDataID);
						ars.Add("x:"+type.Name);
					}
					if (createNew)
					{
						ars.Add(BusinessEventImpl.newDataID);
						ars.Add("x:"+type.Name);
					}
					ars.Add(BusinessEventImpl.pathID);
					ars.Add(typeof(string));
					Schema s = null;
					// An element already carrying the event's name is reused rather than creating
					// a second schema.
					if (ownerSchema.FindElement(name)==null)
						lock (ownerSchema)
						{
							s = Schema.CreateSimpleSchema(ownerSchema, name, ars.ToArray());
							s.AddReference("x", type.OwnerSchema);
						}
					else
						s = ownerSchema;
					ctype = s.FindElement(name);
				}
			}
		}

		public bool DragDropEvent
		{
			get { return dragDropEvent; }
			set { dragDropEvent = value; }
		}

		public IDataSource GenerateInput(string path , IDataSourceNode oldData, IDataSourceNode newData)
		{
			if (hasOld)
			{				
				XmlInfoSet height = new XmlInfoSet();
				
				height.Schema = ctype.OwnerSchema;
				height.SchemaElementName = ctype.Name;
				height[pathID] = path;
				height[oldDataID] = oldData;
				height[newDataID] = newData;
				return height;
			}
			else
			{
				return newData;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}



		public Schema.ComplexType Input
		{
			get
			{
				return ctype;
			}
		}

		public bool Editable
		{
			get
			{
				return editable;
			}
		}

		public const string oldDataID = "oldData";
		public const string newDataID = "newData";
		const string pathID = "pathOfNode";

		string name = null;
		bool editable = false;
		Schema.ComplexType ctype = null;
		object tag = null;
		bool dragDropEvent = false;
		private bool hasOld = false;
		string hcode = null;

		public override int GetHashCode()
		{
			if (hcode == null)
			{
				// Cached on the first call, so later Name changes leave the hash unchanged; e.g.
				// Name "Save", schema Uri "u", type "T" gives "Save.u.T", and with no type
				// "Save.".
				hcode = ctype==null? "" : ctype.OwnerSchema.Uri + "." + ctype.Name;
				hcode = Name + "." + hcode;
				return hcode.GetHashCode();
			}
			else
				return hcode.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			BusinessEventImpl bev = (BusinessEventImpl)obj;
			return bev.GetHashCode().ToString() == this.GetHashCode().ToString();
		}
	}
}
