/*
 * Holds one AdhocReportConfigRequiredRoles record in an XmlInfoSet, with typed getters and setters
 * for Role, the created and modified audit fields and ID, and tracks which fields were written.
 * Each setter stores the value and calls ChangedField, which sets the status to Modified and adds
 * the field name to a hashtable kept inside the same storage. GetChanges then copies only those
 * fields into a new record. ImportData either copies or adopts a source node and notes which
 * schema fields it supplied, which IsPresent reports. Nested Fields, Pred and QueryRequest types
 * supply field names, simple equality predicates and aggregate field lists for queries.
 */
namespace BribeNia.DbFramework.Schema
{
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;



using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;


/// <summary>
/// This data object corresponds to a complexType node in the XML Schema.
/// </summary>
#pragma warning disable 1591 
[CeliumGenerated]
[XmlTypeAttribute(TypeName="AdhocReportConfigRequiredRoles", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")] // Namespace == SchemaId
public class AdhocReportConfigRequiredRoles : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, IAdhocReportConfigRequiredRoles  {
        
		private IQueryEngineHost host;
        
        /// <summary>
        /// Creates empty storage, finds the schema by its id through the host, and sets the element
        /// name and App.
        /// </summary>
        public AdhocReportConfigRequiredRoles(IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "AdhocReportConfigRequiredRoles";
            App = app;
        }
        /// <summary>
        /// Builds an empty record bound to a given schema and element type; GetChanges uses it to
        /// start the change record.
        /// </summary>
        public AdhocReportConfigRequiredRoles(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        /// <summary>
        /// Creates no storage of its own.
        /// </summary>
        public AdhocReportConfigRequiredRoles() {
        }
        /// <summary>
        /// Defaults to copying the source.
        /// </summary>
        public AdhocReportConfigRequiredRoles(IDataSource source) : this(source, true) {
        }
        public AdhocReportConfigRequiredRoles(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            ImportData(source, copy);


            // Schema and element name are read from the source after ImportData, because these
            // setters write to storage and ImportData replaces it; the source must implement
            // IProvidesSchema or the cast throws.
            Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;

        }

        public AdhocReportConfigRequiredRoles GetChanges() {
            // The change record starts empty with the same schema and element; an Untouched record
            // returns it as is.
            AdhocReportConfigRequiredRoles retVal = new AdhocReportConfigRequiredRoles(Schema,Schema.FindElement(SchemaElementName));
            retVal.ChangesOnly = true;
            if(this.ChangeStatus == ZenriNex.ChangeStatus.Untouched)
                return retVal;
            // Only fields named in the changed-fields table are copied. Example: after Role is set
            // to "Admin", the table holds Role, and the result holds only Role = "Admin"; the
            // status key and the table itself are not copied.
            if(this.storage.Contains(ChangedFieldsID)){
                Hashtable fields = (Hashtable)this.storage[ChangedFieldsID];
                foreach(string s in fields.Keys){
                    retVal.storage[s] = this.storage[s];
                }
                return retVal;			
            }
            return retVal;
        }
		/// <summary>
		/// Kept inside storage under a reserved key rather than in a field; a missing key reads as
		/// Untouched.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) {
                    return ZenriNex.ChangeStatus.Untouched;
                }
				return (ChangeStatus) storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}

    	ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData () {
            return base.ExportData();
        }
		public bool IsPresent(BaseField field) {
			return this.IsPresent((string) field);
		}
		/// <summary>
		/// True only for fields that ImportData found with non-null child data; the setters do not
		/// add to this table.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return this.initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Looks the schema up by id on each call and returns this record's element type.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigRequiredRoles");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigRequiredRoles").FindField(fieldName);
		}
		
        public override void ImportData(IDataSource data, bool copyData) {
            // Anything that is not a single node, a sequence included, throws
            // InvalidCastException.
            if(!(data is IDataSourceNode))
                throw new InvalidCastException();
            if(copyData){
                // Copy mode builds new storage with this record's current schema and element name
                // and imports the node, passing the changed-fields key; otherwise the node, which
                // must be an XmlInfoSet, becomes the storage.
                XmlInfoSet n = new XmlInfoSet();
                n.Schema = this.Schema;
                n.SchemaElementName = SchemaElementName;
                n.ImportData(data as IDataSourceNode,ChangedFieldsID);			
                storage =  n;
            }else{
                storage = (XmlInfoSet)data;			
            }
            // Walks every field of the source's own schema element and marks those the source has
            // data for, so IsPresent reflects what was imported.
            foreach(Schema.ElementField f in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values){
                if(data.GetChildData(f.Name) != null) {
					this.initializedFields[f.Name] = true;
				} 
            }
        }
        
        public override Schema Schema {
			get {
				return storage.Schema;
			}
			set {
				storage.Schema = value;
			}
		}
        
        public override string SchemaElementName  {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}
        
        private const string ChangedFieldsID = "___ChangedFields";

		public override void ChangedField (string fieldName) {	
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			// Creates the tracking table on first use, when the reserved key reads as null or
			// DBNull.
			if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null){
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
        public AdhocReportConfigRequiredRolesTypeServices Services(IApplicationRepository app) {
            return new AdhocReportConfigRequiredRolesTypeServices(app.Host);
        }
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			public void AddField(BaseField field, AggregateType aggType) {							
				// Copies the current Fields array, or starts empty when it is null, then appends
				// the new reference and writes back a new array; two fields already present give
				// three.
				List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference newField = new FieldReference((string)field);
				newField.AggregateType = aggType;
				fields.Add(newField);
				this.Fields = fields.ToArray();
			}
        }
		[CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField(string field) { this.field = field; }
			/// <summary>
			/// Lets a field object be passed wherever a field name string is needed, as the setters
			/// do when calling ChangedField.
			/// </summary>
			public static implicit operator string(BaseField bf) { return bf.field; }
		}
		/// <summary>
		/// One subclass per field gives each field its own type, while all of them convert to their
		/// name strings.
		/// </summary>
		[CeliumGenerated]
		public class RoleField : BaseField { public RoleField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _CreatedByField : BaseField { public _CreatedByField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _CreatedDateField : BaseField { public _CreatedDateField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _ModifiedByField : BaseField { public _ModifiedByField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a) : base(a) {} }
		[CeliumGenerated]
		public class IDField : BaseField { public IDField(string a) : base(a) {} }
		[CeliumGenerated]
        public class Predicate { public string Text; }
		[CeliumGenerated]
		public class Pred {
			/// <summary>
			/// Builds a text predicate from the field name, an equals sign and the value in double
			/// quotes: Role("Admin") gives Role ="Admin". The date overloads format the value with
			/// DateTime.ToString.
			/// </summary>
			public static Predicate Role(string val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "Role ="+quote+(val.ToString())+quote;
				return val2; 
			}
			public static Predicate _CreatedBy(string val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "_CreatedBy ="+quote+(val.ToString())+quote;
				return val2; 
			}
			public static Predicate _CreatedDate(DateTime val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "_CreatedDate ="+quote+(val.ToString())+quote;
				return val2; 
			}
			public static Predicate _ModifiedBy(string val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "_ModifiedBy ="+quote+(val.ToString())+quote;
				return val2; 
			}
			public static Predicate _ModifiedDate(DateTime val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "_ModifiedDate ="+quote+(val.ToString())+quote;
				return val2; 
			}
			public static Predicate ID(string val) {
				string quote = "\"";
				Predicate val2 = new Predicate();
				val2.Text = "ID ="+quote+(val.ToString())+quote;
				return val2; 
			}
		}
		[CeliumGenerated]
		public class Fields {
			public static RoleField Role = new RoleField("Role");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}public bool ChangesOnly;
		
		/// <summary>
		/// Names of fields that ImportData saw with data; read by IsPresent.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
        
		public string Role {
			get {
				// Missing or DBNull values read as an empty string; the date properties return
				// Utility.NullDate instead.
				object temp = storage["Role"];
				if( temp == null || temp == System.DBNull.Value )
					return "";
				return (string) temp;
			}
			set {
				// Every setter stores the value first, then records the field through
				// ChangedField, which also sets the status to Modified.
				this.storage["Role"] = value;
				this.ChangedField(Fields.Role);
			}
		}
        
        
		public string _CreatedBy {
			get {
				object temp = storage["_CreatedBy"];
				if( temp == null || temp == System.DBNull.Value )
					return "";
				return (string) temp;
			}
			set {
				this.storage["_CreatedBy"] = value;
				this.ChangedField(Fields._CreatedBy);
			}
		}
        
        
		public System.DateTime _CreatedDate {
			get {
				object temp = storage["_CreatedDate"];
				if( temp == null || temp == System.DBNull.Value )
					return Utility.NullDate;
				return (System.DateTime) temp;
			}
			set {
				this.storage["_CreatedDate"] = value;
				this.ChangedField(Fields._CreatedDate);
			}
		}
        
        
		public string _ModifiedBy {
			get {
				object temp = storage["_ModifiedBy"];
				if( temp == null || temp == System.DBNull.Value )
					return "";
				return (string) temp;
			}
			set {
				this.storage["_ModifiedBy"] = value;
				this.ChangedField(Fields._ModifiedBy);
			}
		}
        
        
		public System.DateTime _ModifiedDate {
			get {
				object temp = storage["_ModifiedDate"];
				if( temp == null || temp == System.DBNull.Value )
					return Utility.NullDate;
				return (System.DateTime) temp;
			}
			set {
				this.storage["_ModifiedDate"] = value;
				this.ChangedField(Fields._ModifiedDate);
			}
		}
        
        
		public string ID {
			get {
				object temp = storage["ID"];
				if( temp == null || temp == System.DBNull.Value )
					return "";
				return (string) temp;
			}
			set {
				this.storage["ID"] = value;
				this.ChangedField(Fields.ID);
			}
		}
        #region ISupportsSaxda Members

        /// <summary>
        /// The interface import forwards to the base ImportData overload that takes no copy flag.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }

        #endregion
}
#pragma warning restore 1591

}
