/*
 * Wraps a ZenriNex.XmlInfoSet storage holding DateFrom, DateTo, ID and the created and modified
 * fields behind typed accessors. Each setter writes storage and then calls ChangedField.
 * ChangedField marks the node Changed and records the field name in a hashtable kept inside that
 * same storage under "___ChangedFields". GetChanges later copies only the recorded fields into a
 * fresh node. ImportData either copies or adopts a source info set and notes which schema fields
 * it carried. The nested BaseField, Fields, Pred and QueryRequest classes supply typed field
 * names, text predicates and aggregate field lists for queries.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    
    
    /// <summary>
    ///Primary control class for this table
    ///</summary>
    [ZenriNex.CeliumGenerated()]
    [System.Xml.Serialization.XmlType(TypeName="ReportsChangesInput", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ReportsChangesInput : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IReportsChangesInput {
        
        /// <summary>
        /// Storage key of the changed-field hashtable, shared by ChangedField, GetChanges and the
        /// copy in ImportData, so all three must use the same key.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// GetChanges sets this to true on the node it returns.
        /// </summary>
        public bool ChangesOnly;

        // Class used to connect to remote Saxda host
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Holds the names of schema fields whose child data was non-null during ImportData. Only
        /// ImportData adds to it and nothing clears it, so a field set only through a property
        /// setter still reports not present.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        ///Parameterized Constructor
        ///</summary>
        ///<param name="app">ZenriNex.IApplicationRepository</param>
        public ReportsChangesInput(ZenriNex.IApplicationRepository app) {
            // Storage must exist before Schema and SchemaElementName are set, because both
            // properties forward to it.
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            // The schema is looked up by the same namespace GUID as the XmlType attribute, and the
            // element name binds this node to the "ReportsChangesInput" complex type.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsChangesInput";
            this.App = app;
        }
                
        /// <summary>
        /// Builds an empty node bound to a schema and complex type. GetChanges uses it, and it
        /// leaves host and App unset.
        /// </summary>
        public ReportsChangesInput(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;

        }
		
        /// <summary>
        ///Default Constructor
        ///</summary>
        public ReportsChangesInput() {}
        
		/// <summary>
		///This method provides conversion from nodes to this type.
		///</summary>
		///<param name="source">ZenriNex.IDataSource</param>

		public ReportsChangesInput(ZenriNex.IDataSource source) :this(source,true) {}

		/// <summary>
		///This method provides conversion from nodes to this type.
		///</summary>
		///<param name="source">ZenriNex.IDataSource</param>

		public ReportsChangesInput(ZenriNex.IDataSource source, bool copy) {
            // Storage is created before ImportData so that the copy branch can read Schema and
            // SchemaElementName from it. The next two lines then take the schema and element name
            // from the source.
            storage = new ZenriNex.XmlInfoSet();
			ImportData(source,copy);
            // The source must implement IProvidesSchema or this cast throws InvalidCastException.
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new node of the same element type holding only the fields named in the
		/// changed-field table. For example, after setting DateTo and ID, the result holds just
		/// those two values. The result's own ChangeStatus key is not copied, so it reads None.
		/// </summary>
		public ReportsChangesInput GetChanges() {
	 		ReportsChangesInput resultnode = new ReportsChangesInput(this.Schema, this.Schema.FindElement(SchemaElementName));
	 		resultnode.ChangesOnly=true;

            // An unchanged node yields an empty node rather than null.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None) {
                return resultnode;
            }

            // If ChangeStatus was set directly and no field setter has run, no table exists and
            // the result stays empty.
            if (storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFields = (System.Collections.Hashtable) storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys) {
					resultnode.storage[fieldName] = storage[fieldName];
				}

                return resultnode;
            }
	 		return resultnode;
		}

        /// <summary>
        /// The status lives in storage under "___ChangeStatus", so it moves with the data when
        /// storage is shared. A missing key reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (!(storage.Contains("___ChangeStatus"))) {
                    return ZenriNex.ChangeStatus.None;
                }
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
  		
        /// <summary>
        /// Explicit interface export returns the base node's export of storage.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        public bool IsPresent(ReportsChangesInput.BaseField field) {
            return IsPresent((string)field);
        }

        /// <summary>
        /// Answers from initializedFields, so it is true only for fields that ImportData saw with
        /// non-null child data.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }
        
		/// <summary>
		/// Resolves the schema through app.Host on every call and works without an instance.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
 			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsChangesInput");
		}

		/// <summary>
		/// Resolves the field definition through app.Host on each call and returns whatever
		/// FindField gives for an unknown name.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
 			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsChangesInput").FindField(fieldName);
		}

        /// <summary>
        /// Accepts only an IDataSourceNode and throws InvalidCastException for anything else,
        /// sequences included. With copyData the data is imported into a new info set. Without it
        /// the source object itself becomes storage, so later setter writes change the source too,
        /// and a source that is not an XmlInfoSet makes the cast throw.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {

            if (!(data is ZenriNex.IDataSourceNode))
                throw new System.InvalidCastException();

            if (copyData) {
                ZenriNex.XmlInfoSet newData = new ZenriNex.XmlInfoSet();
                // The new info set takes the schema and element name currently on storage before
                // the import runs.
                newData.Schema = this.Schema;
                newData.SchemaElementName = SchemaElementName;
                newData.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);

                this.storage = newData;
            }
            else {
                this.storage = (ZenriNex.XmlInfoSet) data;
            }

            // Walks every field of the source's own schema element and flags those with non-null
            // child data.
            foreach(ZenriNex.Schema.ElementField eleField in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(eleField.Name) != null)
                    initializedFields[eleField.Name] = true;
            }
        }

        /// <summary>
        /// Schema and SchemaElementName have no fields of their own and read and write storage
        /// directly, so swapping storage in ImportData also swaps them.
        /// </summary>
        public override ZenriNex.Schema Schema {
            get {
                return this.storage.Schema;
                  
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Any setter calls this. A node whose status was New becomes Changed once any field is
        /// set. Both DBNull and null mean no table exists yet, and setting DateFrom twice still
        /// leaves a single key.
        /// </summary>
        public override void ChangedField (string fieldName) {

            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }

            System.Collections.Hashtable changedFields = (System.Collections.Hashtable) storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }
        
        [ZenriNex.CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
               
            /// <summary>
            /// Copies the current Fields array, or starts empty when it is null, appends the new
            /// reference and writes back a new array. Callers holding the old array do not see the
            /// addition, and duplicates are not checked, so adding ID twice gives two entries.
            /// </summary>
            public void AddField (ReportsChangesInput.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> lstRef;

                if (this.Fields == null) {
                    lstRef = new System.Collections.Generic.List<ZenriNex.FieldReference>();
                }
                else {
                    lstRef = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                }

                ZenriNex.FieldReference fld = new ZenriNex.FieldReference((string)field);
                fld.AggregateType = aggType;

                lstRef.Add(fld);

                this.Fields = lstRef.ToArray();
            }                   
        }
        
		
		/// <summary>
		/// Creates a new services object bound to app.Host on every call.
		/// </summary>
		public ReportsChangesInputTypeServices Services (ZenriNex.IApplicationRepository app) {
            return new ReportsChangesInputTypeServices(app.Host);
        }

		///<summary>
		///<para>DateFrom field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">System.DateTime</param>
		public System.DateTime DateFrom {
			// Null and DBNull both return Radeo.Utilities.Utility.NullDate, so callers compare
			// against it to spot an absent value.
			get {
                 object val = storage["DateFrom"];
                 if (val == null || val == System.DBNull.Value)
                     return Radeo.Utilities.Utility.NullDate;
                 return (System.DateTime) val;
			}
			set {
                // The value is written first and then recorded by ChangedField, which sets
                // ChangeStatus to Changed.
                storage["DateFrom"] = value;
                ChangedField("DateFrom");
			}
		}
		///<summary>
		///<para>DateTo field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">System.DateTime</param>
		public System.DateTime DateTo {
			// Returns Radeo.Utilities.Utility.NullDate when storage holds null or DBNull.
			get {
                 object val = storage["DateTo"];
                 if (val == null || val == System.DBNull.Value)
                     return Radeo.Utilities.Utility.NullDate;
                 return (System.DateTime) val;
			}
			set {
                storage["DateTo"] = value;
                ChangedField("DateTo");
			}
		}
		///<summary>
		///<para>_CreatedBy field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">string</param>
		public string _CreatedBy {
			// Missing, null and DBNull all read as the empty string, so an unset value and ""
			// cannot be told apart here.
			get {
                 object val = storage["_CreatedBy"];
                 if (val == null || val == System.DBNull.Value)
                     return "";
                 return (string) val;
			}
			set {
                // Storing null is allowed, and the getter then returns the empty string.
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
			}
		}
		///<summary>
		///<para>_CreatedDate field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">System.DateTime</param>
		public System.DateTime _CreatedDate {
			// Returns Radeo.Utilities.Utility.NullDate when storage holds null or DBNull.
			get {
                 object val = storage["_CreatedDate"];
                 if (val == null || val == System.DBNull.Value)
                     return Radeo.Utilities.Utility.NullDate;
                 return (System.DateTime) val;
			}
			set {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
			}
		}
		///<summary>
		///<para>_ModifiedBy field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">string</param>
		public string _ModifiedBy {
			// Returns the empty string when storage holds null or DBNull.
			get {
                 object val = storage["_ModifiedBy"];
                 if (val == null || val == System.DBNull.Value)
                     return "";
                 return (string) val;
			}
			set {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
			}
		}
		///<summary>
		///<para>_ModifiedDate field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">System.DateTime</param>
		public System.DateTime _ModifiedDate {
			// Returns Radeo.Utilities.Utility.NullDate when storage holds null or DBNull.
			get {
                 object val = storage["_ModifiedDate"];
                 if (val == null || val == System.DBNull.Value)
                     return Radeo.Utilities.Utility.NullDate;
                 return (System.DateTime) val;
			}
			set {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
			}
		}
		///<summary>
		///<para>ID field accessor</para>
		///<para></para>
		/// Nullable = true
		///</summary>
		/// <param name="value">string</param>
		public string ID {
			// Returns the empty string when storage holds null or DBNull.
			get {
                 object val = storage["ID"];
                 if (val == null || val == System.DBNull.Value)
                     return "";
                 return (string) val;
			}
			set {
                // The ID is tracked like any other field, so setting it puts ID into the
                // GetChanges output.
                storage["ID"] = value;
                ChangedField("ID");
			}
		}

        /// <summary>
        /// The one-argument explicit import delegates to the base class's ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }

        /// <summary>
        /// Carries a field name. The implicit string conversion is what casts such as (string)field
        /// in IsPresent and AddField rely on, and a null BaseField throws NullReferenceException
        /// there.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class BaseField {
            private string field;

            public BaseField (string field) {
                this.field = field;
            }

            /// <summary>
            /// Returns the name given to the constructor unchanged.
            /// </summary>
            public static implicit operator string(ReportsChangesInput.BaseField bf) {
                return bf.field;
            }
        }

        [ZenriNex.CeliumGenerated()]
        public class DateFromField : ReportsChangesInput.BaseField {
            public DateFromField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class DateToField : ReportsChangesInput.BaseField {
            public DateToField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class _CreatedByField : ReportsChangesInput.BaseField {
            public _CreatedByField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class _CreatedDateField : ReportsChangesInput.BaseField {
            public _CreatedDateField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class _ModifiedByField : ReportsChangesInput.BaseField {
            public _ModifiedByField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class _ModifiedDateField : ReportsChangesInput.BaseField {
            public _ModifiedDateField (string a) : base (a) { }
        }

        [ZenriNex.CeliumGenerated()]
        public class IDField : ReportsChangesInput.BaseField {
            public IDField (string a) : base (a) { }
        }

        /// <summary>
        /// Holds only predicate text and does no checking of its own.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Predicate {
            public string Text;
        }
        
        /// <summary>
        /// Each method builds text of the form name, " =", a quote, the value and a quote. For
        /// example, Pred.ID("A7") yields ID ="A7". DateTime values use ToString() with the current
        /// culture, so the date text depends on that culture.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Pred {
            public static ReportsChangesInput.Predicate DateFrom(System.DateTime val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                // The value text is placed between the delim quotes exactly as produced by
                // ToString().
                pred.Text = "DateFrom =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate DateTo(System.DateTime val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "DateTo =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate _CreatedBy(string val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "_CreatedBy =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate _CreatedDate(System.DateTime val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "_CreatedDate =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate _ModifiedBy(string val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate _ModifiedDate(System.DateTime val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
                return pred;
            }
            
            public static ReportsChangesInput.Predicate ID(string val) {
                string delim = "\"";
                ReportsChangesInput.Predicate pred = new ReportsChangesInput.Predicate();
                pred.Text = "ID =" + delim + val.ToString() + delim;
                return pred;
            }
        }

        /// <summary>
        /// These static instances hold the same names as the storage keys the property accessors
        /// use, so they can stand in for those keys in IsPresent and AddField.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Fields {
            public static ReportsChangesInput.DateFromField DateFrom = new ReportsChangesInput.DateFromField("DateFrom");
            public static ReportsChangesInput.DateToField DateTo = new ReportsChangesInput.DateToField("DateTo");
            public static ReportsChangesInput._CreatedByField _CreatedBy = new ReportsChangesInput._CreatedByField("_CreatedBy");
            public static ReportsChangesInput._CreatedDateField _CreatedDate = new ReportsChangesInput._CreatedDateField("_CreatedDate");
            public static ReportsChangesInput._ModifiedByField _ModifiedBy = new ReportsChangesInput._ModifiedByField("_ModifiedBy");
            public static ReportsChangesInput._ModifiedDateField _ModifiedDate = new ReportsChangesInput._ModifiedDateField("_ModifiedDate");
            public static ReportsChangesInput.IDField ID = new ReportsChangesInput.IDField("ID");
        }      
	}

#pragma warning restore 1591
}
