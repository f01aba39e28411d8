// ***********************************************************
// This file contains generated code.  Regenerating this file
// will overwrite any existing changes to this file.
// ***********************************************************

namespace BribeNia.DbFramework.Schema
{
    using System.Collections;
    using System;
    using System.Xml;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;
    
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTEmployeeTitles")]
    public class StandingDataFTEmployeeTitles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataFTEmployeeTitles
    {
        /// <summary>
        /// Storage key for the Hashtable of edited field names. ChangedField writes it, GetChanges
        /// reads it, and ImportData passes it on to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// GetChanges sets this to true on the partial copies it returns; nothing else in this
        /// class reads it.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Holds the names of fields whose child data was non-null during ImportData, and IsPresent
        /// answers from it. The property setters do not add to it, so assigning Name does not make
        /// IsPresent("Name") true.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        /// <summary>
        /// Only the repository constructor assigns host.
        /// </summary>
        private IQueryEngineHost    host;
        
        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Fields is an array, so the method copies it into a list, or starts an empty list
            /// when Fields is null. It appends one reference carrying the field's name and the
            /// aggregate type, then writes a new array back. Duplicates are not checked, so adding
            /// Name twice gives two entries.
            /// </summary>
            public void AddField( StandingDataFTEmployeeTitles.BaseField field, ZenriNex.AggregateType aggType )
            {
                System.Collections.Generic.List<ZenriNex.FieldReference> local_fields = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
                ZenriNex.FieldReference field_ref = new ZenriNex.FieldReference((string)field);
                field_ref.AggregateType = aggType;
                local_fields.Add(field_ref); 
                this.Fields = local_fields.ToArray();
            }
        }
        
        /// <summary>
        /// Creates an empty node bound to this type's schema, which it looks up on the repository's
        /// host by the schema identifier string. Storage must exist first because Schema and
        /// SchemaElementName are kept inside it.
        /// </summary>
        public StandingDataFTEmployeeTitles(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingDataFTEmployeeTitles";
            this.App = app;
        }
        
        /// <summary>
        /// Binds to the schema the caller supplies and takes the element name from the complex
        /// type; host and App are left unset.
        /// </summary>
        public StandingDataFTEmployeeTitles(Schema schema, Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Creates no storage of its own, so Schema and the field properties depend on storage
        /// being assigned later, for example by ImportData.
        /// </summary>
        public StandingDataFTEmployeeTitles()
        {
        }

        /// <summary>
        /// Copies the source by default.
        /// </summary>
        public StandingDataFTEmployeeTitles(IDataSource source)
        :this(source, true)
        {
        }

        /// <summary>
        /// An empty XmlInfoSet is created before ImportData because the copy path reads this.Schema
        /// from storage. Schema and element name are assigned from the source after ImportData, so
        /// they land on whatever storage ImportData installed; without copying, that storage is the
        /// source object itself.
        /// </summary>
        public StandingDataFTEmployeeTitles(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            ImportData(source, copy);
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new node with the same schema and element name that holds only the values
        /// listed in the changed-fields table. For example, after Name = "Clerk" and ID = "7", only
        /// Name and ID are copied. An unchanged node, or one with no table, yields an empty result.
        /// Schema must already be set, because the element is resolved through it.
        /// </summary>
        public StandingDataFTEmployeeTitles GetChanges()
        {
            StandingDataFTEmployeeTitles changes = new StandingDataFTEmployeeTitles(Schema, Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            
            if (this.ChangeStatus == ChangeStatus.NotChanged)
                return changes;
            
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable phash = (Hashtable)this.storage[ChangedFieldsID];
                
                foreach(string fname in phash.Keys)
                {
                    changes.storage[fname] = this.storage[fname];
                }
                
                return changes;
            }
            else
                return changes;
        }
        
        /// <summary>
        /// Kept in storage under "___ChangeStatus", so the status goes wherever the storage goes; a
        /// missing key reads as NotChanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!this.storage.Contains("___ChangeStatus"))
                    return ChangeStatus.NotChanged;
                
                return (ChangeStatus)this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// Explicit interface member that forwards to BaseNode.ExportData.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        /// <summary>
        /// Converts the field handle to its name and checks the import record.
        /// </summary>
        public bool IsPresent(BaseField field )
        {
            return IsPresent( (string)field );
        }
        
        public bool IsPresent(string fieldName )
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Static lookup of this type's schema element through the host, with no instance needed.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app )
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataFTEmployeeTitles");
        }
        
        /// <summary>
        /// Does the same lookup as GetCType, then asks the element for the named field.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataFTEmployeeTitles").FindField(fieldName);
        }
        
