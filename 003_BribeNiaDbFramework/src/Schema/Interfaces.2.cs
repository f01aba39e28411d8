/*
 * Declares property-only contracts for application settings records (roles, servers, templates,
 * jobs, notifications, how-to and help content) as interfaces nested in the Interfaces class, so
 * outside code names them as Interfaces.IApplicationAdvanced and so on. The interfaces hold no
 * logic and share one layout. Each carries an XmlType attribute with the same namespace string and
 * a TypeName equal to its own name without the leading I, and each ends with a string ID. All but
 * IApplicationReportSubscriptionsArchive also carry _CreatedBy, _CreatedDate, _ModifiedBy and
 * _ModifiedDate. Parent shapes reach child shapes through properties typed as Sequence classes,
 * most named by joining the parent's name and the property's name, as with HomePageLinks of type
 * ApplicationAdvancedHomePageLinksSequence beside IApplicationAdvancedHomePageLinks.
 */
namespace BribeNia.DbFramework.Schema
{
    public partial class Interfaces
    {
        /// <summary>
        /// The broadest settings shape here mixes flags, display numbers, role names held as
        /// strings and two child collections. The XmlType namespace string is repeated verbatim on
        /// every interface in this file. Changing it on one alone would put that type under a
        /// different XML namespace from its siblings for any serializer that reads the attribute.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvanced")]
        public interface IApplicationAdvanced
        {
            bool XmlActions { get; set; }
            bool SpreadsheetActions { get; set; }
            /// <summary>
            /// File content is held as a ZenriNex.FileData value rather than a path string, a
            /// pattern repeated by every file-bearing member below.
            /// </summary>
            ZenriNex.FileData FavIconFile { get; set; }
            string CasualUserEditMessage { get; set; }
            bool AllowSelfUpgrade { get; set; }
            bool DisallowPasswordChange { get; set; }
            string AppLinks { get; set; }
            /// <summary>
            /// This member is typed by the concrete ApplicationAdvancedHomePageLinksSequence class,
            /// not by an interface, so any implementation must expose exactly that class. The name
            /// pairs it with the IApplicationAdvancedHomePageLinks shape declared next.
            /// </summary>
            ApplicationAdvancedHomePageLinksSequence HomePageLinks { get; set; }
            /// <summary>
            /// No range is set on these numeric members, and nothing here rejects zero or negative
            /// values, so any limits must be applied where the values are used.
            /// </summary>
            int OverrideWidth { get; set; }
            double DefaultFontSize { get; set; }
            int FormHorizFields { get; set; }
            string OverrideBannerColor { get; set; }
            /// <summary>
            /// The _DD-suffixed types used here and below take the plural Applications prefix,
            /// unlike the singular Application prefix of the interfaces and Sequence types.
            /// Searches by name must use both spellings.
            /// </summary>
            ApplicationsAdvancedBannerContent_DD BannerContent { get; set; }
            ApplicationAdvancedSystemEventsSequence SystemEvents { get; set; }
            string FooterDisplay { get; set; }
            string FooterEdit { get; set; }
            /// <summary>
            /// Session length is split across three int members for days, hours and minutes, while
            /// InactivityTimeoutMinutes below is a single double. The interface does not say how
            /// the three parts combine or whether one may exceed its natural unit, such as 90 in
            /// SessionTimeoutMinutes.
            /// </summary>
            int SessionTimeoutDays { get; set; }
            int SessionTimeoutHours { get; set; }
            int SessionTimeoutMinutes { get; set; }
            double InactivityTimeoutMinutes { get; set; }
            bool ShowGotoLinks { get; set; }
            bool WebModeNonAdminDataView { get; set; }
            bool SingleSessionPerUser { get; set; }
            /// <summary>
            /// Roles are referenced by plain strings, here and in IApplicationRole's child shapes,
            /// so the type system does not tie these values to any existing IApplicationRole
            /// record.
            /// </summary>
            string AssignmentVisibilityRole { get; set; }
            string DelegateRole { get; set; }
            string LoginPageText { get; set; }
            bool DisableExternalRedirects { get; set; }
            /// <summary>
            /// These are the audit members: two user strings and two DateTime values. DateTime is a
            /// value type, so an unset date cannot be null and has to appear as some DateTime value
            /// such as default(DateTime).
            /// </summary>
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            /// <summary>
            /// A string ID closes every interface in this file. Being a plain string, it has no
            /// format or uniqueness imposed by the type.
            /// </summary>
            string ID { get; set; }
        }
        /// <summary>
        /// This is the item shape for titled links. Title, Text and Link are free strings with no
        /// URI type, so the type does not check whether a link is well formed.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvancedHomePageLinks")]
        public interface IApplicationAdvancedHomePageLinks
        {
            string Title { get; set; }
            string Text { get; set; }
            string Link { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This item shape pairs an EventType choice with a Script string and Help text. The script
        /// is held as text, so what runs it and when is decided outside these contracts.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvancedSystemEvents")]
        public interface IApplicationAdvancedSystemEvents
        {
            string Help { get; set; }
            ApplicationsAdvancedSystemEventsEventType_DD EventType { get; set; }
            string Script { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationChangeLog")]
        public interface IApplicationChangeLog
        {
            System.DateTime ReleaseDate { get; set; }
            ReleaseTypes ReleaseType { get; set; }
            /// <summary>
            /// Version is a string, so ordering versions cannot rely on plain ordinal string
            /// comparison: it puts "1.10" before "1.9" because the character '1' sorts before '9'.
            /// </summary>
            string Version { get; set; }
            string Server { get; set; }
            /// <summary>
            /// Target uses the same DeploymentType type as IApplicationServer.TargetType, while
            /// Server is a free string rather than a link to an IApplicationServer record.
            /// </summary>
            DeploymentType Target { get; set; }
            string User { get; set; }
            string ToDoListItem { get; set; }
            string ReleaseNotes { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This is a Code, LongName and Description shape. IApplicationServerSelectedModules.Module
        /// refers to a module by string and IApplicationJob.RequiredModules by a Sequence type,
        /// neither by this interface type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFeatureModules")]
        public interface IApplicationFeatureModules
        {
            string Code { get; set; }
            string LongName { get; set; }
            string Description { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A viewer definition combines inline markup in the ViewHTML string, an editor page as
        /// FileData and a SupportFiles collection. DropdownWidth and DropdownHeight are plain ints
        /// with no unit or range in the type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFieldViewers")]
        public interface IApplicationFieldViewers
        {
            string Title { get; set; }
            string SubFolderName { get; set; }
            int DropdownWidth { get; set; }
            int DropdownHeight { get; set; }
            bool Enabled { get; set; }
            string ViewHTML { get; set; }
            ZenriNex.FileData EditorHTMLFile { get; set; }
            ApplicationFieldViewersSupportFilesSequence SupportFiles { get; set; }
            bool AllowTextEdit { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Each support file keeps its name in FileName apart from its content in File. The name is
        /// spelled FileName here but Filename in IApplicationTemplatesAdditionalFiles, which
        /// matters to any code or XML mapping that matches members by name.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFieldViewersSupportFiles")]
        public interface IApplicationFieldViewersSupportFiles
        {
            string FileName { get; set; }
            ZenriNex.FileData File { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This is a term and description pair; nothing in the type makes Term unique.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationGlossary")]
        public interface IApplicationGlossary
        {
            string Term { get; set; }
            string Description { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Help text is keyed by a LanguageCode string. IApplicationReportSubscriptions also has a
        /// LanguageCode string while IApplicationLanguages uses CultureID, and the type system
        /// links none of the three.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHelp")]
        public interface IApplicationHelp
        {
            string LanguageCode { get; set; }
            string Text { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This top-level entry holds a Stage collection. It carries a double _Position member, as
        /// do IApplicationHowToEntryStage, IApplicationHowToEntryStageFieldsToCheck,
        /// IApplicationRoleStages and IApplicationServerMongoDBOptionsHostList. Being a double, it
        /// can hold fractional values such as 1.5 as well as whole numbers.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntry")]
        public interface IApplicationHowToEntry
        {
            string ShortName { get; set; }
            string Name { get; set; }
            string Description { get; set; }
            ApplicationHowToEntryStageSequence Stage { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This is the largest child shape. It names what to run through three separate strings
        /// (ReportToRun, ActionToRun, GlobalActionToRun) beside a Type choice, plus flow flags and
        /// two nested collections. The type does not say which run string applies for a given Type,
        /// and several may be set at once.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStage")]
        public interface IApplicationHowToEntryStage
        {
            string ShortName { get; set; }
            string Title { get; set; }
            ApplicationsHowToEntryStageType_DD Type { get; set; }
            string RelatedType { get; set; }
            string ReportToRun { get; set; }
            string ActionToRun { get; set; }
            string GlobalActionToRun { get; set; }
            bool ManuallyProgress { get; set; }
            ApplicationsHowToEntryStageDirection_DD Direction { get; set; }
            ApplicationsHowToEntryStageHomeControl_DD HomeControl { get; set; }
            bool FollowLink { get; set; }
            /// <summary>
            /// RepeatToStage refers to another stage by string rather than by reference, and
            /// CanRepeat is a separate flag. The type does not tie one to the other, so a name can
            /// be set while CanRepeat is false.
            /// </summary>
            string RepeatToStage { get; set; }
            bool CanRepeat { get; set; }
            bool FlexibleFind { get; set; }
            string Description { get; set; }
            /// <summary>
            /// Both collection types follow the parent-plus-property naming and pair with the
            /// IApplicationHowToEntryStageFieldsToCheck and
            /// IApplicationHowToEntryStageRelatedTutorials shapes below.
            /// </summary>
            ApplicationHowToEntryStageFieldsToCheckSequence FieldsToCheck { get; set; }
            ApplicationHowToEntryStageRelatedTutorialsSequence RelatedTutorials { get; set; }
            string FieldSource { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Each check holds Field, Value, StoreInVariable and Action as strings, so field names and
        /// actions are matched as text by whatever reads them.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageFieldsToCheck")]
        public interface IApplicationHowToEntryStageFieldsToCheck
        {
            string Field { get; set; }
            string Value { get; set; }
            string StoreInVariable { get; set; }
            string Action { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This shape links to a how-to through two strings, TutorialCategory and HowTo, rather
        /// than a typed reference. Unlike the stage and field-check shapes, it has no _Position
        /// member.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageRelatedTutorials")]
        public interface IApplicationHowToEntryStageRelatedTutorials
        {
            string TutorialCategory { get; set; }
            string HowTo { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A job names its work in three ways: Plugin with Handler, SystemHandlerID, and Script.
        /// The type makes none of them exclusive. FrequencyMinutes is a double, so a value such as
        /// 0.5 is representable, while PreferredTime is a free string rather than a time type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationJob")]
        public interface IApplicationJob
        {
            string Name { get; set; }
            bool Enabled { get; set; }
            double FrequencyMinutes { get; set; }
            string PreferredTime { get; set; }
            bool RunAtStartup { get; set; }
            string Plugin { get; set; }
            string Handler { get; set; }
            string SystemHandlerID { get; set; }
            string Script { get; set; }
            /// <summary>
            /// FeatureModuleListSequence breaks the parent-plus-property naming the other Sequence
            /// types follow, as PermissionSequence does in IApplicationRole.
            /// </summary>
            FeatureModuleListSequence RequiredModules { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This shape pairs a CultureID string and a Title with a TranslationFile. CultureID is not
        /// typed as System.Globalization.CultureInfo, so an unknown culture name is not rejected by
        /// the type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationLanguages")]
        public interface IApplicationLanguages
        {
            string CultureID { get; set; }
            string Title { get; set; }
            ZenriNex.FileData TranslationFile { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This is a single options record with singular and plural labels plus three flags. A
        /// non-nullable bool cannot express "unset", so false and not-set look the same.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationMultiTenancyOptions")]
        public interface IApplicationMultiTenancyOptions
        {
            string LabelSingular { get; set; }
            string LabelPlural { get; set; }
            bool ForceFilterByDefault { get; set; }
            bool SetOrgUnitsOnInsert { get; set; }
            bool HideOrgUnitActions { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This template uses the same _DBF_Applications_Notifications type for Event as
        /// IApplicationNotifications, so both shapes can hold the same event values. Nothing here
        /// makes an event unique per template.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationTemplates")]
        public interface IApplicationNotificationTemplates
        {
            _DBF_Applications_Notifications Event { get; set; }
            string Subject { get; set; }
            string Body { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A per-user entry for an Event with a FilterForChangeLog collection. User is a string, as
        /// in IApplicationChangeLog and IApplicationReportSubscriptions.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotifications")]
        public interface IApplicationNotifications
        {
            string User { get; set; }
            _DBF_Applications_Notifications Event { get; set; }
            ApplicationNotificationsFilterForChangeLogSequence FilterForChangeLog { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This filter item mirrors IApplicationChangeLog without ReleaseNotes. Its ReleaseDate is
        /// a non-nullable DateTime, so "no date" has no distinct value in this type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationsFilterForChangeLog")]
        public interface IApplicationNotificationsFilterForChangeLog
        {
            System.DateTime ReleaseDate { get; set; }
            ReleaseTypes ReleaseType { get; set; }
            string Version { get; set; }
            string Server { get; set; }
            DeploymentType Target { get; set; }
            string User { get; set; }
            string ToDoListItem { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Unlike the other shapes, its audit members sit near the top after a Placeholder string,
        /// with ID still last. Member order in an interface has no effect on how implementations
        /// must satisfy it.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationReportSubscriptions")]
        public interface IApplicationReportSubscriptions
        {
            string Placeholder { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string User { get; set; }
            _DBF_Application_Reports ReportType { get; set; }
            string LanguageCode { get; set; }
            /// <summary>
            /// Frequency is a _DBF_ReportSubFreq, PreferredDate is an int rather than a DateTime,
            /// and TimeOfDay is a string. The type sets no range, so 0 and 31 are both accepted for
            /// PreferredDate.
            /// </summary>
            _DBF_ReportSubFreq Frequency { get; set; }
            string TimeOfDay { get; set; }
            int PreferredDate { get; set; }
            string HolidaySchedule { get; set; }
            string PendingReport { get; set; }
            /// <summary>
            /// StoreArchive is a flag separate from the Archive collection. The type does not stop
            /// archive items existing while the flag is false.
            /// </summary>
            bool StoreArchive { get; set; }
            ApplicationReportSubscriptionsArchiveSequence Archive { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This is the smallest shape here: a Date, a FileData and an ID, with none of the four
        /// audit members the other interfaces carry.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationReportSubscriptionsArchive")]
        public interface IApplicationReportSubscriptionsArchive
        {
            System.DateTime Date { get; set; }
            ZenriNex.FileData File { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A role definition holds two default-related flags and an int DefaultOrder, its own
        /// Permission collection, two collections that each name other roles, a free
        /// ApplyOtherPermissions string and a Stages collection.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRole")]
        public interface IApplicationRole
        {
            string Name { get; set; }
            /// <summary>
            /// IsDefault and DefaultForAdmin are independent bools, so the type lets several roles
            /// claim either at once, and DefaultOrder carries no uniqueness rule.
            /// </summary>
            bool IsDefault { get; set; }
            bool DefaultForAdmin { get; set; }
            int DefaultOrder { get; set; }
            bool PermissionOnly { get; set; }
            string Description { get; set; }
            PermissionSequence Permission { get; set; }
            ApplicationRoleApplyPermissionsFromSequence ApplyPermissionsFrom { get; set; }
            ApplicationRoleDisableIfPresentSequence DisableIfPresent { get; set; }
            string ApplyOtherPermissions { get; set; }
            ApplicationRoleStagesSequence Stages { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This shape has the same members as IApplicationRoleDisableIfPresent: one Role string
        /// plus audit members and ID. The two differ only in which collection holds them, so code
        /// cannot tell them apart by shape alone.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleApplyPermissionsFrom")]
        public interface IApplicationRoleApplyPermissionsFrom
        {
            string Role { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleDisableIfPresent")]
        public interface IApplicationRoleDisableIfPresent
        {
            string Role { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Type and FormLayoutStyle use FieldDefinitionWorkflowsStages-prefixed types, outside the
        /// Application naming. Roles restrict a stage through three fixed slots, RestrictToRole1,
        /// RestrictToRole2 and RestrictToRole3, rather than a collection, so a fourth role needs a
        /// change to the interface. Slots 2 and 3 are declared after RunThisStageInstead.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleStages")]
        public interface IApplicationRoleStages
        {
            string StageTitle { get; set; }
            string RestrictToRole1 { get; set; }
            bool IsButton { get; set; }
            FieldDefinitionWorkflowsStagesType_DD Type { get; set; }
            string InternalName { get; set; }
            /// <summary>
            /// Condition, ProgressIf and VisibleCondition are held as strings, so their syntax is
            /// checked only by whatever evaluates them.
            /// </summary>
            string Condition { get; set; }
            string RunThisStageInstead { get; set; }
            string RestrictToRole2 { get; set; }
            string RestrictToRole3 { get; set; }
            string Icon { get; set; }
            string Color { get; set; }
            string BackColor { get; set; }
            string Description { get; set; }
            /// <summary>
            /// OverrideInternalName is a flag beside the InternalName string, and the type lets
            /// InternalName be set while the flag is false.
            /// </summary>
            bool OverrideInternalName { get; set; }
            bool ManualProgress { get; set; }
            string ProgressIf { get; set; }
            string VisibleCondition { get; set; }
            bool PopUpAction { get; set; }
            FieldDefinitionWorkflowsStagesFormLayoutStyle_DD FormLayoutStyle { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A deployment target shape: file path and URL, a DataStoreTypes choice, SQL Server
        /// connection parts, single nested MongoDBOptions and Advanced blocks, and a
        /// SelectedModules collection.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServer")]
        public interface IApplicationServer
        {
            string Name { get; set; }
            DeploymentType TargetType { get; set; }
            string PathOfAppFiles { get; set; }
            string UrlOfApp { get; set; }
            string OverrideAppName { get; set; }
            DataStoreTypes DataStore { get; set; }
            /// <summary>
            /// Connection details come as four separate strings (SqlServer, SqlServerInstance,
            /// SqlServerLogin, DatabaseName), so no connection string is held whole here. Joining
            /// them is left to the code that reads them.
            /// </summary>
            string SqlServer { get; set; }
            string SqlServerInstance { get; set; }
            string SqlServerLogin { get; set; }
            string DatabaseName { get; set; }
            /// <summary>
            /// PrefixTables is a flag beside the SetTablePrefix string, and the type lets a prefix
            /// be set while the flag is false.
            /// </summary>
            bool PrefixTables { get; set; }
            string SetTablePrefix { get; set; }
            string PdfBroker { get; set; }
            bool PdfGeneration { get; set; }
            string OverrideDocFolder { get; set; }
            bool ExternalHosting { get; set; }
            ApplicationServerSelectedModulesSequence SelectedModules { get; set; }
            /// <summary>
            /// Unlike the Sequence-typed members, MongoDBOptions and Advanced each hold one nested
            /// object. They are typed by the concrete ApplicationServerMongoDBOptions and
            /// ApplicationServerAdvanced classes rather than the interfaces declared below.
            /// </summary>
            ApplicationServerMongoDBOptions MongoDBOptions { get; set; }
            ApplicationServerAdvanced Advanced { get; set; }
            bool _Public { get; set; }
            bool IsHostedIIS { get; set; }
            /// <summary>
            /// An int DBEngineVersion appears both here and on IApplicationServerAdvanced. The
            /// contracts do not say which applies when both are set and differ.
            /// </summary>
            int DBEngineVersion { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Advanced server settings cover a DefaultDatabase file, feed source and target strings
        /// with a frequency and a maximum age, title, description, logo and colour overrides, and
        /// guest-access flags.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerAdvanced")]
        public interface IApplicationServerAdvanced
        {
            ZenriNex.FileData DefaultDatabase { get; set; }
            string FeedFromURL { get; set; }
            string FeedFromFile { get; set; }
            string FeedToFile { get; set; }
            /// <summary>
            /// FeedFromFrequency is an int with no unit in its name, while FeedFileMaxDays is a
            /// double, so fractional days such as 0.5 fit.
            /// </summary>
            int FeedFromFrequency { get; set; }
            double FeedFileMaxDays { get; set; }
            string OverrideTitle { get; set; }
            string OverrideDescription { get; set; }
            ZenriNex.FileData OverrideLogo { get; set; }
            string BackColor1 { get; set; }
            string BackColor2 { get; set; }
            /// <summary>
            /// The two guest-access bools give four combinations, and the type forbids none of
            /// them, including AllowGuestAccess true with OverrideGuestAccess false.
            /// </summary>
            bool OverrideGuestAccess { get; set; }
            bool AllowGuestAccess { get; set; }
            int DBEngineVersion { get; set; }
            bool ShowGotoList { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// The three timeout members are doubles whose names say milliseconds, so 30000 would read
        /// as 30 seconds. The type sets no lower bound, so zero or negative values pass through.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerMongoDBOptions")]
        public interface IApplicationServerMongoDBOptions
        {
            bool LogAllCommands { get; set; }
            string ReplicaSet { get; set; }
            bool SlaveOK { get; set; }
            bool DisableSafeMode { get; set; }
            double TimeoutMS { get; set; }
            bool WaitForFSync { get; set; }
            bool SyncToJournal { get; set; }
            double ConnectionTimeoutMS { get; set; }
            double SocketTimeoutMS { get; set; }
            /// <summary>
            /// Each host list item carries a HostName string and an int Port. An int allows values
            /// outside the 0 to 65535 TCP port range, so range checks belong to whoever reads them.
            /// </summary>
            ApplicationServerMongoDBOptionsHostListSequence HostList { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerMongoDBOptionsHostList")]
        public interface IApplicationServerMongoDBOptionsHostList
        {
            string HostName { get; set; }
            int Port { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// Each item holds one Module string, not an IApplicationFeatureModules reference, so a
        /// module is matched by text.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerSelectedModules")]
        public interface IApplicationServerSelectedModules
        {
            string Module { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// A template set holds a Name, a PlatformID string, twelve FileData members for fixed
        /// pages and styles, Notes, and an AdditionalFiles collection for files beyond those fixed
        /// slots.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTemplates")]
        public interface IApplicationTemplates
        {
            string Name { get; set; }
            string PlatformID { get; set; }
            ZenriNex.FileData Master { get; set; }
            ZenriNex.FileData Styles { get; set; }
            ZenriNex.FileData Record { get; set; }
            ZenriNex.FileData DataList { get; set; }
            ZenriNex.FileData Dropdown { get; set; }
            ZenriNex.FileData Error { get; set; }
            ZenriNex.FileData Login { get; set; }
            ZenriNex.FileData SearchInput { get; set; }
            ZenriNex.FileData SearchResults { get; set; }
            ZenriNex.FileData WebSiteMasterPage { get; set; }
            ZenriNex.FileData WebSiteLoginPage { get; set; }
            ZenriNex.FileData HomePage { get; set; }
            string Notes { get; set; }
            ApplicationTemplatesAdditionalFilesSequence AdditionalFiles { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        /// <summary>
        /// This shape holds file content and its Filename string, in the reverse order of
        /// IApplicationFieldViewersSupportFiles and spelled Filename rather than FileName. The
        /// spelling matters to any code or serializer that maps members by name.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTemplatesAdditionalFiles")]
        public interface IApplicationTemplatesAdditionalFiles
        {
            ZenriNex.FileData File { get; set; }
            string Filename { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
    }
}
