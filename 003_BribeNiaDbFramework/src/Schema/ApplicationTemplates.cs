/*
 * Typed record for the ApplicationTemplates schema element. It keeps every value in a keyed
 * XmlInfoSet storage and finds its schema by the namespace string that the XmlType attribute also
 * carries. Each property getter maps a missing or DBNull entry to an empty string, null or
 * Utility.NullDate. Each setter writes the entry and then calls ChangedField, which marks the
 * record Changed and adds the field name to a Hashtable kept under ___ChangedFields; GetChanges
 * reads that set to build a partial copy. ImportData fills storage from another source and notes
 * which fields arrived, for IsPresent. The nested Fields, Pred and QueryRequest types supply
 * field-name objects, equality predicate text and aggregate field references for queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using Radeo;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using ObleRen; 

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    /// <summary>
    /// The namespace string here is the same one passed to FindSchema in the app constructor,
    /// GetCType and GetFieldDef, so all four must be kept in step if the schema identity changes.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationTemplates")]
    [CeliumGenerated]
    public class ApplicationTemplates : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationTemplates    {
    
        /// <summary>
        /// Query request details that gain a way to append typed field references, each carrying an
        /// aggregate.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails {
               /// <summary>
               /// Builds the new array from a list seeded with the current Fields, or an empty list
               /// when Fields is null, then adds one reference. Duplicates are not checked, so
               /// adding the same field twice yields two entries; e.g. two calls on a null Fields
               /// leave an array of length 2.
               /// </summary>
               public void AddField(BaseField field, ZenriNex.AggregateType aggType) { 
                    List<ZenriNex.FieldReference> refs = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                    FieldReference fr = new FieldReference(field);
                    fr.AggregateType = aggType;
                    refs.Add(fr);
                    // Fields is replaced with a fresh array on every call rather than grown in
                    // place.
                    this.Fields = refs.ToArray();
               }
        }
             
        /// <summary>
        /// Base for the typed field objects: it wraps a field name so that overloads such as
        /// IsPresent(BaseField) and AddField can take a field object instead of a raw string.
        /// </summary>
        [CeliumGenerated]
        public class BaseField { 
           private String field;
           public BaseField (String field) { 
                 this.field = field;
           }
           /// <summary>
           /// Lets a field object be used wherever a string name is expected, e.g.
           /// (string)Fields.Name yields "Name"; converting a null reference throws
           /// NullReferenceException because bf.field is read directly.
           /// </summary>
           public static implicit operator String (BaseField bf) {
                return bf.field;
           }
        }
             
        /// <summary>
        /// Each subclass below only fixes a distinct type per column; none adds behaviour beyond
        /// the base constructor.
        /// </summary>
        [CeliumGenerated]
        public class NameField : BaseField {
               public NameField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class PlatformIDField : BaseField {
               public PlatformIDField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class MasterField : BaseField {
               public MasterField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class StylesField : BaseField {
               public StylesField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class RecordField : BaseField {
               public RecordField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class DataListField : BaseField {
               public DataListField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class DropdownField : BaseField {
               public DropdownField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class ErrorField : BaseField {
               public ErrorField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class LoginField : BaseField {
               public LoginField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class SearchInputField : BaseField {
               public SearchInputField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class SearchResultsField : BaseField {
               public SearchResultsField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class WebSiteMasterPageField : BaseField {
               public WebSiteMasterPageField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class WebSiteLoginPageField : BaseField {
               public WebSiteLoginPageField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class HomePageField : BaseField {
               public HomePageField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class NotesField : BaseField {
               public NotesField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class AdditionalFilesField : BaseField {
               public AdditionalFilesField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class _CreatedByField : BaseField {
               public _CreatedByField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class _CreatedDateField : BaseField {
               public _CreatedDateField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class _ModifiedByField : BaseField {
               public _ModifiedByField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField {
               public _ModifiedDateField (String a) : base(a) {}
        }
             
        [CeliumGenerated]
        public class IDField : BaseField {
               public IDField (String a) : base(a) {}
        }
    
        /// <summary>
        /// Holds only the raw text of a condition produced by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }
    
        /// <summary>
        /// Static builders of equality condition text, one per column, in the form column name, "
        /// =", then the value. String and DateTime values are wrapped in double quotes and FileData
        /// values are not quoted. The value is inserted as given.
        /// </summary>
        [CeliumGenerated]
        public class Pred {
               /// <summary>
               /// Pred.Name("abc") gives the text Name ="abc", with no space after the equals sign;
               /// a null val throws NullReferenceException at val.ToString().
               /// </summary>
               public static Predicate Name (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "Name =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate PlatformID (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "PlatformID =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               /// <summary>
               /// The quote string is empty here, so Pred.Master(f) yields Master = followed
               /// directly by whatever f.ToString() returns.
               /// </summary>
               public static Predicate Master (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Master =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Styles (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Styles =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Record (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Record =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate DataList (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "DataList =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Dropdown (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Dropdown =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Error (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Error =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Login (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "Login =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate SearchInput (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "SearchInput =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate SearchResults (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "SearchResults =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate WebSiteMasterPage (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "WebSiteMasterPage =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate WebSiteLoginPage (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "WebSiteLoginPage =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate HomePage (FileData val) {
				   string quote = "";
                   Predicate pr = new Predicate();
                   pr.Text = "HomePage =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate Notes (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "Notes =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate _CreatedBy (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               /// <summary>
               /// DateTime.ToString() uses the current culture's default format, so the text
               /// produced for the same date differs between cultures.
               /// </summary>
               public static Predicate _CreatedDate (DateTime val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate _ModifiedBy (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate _ModifiedDate (DateTime val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                   return pr;
               }
    
               public static Predicate ID (string val) {
				   string quote = "\"";
                   Predicate pr = new Predicate();
                   pr.Text = "ID =" + quote + val.ToString() + quote;
                   return pr;
               }
        }
    
        /// <summary>
        /// Shared field objects named exactly as the storage keys used by the properties below,
        /// e.g. Fields.Notes converts to "Notes".
        /// </summary>
        [CeliumGenerated]
        public class Fields {
               public static NameField Name = new NameField ("Name");
               public static PlatformIDField PlatformID = new PlatformIDField ("PlatformID");
               public static MasterField Master = new MasterField ("Master");
               public static StylesField Styles = new StylesField ("Styles");
               public static RecordField Record = new RecordField ("Record");
               public static DataListField DataList = new DataListField ("DataList");
               public static DropdownField Dropdown = new DropdownField ("Dropdown");
               public static ErrorField Error = new ErrorField ("Error");
               public static LoginField Login = new LoginField ("Login");
               public static SearchInputField SearchInput = new SearchInputField ("SearchInput");
               public static SearchResultsField SearchResults = new SearchResultsField ("SearchResults");
               public static WebSiteMasterPageField WebSiteMasterPage = new WebSiteMasterPageField ("WebSiteMasterPage");
               public static WebSiteLoginPageField WebSiteLoginPage = new WebSiteLoginPageField ("WebSiteLoginPage");
               public static HomePageField HomePage = new HomePageField ("HomePage");
               public static NotesField Notes = new NotesField ("Notes");
               public static AdditionalFilesField AdditionalFiles = new AdditionalFilesField ("AdditionalFiles");
               public static _CreatedByField _CreatedBy = new _CreatedByField ("_CreatedBy");
               public static _CreatedDateField _CreatedDate = new _CreatedDateField ("_CreatedDate");
               public static _ModifiedByField _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
               public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
               public static IDField ID = new IDField ("ID");
        }
               
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of changed field names;
        /// GetChanges reads it, and ImportData passes it to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

		
		/// <summary>
		/// Set to true on the partial copy that GetChanges returns.
		/// </summary>
		public bool ChangesOnly = false;
		
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields found in the source during ImportData; only ImportData adds to it, so
		/// setting a property does not make IsPresent return true.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		    /// <summary>
		    /// Binds to the host's schema for this element and keeps the repository in App.
		    /// </summary>
		    public ApplicationTemplates(IApplicationRepository app)
		    {
                    // Storage must exist before Schema and SchemaElementName are assigned, because
                    // both properties write through to it.
                    storage = new XmlInfoSet();
                    host = app.Host; 
			        Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
				    SchemaElementName = "ApplicationTemplates";
				    this.App = app;
		    }
		
            /// <summary>
            /// Builds an empty record on an already-resolved schema and element; the host is not
            /// set on this path, and GetChanges uses this constructor.
            /// </summary>
            public  ApplicationTemplates(Schema schema, Schema.ComplexType ctype)
            {
                    storage = new XmlInfoSet();
                    Schema = schema;
                    SchemaElementName = ctype.Name;

            }
            
            /// <summary>
            /// Creates no storage here, leaving storage to whatever the base constructor sets up.
            /// </summary>
            public ApplicationTemplates() : base()
            {
			}
			
		/// <summary>
		/// Defaults to copying the source's data rather than sharing it.
		/// </summary>
		public ApplicationTemplates(IDataSource source) : this(source, true) { } 
		
		public ApplicationTemplates(IDataSource source, bool copy) : base()
        {
            // Storage is created first because ImportData reads Schema and SchemaElementName,
            // which go through storage.
            storage = new XmlInfoSet();
    	    ImportData(source, copy);
		    // Schema and element name are taken from the source after the import, because
		    // ImportData replaces storage and these properties live on it.
		    Schema = ((IProvidesSchema)(source)).Schema;
			SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record holding only the fields named in the change set, with ChangesOnly
		/// set. An unchanged record, or a Changed one with no change set, yields a record with no
		/// field entries.
		/// </summary>
		public ApplicationTemplates GetChanges()
		{
		
		    // The copy is built on the same schema and element so its properties read the same
		    // keys.
		    ApplicationTemplates changed = new ApplicationTemplates(Schema, Schema.FindElement(SchemaElementName));
            
            // Set before the early returns, so every result of this method carries the flag.
            changed.ChangesOnly = true;
			
			if (ChangeStatus == ChangeStatus.Unchanged)
				return changed;
				
			// Only the listed field keys are copied; the change-status entry and the change set
			// itself are not put into the result.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				// Example: after Name and Notes are set, the set holds those two keys and the
				// result has entries for just Name and Notes.
				foreach (string field in changedFields.Keys)
				{
			        changed.storage[field] = storage[field];
			    }
			    return changed;
			}
			
			return changed;			
		}
		
		/// <summary>
		/// Kept in storage under ___ChangeStatus; a record with no such entry reports Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
					
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			// Written by ChangedField on every property set; it is not reset anywhere here.
			set	{  storage["___ChangeStatus"] = value; }
		}
		    
		/// <summary>
		/// Explicit interface member that hands export to the base class.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		    {return base.ExportData();}
		
		
	    /// <summary>
	    /// Converts the field object to its name through BaseField's implicit string operator.
	    /// </summary>
	    public bool IsPresent(BaseField field) { return IsPresent((string)field); }
	    
	    /// <summary>
	    /// True only for fields seen with non-null data during ImportData.
	    /// </summary>
	    public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }
		
		/// <summary>
		/// Looks the schema and element up through the host on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) 
		{
		    return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationTemplates");
		}

		
        /// <summary>
        /// Returns the schema's definition of one field of this element, again resolved on each
        /// call.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationTemplates").FindField(fieldName);
        }        

		/// <summary>
		/// Loads data from a node source, either into a new XmlInfoSet or by adopting the source
		/// itself as storage, and then records which schema fields the source holds.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
        {
		        // Sources that are not IDataSourceNode are rejected before storage is touched.
		        if (!(data is IDataSourceNode))
		            throw new InvalidCastException();
		    
		        // With copyData false, the source is cast to XmlInfoSet and becomes storage, so
		        // the record and the source share one object and property writes appear in both; a
		        // source of another node type throws InvalidCastException at that cast.
		        if (copyData)
		        {
		            XmlInfoSet info = new XmlInfoSet();
		            info.Schema = Schema;
		            info.SchemaElementName = SchemaElementName;
		            
		            // The copy gets this record's schema and element name before importing, so
		            // Schema must already be set when copying.
		            info.ImportData(data as IDataSourceNode, ChangedFieldsID);
		            storage = info;
		        }
		        else
		            storage = (XmlInfoSet) data;
		        
		        // The field list comes from the source's own schema and element, not from this
		        // record's. initializedFields is never cleared, so repeated imports add names to
		        // it but do not remove any.
		        foreach (Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
		        {
		            // A field counts as present when the source returns non-null child data for
		            // its name.
		            if (data.GetChildData(fieldDef.Name) != null)
		                initializedFields[fieldDef.Name] = true;
		      
		        }
        }
        
		    
	    /// <summary>
	    /// Pass-through to storage, so it fails if storage has not been created yet.
	    /// </summary>
	    public override Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set	{ storage.SchemaElementName = value; }
		}

        /// <summary>
        /// Marks the record Changed and adds fieldName to the change set, creating the set when the
        /// entry is null or DBNull. Repeated calls for one name leave a single key, e.g. setting
        /// Name three times records Name once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
	        ChangeStatus = ZenriNex.ChangeStatus.Changed;
			
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
				
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			// The Hashtable stays in storage, so later calls add to the same set that GetChanges
			// reads.
			changedFields[fieldName] = true;
        }

         /// <summary>
         /// Returns a fresh services object bound to the repository's host on every call.
         /// </summary>
         public ApplicationTemplatesTypeServices Services(IApplicationRepository app)
         {    
              ApplicationTemplatesTypeServices svcs = new ApplicationTemplatesTypeServices(app.Host);
              return svcs;
         }
    
        
        /// <summary>
        /// Reads map a null or DBNull entry to "", so setting null and then reading gives "" rather
        /// than null.
        /// </summary>
        public String Name {
                get  {
                    object obj = storage["Name"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                // Every set marks the field changed, even when the new value equals the old one.
                set  { 
                    storage["Name"] = value;   
                    ChangedField("Name");
                }
            }
        
        public String PlatformID {
                get  {
                    object obj = storage["PlatformID"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                set  { 
                    storage["PlatformID"] = value;   
                    ChangedField("PlatformID");
                }
            }
        
        /// <summary>
        /// FileData columns read back as null when empty, unlike the string columns, which read
        /// back as "".
        /// </summary>
        public FileData Master {
                get  {
                    object obj = storage["Master"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Master"] = value;   
                    ChangedField("Master");
                }
            }
        
        public FileData Styles {
                get  {
                    object obj = storage["Styles"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Styles"] = value;   
                    ChangedField("Styles");
                }
            }
        
        public FileData Record {
                get  {
                    object obj = storage["Record"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Record"] = value;   
                    ChangedField("Record");
                }
            }
        
        public FileData DataList {
                get  {
                    object obj = storage["DataList"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["DataList"] = value;   
                    ChangedField("DataList");
                }
            }
        
        public FileData Dropdown {
                get  {
                    object obj = storage["Dropdown"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Dropdown"] = value;   
                    ChangedField("Dropdown");
                }
            }
        
        public FileData Error {
                get  {
                    object obj = storage["Error"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Error"] = value;   
                    ChangedField("Error");
                }
            }
        
        public FileData Login {
                get  {
                    object obj = storage["Login"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["Login"] = value;   
                    ChangedField("Login");
                }
            }
        
        public FileData SearchInput {
                get  {
                    object obj = storage["SearchInput"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["SearchInput"] = value;   
                    ChangedField("SearchInput");
                }
            }
        
        public FileData SearchResults {
                get  {
                    object obj = storage["SearchResults"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["SearchResults"] = value;   
                    ChangedField("SearchResults");
                }
            }
        
        public FileData WebSiteMasterPage {
                get  {
                    object obj = storage["WebSiteMasterPage"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["WebSiteMasterPage"] = value;   
                    ChangedField("WebSiteMasterPage");
                }
            }
        
        public FileData WebSiteLoginPage {
                get  {
                    object obj = storage["WebSiteLoginPage"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["WebSiteLoginPage"] = value;   
                    ChangedField("WebSiteLoginPage");
                }
            }
        
        public FileData HomePage {
                get  {
                    object obj = storage["HomePage"];
                    return (obj == null || obj == DBNull.Value ? null : (FileData)obj );
                } 
                set  { 
                    storage["HomePage"] = value;   
                    ChangedField("HomePage");
                }
            }
        
        public String Notes {
                get  {
                    object obj = storage["Notes"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                set  { 
                    storage["Notes"] = value;   
                    ChangedField("Notes");
                }
            }
        
        /// <summary>
        /// Stored as the exported data of the sequence rather than the sequence object itself.
        /// </summary>
        public ApplicationTemplatesAdditionalFilesSequence AdditionalFiles {
                get  {
                    object obj = storage["AdditionalFiles"];
                    // Each read wraps the stored data in a new sequence object with copy set to
                    // false, so two reads return different wrapper instances.
                    return (obj == null || obj == DBNull.Value ? null : new ApplicationTemplatesAdditionalFilesSequence(obj as IDataSource, false));
                } 
                set  { 
                    // Null is stored as null, which later reads back as null; any other value is
                    // exported through ISupportsSaxda before storing.
                    storage["AdditionalFiles"] = value == null ? null :((ISupportsSaxda)value).ExportData();   
                    ChangedField("AdditionalFiles");
                }
            }
        
        public String _CreatedBy {
                get  {
                    object obj = storage["_CreatedBy"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                set  { 
                    storage["_CreatedBy"] = value;   
                    ChangedField("_CreatedBy");
                }
            }
        
        /// <summary>
        /// DateTime cannot be null, so an empty entry reads back as Utility.NullDate.
        /// </summary>
        public DateTime _CreatedDate {
                get  {
                    object obj = storage["_CreatedDate"];
                    return (obj == null || obj == DBNull.Value ? Utility.NullDate : (System.DateTime)obj );
                } 
                set  { 
                    storage["_CreatedDate"] = value;   
                    ChangedField("_CreatedDate");
                }
            }
        
        public String _ModifiedBy {
                get  {
                    object obj = storage["_ModifiedBy"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                set  { 
                    storage["_ModifiedBy"] = value;   
                    ChangedField("_ModifiedBy");
                }
            }
        
        public DateTime _ModifiedDate {
                get  {
                    object obj = storage["_ModifiedDate"];
                    return (obj == null || obj == DBNull.Value ? Utility.NullDate : (System.DateTime)obj );
                } 
                set  { 
                    storage["_ModifiedDate"] = value;   
                    ChangedField("_ModifiedDate");
                }
            }
        
        /// <summary>
        /// String key column read and written like the other string columns, with "" for an empty
        /// entry.
        /// </summary>
        public String ID {
                get  {
                    object obj = storage["ID"];
                    return (obj == null || obj == DBNull.Value ? "" : (string)obj );
                } 
                set  { 
                    storage["ID"] = value;   
                    ChangedField("ID");
                }
            }
        /// <summary>
        /// Explicit interface import that calls the base class's one-argument ImportData, not the
        /// two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) 
		{
		    base.ImportData(data);
		}
    }
}
