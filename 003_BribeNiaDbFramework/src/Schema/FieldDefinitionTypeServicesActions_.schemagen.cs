/*
 * Supplies the storage, change tracking and query helpers behind the typed properties of
 * FieldDefinitionTypeServicesActions. Every value sits in one XmlInfoSet, which also holds the
 * schema, element name, change status and the table of changed field names, so swapping storage in
 * ImportData swaps all of them together. Property setters call ChangedField, and GetChanges reads
 * the resulting table to build a second instance holding only the edited fields. ImportData
 * records which schema fields the source actually had, for IsPresent. The nested classes name each
 * field as a typed object and build text predicates and query field lists from those names.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Radeo.Utilities;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;
	using System.Linq;
	
	
	/// <summary>
	/// Provides strongly typed data access for accessing 'FieldDefinitionTypeServicesActions' data. 
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionTypeServicesActions")]
	public partial class FieldDefinitionTypeServicesActions : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionTypeServicesActions {
		/// <summary>
		/// This is the storage key under which ChangedField keeps a Hashtable of edited field
		/// names. It shares the key space with field values, so no schema field may use this name.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// Set to true only on the instances GetChanges returns; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Assigned only by the IApplicationRepository constructor, and used there to find the
		/// schema.
		/// </summary>
		private IQueryEngineHost host;
		
		/// <summary>
		/// Holds the names of schema fields found in imported data, and IsPresent reads it.
		/// Property setters don't add to it, so it reflects imports only.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
		/// <summary>
		/// Storage is created before Schema and SchemaElementName are set, because both properties
		/// write through to storage.
		/// </summary>
		public FieldDefinitionTypeServicesActions(IApplicationRepository app) : base() {
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionTypeServicesActions";
			App = app;
		}
		
		/// <summary>
		/// Builds an empty record for an already-resolved schema and element, as GetChanges does.
		/// Host and App are not assigned here.
		/// </summary>
		public FieldDefinitionTypeServicesActions(Schema schema, Schema.ComplexType ctype) : base() {
			this.storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Assigns no storage. ImportData is the shown way to supply it before the properties are
		/// used.
		/// </summary>
		public FieldDefinitionTypeServicesActions() : base() {
		}
			
		/// <summary>
		/// Defaults to copy = true, so this record gets its own XmlInfoSet rather than using the
		/// source as its storage.
		/// </summary>
		public FieldDefinitionTypeServicesActions(IDataSource source) : this(source, true) {
		}
		
		public FieldDefinitionTypeServicesActions(IDataSource source, bool copy) {
			this.storage = new XmlInfoSet();
			// ImportData runs while storage still holds the empty XmlInfoSet, so a copy is stamped
			// with that set's schema and element name. The two lines after then overwrite them
			// from the source, through setters that write to whichever storage ImportData left.
			ImportData(source, copy);
			// The source must implement IProvidesSchema, or these casts throw
			// InvalidCastException.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		
		/// <summary>
		/// Returns a new record holding only the fields named in the changed-field table, copied by
		/// name from this storage. Example: after setting Icon and IsPrimary, the table holds those
		/// two names and the result has just those two entries. If nothing was marked changed, or
		/// the table is missing, the result is empty. The table itself and the change status aren't
		/// among the copied entries.
		/// </summary>
		public FieldDefinitionTypeServicesActions GetChanges() {
			FieldDefinitionTypeServicesActions changesOnly = new FieldDefinitionTypeServicesActions(Schema, Schema.FindElement(SchemaElementName));
			changesOnly.ChangesOnly = true;
			if(ChangeStatus != ChangeStatus.NotChanged) {
				// The status can be Changed without a table if ChangeStatus was set directly, so
				// the table's presence is checked separately.
				if(storage.Contains(ChangedFieldsID)) {
					System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
					foreach(string changedField in changedFields.Keys){
						changesOnly.storage[changedField] = storage[changedField];
					}
					return changesOnly;
				}
				else {
					return changesOnly;
				}
			}
			
			return changesOnly;
		}
		
		/// <summary>
		/// The status is kept in storage under its own key, so it moves with storage when
		/// ImportData replaces it. A missing key reads as NotChanged. ChangedField sets Changed,
		/// and only this public setter can set any other value.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if(storage.Contains("___ChangeStatus"))
					return (ChangeStatus)storage["___ChangeStatus"];
				else
					return ChangeStatus.NotChanged;
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		
		/// <summary>
		/// The nested-record setters call ExportData through this interface on their values; this
		/// forward serves the same call on this type.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() {
			return ExportData();
		}
		
		
		/// <summary>
		/// Converts through BaseField's implicit string operator, so passing Fields.Icon checks the
		/// name "Icon".
		/// </summary>
		public bool IsPresent(BaseField field){
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// True only for fields an ImportData call found data for. A field set through its property
		/// after construction still reports false unless it was imported.
		/// </summary>
		public bool IsPresent(string fieldName){
			return initializedFields.Contains(fieldName);
		}
		
		
		/// <summary>
		/// These static lookups need only the application's host, not an instance. They resolve the
		/// same schema id the IApplicationRepository constructor uses.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActions");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActions").FindField(fieldName);
		}
		
		/// <summary>
		/// Rejects any source that isn't an IDataSourceNode before touching storage.
		/// </summary>
		public override void	ImportData(IDataSource data, bool copyData) {
			if(!(data is IDataSourceNode)){
				throw new System.InvalidCastException();
			}
			
			// With copyData, a new XmlInfoSet takes this record's current schema and element name
			// and imports the node, with ChangedFieldsID passed along. Without it, the source
			// itself becomes storage, so it must be an XmlInfoSet (the cast throws otherwise) and
			// edits made here land in the source.
			if(copyData) {
				XmlInfoSet copied = new XmlInfoSet();
				copied.Schema = Schema;
				copied.SchemaElementName = SchemaElementName;
				copied.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = copied;
			} else {
				storage = (XmlInfoSet)data;
			}
			
			// Marks each field of the source's schema element that has child data. The set isn't
			// cleared first, so importing twice keeps names found by the earlier import.
			foreach(Schema.ElementField fd in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values){
				if(data.GetChildData(fd.Name) != null)
					initializedFields[fd.Name] = true;
			}
		}
		
		/// <summary>
		/// Schema and SchemaElementName both live on storage, so they follow storage when
		/// ImportData replaces it.
		/// </summary>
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
		/// Every setter ends here. The changed-field table is created lazily on the first change,
		/// and a name marked twice stays a single key, so GetChanges copies each field once.
		/// </summary>
		public override void ChangedField(string fieldName){
			ChangeStatus = ChangeStatus.Changed;
			
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null){
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Creates a new services object bound to app.Host on every call; nothing is cached.
		/// </summary>
		public FieldDefinitionTypeServicesActionsTypeServices Services(IApplicationRepository app){
			return new FieldDefinitionTypeServicesActionsTypeServices(app.Host);
		}
		
		
		
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			
			/// <summary>
			/// Hides the base AddField with a typed overload. The existing Fields array is copied
			/// into a list, one FieldReference with the given aggregate is appended, and a new
			/// array replaces the old one; a null Fields starts empty. Example: two fields become
			/// three, and adding the same field twice gives two entries.
			/// </summary>
			public new void AddField(FieldDefinitionTypeServicesActions.BaseField field, AggregateType aggType) {
				List<FieldReference> fList = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				fList.Add(fr);
				this.Fields = fList.ToArray();
				
			}
			
			
		}
		
		
		[CeliumGenerated]
		public class BaseField {
			private string field;
			
			public BaseField(string field) {
				this.field = field;
			}
			
			
			/// <summary>
			/// Returns the stored name, so field objects can be passed wherever names are expected.
			/// Converting a null BaseField throws NullReferenceException.
			/// </summary>
			public static implicit operator string(FieldDefinitionTypeServicesActions.BaseField bf) {
				return bf.field;
			}
		}
		
		/// <summary>
		/// Each field class below adds only a constructor. The separate types let query and
		/// presence calls take a specific field rather than a bare string.
		/// </summary>
		[CeliumGenerated]
		public class TitleOverrideField : FieldDefinitionTypeServicesActions.BaseField {
			public TitleOverrideField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class ActionTypeField : FieldDefinitionTypeServicesActions.BaseField {
			public ActionTypeField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class ConditionField : FieldDefinitionTypeServicesActions.BaseField {
			public ConditionField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class IconField : FieldDefinitionTypeServicesActions.BaseField {
			public IconField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class IsPrimaryField : FieldDefinitionTypeServicesActions.BaseField {
			public IsPrimaryField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class QuickAccessField : FieldDefinitionTypeServicesActions.BaseField {
			public QuickAccessField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class AutoSubmitField : FieldDefinitionTypeServicesActions.BaseField {
			public AutoSubmitField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class ShowInlineField : FieldDefinitionTypeServicesActions.BaseField {
			public ShowInlineField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class SamePageField : FieldDefinitionTypeServicesActions.BaseField {
			public SamePageField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class PluginField : FieldDefinitionTypeServicesActions.BaseField {
			public PluginField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class HandlerField : FieldDefinitionTypeServicesActions.BaseField {
			public HandlerField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class SystemHandlerIDField : FieldDefinitionTypeServicesActions.BaseField {
			public SystemHandlerIDField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class SupportsListsField : FieldDefinitionTypeServicesActions.BaseField {
			public SupportsListsField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class RunAsSystemField : FieldDefinitionTypeServicesActions.BaseField {
			public RunAsSystemField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class ScriptInputTypeField : FieldDefinitionTypeServicesActions.BaseField {
			public ScriptInputTypeField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class ScriptField : FieldDefinitionTypeServicesActions.BaseField {
			public ScriptField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class FormLayoutStyleField : FieldDefinitionTypeServicesActions.BaseField {
			public FormLayoutStyleField(string a) : base(a) {
			}
			
		}
		
		/// <summary>
		/// Nested-record fields such as ScriptNestedType have field objects here but no Pred
		/// method.
		/// </summary>
		[CeliumGenerated]
		public class ScriptNestedTypeField : FieldDefinitionTypeServicesActions.BaseField {
			public ScriptNestedTypeField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class HelpPagesField : FieldDefinitionTypeServicesActions.BaseField {
			public HelpPagesField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class PrepareScriptField : FieldDefinitionTypeServicesActions.BaseField {
			public PrepareScriptField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class InlineScriptField : FieldDefinitionTypeServicesActions.BaseField {
			public InlineScriptField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class RequiredRolesField : FieldDefinitionTypeServicesActions.BaseField {
			public RequiredRolesField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class RequiredModulesField : FieldDefinitionTypeServicesActions.BaseField {
			public RequiredModulesField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class _CreatedByField : FieldDefinitionTypeServicesActions.BaseField {
			public _CreatedByField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class _CreatedDateField : FieldDefinitionTypeServicesActions.BaseField {
			public _CreatedDateField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class _ModifiedByField : FieldDefinitionTypeServicesActions.BaseField {
			public _ModifiedByField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class _ModifiedDateField : FieldDefinitionTypeServicesActions.BaseField {
			public _ModifiedDateField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class IDField : FieldDefinitionTypeServicesActions.BaseField {
			public IDField(string a) : base(a) {
			}
			
		}
		
		[CeliumGenerated]
		public class Predicate {
			/// <summary>
			/// Holds the finished predicate expression, field name first, as built by Pred.
			/// </summary>
			public string Text;
		}
		
		/// <summary>
		/// Contains the methods for creating predicates for this type.
		/// </summary>
		[CeliumGenerated]
		public class Pred {
			/// <summary>
			/// String predicates wrap the value in double quotes: Pred.TitleOverride("x").Text is
			/// TitleOverride ="x". A null val throws NullReferenceException at val.ToString().
			/// </summary>
			public static Predicate TitleOverride(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "TitleOverride ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate ActionType(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "ActionType ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate Condition(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "Condition ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate Icon(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "Icon ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate IsPrimary(bool val) {
				// Bool predicates use an empty quote, so the value is unquoted and written by
				// bool.ToString: Pred.IsPrimary(true).Text is IsPrimary =True.
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "IsPrimary ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate QuickAccess(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "QuickAccess ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate AutoSubmit(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "AutoSubmit ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate ShowInline(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "ShowInline ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate SamePage(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "SamePage ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate Plugin(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "Plugin ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate Handler(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "Handler ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate SystemHandlerID(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "SystemHandlerID ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate SupportsLists(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "SupportsLists ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate RunAsSystem(bool val) {
				string q="";
				
				Predicate p = new Predicate();
				p.Text = "RunAsSystem ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate ScriptInputType(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "ScriptInputType ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate Script(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "Script ="+q+val.ToString()+q;
				return p;
				
				
			}

			/// <summary>
			/// Takes the member name as a string, matching the text the property stores, rather
			/// than the enum itself. ActionType works the same way.
			/// </summary>
			public static Predicate FormLayoutStyle(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "FormLayoutStyle ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate _CreatedBy(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "_CreatedBy ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate _CreatedDate(System.DateTime val) {
				// Dates are quoted and formatted by DateTime.ToString(), which follows the current
				// culture, so the predicate text depends on the running thread's culture settings.
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "_CreatedDate ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate _ModifiedBy(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy ="+q+val.ToString()+q;
				return p;
				
				
			}

			public static Predicate _ModifiedDate(System.DateTime val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate ="+q+val.ToString()+q;
				return p;
				
				
			}

			/// <summary>
			/// Follows the string pattern: Pred.ID("a1").Text is ID ="a1".
			/// </summary>
			public static Predicate ID(string val) {
				string q="\"";
				
				Predicate p = new Predicate();
				p.Text = "ID ="+q+val.ToString()+q;
				return p;
				
				
			}

		}
		
		/// <summary>
		/// Contains all the fields, sorted in schema order, available in this
		/// type.
		/// </summary>
		[CeliumGenerated]
		public class Fields {
            /// <summary>
            /// Shared field objects in schema order, one per typed property. Each carries the same
            /// name the property uses as its storage key, for use with IsPresent or
            /// QueryRequest.AddField.
            /// </summary>
            public Fields() {}			
			public static TitleOverrideField TitleOverride = new TitleOverrideField("TitleOverride");
			public static ActionTypeField ActionType = new ActionTypeField("ActionType");
			public static ConditionField Condition = new ConditionField("Condition");
			public static IconField Icon = new IconField("Icon");
			public static IsPrimaryField IsPrimary = new IsPrimaryField("IsPrimary");
			public static QuickAccessField QuickAccess = new QuickAccessField("QuickAccess");
			public static AutoSubmitField AutoSubmit = new AutoSubmitField("AutoSubmit");
			public static ShowInlineField ShowInline = new ShowInlineField("ShowInline");
			public static SamePageField SamePage = new SamePageField("SamePage");
			public static PluginField Plugin = new PluginField("Plugin");
			public static HandlerField Handler = new HandlerField("Handler");
			public static SystemHandlerIDField SystemHandlerID = new SystemHandlerIDField("SystemHandlerID");
			public static SupportsListsField SupportsLists = new SupportsListsField("SupportsLists");
			public static RunAsSystemField RunAsSystem = new RunAsSystemField("RunAsSystem");
			public static ScriptInputTypeField ScriptInputType = new ScriptInputTypeField("ScriptInputType");
			public static ScriptField Script = new ScriptField("Script");
			public static FormLayoutStyleField FormLayoutStyle = new FormLayoutStyleField("FormLayoutStyle");
			public static ScriptNestedTypeField ScriptNestedType = new ScriptNestedTypeField("ScriptNestedType");
			public static HelpPagesField HelpPages = new HelpPagesField("HelpPages");
			public static PrepareScriptField PrepareScript = new PrepareScriptField("PrepareScript");
			public static InlineScriptField InlineScript = new InlineScriptField("InlineScript");
			public static RequiredRolesField RequiredRoles = new RequiredRolesField("RequiredRoles");
			public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
        }
	}
} // End of namespace


#pragma warning restore 1591
