/*
 * Wraps an XmlInfoSet record for one schema element in typed properties, each mapping a null or
 * DBNull value to a default on read and, on write, storing the value and calling ChangedField.
 * ChangedField marks the record Updated and records the field name in a hashtable kept inside the
 * same storage under a reserved key. GetChanges later copies only those recorded fields into a new
 * instance flagged ChangesOnly. ImportData either copies a source into a fresh XmlInfoSet or
 * adopts the source object itself, and notes which schema fields arrived so IsPresent can report
 * them. Nested types supply field-name tokens, equality predicate text and query field lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using BribeNia.DbFramework;

namespace BribeNia.DbFramework.Schema
{
#region ApplicationAdvanced
/// <summary>
/// The namespace string in this attribute is repeated as a separate literal in the repository
/// constructor, GetCType and GetFieldDef, so changing it here does not change those schema lookups.
/// </summary>
[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvanced")]
public class ApplicationAdvanced : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationAdvanced
{
    // Define any query anchors in a single location for easier maintenance
    private const string ChangedFieldsID = "___ChangedFields";

	/// <summary>
	/// Set to true only on the delta instances built by GetChanges; nothing in this class reads it
	/// back.
	/// </summary>
	public bool ChangesOnly;
	/// <summary>
	/// Assigned only by the repository constructor; instances built any other way leave it null.
	/// </summary>
	private IQueryEngineHost host;
    /// <summary>
    /// Keys are field names and values are always true; filled only by ImportData from fields that
    /// were non-null in the imported source. Property setters do not add to it, so a field written
    /// through a setter but never imported still reports false from IsPresent. Entries are never
    /// removed, so a second import adds to those from the first.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
    #region Constructors

     /// <summary>
     /// Resolves the schema through the repository's host, using the same literal namespace that
     /// GetCType uses.
     /// </summary>
     public ApplicationAdvanced(IApplicationRepository app)        
     {
         // Storage must exist before the next steps, because the Schema and SchemaElementName
         // setters write straight into storage.
         storage = new XmlInfoSet();
        host= app.Host;
         Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         SchemaElementName = "ApplicationAdvanced";
         App = app;
    }

     /// <summary>
     /// GetChanges uses this overload; it sets neither App nor host, and uses the complex type only
     /// for its Name.
     /// </summary>
     public ApplicationAdvanced(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
         storage = new XmlInfoSet();
         Schema = schema;
         SchemaElementName = ctype.Name;
    }	
	
    /// <summary>
    /// Unlike the other constructors, this one does not create an XmlInfoSet itself.
    /// </summary>
    public ApplicationAdvanced(): base() {}

    /// <summary>
    /// Defaults to copying, so the new instance gets its own XmlInfoSet rather than sharing the
    /// source's.
    /// </summary>
    public ApplicationAdvanced(IDataSource source) : this(source,true) { }

    public ApplicationAdvanced(IDataSource source, bool copy)         
    {           
        // This placeholder exists so the copy branch of ImportData can read Schema and
        // SchemaElementName from storage; ImportData replaces it in both branches.
        storage = new XmlInfoSet();
        ImportData(source,copy);
        // Both casts use 'as', so a source that does not implement IProvidesSchema fails here with
        // a NullReferenceException after the import has already run.
        Schema = (source as IProvidesSchema).Schema;
        SchemaElementName = (source as IProvidesSchema).SchemaElementName;
    }    

    #endregion

    // Return just a delta of fields contained
    public ApplicationAdvanced GetChanges()
    {
        // Starts from an empty instance with the same schema and element name; the fields are
        // filled in below.
        ApplicationAdvanced itemChanges = new ApplicationAdvanced(Schema, Schema.FindElement(this.SchemaElementName));
        itemChanges.ChangesOnly = true;
        // A record that was never changed returns the empty delta without looking for the
        // changed-fields table.
        if (ChangeStatus == ChangeStatus.NoChange)
            return itemChanges;
        // Status can be Updated without a table when ChangeStatus was assigned directly; that case
        // also returns an empty delta.
        if (storage.Contains(ChangedFieldsID))
        {
            // Only the keys of this table matter; ChangedField sets every value to true.
            Hashtable hash = storage[ChangedFieldsID] as Hashtable;
            foreach (string key in hash.Keys)
            {
                // Writes straight into the delta's storage rather than through the setters, so the
                // delta gets neither a ChangeStatus nor its own changed-fields table. Example:
                // after setting XmlActions = true and OverrideWidth = 800, the table holds those
                // two keys and the delta's storage holds just those two values.
                itemChanges.storage[key] = storage[key];
            }
            return itemChanges;
        }
        return itemChanges;
    }

    /// <summary>
    /// Kept inside storage under a reserved key, so the status travels with the XmlInfoSet and is
    /// replaced whenever ImportData swaps storage.
    /// </summary>
    public ChangeStatus ChangeStatus
    {
        get
        {
            // A missing key reads as NoChange, which is how GetChanges detects an untouched
            // record.
            if (!storage.Contains("___ChangeStatus"))
                return ChangeStatus.NoChange;
            return (ChangeStatus) storage["___ChangeStatus"];
        }
        set
        {
            // Assigning the status does not call ChangedField, so it never appears in the
            // changed-fields table.
            storage["___ChangeStatus"] = value;
        }
    }

    /// <summary>
    /// The interface export goes to the base implementation; the HomePageLinks and SystemEvents
    /// setters rely on this interface to get storable data from a sequence.
    /// </summary>
    IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }

    /// <summary>
    /// The BaseField converts implicitly to its field name, so this gives the same answer as the
    /// string overload.
    /// </summary>
    public bool IsPresent(BaseField field) { return IsPresent((string)field); }

    public bool IsPresent(string fieldName)
    {
        return initializedFields.Contains(fieldName);
    }

    /// <summary>
    /// Looks the schema up again on every call; nothing is cached.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvanced");
    }
    
    /// <summary>
    /// Returns whatever FindField gives for the name; this method adds no check of its own.
    /// </summary>
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvanced").FindField(fieldName);
       }

    public override void ImportData(IDataSource data, bool copyData)
    {
		// Any source that is not an IDataSourceNode is rejected before storage or
		// initializedFields change.
		if(!(data is IDataSourceNode))
			throw new InvalidCastException();
        if(copyData)
        {
		    // This local shadows the storage field; the field is only replaced at the end of the
		    // branch, after the import has finished.
		    XmlInfoSet storage=new XmlInfoSet();
            // Reads the schema from the current storage, so the instance must already hold a
            // schema before a copying import.
            storage.Schema = (Schema);
            storage.SchemaElementName = this.SchemaElementName;
            // The reserved changed-fields key is handed to the import along with the source node.
            storage.ImportData(data as IDataSourceNode, ChangedFieldsID);
            this.storage = storage;
		}
		else
        {
		    // Adopts the caller's object: later setters write into it directly, and a source that
		    // is not an XmlInfoSet throws InvalidCastException here.
		    this.storage = (XmlInfoSet)data;
        }
        // Pre-initialize those fields that came over in the import
        ZenriNex.Schema.ComplexType ctype = (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName);
        foreach (ZenriNex.Schema.ElementField f in ctype.Fields.Values)
        {
            // Only fields whose child data is non-null are marked, so a field absent from the
            // source keeps IsPresent false.
            if (data.GetChildData(f.Name) != null)
            {
                initializedFields[f.Name] = true;
            }
        }
    }

    /// <summary>
    /// Both properties live on storage, so replacing storage in ImportData also replaces the schema
    /// they report.
    /// </summary>
    public override ZenriNex.Schema Schema
    { get { return storage.Schema; } set { storage.Schema = value; } }
    public override string SchemaElementName
    { get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

    // Tracks changes made to the structure
    public override void ChangedField(string fieldName)
    {
        // Every call sets Updated, even when the stored value did not actually change.
        ChangeStatus = ChangeStatus.Updated;
        // The table is created on the first change; a null or DBNull entry counts as missing.
        if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            storage[ChangedFieldsID] = new Hashtable();
        Hashtable hash = storage[ChangedFieldsID] as Hashtable;
        // Because the key is the field name, setting the same field several times still leaves one
        // entry. Example: setting OverrideWidth twice and XmlActions once yields two keys.
        hash[fieldName] = true;
    }
        
	/// <summary>
	/// Builds a new services object from the repository's host on every call; the host field is not
	/// used.
	/// </summary>
	public ApplicationAdvancedTypeServices Services(IApplicationRepository app)
	{
		return new ApplicationAdvancedTypeServices(app.Host);	
	}


    /// <summary>
    /// Missing or DBNull reads as false; the unboxing cast throws InvalidCastException if anything
    /// other than a bool is stored under the key. Like every setter below, the setter stores the
    /// value first and then records the field through ChangedField.
    /// </summary>
    public bool XmlActions
    {
        get { object data = storage["XmlActions"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["XmlActions"]=value; ChangedField("XmlActions"); }
    }
    public bool SpreadsheetActions
    {
        get { object data = storage["SpreadsheetActions"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["SpreadsheetActions"]=value; ChangedField("SpreadsheetActions"); }
    }
    /// <summary>
    /// Reads as null when missing rather than as an empty FileData.
    /// </summary>
    public ZenriNex.FileData FavIconFile
    {
        get { object data = storage["FavIconFile"]; if (data == null || data == DBNull.Value) return null; return (ZenriNex.FileData)data; }
            set { storage["FavIconFile"]=value; ChangedField("FavIconFile"); }
    }
    /// <summary>
    /// String fields read as an empty string when missing, so callers cannot tell a missing value
    /// from one set to "".
    /// </summary>
    public string CasualUserEditMessage
    {
        get { object data = storage["CasualUserEditMessage"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["CasualUserEditMessage"]=value; ChangedField("CasualUserEditMessage"); }
    }
    public bool AllowSelfUpgrade
    {
        get { object data = storage["AllowSelfUpgrade"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["AllowSelfUpgrade"]=value; ChangedField("AllowSelfUpgrade"); }
    }
    public bool DisallowPasswordChange
    {
        get { object data = storage["DisallowPasswordChange"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["DisallowPasswordChange"]=value; ChangedField("DisallowPasswordChange"); }
    }
    public string AppLinks
    {
        get { object data = storage["AppLinks"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["AppLinks"]=value; ChangedField("AppLinks"); }
    }
    /// <summary>
    /// Each read builds a new wrapper around the stored data, passing false as its copy argument.
    /// </summary>
    public ApplicationAdvancedHomePageLinksSequence HomePageLinks
    {
        get { object data = storage["HomePageLinks"]; if (data == null || data == DBNull.Value) return null; return new ApplicationAdvancedHomePageLinksSequence(data as IDataSource, false); }
            // A null value is stored as null and reads back as null; a non-null value must
            // implement ISupportsSaxda or the cast throws InvalidCastException.
            set { storage["HomePageLinks"]=(value == null ? (object) null : ((ISupportsSaxda) value).ExportData()); ChangedField("HomePageLinks"); }
    }
    /// <summary>
    /// Missing reads as 0. The unboxing cast needs a boxed int exactly, so a stored long or double
    /// would throw InvalidCastException.
    /// </summary>
    public int OverrideWidth
    {
        get { object data = storage["OverrideWidth"]; if (data == null || data == DBNull.Value) return 0; return (int)data; }
            set { storage["OverrideWidth"]=value; ChangedField("OverrideWidth"); }
    }
    /// <summary>
    /// Unboxing needs a boxed double exactly; a boxed int stored under this key would throw
    /// InvalidCastException rather than convert.
    /// </summary>
    public double DefaultFontSize
    {
        get { object data = storage["DefaultFontSize"]; if (data == null || data == DBNull.Value) return 0; return (double)data; }
            set { storage["DefaultFontSize"]=value; ChangedField("DefaultFontSize"); }
    }
    public int FormHorizFields
    {
        get { object data = storage["FormHorizFields"]; if (data == null || data == DBNull.Value) return 0; return (int)data; }
            set { storage["FormHorizFields"]=value; ChangedField("FormHorizFields"); }
    }
    public string OverrideBannerColor
    {
        get { object data = storage["OverrideBannerColor"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["OverrideBannerColor"]=value; ChangedField("OverrideBannerColor"); }
    }
    public ApplicationsAdvancedBannerContent_DD BannerContent
    {
        // The value is stored as text and parsed back on each read; a missing value gives None,
        // and text that Enum.Parse cannot match throws ArgumentException. Example: setting None
        // stores "None", which parses back to None.
        get { object data = storage["BannerContent"]; if (data == null || data == DBNull.Value) return ApplicationsAdvancedBannerContent_DD.None; return (ApplicationsAdvancedBannerContent_DD) Enum.Parse(typeof(ApplicationsAdvancedBannerContent_DD), data.ToString()); }
            // Stores the member name from ToString rather than the enum value itself, which is why
            // the getter parses.
            set { storage["BannerContent"]=value.ToString(); ChangedField("BannerContent"); }
    }
    public ApplicationAdvancedSystemEventsSequence SystemEvents
    {
        // Works like HomePageLinks: each read builds a new wrapper with false as its copy
        // argument, and the setter stores either null or the exported data.
        get { object data = storage["SystemEvents"]; if (data == null || data == DBNull.Value) return null; return new ApplicationAdvancedSystemEventsSequence(data as IDataSource, false); }
            set { storage["SystemEvents"]=(value == null ? (object) null : ((ISupportsSaxda) value).ExportData()); ChangedField("SystemEvents"); }
    }
    public string FooterDisplay
    {
        get { object data = storage["FooterDisplay"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["FooterDisplay"]=value; ChangedField("FooterDisplay"); }
    }
    public string FooterEdit
    {
        get { object data = storage["FooterEdit"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["FooterEdit"]=value; ChangedField("FooterEdit"); }
    }
    public int SessionTimeoutDays
    {
        // Days, hours and minutes are three independent fields, each reading 0 when missing; this
        // class never combines them into one span.
        get { object data = storage["SessionTimeoutDays"]; if (data == null || data == DBNull.Value) return 0; return (int)data; }
            set { storage["SessionTimeoutDays"]=value; ChangedField("SessionTimeoutDays"); }
    }
    public int SessionTimeoutHours
    {
        get { object data = storage["SessionTimeoutHours"]; if (data == null || data == DBNull.Value) return 0; return (int)data; }
            set { storage["SessionTimeoutHours"]=value; ChangedField("SessionTimeoutHours"); }
    }
    public int SessionTimeoutMinutes
    {
        get { object data = storage["SessionTimeoutMinutes"]; if (data == null || data == DBNull.Value) return 0; return (int)data; }
            set { storage["SessionTimeoutMinutes"]=value; ChangedField("SessionTimeoutMinutes"); }
    }
    public double InactivityTimeoutMinutes
    {
        // Unlike SessionTimeoutMinutes, this is a double, so the stored value must be a boxed
        // double.
        get { object data = storage["InactivityTimeoutMinutes"]; if (data == null || data == DBNull.Value) return 0; return (double)data; }
            set { storage["InactivityTimeoutMinutes"]=value; ChangedField("InactivityTimeoutMinutes"); }
    }
    public bool ShowGotoLinks
    {
        get { object data = storage["ShowGotoLinks"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["ShowGotoLinks"]=value; ChangedField("ShowGotoLinks"); }
    }
    public bool WebModeNonAdminDataView
    {
        get { object data = storage["WebModeNonAdminDataView"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["WebModeNonAdminDataView"]=value; ChangedField("WebModeNonAdminDataView"); }
    }
    public bool SingleSessionPerUser
    {
        get { object data = storage["SingleSessionPerUser"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["SingleSessionPerUser"]=value; ChangedField("SingleSessionPerUser"); }
    }
    public string AssignmentVisibilityRole
    {
        get { object data = storage["AssignmentVisibilityRole"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["AssignmentVisibilityRole"]=value; ChangedField("AssignmentVisibilityRole"); }
    }
    public string DelegateRole
    {
        get { object data = storage["DelegateRole"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["DelegateRole"]=value; ChangedField("DelegateRole"); }
    }
    public string LoginPageText
    {
        get { object data = storage["LoginPageText"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["LoginPageText"]=value; ChangedField("LoginPageText"); }
    }
    public bool DisableExternalRedirects
    {
        get { object data = storage["DisableExternalRedirects"]; if (data == null || data == DBNull.Value) return false; return (bool)data; }
            set { storage["DisableExternalRedirects"]=value; ChangedField("DisableExternalRedirects"); }
    }
    public string _CreatedBy
    {
        get { object data = storage["_CreatedBy"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["_CreatedBy"]=value; ChangedField("_CreatedBy"); }
    }
    public DateTime _CreatedDate
    {
        // A missing date reads as Utility.NullDate, not as default(DateTime), so compare against
        // that value when testing for no date.
        get { object data = storage["_CreatedDate"]; if (data == null || data == DBNull.Value) return Utility.NullDate; return (DateTime)data; }
            set { storage["_CreatedDate"]=value; ChangedField("_CreatedDate"); }
    }
    public string _ModifiedBy
    {
        get { object data = storage["_ModifiedBy"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            set { storage["_ModifiedBy"]=value; ChangedField("_ModifiedBy"); }
    }
    public DateTime _ModifiedDate
    {
        get { object data = storage["_ModifiedDate"]; if (data == null || data == DBNull.Value) return Utility.NullDate; return (DateTime)data; }
            set { storage["_ModifiedDate"]=value; ChangedField("_ModifiedDate"); }
    }
    public string ID
    {
        get { object data = storage["ID"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
            // Setting ID goes through ChangedField like any other field, so it is included in
            // GetChanges.
            set { storage["ID"]=value; ChangedField("ID"); }
    }
    #region ISupportsSaxda Members

    /// <summary>
    /// The interface import calls the base one-argument overload, not the two-argument override
    /// above.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data){ base.ImportData(data); }

    #endregion

    #region QueryRequest
/// <summary>
///  The QueryRequest object is used to create predicate filters and to
///  request custom data during query processing
/// </summary>
[CeliumGenerated]
 public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
{
	/// <summary>
	/// Copies the current array into a list, appends one reference and writes back a new array, so
	/// each call grows Fields by one. Null Fields starts from empty, and nothing stops the same
	/// field from being added twice. Example: two existing entries plus one call gives an array of
	/// three.
	/// </summary>
	public void AddField(BaseField field, AggregateType aggType)
	{
		List<FieldReference> list = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
		FieldReference fRef = new FieldReference(field);
		fRef.AggregateType = aggType;
		list.Add(fRef);
		Fields = list.ToArray();
	}
}
#endregion
/// <summary>
/// Holds one field name; the derived classes below give each field its own type while carrying only
/// that name.
/// </summary>
[CeliumGenerated]
public class BaseField
{
    private string field;

    public BaseField(string field)
    {
        this.field = field;
    }
    /// <summary>
    /// A null BaseField throws NullReferenceException here, because the conversion reads the name
    /// directly.
    /// </summary>
    public static implicit operator string(BaseField bf)
    {
        return bf.field;
    }
}
#region Fields for display
    /// <summary>
    /// Each class here only passes its name to BaseField; the matching static instances are created
    /// in Fields below.
    /// </summary>
    [CeliumGenerated]
    public class XmlActionsField : BaseField
    { public XmlActionsField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SpreadsheetActionsField : BaseField
    { public SpreadsheetActionsField(string a) : base(a) { }}
    [CeliumGenerated]
    public class FavIconFileField : BaseField
    { public FavIconFileField(string a) : base(a) { }}
    [CeliumGenerated]
    public class CasualUserEditMessageField : BaseField
    { public CasualUserEditMessageField(string a) : base(a) { }}
    [CeliumGenerated]
    public class AllowSelfUpgradeField : BaseField
    { public AllowSelfUpgradeField(string a) : base(a) { }}
    [CeliumGenerated]
    public class DisallowPasswordChangeField : BaseField
    { public DisallowPasswordChangeField(string a) : base(a) { }}
    [CeliumGenerated]
    public class AppLinksField : BaseField
    { public AppLinksField(string a) : base(a) { }}
    [CeliumGenerated]
    public class HomePageLinksField : BaseField
    { public HomePageLinksField(string a) : base(a) { }}
    [CeliumGenerated]
    public class OverrideWidthField : BaseField
    { public OverrideWidthField(string a) : base(a) { }}
    [CeliumGenerated]
    public class DefaultFontSizeField : BaseField
    { public DefaultFontSizeField(string a) : base(a) { }}
    [CeliumGenerated]
    public class FormHorizFieldsField : BaseField
    { public FormHorizFieldsField(string a) : base(a) { }}
    [CeliumGenerated]
    public class OverrideBannerColorField : BaseField
    { public OverrideBannerColorField(string a) : base(a) { }}
    [CeliumGenerated]
    public class BannerContentField : BaseField
    { public BannerContentField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SystemEventsField : BaseField
    { public SystemEventsField(string a) : base(a) { }}
    [CeliumGenerated]
    public class FooterDisplayField : BaseField
    { public FooterDisplayField(string a) : base(a) { }}
    [CeliumGenerated]
    public class FooterEditField : BaseField
    { public FooterEditField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SessionTimeoutDaysField : BaseField
    { public SessionTimeoutDaysField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SessionTimeoutHoursField : BaseField
    { public SessionTimeoutHoursField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SessionTimeoutMinutesField : BaseField
    { public SessionTimeoutMinutesField(string a) : base(a) { }}
    [CeliumGenerated]
    public class InactivityTimeoutMinutesField : BaseField
    { public InactivityTimeoutMinutesField(string a) : base(a) { }}
    [CeliumGenerated]
    public class ShowGotoLinksField : BaseField
    { public ShowGotoLinksField(string a) : base(a) { }}
    [CeliumGenerated]
    public class WebModeNonAdminDataViewField : BaseField
    { public WebModeNonAdminDataViewField(string a) : base(a) { }}
    [CeliumGenerated]
    public class SingleSessionPerUserField : BaseField
    { public SingleSessionPerUserField(string a) : base(a) { }}
    [CeliumGenerated]
    public class AssignmentVisibilityRoleField : BaseField
    { public AssignmentVisibilityRoleField(string a) : base(a) { }}
    [CeliumGenerated]
    public class DelegateRoleField : BaseField
    { public DelegateRoleField(string a) : base(a) { }}
    [CeliumGenerated]
    public class LoginPageTextField : BaseField
    { public LoginPageTextField(string a) : base(a) { }}
    [CeliumGenerated]
    public class DisableExternalRedirectsField : BaseField
    { public DisableExternalRedirectsField(string a) : base(a) { }}
    [CeliumGenerated]
    public class _CreatedByField : BaseField
    { public _CreatedByField(string a) : base(a) { }}
    [CeliumGenerated]
    public class _CreatedDateField : BaseField
    { public _CreatedDateField(string a) : base(a) { }}
    [CeliumGenerated]
    public class _ModifiedByField : BaseField
    { public _ModifiedByField(string a) : base(a) { }}
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField
    { public _ModifiedDateField(string a) : base(a) { }}
    /// <summary>
    /// The name passed in must match a storage key such as "ID" for IsPresent or query use to find
    /// the field.
    /// </summary>
    [CeliumGenerated]
    public class IDField : BaseField
    { public IDField(string a) : base(a) { }}
    #endregion

    #region Predicate Support
    /// <summary>
    /// Text holds the whole condition as one string, built by the helpers in Pred.
    /// </summary>
    [CeliumGenerated]
    public class Predicate
    {
        public string Text;
    }

    /// <summary>
    /// Each helper writes "Name =" followed by the value's ToString. String and DateTime values are
    /// wrapped in double quotes; bool, int, double and FileData values are not. Embedded quotes are
    /// not escaped. Example: OverrideWidth(800) gives OverrideWidth =800, and ID("a1") gives ID
    /// ="a1". HomePageLinks and SystemEvents have no helper.
    /// </summary>
    [CeliumGenerated]
    public class Pred
    {
        /// <summary>
        /// bool.ToString gives True or False with a capital first letter, so the text reads
        /// XmlActions =True.
        /// </summary>
        public static Predicate XmlActions(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "XmlActions =" + quote + val.ToString() + quote; return p; }
        public static Predicate SpreadsheetActions(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "SpreadsheetActions =" + quote + val.ToString() + quote; return p; }
        /// <summary>
        /// Depends on FileData.ToString for the text; a null value throws NullReferenceException.
        /// </summary>
        public static Predicate FavIconFile(FileData val) { string quote = "";           Predicate p = new Predicate(); p.Text = "FavIconFile =" + quote + val.ToString() + quote; return p; }
        /// <summary>
        /// A null string throws NullReferenceException at val.ToString(), because no null check
        /// comes first.
        /// </summary>
        public static Predicate CasualUserEditMessage(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "CasualUserEditMessage =" + quote + val.ToString() + quote; return p; }
        public static Predicate AllowSelfUpgrade(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "AllowSelfUpgrade =" + quote + val.ToString() + quote; return p; }
        public static Predicate DisallowPasswordChange(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "DisallowPasswordChange =" + quote + val.ToString() + quote; return p; }
        public static Predicate AppLinks(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "AppLinks =" + quote + val.ToString() + quote; return p; }
        public static Predicate OverrideWidth(int val) { string quote = "";           Predicate p = new Predicate(); p.Text = "OverrideWidth =" + quote + val.ToString() + quote; return p; }
        /// <summary>
        /// double.ToString uses the current culture, so the decimal separator in the text can
        /// differ between machines.
        /// </summary>
        public static Predicate DefaultFontSize(double val) { string quote = "";           Predicate p = new Predicate(); p.Text = "DefaultFontSize =" + quote + val.ToString() + quote; return p; }
        public static Predicate FormHorizFields(int val) { string quote = "";           Predicate p = new Predicate(); p.Text = "FormHorizFields =" + quote + val.ToString() + quote; return p; }
        public static Predicate OverrideBannerColor(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "OverrideBannerColor =" + quote + val.ToString() + quote; return p; }
        /// <summary>
        /// Takes a string, not the enum, so the caller supplies the member name as the setter would
        /// store it.
        /// </summary>
        public static Predicate BannerContent(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "BannerContent =" + quote + val.ToString() + quote; return p; }
        public static Predicate FooterDisplay(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "FooterDisplay =" + quote + val.ToString() + quote; return p; }
        public static Predicate FooterEdit(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "FooterEdit =" + quote + val.ToString() + quote; return p; }
        public static Predicate SessionTimeoutDays(int val) { string quote = "";           Predicate p = new Predicate(); p.Text = "SessionTimeoutDays =" + quote + val.ToString() + quote; return p; }
        public static Predicate SessionTimeoutHours(int val) { string quote = "";           Predicate p = new Predicate(); p.Text = "SessionTimeoutHours =" + quote + val.ToString() + quote; return p; }
        public static Predicate SessionTimeoutMinutes(int val) { string quote = "";           Predicate p = new Predicate(); p.Text = "SessionTimeoutMinutes =" + quote + val.ToString() + quote; return p; }
        public static Predicate InactivityTimeoutMinutes(double val) { string quote = "";           Predicate p = new Predicate(); p.Text = "InactivityTimeoutMinutes =" + quote + val.ToString() + quote; return p; }
        public static Predicate ShowGotoLinks(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "ShowGotoLinks =" + quote + val.ToString() + quote; return p; }
        public static Predicate WebModeNonAdminDataView(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "WebModeNonAdminDataView =" + quote + val.ToString() + quote; return p; }
        public static Predicate SingleSessionPerUser(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "SingleSessionPerUser =" + quote + val.ToString() + quote; return p; }
        public static Predicate AssignmentVisibilityRole(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "AssignmentVisibilityRole =" + quote + val.ToString() + quote; return p; }
        public static Predicate DelegateRole(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "DelegateRole =" + quote + val.ToString() + quote; return p; }
        public static Predicate LoginPageText(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "LoginPageText =" + quote + val.ToString() + quote; return p; }
        public static Predicate DisableExternalRedirects(bool val) { string quote = "";           Predicate p = new Predicate(); p.Text = "DisableExternalRedirects =" + quote + val.ToString() + quote; return p; }
        public static Predicate _CreatedBy(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "_CreatedBy =" + quote + val.ToString() + quote; return p; }
        /// <summary>
        /// DateTime.ToString uses the current culture's format, so the quoted text depends on the
        /// machine's settings.
        /// </summary>
        public static Predicate _CreatedDate(DateTime val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "_CreatedDate =" + quote + val.ToString() + quote; return p; }
        public static Predicate _ModifiedBy(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "_ModifiedBy =" + quote + val.ToString() + quote; return p; }
        public static Predicate _ModifiedDate(DateTime val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "_ModifiedDate =" + quote + val.ToString() + quote; return p; }
        public static Predicate ID(string val) { string quote = "\"";           Predicate p = new Predicate(); p.Text = "ID =" + quote + val.ToString() + quote; return p; }
    }
    #endregion

    #region Call interface
    /// <summary>
    /// One shared static instance per property, each named exactly as its storage key; pass these
    /// to IsPresent or QueryRequest.AddField.
    /// </summary>
    [CeliumGenerated]
    public class Fields
    {
        public static XmlActionsField XmlActions = new XmlActionsField("XmlActions");
        public static SpreadsheetActionsField SpreadsheetActions = new SpreadsheetActionsField("SpreadsheetActions");
        public static FavIconFileField FavIconFile = new FavIconFileField("FavIconFile");
        public static CasualUserEditMessageField CasualUserEditMessage = new CasualUserEditMessageField("CasualUserEditMessage");
        public static AllowSelfUpgradeField AllowSelfUpgrade = new AllowSelfUpgradeField("AllowSelfUpgrade");
        public static DisallowPasswordChangeField DisallowPasswordChange = new DisallowPasswordChangeField("DisallowPasswordChange");
        public static AppLinksField AppLinks = new AppLinksField("AppLinks");
        public static HomePageLinksField HomePageLinks = new HomePageLinksField("HomePageLinks");
        public static OverrideWidthField OverrideWidth = new OverrideWidthField("OverrideWidth");
        public static DefaultFontSizeField DefaultFontSize = new DefaultFontSizeField("DefaultFontSize");
        public static FormHorizFieldsField FormHorizFields = new FormHorizFieldsField("FormHorizFields");
        public static OverrideBannerColorField OverrideBannerColor = new OverrideBannerColorField("OverrideBannerColor");
        public static BannerContentField BannerContent = new BannerContentField("BannerContent");
        public static SystemEventsField SystemEvents = new SystemEventsField("SystemEvents");
        public static FooterDisplayField FooterDisplay = new FooterDisplayField("FooterDisplay");
        public static FooterEditField FooterEdit = new FooterEditField("FooterEdit");
        public static SessionTimeoutDaysField SessionTimeoutDays = new SessionTimeoutDaysField("SessionTimeoutDays");
        public static SessionTimeoutHoursField SessionTimeoutHours = new SessionTimeoutHoursField("SessionTimeoutHours");
        public static SessionTimeoutMinutesField SessionTimeoutMinutes = new SessionTimeoutMinutesField("SessionTimeoutMinutes");
        public static InactivityTimeoutMinutesField InactivityTimeoutMinutes = new InactivityTimeoutMinutesField("InactivityTimeoutMinutes");
        public static ShowGotoLinksField ShowGotoLinks = new ShowGotoLinksField("ShowGotoLinks");
        public static WebModeNonAdminDataViewField WebModeNonAdminDataView = new WebModeNonAdminDataViewField("WebModeNonAdminDataView");
        public static SingleSessionPerUserField SingleSessionPerUser = new SingleSessionPerUserField("SingleSessionPerUser");
        public static AssignmentVisibilityRoleField AssignmentVisibilityRole = new AssignmentVisibilityRoleField("AssignmentVisibilityRole");
        public static DelegateRoleField DelegateRole = new DelegateRoleField("DelegateRole");
        public static LoginPageTextField LoginPageText = new LoginPageTextField("LoginPageText");
        public static DisableExternalRedirectsField DisableExternalRedirects = new DisableExternalRedirectsField("DisableExternalRedirects");
        public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
        public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
        public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
        public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
        /// <summary>
        /// Its name matches the ID property's storage key and the ID predicate's text.
        /// </summary>
        public static IDField ID = new IDField("ID");
    }
    #endregion
}
#endregion
}
