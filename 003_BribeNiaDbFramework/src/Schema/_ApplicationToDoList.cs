/*
 * Holds to-do list records as schema-bound nodes and collections of them. Each ApplicationToDoList
 * keeps its values in an XmlInfoSet, and ApplicationToDoListSequence keeps the exported node data
 * in an XmlSequence, wrapping a node again on every read. Property setters write into storage and
 * call ChangedField, which marks the node Changed and records the field name in a hashtable stored
 * inside that same storage. GetChanges on a node copies only the recorded fields, and GetChanges
 * on a sequence collects those partial nodes from every item whose status is not NoChange. The
 * nested field tokens, Pred builders and QueryRequest give typed ways to name fields in sorts,
 * finds and queries.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;



namespace BribeNia.DbFramework.Schema {
    using Schema = ZenriNex.Schema;

    /// <summary>
    /// ApplicationToDoListSequence, one of DbFramework collection replacements
    /// </summary>
    [CeliumGeneratedAttribute()]
    
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationToDoList")]
    public class ApplicationToDoListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    
        /// <summary>
        /// Holds exported node data rather than ApplicationToDoList objects, so the indexer and
        /// Find build a new wrapper on each call. ImportData replaces this reference entirely.
        /// </summary>
        private XmlSequence sequence;
        /// <summary>
        /// Set to true on sequences produced by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null, not an empty sequence. Otherwise the parameterless
        /// constructor is used, so the result has no schema attached.
        /// </summary>
        public static implicit operator ApplicationToDoListSequence(Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            }
            ApplicationToDoListSequence seq = new ApplicationToDoListSequence();
            seq.AddArray(arr);
            return seq;
        }

        /// <summary>
        /// Returns the live XmlSequence, so changes made through it show up in this collection.
        /// </summary>
        public override XmlSequence GetSequence() {
            return sequence;
        }

        /// <summary>
        /// .Net type of the object being stored
        /// </summary>
        public override Type GetNodeType() {
            return typeof(ApplicationToDoList);
        }



        /// <summary>
        /// Constructor that takes an application repository as a parameter.
        /// </summary>
        public ApplicationToDoListSequence(IApplicationRepository app) {
            // The sequence must exist first because the Schema and SchemaElementName setters below
            // write through to it.
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            // The lookup key is the same namespace string used in the XmlType attribute on these
            // classes.
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ApplicationToDoList";
        }

        /// <summary>
        /// Constructor that takes no parameters.
        /// </summary>
        public ApplicationToDoListSequence() {
            // No schema or element name is set here; callers that need one must assign it.
            sequence = new XmlSequence();
        }

        public ApplicationToDoListSequence(IDataSourceSequence seq) {
            sequence = new XmlSequence(seq);
        }

        /// <summary>
        /// Delegates with copy set to true.
        /// </summary>
        public ApplicationToDoListSequence(IDataSource source): this (source, true) {
        }

        public ApplicationToDoListSequence(IDataSource source, bool copy) {
            // No XmlSequence is created beforehand; ImportData assigns the sequence field in both
            // of its branches.
            ImportData(source, copy);
        }


        /// <summary>
        /// Passes a two-element array to the base Sort: the direction flag and the field name. The
        /// name comes from BaseField's implicit string conversion, so Fields.Title becomes "Title".
        /// </summary>
        public void Sort(bool ascDesc, ApplicationToDoList.BaseField field) {
            base.Sort(new Object[]{ascDesc, (string)field});
        }

        public int Count {
            get {
                return sequence.Count;
            }
        }

        /// <summary>
        /// Both ExportData forms return the live sequence, not a separate object.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {
            return sequence;
        }

        public override IDataSourceSequence ExportData() {
            return sequence;
        }

        /// <summary>
        /// Copies by default.
        /// </summary>
        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }

        public void ImportData(IDataSource data, bool copy) {
            // A single node is wrapped in a one-element sequence, so both branches below can treat
            // the data as a sequence.
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new Object[]{data});
            }
            if (copy) {
                // In copy mode, data that is neither a node nor a sequence throws
                // InvalidCastException.
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                // Imports into a fresh XmlSequence rather than keeping the caller's object.
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);

                sequence = seq;
            } else {
                // Without copying, data must already be an XmlSequence or the cast throws
                // InvalidCastException. This collection then shares that object with the caller.
                sequence = (XmlSequence)data;
            }
        }

        /// <summary>
        /// Schema lives on the sequence, so after ImportData replaces it, the schema reported is
        /// the imported one's.
        /// </summary>
        public override Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }

        /// <summary>
        /// returns item with the given index: start from "1"
        /// </summary>
        public ApplicationToDoList this[int index] {
            // The index is 1-based. Index 1 maps to sequence[0], and index 0 would address
            // sequence[-1].
            set {
                // The status is written into the item's storage before export, so it travels with
                // the stored data.
                value.ChangeStatus = ChangeStatus.Changed;

                sequence[index-1] = value.ExportData();
            }
            get {
                // The wrapper is built without copying, so setters on the returned item write
                // straight into the node held in this sequence.
                ApplicationToDoList au = new ApplicationToDoList(sequence[index-1] as IDataSource,  false);
                return au;
            }
        }

        /// <summary>
        /// Adds a user object to the collection
        /// </summary>
        public void Add(ApplicationToDoList item) {
            // Stamps New into the item's storage before it is exported and appended.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Finds an item in the collection where the given field contains the given value.
        /// Returns null object if there are no matches.
        /// </summary>
        public ApplicationToDoList Find(ApplicationToDoList.BaseField field, Object val) {
            // The lookup is delegated to the sequence; a null or non-node result yields null.
            IDataSourceNode ds_obj = sequence.Find(field, val) as IDataSourceNode;
            if (ds_obj == null) {
                return null;
            } else {
                // Built without copying, so the returned item shares the found node.
                return new ApplicationToDoList(ds_obj, false);
                    }
                }

        /// <summary>
        /// Inserts an object at the given position in the collection
        /// </summary>
        public void Insert(int position, ApplicationToDoList item) {
            // Unlike the indexer, the position is passed through without the minus-one shift.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// Removes an object from the collection
        /// </summary>
        public void Remove(ApplicationToDoList item) {
            // The Deleted mark is written into the item's storage before the exported data is
            // handed to Remove.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Returns index of a given object in the collection or -1 if the
        /// object is not in the collection
        /// </summary>
        public int IndexOf(ApplicationToDoList item) {
            // The result comes straight from the underlying sequence and is not shifted to match
            // the indexer's 1-based numbering.
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Builds a new sequence holding only modified items, each reduced to its changed fields.
        /// </summary>
        public ApplicationToDoListSequence GetChanges() {
            ApplicationToDoListSequence newSeq = new ApplicationToDoListSequence();
            newSeq.ChangesOnly = true;
            foreach (IDataSourceNode ds in sequence) {
                // Uses the copying constructor, so reading the status does not touch the stored
                // node.
                ApplicationToDoList item = new ApplicationToDoList(ds as IDataSource);
                if (item.ChangeStatus != ChangeStatus.NoChange) {
                    // Add overwrites the partial item's status with New. A Changed item therefore
                    // appears as New in the result.
                    newSeq.Add(item.GetChanges());
                }
            }
            return newSeq;
        }
    }
    /// <summary>
    /// Contains functions for working with "ApplicationToDoList" collection.
    /// This is a member of DbFramework collection replacements.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class ApplicationToDoListTypeServices {

        private IQueryEngineHost host;

        /// <summary>
        /// Use this function if you only want to instantiate ApplicationToDoList type object but not the collection.
        /// </summary>
        public static ApplicationToDoListTypeServices Instance(AppObjects app) {
            // Creates a fresh services object from the repository's host on each call.
            return new ApplicationToDoListTypeServices(app.Host);
        }

        #region Default Constructors and Members
        /// <summary>
        /// Constructor that takes a QueryEngine host object as a parameter
        /// </summary>
        public ApplicationToDoListTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
        #endregion



    }

    /// <summary>
    /// User object, one of DbFramework collection replacements
    /// </summary>
    [CeliumGeneratedAttribute()]
    
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationToDoList")]
    public class ApplicationToDoList: BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationToDoList {
        /// <summary>
        /// Set to true on nodes produced by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Assigned only by the repository constructor; the other constructors leave it null.
        /// </summary>
        private IQueryEngineHost host;

        /// <summary>
        /// Names of schema fields that had child data at import time. Only ImportData adds to it,
        /// and property setters never do, so IsPresent reports what was imported, not what was set
        /// later.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Key under which the changed-field hashtable is kept inside storage itself, so the change
        /// set is part of the node's data. The same key is passed to XmlInfoSet.ImportData when
        /// copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";


        /// <summary>
        /// Constructor that takes an application repository as a parameter.
        /// </summary>
        public ApplicationToDoList(IApplicationRepository app) {
            // Storage is created first because the Schema and SchemaElementName setters write into
            // it.
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ApplicationToDoList";
            App = app;
        }

        /// <summary>
        /// Constructor that takes a schema and the complex type of the element
        /// </summary>
        public ApplicationToDoList(Schema schema, Schema.ComplexType ctype) {
            // The element name is taken from the complex type's name.
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Constructor that takes no parameters.
        /// </summary>
        public ApplicationToDoList() {
        }

        /// <summary>
        /// Copies by default.
        /// </summary>
        public ApplicationToDoList(IDataSource source): this (source, true) {
        }

        public ApplicationToDoList(IDataSource source, bool copy) {
            // Storage must exist before ImportData, because the copy branch reads Schema and
            // SchemaElementName from it.
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // Schema and element name are then overwritten from the source, which must implement
            // IProvidesSchema.
            Schema = (source as IProvidesSchema).Schema;
            SchemaElementName = (source as IProvidesSchema).SchemaElementName;
        }

        public ApplicationToDoList GetChanges() {
            // An empty node with the same schema and element as this one; only recorded fields are
            // copied into it.
            ApplicationToDoList changes = new ApplicationToDoList(Schema, Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            // An unchanged node yields an empty change node.
            if (ChangeStatus == ChangeStatus.NoChange) {
                return changes;
            }
            // Without a recorded change set, the result also stays empty, even when the status is
            // not NoChange.
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable initializedFieldsTemp = (Hashtable)storage[ChangedFieldsID];

                foreach (string fName in initializedFieldsTemp.Keys) {
                    // Writes directly into storage, bypassing ChangedField. The result therefore
                    // has no change set and no ___ChangeStatus key, and it reads as NoChange. For
                    // example, after setting Title and State, only those two keys are copied.
                    changes.storage[fName] = storage[fName];
                }

                return changes;
            } else {
                return changes;
            }
        }

        /// <summary>
        /// The status is stored in storage under "___ChangeStatus"; when that key is missing, the
        /// getter reports NoChange.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains("___ChangeStatus")) {
                    return ChangeStatus.NoChange;
                }
                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData(); 
        }

        /// <summary>
        /// Converts the token to its field name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(ApplicationToDoList.BaseField field) {
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// This function returns the schema descriptor object corresponding to the ApplicationToDoList complex element
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            // Looks up the schema again on every call; nothing is cached.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationToDoList");
        }

        /// <summary>
        /// This function returns the field descriptor from the schema
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            // Returns whatever FindField gives for a name not in the element.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationToDoList").FindField(fieldName);
        }

        /// <summary>
        /// Imports data from the given source, either copying it or using it directly
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            // Only single nodes are accepted; anything else throws InvalidCastException.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            if (copyData) {
                // The copy takes this node's current schema and element name, which the
                // constructor overwrites afterwards from the source.
                XmlInfoSet ds = new XmlInfoSet();
                ds.Schema = Schema;
                ds.SchemaElementName = SchemaElementName;
                ds.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = ds;
            } else {
                // Without copying, data must be an XmlInfoSet, and this node then shares it with
                // the caller.
                storage = (XmlInfoSet)data;
            }


            // Uses the source's schema and element to list fields. A field counts as present when
            // the source has child data for it. Keys are never removed, so repeated imports
            // accumulate.
            foreach (Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(ef.Name) != null) {
                    initializedFields[ef.Name] = true;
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

        public override string SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

    	/// <summary>
    	/// Any setter marks the whole node Changed. The hashtable is created on first use, and a
    	/// null or DBNull entry is treated as absent.
    	/// </summary>
    	public override void ChangedField(string fieldName) {
            ChangeStatus = ChangeStatus.Changed;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;            
    	}

    	public ApplicationToDoListTypeServices Services(IApplicationRepository app) {
            return new ApplicationToDoListTypeServices(app.Host);
        }

        /// <summary>
        /// Each getter maps a missing or DBNull value to a default: an empty string for text,
        /// NotStarted for State, 0 for numbers and Utility.NullDate for dates.
        /// </summary>
        public string Title {
            get {
                Object temp = storage["Title"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                return (string)temp;
            }
            set {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }

        public ApplicationsToDoListState_DD State {
            get {
                Object temp = storage["State"];
                if (temp == null || temp == DBNull.Value) {
                    return ApplicationsToDoListState_DD.NotStarted;
                }
                // The setter stores the enum name as a string, and the getter parses the stored
                // value's text back. An unrecognised name makes Enum.Parse throw
                // ArgumentException.
                return (ApplicationsToDoListState_DD)Enum.Parse(typeof(ApplicationsToDoListState_DD), temp.ToString());
            }
            set {
                storage["State"] = value.ToString();
                ChangedField("State");
            }
        }

        public Double EstimatedDays {
            get {
                Object temp = storage["EstimatedDays"];
                if (temp == null || temp == DBNull.Value) {
                    return 0;
                }
                // Unboxing with (Double) requires a boxed double; a stored int or decimal throws
                // InvalidCastException.
                return (Double)temp;
            }
            set {
                storage["EstimatedDays"] = value;
                ChangedField("EstimatedDays");
            }
        }

        public Double ActualDays {
            get {
                Object temp = storage["ActualDays"];
                if (temp == null || temp == DBNull.Value) {
                    return 0;
                }
                // Same unboxing rule as EstimatedDays: only a boxed double reads back.
                return (Double)temp;
            }
            set {
                storage["ActualDays"] = value;
                ChangedField("ActualDays");
            }
        }

        public string AssignedTo {
            get {
                Object temp = storage["AssignedTo"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                return (string)temp;
            }
            set {
                storage["AssignedTo"] = value;
                ChangedField("AssignedTo");
            }
        }

        public DateTime DueDate {
            get {
                Object temp = storage["DueDate"];
                if (temp == null || temp == DBNull.Value) {
                    // A missing date reads as Utility.NullDate rather than DateTime.MinValue.
                    return Utility.NullDate;
                }
                // The stored value must be a boxed DateTime.
                return (DateTime)temp;
            }
            set {
                storage["DueDate"] = value;
                ChangedField("DueDate");
            }
        }

        public string Details {
            get {
                Object temp = storage["Details"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                return (string)temp;
            }
            set {
                storage["Details"] = value;
                ChangedField("Details");
            }
        }

        public Double _Position {
            get {
                Object temp = storage["_Position"];
                if (temp == null || temp == DBNull.Value) {
                    return 0;
                }
                // _Position follows the same double rule: it defaults to 0 and requires a boxed
                // double.
                return (Double)temp;
            }
            set {
                storage["_Position"] = value;
                ChangedField("_Position");
            }
        }

        public string _CreatedBy {
            get {
                Object temp = storage["_CreatedBy"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                return (string)temp;
            }
            set {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        public DateTime _CreatedDate {
            get {
                Object temp = storage["_CreatedDate"];
                if (temp == null || temp == DBNull.Value) {
                    return Utility.NullDate;
                }
                // A missing creation date reads as Utility.NullDate.
                return (DateTime)temp;
            }
            set {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy {
            get {
                Object temp = storage["_ModifiedBy"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                return (string)temp;
            }
            set {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        public DateTime _ModifiedDate {
            get {
                Object temp = storage["_ModifiedDate"];
                if (temp == null || temp == DBNull.Value) {
                    return Utility.NullDate;
                }
                // A missing modification date reads as Utility.NullDate.
                return (DateTime)temp;
            }
            set {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        public string ID {
            get {
                Object temp = storage["ID"];
                if (temp == null || temp == DBNull.Value) {
                    return "";
                }
                // A missing ID reads as an empty string, not null.
                return (string)temp;
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
    

        /// <summary>
        /// The explicit interface form delegates to the base single-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        
        /// <summary>
        /// Special subclass of ZenriNex.QuerySource.QueryRequestDetails
        /// which supports type safe construction of query requests
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class QueryRequest: QuerySource.QueryRequestDetails {
            /// <summary>
            /// Appends one field to the request. The Fields array is rebuilt each time: existing
            /// entries are copied into a list, the new reference is added, and the list is stored
            /// back. A null Fields array starts empty, so two calls give a two-element array.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> list = 
                    (Fields == null) ? 
                    new System.Collections.Generic.List<FieldReference>() : 
                    new System.Collections.Generic.List<FieldReference>(Fields);
                FieldReference fr = new FieldReference(field);
                // Each added reference carries its own aggregate type.
                fr.AggregateType = aggType;
                list.Add(fr);
                Fields = list.ToArray();
            }
        }


        /// <summary>
        /// Base class for fields
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class BaseField {
            private string field;
            /// <summary>
            /// Holds the field name that the implicit conversion below returns.
            /// </summary>
            public BaseField(string field) {
                this.field = field;
            }
            /// <summary>
            /// Converting a null BaseField throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }

        /// <summary>
        /// TitleField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class TitleField : BaseField {
            public TitleField(string s) : base(s) {}
        }

        /// <summary>
        /// StateField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class StateField : BaseField {
            public StateField(string s) : base(s) {}
        }

        /// <summary>
        /// EstimatedDaysField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class EstimatedDaysField : BaseField {
            public EstimatedDaysField(string s) : base(s) {}
        }

        /// <summary>
        /// ActualDaysField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class ActualDaysField : BaseField {
            public ActualDaysField(string s) : base(s) {}
        }

        /// <summary>
        /// AssignedToField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class AssignedToField : BaseField {
            public AssignedToField(string s) : base(s) {}
        }

        /// <summary>
        /// DueDateField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class DueDateField : BaseField {
            public DueDateField(string s) : base(s) {}
        }

        /// <summary>
        /// DetailsField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class DetailsField : BaseField {
            public DetailsField(string s) : base(s) {}
        }

        /// <summary>
        /// _PositionField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class _PositionField : BaseField {
            public _PositionField(string s) : base(s) {}
        }

        /// <summary>
        /// _CreatedByField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class _CreatedByField : BaseField {
            public _CreatedByField(string s) : base(s) {}
        }

        /// <summary>
        /// _CreatedDateField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string s) : base(s) {}
        }

        /// <summary>
        /// _ModifiedByField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string s) : base(s) {}
        }

        /// <summary>
        /// _ModifiedDateField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string s) : base(s) {}
        }

        /// <summary>
        /// IDField class
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class IDField : BaseField {
            public IDField(string s) : base(s) {}
        }
        /// <summary>
        /// Predicate class is used for building relational expressions that
        /// evaluate to true or false.
        /// </summary>
        [CeliumGeneratedAttribute()]
        
        public class Predicate {
            /// <summary>
            /// The expression text that the Pred builders produce.
            /// </summary>
            public string Text;
        }
        [CeliumGeneratedAttribute()]
        
        public class Pred {
            /// <summary>
            /// Each builder produces "Name =" followed by the value. Text, state and date values
            /// are wrapped in double quotes; numbers are not. For example, Title("Plan") gives
            /// Title ="Plan". A null string argument throws NullReferenceException at ToString.
            /// </summary>
            public static Predicate Title(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "Title =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate State(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "State =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            /// <summary>
            /// Numbers use an empty quote string, so EstimatedDays(2.5) gives EstimatedDays =2.5,
            /// formatted with the current culture by ToString.
            /// </summary>
            public static Predicate EstimatedDays(Double val){
                string _quoteChar = @"";
                Predicate res = new Predicate();
                res.Text = "EstimatedDays =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate ActualDays(Double val){
                string _quoteChar = @"";
                Predicate res = new Predicate();
                res.Text = "ActualDays =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate AssignedTo(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "AssignedTo =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            /// <summary>
            /// The date is formatted by DateTime.ToString with the current culture, so the text
            /// depends on the thread's culture settings.
            /// </summary>
            public static Predicate DueDate(DateTime val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "DueDate =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate Details(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "Details =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            /// <summary>
            /// _Position values are numbers and are written unquoted.
            /// </summary>
            public static Predicate _Position(Double val){
                string _quoteChar = @"";
                Predicate res = new Predicate();
                res.Text = "_Position =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate _CreatedBy(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "_CreatedBy =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate _CreatedDate(DateTime val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "_CreatedDate =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate _ModifiedBy(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "_ModifiedBy =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            public static Predicate _ModifiedDate(DateTime val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "_ModifiedDate =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
            /// <summary>
            /// The ID value is quoted like the other text fields.
            /// </summary>
            public static Predicate ID(string val){
                string _quoteChar = @"""";
                Predicate res = new Predicate();
                res.Text = "ID =" + _quoteChar + val.ToString() + _quoteChar;
                return res;
            }
        }
        [CeliumGeneratedAttribute()]
        
        
        public class Fields {
            /// <summary>
            /// Shared static tokens whose names match the storage keys used by the properties. They
            /// are passed to Sort, Find, IsPresent and QueryRequest.AddField.
            /// </summary>
            public static TitleField Title = new TitleField("Title");
            public static StateField State = new StateField("State");
            public static EstimatedDaysField EstimatedDays = new EstimatedDaysField("EstimatedDays");
            public static ActualDaysField ActualDays = new ActualDaysField("ActualDays");
            public static AssignedToField AssignedTo = new AssignedToField("AssignedTo");
            public static DueDateField DueDate = new DueDateField("DueDate");
            public static DetailsField Details = new DetailsField("Details");
            public static _PositionField _Position = new _PositionField("_Position");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }
}
