using ZenriNex;
using System;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownList")]
	public class DropdownList : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IDropdownList
	{
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Looks the schema up by its namespace key. Schema and element name are written into
		/// storage, so storage must be created first.
		/// </summary>
		public DropdownList(ZenriNex.IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "DropdownList";
			App = app;

		}

		public DropdownList(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;

		}

		/// <summary>
		/// Leaves storage unset, so Schema, SchemaElementName and every property throw until
		/// ImportData or another constructor supplies storage.
		/// </summary>
		public DropdownList()
		{
		}

		public DropdownList(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// Storage must exist before ImportData runs. ImportData replaces it when copying, and the
		/// schema is then taken from the source.
		/// </summary>
		public DropdownList(ZenriNex.IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Builds a detached copy that holds only the fields recorded in the changed-field table.
		/// The copy shares this object's schema and element name, but its own change status is left
		/// unset. When nothing has changed, or no field has been recorded, the result is an empty
		/// object that still has ChangesOnly set.
		/// </summary>
		public DropdownList GetChanges()
		{
			DropdownList chgObj = new DropdownList(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			chgObj.ChangesOnly = true;
			if (this.ChangeStatus != ZenriNex.ChangeStatus.None)
			{
				if (this.storage.Contains(ChangedFieldsID))
				{
					System.Collections.Hashtable tbl;
					tbl = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
					foreach (string fld in tbl.Keys)
					{
						// Copies the stored value by reference under the same key. A child node
						// held in a field is shared with this object, not cloned.
						chgObj.storage[fld] = this.storage[fld];
					}
					return chgObj;
				}
				else
				{
					return chgObj;
				}
			}
			else
			{
				return chgObj;
			}
		}

		/// <summary>
		/// Stored inside the data under a reserved key, so the status travels with exported data.
		/// An absent key reads as None.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ZenriNex.ChangeStatus.None;
				}
				else
				{
					return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
				}
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}

		#region QueryRequest class

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Declared in Fields element
			/// </summary>
			public void AddField(DropdownList.BaseField field, AggregateType aggType)
			{
				// Rebuilds the array on every call, so adding n fields costs O(n²). A null Fields
				// array starts an empty list.
				System.Collections.Generic.List<FieldReference> fields = (this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fRef = new FieldReference((string)field);
				fRef.AggregateType = aggType;
				fields.Add(fRef);
				this.Fields = fields.ToArray();
			}

		}
		#endregion QueryRequest class

		#region BaseField class
		[CeliumGenerated]
		public class BaseField
		{
			/// <summary>
			/// Backing storage for implicit conversion to string
			/// </summary>
			private string field;

			/// <summary>
			/// Constructs a new instance of type BaseField with a specified field
			/// </summary>
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Convertion operator for Field classes, converts from type Field to a string containing the name of the field
			/// <remarks>Allows the use of a Field type as a string value equal to the field name</remarks>
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		#endregion BaseField class

		#region Name
		/// <summary>
		/// Returns the names of the dropdown.
		/// </summary>
		[CeliumGenerated]
		public class NameField : BaseField
		{
            public NameField(string a): base(a){}
		}
		#endregion Name

		#region Description
		/// <summary>
		/// Returns the descriptions for the dropdown.
		/// </summary>
		[CeliumGenerated]
		public class DescriptionField : BaseField
		{
            public DescriptionField(string a): base(a){}
		}
		#endregion Description

		#region Position
		/// <summary>
		/// This number controls the position of the DropdownList in the order that they are listed. For DropdownLists the Position is ascending.
		/// </summary>
		[CeliumGenerated]
		public class PositionField : BaseField
		{
            public PositionField(string a): base(a){}
		}
		#endregion Position

		#region Members
		/// <summary>
		/// Stores the sets of groups of dropdown list members.
		/// </summary>
		[CeliumGenerated]
		public class MembersField : BaseField
		{
            public MembersField(string a): base(a){}
		}
		#endregion Members

		#region SubDropDownList
		/// <summary>
		/// Stores subdropdown lists for a dropping dropdown list.
		/// </summary>
		[CeliumGenerated]
		public class SubDropDownListField : BaseField
		{
            public SubDropDownListField(string a): base(a){}
		}
		#endregion SubDropDownList

		#region GenerationScript
		/// <summary>
		/// Obsolete
		/// </summary>
		[CeliumGenerated]
		public class GenerationScriptField : BaseField
		{
            public GenerationScriptField(string a): base(a){}
		}
		#endregion GenerationScript

		#region _CreatedBy
		/// <summary>
		/// Managed field. This field displays the administrator that created the row for this object in the database
		/// </summary>
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
            public _CreatedByField(string a): base(a){}
		}
		#endregion _CreatedBy

		#region _CreatedDate
		/// <summary>
		/// Managed field. This field displays the date this object was created in the database.
		/// </summary>
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
            public _CreatedDateField(string a): base(a){}
		}
		#endregion _CreatedDate

		#region _ModifiedBy
		/// <summary>
		/// Managed field. This field displays the last administrator that modified this row for this object in the database.
		/// </summary>
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
            public _ModifiedByField(string a): base(a){}
		}
		#endregion _ModifiedBy

		#region _ModifiedDate
		/// <summary>
		/// Managed field. This field displays the date this object was modified in the database.
		/// </summary>
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
            public _ModifiedDateField(string a): base(a){}
		}
		#endregion _ModifiedDate

		#region ID
		/// <summary>
		/// Managed field. Unique ID of row.
		/// </summary>
		[CeliumGenerated]
		public class IDField : BaseField
		{
            public IDField(string a): base(a){}
		}
		#endregion ID

		#region Predicate class
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		#endregion Predicate class

		#region Pred class
		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Returns the names of the dropdown.
			/// </summary>
			public static DropdownList.Predicate Name(string val)
			{
				// Builds the filter text as Name ="value". The value is not escaped, so a quote
				// inside val ends the literal early. A null val throws NullReferenceException.
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "Name =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Returns the descriptions for the dropdown.
			/// </summary>
			public static DropdownList.Predicate Description(string val)
			{
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "Description =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// This number controls the position of the DropdownList in the order that they are listed. For DropdownLists the Position is ascending.
			/// </summary>
			public static DropdownList.Predicate Position(double val)
			{
				// Numbers are left unquoted. Because ToString uses the current culture, 1.5 may
				// appear as 1,5 on some machines.
				string q = "";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "Position =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Managed field. This field displays the administrator that created the row for this object in the database
			/// </summary>
			public static DropdownList.Predicate _CreatedBy(string val)
			{
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "_CreatedBy =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Managed field. This field displays the date this object was created in the database.
			/// </summary>
			public static DropdownList.Predicate _CreatedDate(System.DateTime val)
			{
				// Dates are formatted with the current culture's ToString, so the text differs
				// from machine to machine.
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "_CreatedDate =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Managed field. This field displays the last administrator that modified this row for this object in the database.
			/// </summary>
			public static DropdownList.Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Managed field. This field displays the date this object was modified in the database.
			/// </summary>
			public static DropdownList.Predicate _ModifiedDate(System.DateTime val)
			{
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return p;
			}

			/// <summary>
			/// Managed field. Unique ID of row.
			/// </summary>
			public static DropdownList.Predicate ID(string val)
			{
				string q = "\"";
				DropdownList.Predicate p = new DropdownList.Predicate();
				p.Text = "ID =" + q + val.ToString() + q;
				return p;
			}
		}
		#endregion Pred class

		#region Fields class
		[CeliumGenerated]
		public class Fields
		{
			public static DropdownList.NameField Name = new DropdownList.NameField("Name");
			public static DropdownList.DescriptionField Description = new DropdownList.DescriptionField("Description");
			public static DropdownList.PositionField Position = new DropdownList.PositionField("Position");
			public static DropdownList.MembersField Members = new DropdownList.MembersField("Members");
			public static DropdownList.SubDropDownListField SubDropDownList = new DropdownList.SubDropDownListField("SubDropDownList");
			public static DropdownList.GenerationScriptField GenerationScript = new DropdownList.GenerationScriptField("GenerationScript");
			public static DropdownList._CreatedByField _CreatedBy = new DropdownList._CreatedByField("_CreatedBy");
			public static DropdownList._CreatedDateField _CreatedDate = new DropdownList._CreatedDateField("_CreatedDate");
			public static DropdownList._ModifiedByField _ModifiedBy = new DropdownList._ModifiedByField("_ModifiedBy");
			public static DropdownList._ModifiedDateField _ModifiedDate = new DropdownList._ModifiedDateField("_ModifiedDate");
			public static DropdownList.IDField ID = new DropdownList.IDField("ID");
		}
		#endregion Fields class

		#region IsPresent methods
		/// <summary>
		/// Reports only fields that were present at import time, not fields set later.
		/// </summary>
		public bool IsPresent(DropdownList.BaseField field)
		{
			return this.IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		#endregion IsPresent methods

		#region GetCType method
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownList");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownList").FindField(fieldName);
		}
		#endregion GetCType method

		/// <summary>
		/// Only a single node is accepted; anything else throws InvalidCastException. With copyData
		/// set, the data is cloned into fresh storage, and the change-tracking key is passed on.
		/// Without it, this object wraps the caller's storage, so edits show up on both sides.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if (!(data is ZenriNex.IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				// Schema and element name must be set on the new storage before importing, because
				// the import runs against that schema.
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);

				this.storage = newStorage;
			}
			else
			{
				// This cast throws if the node is not an XmlInfoSet.
				storage = (XmlInfoSet)data;
			}
			// Records which schema fields the source actually carried, so IsPresent can tell a
			// missing field from one that holds its default value. Fields set later through the
			// property setters are never added here.
			foreach (ZenriNex.Schema.ElementField fld in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(fld.Name) != null)
				{
					initializedFields[fld.Name] = true;
				}
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}

		public override void ChangedField(string fieldName)
		{
			// Any field change marks the whole object as an update, even if it was inserted
			// earlier. The collection's Add and Insert set Insert again when the object is placed
			// in a sequence.
			this.ChangeStatus = ChangeStatus.Update;
			// The changed-field table is created lazily on the first change. Both null and DBNull
			// count as absent, because imported storage may hold either.
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable table = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
			table[fieldName] = true;
		}
		public DropdownListTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new DropdownListTypeServices(app.Host);
		}
		#region Type Get/Set Properties
		#region Scalar Property: Name
		/// <summary>
		/// Returns the names of the dropdown.
		/// </summary>
		public string Name
		{
			get
			{
				// A missing or DBNull value reads as an empty string, so an empty name cannot be
				// told apart from an unset one without IsPresent.
				object tmp = storage["Name"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmp;
				}
			}
			set
			{
				storage["Name"] = value;
				this.ChangedField("Name");
			}
		}
		#endregion Name

		#region Scalar Property: Description
		/// <summary>
		/// Returns the descriptions for the dropdown.
		/// </summary>
		public string Description
		{
			get
			{
				object tmp = storage["Description"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmp;
				}
			}
			set
			{
				storage["Description"] = value;
				this.ChangedField("Description");
			}
		}
		#endregion Description

		#region Scalar Property: Position
		/// <summary>
		/// This number controls the position of the DropdownList in the order that they are listed. For DropdownLists the Position is ascending.
		/// </summary>
		public double Position
		{
			get
			{
				object tmp = storage["Position"];
				if (tmp == null || tmp == DBNull.Value)
				{
					// A missing value reads as 0, the same as an explicit position of 0.
					return 0;
				}
				else
				{
					return (double)tmp;
				}
			}
			set
			{
				storage["Position"] = value;
				this.ChangedField("Position");
			}
		}
		#endregion Position

		#region Scalar Property: Members
		/// <summary>
		/// Stores the sets of groups of dropdown list members.
		/// </summary>
		public DropdownListMembersSequence Members
		{
			get
			{
				object tmp = storage["Members"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return null;
				}
				// Wraps the stored child without copying, so edits to the returned sequence change
				// this object's data in place. A new wrapper is returned on each get.
				return new DropdownListMembersSequence(tmp as IDataSource, false);
			}
			set
			{
				// Stores the exported node itself, not a copy. Assigning null clears the field and
				// still marks it as changed.
				storage["Members"] = (value == null) ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("Members");
			}
		}
		#endregion Members

		#region Scalar Property: SubDropDownList
		/// <summary>
		/// Stores subdropdown lists for a dropping dropdown list.
		/// </summary>
		public DropdownListSequence SubDropDownList
		{
			get
			{
				object tmp = storage["SubDropDownList"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return null;
				}
				return new DropdownListSequence(tmp as IDataSource, false);
			}
			set
			{
				storage["SubDropDownList"] = (value == null) ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("SubDropDownList");
			}
		}
		#endregion SubDropDownList

		#region Scalar Property: GenerationScript
		/// <summary>
		/// Obsolete
		/// </summary>
		public DropdownListGenerationScript GenerationScript
		{
			get
			{
				object tmp = storage["GenerationScript"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return null;
				}
				return new DropdownListGenerationScript(tmp as IDataSource, false);
			}
			set
			{
				storage["GenerationScript"] = (value == null) ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("GenerationScript");
			}
		}
		#endregion GenerationScript

		#region Scalar Property: _CreatedBy
		/// <summary>
		/// Managed field. This field displays the administrator that created the row for this object in the database
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object tmp = storage["_CreatedBy"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmp;
				}
			}
			set
			{
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		#endregion _CreatedBy

		#region Scalar Property: _CreatedDate
		/// <summary>
		/// Managed field. This field displays the date this object was created in the database.
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get
			{
				object tmp = storage["_CreatedDate"];
				if (tmp == null || tmp == DBNull.Value)
				{
					// A missing date reads as the shared NullDate value, not DateTime.MinValue.
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)tmp;
				}
			}
			set
			{
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		#endregion _CreatedDate

		#region Scalar Property: _ModifiedBy
		/// <summary>
		/// Managed field. This field displays the last administrator that modified this row for this object in the database.
		/// </summary>
		public string _ModifiedBy
		{
			get
			{
				object tmp = storage["_ModifiedBy"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmp;
				}
			}
			set
			{
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		#endregion _ModifiedBy

		#region Scalar Property: _ModifiedDate
		/// <summary>
		/// Managed field. This field displays the date this object was modified in the database.
		/// </summary>
		public System.DateTime _ModifiedDate
		{
			get
			{
				object tmp = storage["_ModifiedDate"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)tmp;
				}
			}
			set
			{
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		#endregion _ModifiedDate

		#region Scalar Property: ID
		/// <summary>
		/// Managed field. Unique ID of row.
		/// </summary>
		public string ID
		{
			get
			{
				object tmp = storage["ID"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmp;
				}
			}
			set
			{
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		#endregion ID
		#endregion Scalar Properties
		/// <summary>
		/// Routes to the base one-argument import, not to the override above.
		/// </summary>
		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
