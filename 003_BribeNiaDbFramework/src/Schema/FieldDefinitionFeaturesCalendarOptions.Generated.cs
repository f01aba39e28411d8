/*
 * Wraps one record of calendar feature options in an XmlInfoSet held in storage and exposes each
 * stored field as a typed property. Each getter turns a null or DBNull value into a default. Each
 * setter writes the value and then records the change. ChangedField keeps a change status and a
 * table of changed field names inside that same storage, and GetChanges reads the table to build a
 * new record holding only the changed values. ImportData either copies a data source or adopts it,
 * and notes which fields the source actually held so that IsPresent can report them. The nested
 * field-name classes, Pred and QueryRequest supply typed names and simple text predicates for
 * queries against the same schema.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;

    using System;

    using System.Xml.Serialization;

    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;

    using System.Collections;

    using System.Collections.Generic;

    using static ZenriNex.QuerySource;

    /// <summary>
    /// The XmlType namespace is the same schema identifier that the first constructor, GetCType and
    /// GetFieldDef pass to FindSchema.
    /// </summary>
    [XmlType("FieldDefinitionFeaturesCalendarOptions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesCalendarOptions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesCalendarOptions
    {
        /// <summary>
        /// Storage key under which ChangedField keeps its Hashtable of changed field names, next to
        /// the data fields; ImportData also passes it to the copied storage.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// GetChanges sets this to true on the record it returns.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Query host taken from the application; only the IApplicationRepository constructor
        /// assigns it.
        /// </summary>
        private IQueryEngineHost host;
        
        // Private Collection used to track Fields in the Data-Store that have values for this object
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        #region Constructors
        
        /// <summary>
        /// Builds an empty record whose schema is found through the application's host by
        /// identifier, with the element name fixed to this type's name.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptions(IApplicationRepository app) {
            
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesCalendarOptions";
            App = app;
        }
        
        /// <summary>
        /// Builds an empty record for a given schema and complex type; GetChanges uses this to
        /// create a result with the same schema and element as its source.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptions(Schema schema, Schema.ComplexType ctype) 
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            SchemaElementName = ctype.Name;
        }
        
        public FieldDefinitionFeaturesCalendarOptions()
        {
        	}
        
        /// <summary>
        /// Delegates with copy set to true, so the new record gets its own storage rather than
        /// sharing the source.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptions(IDataSource source) : this (source, true)
        {}

        public FieldDefinitionFeaturesCalendarOptions(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            // Import runs first, and Schema and SchemaElementName are set afterwards. In the copy
            // branch the new storage takes both values from the current storage, and the later
            // assignments replace them with the source's values.
            ImportData(source, copy);
            // The cast throws InvalidCastException when source does not implement IProvidesSchema.
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }
        #endregion

        #region IStorageBase and IStorage Members

        /// <summary>
        /// Returns a new record holding only the fields named in the changed-field table. For
        /// example, after TitleField is set to "Demo", the result's storage holds just TitleField =
        /// "Demo".
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptions GetChanges()
        {
            FieldDefinitionFeaturesCalendarOptions result = new FieldDefinitionFeaturesCalendarOptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			result.ChangesOnly = true;
            
            
            // An unchanged record yields an empty result that carries only the schema and element
            // name.
            if(this.ChangeStatus == ChangeStatus.None)
            {
             
              return result;
            }
            
            
            // The status can be set without any field being recorded, for example by assigning
            // ChangeStatus directly, so the table may be absent even when the status is not None.
            if(this.storage.Contains(FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID))
            {
                Hashtable table = (Hashtable)this.storage[FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID];
                
                foreach(string f in table.Keys)
                {
                    // Values are read from this record's storage by key, so only names listed in
                    // the table are carried over.
                    result.storage[f] = storage[f];
                }
                
                return result;
            }
			else
			{ 
				return result;
			}
        }
        
        /// <summary>
        /// Kept inside storage under the ___ChangeStatus key, so it stays with the data wherever
        /// the storage object goes; a missing key reads as None.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if(!this.storage.Contains("___ChangeStatus"))
                {
                    return ChangeStatus.None;
                }
                return (ChangeStatus)this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        #region ISupportsSaxda Members

        /// <summary>
        /// The interface export delegates to the base class's ExportData.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        #endregion

        #endregion
        /// <summary>
        /// This method uses the Initialized Fields Collection to determine if a field is actually set on this object.
        /// The Initialized Fields collection keeps track of changes to this object when the corresponding data object 
        /// has been queried from a Database. This is necessary to handle objects with empty fields that are not mapped 
        /// to a default value in any DataSource or Schema classes.
        /// </summary>
        public bool IsPresent(FieldDefinitionFeaturesCalendarOptions.BaseField field)
        {
            // The field object converts implicitly to its name; for example, Fields.TitleField
            // becomes "TitleField".
            return this.IsPresent((string)field);
        }
        
        /// <summary>
        /// This method uses the Initialized Fields Collection to determine if a field is actually set on this object.
        /// The Initialized Fields collection keeps track of changes to this object when the corresponding data object 
        /// has been queried from a Database. This is necessary to handle objects with empty fields that are not mapped 
        /// to a default value in any DataSource or Schema classes.
        /// </summary>
        /// <param name="fieldName">The string name of the field to check.</param>
        public bool IsPresent(string fieldName)
        {
            // Names enter this table only in the ImportData override below. The property setters
            // never add them, and nothing in this class removes them.
            return this.initializedFields.Contains(fieldName);
        }
        
		#region GetCType and GetFieldDef
        /// <summary>
        /// Looks the complex type up through the host on every call, using the same identifier and
        /// element name as the first constructor.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCalendarOptions");
        }
        
        /// <summary>
        /// Finds the element the same way as GetCType and returns the definition of the named field
        /// from it.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCalendarOptions").FindField(fieldName);
        }
		#endregion
        /// <summary>
        /// Loads this record from a single data node, either copying it or adopting it as storage,
        /// and then records which of the source's schema fields carry data.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single nodes are accepted; anything else throws InvalidCastException before
            // storage is touched.
            if(!(data is IDataSourceNode)) {
                throw (new InvalidCastException());
            }

            if(copyData == true) {
                // The copy takes Schema and SchemaElementName from the current storage, not from
                // data.
                XmlInfoSet copyStorage = new XmlInfoSet();
                copyStorage.Schema = Schema;
                copyStorage.SchemaElementName = this.SchemaElementName;
                copyStorage.ImportData(data as IDataSourceNode, FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID);
                this.storage = copyStorage;
            } else {
                // Without copying, this record adopts the source as its storage, so setters write
                // straight into the source. The cast throws InvalidCastException if the source is
                // not an XmlInfoSet.
                this.storage = (XmlInfoSet)data;
            }
            
            // Field definitions come from the source's schema and element, not from this record's.
            // A field counts as present only if the source returns non-null child data for it, and
            // names recorded earlier are kept.
            foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
                // Whoa, only add initializedFields when the data is indicating the field is there.
                if(data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        
        /// <summary>
        /// Schema and element name live in the storage object, so replacing storage in ImportData
        /// replaces them too.
        /// </summary>
        override public Schema Schema
        {
            get{return this.storage.Schema;}
            set{this.storage.Schema = value;}
        }
        
        public override string SchemaElementName
        {
            get{return this.storage.SchemaElementName;}
            set{this.storage.SchemaElementName = value;}
        }
        /// <summary>
        /// Marks the record Modified and adds fieldName to the changed-field Hashtable, creating
        /// the table when the storage entry is null or DBNull. Changing the same field again leaves
        /// a single key.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if(storage[FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID] == System.DBNull.Value || storage[FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID] == null)
            {
              storage[FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[FieldDefinitionFeaturesCalendarOptions.ChangedFieldsID];
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Each call creates a new services object bound to the given application's host.
        /// </summary>
        public FieldDefinitionFeaturesCalendarOptionsTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionFeaturesCalendarOptionsTypeServices(app.Host);
        }

        /// <summary>
        /// Like each property below, the getter maps a null or DBNull entry to a default, here an
        /// empty string, so an unset field and "" read the same; IsPresent tells them apart for
        /// imported data. The setter stores the value and then calls ChangedField, so setting
        /// "Start" also adds "DateStartField" to the changed-field table.
        /// </summary>
        public string DateStartField {
            get {
				object result = storage["DateStartField"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["DateStartField"] = value;
				ChangedField("DateStartField");
            }
        }

        /// <summary>
        /// Typed name for this field, which can be passed as a BaseField to IsPresent and
        /// QueryRequest.AddField; each nested field class below follows this form.
        /// </summary>
        [CeliumGenerated]
        public class DateStartFieldField : BaseField {
            public DateStartFieldField(string a) : base(a) { }
        }

        public string DateEndField {
            get {
				object result = storage["DateEndField"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["DateEndField"] = value;
				ChangedField("DateEndField");
            }
        }

        [CeliumGenerated]
        public class DateEndFieldField : BaseField {
            public DateEndFieldField(string a) : base(a) { }
        }

        public string TitleField {
            get {
				object result = storage["TitleField"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["TitleField"] = value;
				ChangedField("TitleField");
            }
        }

        [CeliumGenerated]
        public class TitleFieldField : BaseField {
            public TitleFieldField(string a) : base(a) { }
        }

        public string DetailsField {
            get {
				object result = storage["DetailsField"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["DetailsField"] = value;
				ChangedField("DetailsField");
            }
        }

        [CeliumGenerated]
        public class DetailsFieldField : BaseField {
            public DetailsFieldField(string a) : base(a) { }
        }

        public string CalendarFilter {
            get {
				object result = storage["CalendarFilter"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["CalendarFilter"] = value;
				ChangedField("CalendarFilter");
            }
        }

        [CeliumGenerated]
        public class CalendarFilterField : BaseField {
            public CalendarFilterField(string a) : base(a) { }
        }

        /// <summary>
        /// The stored value must be a boxed double to unbox here. The setter guarantees that, but
        /// an integer written through the storage indexer would throw InvalidCastException. Null or
        /// DBNull reads as 0.
        /// </summary>
        public double MaximumEvents {
            get {
				object result = storage["MaximumEvents"];
				if(result == null || result == DBNull.Value)
				{
					return 0;
				}
				return (double)result;
            }
            set {
				storage["MaximumEvents"] = value;
				ChangedField("MaximumEvents");
            }
        }

        [CeliumGenerated]
        public class MaximumEventsField : BaseField {
            public MaximumEventsField(string a) : base(a) { }
        }

        /// <summary>
        /// Null or DBNull reads as false, so for imported data only IsPresent can tell an unset
        /// flag from false.
        /// </summary>
        public bool DefaultView {
            get {
				object result = storage["DefaultView"];
				if(result == null || result == DBNull.Value)
				{
					return false;
				}
				return (bool)result;
            }
            set {
				storage["DefaultView"] = value;
				ChangedField("DefaultView");
            }
        }

        [CeliumGenerated]
        public class DefaultViewField : BaseField {
            public DefaultViewField(string a) : base(a) { }
        }

        public string _CreatedBy {
            get {
				object result = storage["_CreatedBy"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
            }
        }

        [CeliumGenerated]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) { }
        }

        /// <summary>
        /// Null or DBNull reads as Utility.NullDate instead of throwing on the unboxing cast.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
				object result = storage["_CreatedDate"];
				if(result == null || result == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (System.DateTime)result;
            }
            set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
            }
        }

        [CeliumGenerated]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) { }
        }

        public string _ModifiedBy {
            get {
				object result = storage["_ModifiedBy"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
            }
        }

        [CeliumGenerated]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) { }
        }

        /// <summary>
        /// Same mapping as _CreatedDate: a null or DBNull entry reads as Utility.NullDate.
        /// </summary>
        public System.DateTime _ModifiedDate {
            get {
				object result = storage["_ModifiedDate"];
				if(result == null || result == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (System.DateTime)result;
            }
            set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
            }
        }

        [CeliumGenerated]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) { }
        }

        public string ID {
            get {
				object result = storage["ID"];
				if(result == null || result == DBNull.Value)
				{
					return "";
				}
				return (string)result;
            }
            set {
				storage["ID"] = value;
				ChangedField("ID");
            }
        }

        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : base(a) { }
        }
        /// <summary>
        /// The explicit interface import delegates to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        /// <summary>
        /// Query request that collects typed field references together with an aggregate type for
        /// each.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QueryRequestDetails {
			
			public void AddField(FieldDefinitionFeaturesCalendarOptions.BaseField field, AggregateType aggType)
			{
			    // Fields is an array, so each call rebuilds it by copying the existing entries
			    // into a list, appending one reference and storing the list as a new array. With
			    // null Fields the first call gives a one-element array; a two-element array
			    // becomes three.
			    List<FieldReference> L = Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				L.Add(fr);
				Fields = L.ToArray();
			}
			
        }

        /// <summary>
        /// Holds a field name and converts implicitly to it, which lets typed field objects be
        /// passed where strings are expected.
        /// </summary>
        [CeliumGenerated]
        public class BaseField {
            private string field;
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
        /// Carries the predicate text that Pred builds.
        /// </summary>
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }
        /// <summary>
        /// Each method builds text made of the name, " =", then the value. String and date values
        /// are wrapped in double quotes and numbers and booleans are not. For example,
        /// TitleField("Demo") gives TitleField ="Demo". Values are inserted as given, and a null
        /// string argument throws NullReferenceException at ToString.
        /// </summary>
        [CeliumGenerated]
        public class Pred {

        	public static Predicate DateStartField(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "DateStartField =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate DateEndField(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "DateEndField =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate TitleField(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "TitleField =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate DetailsField(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "DetailsField =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate CalendarFilter(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "CalendarFilter =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate MaximumEvents(double val)
			{
		    	// The empty quote leaves the number bare, so MaximumEvents(5) gives MaximumEvents
		    	// =5. double.ToString follows the current culture, which may write 2.5 with a
		    	// comma.
		    	string quote = "";
		    	Predicate pred = new Predicate();
		    	pred.Text = "MaximumEvents =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate DefaultView(bool val)
			{
		    	// bool.ToString gives True or False with a capital letter, so DefaultView(true)
		    	// gives DefaultView =True.
		    	string quote = "";
		    	Predicate pred = new Predicate();
		    	pred.Text = "DefaultView =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate _CreatedBy(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate _CreatedDate(DateTime val)
			{
		    	// The date is written by DateTime.ToString, whose format depends on the current
		    	// culture.
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate _ModifiedBy(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate _ModifiedDate(DateTime val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        	public static Predicate ID(string val)
			{
		    	string quote = "\"";
		    	Predicate pred = new Predicate();
		    	pred.Text = "ID =" + quote + val.ToString() + quote;
		    	return pred;
			}
		
        }

        /// <summary>
        /// Shared static name objects, one for each property, for passing to IsPresent and
        /// QueryRequest.AddField.
        /// </summary>
        [CeliumGenerated]
        public class Fields {
        	public static DateStartFieldField DateStartField = new DateStartFieldField("DateStartField");
        	public static DateEndFieldField DateEndField = new DateEndFieldField("DateEndField");
        	public static TitleFieldField TitleField = new TitleFieldField("TitleField");
        	public static DetailsFieldField DetailsField = new DetailsFieldField("DetailsField");
        	public static CalendarFilterField CalendarFilter = new CalendarFilterField("CalendarFilter");
        	public static MaximumEventsField MaximumEvents = new MaximumEventsField("MaximumEvents");
        	public static DefaultViewField DefaultView = new DefaultViewField("DefaultView");
        	public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
        	public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
        	public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
        	public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
        	public static IDField ID = new IDField("ID");
        }
    }
}