        /// <summary>
        /// Throws InvalidCastException for anything that is not an IDataSourceNode. With copyData,
        /// the data goes into a fresh XmlInfoSet that carries this node's current schema. Without
        /// it, the source itself becomes storage, so later edits here write straight into it, and
        /// it must be an XmlInfoSet or the cast throws.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();
            
            if ( copyData )
            {
                XmlInfoSet dataSet = new XmlInfoSet();
                dataSet.Schema = this.Schema;
                dataSet.SchemaElementName = SchemaElementName;
                dataSet.ImportData( data as IDataSourceNode, ChangedFieldsID );
                storage = dataSet;
            }
            else
            {
                storage = (XmlInfoSet)data;
            }
            
            // Presence is checked against the source's own schema element, not this node's, and
            // each field with non-null child data is recorded. Entries from earlier imports are
            // never cleared.
            Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
            foreach( Schema.ElementField field in ctype.Fields.Values )
            {
                if (data.GetChildData(field.Name) != null)
                    initializedFields[field.Name] = true;
            }
        }

        /// <summary>
        /// Schema and element name live on storage, so replacing storage, as ImportData does,
        /// replaces them as well.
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
        
        public override string SchemaElementName
        {
            get
            {
                return storage.SchemaElementName;
            }
            set
            {
                storage.SchemaElementName = value;        
            }
        }

        /// <summary>
        /// Typed field handle. Its implicit string conversion supplies the storage key to
        /// IsPresent, Sort, Find and QueryRequest.AddField, and converting a null handle throws
        /// NullReferenceException.
        /// </summary>
        [CeliumGenerated()]
        public class BaseField
        {
        	private string field;

        	public BaseField(string field)
        	{
        		this.field = field;
        	}
        	
        	public static implicit operator string( BaseField bf )
        	{
        		return bf.field;
        	}
    	}
    	
        /// <summary>
        /// Each field gets its own subclass so every Fields entry has a distinct type; the
        /// subclasses add nothing beyond the name.
        /// </summary>
        [CeliumGenerated()]
    	public class NameField : BaseField
    	{
        	public NameField( string a ) : base(a) {}
    	}
        [CeliumGenerated()]
    	public class _CreatedByField : BaseField
    	{
        	public _CreatedByField( string a ) : base(a) {}
    	}
        [CeliumGenerated()]
    	public class _CreatedDateField : BaseField
    	{
        	public _CreatedDateField( string a ) : base(a) {}
    	}
        [CeliumGenerated()]
    	public class _ModifiedByField : BaseField
    	{
        	public _ModifiedByField( string a ) : base(a) {}
    	}
        [CeliumGenerated()]
    	public class _ModifiedDateField : BaseField
    	{
        	public _ModifiedDateField( string a ) : base(a) {}
    	}
        [CeliumGenerated()]
    	public class IDField : BaseField
    	{
        	public IDField( string a ) : base(a) {}
    	}

        /// <summary>
        /// Text holds one equality condition built by Pred.
        /// </summary>
        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }
        
        [CeliumGenerated()]
        public class Pred
        {
            /// <summary>
            /// Every builder produces the field name, a space, "=" and the value in double quotes;
            /// for example, Name("Clerk") gives Name ="Clerk". A null string throws
            /// NullReferenceException at val.ToString().
            /// </summary>
            public static Predicate Name(string val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "Name =" + q + val.ToString() + q;
                return boundPred;
            }
            
            public static Predicate _CreatedBy(string val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "_CreatedBy =" + q + val.ToString() + q;
                return boundPred;
            }
            
            /// <summary>
            /// Dates are written with DateTime.ToString(), so the text follows the current
            /// culture's date format.
            /// </summary>
            public static Predicate _CreatedDate(System.DateTime val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "_CreatedDate =" + q + val.ToString() + q;
                return boundPred;
            }
            
            public static Predicate _ModifiedBy(string val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return boundPred;
            }
            
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return boundPred;
            }
            
            public static Predicate ID(string val)
            {
                string q = "\"";
                Predicate boundPred = new Predicate();
                boundPred.Text = "ID =" + q + val.ToString() + q;
                return boundPred;
            }
        }

        /// <summary>
        /// Shared handles whose names match the storage keys used by the properties below.
        /// </summary>
        [CeliumGenerated()]
    	public class Fields
    	{
        	public static NameField 		Name 		= new NameField("Name");
        	public static _CreatedByField	_CreatedBy 	= new _CreatedByField("_CreatedBy");
        	public static _CreatedDateField	_CreatedDate = new _CreatedDateField("_CreatedDate");
        	public static _ModifiedByField	_ModifiedBy = new _ModifiedByField("_ModifiedBy");
        	public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
        	public static IDField			ID 			= new IDField("ID");
    	}
        
        /// <summary>
        /// Every property setter calls this. It marks the node Changed and records the name in a
        /// Hashtable under ChangedFieldsID, creating the table when the entry is null or DBNull.
        /// Repeated edits to one field leave a single key.
        /// </summary>
        public override void ChangedField( string fieldName )
        {
            ChangeStatus = ChangeStatus.Changed;
            
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            
            Hashtable flds = (Hashtable)storage[ChangedFieldsID];
            flds[fieldName] = true;
        }        
        
        /// <summary>
        ///Find the services object to use to perfrom services for the data
        ///type StandingDataFTEmployeeTitles
        /// </summary>
        public StandingDataFTEmployeeTitlesTypeServices Services( ZenriNex.IApplicationRepository app )
        {
            // Builds a new services object from the repository's host on every call.
            return new StandingDataFTEmployeeTitlesTypeServices( app.Host );
        }
        
        /// <summary>
        /// The getter maps null and DBNull to an empty string, so an unset Name reads the same as
        /// an empty one. The setter stores the value first and then records the change.
        /// </summary>
        public string 			Name {
            get {
                object val = storage["Name"];
                
                if (val == null || val == DBNull.Value)
                    return "";
                else
                    return (string)val;
            }
            set {
                storage["Name"] = value;
                ChangedField( "Name" );
            }
         }
        public string 			_CreatedBy {
            get {
                object val = storage["_CreatedBy"];
                
                if (val == null || val == DBNull.Value)
                    return "";
                else
                    return (string)val;
            }
            set {
                storage["_CreatedBy"] = value;
                ChangedField( "_CreatedBy" );
            }
         }
        /// <summary>
        /// A missing date reads as Utility.NullDate instead of failing on the DateTime cast.
        /// </summary>
        public System.DateTime 	_CreatedDate {
            get {
                object val = storage["_CreatedDate"];
                
                if (val == null || val == DBNull.Value)
                    return Utility.NullDate;
                else
                    return (System.DateTime)val;
            }
            set {
                storage["_CreatedDate"] = value;
                ChangedField( "_CreatedDate" );
            }
         }
        public string 			_ModifiedBy {
            get {
                object val = storage["_ModifiedBy"];
                
                if (val == null || val == DBNull.Value)
                    return "";
                else
                    return (string)val;
            }
            set {
                storage["_ModifiedBy"] = value;
                ChangedField( "_ModifiedBy" );
            }
         }
        public System.DateTime 	_ModifiedDate {
            get {
                object val = storage["_ModifiedDate"];
                
                if (val == null || val == DBNull.Value)
                    return Utility.NullDate;
                else
                    return (System.DateTime)val;
            }
            set {
                storage["_ModifiedDate"] = value;
                ChangedField( "_ModifiedDate" );
            }
         }
        public string 			ID {
            get {
                object val = storage["ID"];
                
                if (val == null || val == DBNull.Value)
                    return "";
                else
                    return (string)val;
            }
            set {
                storage["ID"] = value;
                ChangedField( "ID" );
            }
         }

        /// <summary>
        /// Explicit interface member that forwards to BaseNode's single-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData( IDataSource data )
        {
            base.ImportData( data );
        }
    }
}
