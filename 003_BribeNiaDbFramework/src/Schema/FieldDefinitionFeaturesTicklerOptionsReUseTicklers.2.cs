using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema {
    /// <summary>
    /// Represents the complexType FieldDefinitionFeaturesTicklerOptionsReUseTicklers from Schema DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd
    /// </summary>
    [CeliumGeneratedAttribute()]
    [XmlType(@"FieldDefinitionFeaturesTicklerOptionsReUseTicklers", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class FieldDefinitionFeaturesTicklerOptionsReUseTicklers : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesTicklerOptionsReUseTicklers
    {
		#region CONSTANTS
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of modified field names;
        /// GetChanges reads the same key, and ImportData passes it to XmlInfoSet.ImportData, so all
        /// three must use this one name.
        /// </summary>
        private const String ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// True if only the changes for this
        /// instance of FieldDefinitionFeaturesTicklerOptionsReUseTicklers class are to be exported
        /// </summary>
        public Boolean ChangesOnly;
		#endregion

		#region QUERY SUPPORT

		[CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
        	/// <summary>
        	/// Appends one field reference with the given aggregate to the request. The Fields
        	/// array is rebuilt on each call, so a null array starts an empty list, and adding the
        	/// same field twice yields two entries.
        	/// </summary>
        	public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
            	FieldReference[] flds = this.Fields;
            	// Copying into a list keeps any fields added earlier, because Fields is only
            	// reassigned after the new entry is added.
            	System.Collections.Generic.List<FieldReference> flist = (flds == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(flds);
            	ZenriNex.FieldReference newField = new FieldReference(field);
            	newField.AggregateType = aggType;
            	flist.Add(newField);
            	this.Fields = flist.ToArray();
			}
		}
		#endregion

		#region CONSTRUCTORS

        /// <summary>
        /// Creates an instance of FieldDefinitionFeaturesTicklerOptionsReUseTicklers using the schema
        /// provided by the application repository
        /// </summary>
        /// <param name="app">application repository providing the schema</param>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers(ZenriNex.IApplicationRepository app)
        {
            // Storage must exist before Schema and SchemaElementName are set, because both
            // properties write straight through to it.
            storage = new XmlInfoSet();
            host = app.Host;
            // The schema is found by the same namespace key as the XmlType attribute, so the two
            // must stay in step.
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesTicklerOptionsReUseTicklers";
            App = app;
        }

        /// <summary>
        /// Creates an instance of FieldDefinitionFeaturesTicklerOptionsReUseTicklers for use with XML deserialization
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers() { }

        /// <summary>
        /// Creates an instance of FieldDefinitionFeaturesTicklerOptionsReUseTicklers with the specified schema and complexType
        /// </summary>
        /// <param name="schema">the schema containing the type definitions to be used with this object</param>
        /// <param name="ctype">the root complex type to use for creation of the underlying data source</param>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            // Storage is created first, since the Schema and SchemaElementName setters forward to
            // it. This constructor does not set host or App.
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }	

        /// <summary>
        /// Creates a copy of an instance of <see cref="ZenriNex.IDataSource" />
        /// </summary>
        /// <param name="source">instance of <typeref="ZenriNex.IDataSource" />to copy values from</param>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// Creates an instance of <see="FieldDefinitionFeaturesTicklerOptionsReUseTicklers" /> optionally 
        /// acting in wrapper mode
        /// </summary>
        /// <param name="source">source to copy data from or wrap</param>
        /// <param name="copy">true to copy data, false to wrap</param>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers(IDataSource source, bool copy)
        {
            // ImportData may replace storage with a copy or with the source itself; Schema and
            // SchemaElementName are set afterwards so they land on whichever storage is kept.
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // The source must implement IProvidesSchema as well as IDataSource, or this cast
            // throws InvalidCastException.
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Gets a copy of the current instance holding only changes from the status of
        /// the source (if any)
        /// </summary>
        /// <returns>a copy of this instance, without field values if there are no changes</returns>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklers GetChanges()
        {
            // Builds a fresh node with the same schema and element; only changed fields are copied
            // into it.
            FieldDefinitionFeaturesTicklerOptionsReUseTicklers retval =
                new FieldDefinitionFeaturesTicklerOptionsReUseTicklers(Schema,
                                               Schema.FindElement(SchemaElementName));
            // ChangesOnly is set before any early return, so even an unchanged node comes back
            // marked as a changes-only export.
            retval.ChangesOnly = true;
            // An unchanged node returns an empty instance, even if a changed-field table is
            // present.
            if(ChangeStatus == ZenriNex.ChangeStatus.None)
                return retval;
            // A status other than None with no changed-field table (for example, set directly)
            // also yields an empty copy.
            if(storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields = (System.Collections.Hashtable)(
                    storage[ChangedFieldsID]);
                // Field values are copied by reference, and the tracking table itself is not
                // copied, so the result has no ___ChangedFields entry.
                foreach(String field in fields.Keys)
                    retval.storage[field] = storage[field];
                return retval;
            }
            return retval;
        }
        #endregion

		#region PROPERTIES
        /// <summary>
        /// Gets or sets the ZenriNex.ChangeStatus value describing the action to be
        /// taken with this node during a call to post or update, if any
        /// </summary>
        new public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A missing status key reads as None; a fresh instance only reports Modified after
                // some field setter has run.
                if(!storage.Contains("___ChangeStatus"))
                    return ZenriNex.ChangeStatus.None;
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                // Writing the status does not go through ChangedField, so it never adds to the
                // changed-field table.
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "TypeToUse"
        /// </summary>
        public String TypeToUse
        {
            get
            {
                Object val = storage["TypeToUse"];
                // Null and DBNull both read as an empty string, so an unset field cannot be told
                // from an empty one here; use IsPresent for that.
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                // Every setter marks the field changed, even when the new value equals the old
                // one.
                storage["TypeToUse"] = value;
                ChangedField("TypeToUse");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "ForeignLinkField"
        /// </summary>
        public String ForeignLinkField
        {
            get
            {
                Object val = storage["ForeignLinkField"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["ForeignLinkField"] = value;
                ChangedField("ForeignLinkField");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "TicklerFileSource"
        /// </summary>
        public String TicklerFileSource
        {
            get
            {
                Object val = storage["TicklerFileSource"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["TicklerFileSource"] = value;
                ChangedField("TicklerFileSource");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "TicklerReport"
        /// </summary>
        public String TicklerReport
        {
            get
            {
                Object val = storage["TicklerReport"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["TicklerReport"] = value;
                ChangedField("TicklerReport");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "_CreatedBy"
        /// </summary>
        public String _CreatedBy
        {
            get
            {
                Object val = storage["_CreatedBy"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "_CreatedDate"
        /// </summary>
        public System.DateTime _CreatedDate
        {
            get
            {
                Object val = storage["_CreatedDate"];
                // A missing date reads as Utility.NullDate, not default(DateTime).
                if(val == null || val == System.DBNull.Value)
                    return Utility.NullDate;
                // A stored value that is not a DateTime throws InvalidCastException on the cast.
                return (System.DateTime)val;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "_ModifiedBy"
        /// </summary>
        public String _ModifiedBy
        {
            get
            {
                Object val = storage["_ModifiedBy"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "_ModifiedDate"
        /// </summary>
        public System.DateTime _ModifiedDate
        {
            get
            {
                Object val = storage["_ModifiedDate"];
                if(val == null || val == System.DBNull.Value)
                    return Utility.NullDate;
                return (System.DateTime)val;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Gets or sets the value of the field "ID"
        /// </summary>
        public String ID
        {
            get
            {
                Object val = storage["ID"];
                if(val == null || val == System.DBNull.Value)
                    return "";
                return (String)val;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        #endregion

	    #region AUTOGENERATED METHODS
        /// <summary>
        /// <see cref="ZenriNex.ISupportsSaxda" />
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }        
		#endregion

		#region PRECACHE AVAILABILITY CHECKS
		
        /// <summary>
        /// Relies on BaseField's implicit conversion to string to get the field name.
        /// </summary>
        public Boolean IsPresent(BaseField field) {
        	return this.IsPresent((string)field);
        }
        public Boolean IsPresent(string fieldName) {
            // Reports only fields that were non-null in the data last imported through
            // ImportData(data, copy); values set through property setters are not counted.
            return initializedFields.Contains(fieldName);
        }
		#endregion
	    #region AUTOGENERATED UTILITY
        /// <summary>
        /// Gets the Schema.ComplexType object corresponding to this type
        /// </summary>
        /// <param name="app">application context</param>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            // Looks the schema up fresh on each call; it throws NullReferenceException if the host
            // lacks this schema or element.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptionsReUseTicklers");
        }

        /// <summary>
        /// Gets the Schema.ElementField
        /// corresponding to the specified field name
        /// </summary>
        /// <param name="app">application context</param>
        /// <param name="fieldName">the field name</param>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, String fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptionsReUseTicklers").FindField(fieldName);
        }
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of fields found in imported data; IsPresent reads it. Entries are added by
        /// ImportData but never removed, so they survive later imports.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// Gets the type services for FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
        /// <param name="app">application repository providing the query engine host</param>
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices Services(ZenriNex.IApplicationRepository app) {
        	return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices(app.Host);
        }

        /// <summary>
        /// <see cref="ZenriNex.BaseNode" />
        /// </summary>
        /// <param name="data"><see cref="ZenriNex.BaseNode" /></param>
        /// <param name="copyData"><see cref="ZenriNex.BaseNode" /></param>
        public override void ImportData(ZenriNex.IDataSource data, Boolean copyData)
        {
			// Only single nodes are accepted; a sequence or other source throws
			// InvalidCastException here.
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
            if (copyData)
            {
                // The copy is built in temporary storage and swapped in only at the end, so a
                // failed import leaves the current storage in place.
                XmlInfoSet tmpStorage = new XmlInfoSet();
                // Schema and element name are taken from current storage before the swap; in the
                // IDataSource constructors they are still unset at this point, and are filled in
                // afterwards.
                tmpStorage.Schema = Schema;
                tmpStorage.SchemaElementName = SchemaElementName;
                tmpStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = tmpStorage;
            }
            else
                storage = (XmlInfoSet)data;

			// Presence is judged from the source's own schema element, not from this instance's.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if(data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
        }

        /// <summary>
        /// <see cref="ZenriNex.IProvidesSchema" />
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return storage.Schema;
            }
            set
            {
                storage.Schema = value;
            }
        }

        /// <summary>
        /// <see cref="IProvidesSchema" />
        /// </summary>
        public override String SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Adds the name of a changed field to a tracking collection in the storage object
        /// </summary>
        /// <param name="fieldName">the name of the changed field to track</param>
        public override void ChangedField(String fieldName)
        {
            // Any field change moves the node to Modified, even one that was New, which changes
            // how a later post treats it.
            ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // The tracking table is created lazily on the first change, whether the key is absent
            // (null) or holds DBNull.
            if((storage[ChangedFieldsID] == System.DBNull.Value)
                || (storage[ChangedFieldsID] == null))
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            System.Collections.Hashtable hash =
                (System.Collections.Hashtable)(storage[ChangedFieldsID]);
            // A Hashtable keyed by name, so setting one field many times is recorded only once.
            hash[fieldName] = true;
        }

        /// <summary>
        /// <see cref="ZenriNex.ISupportsSaxda" />
        /// </summary>
        /// <param name="data"><see cref="ZenriNex.ISupportsSaxda" /></param>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }
        #endregion

		#region FIELD WRAPPERS

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
		[CeliumGeneratedAttribute()]
		public class BaseField {
			private string field;
			public BaseField(string field) {
                this.field = field;
            }
			/// <summary>
			/// Lets field wrappers be passed anywhere a field-name string is expected; a null
			/// BaseField throws NullReferenceException here.
			/// </summary>
			public static implicit operator string(BaseField bf) {
        		return bf.field;
			}
		}

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "TypeToUse" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class TypeToUseField : BaseField {
            public TypeToUseField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "ForeignLinkField" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class ForeignLinkFieldField : BaseField {
            public ForeignLinkFieldField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "TicklerFileSource" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class TicklerFileSourceField : BaseField {
            public TicklerFileSourceField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "TicklerReport" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class TicklerReportField : BaseField {
            public TicklerReportField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "_CreatedBy" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "_CreatedDate" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "_ModifiedBy" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "_ModifiedDate" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) {}
        }

        /// <summary>
        /// Represents a field in DbfSupport.AppLogic.Schema.DbfSupport_AppLogic_Schema_XmlSchema1.xsd field "ID" of type FieldDefinitionFeaturesTicklerOptionsReUseTicklers
        /// </summary>
    	[CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            public IDField(string a) : base(a) {}
        }
		#endregion
		#region PREDICATES
		[CeliumGeneratedAttribute()]
		public class Predicate
		{
			public string Text;
		}
        /// <summary>
        /// Defines standard predicates available for this type
        /// </summary>
		[CeliumGeneratedAttribute()]
		public class Pred {
			public static Predicate TypeToUse(string val) {
				// (char)34 is the double-quote character, so TypeToUse("x") gives: TypeToUse ="x".
				// Quotes inside val are not escaped, and a null val throws NullReferenceException.
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"TypeToUse =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate ForeignLinkField(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"ForeignLinkField =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate TicklerFileSource(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"TicklerFileSource =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate TicklerReport(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"TicklerReport =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate _CreatedBy(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"_CreatedBy =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate _CreatedDate(System.DateTime val) {
				string cs = (char)34 + "";
				// The date is formatted with the current culture's DateTime.ToString, so the
				// predicate text depends on culture settings.
				Predicate ret = new Predicate{ Text = (@"_CreatedDate =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate _ModifiedBy(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"_ModifiedBy =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate _ModifiedDate(System.DateTime val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"_ModifiedDate =" + cs + val.ToString() + cs)};
				return ret;
			}
			public static Predicate ID(string val) {
				string cs = (char)34 + "";
				Predicate ret = new Predicate{ Text = (@"ID =" + cs + val.ToString() + cs)};
				return ret;
			}
		}

		/// <summary>
		/// Provides access to the BaseFields which comprise this object type
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class Fields {
            /// <summary>
            /// BaseField representing the field named "TypeToUse"
            /// </summary>
            public static TypeToUseField TypeToUse = new TypeToUseField("TypeToUse");
            /// <summary>
            /// BaseField representing the field named "ForeignLinkField"
            /// </summary>
            public static ForeignLinkFieldField ForeignLinkField = new ForeignLinkFieldField("ForeignLinkField");
            /// <summary>
            /// BaseField representing the field named "TicklerFileSource"
            /// </summary>
            public static TicklerFileSourceField TicklerFileSource = new TicklerFileSourceField("TicklerFileSource");
            /// <summary>
            /// BaseField representing the field named "TicklerReport"
            /// </summary>
            public static TicklerReportField TicklerReport = new TicklerReportField("TicklerReport");
            /// <summary>
            /// BaseField representing the field named "_CreatedBy"
            /// </summary>
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            /// <summary>
            /// BaseField representing the field named "_CreatedDate"
            /// </summary>
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            /// <summary>
            /// BaseField representing the field named "_ModifiedBy"
            /// </summary>
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            /// <summary>
            /// BaseField representing the field named "_ModifiedDate"
            /// </summary>
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            /// <summary>
            /// BaseField representing the field named "ID"
            /// </summary>
            public static IDField ID = new IDField("ID");
		}
		#endregion
    }
}
