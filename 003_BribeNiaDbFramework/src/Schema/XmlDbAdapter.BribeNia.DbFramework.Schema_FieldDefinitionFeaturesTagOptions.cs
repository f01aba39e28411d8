/*
 * Wraps one FieldDefinitionFeaturesTagOptions record kept in an XmlInfoSet, and a list of
 * FieldDefinitionFeaturesCalendarOptions records kept in an XmlSequence. Property setters on the
 * record write into the info set and then call ChangedField. ChangedField flags the record as
 * Changed and adds the field name to a hashtable stored in the same info set, and GetChanges later
 * reads that hashtable to build a copy holding only those fields. Pred and Fields supply typed
 * field names and quoted equality predicates, and QueryRequest collects field references. The
 * sequence class turns raw data nodes into record objects and back, stamping Added, Changed or
 * Deleted on records as it stores them, and its GetChanges keeps only records whose status is not
 * Unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema
{

    /// <summary>
    /// Record object whose field values and bookkeeping entries all live in storage, so Schema,
    /// SchemaElementName, the change status and the changed-field set travel with the info set when
    /// it is shared or copied.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTagOptions")]
    public class FieldDefinitionFeaturesTagOptions : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesTagOptions {
        /// <summary>
        /// Storage key for a Hashtable of changed field names; ChangedField creates it on first
        /// use, and GetChanges and the copy path of ImportData both refer to it.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on the objects GetChanges builds, which hold only the changed field values.
        /// </summary>
        public bool ChangesOnly = false;
    	
        /// <summary>
        /// Assigned only by the repository constructor; the other constructors leave it null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;

        /// <summary>
        /// Names of fields that had child data during any ImportData call; entries are never
        /// removed, and property setters do not add to it, so a field assigned after import still
        /// reports as absent.
        /// </summary>
        private System.Collections.Hashtable initializedFields=new System.Collections.Hashtable();
        /// <summary>
        /// Storage is created first because the Schema and SchemaElementName setters write through
        /// it; then the schema is looked up by its namespace string and the element name is fixed.
        /// </summary>
        public FieldDefinitionFeaturesTagOptions(ZenriNex.IApplicationRepository app) {
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesTagOptions";
            App = app;
        }

        /// <summary>
        /// Builds an empty record for a known schema and complex type, taking the element name from
        /// the type; GetChanges uses it to get a blank record of the same shape.
        /// </summary>
        public FieldDefinitionFeaturesTagOptions (
            ZenriNex.Schema schema,
            ZenriNex.Schema.ComplexType ctype)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// No storage is created here, unlike the other constructors.
        /// </summary>
        public FieldDefinitionFeaturesTagOptions () {
            
        }

        /// <summary>
        /// Defaults to copying, so the new record does not share storage with source.
        /// </summary>
        public FieldDefinitionFeaturesTagOptions(ZenriNex.IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// ImportData runs before Schema is assigned, so on the copy path the new info set takes
        /// the schema of the empty storage made just above. The two lines after it then set the
        /// schema and element name from source onto whatever storage ImportData left, which on the
        /// non-copy path is source itself. source must implement IProvidesSchema or the casts
        /// throw.
        /// </summary>
        public FieldDefinitionFeaturesTagOptions(ZenriNex.IDataSource source, bool copy) {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        public FieldDefinitionFeaturesTagOptions GetChanges ()
        {
            // Blank record of the same schema element; only field values are copied into it, never
            // the change-status or changed-fields entries.
            FieldDefinitionFeaturesTagOptions d = new FieldDefinitionFeaturesTagOptions (this.Schema, this.Schema.FindElement (SchemaElementName));
            d.ChangesOnly = true;
            // An untouched record yields an empty record rather than null.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) {
                return d;
            }
            // Example: after setting ID and TagListLocation the hashtable holds both names, so d
            // receives exactly those two values. If the status is Changed but no hashtable exists,
            // d stays empty.
            if (storage.Contains (FieldDefinitionFeaturesTagOptions.ChangedFieldsID)) {
                Hashtable changedFields = (Hashtable)(object)storage[FieldDefinitionFeaturesTagOptions.ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys) {
                    d.storage[fieldName] = storage[fieldName];
                }
                return d;
            }
            return d;
        }	
        /// <summary>
        /// Kept inside storage under ___ChangeStatus rather than in a field, so records built on
        /// shared storage see the same status; a missing entry reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains ("___ChangeStatus")) {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the base export.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData () {
            return base.ExportData ();
        }

        [ZenriNex.CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Rebuilds the Fields array on every call: it copies the current references, or starts
            /// empty when Fields is null, appends a reference named by the field's string with the
            /// given aggregate, and stores a new array. Example: starting from null, one call
            /// leaves an array of length one.
            /// </summary>
            public void AddField(FieldDefinitionFeaturesTagOptions.BaseField field, ZenriNex.AggregateType aggType) {
                List<ZenriNex.FieldReference> temp=this.Fields==null ? new List<ZenriNex.FieldReference>():new List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference fref=new ZenriNex.FieldReference((string)field);
                fref.AggregateType=aggType;
                temp.Add(fref);
                this.Fields=temp.ToArray();
            }
        }	
        /// <summary>
        /// True only for names recorded by ImportData.
        /// </summary>
        public bool IsPresent(string fieldName){
            return initializedFields.Contains(fieldName);
        }
        public bool IsPresent(FieldDefinitionFeaturesTagOptions.BaseField field){
            return IsPresent((string)field);
        }
        /// <summary>
        /// Wraps a field name so typed field objects can be passed where a name is needed; the
        /// implicit conversion returns that name, and converting a null BaseField throws
        /// NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class BaseField {
            private string field;
            
            public BaseField(string field) { this.field = field; }

            public static implicit operator string(BaseField bf) {
               return bf.field;
            }
        }

        /// <summary>
        /// Each subclass below only gives one field its own type, so Fields can expose one typed
        /// constant per property.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class TagListLocationField : FieldDefinitionFeaturesTagOptions.BaseField {
            public TagListLocationField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class TagSelectorFieldTitleField : FieldDefinitionFeaturesTagOptions.BaseField {
            public TagSelectorFieldTitleField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _CreatedByField : FieldDefinitionFeaturesTagOptions.BaseField {
            public _CreatedByField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _CreatedDateField : FieldDefinitionFeaturesTagOptions.BaseField {
            public _CreatedDateField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _ModifiedByField : FieldDefinitionFeaturesTagOptions.BaseField {
            public _ModifiedByField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _ModifiedDateField : FieldDefinitionFeaturesTagOptions.BaseField {
            public _ModifiedDateField (string a) : base (a) {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class IDField : FieldDefinitionFeaturesTagOptions.BaseField {
            public IDField (string a) : base (a) {
            }
        }

        /// <summary>
        /// Holds the query text produced by Pred.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Predicate {
            public string Text;
            public Predicate () {
            }
        }
        
        [ZenriNex.CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Each method here yields Name ="value" text, with the value wrapped in double quotes
            /// and inserted as is. Example: ID("42") gives ID ="42". A null string value throws
            /// NullReferenceException from ToString.
            /// </summary>
            public static FieldDefinitionFeaturesTagOptions.Predicate TagListLocation(string val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "TagListLocation ="+q+val.ToString()+q;
                return rtn;
            }
            public static FieldDefinitionFeaturesTagOptions.Predicate TagSelectorFieldTitle(string val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "TagSelectorFieldTitle ="+q+val.ToString()+q;
                return rtn;
            }
            public static FieldDefinitionFeaturesTagOptions.Predicate _CreatedBy(string val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "_CreatedBy ="+q+val.ToString()+q;
                return rtn;
            }
            /// <summary>
            /// DateTime values are rendered with DateTime.ToString(), so the text follows the
            /// current culture's date format.
            /// </summary>
            public static FieldDefinitionFeaturesTagOptions.Predicate _CreatedDate(System.DateTime val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "_CreatedDate ="+q+val.ToString()+q;
                return rtn;
            }
            public static FieldDefinitionFeaturesTagOptions.Predicate _ModifiedBy(string val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "_ModifiedBy ="+q+val.ToString()+q;
                return rtn;
            }
            public static FieldDefinitionFeaturesTagOptions.Predicate _ModifiedDate(System.DateTime val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "_ModifiedDate ="+q+val.ToString()+q;
                return rtn;
            }
            public static FieldDefinitionFeaturesTagOptions.Predicate ID(string val) {
                string q = "\"";
                FieldDefinitionFeaturesTagOptions.Predicate rtn = new FieldDefinitionFeaturesTagOptions.Predicate ();
                rtn.Text = "ID ="+q+val.ToString()+q;
                return rtn;
            }
        }
        [ZenriNex.CeliumGenerated]
        public class Fields {
            public Fields () {
            }
            /// <summary>
            /// Each name passed here is the same string the matching property uses as its storage
            /// key, which lets IsPresent and QueryRequest.AddField resolve these objects to stored
            /// data.
            /// </summary>
            public static FieldDefinitionFeaturesTagOptions.TagListLocationField TagListLocation = new FieldDefinitionFeaturesTagOptions.TagListLocationField ("TagListLocation");
            public static FieldDefinitionFeaturesTagOptions.TagSelectorFieldTitleField TagSelectorFieldTitle = new FieldDefinitionFeaturesTagOptions.TagSelectorFieldTitleField ("TagSelectorFieldTitle");
            public static FieldDefinitionFeaturesTagOptions._CreatedByField _CreatedBy = new FieldDefinitionFeaturesTagOptions._CreatedByField ("_CreatedBy");
            public static FieldDefinitionFeaturesTagOptions._CreatedDateField _CreatedDate = new FieldDefinitionFeaturesTagOptions._CreatedDateField ("_CreatedDate");
            public static FieldDefinitionFeaturesTagOptions._ModifiedByField _ModifiedBy = new FieldDefinitionFeaturesTagOptions._ModifiedByField ("_ModifiedBy");
            public static FieldDefinitionFeaturesTagOptions._ModifiedDateField _ModifiedDate = new FieldDefinitionFeaturesTagOptions._ModifiedDateField ("_ModifiedDate");
            public static FieldDefinitionFeaturesTagOptions.IDField ID = new FieldDefinitionFeaturesTagOptions.IDField ("ID");
        }

        /// <summary>
        /// Resolves the complex type through the host again on every call.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app){
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTagOptions");
        }

        /// <summary>
        /// Returns the schema definition for a single field name of this element.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName){
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTagOptions").FindField(fieldName);
        }
        
        /// <summary>
        /// Only data nodes are accepted; anything else throws InvalidCastException before storage
        /// changes.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            if (!(data is ZenriNex.IDataSourceNode)) {
                throw new InvalidCastException ();
            }
            // Copy path: a fresh info set takes this record's schema and element name and imports
            // the node, with the changed-fields key passed to its import.
            if (copyData) {
                ZenriNex.XmlInfoSet foo=new ZenriNex.XmlInfoSet();
                foo.Schema=this.Schema;
                foo.SchemaElementName = this.SchemaElementName;
                foo.ImportData (data as ZenriNex.IDataSourceNode, FieldDefinitionFeaturesTagOptions.ChangedFieldsID);
                storage=foo;
            } else {
                // Non-copy path: storage becomes the source object itself, so later writes are
                // visible through data; data must be an XmlInfoSet or the cast throws.
                storage = (ZenriNex.XmlInfoSet)data;
            }
            // Walks the fields declared by the source's own schema element and marks those with
            // child data; data is read rather than storage, so both paths mark the same fields.
            foreach (ZenriNex.Schema.ElementField ddn in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
                if (data.GetChildData(ddn.Name)!=null) {initializedFields[ddn.Name]=true;}
            }

        }

        /// <summary>
        /// Schema and element name live on storage, so storage must exist before either is set.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Called by every property setter after the value is written. The status becomes Changed
        /// even if it was Added, and the hashtable is created when its entry is null or DBNull;
        /// repeated calls for one name keep a single key.
        /// </summary>
        public override void ChangedField (string fieldName) {
            ChangeStatus=ZenriNex.ChangeStatus.Changed;
            if (storage[FieldDefinitionFeaturesTagOptions.ChangedFieldsID]==DBNull.Value || storage[FieldDefinitionFeaturesTagOptions.ChangedFieldsID]==null) {
                storage[FieldDefinitionFeaturesTagOptions.ChangedFieldsID]=new Hashtable ();
            }
            Hashtable changedFields=(Hashtable)(object)storage[FieldDefinitionFeaturesTagOptions.ChangedFieldsID];
            changedFields[fieldName]=true;
        }
        /// <summary>
        /// Creates a new services object bound to the given application's host on every call; this
        /// record's own host is not used.
        /// </summary>
        public FieldDefinitionFeaturesTagOptionsTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new FieldDefinitionFeaturesTagOptionsTypeServices(app.Host);
        }

        /// <summary>
        /// Getters return an empty string for a missing or DBNull entry and otherwise cast the
        /// stored object, which throws InvalidCastException if it is not a string.
        /// </summary>
        public string TagListLocation {
            get {
				object retVal=storage["TagListLocation"];
                if (retVal==null || retVal == DBNull.Value) {
                    return "";
                }
                return (string)retVal;
            }
            set { 
				storage["TagListLocation"] = value; 
				ChangedField ("TagListLocation");
			}
        }

        public string TagSelectorFieldTitle {
            get {
				object retVal=storage["TagSelectorFieldTitle"];
                if (retVal==null || retVal == DBNull.Value) {
                    return "";
                }
                return (string)retVal;
            }
            set { 
				storage["TagSelectorFieldTitle"] = value; 
				ChangedField ("TagSelectorFieldTitle");
			}
        }

        public string _CreatedBy {
            get {
				object retVal=storage["_CreatedBy"];
                if (retVal==null || retVal == DBNull.Value) {
                    return "";
                }
                return (string)retVal;
            }
            set { 
				storage["_CreatedBy"] = value; 
				ChangedField ("_CreatedBy");
			}
        }

        /// <summary>
        /// A missing or DBNull date comes back as Utility.NullDate instead of throwing.
        /// </summary>
        public DateTime _CreatedDate {
            get { 
				object retVal=storage["_CreatedDate"];
                if (retVal==null || retVal == DBNull.Value) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)retVal;
			}
            set { 
				storage["_CreatedDate"] = value; 
				ChangedField ("_CreatedDate");
			}
        }

        public string _ModifiedBy {
            get {
				object retVal=storage["_ModifiedBy"];
                if (retVal==null || retVal == DBNull.Value) {
                    return "";
                }
                return (string)retVal;
            }
            set { 
				storage["_ModifiedBy"] = value; 
				ChangedField ("_ModifiedBy");
			}
        }

        public DateTime _ModifiedDate {
            get { 
				object retVal=storage["_ModifiedDate"];
                if (retVal==null || retVal == DBNull.Value) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)retVal;
			}
            set { 
				storage["_ModifiedDate"] = value; 
				ChangedField ("_ModifiedDate");
			}
        }

        public string ID {
            get {
				object retVal=storage["ID"];
                if (retVal==null || retVal == DBNull.Value) {
                    return "";
                }
                return (string)retVal;
            }
            set { 
				storage["ID"] = value; 
				ChangedField ("ID");
			}
        }

        /// <summary>
        /// Explicit interface import calls the base single-argument ImportData directly.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
    }
}
namespace BribeNia.DbFramework.Schema {
    /// <summary>
    /// List wrapper whose items are raw data nodes in an XmlSequence; record objects are created on
    /// each read and turned back into data with ExportData on each write.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesCalendarOptions")]
    public class FieldDefinitionFeaturesCalendarOptionsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        /// <summary>
        /// Backing list; both ExportData members hand out this same object, and Count, the indexer
        /// and Insert treat it as an ArrayList.
        /// </summary>
        private ZenriNex.XmlSequence sequence;

        public bool ChangesOnly = false;
    	
        /// <summary>
        /// Null or zero-length arrays convert to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator FieldDefinitionFeaturesCalendarOptionsSequence(System.Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            } else {
                FieldDefinitionFeaturesCalendarOptionsSequence retVal = new FieldDefinitionFeaturesCalendarOptionsSequence();
                retVal.AddArray(arr);
                return retVal;
            }
        }

        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }

        public override System.Type GetNodeType() { 
            return typeof(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions);
        }
    	
        /// <summary>
        /// Unlike the record constructor, the host is kept only in a local.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptionsSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesCalendarOptions";
        }

        public FieldDefinitionFeaturesCalendarOptionsSequence() {
            sequence = new ZenriNex.XmlSequence();
        }

        /// <summary>
        /// Builds the list from the given sequence viewed as an ICollection.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptionsSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
        }

        public FieldDefinitionFeaturesCalendarOptionsSequence(ZenriNex.IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// No XmlSequence is created here; ImportData assigns one on both paths.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptionsSequence(ZenriNex.IDataSource source, bool copy) {
            ImportData(source, copy);
        }
    	
        /// <summary>
        /// Passes the direction flag and field name to the base sort as a two-element argument
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, FieldDefinitionFeaturesCalendarOptions.BaseField field) {
            base.Sort(new object[] { ascDesc, (string)field });
        }
    	
        public int Count {
            get { return ((System.Collections.ArrayList)sequence).Count; }
        }

        /// <summary>
        /// Returns the live list, so changes made through the result change this sequence.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
    	
        public override ZenriNex.IDataSourceSequence ExportData() {
            return sequence;
        }
    	
        public void ImportData(ZenriNex.IDataSource data) {
            ImportData(data, true);
        }

        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            // A single node is first wrapped in a one-item sequence, so a lone record imports the
            // same way as a list.
            if (data is ZenriNex.IDataSourceNode) data = new ZenriNex.XmlSequence(false, new object[] { data });
            if (copy) {
                // Copy path fills a new sequence; input that is not a sequence throws
                // InvalidCastException.
                if (!(data is ZenriNex.IDataSourceSequence)) {
                    throw new InvalidCastException();
                }
                ZenriNex.XmlSequence retVal = new ZenriNex.XmlSequence(false);
                retVal.ImportData((data as ZenriNex.IDataSourceSequence));
                sequence = retVal;
            } else {
                // Non-copy path shares the given object, which must be an XmlSequence.
                sequence = (ZenriNex.XmlSequence)data;
            }
        }

        public override ZenriNex.Schema Schema {
            get { return sequence.Schema; }
            set { sequence.Schema = value; }
        }

        public override string SchemaElementName {
            get { return sequence.SchemaElementName; }
            set { sequence.SchemaElementName = value; }
        }

        /// <summary>
        /// The indexer is 1-based: this[1] reads list slot 0, and index 0 makes ArrayList throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions this[int index]
        {
            get
            {
                // A new record object is made on every read, with false passed as the copy flag.
                BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions retVal = new FieldDefinitionFeaturesCalendarOptions((((System.Collections.ArrayList)sequence)[index - 1] as ZenriNex.IDataSource),false);
                return retVal;
            }
            set
            {
                // The value is stamped Changed before its exported data replaces the slot.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)sequence)[index - 1] = value.ExportData();
            }
        }
        
        public void Add(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions item)
        {
            // Items are stamped Added before their data is appended.
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no node matches the field name and value; otherwise wraps the node
        /// with false passed as the copy flag.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions Find(FieldDefinitionFeaturesCalendarOptions.BaseField field, object val) {
            ZenriNex.IDataSourceNode node = (sequence.Find((string)field,val) as ZenriNex.IDataSourceNode);
            if (node==null) {
                return null;
            }
            return new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions(node,false);
        }
    	
        /// <summary>
        /// position goes straight to ArrayList.Insert and is therefore 0-based, unlike the 1-based
        /// indexer.
        /// </summary>
        public void Insert(int position, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            ((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
        }
    	
        public void Remove(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions item) {
            // Stamps Deleted, then removes the exported data from the list, so GetChanges no
            // longer visits this item.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Looks up the item's exported data in the list.
        /// </summary>
        public int IndexOf(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions item) {
            return sequence.IndexOf(item.ExportData());
        }
    	
        /// <summary>
        /// Every element must be a data node or the foreach cast throws. Each record with a status
        /// other than Unchanged contributes its GetChanges result, which goes through Add and is
        /// therefore stamped Added.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptionsSequence GetChanges()
        {
			FieldDefinitionFeaturesCalendarOptionsSequence retVal = new FieldDefinitionFeaturesCalendarOptionsSequence();
			retVal.ChangesOnly = true;
			foreach(ZenriNex.IDataSourceNode fd in sequence)
			{
            	BribeNia.DbFramework.Schema.FieldDefinitionFeaturesCalendarOptions tfd = new FieldDefinitionFeaturesCalendarOptions(fd);
                if (tfd.ChangeStatus!= ZenriNex.ChangeStatus.Unchanged) {
                    retVal.Add(tfd.GetChanges());
                }
            }
            return retVal;
        }

    }	
}
