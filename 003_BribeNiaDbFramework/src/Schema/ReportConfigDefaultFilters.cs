/*
 * Wraps one schema element's record in an XmlInfoSet and exposes its fields as typed properties.
 * Each getter maps a null or DBNull slot to a default, and each setter writes the slot and then
 * calls ChangedField. ChangedField keeps the record's change status and a table of touched field
 * names in hidden slots of the same storage, and GetChanges reads that table to build a copy
 * holding only those fields. ImportData either copies or adopts a data source as storage, and it
 * records which schema fields held data so IsPresent can answer. The nested classes supply
 * field-name tokens, query field lists and simple equality predicate text.
 */
using System;
using ZenriNex;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
    // Source Schema Element:ReportConfigDefaultFilters
    [CeliumGenerated]
    [XmlTypeAttribute(TypeName = "ReportConfigDefaultFilters", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ReportConfigDefaultFilters : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IReportConfigDefaultFilters {

        /// <summary>
        /// Host taken from the application in the repository constructor; only that constructor
        /// sets it.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that had data at import time. Setters don't add to it, so
        /// IsPresent reports imported data, not later assignments.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        public ReportConfigDefaultFilters(ZenriNex.IApplicationRepository app) {
            // Storage must exist before Schema and SchemaElementName are set, because both
            // properties write through to it.
            storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportConfigDefaultFilters";
            this.App = app;
        }
        // Constructor where Schema and ComplexType are specified
        public ReportConfigDefaultFilters(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            // The element name comes from the complex type, while the schema object is used
            // exactly as passed.
            this.SchemaElementName = ctype.Name;
        }
        // Parameterless constructor for serialization.
        public ReportConfigDefaultFilters() {
        }
        // Construct object from existing data.
        public ReportConfigDefaultFilters(IDataSource source):this(source, true) {}
        public ReportConfigDefaultFilters(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            // Importing runs before Schema is set, so a copying import builds its storage with
            // this instance's still-empty schema. The next two lines then overwrite schema and
            // element name with the source's values.
            ImportData(source, copy);
            this.Schema = (source as IProvidesSchema).Schema;
            this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
        }
        /// <summary>
        /// Returns only the changes on the instance.
        /// </summary>
        /// <returns></returns>
        public ReportConfigDefaultFilters GetChanges()
        {
            const string ChangedFieldsID = "___ChangedFields";
            // Builds the result through the schema and complex-type constructor, so it gets fresh
            // storage with the same schema and element name but no field values.
            ReportConfigDefaultFilters returnVal = new ReportConfigDefaultFilters(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            returnVal.ChangesOnly = true;
            // A record whose status slot was never written reads as Unchanged and yields an empty
            // copy.
            if (this.ChangeStatus == ChangeStatus.Unchanged){ return returnVal; }

            // The status can be non-Unchanged with no table, for example when ChangeStatus is set
            // directly, and then the copy stays empty.
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                foreach (string fieldid in changedFields.Keys)
                {
                    // Copies raw slot values, including enums in their stored string form.
                    // Example: after only Value is set, the copy holds just the "Value" slot.
                    returnVal.storage[fieldid] = this.storage[fieldid];
                }

                return returnVal;

            }

            return returnVal;
        }
        public bool ChangesOnly;

        // BaseNode Property Overrides
        public override ZenriNex.Schema Schema {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        // ZenriNex.ISupportsSaxda Interface Overrides
        public ChangeStatus ChangeStatus
        {
            get 
            {
			     // A missing status slot counts as Unchanged, so freshly built or imported records
			     // start clean without writing the slot.
			     if (!this.storage.Contains("___ChangeStatus"))
                    return ChangeStatus.Unchanged;
                else
                    return (ChangeStatus)this.storage["___ChangeStatus"];
            }
		    set 
            {
                this.storage["___ChangeStatus"] = value;
            }
	    }
        IDataSource ZenriNex.ISupportsSaxda.ExportData() { return base.ExportData(); }

        public bool IsPresent(BaseField field ){
            // Goes through BaseField's implicit string conversion, so Fields.Value checks the name
            // "Value".
            return IsPresent((string)field);
        }
        public bool IsPresent(string fieldName){
            return initializedFields.Contains(fieldName);
        }
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { 
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfigDefaultFilters");  
        }
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { 
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfigDefaultFilters").FindField(fieldName); 
        }
        // Generic ImportData that accepts a source and will
        //    export its data and import to this instance.
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode)) {
                // Anything that is not a single node is rejected, including sequences.
                throw new InvalidCastException();
    		}
            const string ChangedFieldsID = "___ChangedFields";

            if (copyData)
            {
                XmlInfoSet newXML = new XmlInfoSet();
                newXML.Schema = this.Schema;
                newXML.SchemaElementName = this.SchemaElementName;
                // The changed-fields key is handed to the import, so the new storage can handle
                // the bookkeeping slot along with the field data.
                newXML.ImportData(data as IDataSourceNode, ChangedFieldsID);

                storage = newXML;
            }
            else
                storage = (XmlInfoSet)data;

            // iterate through the schema to find out which fields are present in the schemaelement.
            foreach (ZenriNex.Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
            {
                // Only fields whose child data is non-null are marked, and earlier marks are never
                // cleared.
                if (data.GetChildData(f.Name) != null)
                    initializedFields[f.Name] = true;
            }
        }
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {  
            public void AddField(BaseField field, AggregateType aggType) {
                // Starts from a copy of the current Fields array, or from an empty list when it is
                // null, so the array is rebuilt on each call.
                System.Collections.Generic.List<ZenriNex.FieldReference> _lst = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference _fld = new ZenriNex.FieldReference((string)field);
                _fld.AggregateType = aggType;
                _lst.Add(_fld);
                // Example: with two field references already set, adding a sum aggregate leaves a
                // new three-element array.
                this.Fields = _lst.ToArray();
            }
        }



        public string Field {
            get {
                object s = storage["Field"];
                if (((s == null) || (s == DBNull.Value))) {
                    // Missing and DBNull both read as an empty string, so callers can't tell an
                    // absent value from a stored "".
                    return "";
                }
                else {
                    return ((string)(s));
                }
            }
            set {
                storage["Field"] = value;
                this.ChangedField("Field");
            }
        }

        public ReportDefaultFilterComparators Operator {
            get {
                object s = storage["Operator"];
                if (((s == null) || (s == DBNull.Value))) {
                    // An absent operator reads as Equals.
                    return ReportDefaultFilterComparators.Equals;
                }
                else {
                    // The slot holds the enum member's name, and Enum.Parse throws if the stored
                    // text names no member.
                    return ((ReportDefaultFilterComparators)(Enum.Parse(typeof(ReportDefaultFilterComparators), s.ToString())));
                }
            }
            set {
                // Stored as the name text, so setting Equals writes "Equals" into storage.
                storage["Operator"] = value.ToString();
                this.ChangedField("Operator");
            }
        }

        public string Value {
            get {
                object s = storage["Value"];
                if (((s == null) || (s == DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(s));
                }
            }
            set {
                storage["Value"] = value;
                this.ChangedField("Value");
            }
        }

        public ReportDefaultFilterSpecialValues SpecialValue {
            get {
                object s = storage["SpecialValue"];
                if (((s == null) || (s == DBNull.Value))) {
                    // An absent special value reads as None.
                    return ReportDefaultFilterSpecialValues.None;
                }
                else {
                    // Same name-text storage as Operator, and text that names no member makes the
                    // parse throw.
                    return ((ReportDefaultFilterSpecialValues)(Enum.Parse(typeof(ReportDefaultFilterSpecialValues), s.ToString())));
                }
            }
            set {
                storage["SpecialValue"] = value.ToString();
                this.ChangedField("SpecialValue");
            }
        }

        public string _CreatedBy {
            get {
                object s = storage["_CreatedBy"];
                if (((s == null) || (s == DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(s));
                }
            }
            set {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        public System.DateTime _CreatedDate {
            get {
                object s = storage["_CreatedDate"];
                if (((s == null) || (s == DBNull.Value))) {
                    // Absent dates read as Utility.NullDate rather than default(DateTime).
                    return Radeo.Utilities.Utility.NullDate;
                }
                else {
                    // A direct unbox, so the slot must hold a boxed DateTime, not a date string.
                    return ((System.DateTime)(s));
                }
            }
            set {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy {
            get {
                object s = storage["_ModifiedBy"];
                if (((s == null) || (s == DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(s));
                }
            }
            set {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        public System.DateTime _ModifiedDate {
            get {
                object s = storage["_ModifiedDate"];
                if (((s == null) || (s == DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(s));
                }
            }
            set {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        public string ID {
            get {
                object s = storage["ID"];
                if (((s == null) || (s == DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(s));
                }
            }
            set {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }

        public override void ChangedField(string fieldName){            
            // Any setter call marks the whole record Changed, even when the new value equals the
            // old one.
            ChangeStatus = ChangeStatus.Changed;
            const string ChangedFieldsID = "___ChangedFields";


            // The slot is treated as empty when it reads as either null or DBNull, and the table
            // is created on first use.
            if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
            {            
                this.storage[ChangedFieldsID] = new Hashtable();
            }

            Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
            // Setting the same field twice just rewrites the same key, so each name appears once.
            changedFields[fieldName] = true;
        }

        public ReportConfigDefaultFiltersTypeServices Services(ZenriNex.IApplicationRepository app) {
            // Builds a new services object on every call, bound to the given application's host.
            return new ReportConfigDefaultFiltersTypeServices(app.Host);
        } // End  service 







        #region Child Element Schema Fields
        /// <summary>
        /// Typed wrapper for a field name. The implicit string conversion lets the typed tokens be
        /// passed wherever a field name string is needed.
        /// </summary>
        [CeliumGenerated]
        public class BaseField {
            private string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        [CeliumGenerated] public class FieldField : BaseField { public FieldField(string a) :base(a){; }}
        [CeliumGenerated] public class OperatorField : BaseField { public OperatorField(string a) :base(a){; }}
        [CeliumGenerated] public class ValueField : BaseField { public ValueField(string a) :base(a){; }}
        [CeliumGenerated] public class SpecialValueField : BaseField { public SpecialValueField(string a) :base(a){; }}
        [CeliumGenerated] public class _CreatedByField : BaseField { public _CreatedByField(string a) :base(a){; }}
        [CeliumGenerated] public class _CreatedDateField : BaseField { public _CreatedDateField(string a) :base(a){; }}
        [CeliumGenerated] public class _ModifiedByField : BaseField { public _ModifiedByField(string a) :base(a){; }}
        [CeliumGenerated] public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a) :base(a){; }}
        [CeliumGenerated] public class IDField : BaseField { public IDField(string a) :base(a){; }}
        #endregion Child Element Schema Fields
        
        #region Expression Builders
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        } 
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Produces text of the form name, space, equals sign, then the value in double quotes.
            /// For example, Field("Amount") gives Field ="Amount". A null argument throws on
            /// ToString.
            /// </summary>
            public static Predicate Field(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "Field ="+A+val.ToString() +A; return p;}
            public static Predicate Operator(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "Operator ="+A+val.ToString() +A; return p;}
            public static Predicate Value(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "Value ="+A+val.ToString() +A; return p;}
            public static Predicate SpecialValue(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "SpecialValue ="+A+val.ToString() +A; return p;}
            public static Predicate _CreatedBy(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "_CreatedBy ="+A+val.ToString() +A; return p;}
            /// <summary>
            /// The date is written with DateTime.ToString(), so its text follows the current
            /// culture's format.
            /// </summary>
            public static Predicate _CreatedDate(System.DateTime val) { string A="\""; Predicate p = new Predicate(); p.Text =  "_CreatedDate ="+A+val.ToString() +A; return p;}
            public static Predicate _ModifiedBy(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "_ModifiedBy ="+A+val.ToString() +A; return p;}
            public static Predicate _ModifiedDate(System.DateTime val) { string A="\""; Predicate p = new Predicate(); p.Text =  "_ModifiedDate ="+A+val.ToString() +A; return p;}
            public static Predicate ID(string val) { string A="\""; Predicate p = new Predicate(); p.Text =  "ID ="+A+val.ToString() +A; return p;}
        }
        #endregion Expression Builders
        #region Field Argument Tokens
        [CeliumGenerated]
        public class Fields {
            /// <summary>
            /// Shared static tokens. They are public mutable fields, so reassigning one changes the
            /// name seen by every caller.
            /// </summary>
            public static FieldField Field = new FieldField("Field");
            public static OperatorField Operator = new OperatorField("Operator");
            public static ValueField Value = new ValueField("Value");
            public static SpecialValueField SpecialValue = new SpecialValueField("SpecialValue");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        #endregion Field Argument Tokens


}
    // Service Class
    [CeliumGenerated]
    public class ReportConfigTypeServices {
        private IQueryEngineHost host;
        public static ReportConfigTypeServices Instance(AppObjects app) {
            // Returns a new instance on each call rather than a shared one.
            return new ReportConfigTypeServices(app.Host);
        }

        public ReportConfigTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }

}
