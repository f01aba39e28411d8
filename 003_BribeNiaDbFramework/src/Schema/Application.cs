/*
 * Wraps one schema-described application record whose field values live in a keyed XmlInfoSet, and
 * exposes each field as a typed property. Data enters through the constructors or ImportData,
 * which replace or fill storage and record which schema fields the source held. Reads go straight
 * to storage and map null or DBNull to a type default. Every property setter writes storage and
 * then calls ChangedField, which marks the record Updated and adds the field name to a hashtable
 * kept under a reserved key inside the same storage; GetChanges reads that table to build a record
 * holding only those fields. The nested Fields, Pred and QueryRequest types turn field names into
 * BaseField tokens, text predicates and aggregate field references for queries.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Schema and element name have no fields of their own here; both properties read and write
	/// storage, so whichever XmlInfoSet storage points to at the moment defines them. The XmlType
	/// attribute, host.FindSchema in the first constructor and the static lookups all use the same
	/// schema id string, so a change to one must be made in all of them.
	/// </summary>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Application")]	
	public class Application  : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplication
	{
		/// <summary>
		/// Reserved storage key under which ChangedField keeps a Hashtable of written field names.
		/// It shares the key space with real fields, so a schema field with this exact name would
		/// overwrite the table.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
	    /// <summary>
	    /// GetChanges sets this to true on the partial record it returns; every other construction
	    /// path leaves the default false.
	    /// </summary>
	    public bool ChangesOnly = false;
	    /// <summary>
	    /// Query host taken from the repository in the first constructor, which uses it to find the
	    /// schema; the other constructors leave it unset.
	    /// </summary>
	    IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that had data at ImportData time, each mapped to true. Property
		/// setters do not add to it and nothing removes from it, so after several imports it holds
		/// the union of their fields.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		
		/// <summary>
		/// Builds an empty record bound to a repository: storage starts as a fresh XmlInfoSet, the
		/// schema is looked up by its id string through the repository's host, and the element name
		/// is fixed to Application. The Schema and SchemaElementName assignments land on that new
		/// storage, which is why storage is created first.
		/// </summary>
		public Application(ZenriNex.IApplicationRepository app)
		{
            storage = new XmlInfoSet();
            host = app.Host;  
            // FindSchema is called on the host read just above, so a repository whose Host is null
            // fails here.
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "Application";
            App = app;
        }
		
		/// <summary>
		/// Builds an empty record from a schema and complex type supplied by the caller, taking the
		/// element name from the type; no host or repository is attached. GetChanges uses this path
		/// to make its partial record.
		/// </summary>
		public Application(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Assigns nothing, so storage and schema are only what the base class provides until
		/// ImportData assigns a storage set.
		/// </summary>
		public Application(){}		
		
		/// <summary>
		/// Delegates with copy set to true, so the new record gets its own XmlInfoSet rather than
		/// using the source object as its storage.
		/// </summary>
		public Application(IDataSource source)
			: this(source, true) { }

		/// <summary>
		/// Loads a record from another data source. With copy false the source itself, which must
		/// then be an XmlInfoSet, becomes storage, so later setter calls also change the source.
		/// With copy true the data goes into a new set owned by this record.
		/// </summary>
		public Application(IDataSource source, bool copy)
		{
			// A fresh set is made first because ImportData reads Schema and SchemaElementName
			// through storage before it replaces storage.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are taken from the source only after the import, because
			// ImportData swaps storage and these setters write to whichever set is current. During
			// the copy they still read the empty set made above. The source must implement
			// IProvidesSchema or this cast throws InvalidCastException.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Builds a new record of the same schema element that holds only the values of fields
		/// named in the change table. Example: after Title and IsBeta are set, the table holds
		/// those two names and the result has exactly those two values, read from this record's
		/// storage at call time. The result's initializedFields is empty, so IsPresent reports
		/// false on it for every field.
		/// </summary>
		public Application GetChanges()
		{
		    // Uses the schema and complex type constructor, so the result has a schema and element
		    // name but no host. FindElement resolves this record's own element name against its
		    // own schema.
		    var a = new Application(this.Schema, this.Schema.FindElement(this.SchemaElementName));
		    a.ChangesOnly = true;
            // The status is checked before the table, so a record whose status was set back to
            // None returns the empty result even if a change table is still stored.
            if (ChangeStatus == ZenriNex.ChangeStatus.None)
                return a;
            else
            {
                // ChangeStatus has a public setter, so the status can be non-None without any
                // field having been written; in that case no table exists and the result stays
                // empty.
                if (storage.Contains(ChangedFieldsID))
                {
                    // The table is read through the same reserved key; its keys are field names
                    // and ChangedField writes true as each value.
                    Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                    foreach (string fieldName in changedFields.Keys)
                    {
                        // Each value is read from this storage by its field name and written under
                        // the same name in the result's storage; for nested fields it is the
                        // exported data object that the setter stored.
                        a.storage[fieldName] = storage[fieldName];
                    }
                    return a;
                }
                else
                    return a;
            }
		}
		
		/// <summary>
		/// Record-level status kept in storage under its own reserved key; a record without that
		/// key reads as None. The getter unboxes directly, so the stored value must be a
		/// ChangeStatus. ChangedField sets this to Updated on every setter call.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
	    {
            get { return storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus)(storage["___ChangeStatus"]) : ZenriNex.ChangeStatus.None; }
            set {storage["___ChangeStatus"] = value; }
        }
        
        /// <summary>
        /// Explicit interface form that forwards to the base class export. This class's own setters
        /// use the same interface call to turn nested values into storable data.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        /// <summary>
        /// Converts the token to its name through BaseField's implicit string operator, so a null
        /// token throws inside that operator.
        /// </summary>
        public bool IsPresent(BaseField field)
      	{
      		return IsPresent((string)field);
      	}

        /// <summary>
        /// True only for fields found with data during ImportData. A value written through a
        /// setter, or a field on a record built by a constructor that does not import, does not
        /// count.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
			return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up the Application complex type through the host by the schema id string on every
        /// call; nothing is cached between calls.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
             return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Application");
        }
        
        /// <summary>
        /// Performs the same lookup as GetCType and then searches the element for the field by
        /// name. The result for a name the element lacks is whatever the schema's FindField returns
        /// for it.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
             return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Application").FindField(fieldName);
        }

        /// <summary>
        /// Requires a node-shaped source and throws InvalidCastException for anything else, before
        /// storage is touched.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
				
			// Copy path: a new set receives this record's current schema and element name and then
			// imports the node, with the reserved change-table key passed along. Storage is
			// replaced only after that import returns, so a throw leaves the old storage in place.
			// Shared path: the source object becomes storage, and a node that is not an XmlInfoSet
			// throws InvalidCastException.
			if (copyData)
			{
                XmlInfoSet copy = new XmlInfoSet();
                copy.Schema = Schema;
                copy.SchemaElementName = SchemaElementName;
                copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = copy;
            }
            else
				storage = (XmlInfoSet)data;
				
			// Presence is checked against the source rather than the new storage, walking every
			// field that the source's own schema element defines. A field counts when GetChildData
			// returns non-null. Example: a source whose element defines Name, Title and IsBeta,
			// with data only for Name and IsBeta, adds those two names. The source must also
			// implement IProvidesSchema or the cast throws.
			foreach(ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) 
			{
				if (data.GetChildData(f.Name) != null) {
					initializedFields[f.Name] = true;
				}
			}
        }

        /// <summary>
        /// Pass-through to storage, so it fails before storage exists, and replacing storage
        /// changes the reported schema.
        /// </summary>
        public override ZenriNex.Schema Schema 
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }
        
        /// <summary>
        /// The element name lives on storage as well; GetChanges and the copy path of ImportData
        /// both read it to build records of the same element.
        /// </summary>
        public override string SchemaElementName 
        { 
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Called by every property setter after the write. Each call sets the status to Updated,
        /// replacing whatever status the record had before. The change table is created only when
        /// the reserved key holds null or DBNull, and the name is then added as a key, so writing
        /// the same field twice leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ChangeStatus.Updated;
            // Both null and DBNull are taken to mean no table yet, so either form of an empty slot
            // gets a new Hashtable before the name is added.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();

            var changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
		}

        /// <summary>
        /// Returns a new ApplicationTypeServices bound to the repository's host on each call; none
        /// of this record's state is passed to it.
        /// </summary>
        public ApplicationTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new ApplicationTypeServices(app.Host);
		}

		/// <summary>
		/// Text field: a missing, null or DBNull value reads as an empty string, so this getter
		/// cannot tell an unset name from an empty one; IsPresent gives the import-time answer. The
		/// setter stores the value as given, including null, and then records the change.
		/// </summary>
		public string Name
		{
			get { object val = storage["Name"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["Name"] = value; ChangedField("Name"); }
		}

		public string Title
		{
			get { object val = storage["Title"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["Title"] = value; ChangedField("Title"); }
		}

		public string LogoText
		{
			get { object val = storage["LogoText"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["LogoText"] = value; ChangedField("LogoText"); }
		}

		public string CreatedBy
		{
			get { object val = storage["CreatedBy"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["CreatedBy"] = value; ChangedField("CreatedBy"); }
		}

		/// <summary>
		/// Unlike the text fields, a missing file reads as null rather than an empty value.
		/// </summary>
		public FileData LogoFile
		{
			get { object val = storage["LogoFile"]; return (val == null || val == DBNull.Value) ? null : (FileData)val; }
			set { storage["LogoFile"] = value; ChangedField("LogoFile"); }
		}

		/// <summary>
		/// Flags read false when unset. The getter unboxes with a bool cast, so a stored value of
		/// any other type throws InvalidCastException.
		/// </summary>
		public bool WorkflowEnabled
		{
			get { object val = storage["WorkflowEnabled"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["WorkflowEnabled"] = value; ChangedField("WorkflowEnabled"); }
		}

		public bool RequireLogin
		{
			get { object val = storage["RequireLogin"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["RequireLogin"] = value; ChangedField("RequireLogin"); }
		}

		public bool AllowUserSignUp
		{
			get { object val = storage["AllowUserSignUp"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["AllowUserSignUp"] = value; ChangedField("AllowUserSignUp"); }
		}

		public bool EnableGuestSignup
		{
			get { object val = storage["EnableGuestSignup"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["EnableGuestSignup"] = value; ChangedField("EnableGuestSignup"); }
		}

		public bool UserGroups
		{
			get { object val = storage["UserGroups"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["UserGroups"] = value; ChangedField("UserGroups"); }
		}

		public bool EnableSearch
		{
			get { object val = storage["EnableSearch"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["EnableSearch"] = value; ChangedField("EnableSearch"); }
		}

		public string AdminUserID
		{
			get { object val = storage["AdminUserID"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["AdminUserID"] = value; ChangedField("AdminUserID"); }
		}

		public string AdminUserPassword
		{
			get { object val = storage["AdminUserPassword"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["AdminUserPassword"] = value; ChangedField("AdminUserPassword"); }
		}

		public bool AddHomePage
		{
			get { object val = storage["AddHomePage"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["AddHomePage"] = value; ChangedField("AddHomePage"); }
		}

		public bool QRCodeSupport
		{
			get { object val = storage["QRCodeSupport"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["QRCodeSupport"] = value; ChangedField("QRCodeSupport"); }
		}

		public bool PrimarilyWebMode
		{
			get { object val = storage["PrimarilyWebMode"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["PrimarilyWebMode"] = value; ChangedField("PrimarilyWebMode"); }
		}

		/// <summary>
		/// Version text kept as a string; unlike BuildNumber it reads as empty, not zero, when
		/// unset.
		/// </summary>
		public string MajorVersion
		{
			get { object val = storage["MajorVersion"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["MajorVersion"] = value; ChangedField("MajorVersion"); }
		}

		/// <summary>
		/// Unset reads as 0. Values that arrive by import must be boxed doubles: a boxed int 5
		/// would throw InvalidCastException on unboxing here, while 5.0 reads back as 5.
		/// </summary>
		public double BuildNumber
		{
			get { object val = storage["BuildNumber"]; return (val == null || val == DBNull.Value) ? 0d : (double)val; }
			set { storage["BuildNumber"] = value; ChangedField("BuildNumber"); }
		}

		public string StartupView
		{
			get { object val = storage["StartupView"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["StartupView"] = value; ChangedField("StartupView"); }
		}

		public bool IsBeta
		{
			get { object val = storage["IsBeta"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["IsBeta"] = value; ChangedField("IsBeta"); }
		}

		public bool MultiTenant
		{
			get { object val = storage["MultiTenant"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["MultiTenant"] = value; ChangedField("MultiTenant"); }
		}

		public bool EnableWiki
		{
			get { object val = storage["EnableWiki"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["EnableWiki"] = value; ChangedField("EnableWiki"); }
		}

		/// <summary>
		/// Nested node: the getter wraps the stored data in a new Model on every read and passes
		/// false for copy, so two reads give two wrapper objects over the same stored data. The
		/// setter stores the exported data of the value, or null, and records the change in both
		/// cases; reading back after a null set returns null.
		/// </summary>
		public Model Model
		{
			get { object val = storage["Model"]; return (val == null || val == DBNull.Value) ? null : new Model(val as IDataSource, false); }
			set { storage["Model"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Model"); }
		}

		/// <summary>
		/// Sequence field with the same pattern of wrapping on read and exporting on write; storage
		/// holds the result of ExportData for the value passed in.
		/// </summary>
		public CodeModuleSequence Plugin
		{
			get { object val = storage["Plugin"]; return (val == null || val == DBNull.Value) ? null : new CodeModuleSequence(val as IDataSource, false); }
			set { storage["Plugin"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Plugin"); }
		}

		public string CompanyName
		{
			get { object val = storage["CompanyName"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["CompanyName"] = value; ChangedField("CompanyName"); }
		}

		public string ShortCompanyName
		{
			get { object val = storage["ShortCompanyName"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["ShortCompanyName"] = value; ChangedField("ShortCompanyName"); }
		}

		public string Copyright
		{
			get { object val = storage["Copyright"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["Copyright"] = value; ChangedField("Copyright"); }
		}

		public string Description
		{
			get { object val = storage["Description"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["Description"] = value; ChangedField("Description"); }
		}

		public string BackColor
		{
			get { object val = storage["BackColor"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColor"] = value; ChangedField("BackColor"); }
		}

		public string BackColor2
		{
			get { object val = storage["BackColor2"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColor2"] = value; ChangedField("BackColor2"); }
		}

		public string BackColorButton
		{
			get { object val = storage["BackColorButton"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorButton"] = value; ChangedField("BackColorButton"); }
		}

		public string BackColor3
		{
			get { object val = storage["BackColor3"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColor3"] = value; ChangedField("BackColor3"); }
		}

		public string BackColorLight
		{
			get { object val = storage["BackColorLight"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLight"] = value; ChangedField("BackColorLight"); }
		}

		public string BackColorLight2
		{
			get { object val = storage["BackColorLight2"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLight2"] = value; ChangedField("BackColorLight2"); }
		}

		public string BackColorLight3
		{
			get { object val = storage["BackColorLight3"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLight3"] = value; ChangedField("BackColorLight3"); }
		}

		public string BackColorLighter
		{
			get { object val = storage["BackColorLighter"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLighter"] = value; ChangedField("BackColorLighter"); }
		}

		public string BackColorLighter2
		{
			get { object val = storage["BackColorLighter2"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLighter2"] = value; ChangedField("BackColorLighter2"); }
		}

		public string BackColorLighter3
		{
			get { object val = storage["BackColorLighter3"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorLighter3"] = value; ChangedField("BackColorLighter3"); }
		}

		public string BackColorSel
		{
			get { object val = storage["BackColorSel"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorSel"] = value; ChangedField("BackColorSel"); }
		}

		public string BackColorSel2
		{
			get { object val = storage["BackColorSel2"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorSel2"] = value; ChangedField("BackColorSel2"); }
		}

		public string BackColorSel3
		{
			get { object val = storage["BackColorSel3"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["BackColorSel3"] = value; ChangedField("BackColorSel3"); }
		}

		/// <summary>
		/// In-place edits to a sequence obtained from this getter never call ChangedField, since
		/// only the setter does. Assigning the sequence back through the setter is what puts the
		/// field in the change table that GetChanges reads.
		/// </summary>
		public AdhocReportConfigSequence AdhocReports
		{
			get { object val = storage["AdhocReports"]; return (val == null || val == DBNull.Value) ? null : new AdhocReportConfigSequence(val as IDataSource, false); }
			set { storage["AdhocReports"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("AdhocReports"); }
		}

		public ReportConfigSequence Report
		{
			get { object val = storage["Report"]; return (val == null || val == DBNull.Value) ? null : new ReportConfigSequence(val as IDataSource, false); }
			set { storage["Report"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Report"); }
		}

		public ApplicationUserStorySequence UserStory
		{
			get { object val = storage["UserStory"]; return (val == null || val == DBNull.Value) ? null : new ApplicationUserStorySequence(val as IDataSource, false); }
			set { storage["UserStory"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("UserStory"); }
		}

		public ApplicationActionsSequence Actions
		{
			get { object val = storage["Actions"]; return (val == null || val == DBNull.Value) ? null : new ApplicationActionsSequence(val as IDataSource, false); }
			set { storage["Actions"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Actions"); }
		}

		public ApplicationJobSequence Job
		{
			get { object val = storage["Job"]; return (val == null || val == DBNull.Value) ? null : new ApplicationJobSequence(val as IDataSource, false); }
			set { storage["Job"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Job"); }
		}

		public ApplicationRoleSequence Role
		{
			get { object val = storage["Role"]; return (val == null || val == DBNull.Value) ? null : new ApplicationRoleSequence(val as IDataSource, false); }
			set { storage["Role"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Role"); }
		}

		public ApplicationLanguagesSequence Languages
		{
			get { object val = storage["Languages"]; return (val == null || val == DBNull.Value) ? null : new ApplicationLanguagesSequence(val as IDataSource, false); }
			set { storage["Languages"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Languages"); }
		}

		public ApplicationServerSequence Server
		{
			get { object val = storage["Server"]; return (val == null || val == DBNull.Value) ? null : new ApplicationServerSequence(val as IDataSource, false); }
			set { storage["Server"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Server"); }
		}

		public ApplicationGlossarySequence Glossary
		{
			get { object val = storage["Glossary"]; return (val == null || val == DBNull.Value) ? null : new ApplicationGlossarySequence(val as IDataSource, false); }
			set { storage["Glossary"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Glossary"); }
		}

		public ApplicationFieldViewersSequence FieldViewers
		{
			get { object val = storage["FieldViewers"]; return (val == null || val == DBNull.Value) ? null : new ApplicationFieldViewersSequence(val as IDataSource, false); }
			set { storage["FieldViewers"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("FieldViewers"); }
		}

		/// <summary>
		/// A single nested options object rather than a sequence, stored and wrapped the same way
		/// as Model.
		/// </summary>
		public ApplicationMultiTenancyOptions MultiTenancyOptions
		{
			get { object val = storage["MultiTenancyOptions"]; return (val == null || val == DBNull.Value) ? null : new ApplicationMultiTenancyOptions(val as IDataSource, false); }
			set { storage["MultiTenancyOptions"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("MultiTenancyOptions"); }
		}

		public ApplicationFeatureModulesSequence FeatureModules
		{
			get { object val = storage["FeatureModules"]; return (val == null || val == DBNull.Value) ? null : new ApplicationFeatureModulesSequence(val as IDataSource, false); }
			set { storage["FeatureModules"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("FeatureModules"); }
		}

		public ApplicationTemplatesSequence Templates
		{
			get { object val = storage["Templates"]; return (val == null || val == DBNull.Value) ? null : new ApplicationTemplatesSequence(val as IDataSource, false); }
			set { storage["Templates"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Templates"); }
		}

		public ApplicationHowToEntrySequence HowToEntry
		{
			get { object val = storage["HowToEntry"]; return (val == null || val == DBNull.Value) ? null : new ApplicationHowToEntrySequence(val as IDataSource, false); }
			set { storage["HowToEntry"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("HowToEntry"); }
		}

		public bool _Public
		{
			get { object val = storage["_Public"]; return (val == null || val == DBNull.Value) ? false : (bool)val; }
			set { storage["_Public"] = value; ChangedField("_Public"); }
		}

		public ApplicationTutorialGroupSequence TutorialGroup
		{
			get { object val = storage["TutorialGroup"]; return (val == null || val == DBNull.Value) ? null : new ApplicationTutorialGroupSequence(val as IDataSource, false); }
			set { storage["TutorialGroup"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("TutorialGroup"); }
		}

		public ApplicationChangeLogSequence ChangeLog
		{
			get { object val = storage["ChangeLog"]; return (val == null || val == DBNull.Value) ? null : new ApplicationChangeLogSequence(val as IDataSource, false); }
			set { storage["ChangeLog"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("ChangeLog"); }
		}

		/// <summary>
		/// A single nested object wrapped afresh on each read; as with the sequences, edits made
		/// through a returned wrapper are not recorded until it is assigned back.
		/// </summary>
		public ApplicationAdvanced Advanced
		{
			get { object val = storage["Advanced"]; return (val == null || val == DBNull.Value) ? null : new ApplicationAdvanced(val as IDataSource, false); }
			set { storage["Advanced"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Advanced"); }
		}

		public ApplicationToDoListSequence ToDoList
		{
			get { object val = storage["ToDoList"]; return (val == null || val == DBNull.Value) ? null : new ApplicationToDoListSequence(val as IDataSource, false); }
			set { storage["ToDoList"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("ToDoList"); }
		}

		public ApplicationNotificationsSequence Notifications
		{
			get { object val = storage["Notifications"]; return (val == null || val == DBNull.Value) ? null : new ApplicationNotificationsSequence(val as IDataSource, false); }
			set { storage["Notifications"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Notifications"); }
		}

		public ApplicationHelpSequence Help
		{
			get { object val = storage["Help"]; return (val == null || val == DBNull.Value) ? null : new ApplicationHelpSequence(val as IDataSource, false); }
			set { storage["Help"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("Help"); }
		}

		public ApplicationReportSubscriptionsSequence ReportSubscriptions
		{
			get { object val = storage["ReportSubscriptions"]; return (val == null || val == DBNull.Value) ? null : new ApplicationReportSubscriptionsSequence(val as IDataSource, false); }
			set { storage["ReportSubscriptions"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("ReportSubscriptions"); }
		}

		public ApplicationNotificationTemplatesSequence NotificationTemplates
		{
			get { object val = storage["NotificationTemplates"]; return (val == null || val == DBNull.Value) ? null : new ApplicationNotificationTemplatesSequence(val as IDataSource, false); }
			set { storage["NotificationTemplates"] = value == null ? null : ((ISupportsSaxda)value).ExportData(); ChangedField("NotificationTemplates"); }
		}

		/// <summary>
		/// Kept under its own key, separate from CreatedBy above; the two are independent fields
		/// that can hold different values.
		/// </summary>
		public string _CreatedBy
		{
			get { object val = storage["_CreatedBy"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}

		/// <summary>
		/// Unset reads as Utility.NullDate rather than default(DateTime), so code that checks for
		/// an unset date should compare against that value.
		/// </summary>
		public DateTime _CreatedDate
		{
			get { object val = storage["_CreatedDate"]; return (val == null || val == DBNull.Value) ? Utility.NullDate : (DateTime)val; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}

		public string _ModifiedBy
		{
			get { object val = storage["_ModifiedBy"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}

		public DateTime _ModifiedDate
		{
			get { object val = storage["_ModifiedDate"]; return (val == null || val == DBNull.Value) ? Utility.NullDate : (DateTime)val; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}

		/// <summary>
		/// Identifier text that reads as an empty string when unset, the same as an explicitly
		/// empty ID.
		/// </summary>
		public string ID
		{
			get { object val = storage["ID"]; return (val == null || val == DBNull.Value) ? "" : (string)val; }
			set { storage["ID"] = value; ChangedField("ID"); }
		}

		/// <summary>
		/// Explicit interface import that forwards to the base class's one-argument import rather
		/// than calling the two-argument override above directly.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		/// <summary>
		/// Query request for this record type that adds a helper for appending field references
		/// with aggregates to the shared request details.
		/// </summary>
		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
            /// <summary>
            /// Rebuilds Fields as a new array on each call: the existing entries are copied into a
            /// list, the new reference is appended, and the list is written back. Example: with
            /// Fields holding two references, adding Fields.BuildNumber with an aggregate gives a
            /// three-element array ending in that reference; with Fields null the result has one
            /// element. Adding the same field twice gives two entries.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
        	{
            	var fields = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
            	var fr = new FieldReference((string)field);
        		fr.AggregateType = aggType;
            	fields.Add(fr);
            	Fields = fields.ToArray();
        	}
		}

		/// <summary>
		/// Carries one field name. The implicit string conversion lets a token go wherever a name
		/// is expected, as in IsPresent and the FieldReference built by AddField.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField
		{ 
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Reads the name without a null check, so converting a null token throws
			/// NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// Each subclass only gives one field's token a distinct static type; none adds any
		/// behaviour to BaseField.
		/// </summary>
		[CeliumGenerated()]
		public class NameField : BaseField
		{
			public NameField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class TitleField : BaseField
		{
			public TitleField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class LogoTextField : BaseField
		{
			public LogoTextField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class CreatedByField : BaseField
		{
			public CreatedByField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class LogoFileField : BaseField
		{
			public LogoFileField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class WorkflowEnabledField : BaseField
		{
			public WorkflowEnabledField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class RequireLoginField : BaseField
		{
			public RequireLoginField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AllowUserSignUpField : BaseField
		{
			public AllowUserSignUpField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class EnableGuestSignupField : BaseField
		{
			public EnableGuestSignupField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class UserGroupsField : BaseField
		{
			public UserGroupsField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class EnableSearchField : BaseField
		{
			public EnableSearchField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AdminUserIDField : BaseField
		{
			public AdminUserIDField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AdminUserPasswordField : BaseField
		{
			public AdminUserPasswordField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AddHomePageField : BaseField
		{
			public AddHomePageField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class QRCodeSupportField : BaseField
		{
			public QRCodeSupportField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class PrimarilyWebModeField : BaseField
		{
			public PrimarilyWebModeField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class MajorVersionField : BaseField
		{
			public MajorVersionField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BuildNumberField : BaseField
		{
			public BuildNumberField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class StartupViewField : BaseField
		{
			public StartupViewField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class IsBetaField : BaseField
		{
			public IsBetaField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class MultiTenantField : BaseField
		{
			public MultiTenantField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class EnableWikiField : BaseField
		{
			public EnableWikiField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ModelField : BaseField
		{
			public ModelField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class PluginField : BaseField
		{
			public PluginField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class CompanyNameField : BaseField
		{
			public CompanyNameField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ShortCompanyNameField : BaseField
		{
			public ShortCompanyNameField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class CopyrightField : BaseField
		{
			public CopyrightField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class DescriptionField : BaseField
		{
			public DescriptionField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorField : BaseField
		{
			public BackColorField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColor2Field : BaseField
		{
			public BackColor2Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorButtonField : BaseField
		{
			public BackColorButtonField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColor3Field : BaseField
		{
			public BackColor3Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLightField : BaseField
		{
			public BackColorLightField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLight2Field : BaseField
		{
			public BackColorLight2Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLight3Field : BaseField
		{
			public BackColorLight3Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLighterField : BaseField
		{
			public BackColorLighterField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLighter2Field : BaseField
		{
			public BackColorLighter2Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorLighter3Field : BaseField
		{
			public BackColorLighter3Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorSelField : BaseField
		{
			public BackColorSelField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorSel2Field : BaseField
		{
			public BackColorSel2Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class BackColorSel3Field : BaseField
		{
			public BackColorSel3Field(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AdhocReportsField : BaseField
		{
			public AdhocReportsField(string x) : base(x) {}
		}
		/// <summary>
		/// Token types exist for the sequence fields as well, so they can be used with IsPresent or
		/// AddField like the scalar ones.
		/// </summary>
		[CeliumGenerated()]
		public class ReportField : BaseField
		{
			public ReportField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class UserStoryField : BaseField
		{
			public UserStoryField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ActionsField : BaseField
		{
			public ActionsField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class JobField : BaseField
		{
			public JobField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class RoleField : BaseField
		{
			public RoleField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class LanguagesField : BaseField
		{
			public LanguagesField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ServerField : BaseField
		{
			public ServerField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class GlossaryField : BaseField
		{
			public GlossaryField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class FieldViewersField : BaseField
		{
			public FieldViewersField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class MultiTenancyOptionsField : BaseField
		{
			public MultiTenancyOptionsField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class FeatureModulesField : BaseField
		{
			public FeatureModulesField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class TemplatesField : BaseField
		{
			public TemplatesField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class HowToEntryField : BaseField
		{
			public HowToEntryField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class _PublicField : BaseField
		{
			public _PublicField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class TutorialGroupField : BaseField
		{
			public TutorialGroupField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ChangeLogField : BaseField
		{
			public ChangeLogField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class AdvancedField : BaseField
		{
			public AdvancedField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ToDoListField : BaseField
		{
			public ToDoListField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class NotificationsField : BaseField
		{
			public NotificationsField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class HelpField : BaseField
		{
			public HelpField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class ReportSubscriptionsField : BaseField
		{
			public ReportSubscriptionsField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class NotificationTemplatesField : BaseField
		{
			public NotificationTemplatesField(string x) : base(x) {}
		}
		/// <summary>
		/// Token types also cover the underscore-prefixed system fields, which match the properties
		/// of the same names above.
		/// </summary>
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string x) : base(x) {}
		}
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			public IDField(string x) : base(x) {}
		}

		/// <summary>
		/// Holds one condition as raw text; Pred fills it, and nothing in this class parses or
		/// checks the text.
		/// </summary>
		[CeliumGenerated()]
		public class Predicate 
		{ 
			public string Text;
		}
		
		/// <summary>
		/// Factory for equality predicates on scalar fields, each producing text of the form field
		/// =value. String and DateTime values are wrapped in double quotes, while bool, double and
		/// FileData values are inserted bare. The nested and sequence fields have no method here.
		/// </summary>
		[CeliumGenerated()]
		public class Pred 
		{
			/// <summary>
			/// Example: Pred.Name("Sales") gives the text Name ="Sales", with a space before the
			/// equals sign and none after it. A null argument throws at val.ToString().
			/// </summary>
			public static Predicate Name(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "Name =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate Title(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "Title =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate LogoText(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "LogoText =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate CreatedBy(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "CreatedBy =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    /// <summary>
		    /// The value comes from FileData.ToString and is left unquoted, so the text is whatever
		    /// that type's string form is.
		    /// </summary>
		    public static Predicate LogoFile(FileData val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "LogoFile =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    /// <summary>
		    /// Boolean.ToString yields True or False, so Pred.WorkflowEnabled(true) gives
		    /// WorkflowEnabled =True with no quotes.
		    /// </summary>
		    public static Predicate WorkflowEnabled(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "WorkflowEnabled =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate RequireLogin(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "RequireLogin =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate AllowUserSignUp(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "AllowUserSignUp =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate EnableGuestSignup(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "EnableGuestSignup =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate UserGroups(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "UserGroups =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate EnableSearch(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "EnableSearch =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    /// <summary>
		    /// Quoted like the other text fields; for a null argument, the ToString call throws
		    /// before any text is built.
		    /// </summary>
		    public static Predicate AdminUserID(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "AdminUserID =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate AdminUserPassword(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "AdminUserPassword =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate AddHomePage(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "AddHomePage =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate QRCodeSupport(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "QRCodeSupport =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate PrimarilyWebMode(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "PrimarilyWebMode =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate MajorVersion(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "MajorVersion =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    /// <summary>
		    /// double.ToString follows the current culture, so 1.5 can come out as 1.5 or 1,5
		    /// depending on the thread's culture, and the result is unquoted.
		    /// </summary>
		    public static Predicate BuildNumber(double val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BuildNumber =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate StartupView(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "StartupView =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate IsBeta(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "IsBeta =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate MultiTenant(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "MultiTenant =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate EnableWiki(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "EnableWiki =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate CompanyName(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "CompanyName =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate ShortCompanyName(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "ShortCompanyName =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate Copyright(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "Copyright =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate Description(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "Description =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColor(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColor =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColor2(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColor2 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorButton(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorButton =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColor3(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColor3 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLight(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLight =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLight2(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLight2 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLight3(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLight3 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLighter(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLighter =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLighter2(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLighter2 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorLighter3(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorLighter3 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorSel(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorSel =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorSel2(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorSel2 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate BackColorSel3(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "BackColorSel3 =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate _Public(bool val)
			{
				string quote = "";
			 	Predicate pred = new Predicate();
			 	pred.Text = "_Public =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    public static Predicate _CreatedBy(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
			 return pred;
			}
        
		    /// <summary>
		    /// DateTime.ToString also follows the current culture's date and time format, so the
		    /// same date can give different predicate text on differently configured machines; the
		    /// value is quoted.
		    /// </summary>
		    public static Predicate _CreatedDate(DateTime val)
			{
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
        
		    /// <summary>
		    /// Quoted like the other text fields: Pred.ID("42") gives ID ="42".
		    /// </summary>
		    public static Predicate ID(string val)
			{
				string quote = "\"";
			 	Predicate pred = new Predicate();
			 	pred.Text = "ID =" + quote + val.ToString() + quote;
			 return pred;
			}
		}
			
		/// <summary>
		/// One static token per field, each built with the exact storage key that its property
		/// uses. Pass these to IsPresent, QueryRequest.AddField or anything else that takes a field
		/// name. The instances are created once, when the class is first used, and shared by all
		/// callers.
		/// </summary>
		[CeliumGenerated()]
		public class Fields
		{
			public static NameField Name = new NameField("Name");
			public static TitleField Title = new TitleField("Title");
			public static LogoTextField LogoText = new LogoTextField("LogoText");
			public static CreatedByField CreatedBy = new CreatedByField("CreatedBy");
			public static LogoFileField LogoFile = new LogoFileField("LogoFile");
			public static WorkflowEnabledField WorkflowEnabled = new WorkflowEnabledField("WorkflowEnabled");
			public static RequireLoginField RequireLogin = new RequireLoginField("RequireLogin");
			public static AllowUserSignUpField AllowUserSignUp = new AllowUserSignUpField("AllowUserSignUp");
			public static EnableGuestSignupField EnableGuestSignup = new EnableGuestSignupField("EnableGuestSignup");
			public static UserGroupsField UserGroups = new UserGroupsField("UserGroups");
			public static EnableSearchField EnableSearch = new EnableSearchField("EnableSearch");
			public static AdminUserIDField AdminUserID = new AdminUserIDField("AdminUserID");
			public static AdminUserPasswordField AdminUserPassword = new AdminUserPasswordField("AdminUserPassword");
			public static AddHomePageField AddHomePage = new AddHomePageField("AddHomePage");
			public static QRCodeSupportField QRCodeSupport = new QRCodeSupportField("QRCodeSupport");
			public static PrimarilyWebModeField PrimarilyWebMode = new PrimarilyWebModeField("PrimarilyWebMode");
			public static MajorVersionField MajorVersion = new MajorVersionField("MajorVersion");
			public static BuildNumberField BuildNumber = new BuildNumberField("BuildNumber");
			public static StartupViewField StartupView = new StartupViewField("StartupView");
			public static IsBetaField IsBeta = new IsBetaField("IsBeta");
			public static MultiTenantField MultiTenant = new MultiTenantField("MultiTenant");
			public static EnableWikiField EnableWiki = new EnableWikiField("EnableWiki");
			/// <summary>
			/// Tokens exist for nested and sequence fields too, although Pred has no matching
			/// methods for them.
			/// </summary>
			public static ModelField Model = new ModelField("Model");
			public static PluginField Plugin = new PluginField("Plugin");
			public static CompanyNameField CompanyName = new CompanyNameField("CompanyName");
			public static ShortCompanyNameField ShortCompanyName = new ShortCompanyNameField("ShortCompanyName");
			public static CopyrightField Copyright = new CopyrightField("Copyright");
			public static DescriptionField Description = new DescriptionField("Description");
			public static BackColorField BackColor = new BackColorField("BackColor");
			public static BackColor2Field BackColor2 = new BackColor2Field("BackColor2");
			public static BackColorButtonField BackColorButton = new BackColorButtonField("BackColorButton");
			public static BackColor3Field BackColor3 = new BackColor3Field("BackColor3");
			public static BackColorLightField BackColorLight = new BackColorLightField("BackColorLight");
			public static BackColorLight2Field BackColorLight2 = new BackColorLight2Field("BackColorLight2");
			public static BackColorLight3Field BackColorLight3 = new BackColorLight3Field("BackColorLight3");
			public static BackColorLighterField BackColorLighter = new BackColorLighterField("BackColorLighter");
			public static BackColorLighter2Field BackColorLighter2 = new BackColorLighter2Field("BackColorLighter2");
			public static BackColorLighter3Field BackColorLighter3 = new BackColorLighter3Field("BackColorLighter3");
			public static BackColorSelField BackColorSel = new BackColorSelField("BackColorSel");
			public static BackColorSel2Field BackColorSel2 = new BackColorSel2Field("BackColorSel2");
			public static BackColorSel3Field BackColorSel3 = new BackColorSel3Field("BackColorSel3");
			public static AdhocReportsField AdhocReports = new AdhocReportsField("AdhocReports");
			public static ReportField Report = new ReportField("Report");
			public static UserStoryField UserStory = new UserStoryField("UserStory");
			public static ActionsField Actions = new ActionsField("Actions");
			public static JobField Job = new JobField("Job");
			public static RoleField Role = new RoleField("Role");
			public static LanguagesField Languages = new LanguagesField("Languages");
			public static ServerField Server = new ServerField("Server");
			public static GlossaryField Glossary = new GlossaryField("Glossary");
			public static FieldViewersField FieldViewers = new FieldViewersField("FieldViewers");
			public static MultiTenancyOptionsField MultiTenancyOptions = new MultiTenancyOptionsField("MultiTenancyOptions");
			public static FeatureModulesField FeatureModules = new FeatureModulesField("FeatureModules");
			public static TemplatesField Templates = new TemplatesField("Templates");
			public static HowToEntryField HowToEntry = new HowToEntryField("HowToEntry");
			public static _PublicField _Public = new _PublicField("_Public");
			public static TutorialGroupField TutorialGroup = new TutorialGroupField("TutorialGroup");
			public static ChangeLogField ChangeLog = new ChangeLogField("ChangeLog");
			public static AdvancedField Advanced = new AdvancedField("Advanced");
			public static ToDoListField ToDoList = new ToDoListField("ToDoList");
			public static NotificationsField Notifications = new NotificationsField("Notifications");
			public static HelpField Help = new HelpField("Help");
			public static ReportSubscriptionsField ReportSubscriptions = new ReportSubscriptionsField("ReportSubscriptions");
			public static NotificationTemplatesField NotificationTemplates = new NotificationTemplatesField("NotificationTemplates");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			/// <summary>
			/// The name strings here must match the keys in the property accessors and the schema's
			/// field names, because IsPresent compares against the schema field names that
			/// ImportData recorded.
			/// </summary>
			public static IDField ID = new IDField("ID");
		}
	}
}
