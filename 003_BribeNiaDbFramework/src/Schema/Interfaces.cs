#pragma warning disable 1591

/// <summary />
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Xml.Serialization;

    using ZenriNex;

    /// <summary />
    public partial class Interfaces {

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypes")]
        [CeliumGenerated()]
        public interface IActionInputTypes {
            /// <summary>
            /// Seven of the members here have a type whose name is exactly the TypeName of an
            /// ActionInputTypes interface declared below, so one record of this shape groups the
            /// separate action input records, one property per action.
            /// </summary>
            ActionInputTypesSubmitCodeModule SubmitCodeModule { set; get; }
            ActionInputTypesNewApp NewApp { set; get; }
            ActionInputTypesPublishConfig PublishConfig { set; get; }
            ActionInputTypesQuickPublish QuickPublish { set; get; }
            ActionInputTypesImportSpreadsheetStructure ImportSpreadsheetStructure { set; get; }
            ActionInputTypesNewCalcField NewCalcField { set; get; }
            ActionInputTypesSetDefaultData SetDefaultData { set; get; }
            /// <summary>
            /// Unlike the seven members above, NewAppTab and SampleForm use the Sequence-suffixed
            /// types instead of the single ActionInputTypesNewAppTab and ActionInputTypesSampleForm
            /// types.
            /// </summary>
            ActionInputTypesNewAppTabSequence NewAppTab { set; get; }
            ActionInputTypesSampleFormSequence SampleForm { set; get; }
            /// <summary>
            /// _CreatedBy, _CreatedDate, _ModifiedBy, _ModifiedDate and ID appear in this order on
            /// every interface except the five BL-prefixed ones. No base interface is shared, so a
            /// change to one copy reaches no other interface.
            /// </summary>
            string _CreatedBy { set; get; }
            /// <summary>
            /// DateTime is a value type, so an implementer cannot hold null here, and an unset date
            /// has to be some DateTime value such as default(DateTime).
            /// </summary>
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            /// <summary>
            /// ID is a string on every interface in this file, not a number or Guid. Comparing or
            /// sorting records by ID therefore works on text.
            /// </summary>
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesImportSpreadsheetStructure")]
        [CeliumGenerated()]
        public interface IActionInputTypesImportSpreadsheetStructure {
            string Title { set; get; }
            string Location { set; get; }
            /// <summary>
            /// SpreadsheetData is a single string, not ZenriNex.FileData like the code-module
            /// files. Spreadsheet content must reach this shape already turned into text.
            /// </summary>
            string SpreadsheetData { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewApp")]
        [CeliumGenerated()]
        public interface IActionInputTypesNewApp {
            string Name { set; get; }
            /// <summary>
            /// DataStore uses DataStoreTypes, which this file does not declare. Name and
            /// ServerHostName are free text, and nothing in this interface limits their format.
            /// </summary>
            DataStoreTypes DataStore { set; get; }
            string ServerHostName { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewAppTab")]
        [CeliumGenerated()]
        public interface IActionInputTypesNewAppTab {
            string Name { set; get; }
            /// <summary>
            /// ForWorkflow uses a _DD-suffixed type rather than a string, as do several members of
            /// IAdhocReportConfig, IAdhocReportConfigLevel and IApplicationActions.
            /// </summary>
            ActionInputTypesNewAppTabForWorkflow_DD ForWorkflow { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewCalcField")]
        [CeliumGenerated()]
        public interface IActionInputTypesNewCalcField {
            string NewName { set; get; }
            string Field1 { set; get; }
            /// <summary>
            /// Field1 and Field2 are plain strings on either side of one OperatorTypes value. An
            /// instance therefore holds exactly two operands and one operator, and a longer
            /// expression cannot fit in a single record.
            /// </summary>
            OperatorTypes Operator { set; get; }
            string Field2 { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesPublishConfig")]
        [CeliumGenerated()]
        public interface IActionInputTypesPublishConfig {
            /// <summary>
            /// IActionInputTypesPublishConfig and IActionInputTypesQuickPublish declare the same
            /// eleven members in the same order but are separate interfaces. A class that
            /// implements one is not usable as the other, and a member added to one must be added
            /// to the other by hand to keep them alike.
            /// </summary>
            string Changes { set; get; }
            string ToDoItem { set; get; }
            DateTime ReleaseDate { set; get; }
            string Server { set; get; }
            bool Patch { set; get; }
            /// <summary>
            /// Delay is a double, so fractional values are representable. This interface gives it
            /// no unit.
            /// </summary>
            double Delay { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesQuickPublish")]
        [CeliumGenerated()]
        public interface IActionInputTypesQuickPublish {
            string Changes { set; get; }
            string ToDoItem { set; get; }
            /// <summary>
            /// ReleaseDate, Patch and Delay are value types, so every quick-publish input always
            /// carries some date, flag and number, even where the caller set none.
            /// </summary>
            DateTime ReleaseDate { set; get; }
            string Server { set; get; }
            bool Patch { set; get; }
            double Delay { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSampleForm")]
        [CeliumGenerated()]
        public interface IActionInputTypesSampleForm {
            /// <summary>
            /// Form is the only member besides the five shared ones. IActionInputTypes refers to
            /// this shape only through ActionInputTypesSampleFormSequence.
            /// </summary>
            SampleForms Form { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSetDefaultData")]
        [CeliumGenerated()]
        public interface IActionInputTypesSetDefaultData {
            /// <summary>
            /// App is a plain string, not the Application type whose interface is declared further
            /// down, so the link to an application is made by text.
            /// </summary>
            string App { set; get; }
            string UserName { set; get; }
            string Password { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSubmitCodeModule")]
        [CeliumGenerated()]
        public interface IActionInputTypesSubmitCodeModule {
            /// <summary>
            /// Both files use the ZenriNex.FileData type from the ZenriNex namespace imported
            /// above.
            /// </summary>
            ZenriNex.FileData DllFile { set; get; }
            /// <summary>
            /// SymbolFile is a property separate from DllFile, so an implementer can set either
            /// file without the other.
            /// </summary>
            ZenriNex.FileData SymbolFile { set; get; }
            string Description { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfig")]
        [CeliumGenerated()]
        public interface IAdhocReportConfig {
            string Title { set; get; }
            bool Enabled { set; get; }
            /// <summary>
            /// ReportOn, CustomView and ForceFormat use _DD-suffixed types, while PageOrientation
            /// and PageType use ReportPageOrientation and ReportPageType. None of these types is
            /// declared in this file.
            /// </summary>
            AdhocReportConfigReportOn_DD ReportOn { set; get; }
            string Icon { set; get; }
            bool ShowRecordTitle { set; get; }
            bool ShowTitle { set; get; }
            bool ShowDate { set; get; }
            bool ShowFilters { set; get; }
            bool AllowUserSubs { set; get; }
            string ColorSet { set; get; }
            /// <summary>
            /// HorizontalSlotsPerPage and FontSizePts are doubles, so they accept fractional
            /// values.
            /// </summary>
            double HorizontalSlotsPerPage { set; get; }
            double FontSizePts { set; get; }
            ReportPageOrientation PageOrientation { set; get; }
            ReportPageType PageType { set; get; }
            bool FixedLayout { set; get; }
            string VisibleCondition { set; get; }
            /// <summary>
            /// Level holds the report's top levels as an AdhocReportConfigLevelSequence.
            /// IAdhocReportConfigLevel.SubLevel has this same type, so levels can nest to any
            /// depth, and code that walks a report must recurse through SubLevel.
            /// </summary>
            AdhocReportConfigLevelSequence Level { set; get; }
            AdhocReportConfigRenderScript RenderScript { set; get; }
            /// <summary>
            /// RequiredRoles uses AdhocReportConfigRequiredRolesSequence, while RequiredModules
            /// uses FeatureModuleListSequence. IApplicationActions uses that same
            /// FeatureModuleListSequence for its own RequiredModules.
            /// </summary>
            AdhocReportConfigRequiredRolesSequence RequiredRoles { set; get; }
            FeatureModuleListSequence RequiredModules { set; get; }
            bool FooterShowPages { set; get; }
            ZenriNex.FileData FooterImage { set; get; }
            bool FooterSkipFirstPage { set; get; }
            string FooterText { set; get; }
            string Tag { set; get; }
            AdhocReportConfigCustomView_DD CustomView { set; get; }
            AdhocReportConfigForceFormat_DD ForceFormat { set; get; }
            /// <summary>
            /// ForceHTML is a separate bool next to ForceFormat, so an instance can hold a value in
            /// both at once. This interface declares no rule about which one takes precedence.
            /// </summary>
            bool ForceHTML { set; get; }
            double MarginLeft { set; get; }
            double MarginRight { set; get; }
            double MarginTop { set; get; }
            double MarginBottom { set; get; }
            /// <summary>
            /// FilterPrepareScript, like RenderScript above, wraps one script string in its own
            /// interface. Each script therefore carries its own ID and audit members instead of
            /// being a bare string on the report.
            /// </summary>
            AdhocReportConfigFilterPrepareScript FilterPrepareScript { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigFilterPrepareScript")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigFilterPrepareScript {
            string PrepareScript { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevel")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevel {
            string InternalName { set; get; }
            string Title { set; get; }
            string Description { set; get; }
            string RootField { set; get; }
            /// <summary>
            /// Type and ProcessType use ReportDisplayType and ReportLevelProcessType, while
            /// LayoutVariation and VerticalAlignment use _DD-suffixed types. The level's behavior
            /// settings are split across these differently named types.
            /// </summary>
            ReportDisplayType Type { set; get; }
            AdhocReportConfigLevelLayoutVariation_DD LayoutVariation { set; get; }
            ReportLevelProcessType ProcessType { set; get; }
            string RecurseThroughField { set; get; }
            bool CollectDeep { set; get; }
            bool LinksFrom { set; get; }
            bool Flatten { set; get; }
            bool AddIndex { set; get; }
            bool AggregateOnly { set; get; }
            string CalculationFormula { set; get; }
            string Condition { set; get; }
            /// <summary>
            /// LimitRows is a double, not an int, so a fractional row limit can be stored even
            /// though rows are whole.
            /// </summary>
            double LimitRows { set; get; }
            bool FitToContent { set; get; }
            double WidthPercent { set; get; }
            string HeaderNote { set; get; }
            string FooterNote { set; get; }
            bool FixedSizeColumns { set; get; }
            bool ShowSubLevelHeader { set; get; }
            double Position { set; get; }
            /// <summary>
            /// SectionAlignment uses AlignmentTypes, the same type that
            /// IAdhocReportConfigLevelFieldRef uses for Alignment and HeaderAlignment.
            /// </summary>
            AlignmentTypes SectionAlignment { set; get; }
            AdhocReportConfigLevelVerticalAlignment_DD VerticalAlignment { set; get; }
            int LeftMargin { set; get; }
            double TopMargin { set; get; }
            double SectionSpan { set; get; }
            bool PageBreakAfter { set; get; }
            bool UserSelectable { set; get; }
            bool IsCritical { set; get; }
            bool IgnoreContext { set; get; }
            bool SideBySide { set; get; }
            /// <summary>
            /// Source, ReUseField, ReUseReport and ReUseLevel are plain strings. They refer to
            /// other items by text, and nothing in this type updates them if those items are
            /// renamed.
            /// </summary>
            string Source { set; get; }
            string ReUseField { set; get; }
            string ReUseReport { set; get; }
            string ReUseLevel { set; get; }
            /// <summary>
            /// FieldRef is a sequence of the IAdhocReportConfigLevelFieldRef shape, giving each
            /// level its own list of fields beside its SubLevel list.
            /// </summary>
            AdhocReportConfigLevelFieldRefSequence FieldRef { set; get; }
            AdhocReportConfigLevelSequence SubLevel { set; get; }
            /// <summary>
            /// DefaultRendition and TitleRendition use FieldFormatting, and ConditionalRenditions
            /// uses ConditionalFormattingSequence. IAdhocReportConfigLevelFieldRef uses the same
            /// two types, so formatting is declared the same way for a level and for a field.
            /// </summary>
            FieldFormatting DefaultRendition { set; get; }
            FieldFormatting TitleRendition { set; get; }
            /// <summary>
            /// Coloring, ChartOptions, ScriptSource and CustomRender are single objects, not
            /// sequences. Each is typed with the TypeName of one of the interfaces declared after
            /// this one.
            /// </summary>
            AdhocReportConfigLevelColoring Coloring { set; get; }
            AdhocReportConfigLevelChartOptions ChartOptions { set; get; }
            AdhocReportConfigLevelScriptSource ScriptSource { set; get; }
            AdhocReportConfigLevelCustomRender CustomRender { set; get; }
            ConditionalFormattingSequence ConditionalRenditions { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelChartOptions")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevelChartOptions {
            string ChartTitle { set; get; }
            string YAxisTitle { set; get; }
            string YAxisFormat { set; get; }
            /// <summary>
            /// HeightPercent is an int while Thickness is a double. HeightPercent, Thickness and
            /// the four bool flags are value types and always hold a value; only the three title
            /// and format strings can be null.
            /// </summary>
            int HeightPercent { set; get; }
            bool SmoothLines { set; get; }
            double Thickness { set; get; }
            bool ShowDataPoints { set; get; }
            bool ShowChartShadow { set; get; }
            bool ShowLineShadow { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelColoring")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevelColoring {
            /// <summary>
            /// ShowBorder, HorizGridLines and VerticalGridLines are bools. The color members that
            /// follow are strings, so this interface puts no format on a color value.
            /// </summary>
            bool ShowBorder { set; get; }
            bool HorizGridLines { set; get; }
            bool VerticalGridLines { set; get; }
            string GridColor { set; get; }
            string BackColor { set; get; }
            string BandColor { set; get; }
            string HeaderColor { set; get; }
            string TextColor { set; get; }
            /// <summary>
            /// The eight chart colors are numbered members, not a sequence, so a ninth color needs
            /// a new member here and in every implementer.
            /// </summary>
            string ChartColor1 { set; get; }
            string ChartColor2 { set; get; }
            string ChartColor3 { set; get; }
            string ChartColor4 { set; get; }
            string ChartColor5 { set; get; }
            string ChartColor6 { set; get; }
            string ChartColor7 { set; get; }
            string ChartColor8 { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelCustomRender")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevelCustomRender {
            /// <summary>
            /// RenderScript and RenderTemplate are two plain strings held in one record, so a
            /// custom render can carry both at the same time.
            /// </summary>
            string RenderScript { set; get; }
            string RenderTemplate { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelFieldRef")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevelFieldRef {
            string NewTitle { set; get; }
            /// <summary>
            /// Reference, InternalName and ColumnGroupTitle are independent strings. The interface
            /// does not require any of them to be set.
            /// </summary>
            string Reference { set; get; }
            string InternalName { set; get; }
            string ColumnGroupTitle { set; get; }
            string CalculationFormula { set; get; }
            string Condition { set; get; }
            string Format { set; get; }
            /// <summary>
            /// Sort, TotalType and Filter use SortType, ReportAggregates and AdhocFieldFilterTypes.
            /// None of these types is declared in this file.
            /// </summary>
            SortType Sort { set; get; }
            bool GroupBy { set; get; }
            ReportAggregates TotalType { set; get; }
            bool Hide { set; get; }
            /// <summary>
            /// UserPosition and Position are two separate doubles, so a field keeps both values
            /// side by side.
            /// </summary>
            double UserPosition { set; get; }
            bool Stack { set; get; }
            double MinWidth { set; get; }
            AlignmentTypes Alignment { set; get; }
            AlignmentTypes HeaderAlignment { set; get; }
            double Position { set; get; }
            AdhocFieldFilterTypes Filter { set; get; }
            string FilterPrompt { set; get; }
            string Source { set; get; }
            FieldFormatting Rendition { set; get; }
            ConditionalFormattingSequence ConditionalRenditions { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelScriptSource")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigLevelScriptSource {
            /// <summary>
            /// IAdhocReportConfigRenderScript, IApplicationActionsInlineScript and
            /// IApplicationActionsPrepareScript declare the same member list as this interface.
            /// Each has its own TypeName, so the XML type tells which role a given Script string
            /// plays.
            /// </summary>
            string Script { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigRenderScript")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigRenderScript {
            string Script { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigRequiredRoles")]
        [CeliumGenerated()]
        public interface IAdhocReportConfigRequiredRoles {
            /// <summary>
            /// IApplicationActionsRequiredRoles declares the same members as this interface under a
            /// different TypeName, so one role entry cannot stand in for the other.
            /// </summary>
            string Role { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Application")]
        [CeliumGenerated()]
        public interface IApplication {
            string Name { set; get; }
            string Title { set; get; }
            string LogoText { set; get; }
            string CreatedBy { set; get; }
            ZenriNex.FileData LogoFile { set; get; }
            bool WorkflowEnabled { set; get; }
            bool RequireLogin { set; get; }
            bool AllowUserSignUp { set; get; }
            bool EnableGuestSignup { set; get; }
            bool UserGroups { set; get; }
            bool EnableSearch { set; get; }
            /// <summary>
            /// AdminUserID and AdminUserPassword are plain string members of the application
            /// record, like its other settings.
            /// </summary>
            string AdminUserID { set; get; }
            string AdminUserPassword { set; get; }
            bool AddHomePage { set; get; }
            bool QRCodeSupport { set; get; }
            bool PrimarilyWebMode { set; get; }
            string MajorVersion { set; get; }
            /// <summary>
            /// BuildNumber is a double while MajorVersion is a string, so a full version is split
            /// across two differently typed members.
            /// </summary>
            double BuildNumber { set; get; }
            string StartupView { set; get; }
            bool IsBeta { set; get; }
            bool MultiTenant { set; get; }
            bool EnableWiki { set; get; }
            /// <summary>
            /// Model is both the member name and its type name, which C# allows. Inside an
            /// implementing class, the name Model is resolved to the property or the type from
            /// context.
            /// </summary>
            Model Model { set; get; }
            /// <summary>
            /// Plugin here is a CodeModuleSequence, while IApplicationActions.Plugin is a single
            /// string.
            /// </summary>
            CodeModuleSequence Plugin { set; get; }
            string CompanyName { set; get; }
            string ShortCompanyName { set; get; }
            string Copyright { set; get; }
            string Description { set; get; }
            /// <summary>
            /// The thirteen back-color members are plain strings in numbered and suffixed groups,
            /// with no format rule in this interface.
            /// </summary>
            string BackColor { set; get; }
            string BackColor2 { set; get; }
            string BackColorButton { set; get; }
            string BackColor3 { set; get; }
            string BackColorLight { set; get; }
            string BackColorLight2 { set; get; }
            string BackColorLight3 { set; get; }
            string BackColorLighter { set; get; }
            string BackColorLighter2 { set; get; }
            string BackColorLighter3 { set; get; }
            string BackColorSel { set; get; }
            string BackColorSel2 { set; get; }
            string BackColorSel3 { set; get; }
            /// <summary>
            /// AdhocReports is an AdhocReportConfigSequence, which links an application to the
            /// IAdhocReportConfig shape above. Report uses a separate ReportConfigSequence type.
            /// </summary>
            AdhocReportConfigSequence AdhocReports { set; get; }
            ReportConfigSequence Report { set; get; }
            ApplicationUserStorySequence UserStory { set; get; }
            ApplicationActionsSequence Actions { set; get; }
            ApplicationJobSequence Job { set; get; }
            ApplicationRoleSequence Role { set; get; }
            ApplicationLanguagesSequence Languages { set; get; }
            ApplicationServerSequence Server { set; get; }
            ApplicationGlossarySequence Glossary { set; get; }
            ApplicationFieldViewersSequence FieldViewers { set; get; }
            ApplicationMultiTenancyOptions MultiTenancyOptions { set; get; }
            ApplicationFeatureModulesSequence FeatureModules { set; get; }
            ApplicationTemplatesSequence Templates { set; get; }
            ApplicationHowToEntrySequence HowToEntry { set; get; }
            /// <summary>
            /// _Public sits among the sequence members, not with the five shared members at the
            /// end, but like them it starts with an underscore.
            /// </summary>
            bool _Public { set; get; }
            ApplicationTutorialGroupSequence TutorialGroup { set; get; }
            ApplicationChangeLogSequence ChangeLog { set; get; }
            ApplicationAdvanced Advanced { set; get; }
            ApplicationToDoListSequence ToDoList { set; get; }
            ApplicationNotificationsSequence Notifications { set; get; }
            ApplicationHelpSequence Help { set; get; }
            ApplicationReportSubscriptionsSequence ReportSubscriptions { set; get; }
            ApplicationNotificationTemplatesSequence NotificationTemplates { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActions")]
        [CeliumGenerated()]
        public interface IApplicationActions {
            string TitleOverride { set; get; }
            ActionHandlerType ActionType { set; get; }
            /// <summary>
            /// Plugin, Handler, SystemHandlerID, Script and InlineScript are declared side by side.
            /// Nothing in this interface says which of them a given ActionType reads.
            /// </summary>
            string Plugin { set; get; }
            string Handler { set; get; }
            string SystemHandlerID { set; get; }
            string ScriptInputType { set; get; }
            bool RunAsSystem { set; get; }
            string Icon { set; get; }
            bool IsPrimary { set; get; }
            bool QuickAccess { set; get; }
            string SpecificTab { set; get; }
            bool SupportsLists { set; get; }
            string Script { set; get; }
            /// <summary>
            /// ScriptNestedType is a FieldDefinitionSequence while ScriptInputType is a string, so
            /// a script's input can be named by text or defined inline.
            /// </summary>
            FieldDefinitionSequence ScriptNestedType { set; get; }
            /// <summary>
            /// PrepareScript and InlineScript each wrap a single Script string in their own
            /// interfaces declared just below.
            /// </summary>
            ApplicationActionsPrepareScript PrepareScript { set; get; }
            ApplicationActionsInlineScript InlineScript { set; get; }
            FieldDefinitionHelpSequence HelpPages { set; get; }
            /// <summary>
            /// RequiredRoles uses ApplicationActionsRequiredRolesSequence, not the report's
            /// AdhocReportConfigRequiredRolesSequence, even though both role entry interfaces have
            /// identical members.
            /// </summary>
            ApplicationActionsRequiredRolesSequence RequiredRoles { set; get; }
            FeatureModuleListSequence RequiredModules { set; get; }
            string OverrideActionType { set; get; }
            bool SameScreen { set; get; }
            ApplicationsActionsFormLayoutStyle_DD FormLayoutStyle { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsInlineScript")]
        [CeliumGenerated()]
        public interface IApplicationActionsInlineScript {
            string Script { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsPrepareScript")]
        [CeliumGenerated()]
        public interface IApplicationActionsPrepareScript {
            string Script { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsRequiredRoles")]
        [CeliumGenerated()]
        public interface IApplicationActionsRequiredRoles {
            string Role { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLApplicationsNewApplicationTab")]
        [CeliumGenerated()]
        public interface IBLApplicationsNewApplicationTab {
            /// <summary>
            /// The BL-prefixed interfaces carry no audit members. Here Name and ID are the whole
            /// contract.
            /// </summary>
            string Name { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLFieldDefinitionAddReport")]
        [CeliumGenerated()]
        public interface IBLFieldDefinitionAddReport {
            /// <summary>
            /// Title and ID are the only members, with no audit fields.
            /// </summary>
            string Title { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLUsersUpdatePassword")]
        [CeliumGenerated()]
        public interface IBLUsersUpdatePassword {
            /// <summary>
            /// NewPassword is a plain string. This interface has no member for a confirmation
            /// value.
            /// </summary>
            string NewPassword { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__InstallSampleApp")]
        [CeliumGenerated()]
        public interface IBL__InstallSampleApp {
            /// <summary>
            /// SampleApp uses a _DD-suffixed type, and ID is the only other member.
            /// </summary>
            SampleApp_DD SampleApp { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__NewUserSignUp")]
        [CeliumGenerated()]
        public interface IBL__NewUserSignUp {
            string Login { set; get; }
            string FirstName { set; get; }
            string LastName { set; get; }
            /// <summary>
            /// EnterYourEMail and EnterYourEMailAgain are declared as independent strings. This
            /// interface has no rule that ties the two together.
            /// </summary>
            string EnterYourEMail { set; get; }
            string EnterYourEMailAgain { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Wiki")]
        [CeliumGenerated()]
        public interface IWiki {
            string Title { set; get; }
            string Source { set; get; }
            string View { set; get; }
            /// <summary>
            /// Comments is a WikiCommentsSequence, which links a wiki page to the IWikiComments
            /// shape below.
            /// </summary>
            WikiCommentsSequence Comments { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }

        /// <remarks/>
        [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="WikiComments")]
        [CeliumGenerated()]
        public interface IWikiComments {
            /// <summary>
            /// EnteredBy and DateEntered are declared in addition to _CreatedBy and _CreatedDate.
            /// One comment therefore holds two author values and two date values, and nothing in
            /// this type keeps them equal.
            /// </summary>
            string EnteredBy { set; get; }
            DateTime DateEntered { set; get; }
            string Title { set; get; }
            string Comment { set; get; }
            string _CreatedBy { set; get; }
            DateTime _CreatedDate { set; get; }
            string _ModifiedBy { set; get; }
            DateTime _ModifiedDate { set; get; }
            string ID { set; get; }
        }
    }
}
