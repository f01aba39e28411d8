/*
 * Wraps the "ApplicationActionsInlineScript" element of an XML-backed data layer in typed objects.
 * A row class keeps its field values, change status and a table of changed field names together in
 * one XmlInfoSet. A list class holds the rows' exported data in an XmlSequence. Rows leave the
 * list as row objects built over the stored data, and go back in as their ExportData result, with
 * the list stamping New, Changed or Deleted on the way. GetChanges on either class uses the
 * recorded status and changed-field table to build a reduced copy holding only edited values,
 * while nested field tokens, predicate builders and a query-request helper supply the field names
 * used by Sort, Find, IsPresent and queries.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Radeo.Utilities;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()]
	public class ApplicationActionsInlineScriptTypeServices
	{
		/// <summary>
		/// Set by the constructor; nothing else in this class reads it.
		/// </summary>
		IQueryEngineHost host;

		/// <summary>
		/// Builds a fresh services object from the application's host on each call; no instance is
		/// cached.
		/// </summary>
		public static ApplicationActionsInlineScriptTypeServices Instance(AppObjects app)
		{
			return new ApplicationActionsInlineScriptTypeServices(app.Host);
		}

		public ApplicationActionsInlineScriptTypeServices(IQueryEngineHost host) {
            this.host = host;
		}
	}
}

namespace BribeNia.DbFramework.Schema {
    using Schema = ZenriNex.Schema;

    /// <summary>
    /// Typed list of rows; the rows live as raw data nodes in sequence and are wrapped into row
    /// objects only when read.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ApplicationActionsInlineScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationActionsInlineScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        /// <summary>
        /// Backing store for every list operation; the Schema and SchemaElementName properties also
        /// write through to it, so it must be assigned before they are set.
        /// </summary>
        XmlSequence sequence;
        /// <summary>
        /// Set to true on lists built by GetChanges, marking them as holding only edited rows.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array gives null, not an empty list; otherwise the elements are handed
        /// to AddArray on a new empty list.
        /// </summary>
        public static implicit operator ApplicationActionsInlineScriptSequence(Array arr) {
            if (arr == null || arr.Length == 0) {
            	return null;
            }
            else {
            	ApplicationActionsInlineScriptSequence seq = new ApplicationActionsInlineScriptSequence();
            	seq.AddArray(arr);
            	return seq; 
            }
       }

        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        public override System.Type GetNodeType() {
            return typeof(ApplicationActionsInlineScript);
        }
        public ApplicationActionsInlineScriptSequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            // Runs after sequence is created, because this setter writes into sequence.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationActionsInlineScript";
        }
        public ApplicationActionsInlineScriptSequence() {
            sequence = new XmlSequence();
        }

        /// <summary>
        /// Fills a new XmlSequence with the given sequence's items through its ICollection view.
        /// </summary>
        public ApplicationActionsInlineScriptSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        /// <summary>
        /// Defaults to copying, so the new list builds its own sequence rather than storing the
        /// source object.
        /// </summary>
        public ApplicationActionsInlineScriptSequence(IDataSource source) : this(source, true) {
        }
        
        public ApplicationActionsInlineScriptSequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction flag and the field's name to the base Sort as a two-element
        /// argument array.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationActionsInlineScript.BaseField field) {
            base.Sort(new object[] {ascDesc, (string)field});
        }
        
        public int Count {
            // Counts through the ArrayList view of the backing sequence.
            get { return ((ArrayList)this.sequence).Count; }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData(){
            return this.sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped in a one-element sequence, so both nodes and sequences
        /// are accepted. With copy true the data must then be a sequence, else
        /// InvalidCastException, and its items are imported into a new XmlSequence. With copy false
        /// the data is cast and kept as the backing sequence directly.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[]{data});
            }
            if (copy) {
                if(data is IDataSourceSequence == false) {
                    throw new InvalidCastException();
                }
                XmlSequence itmseq = new XmlSequence(false);
                itmseq.ImportData(data as IDataSourceSequence);
                this.sequence = itmseq;
            }
            else {
                this.sequence = (XmlSequence)data;
            }
        }
        
        public override Schema Schema {
            get { return this.sequence.Schema; }
            set { this.sequence.Schema = value; }    
        }

        public override string SchemaElementName {
            get { return this.sequence.SchemaElementName; }
            set { this.sequence.SchemaElementName = value; }    
        }

        /// <summary>
        /// Positions count from 1: index 1 reads element 0. The getter wraps the stored node
        /// without copying, so field sets on the returned row write into that stored node. The
        /// setter marks the value Changed and stores its exported data.
        /// </summary>
        public ApplicationActionsInlineScript this[int index] {
            get { ApplicationActionsInlineScript itm = new ApplicationActionsInlineScript(((ArrayList)this.sequence)[index-1] as IDataSource, false); return itm; }
            set { value.ChangeStatus = ChangeStatus.Changed; ((ArrayList)this.sequence)[index-1] = value.ExportData(); }
        }

        /// <summary>
        /// Marks the row New before storing its exported data, so GetChanges on the list picks it
        /// up.
        /// </summary>
        public void Add(ApplicationActionsInlineScript item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Matches on the field's name through the backing sequence's Find; no match gives null,
        /// and a match is wrapped without copying.
        /// </summary>
        public ApplicationActionsInlineScript Find(ApplicationActionsInlineScript.BaseField field, object val) {
            IDataSourceNode found_item = this.sequence.Find((string)field, val) as IDataSourceNode;
            if (found_item == null) {
                return null;
            }
        	return new ApplicationActionsInlineScript(found_item, false);
        }

        /// <summary>
        /// position goes to the list unchanged, so it counts from 0 while the indexer counts from
        /// 1.
        /// </summary>
        public void Insert(int position, ApplicationActionsInlineScript item) {
            item.ChangeStatus = ChangeStatus.New;
            ((ArrayList)this.sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// The row is marked Deleted and then removed by looking up its exported data in the
        /// sequence.
        /// </summary>
        public void Remove(ApplicationActionsInlineScript item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }

        public int IndexOf(ApplicationActionsInlineScript item) {
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Builds a new ChangesOnly list. Each stored node is wrapped in a copying row, rows whose
        /// status is None are skipped, and every other row contributes the reduced row from its own
        /// GetChanges.
        /// </summary>
        public ApplicationActionsInlineScriptSequence GetChanges(){
            ApplicationActionsInlineScriptSequence changeSequence = new ApplicationActionsInlineScriptSequence();
            changeSequence.ChangesOnly = true;

            foreach (IDataSourceNode node in this.sequence) {
               ApplicationActionsInlineScript item = new ApplicationActionsInlineScript((IDataSource)node);

               if (item.ChangeStatus != ChangeStatus.None) {
                   changeSequence.Add(item.GetChanges());
               }
            }
            return changeSequence;
        }
    }

    /// <summary>
    /// One row of the element; field values, the "___ChangeStatus" entry and the "___ChangedFields"
    /// table all share the single storage info set.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ApplicationActionsInlineScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
public class ApplicationActionsInlineScript : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationActionsInlineScript {
        /// <summary>
        /// Storage key of the Hashtable whose keys are the names of fields written through the
        /// property setters.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly;
        IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields found with data at import; filled only in ImportData and read by
        /// IsPresent.
        /// </summary>
        Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Binds a new empty row to the element's schema, found through the application's host.
        /// </summary>
        public ApplicationActionsInlineScript(IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationActionsInlineScript";
            App =  app;
        }
        /// <summary>
        /// Empty row for any schema element; GetChanges uses this to build its result.
        /// </summary>
        public ApplicationActionsInlineScript(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        public ApplicationActionsInlineScript() {
        }
        public ApplicationActionsInlineScript(IDataSource source) : this(source, true) {
        }
        
        /// <summary>
        /// storage is created before ImportData because the copy branch reads this.Schema and
        /// this.SchemaElementName, which go through storage. Afterwards both are overwritten from
        /// the source, so the row reports the source's schema and element.
        /// </summary>
        public ApplicationActionsInlineScript(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName; 
        }
        
        /// <summary>
        /// Returns a ChangesOnly row of the same element holding only the values named in the
        /// changed-fields table. Example: after Script and ID are set, the table holds those two
        /// names and the result carries just their two values. A row with status None, or with no
        /// table, yields an empty row.
        /// </summary>
        public ApplicationActionsInlineScript GetChanges() {
            ApplicationActionsInlineScript changes = new ApplicationActionsInlineScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            if (this.ChangeStatus == ChangeStatus.None) {
                return changes;
            }
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable cf = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string field in cf.Keys) {
                    changes.storage[field] = this.storage[field];
                } 
                return changes;
            }
            return changes;
        }

        public ChangeStatus ChangeStatus {
            // An absent entry reads as None; the status sits in storage under a fixed key next to
            // the field data.
            get { return this.storage.Contains("___ChangeStatus") ? ((ChangeStatus)(this.storage["___ChangeStatus"])) : ChangeStatus.None; }
            set { this.storage["___ChangeStatus"] = value; }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.ExportData();
        }
        
        public bool IsPresent(BaseField field) {
            return this.IsPresent((string) field);
        }
        
        /// <summary>
        /// Reflects only fields that had data when imported; setting a property does not add its
        /// name here.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up the schema by namespace and then the element by name on every call.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsInlineScript");
        }
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsInlineScript").FindField(fieldName);
        }
        
        /// <summary>
        /// Anything that is not a single node throws InvalidCastException. Copying builds a new
        /// info set with this row's schema and element name and imports the node into it, passing
        /// along the changed-fields key; without copying, the node itself becomes storage. Then
        /// every field of the source's schema element that has non-null child data is recorded in
        /// initializedFields.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (data is IDataSourceNode == false) {
            	throw new InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet itm = new XmlInfoSet();
                itm.Schema = this.Schema;
                itm.SchemaElementName = this.SchemaElementName;
                itm.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = itm;
            }
            else {
                 this.storage = (XmlInfoSet)data;
            }
            foreach (Schema.ElementField field in (((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName)).Fields.Values) {
            	if (data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
             }             
        }
        
        public override Schema Schema {
            get { return this.storage.Schema; }
            set { this.storage.Schema = value; }    
        }
        
        public override string SchemaElementName {
            get { return this.storage.SchemaElementName; }
            set { this.storage.SchemaElementName = value; }    
        }
        
        /// <summary>
        /// Called by every property setter: sets status to Changed and adds the field name to the
        /// changed-fields table, creating the table when the stored entry is null or DBNull.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.Changed;
            if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable cf = (Hashtable)this.storage[ChangedFieldsID];
            cf[fieldName] = true;
        }

        public ApplicationActionsInlineScriptTypeServices Services(IApplicationRepository app) {
             return new ApplicationActionsInlineScriptTypeServices(app.Host);
        }

        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Copies the current Fields array, or starts empty when it is null, then appends one
            /// reference with the given aggregate and writes back a new array; with two fields
            /// present the result holds three.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
			    List<FieldReference> fields;
				fields =  this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			    FieldReference fld = new FieldReference(field);
			    fld.AggregateType = aggType;
			    fields.Add(fld);
			    this.Fields = fields.ToArray();
			}
        }

        [CeliumGenerated()]
        public class BaseField {
            string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BaseField bf) {
                return (bf.field);
            }
        }
        [CeliumGenerated()]
        public class ScriptField : BaseField {
            public ScriptField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class IDField : BaseField {
            public IDField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class Predicate {
             public string Text;
             public Predicate() {}
        }
        [CeliumGenerated()]
        public class Pred {
            public static ApplicationActionsInlineScript.Predicate Script(string val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "Script ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsInlineScript.Predicate _CreatedBy(string val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "_CreatedBy ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsInlineScript.Predicate _CreatedDate(DateTime val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "_CreatedDate ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsInlineScript.Predicate _ModifiedBy(string val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "_ModifiedBy ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsInlineScript.Predicate _ModifiedDate(DateTime val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "_ModifiedDate ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsInlineScript.Predicate ID(string val) {
                 string quote = ("\"");
                 ApplicationActionsInlineScript.Predicate pred = new ApplicationActionsInlineScript.Predicate();
                 pred.Text = "ID ="+ quote + val.ToString() + quote; 
                 return pred;
            }
       }
        [CeliumGenerated()]
        public class Fields {
            public static ScriptField Script = new ScriptField("Script");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// The explicit interface import forwards to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }

                                /// Gets the Script field from the ApplicationActionsInlineScript object
                        public string Script {
            get {
               // A missing or DBNull value reads as an empty string.
               object retval = storage["Script"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            // Each setter stores the value and then calls ChangedField, so the field is listed for
            // GetChanges.
            set {
                storage["Script"] = @value;
                this.ChangedField("Script");
            }
        }
                                /// Gets the _CreatedBy field from the ApplicationActionsInlineScript object
                        public string _CreatedBy {
            get {
               object retval = storage["_CreatedBy"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["_CreatedBy"] = @value;
                this.ChangedField("_CreatedBy");
            }
        }
                                /// Gets the _CreatedDate field from the ApplicationActionsInlineScript object
                        public System.DateTime _CreatedDate {
            get {
               // A missing or DBNull date reads as Utility.NullDate instead of failing on the
               // cast.
               object retval = storage["_CreatedDate"];
                if (retval == null || retval == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)retval;
            }
            set {
                storage["_CreatedDate"] = @value;
                this.ChangedField("_CreatedDate");
            }
        }
                                /// Gets the _ModifiedBy field from the ApplicationActionsInlineScript object
                        public string _ModifiedBy {
            get {
               object retval = storage["_ModifiedBy"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["_ModifiedBy"] = @value;
                this.ChangedField("_ModifiedBy");
            }
        }
                                /// Gets the _ModifiedDate field from the ApplicationActionsInlineScript object
                        public System.DateTime _ModifiedDate {
            get {
               object retval = storage["_ModifiedDate"];
                if (retval == null || retval == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)retval;
            }
            set {
                storage["_ModifiedDate"] = @value;
                this.ChangedField("_ModifiedDate");
            }
        }
                                /// Gets the ID field from the ApplicationActionsInlineScript object
                        public string ID {
            get {
               object retval = storage["ID"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["ID"] = @value;
                this.ChangedField("ID");
            }
        }
    }
}
