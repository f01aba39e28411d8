/*
 * Declares the property contracts for schema entities used in XML serialization: field-definition
 * workflow stages, field formatting, models and string tables, permissions, report configuration
 * and report outputs, standing data, and tasks. Each interface carries an XmlType attribute with
 * one shared namespace and a TypeName equal to its own name without the leading I. Entities nest
 * through properties typed as Sequence classes or as single child classes. A few of these nestings
 * refer back to their own kind, so the data can form trees. There is no behaviour here and no call
 * order: every member is a get/set property that an implementing class must provide.
 */
using ZenriNex;
using System;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema
{
	public partial class Interfaces
	{
		/// <summary>
		/// The XmlType TypeName, not the C# interface name, gives the XML name, so renaming this
		/// interface leaves "FieldDefinitionWorkflowsStagesFilterRoles" unchanged unless the
		/// attribute is edited too. Changing the Namespace string on one interface would move only
		/// that type out of the namespace the rest of the file shares.
		/// </summary>
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesFilterRoles")]
		public interface IFieldDefinitionWorkflowsStagesFilterRoles
		{
			/// <summary>
			/// Adding or removing a property on any interface here breaks every class that
			/// implements it until that class is changed to match.
			/// </summary>
			string FilterRole { get; set; }
			#region == Entity Meta ==
			/// <summary>
			/// This Entity Meta block is repeated verbatim in every interface except
			/// IStandingDataScheduledReports. The #region markers only group lines in the editor,
			/// so these are ordinary members of the contract.
			/// </summary>
			string _CreatedBy { get; set; }
			/// <summary>
			/// DateTime is a value type and can't be null, so a date that is never set reads as
			/// DateTime.MinValue rather than as "missing".
			/// </summary>
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			/// <summary>
			/// ID is the one member that every interface in this file declares, including the one
			/// without the meta block.
			/// </summary>
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesInlineScript")]
		public interface IFieldDefinitionWorkflowsStagesInlineScript
		{
			/// <summary>
			/// The inline, prepare and plain script interfaces all have the same shape, a single
			/// Script string plus meta. They share no base interface, so code that handles all
			/// three must deal with each type separately.
			/// </summary>
			string Script { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		/// <summary>
		/// Differs from the interface above only in its TypeName and C# name.
		/// </summary>
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesPrepareScript")]
		public interface IFieldDefinitionWorkflowsStagesPrepareScript
		{
			string Script { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesRestrictToRoles")]
		public interface IFieldDefinitionWorkflowsStagesRestrictToRoles
		{
			/// <summary>
			/// The single value here is called Role, while the filter-roles entry calls it
			/// FilterRole. Code that reads both kinds can't use one property name for them.
			/// </summary>
			string Role { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesScript")]
		public interface IFieldDefinitionWorkflowsStagesScript
		{
			string Script { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesWaitForStages")]
		public interface IFieldDefinitionWorkflowsStagesWaitForStages
		{
			/// <summary>
			/// The stage is held as a string value, not as a typed link to a stage object, so the
			/// interface does not check that it matches an existing stage.
			/// </summary>
			string CheckStage { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldFormatting")]
		public interface IFieldFormatting
		{
			/// <summary>
			/// Unset bool flags read as false and unset doubles read as 0. For example, a
			/// formatting object whose FontSizeEm was never assigned reports 0.0.
			/// </summary>
			bool ShowTitle { get; set; }
			double FontSizeEm { get; set; }
			bool FontBold { get; set; }
			bool FontItalics { get; set; }
			bool FontSmallCaps { get; set; }
			bool FontUnderline { get; set; }
			/// <summary>
			/// FontColor and FontName are free strings, and nothing in this contract limits them to
			/// valid colour or font names.
			/// </summary>
			string FontColor { get; set; }
			string FontName { get; set; }
			bool ShowAsImage { get; set; }
			double ImageWidth { get; set; }
			bool ShowAsLink { get; set; }
			/// <summary>
			/// LinkType and TotalProcessing are typed by FieldFormattingLinkType_DD and
			/// FieldFormattingTotalProcessing_DD rather than by strings, so their allowed values
			/// come from those types.
			/// </summary>
			FieldFormattingLinkType_DD LinkType { get; set; }
			FieldFormattingTotalProcessing_DD TotalProcessing { get; set; }
			bool ShowAsSimpleText { get; set; }
			/// <summary>
			/// LineHeight and the two padding values are doubles with no stated unit or range in
			/// this contract.
			/// </summary>
			double LineHeight { get; set; }
			double XPadding { get; set; }
			double YPadding { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Model")]
		public interface IModel
		{
			/// <summary>
			/// StringTableFolder uses ModelStringTableFolderSequence, the same type that
			/// IModelStringTableFolder uses for SubFolder. A model's folders can therefore contain
			/// folders of the same kind.
			/// </summary>
			FieldDefinitionSequence Field { get; set; }
			DropdownListSequence DropdownList { get; set; }
			ModelStringTableFolderSequence StringTableFolder { get; set; }
			string Author { get; set; }
			/// <summary>
			/// Version and URI are plain strings, so their format is not checked by the type.
			/// </summary>
			string Version { get; set; }
			string URI { get; set; }
			bool IsFormTrack { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ModelStringTableFolder")]
		public interface IModelStringTableFolder
		{
			string Name { get; set; }
			/// <summary>
			/// The folder type appears inside itself, so nesting depth has no limit in the type. A
			/// walk from Model.StringTableFolder down through SubFolder must recurse and read each
			/// folder's StringList of Name/Value entries along the way.
			/// </summary>
			ModelStringTableFolderSequence SubFolder { get; set; }
			ModelStringTableFolderStringListSequence StringList { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ModelStringTableFolderStringList")]
		public interface IModelStringTableFolderStringList
		{
			/// <summary>
			/// Each string-list entry is a Name/Value pair of strings. Nothing in the type stops
			/// two entries in one folder from having the same Name.
			/// </summary>
			string Name { get; set; }
			string Value { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Permission")]
		public interface IPermission
		{
			/// <summary>
			/// A permission entry points at its target through the Field string and is narrowed by
			/// ApplyDescendents and SpecificPathOnly.
			/// </summary>
			string Field { get; set; }
			bool ApplyDescendents { get; set; }
			string SpecificPathOnly { get; set; }
			PermissionType PermissionType { get; set; }
			/// <summary>
			/// Each access right is a separate bool, so an entry can grant any mix of them. Rights
			/// that are never set read as false.
			/// </summary>
			bool ReadAccess { get; set; }
			bool EditAccess { get; set; }
			bool CreateAccess { get; set; }
			bool DeleteAccess { get; set; }
			bool OwnerOnly { get; set; }
			bool ReviewExclusion { get; set; }
			/// <summary>
			/// FilterField, FilterValue and FilterExpression are independent strings, and the
			/// interface does not say which one applies when more than one is set.
			/// </summary>
			string FilterField { get; set; }
			string FilterValue { get; set; }
			string FilterExpression { get; set; }
			/// <summary>
			/// Position is a double, not an integer.
			/// </summary>
			double Position { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfig")]
		public interface IReportConfig
		{
			string Title { get; set; }
			string Icon { get; set; }
			/// <summary>
			/// ReportFile is held as FileData, not as a path string like the other report settings.
			/// </summary>
			FileData ReportFile { get; set; }
			string InputType { get; set; }
			string OutputFileExtensionOverride { get; set; }
			bool EditableInput { get; set; }
			/// <summary>
			/// The translation plugin and action are referred to by name strings and are not
			/// checked by the type.
			/// </summary>
			string TranslationActionPlugin { get; set; }
			string TranslatorAction { get; set; }
			string QueryPath { get; set; }
			string Description { get; set; }
			string StringTableBase { get; set; }
			string Condition { get; set; }
			bool IsPrimary { get; set; }
			bool AllowUserSubs { get; set; }
			bool AllowDbfScript { get; set; }
			/// <summary>
			/// The three collections here are sequences. RequiredModules uses
			/// FeatureModuleListSequence, whose name lacks the ReportConfig prefix that the other
			/// two carry.
			/// </summary>
			ReportConfigStringTableSequence StringTable { get; set; }
			ReportConfigDefaultFiltersSequence DefaultFilters { get; set; }
			FeatureModuleListSequence RequiredModules { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfigDefaultFilters")]
		public interface IReportConfigDefaultFilters
		{
			string Field { get; set; }
			/// <summary>
			/// Operator and SpecialValue use the ReportDefaultFilterComparators and
			/// ReportDefaultFilterSpecialValues types. Value stays a string, and the contract does
			/// not say which of Value and SpecialValue is used when both are set.
			/// </summary>
			ReportDefaultFilterComparators Operator { get; set; }
			string Value { get; set; }
			ReportDefaultFilterSpecialValues SpecialValue { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfigStringTable")]
		public interface IReportConfigStringTable
		{
			string Name { get; set; }
			/// <summary>
			/// Each string-table entry pairs a Name with a DefaultValue.
			/// </summary>
			string DefaultValue { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Reports")]
		public interface IReports
		{
			/// <summary>
			/// DictionaryReport and CodeGenStruc are single child objects, while every other member
			/// here is a Sequence of rows.
			/// </summary>
			ReportsDictionaryReport DictionaryReport { get; set; }
			ReportsCodeGenStruc CodeGenStruc { get; set; }
			ReportsChangesSequence Changes { get; set; }
			ReportsChangesInputSequence ChangesInput { get; set; }
			ReportsAllScriptsSequence AllScripts { get; set; }
			ReportsAllFieldsSequence AllFields { get; set; }
			ReportsAllChangesInputSequence AllChangesInput { get; set; }
			ReportsFieldsByWorkflowSequence FieldsByWorkflow { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsAllChangesInput")]
		public interface IReportsAllChangesInput
		{
			/// <summary>
			/// LastModifiedDate is a separate property from the meta _ModifiedDate, so setting one
			/// does not change the other.
			/// </summary>
			DateTime LastModifiedDate { get; set; }
			string ChangesSincePublishTo { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsAllFields")]
		public interface IReportsAllFields
		{
			/// <summary>
			/// FieldPath and Action are free strings and are not typed references.
			/// </summary>
			string FieldPath { get; set; }
			string Action { get; set; }
			DateTime LastModifiedDate { get; set; }
			string LastModifiedBy { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsAllScripts")]
		public interface IReportsAllScripts
		{
			string Path { get; set; }
			string Type { get; set; }
			string Title { get; set; }
			string Script { get; set; }
			DateTime LastModifiedDate { get; set; }
			string LastModifiedBy { get; set; }
			/// <summary>
			/// ModifiedSince sits beside LastModifiedDate as a second, independent DateTime, and if
			/// it is never set it reads as DateTime.MinValue.
			/// </summary>
			DateTime ModifiedSince { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsChanges")]
		public interface IReportsChanges
		{
			string ObjectType { get; set; }
			string Location { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsChangesInput")]
		public interface IReportsChangesInput
		{
			/// <summary>
			/// Neither bound can be null. A range whose ends were never set runs from
			/// DateTime.MinValue to DateTime.MinValue.
			/// </summary>
			DateTime DateFrom { get; set; }
			DateTime DateTo { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsCodeGenStruc")]
		public interface IReportsCodeGenStruc
		{
			/// <summary>
			/// The output is held as one string of generated text.
			/// </summary>
			string GeneratedCode { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReport")]
		public interface IReportsDictionaryReport
		{
			/// <summary>
			/// The dictionary report holds a single sequence of Term/Translation rows.
			/// </summary>
			ReportsDictionaryReportDictionarySequence Dictionary { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReportDictionary")]
		public interface IReportsDictionaryReportDictionary
		{
			string Term { get; set; }
			string Translation { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsFieldsByWorkflow")]
		public interface IReportsFieldsByWorkflow
		{
			/// <summary>
			/// The field, workflow and stage references are all strings, so they are not
			/// type-checked against the entities they name.
			/// </summary>
			string FieldRef { get; set; }
			string DataType { get; set; }
			string WorkflowRef { get; set; }
			string StageRef { get; set; }
			string Workflow { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingData")]
		public interface IStandingData
		{
			/// <summary>
			/// Standing data gathers settings as scalar properties, several sequences of child
			/// entries, and one single EmailTemplate object.
			/// </summary>
			string AppsRoot { get; set; }
			string ScriptHistoryRoot { get; set; }
			bool ExcludeFormTrackForms { get; set; }
			string FormTrackServer { get; set; }
			DateTime FormTrackXmlDate { get; set; }
			/// <summary>
			/// FTUsers, FTUserGroups and FTEmployeeTitles hold elements whose interfaces all have
			/// the same shape, a Name plus meta.
			/// </summary>
			StandingDataFTUsersSequence FTUsers { get; set; }
			StandingDataFTUserGroupsSequence FTUserGroups { get; set; }
			StandingDataFTEmployeeTitlesSequence FTEmployeeTitles { get; set; }
			bool IsRF { get; set; }
			string WebServerName { get; set; }
			string EMailServer { get; set; }
			string EMailLogin { get; set; }
			string EMailPassword { get; set; }
			string FromEMail { get; set; }
			bool RequiresLogin { get; set; }
			/// <summary>
			/// SessionTimeout is a string and not a number or TimeSpan, so each reader has to parse
			/// it.
			/// </summary>
			string SessionTimeout { get; set; }
			string ChatBotName { get; set; }
			string MSBotAppID { get; set; }
			string MSBotAppSecret { get; set; }
			StandingDataHolidaySchedulesSequence HolidaySchedules { get; set; }
			StandingDataEmailTemplate EmailTemplate { get; set; }
			StandingDataSystemJobScheduleSequence SystemJobSchedule { get; set; }
			StandingDataUserGroupSequence UserGroup { get; set; }
			/// <summary>
			/// GlobalBookmarks uses BookmarkSequence, the same type as
			/// IStandingDataUserGroup.Bookmarks.
			/// </summary>
			BookmarkSequence GlobalBookmarks { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			/// <summary>
			/// ScheduledReports sits inside the Entity Meta region but is an ordinary member,
			/// because the region does not affect what the interface declares.
			/// </summary>
			StandingDataScheduledReportsSequence ScheduledReports { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataEmailTemplate")]
		public interface IStandingDataEmailTemplate
		{
			/// <summary>
			/// The template is a single HTML string.
			/// </summary>
			string HTMLTemplate { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataFTEmployeeTitles")]
		public interface IStandingDataFTEmployeeTitles
		{
			/// <summary>
			/// This interface and the two after it differ only in TypeName and C# name.
			/// </summary>
			string Name { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataFTUserGroups")]
		public interface IStandingDataFTUserGroups
		{
			string Name { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataFTUsers")]
		public interface IStandingDataFTUsers
		{
			string Name { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataHolidaySchedules")]
		public interface IStandingDataHolidaySchedules
		{
			string ScheduleName { get; set; }
			/// <summary>
			/// A holiday schedule names itself and holds a sequence of Name/Date entries.
			/// </summary>
			StandingDataHolidaySchedulesScheduleSequence Schedule { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataHolidaySchedulesSchedule")]
		public interface IStandingDataHolidaySchedulesSchedule
		{
			string Name { get; set; }
			/// <summary>
			/// Date can't be null, so an unset holiday reads as DateTime.MinValue.
			/// </summary>
			DateTime Date { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataScheduledReports")]
		public interface IStandingDataScheduledReports
		{
			/// <summary>
			/// This is the only interface here without the meta block; it declares ID but not the
			/// _Created and _Modified members. Code written against those members of other entities
			/// can't read them from this one.
			/// </summary>
			DateTime DueDate { get; set; }
			string ReportID { get; set; }
			string Location { get; set; }
			string Subscription { get; set; }
			string InputLocation { get; set; }
			string ID { get; set; }
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataSystemJobSchedule")]
		public interface IStandingDataSystemJobSchedule
		{
			string Name { get; set; }
			DateTime LastRun { get; set; }
			/// <summary>
			/// MinsLeft is a double, so it can hold fractions of a minute.
			/// </summary>
			double MinsLeft { get; set; }
			string MachineSpecific { get; set; }
			/// <summary>
			/// ErrorDate and LastError are separate members, and the interface does not require
			/// them to be set together.
			/// </summary>
			DateTime ErrorDate { get; set; }
			string LastError { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataUserGroup")]
		public interface IStandingDataUserGroup
		{
			string Name { get; set; }
			string Description { get; set; }
			/// <summary>
			/// SubGroup uses StandingDataUserGroupSequence, the same type as
			/// IStandingData.UserGroup, so user groups can nest to any depth and a traversal must
			/// recurse.
			/// </summary>
			StandingDataUserGroupSequence SubGroup { get; set; }
			StandingDataUserGroupUserListSequence UserList { get; set; }
			BookmarkSequence Bookmarks { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataUserGroupUserList")]
		public interface IStandingDataUserGroupUserList
		{
			string User { get; set; }
			/// <summary>
			/// Each membership row pairs a User string with its own ReceiveApprovalRequests flag,
			/// which reads false unless set.
			/// </summary>
			bool ReceiveApprovalRequests { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Tasks")]
		public interface ITasks
		{
			/// <summary>
			/// Tasks holds a single ImportSkeema child and not a sequence.
			/// </summary>
			TasksImportSkeema ImportSkeema { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
		[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "TasksImportSkeema")]
		public interface ITasksImportSkeema
		{
			/// <summary>
			/// Filename is a plain string, and the interface does not check it.
			/// </summary>
			string Filename { get; set; }
			#region == Entity Meta ==
			string _CreatedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _ModifiedDate { get; set; }
			string ID { get; set; }
			#endregion
		}
	}
}
