/*
 * Declares, inside the partial class Interfaces, a set of property-only interfaces that describe
 * nested schema records: documents with versions and audit trails, dropdown lists and their
 * members, and field definitions with their advanced settings, events, routes, features and
 * options. Each interface carries an XmlType attribute that names its XML type, and every one of
 * them uses the same namespace string. Parent records reach their children through properties
 * typed as a child record or as a ...Sequence type. Many child XML names are the parent name
 * followed by the member name, so FieldDefinition plus Advanced gives FieldDefinitionAdvanced.
 * Every interface ends with the same five members: creator, creation time, last modifier,
 * modification time and a string ID.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ZenriNex;


namespace BribeNia.DbFramework.Schema
{
	public partial class Interfaces
	{
		/// <summary>
		/// A rating input carries one value, YourRating, as a double, so fractional ratings such as
		/// 3.5 fit. The interface sets no range on it, so any bound has to be enforced by
		/// implementers or callers.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "Dbf__RatingInput", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDbf__RatingInput
		{
			double YourRating { get; set; }
			/// <summary>
			/// These five audit members recur at the end of every interface in this class.
			/// System.DateTime is a value type, so an unset date can't be null and reads as
			/// default(DateTime), which is DateTime.MinValue, unless an implementer assigns
			/// something else.
			/// </summary>
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			/// <summary>
			/// ID is a plain string rather than a number or Guid, so the interface imposes no
			/// format on it, and nothing here enforces uniqueness.
			/// </summary>
			string ID { get; set; }

		}

		/// <summary>
		/// A document entry that can hold a file, a description and a type choice, and can point to
		/// further entries through SubFolder. Its Version and AuditTrail sequences use the
		/// DocumentsVersion and DocumentsAuditTrail records declared below.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "Documents", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDocuments
		{
			DocumentsType_DD Type { get; set; }
			string Name { get; set; }
			string Description { get; set; }
			FileData File { get; set; }
			DocumentsSequence SubFolder { get; set; }
			DocumentsVersionSequence Version { get; set; }
			Dbf_VersionControlState VersionStatus { get; set; }
			/// <summary>
			/// CheckedOutDate is a non-nullable DateTime, so a document that is not checked out
			/// still holds some date value. A reader has to use CheckedOutBy or VersionStatus to
			/// tell the states apart, because the date alone can't be empty.
			/// </summary>
			string CheckedOutBy { get; set; }
			System.DateTime CheckedOutDate { get; set; }
			/// <summary>
			/// LatestRevision is a double, like IDocumentsVersion.VersionNumber, so the two compare
			/// without conversion. Values such as 1.5 fit, but equality tests on computed doubles
			/// can be inexact.
			/// </summary>
			double LatestRevision { get; set; }
			DocumentsAuditTrailSequence AuditTrail { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// One audit entry: ChangeDate and ChangesMadeBy hold when a change happened and who made
		/// it, and Changes holds the change as a single string. These members are separate from the
		/// _Modified audit members that every record carries.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "DocumentsAuditTrail", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDocumentsAuditTrail
		{
			System.DateTime ChangeDate { get; set; }
			string ChangesMadeBy { get; set; }
			string Changes { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A version record with check-out and check-in times, the free-text strings Comments,
		/// Details and XmlData, and five fixed file slots.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "DocumentsVersion", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDocumentsVersion
		{
			double VersionNumber { get; set; }
			System.DateTime DateCheckedOut { get; set; }
			System.DateTime DateCheckedIn { get; set; }
			string ChangesMadeBy { get; set; }
			string Comments { get; set; }
			string Details { get; set; }
			string XmlData { get; set; }
			/// <summary>
			/// FileNameN and FileN come in pairs for N from 1 to 5. The interface fixes the slot
			/// count, so a sixth file needs a new member pair here and in every class that
			/// implements this interface.
			/// </summary>
			string FileName1 { get; set; }
			FileData File1 { get; set; }
			string FileName2 { get; set; }
			FileData File2 { get; set; }
			string FileName3 { get; set; }
			FileData File3 { get; set; }
			string FileName4 { get; set; }
			FileData File4 { get; set; }
			string FileName5 { get; set; }
			FileData File5 { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A dropdown list holds its Members and may carry a GenerationScript record, and
		/// SubDropDownList uses the list's own sequence type. Position is a double, which leaves
		/// room for a value such as 2.5 between 2 and 3.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "DropdownList", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDropdownList
		{
			string Name { get; set; }
			string Description { get; set; }
			double Position { get; set; }
			DropdownListMembersSequence Members { get; set; }
			DropdownListSequence SubDropDownList { get; set; }
			DropdownListGenerationScript GenerationScript { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Holds script text as one string. The interface says nothing about the script's language
		/// or when it runs.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "DropdownListGenerationScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDropdownListGenerationScript
		{
			string Script { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// One dropdown entry. Name and Title are separate strings, and Position is a double like
		/// IDropdownList.Position.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "DropdownListMembers", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IDropdownListMembers
		{
			string Name { get; set; }
			string Title { get; set; }
			string Description { get; set; }
			double Position { get; set; }
			string Icon { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A single edition reference held as the string EditionRef. Its sequence type,
		/// FeatureModuleListSequence, is what IFieldDefinition,
		/// IFieldDefinitionAdvancedExternalData and IFieldDefinitionCustomView expose as
		/// RequiredModules.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FeatureModuleList", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFeatureModuleList
		{
			string EditionRef { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// The largest record here. It combines plain settings (names, titles, data type, flags),
		/// string expressions such as DefaultValue, Expression, VisibleCondition and EnableWhen,
		/// and many child records and sequences, several of which are declared further down in this
		/// class.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinition", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinition
		{
			string Name { get; set; }
			string Title { get; set; }
			string GroupTitle { get; set; }
			string Icon { get; set; }
			DataTypes DataType { get; set; }
			/// <summary>
			/// ComplexType, DropdownList, UserForeignLink and ForeignLink are plain strings rather
			/// than typed references. The interface therefore ties them to no other record, and
			/// renaming a target is not caught at compile time.
			/// </summary>
			string ComplexType { get; set; }
			string DropdownList { get; set; }
			string UserForeignLink { get; set; }
			string ForeignLink { get; set; }
			string DefaultValue { get; set; }
			string Expression { get; set; }
			string FormatString { get; set; }
			SortType DefaultSortKey { get; set; }
			SequenceTypes ListType { get; set; }
			DisplayWhenType DisplayLevel { get; set; }
			string VisibleCondition { get; set; }
			string EnableWhen { get; set; }
			bool IsHidden { get; set; }
			bool IsTitle { get; set; }
			FieldDefinitionTotal_DD Total { get; set; }
			double Span { get; set; }
			string CustomFieldViewer { get; set; }
			FieldDefinitionAlignment_DD Alignment { get; set; }
			bool IsMandatory { get; set; }
			bool IsCalculated { get; set; }
			bool IsUnique { get; set; }
			bool IsQuickEntry { get; set; }
			double Position { get; set; }
			string Description { get; set; }
			/// <summary>
			/// SubType uses FieldDefinitionSequence, the sequence named after this same record.
			/// IFieldDefinitionFTRoute.ApproverFields uses that same type.
			/// </summary>
			FieldDefinitionSequence SubType { get; set; }
			FieldDefinitionFTRouteSequence FTRoute { get; set; }
			FieldDefinitionFTFormSettings FTFormSettings { get; set; }
			FieldDefinitionEventSequence Event { get; set; }
			FieldDefinitionTypeServicesActionsSequence TypeServicesActions { get; set; }
			AdhocReportConfigSequence AdhocReports { get; set; }
			ReportConfigSequence TypeServicesReports { get; set; }
			FieldDefinitionWorkflowsSequence Workflows { get; set; }
			FieldDefinitionDropdownSequence Dropdown { get; set; }
			FieldDefinitionFlagsSequence Flags { get; set; }
			FieldDefinitionConstraintSequence Constraint { get; set; }
			FieldDefinitionDerivesFromSequence DerivesFrom { get; set; }
			FieldDefinitionNotificationsSequence Notifications { get; set; }
			FieldDefinitionCustomViewSequence CustomView { get; set; }
			FieldDefinitionHelpSequence Help { get; set; }
			FieldDefinitionFeatures Features { get; set; }
			string InternalFlags { get; set; }
			FeatureModuleListSequence RequiredModules { get; set; }
			/// <summary>
			/// FieldRenditions and RowRenditions share the type ConditionalFormattingSequence. Only
			/// the member name separates them, so assigning one where the other was meant still
			/// compiles.
			/// </summary>
			ConditionalFormattingSequence FieldRenditions { get; set; }
			ConditionalFormattingSequence RowRenditions { get; set; }
			FieldDefinitionRequiredRolesSequence RequiredRoles { get; set; }
			string FLBackLinks { get; set; }
			string ReEvalEnableWhens { get; set; }
			FieldDefinitionFiltersSequence Filters { get; set; }
			FieldDefinitionAdvanced Advanced { get; set; }
			/// <summary>
			/// _SysField and _Advanced carry the underscore prefix also used by the audit members.
			/// Advanced, without the prefix, is the FieldDefinitionAdvanced record; the two
			/// Advanced members differ by that prefix and by type, bool versus record.
			/// </summary>
			bool _SysField { get; set; }
			bool IsFormTrack { get; set; }
			string Special { get; set; }
			bool FTIsAsset { get; set; }
			bool _Advanced { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Override and display settings for a field. The int members OverrideMaxColumns,
		/// FormHorizFields, OverridePageSize and MaximumCharacters are value types, so 0 is both
		/// their unset value and a value that could be assigned.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionAdvanced", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionAdvanced
		{
			string OverrideTypeName { get; set; }
			string AdvancedLink { get; set; }
			string NewTabTitle { get; set; }
			string ShortTitle { get; set; }
			int OverrideMaxColumns { get; set; }
			int FormHorizFields { get; set; }
			double ListFontSize { get; set; }
			int OverridePageSize { get; set; }
			FieldDefinitionAdvancedFormLayoutStyle_DD FormLayoutStyle { get; set; }
			string LinkDbfScript { get; set; }
			bool SuppressLinkDrilldown { get; set; }
			bool SuppressLinkHyperlinks { get; set; }
			bool SuppressLinkSecurity { get; set; }
			bool LinkSelectLeafOnly { get; set; }
			string LinkTitleFieldOverride { get; set; }
			int MaximumCharacters { get; set; }
			string InputMask { get; set; }
			FieldDefinitionAdvancedDisplayVariation_DD DisplayVariation { get; set; }
			CacheControl WebModeCache { get; set; }
			/// <summary>
			/// Each entry in this sequence is described by IFieldDefinitionAdvancedExternalData
			/// below.
			/// </summary>
			FieldDefinitionAdvancedExternalDataSequence ExternalData { get; set; }
			FieldDefinitionAdvancedSpecialView_DD SpecialView { get; set; }
			string SpecialViewFieldName { get; set; }
			bool ExcludeFromSearchIndex { get; set; }
			bool PublicFileAccess { get; set; }
			bool AutoSubmit { get; set; }
			bool DisablePopUps { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// One external data entry: a bool Enabled flag next to the strings Title,
		/// ExternalDataSource, InitializationHandler and AccessScript, plus its own RequiredModules
		/// sequence.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionAdvancedExternalData", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionAdvancedExternalData
		{
			bool Enabled { get; set; }
			string Title { get; set; }
			string ExternalDataSource { get; set; }
			string InitializationHandler { get; set; }
			string AccessScript { get; set; }
			FeatureModuleListSequence RequiredModules { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A constraint of a given ConstraintType names up to three fields in the fixed slots
		/// Field1 to Field3, so a rule over more fields needs new members. GroupName is a plain
		/// string, and nothing here stops several entries from sharing it.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionConstraint", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionConstraint
		{
			string GroupName { get; set; }
			ConstraintTypes ConstraintType { get; set; }
			string Field1 { get; set; }
			string Field2 { get; set; }
			string Field3 { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A custom view with a Type, an Enabled flag, a visibility condition, an optional file, a
		/// query condition and support files.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionCustomView", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionCustomView
		{
			string Title { get; set; }
			CustomViewType Type { get; set; }
			bool Enabled { get; set; }
			string VisibleCondition { get; set; }
			string Icon { get; set; }
			FileData File { get; set; }
			double Position { get; set; }
			/// <summary>
			/// Default and ShowAsDefault are independent bools. The interface allows both, either
			/// or neither to be true, and nothing here keeps only one view per field marked as
			/// default.
			/// </summary>
			bool Default { get; set; }
			bool ShowAsDefault { get; set; }
			string QueryCondition { get; set; }
			/// <summary>
			/// File holds a FileData object while InternalFileData is a plain string. They are
			/// separate members, and nothing here keeps them in step.
			/// </summary>
			string InternalFileData { get; set; }
			FieldDefinitionCustomViewSupportFilesSequence SupportFiles { get; set; }
			FeatureModuleListSequence RequiredModules { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A name plus FileData pair, held in the sequence exposed as
		/// IFieldDefinitionCustomView.SupportFiles.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionCustomViewSupportFiles", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionCustomViewSupportFiles
		{
			string Name { get; set; }
			FileData File { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Inherits names its source as a string. Position is a double that can give several
		/// DerivesFrom entries an order, and nothing here stops two entries from sharing the same
		/// Position.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionDerivesFrom", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionDerivesFrom
		{
			string Inherits { get; set; }
			double Position { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A per-field dropdown entry with Title, Icon and Position, and an InternalName kept as a
		/// separate string from Title.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionDropdown", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionDropdown
		{
			string Title { get; set; }
			string Icon { get; set; }
			double Position { get; set; }
			string InternalName { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// An event entry pairs an EventTypes value with a HandlerTypes value. It holds three code
		/// references, Plugin with Handler, SystemHandlerID and an inline Script, all as strings,
		/// and the interface lets any combination of them be set at once.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionEvent", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionEvent
		{
			string Title { get; set; }
			EventTypes EventType { get; set; }
			HandlerTypes HandlerType { get; set; }
			string Plugin { get; set; }
			string Handler { get; set; }
			double Position { get; set; }
			string SystemHandlerID { get; set; }
			EventInvokeTypes InvokeType { get; set; }
			string ThrottlePathField { get; set; }
			bool ThrottleAllEvents { get; set; }
			string Script { get; set; }
			/// <summary>
			/// Each IFieldDefinitionEventFieldConditions entry pairs a FieldName string with a
			/// Present flag.
			/// </summary>
			FieldDefinitionEventFieldConditionsSequence FieldConditions { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionEventFieldConditions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionEventFieldConditions
		{
			bool Present { get; set; }
			string FieldName { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// The Key...Field members each hold a field name as a string, one for each role: name,
		/// amount, date, date range, user, details, file and asset. They are not typed links to
		/// field definitions. RequiredDataRole1 and RequiredEntryRole1 are single fixed slots.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFTFormSettings", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFTFormSettings
		{
			FieldDefinitionFTFormSettingsKeepBalance_DD KeepBalance { get; set; }
			FieldDefinitionFTFormSettingsBalanceFor_DD BalanceFor { get; set; }
			FieldDefinitionFTFormSettingsResetBalance_DD ResetBalance { get; set; }
			bool NoRoute { get; set; }
			string KeyNameField { get; set; }
			string KeyAmountField { get; set; }
			string KeyDateField { get; set; }
			string KeyDateFromField { get; set; }
			string KeyDateToField { get; set; }
			string KeyUserField { get; set; }
			string KeyDetailsField { get; set; }
			string KeyFileField { get; set; }
			string KeyAssetField { get; set; }
			bool InheritParentsRecipients { get; set; }
			bool RequireDigitalSignature { get; set; }
			string RequiredDataRole1 { get; set; }
			string RequiredEntryRole1 { get; set; }
			string DirectPageName { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// One route step. Action, When, ApprovalBy and TimeoutAssumedOutcome use _DD types. The
		/// approver-related members are User, Group, the CustomUserGroup sequence and
		/// ApproverFields, and Conditions and Scripts hold child records declared below.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFTRoute", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFTRoute
		{
			string RouteName { get; set; }
			FieldDefinitionFTRouteAction_DD Action { get; set; }
			FieldDefinitionFTRouteWhen_DD When { get; set; }
			FieldDefinitionFTRouteApprovalBy_DD ApprovalBy { get; set; }
			string User { get; set; }
			string Title { get; set; }
			string Group { get; set; }
			FieldDefinitionFTRouteCustomUserGroupSequence CustomUserGroup { get; set; }
			FieldDefinitionFTRouteConditionsSequence Conditions { get; set; }
			FieldDefinitionSequence ApproverFields { get; set; }
			FieldDefinitionFTRouteScriptsSequence Scripts { get; set; }
			string Message { get; set; }
			string Label { get; set; }
			/// <summary>
			/// TimeoutDays is a double, so a fraction such as 0.5, half a day, fits.
			/// TimeoutAssumedOutcome is the setting declared alongside it.
			/// </summary>
			double TimeoutDays { get; set; }
			FieldDefinitionFTRouteTimeoutAssumedOutcome_DD TimeoutAssumedOutcome { get; set; }
			bool SMSVerification { get; set; }
			bool EmailVerification { get; set; }
			string AlternativeEmail { get; set; }
			string ForwardGroup { get; set; }
			string List { get; set; }
			bool RequireDigitalSignature { get; set; }
			/// <summary>
			/// RouteID is a string separate from ID, so a route carries its own identifier apart
			/// from its record ID. _Position uses the underscore prefix, unlike the Position
			/// members elsewhere.
			/// </summary>
			string RouteID { get; set; }
			double _Position { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A condition row made of Field, Operator and Value, where Value is a string whatever the
		/// field's type, plus RequestorInXGroup as another string.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFTRouteConditions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFTRouteConditions
		{
			string RequestorInXGroup { get; set; }
			string Field { get; set; }
			FieldDefinitionFTRouteConditionsOperator_DD Operator { get; set; }
			string Value { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Each entry has its own ApprovalBy, User and Title. These mirror the members of the same
		/// names on IFieldDefinitionFTRoute, but ApprovalBy uses a different _DD type.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFTRouteCustomUserGroup", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFTRouteCustomUserGroup
		{
			FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD ApprovalBy { get; set; }
			string User { get; set; }
			string Title { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// A script paired with a ScriptType choice. A route's Scripts sequence can hold several
		/// such entries.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFTRouteScripts", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFTRouteScripts
		{
			FieldDefinitionFTRouteScriptsScriptType_DD ScriptType { get; set; }
			string Script { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Feature switches for a field, mostly bools, with option records beside many of them, for
		/// example ShowCalendar with CalendarOptions and ShowMap with MapOptions. The interface
		/// doesn't require an option record when its switch is true, nor a true switch when an
		/// option record is present.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFeatures", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFeatures
		{
			bool RealTimeUpdates { get; set; }
			bool IsATask { get; set; }
			bool ShowCalendar { get; set; }
			bool ShowMap { get; set; }
			bool SupportAuditTrail { get; set; }
			bool ShowModDates { get; set; }
			bool SupportsReminders { get; set; }
			bool SupportsVersionControl { get; set; }
			bool SupportsVersionWorkflow { get; set; }
			bool SupportsRating { get; set; }
			bool SupportsReview { get; set; }
			bool AllowComments { get; set; }
			bool SupportForum { get; set; }
			bool SupportRSS { get; set; }
			bool SupportsTags { get; set; }
			bool ShowCharts { get; set; }
			bool ShowTreeChart { get; set; }
			bool SupportsPositioning { get; set; }
			bool ProvidesTicklerReport { get; set; }
			bool SupportsWiki { get; set; }
			bool ShowLinks { get; set; }
			bool RequiresDigitalSignature { get; set; }
			/// <summary>
			/// ShowCountFilter is the one string among the bool switches.
			/// </summary>
			string ShowCountFilter { get; set; }
			FieldDefinitionFeaturesAssignable_DD Assignable { get; set; }
			bool KanbanView { get; set; }
			FieldDefinitionFeaturesTagOptions TagOptions { get; set; }
			FieldDefinitionFeaturesCalendarOptions CalendarOptions { get; set; }
			FieldDefinitionFeaturesMapOptions MapOptions { get; set; }
			FieldDefinitionFeaturesChartOptionsSequence ChartOptions { get; set; }
			FieldDefinitionFeaturesTicklerOptionsSequence TicklerOptions { get; set; }
			FieldDefinitionFeaturesCompositeList CompositeList { get; set; }
			FieldDefinitionFeaturesGanttChartOptions GanttChartOptions { get; set; }
			FieldDefinitionFeaturesTreeChartOptions TreeChartOptions { get; set; }
			FieldDefinitionFeaturesLinkFieldsSequence LinkFields { get; set; }
			FieldDefinitionFeaturesAuditTrailOptions AuditTrailOptions { get; set; }
			FieldDefinitionFeaturesAssignmentOptions AssignmentOptions { get; set; }
			FieldDefinitionFeaturesVersionWorkflowSettings VersionWorkflowSettings { get; set; }
			FieldDefinitionFeaturesKanbanOptionsSequence KanbanOptions { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Assignment settings: a Notify flag, an AssignButton choice, and email instruction,
		/// subject and body templates held as plain strings. The interface fixes no placeholder
		/// syntax for the templates.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFeaturesAssignmentOptions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFeaturesAssignmentOptions
		{
			bool Notify { get; set; }
			FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD AssignButton { get; set; }
			bool AddFilterRole { get; set; }
			bool ApplyByDefault { get; set; }
			string EmailInstr { get; set; }
			string EmailSubjectTemplate { get; set; }
			string EmailBodyTemplate { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}

		/// <summary>
		/// Three fixed role slots, Role1 to Role3, as strings. A fourth role needs a new member
		/// here and in every implementer.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "FieldDefinitionFeaturesAuditTrailOptions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		public interface IFieldDefinitionFeaturesAuditTrailOptions
		{
			string Role1 { get; set; }
			string Role2 { get; set; }
			string Role3 { get; set; }
			string _CreatedBy { get; set; }
			System.DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			System.DateTime _ModifiedDate { get; set; }
			string ID { get; set; }

		}
	}
}
