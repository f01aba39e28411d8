namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Container for the contracts that describe stored field-definition settings. Every nested
    /// interface repeats the same five bookkeeping members (_CreatedBy, _CreatedDate, _ModifiedBy,
    /// _ModifiedDate, ID), so code that handles any entry generically can rely on them being
    /// present on all of them.
    /// </summary>
    public partial class Interfaces {
        
        /// <summary>
        /// All contracts share one XML namespace, and each TypeName drops the leading "I" of the
        /// interface name. Renaming a TypeName or changing the namespace changes the XML names the
        /// type is bound to, so XML written under the old names may no longer map onto this type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCalendarOptions")]
        public interface IFieldDefinitionFeaturesCalendarOptions {

            /// <summary>
            /// Label of this field
            /// </summary>
            string DateStartField { get; set; }
            /// <summary>
            /// Label of this field
            /// </summary>
            string DateEndField { get; set; }
            /// <summary>
            /// Label of this field
            /// </summary>
            string TitleField { get; set; }
            /// <summary>
            /// Label of this field
            /// </summary>
            string DetailsField { get; set; }
            /// <summary>
            /// Unlike its neighbours this member has no summary, but it is still part of the
            /// contract and is implemented like the others.
            /// </summary>
            string CalendarFilter { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double MaximumEvents { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool DefaultView { get; set; }
            /// <summary>
            /// From here on the five bookkeeping members recur unchanged in every contract. Keep
            /// their names and types identical across interfaces so shared handling code keeps
            /// working.
            /// </summary>
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            /// <summary>
            /// ID is a string, not a numeric or Guid type, so any comparison or lookup by ID is a
            /// string comparison.
            /// </summary>
            string ID { get; set; }
        }
        
        /// <summary>
        /// Chart settings. The title and value can each come either from a field name or from a
        /// formula, because both pairs are separate members here.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesChartOptions")]
        public interface IFieldDefinitionFeaturesChartOptions {

            /// <summary>
            /// Label of this field
            /// </summary>
            CustomViewChartTypes ChartType { get; set; }
            /// <summary>
            /// ShortName, Caption and SubCaption are free text. The shown contract sets no length
            /// or format limits on them.
            /// </summary>
            string ShortName { get; set; }
            string Caption { get; set; }
            string SubCaption { get; set; }
            string TitleField { get; set; }
            string TitleFormula { get; set; }
            string ValueField { get; set; }
            string ValueFormula { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            CustomViewChartAggregation TitleAggregation { get; set; }
            string Filter { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Composite list settings. Source and Calculations are sequence types that hold many
        /// entries each, not single objects.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeList")]
        public interface IFieldDefinitionFeaturesCompositeList {

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFeaturesCompositeListSourceSequence Source { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFeaturesCompositeListCalculationsSequence Calculations { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool IndexField { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AutoUpdate { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string Description { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single calculation entry: a formula whose result goes to TargetField, with free-text
        /// Notes.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListCalculations")]
        public interface IFieldDefinitionFeaturesCompositeListCalculations {

            /// <summary>
            /// Label of this field
            /// </summary>
            string TargetField { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string Formula { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string Notes { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single source entry. It owns its own FieldList sequence, so field mappings are nested
        /// per source rather than shared.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListSource")]
        public interface IFieldDefinitionFeaturesCompositeListSource {

            /// <summary>
            /// Label of this field
            /// </summary>
            string Root { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string SubField { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double OrderID { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFeaturesCompositeListSourceFieldListSequence FieldList { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single field mapping inside a source: Field feeds TargetField, and Pos orders the
        /// mappings.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListSourceFieldList")]
        public interface IFieldDefinitionFeaturesCompositeListSourceFieldList {

            /// <summary>
            /// Label of this field
            /// </summary>
            string Field { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string TargetField { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool Continue { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double Pos { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Gantt settings. Every member is a string, including Milestones, so no type check applies
        /// to any of them at this level.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesGanttChartOptions")]
        public interface IFieldDefinitionFeaturesGanttChartOptions {
            string ChartName { get; set; }
            string Caption { get; set; }
            string NameField { get; set; }
            string DateStartField { get; set; }
            string DateEndField { get; set; }
            string CategoryField { get; set; }
            string ContinuityReference { get; set; }
            string Milestones { get; set; }
            string MilestonesDateField { get; set; }
            string Filter { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Kanban settings. ColWidth is the only int among these contracts' sizing members, so
        /// unlike the double members it cannot hold fractions.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesKanbanOptions")]
        public interface IFieldDefinitionFeaturesKanbanOptions {

            /// <summary>
            /// Label of this field
            /// </summary>
            bool DefaultView { get; set; }
            string GroupByField { get; set; }
            string SecondaryField { get; set; }
            string ScreenTitle { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            int ColWidth { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Link-field entry. Type is a free string here rather than an enum, so its allowed values
        /// are not enforced by this contract.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesLinkFields")]
        public interface IFieldDefinitionFeaturesLinkFields {
            string Type { get; set; }
            string OverrideTabName { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double _Position { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Map settings. The five numbered address members are separate properties, not a list, so
        /// at most five address parts fit.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesMapOptions")]
        public interface IFieldDefinitionFeaturesMapOptions {

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ShowLongLat { get; set; }
            string AddressField1 { get; set; }
            string AddressField2 { get; set; }
            string AddressField3 { get; set; }
            string AddressField4 { get; set; }
            string AddressField5 { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool SetCurrentLocation { get; set; }
            string Filter { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Tag settings: only a location and a title, plus the bookkeeping members.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTagOptions")]
        public interface IFieldDefinitionFeaturesTagOptions {
            string TagListLocation { get; set; }
            string TagSelectorFieldTitle { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Tickler settings hold two nested sequences, TypesToShow and ReUseTicklers. Each entry in
        /// them is described by its own contract below.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptions")]
        public interface IFieldDefinitionFeaturesTicklerOptions {
            string ReportTitle { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence TypesToShow { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence ReUseTicklers { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single ReUseTicklers entry. All of its members are strings.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptionsReUseTicklers")]
        public interface IFieldDefinitionFeaturesTicklerOptionsReUseTicklers {
            string TypeToUse { get; set; }
            string ForeignLinkField { get; set; }
            string TicklerFileSource { get; set; }
            string TicklerReport { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single TypesToShow entry. DueDate, AmountField and CommentField are strings, so they
        /// name things rather than hold a typed date or amount.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptionsTypesToShow")]
        public interface IFieldDefinitionFeaturesTicklerOptionsTypesToShow {
            string Title { get; set; }
            string Type { get; set; }
            string TypeToUse { get; set; }
            string RecordNameField { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool WebLinks { get; set; }
            string DueDate { get; set; }
            string AmountField { get; set; }
            string CommentField { get; set; }
            string Condition { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double Position { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }

        /// <summary>
        /// Tree chart settings carry only a filter condition next to the bookkeeping members.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTreeChartOptions")]
        public interface IFieldDefinitionFeaturesTreeChartOptions {
            string FilterCondition { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }

        /// <summary>
        /// Version workflow settings. These are the only summaries here that describe their member
        /// beyond the generic label text.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesVersionWorkflowSettings")]
        public interface IFieldDefinitionFeaturesVersionWorkflowSettings {

            /// <summary>
            /// Role to be Authorized for updating records
            /// </summary>
            string RoleToAuthorize { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            string TextForUpdateButton { get; set; }

            /// <summary>
            /// Summary description for VisibleCondition
            /// </summary>
            string VisibleCondition { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A filter definition. Criteria and DefaultIfRoles are sequences, so one filter can carry
        /// several criteria and several roles.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFilters")]
        public interface IFieldDefinitionFilters {
            string Name { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ApplyByDefault { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddIndexes { get; set; }
            string Description { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFiltersCriteriaSequence Criteria { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFiltersDefaultIfRolesSequence DefaultIfRoles { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double _Position { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single criterion. Operator and SpecialValue are enums, so an unset criterion takes
        /// each enum's zero value, while Value stays a string whatever the field type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFiltersCriteria")]
        public interface IFieldDefinitionFiltersCriteria {
            string Field { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFiltersCriteriaOperator_DD Operator { get; set; }
            string Value { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionFiltersCriteriaSpecialValue_DD SpecialValue { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A single role entry in a filter's DefaultIfRoles list. It holds only the role name.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFiltersDefaultIfRoles")]
        public interface IFieldDefinitionFiltersDefaultIfRoles {
            string Role { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A flag entry. Its only payload is the FlagTypes enum value.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFlags")]
        public interface IFieldDefinitionFlags {

            /// <summary>
            /// Label
            /// </summary>
            FlagTypes FlagType { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A help page entry. It is reused elsewhere through FieldDefinitionHelpSequence, on both
        /// record actions and workflow stages, so a change here affects all three places.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionHelp")]
        public interface IFieldDefinitionHelp {
            string Title { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            HelpEntriesType HelpType { get; set; }
            string LanguageCode { get; set; }
            string Text { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionHelpSupportFilesSequence SupportFiles { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A support file attached to a help page. File is typed as ZenriNex.FileData, not as a
        /// path string.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionHelpSupportFiles")]
        public interface IFieldDefinitionHelpSupportFiles {

            /// <summary>
            /// Label
            /// </summary>
            string Name { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            ZenriNex.FileData File { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A notification entry. It is keyed by Name and triggered per NotificationEventTypes
        /// value, and Condition is a string.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionNotifications")]
        public interface IFieldDefinitionNotifications {

            /// <summary>
            /// Label
            /// </summary>
            string Name { get; set; }
            string Title { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            NotificationEventTypes EventType { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            string Condition { get; set; }
            string Description { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A required-role entry with a Secure flag that defaults to false.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionRequiredRoles")]
        public interface IFieldDefinitionRequiredRoles {

            /// <summary>
            /// Label
            /// </summary>
            string Role { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            bool Secure { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A record action definition. Script text can sit in three places: the Script string
        /// directly on this entry, and the separate PrepareScript and InlineScript objects below.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActions")]
        public interface IFieldDefinitionTypeServicesActions {
            string TitleOverride { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            ActionHandlerType ActionType { get; set; }
            string Condition { get; set; }
            string Icon { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool IsPrimary { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool QuickAccess { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AutoSubmit { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ShowInline { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool SamePage { get; set; }
            /// <summary>
            /// Plugin, Handler and SystemHandlerID are all strings, so this contract does not
            /// enforce that they match ActionType or each other.
            /// </summary>
            string Plugin { get; set; }
            string Handler { get; set; }
            string SystemHandlerID { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool SupportsLists { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool RunAsSystem { get; set; }
            string ScriptInputType { get; set; }
            string Script { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionTypeServicesActionsFormLayoutStyle_DD FormLayoutStyle { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionSequence ScriptNestedType { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionHelpSequence HelpPages { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionTypeServicesActionsPrepareScript PrepareScript { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionTypeServicesActionsInlineScript InlineScript { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionTypeServicesActionsRequiredRolesSequence RequiredRoles { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FeatureModuleListSequence RequiredModules { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Wrapper that holds the inline script as its own entry, with its own ID and bookkeeping
        /// members.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsInlineScript")]
        public interface IFieldDefinitionTypeServicesActionsInlineScript {

            /// <summary>
            /// Label of this field
            /// </summary>
            string Script { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Wrapper that holds the prepare script as its own entry, with its own ID and bookkeeping
        /// members.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsPrepareScript")]
        public interface IFieldDefinitionTypeServicesActionsPrepareScript {

            /// <summary>
            /// Label of this field
            /// </summary>
            string Script { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A role entry for an action. It is a separate contract from IFieldDefinitionRequiredRoles
        /// and does not have the Secure flag.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsRequiredRoles")]
        public interface IFieldDefinitionTypeServicesActionsRequiredRoles {

            /// <summary>
            /// Label
            /// </summary>
            string Role { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// Workflow definition. Most of its switches are bools that default to false, so a new
        /// workflow starts with every one of them off.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflows")]
        public interface IFieldDefinitionWorkflows {
            string Title { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ShowState { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            FieldDefinitionWorkflowsWorkflowType_DD WorkflowType { get; set; }
            /// <summary>
            /// InternalName is a free string, and stages have a member with the same name. The
            /// stage version can be overridden through OverrideInternalName.
            /// </summary>
            string InternalName { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool CreateReport { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool Assignable { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AuditTrail { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ShowButtons { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool QuickAccess { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ThisTabOnly { get; set; }
            string Condition { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool DisableOtherEditing { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesSequence Stages { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddOriginator { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool NotifyOriginator { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool NotificationByStage { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool NotificationByRole { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddFiltersRole { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddFiltersStage { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddMyWorkflowOnlyRole { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool AddMessaging { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ShowKanbanView { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool SuppressWorkflowStartedMessage { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool Repeatable { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool SaveAsDraft { get; set; }
            string Notes { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            FieldDefinitionWorkflowsVersion_DD Version { get; set; }
            string RoleForReport { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A workflow stage. Roles can be given through the numbered members RestrictToRole1, 2 and
        /// 3 and also through the RestrictToRoles sequence, so both sources have to be read.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStages")]
        public interface IFieldDefinitionWorkflowsStages {
            string StageTitle { get; set; }
            string RestrictToRole1 { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            bool IsButton { get; set; }

            /// <summary>
            /// Label
            /// </summary>
            FieldDefinitionWorkflowsStagesType_DD Type { get; set; }
            string InternalName { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesFieldsToSetSequence FieldsToSet { get; set; }
            string Condition { get; set; }
            /// <summary>
            /// RunThisStageInstead is a string reference, so the target stage is named rather than
            /// linked by type.
            /// </summary>
            string RunThisStageInstead { get; set; }
            string RestrictToRole2 { get; set; }
            string RestrictToRole3 { get; set; }
            string Icon { get; set; }
            string Color { get; set; }
            string BackColor { get; set; }
            string Description { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesSequence SubStages { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesWaitForStagesSequence WaitForStages { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesScript Script { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesPrepareScript PrepareScript { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesInlineScript InlineScript { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesRestrictToRolesSequence RestrictToRoles { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool OverrideInternalName { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesFilterRolesSequence FilterRoles { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool ManualProgress { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            string ProgressIf { get; set; }
            string VisibleCondition { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionHelpSequence HelpPages { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesAssignmentScript AssignmentScript { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            bool PopUpAction { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            FieldDefinitionWorkflowsStagesFormLayoutStyle_DD FormLayoutStyle { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            double _Position { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesAssignmentScript")]
        public interface IFieldDefinitionWorkflowsStagesAssignmentScript {

            /// <summary>
            /// Label
            /// </summary>
            string Script { get; set; }
            string _CreatedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }

            /// <summary>
            /// Label of this field
            /// </summary>
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
        
        /// <summary>
        /// A field-set entry of a stage. None of its members have summaries, but all of them belong
        /// to the contract.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesFieldsToSet")]
        public interface IFieldDefinitionWorkflowsStagesFieldsToSet {
            string TitleOverride { get; set; }
            /// <summary>
            /// NewFieldType uses the DataTypes enum, so an unset entry takes that enum's zero
            /// value.
            /// </summary>
            DataTypes NewFieldType { get; set; }
            string FieldReference { get; set; }
            string UserForeignLink { get; set; }
            bool IsMandatory { get; set; }
            bool AskUser { get; set; }
            bool StoreValue { get; set; }
            string ValueToUse { get; set; }
            string EnabledWhen { get; set; }
            FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD Initialize { get; set; }
            string DefaultValue { get; set; }
            string NewGroupTitle { get; set; }
            string SubRecordName { get; set; }
            /// <summary>
            /// _Transient and IsFormTrack default to false when they are not given.
            /// </summary>
            bool _Transient { get; set; }
            bool IsFormTrack { get; set; }
            double _Position { get; set; }
            string _CreatedBy { get; set; }
            System.DateTime _CreatedDate { get; set; }
            string _ModifiedBy { get; set; }
            System.DateTime _ModifiedDate { get; set; }
            string ID { get; set; }
        }
    }
}
