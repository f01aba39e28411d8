/*
 * Wraps one schema-bound record held in an XmlInfoSet keyed by field name. Typed properties read
 * from that storage and substitute a default for null or DBNull. Setters write the value and call
 * ChangedField, which marks the record Changed and adds the field name to a Hashtable kept in the
 * same storage. GetChanges uses that Hashtable to build a partial copy holding only the edited
 * fields. ImportData either copies or adopts a data source and records which fields had data,
 * which IsPresent reports. The nested classes supply field-name tokens, a query field list builder
 * and predicate text builders.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
	using ZenriNex;
	using Radeo.Utilities;
    using static BribeNia.DbFramework.Schema.Interfaces;
	
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewApp")]
    public class ActionInputTypesNewApp : BaseNode, IProvidesSchema, ISupportsSaxda, IActionInputTypesNewApp {
        /// <summary>
        /// Reserved storage key whose value is a Hashtable with one key per edited field name;
        /// ImportData also passes it to XmlInfoSet.ImportData.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on every result of GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;
		
		IQueryEngineHost host = null;
		
		
        /// <summary>
        /// Filled only by ImportData and never cleared, so a field assigned through a property
        /// setter does not count as present.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
        /// <exclude />
		public ActionInputTypesNewApp(IApplicationRepository app)
		{
			// Storage must exist before Schema and SchemaElementName are assigned, because both
			// properties write through to it.
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypesNewApp";
			App = app;
		}
        
        /// <exclude />
		public ActionInputTypesNewApp(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
            this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

        public  ActionInputTypesNewApp() {
            
        }

                
        /// <exclude />
        public ActionInputTypesNewApp(IDataSource source) : this(source, true) {
        }
                
        /// <exclude />
		public ActionInputTypesNewApp(IDataSource source, bool copy)
		{
            storage = new XmlInfoSet();
			// The schema and element name are applied after the import, so they land on whichever
			// storage ImportData installed, copied or adopted.
			ImportData(source, copy);
			this.Schema =((IProvidesSchema)source).Schema;
            SchemaElementName =((IProvidesSchema)source).SchemaElementName;
		}

        

        
        /// <exclude />
		public ActionInputTypesNewApp GetChanges()
		{
            // The result shares this record's schema and element. It gets no ___ChangeStatus or
            // changed-fields entry, so its own ChangeStatus reads Unchanged.
            ActionInputTypesNewApp ai = new ActionInputTypesNewApp(Schema, Schema.FindElement(SchemaElementName));
            ai.ChangesOnly = true;
            
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) 
            {
                return ai;
            }
            
            // If the status is Changed but no field list exists, for example when ChangeStatus was
            // set directly, the result has no fields. Otherwise, after setting Name and ID, it
            // holds exactly those two values.
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string field in changedFields.Keys)
                {
                    ai.storage[field] = storage[field];
                }
                
                return ai;
            }
            return ai;
		}

        /// <summary>
        /// The status lives inside storage, so it travels with ExportData. A missing key reads as
        /// Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (storage.Contains("___ChangeStatus") == false) return ZenriNex.ChangeStatus.Unchanged;
                return (ZenriNex.ChangeStatus) storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
		} 
		
		
        
        /// <exclude />
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
        
        public bool IsPresent(BaseField field) {
            // Goes through BaseField's implicit string conversion, so a null field throws
            // NullReferenceException.
            return IsPresent((string)field);
        }
        
        /// <exclude />
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }
        
        public static Schema.ComplexType GetCType(AppObjects app) {
            // Looks the schema up by its fixed identifier on each call, independent of any
            // instance.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewApp");
        }
        
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewApp").FindField(fieldName);
        }
        
        /// <exclude />
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Only node sources are accepted; a sequence or other source throws
			// InvalidCastException.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			
			if (copyData) 
			{
                // The copy is bound to this instance's current Schema and SchemaElementName, which
                // the IDataSource constructors only set after this method returns.
                XmlInfoSet newData = new XmlInfoSet();
				newData.Schema = Schema;
				newData.SchemaElementName = SchemaElementName;
                newData.ImportData((data as IDataSourceNode), ChangedFieldsID);
                storage = newData;
			}
			else
				storage = (XmlInfoSet)data;
            
            // Uses the source's own schema element, not this record's, and marks each field whose
            // child data is non-null.
            foreach (Schema.ElementField ef in (((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName)).Fields.Values) {
                if (data.GetChildData(ef.Name) != null)
                    initializedFields[ef.Name] = true;
            }
		}
	
        /// <exclude />
        public override ZenriNex.Schema Schema {
			get {
				// Delegates to storage, so replacing storage in ImportData also replaces the
				// schema seen here.
				return storage.Schema;
			}
			set {
                storage.Schema = value;
			}
		}


		public override string SchemaElementName {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}
        
        /// <exclude />
        public override void ChangedField(string fieldName) {
			// Overwrites any earlier status, including Added, with Changed.
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
            
            // Creates the Hashtable lazily when the key holds null or DBNull. Setting the same
            // field twice keeps one entry.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
		}
		
        /// <exclude />
        public ActionInputTypesNewAppTypeServices Services(IApplicationRepository app) {
			// Builds a new services object on each call, bound to the given application's host.
			return new ActionInputTypesNewAppTypeServices(app.Host);
		}
		
		public string Name {
			get {
				object val = storage["Name"];
				
				if (val == null || val == DBNull.Value)
					return "";
				
				return (string) val;
			}
			set {
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
		
		public DataStoreTypes DataStore {
			get {
				object val = storage["DataStore"];
				
				if (val == null || val == DBNull.Value)
					return DataStoreTypes.SQLServer;
				
				// The enum is stored as its name, for example "SQLServer", and parsed back by
				// name. A stored name that DataStoreTypes does not define makes Enum.Parse throw
				// ArgumentException.
				return (DataStoreTypes) Enum.Parse(typeof(DataStoreTypes), val.ToString());
			}
			set {
				storage["DataStore"] = value.ToString();
				ChangedField("DataStore");
			}
		}
		
		public string ServerHostName {
			get {
				object val = storage["ServerHostName"];
				
				if (val == null || val == DBNull.Value)
					return "";
				
				return (string) val;
			}
			set {
				storage["ServerHostName"] = value;
				ChangedField("ServerHostName");
			}
		}
		
		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				
				if (val == null || val == DBNull.Value)
					return "";
				
				return (string) val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		public DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				
				// The stored value must be a boxed DateTime; any other type makes the cast throw.
				return (DateTime) val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				
				if (val == null || val == DBNull.Value)
					return "";
				
				return (string) val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				
				return (DateTime) val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		public string ID {
			get {
				object val = storage["ID"];
				
				if (val == null || val == DBNull.Value)
					return "";
				
				return (string) val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		/// <exclude />
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            public  void AddField(BaseField field, AggregateType aggType) {
                // Copies the current array, appends one reference and replaces the array. Fields
                // of length 2 becomes length 3, and a null Fields starts from empty.
                List<FieldReference> temp = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);

                FieldReference fr = new FieldReference((string)field);
                fr.AggregateType = aggType;

                temp.Add(fr);

                Fields = temp.ToArray();
            }
        }
        
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            /// <summary>
            /// Holds the field name that the implicit conversion below returns; IsPresent, AddField
            /// and sequence Sort all rely on that conversion.
            /// </summary>
            string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            public static implicit operator string (BaseField bf) {
                return bf.field;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class NameField : BaseField {
            public NameField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class DataStoreField : BaseField {
            public DataStoreField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ServerHostNameField : BaseField {
            public ServerHostNameField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            public _CreatedByField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField (string field) : base(field) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            public IDField (string field) : base(field) {
            }
        }
        
        /// <exclude />
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            public string Text;
        }
        
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            /// <exclude />
            public static Predicate Name(string val) {
                // Wraps the value in double quotes without escaping, so Name("abc") yields Name
                // ="abc". A null value throws at val.ToString().
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Name =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate DataStore(string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "DataStore =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate ServerHostName(string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ServerHostName =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate _CreatedBy(string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate _CreatedDate(DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                // DateTime.ToString() follows the current culture, so the predicate text for a
                // date differs between cultures.
                pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate _ModifiedBy(string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate _ModifiedDate(DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <exclude />
            public static Predicate ID(string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + quote + val.ToString() + quote;
                return pred;
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            /// <summary>
            /// Shared static tokens whose names match the storage keys used by the properties
            /// above.
            /// </summary>
            public static NameField Name = new NameField("Name");
            public static DataStoreField DataStore = new DataStoreField("DataStore");
            public static ServerHostNameField ServerHostName = new ServerHostNameField("ServerHostName");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }
}
