/*
 * Exposes one action record's values as typed properties over a shared storage keyed by field
 * name. Each getter reads storage by the property's own name and turns a missing or DBNull value
 * into a fixed default. Each setter writes the value back and then calls ChangedField with the
 * same name, which marks the record changed and records the name so GetChanges can later copy just
 * the edited fields. Enum values are kept as their member names and parsed on read. Nested records
 * are kept as exported data and rewrapped on every read.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;
	
	/// <summary>
	/// An instance of FieldDefinitionTypeServicesActions
	/// </summary>
	public partial class FieldDefinitionTypeServicesActions
	{
		/// <summary>
		/// Getter/Setter for the TitleOverride
		/// </summary>
        public string TitleOverride {
			// A missing key and a database null both read as an empty string, so callers can't
			// tell an unset TitleOverride from one set to empty or null.
			get {
				object fld = storage["TitleOverride"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				// The name passed to ChangedField must match the storage key exactly, because
				// GetChanges copies storage entries by the names recorded here.
				storage["TitleOverride"] = value;
				ChangedField("TitleOverride");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the ActionType
		/// </summary>
        public ActionHandlerType ActionType {
			get {
				object fld = storage["ActionType"];
				if(fld == null || fld == System.DBNull.Value) {
                    // An unset action type reads as Script, so a record that never stored
                    // ActionType behaves like a script action.
                    return ActionHandlerType.Script;
                }
				// The value is stored as text (see the setter) and parsed back here. A stored
				// string that names no member and isn't a number makes Enum.Parse throw
				// ArgumentException. Example: storing ActionHandlerType.Script writes "Script",
				// which parses back to the same member.
				return (ActionHandlerType)Enum.Parse(typeof(ActionHandlerType), fld.ToString());
			}
			set {
				// Stores the member name as text, the form the getter parses. A value not defined
				// in the enum is stored as its number in text, which Enum.Parse also accepts.
				storage["ActionType"] = value.ToString();
				ChangedField("ActionType");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the Condition
		/// </summary>
        public string Condition {
			get {
				object fld = storage["Condition"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["Condition"] = value;
				ChangedField("Condition");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the Icon
		/// </summary>
        public string Icon {
			get {
				object fld = storage["Icon"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["Icon"] = value;
				ChangedField("Icon");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the IsPrimary
		/// </summary>
        public bool IsPrimary {
			get {
				object fld = storage["IsPrimary"];
				if(fld == null || fld == System.DBNull.Value) {
                    // Absent flags read as false, the same as an explicit false, so the property
                    // has no third unset state.
                    return false;
                }
				// The unboxing cast requires the stored object to be a boxed bool. A stored string
				// such as "true" throws InvalidCastException instead of converting.
				return (bool)fld;
			}
			set {
				storage["IsPrimary"] = value;
				ChangedField("IsPrimary");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the QuickAccess
		/// </summary>
        public bool QuickAccess {
			get {
				object fld = storage["QuickAccess"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["QuickAccess"] = value;
				ChangedField("QuickAccess");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the AutoSubmit
		/// </summary>
        public bool AutoSubmit {
			get {
				object fld = storage["AutoSubmit"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["AutoSubmit"] = value;
				ChangedField("AutoSubmit");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the ShowInline
		/// </summary>
        public bool ShowInline {
			get {
				object fld = storage["ShowInline"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["ShowInline"] = value;
				ChangedField("ShowInline");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the SamePage
		/// </summary>
        public bool SamePage {
			get {
				object fld = storage["SamePage"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["SamePage"] = value;
				ChangedField("SamePage");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the Plugin
		/// </summary>
        public string Plugin {
			get {
				object fld = storage["Plugin"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["Plugin"] = value;
				ChangedField("Plugin");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the Handler
		/// </summary>
        public string Handler {
			get {
				object fld = storage["Handler"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["Handler"] = value;
				ChangedField("Handler");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the SystemHandlerID
		/// </summary>
        public string SystemHandlerID {
			get {
				object fld = storage["SystemHandlerID"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["SystemHandlerID"] = value;
				ChangedField("SystemHandlerID");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the SupportsLists
		/// </summary>
        public bool SupportsLists {
			get {
				object fld = storage["SupportsLists"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["SupportsLists"] = value;
				ChangedField("SupportsLists");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the RunAsSystem
		/// </summary>
        public bool RunAsSystem {
			get {
				object fld = storage["RunAsSystem"];
				if(fld == null || fld == System.DBNull.Value) {
                    return false;
                }
				return (bool)fld;
			}
			set {
				storage["RunAsSystem"] = value;
				ChangedField("RunAsSystem");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the ScriptInputType
		/// </summary>
        public string ScriptInputType {
			get {
				object fld = storage["ScriptInputType"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["ScriptInputType"] = value;
				ChangedField("ScriptInputType");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the Script
		/// </summary>
        public string Script {
			get {
				object fld = storage["Script"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["Script"] = value;
				ChangedField("Script");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the FormLayoutStyle
		/// </summary>
        public FieldDefinitionTypeServicesActionsFormLayoutStyle_DD FormLayoutStyle {
			get {
				object fld = storage["FormLayoutStyle"];
				if(fld == null || fld == System.DBNull.Value) {
                    // Default is the fallback for an unset layout style. The stored text is parsed
                    // the same way as ActionType.
                    return FieldDefinitionTypeServicesActionsFormLayoutStyle_DD.Default;
                }
				return (FieldDefinitionTypeServicesActionsFormLayoutStyle_DD)Enum.Parse(typeof(FieldDefinitionTypeServicesActionsFormLayoutStyle_DD), fld.ToString());
			}
			set {
				storage["FormLayoutStyle"] = value.ToString();
				ChangedField("FormLayoutStyle");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the ScriptNestedType
		/// </summary>
		public FieldDefinitionSequence ScriptNestedType {
			get {
				object fld = storage["ScriptNestedType"];
				// For nested records, a null or DBNull entry reads as null rather than an empty
				// sequence, so callers must null-check before iterating.
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				// A fresh wrapper is built on every read, so two reads return different objects.
				// The false argument is the same flag that, in this class's own (IDataSource,
				// bool) constructor, means keep the given node instead of copying it. If the
				// stored object isn't an IDataSource, the as-cast passes null.
				return new FieldDefinitionSequence(fld as IDataSource, false);
			}
			set {
				// The value is stored as its exported data rather than as the object itself, which
				// is why the getter must rewrap it. A value not implementing ISupportsSaxda throws
				// InvalidCastException. Null stores null, which reads back as null.
				storage["ScriptNestedType"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("ScriptNestedType");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the HelpPages
		/// </summary>
		public FieldDefinitionHelpSequence HelpPages {
			get {
				object fld = storage["HelpPages"];
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				return new FieldDefinitionHelpSequence(fld as IDataSource, false);
			}
			set {
				storage["HelpPages"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("HelpPages");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the PrepareScript
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScript PrepareScript {
			get {
				object fld = storage["PrepareScript"];
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				return new FieldDefinitionTypeServicesActionsPrepareScript(fld as IDataSource, false);
			}
			set {
				storage["PrepareScript"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("PrepareScript");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the InlineScript
		/// </summary>
		public FieldDefinitionTypeServicesActionsInlineScript InlineScript {
			get {
				object fld = storage["InlineScript"];
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				return new FieldDefinitionTypeServicesActionsInlineScript(fld as IDataSource, false);
			}
			set {
				storage["InlineScript"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("InlineScript");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the RequiredRoles
		/// </summary>
		public FieldDefinitionTypeServicesActionsRequiredRolesSequence RequiredRoles {
			get {
				object fld = storage["RequiredRoles"];
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				// RequiredRoles follows the same null-on-absent, rewrap-on-read rule. Assigning
				// through this setter is what records RequiredRoles in the changed-field table.
				return new FieldDefinitionTypeServicesActionsRequiredRolesSequence(fld as IDataSource, false);
			}
			set {
				storage["RequiredRoles"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("RequiredRoles");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the RequiredModules
		/// </summary>
		public FeatureModuleListSequence RequiredModules {
			get {
				object fld = storage["RequiredModules"];
				if(fld == null || fld == System.DBNull.Value) 
                    return null;
				return new FeatureModuleListSequence(fld as IDataSource, false);
			}
			set {
				storage["RequiredModules"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
				ChangedField("RequiredModules");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the _CreatedBy
		/// </summary>
        public string _CreatedBy {
			get {
				object fld = storage["_CreatedBy"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the _CreatedDate
		/// </summary>
        public System.DateTime _CreatedDate {
			get {
				object fld = storage["_CreatedDate"];
				if(fld == null || fld == System.DBNull.Value) {
                    // An unset date reads as the Utility.NullDate sentinel, so callers test
                    // against that value to detect an unset date.
                    return Utility.NullDate;
                }
				// As with the bool properties, the cast needs a boxed DateTime; a stored date
				// string throws InvalidCastException.
				return (System.DateTime)fld;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the _ModifiedBy
		/// </summary>
        public string _ModifiedBy {
			get {
				object fld = storage["_ModifiedBy"];
				if(fld == null || fld == System.DBNull.Value) {
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the _ModifiedDate
		/// </summary>
        public System.DateTime _ModifiedDate {
			get {
				object fld = storage["_ModifiedDate"];
				if(fld == null || fld == System.DBNull.Value) {
                    return Utility.NullDate;
                }
				return (System.DateTime)fld;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		/// <summary>
		/// Getter/Setter for the ID
		/// </summary>
        public string ID {
			get {
				object fld = storage["ID"];
				if(fld == null || fld == System.DBNull.Value) {
                    // An unset ID reads as an empty string, so an empty ID is how a record without
                    // one appears.
                    return "";
                }
				return (string)fld;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		/// <summary>
		/// Imports made through the ISupportsSaxda interface go to BaseNode's one-argument
		/// ImportData, not directly to the (IDataSource, bool) override in the companion file.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
	}
}
