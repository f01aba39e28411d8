/*
 * Wraps one host-list entry in an XmlInfoSet described by a schema element: a host name, a port, a
 * position, creation and modification stamps, and an ID. Typed properties read and write that
 * store by field name. Each setter marks the node Changed and records the field in a hidden
 * ___ChangedFields hashtable, which GetChanges later uses to copy only the edited fields into a
 * fresh node. ImportData either copies or adopts an incoming data source and notes which schema
 * fields arrived non-null, which IsPresent then reports. Nested types supply typed field names,
 * equality predicate text and aggregate field lists for queries.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections.Generic;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;
	 
	using System.Xml.Serialization;
	using System.Collections;
	using Radeo.Utilities;

	[XmlType(TypeName="ApplicationServerMongoDBOptionsHostList", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated]
	public class ApplicationServerMongoDBOptionsHostList: BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationServerMongoDBOptionsHostList {

		#region Constructors 

		/// <summary>
		/// Looks up the schema on the repository's host by its fixed namespace key and binds this
		/// node to the ApplicationServerMongoDBOptionsHostList element. Storage has to exist first
		/// because the Schema and SchemaElementName setters write into it.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList(IApplicationRepository app) {
			storage = new XmlInfoSet(); 
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationServerMongoDBOptionsHostList";
			App = app;
		}
		
		/// <summary>
		/// Binds to a schema and complex type supplied by the caller, leaving host and App unset.
		/// GetChanges uses this form to build its result node.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		public ApplicationServerMongoDBOptionsHostList() {}

		/// <summary>
		/// Defaults to the copy path of ImportData, which builds a new XmlInfoSet instead of
		/// adopting the source object itself.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList(IDataSource source) : this(source, true) {}

		/// <summary>
		/// The source must implement IProvidesSchema, or the casts after the import throw
		/// InvalidCastException. Schema and element name are assigned after ImportData has replaced
		/// storage, so they land on the final store and not on the empty one created just above.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		#endregion

		/// <summary>
		/// Storage key for the hashtable of edited field names, which is kept beside the field
		/// values.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields"; 
		public bool ChangesOnly; 
		/// <summary>
		/// Returns a new ChangesOnly node bound to the same schema element, holding only the fields
		/// named in the changed-field table. For example, after only Port is set to 27017, the
		/// result holds Port and nothing else. An Unchanged node, or one with no table, yields an
		/// empty node. The ___ChangeStatus entry is not transferred because it is never listed in
		/// the table.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList GetChanges() {
			ApplicationServerMongoDBOptionsHostList tmp = new ApplicationServerMongoDBOptionsHostList(Schema, Schema.FindElement(SchemaElementName));
			tmp.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Unchanged) return tmp;
            
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys) {
					tmp.storage[fieldName] = storage[fieldName];
				}
				return tmp;
			} else {
				return tmp;
			}
		}
		/// <summary>
		/// Kept inside the store under its own key instead of in a field; when the entry is absent
		/// the node counts as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get { return storage.Contains("___ChangeStatus")
					   ? (ChangeStatus) storage["___ChangeStatus"]
					   : ChangeStatus.Unchanged;
			}
			set { storage["___ChangeStatus"] = value; }
		}

		#region Interface Implementations 

		IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); } 
		#endregion
		/// <summary>
		/// Only ImportData fills initializedFields. So this reports fields that arrived with
		/// imported data, not fields set later through properties.
		/// </summary>
		public bool IsPresent(ApplicationServerMongoDBOptionsHostList.BaseField field) { 
			return IsPresent((string)field); 
		} 
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		} 
		/// <summary>
		/// Resolves the complex type by the same namespace key and element name that the repository
		/// constructor uses.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerMongoDBOptionsHostList");
		} 
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
				.FindElement("ApplicationServerMongoDBOptionsHostList").FindField(fieldName);
	    }
	      
	    /// <summary>
	    /// Names of fields found non-null in imported sources. Entries are only ever added, so
	    /// names from an earlier import remain after a later one.
	    /// </summary>
	    private Hashtable initializedFields = new Hashtable();
	    /// <summary>
	    /// Accepts only a node and throws InvalidCastException for anything else. The copy path
	    /// builds a new XmlInfoSet under this node's current schema and element name, and passes
	    /// along the changed-fields key. The other path adopts the source object, which must itself
	    /// be an XmlInfoSet.
	    /// </summary>
	    public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is ZenriNex.IDataSourceNode)) throw new InvalidCastException();
			if (copyData) {
				XmlInfoSet xiSet = new XmlInfoSet(); 
				xiSet.Schema = Schema;
				xiSet.SchemaElementName = SchemaElementName;
				xiSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = xiSet; 
			} else {
				storage = (XmlInfoSet)data;
			} 
			// Walks the fields of the source's own schema element, not this node's, and marks each
			// field that has child data.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) == null) continue;
				initializedFields[field.Name] = true; 
			} 
		} 
		#region Base Node Overrides 
		/// <summary>
		/// Both values live on the store, so when ImportData swaps storage they follow the new
		/// store.
		/// </summary>
		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
        
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
      
		/// <summary>
		/// Every property setter calls this. It marks the node Changed, even one previously stamped
		/// New, and adds the field name to the table. The table is created when the entry reads as
		/// either null or DBNull.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		} 
		/// <summary>
		/// Builds a new services object from the repository's host on each call.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostListTypeServices Services(IApplicationRepository app) {
			return new ApplicationServerMongoDBOptionsHostListTypeServices(app.Host);
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
		    /// <summary>
		    /// Copies the current Fields array into a list, appends one reference carrying the
		    /// aggregate type, and stores a new array. A null Fields starts from an empty list, so
		    /// repeated calls accumulate references in call order.
		    /// </summary>
		    public void AddField(ApplicationServerMongoDBOptionsHostList.BaseField field, AggregateType aggType) {
			    List<FieldReference> newList = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
			    FieldReference newRef = new FieldReference(field);
			    newRef.AggregateType = aggType;
			    newList.Add(newRef);
			    Fields = newList.ToArray();
		    }      
		}

        [CeliumGenerated()]
        public class BaseField
        {
            private string field;
            public BaseField(string field)
            {
                this.field = field;
            }
            /// <summary>
            /// Lets any typed field object be passed where a field-name string is expected, as
            /// IsPresent does.
            /// </summary>
            public static implicit operator string(ApplicationServerMongoDBOptionsHostList.BaseField bf)
            {
                return bf.field;
            }
        }
        [CeliumGenerated()]
        public class HostNameField : BaseField
        {
            public HostNameField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class PortField : BaseField
        {
            public PortField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class _PositionField : BaseField
        {
            public _PositionField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
        }
        [CeliumGenerated()]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }
        /// <summary>
        /// Builds equality text as the name, a space, an equals sign, then the value with no space.
        /// String and date values are wrapped in double quotes; dates use DateTime.ToString with
        /// the current culture's default format. Numbers appear bare, so Port(27017) gives Port
        /// =27017.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static Predicate HostName(string val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "HostName =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate Port(int val)
            {
                string limit = "";
                Predicate p = new Predicate();
                p.Text = "Port =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate _Position(double val)
            {
                string limit = "";
                Predicate p = new Predicate();
                p.Text = "_Position =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate _CreatedBy(string val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate _CreatedDate(DateTime val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + limit + val.ToString() + limit;
                return p;
            }

            public static Predicate ID(string val)
            {
                string limit = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + limit + val.ToString() + limit;
                return p;
            }
        }
        /// <summary>
        /// Shared instances naming each schema field, for use with IsPresent and
        /// QueryRequest.AddField.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static HostNameField HostName = new HostNameField("HostName");
            public static PortField Port = new PortField("Port");
            public static _PositionField _Position = new _PositionField("_Position");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Assigned only by the repository constructor.
        /// </summary>
        private IQueryEngineHost host;
        #region Properties 
        /// <summary>
        /// Each getter maps a missing or DBNull value to a default: an empty string, zero, or
        /// Utility.NullDate for the date fields. A stored value of another type throws
        /// InvalidCastException on read. Each setter writes the value first and then records the
        /// change.
        /// </summary>
        public string HostName {
			get {object val = storage["HostName"]; return val == null || val == System.DBNull.Value ? "" : (string)val; }
			set { storage["HostName"] = value; ChangedField("HostName"); } 
		}

		public int Port {
			get {object val = storage["Port"]; return val == null || val == System.DBNull.Value ? 0 : (int)val; }
			set { storage["Port"] = value; ChangedField("Port"); } 
		}

		public double _Position {
			get {object val = storage["_Position"]; return val == null || val == System.DBNull.Value ? 0 : (double)val; }
			set { storage["_Position"] = value; ChangedField("_Position"); } 
		}

		public string _CreatedBy {
			get {object val = storage["_CreatedBy"]; return val == null || val == System.DBNull.Value ? "" : (string)val; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); } 
		}

		public DateTime _CreatedDate {
			get {object val = storage["_CreatedDate"]; return val == null || val == System.DBNull.Value ? Radeo.Utilities.Utility.NullDate : (DateTime)val; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); } 
		}

		public string _ModifiedBy {
			get {object val = storage["_ModifiedBy"]; return val == null || val == System.DBNull.Value ? "" : (string)val; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); } 
		}

		public DateTime _ModifiedDate {
			get {object val = storage["_ModifiedDate"]; return val == null || val == System.DBNull.Value ? Radeo.Utilities.Utility.NullDate : (DateTime)val; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); } 
		}

		public string ID {
			get {object val = storage["ID"]; return val == null || val == System.DBNull.Value ? "" : (string)val; }
			set { storage["ID"] = value; ChangedField("ID"); } 
		}

		#endregion 
		/// <summary>
		/// Explicit interface form that forwards to the base class's single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
        	base.ImportData(data);
        }
        #endregion
	}
}



namespace BribeNia.DbFramework.Schema {
	using ZenriNex;


	/// <summary>
	/// Contains convenience methods for the ApplicationServerMongoDBOptions type of document.
	/// </summary>
	[CeliumGenerated()]
	public class ApplicationServerMongoDBOptionsTypeServices {
		#region Constructor 
		private IQueryEngineHost host;

		/// <summary>
		/// Returns a new services object on each call instead of a shared one.
		/// </summary>
		public static ApplicationServerMongoDBOptionsTypeServices Instance(AppObjects app) {
			return new ApplicationServerMongoDBOptionsTypeServices(app.Host);
		}

		public ApplicationServerMongoDBOptionsTypeServices(IQueryEngineHost host) {
			this.host = host;
		} 
		#endregion
		#region Handwritten Methods 
		#endregion
	}
}
