/*
 * Represents one Model record whose values live in an XmlInfoSet keyed by field name. Typed
 * properties read with defaults and record change tracking when written. Every property setter
 * calls ChangedField, which sets the ___ChangeStatus entry to Changed and adds the field name to a
 * Hashtable stored under ___ChangedFields; GetChanges then copies only the listed fields into a
 * new Model. ImportData fills the storage, either by copying or by adopting the source, and notes
 * which schema fields carried data so that IsPresent can report them. Nested classes supply
 * field-name tokens, query field lists and text predicates.
 */
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Model")]
	public class Model : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IModel
	{
          /// <summary>
          /// Storage key under which the Hashtable of changed field names is kept alongside the
          /// data fields.
          /// </summary>
          private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that held data at import. Only ImportData adds entries, property
		/// setters do not, and entries are never removed.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		public Model(ZenriNex.IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			// The schema is looked up on the host by its namespace key. Storage is created first
			// because Schema and SchemaElementName write through to it.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "Model";
			App = app;
		}

		public Model(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			// Only the complex type's name is used, as the element name.
			SchemaElementName = ctype.Name;
		}

		public Model()
		{
		}

		public Model(ZenriNex.IDataSource source) : this(source, true) 
		{
		}

		public Model(ZenriNex.IDataSource source, bool copy) 
		{
			storage = new ZenriNex.XmlInfoSet();
			// Storage is created before ImportData, which may replace it. The schema and element
			// name are then read from source, which must implement IProvidesSchema or the cast
			// throws.
			ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

	    public Model GetChanges() 
		{                    
              // The result shares this Model's schema and element, but starts with empty storage
              // and ChangesOnly set.
              Model changes = new Model(Schema, Schema.FindElement(SchemaElementName));
              changes.ChangesOnly = true;

              // Was not changed, so no change tracking info set
		    if (ChangeStatus == ChangeStatus.Unchanged) {
		        return changes;
		    }

		    // Changed, export only the changed fields
		    if (storage.Contains(ChangedFieldsID)) {
		        System.Collections.Hashtable fieldList = (System.Collections.Hashtable) storage[ChangedFieldsID];
		        // Each listed field is copied straight into the result's storage, bypassing
		        // ChangedField, so the copy records no change tracking of its own. Example: after
		        // Author and then Version are set, the table holds both names and the result
		        // carries exactly those two values.
		        foreach (string fieldID in fieldList.Keys) {
		            changes.storage[fieldID] = storage[fieldID];
		        }
		        return changes;
		    }

		    // The status is not Unchanged but no change table exists, as when ChangeStatus was
		    // assigned directly; the result stays empty.
		    return changes;
	    }

	    public ZenriNex.ChangeStatus ChangeStatus
	    {
	      get 
	      {
	        // A missing status entry reads as Unchanged.
	        if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
	        return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
	      }
	      set
	      {
	        storage["___ChangeStatus"] = value;
	      }
	    }

	    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() 
		{
			return base.ExportData();
		}

        public bool IsPresent(BaseField field) 
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName) 
		{
			// True only for fields recorded during ImportData.
			return initializedFields.Contains(fieldName);
		}

	
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
		{
			// The schema is looked up again on each call; nothing is cached. GetFieldDef below
			// does the same.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Model");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Model").FindField(fieldName);
		}

		public override void ImportData(ZenriNex.IDataSource data, bool copyData) 
		{
			// Only a node is accepted; any other data source throws InvalidCastException before
			// storage is touched.
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
			if (copyData) 
			{
				ZenriNex.XmlInfoSet newStorage = new ZenriNex.XmlInfoSet();
				// The new storage takes this Model's current schema and element name. The (source,
				// copy) constructor assigns the source's schema only after this method returns.
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
			    newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else 
			{
				// Without copying, the source node itself becomes the storage, so later writes go
				// to it; it must be an XmlInfoSet or the cast throws.
				storage = (ZenriNex.XmlInfoSet)data;
			}
			// Presence is judged against the source's own schema element: each defined field with
			// non-null child data is recorded for IsPresent.
			foreach (ZenriNex.Schema.ElementField fldDef in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(fldDef.Name) != null) initializedFields[fldDef.Name] = true;
			}
		}

		public override ZenriNex.Schema Schema
		{ 
			get {return storage.Schema;}
			set {storage.Schema = value;}
		}
	
		public override string SchemaElementName 
		{
			get {return storage.SchemaElementName;}
			set {storage.SchemaElementName = value;}
		}

		public override void ChangedField(string fieldName) {
		    ChangeStatus = ChangeStatus.Changed;
		    // The table is created on the first change, when the entry is null or DBNull.
		    if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
		        storage[ChangedFieldsID] = new System.Collections.Hashtable();
		    }
		    System.Collections.Hashtable fieldList = (System.Collections.Hashtable) storage[ChangedFieldsID];
		    // Keys are field names, so setting the same field twice leaves a single entry.
		    fieldList[fieldName] = true;
		}

		public ModelTypeServices Services(ZenriNex.IApplicationRepository app) 
		{
			return new ModelTypeServices(app.Host);
		}


		public FieldDefinitionSequence Field
		{
			get 
			{
				// The nested sequence wraps the stored data with the copy flag false; null or
				// DBNull reads as null. DropdownList and StringTableFolder follow the same
				// pattern.
				object val = storage["Field"];
				if (val == null || val == System.DBNull.Value) return null;
				return new FieldDefinitionSequence(val as ZenriNex.IDataSource, false);
			}
			set
			{
				// A null value clears the entry; otherwise the sequence's exported data is stored.
				// Either way the field is marked changed.
				storage["Field"] = ((object)value == null) ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField("Field");
			}
		}


		public DropdownListSequence DropdownList
		{
			get 
			{
				object val = storage["DropdownList"];
				if (val == null || val == System.DBNull.Value) return null;
				return new DropdownListSequence(val as ZenriNex.IDataSource, false);
			}
			set
			{
				storage["DropdownList"] = ((object)value == null) ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField("DropdownList");
			}
		}


		public ModelStringTableFolderSequence StringTableFolder
		{
			get 
			{
				object val = storage["StringTableFolder"];
				if (val == null || val == System.DBNull.Value) return null;
				return new ModelStringTableFolderSequence(val as ZenriNex.IDataSource, false);
			}
			set
			{
				storage["StringTableFolder"] = ((object)value == null) ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField("StringTableFolder");
			}
		}

	
		public string Author
		{
			get 
			{
				// Missing or DBNull values read as an empty string, the same default the other
				// string properties use.
				object val = storage["Author"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Author"] = value;
				ChangedField("Author");
			}
		}

		public string Version
		{
			get 
			{
				object val = storage["Version"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Version"] = value;
				ChangedField("Version");
			}
		}

		public string URI
		{
			get 
			{
				object val = storage["URI"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["URI"] = value;
				ChangedField("URI");
			}
		}

		public bool IsFormTrack
		{
			get 
			{
				object val = storage["IsFormTrack"];
				// Missing reads as false.
				if (val == null || val == System.DBNull.Value) return false;
				return (bool)val;
			}
			set
			{
				storage["IsFormTrack"] = value;
				ChangedField("IsFormTrack");
			}
		}

		public string _CreatedBy
		{
			get 
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get 
			{
				object val = storage["_CreatedDate"];
				// Missing dates read as Radeo.Utilities.Utility.NullDate; _ModifiedDate does the
				// same.
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get 
			{
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get 
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get 
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

        #region ISupportsSaxda Members

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            // The explicit interface import delegates to the base single-argument ImportData.
            base.ImportData(data);
        }

        #endregion

        [CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails 
		{
			public void AddField(BaseField field, ZenriNex.AggregateType aggType) 
			{
				// Fields is copied into a list, or a new list if it is null; the reference is
				// appended and the array replaced. Example: two calls starting from null leave a
				// two-element array, and repeating a field adds a duplicate entry.
				System.Collections.Generic.List<ZenriNex.FieldReference> resFields = (Fields == null) ? new System.Collections.Generic.List<ZenriNex.FieldReference>(): new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
				ZenriNex.FieldReference fRef = new ZenriNex.FieldReference((string)field);
				fRef.AggregateType = aggType;
				resFields.Add(fRef);
				Fields = resFields.ToArray();
			}
		}
		[CeliumGeneratedAttribute()]
		public class BaseField 
		{
			private string field;
			public BaseField(string field) 
			{
				this.field = field;
			}

			/// <summary>
			/// This conversion lets any BaseField subclass be passed wherever a field name string
			/// is needed, as in Sort, Find and AddField.
			/// </summary>
			public static implicit operator string(BaseField bf) 
			{
				return bf.field;
			}
		}
		/// <summary>
		/// The subclasses add no members; they only give each field its own type.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class FieldField : BaseField 
		{
			public FieldField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class DropdownListField : BaseField 
		{
			public DropdownListField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class StringTableFolderField : BaseField 
		{
			public StringTableFolderField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class AuthorField : BaseField 
		{
			public AuthorField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class VersionField : BaseField 
		{
			public VersionField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class URIField : BaseField 
		{
			public URIField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class IsFormTrackField : BaseField 
		{
			public IsFormTrackField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField 
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField 
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField 
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField 
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class IDField : BaseField 
		{
			public IDField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class Predicate 
		{
			/// <summary>
			/// Text holds the finished condition built by the Pred helpers.
			/// </summary>
			public string Text;
		}
		[CeliumGeneratedAttribute()]
		public class Pred 
		{
			public static Predicate Author (string val) 
			{
				string quot = "\"";
				Predicate pred1 = new Predicate();
				// The text has a space before the equals sign and none after it. Example:
				// Author("x") gives Author ="x".
				pred1.Text = "Author =" + quot + val.ToString() + quot;
				return pred1;
			}
			public static Predicate Version (string val) 
			{
				string quot = "\"";
				Predicate pred2 = new Predicate();
				pred2.Text = "Version =" + quot + val.ToString() + quot;
				return pred2;
			}
			public static Predicate URI (string val) 
			{
				string quot = "\"";
				Predicate pred3 = new Predicate();
				pred3.Text = "URI =" + quot + val.ToString() + quot;
				return pred3;
			}
			public static Predicate IsFormTrack (bool val) 
			{
				// The empty quote leaves the bool unquoted: IsFormTrack(true) gives IsFormTrack
				// =True, in bool.ToString's capitalised form.
				string quot = "";
				Predicate pred4 = new Predicate();
				pred4.Text = "IsFormTrack =" + quot + val.ToString() + quot;
				return pred4;
			}
			public static Predicate _CreatedBy (string val) 
			{
				string quot = "\"";
				Predicate pred5 = new Predicate();
				pred5.Text = "_CreatedBy =" + quot + val.ToString() + quot;
				return pred5;
			}
			public static Predicate _CreatedDate (System.DateTime val) 
			{
				string quot = "\"";
				Predicate pred6 = new Predicate();
				// DateTime.ToString() formats with the current culture, so the predicate text
				// depends on it.
				pred6.Text = "_CreatedDate =" + quot + val.ToString() + quot;
				return pred6;
			}
			public static Predicate _ModifiedBy (string val) 
			{
				string quot = "\"";
				Predicate pred7 = new Predicate();
				pred7.Text = "_ModifiedBy =" + quot + val.ToString() + quot;
				return pred7;
			}
			public static Predicate _ModifiedDate (System.DateTime val) 
			{
				string quot = "\"";
				Predicate pred8 = new Predicate();
				pred8.Text = "_ModifiedDate =" + quot + val.ToString() + quot;
				return pred8;
			}
			public static Predicate ID (string val) 
			{
				string quot = "\"";
				Predicate pred9 = new Predicate();
				pred9.Text = "ID =" + quot + val.ToString() + quot;
				return pred9;
			}
		}
		[CeliumGeneratedAttribute()]
		public class Fields 
		{
			/// <summary>
			/// Shared instances whose wrapped names match the storage keys that the properties use.
			/// </summary>
			public static FieldField Field = new FieldField("Field");
			public static DropdownListField DropdownList = new DropdownListField("DropdownList");
			public static StringTableFolderField StringTableFolder = new StringTableFolderField("StringTableFolder");
			public static AuthorField Author = new AuthorField("Author");
			public static VersionField Version = new VersionField("Version");
			public static URIField URI = new URIField("URI");
			public static IsFormTrackField IsFormTrack = new IsFormTrackField("IsFormTrack");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

	}
}
