/*
 * Declares enumerations whose members name the fixed choices for schema settings, such as data
 * types, field flags, workflow stages, routing, report filters and event kinds. Each member has an
 * explicit value, and every enum counts up from zero with no gaps, so the zero member is what a
 * new or unset field of that type holds. Each enum carries an XmlType attribute with one shared
 * namespace string and a type name equal to its C# name. Because no member has an XmlEnum
 * attribute, XmlSerializer writes members by their names. Renaming a member therefore changes
 * stored XML, while renumbering one changes any stored or cast integers. The file has no methods
 * or state.
 */
using System;
using System.Windows;
using ZenriNex;
using ObleRen;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Two members, at 0 and 1. A cast from any other integer, such as (App_DD)2, compiles and runs
	/// without error but gives a value with no name. Enum.IsDefined is the check that tells such a
	/// value apart, and ToString on it returns just the number.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="App_DD")]
	public  enum App_DD
	{
		AssignCRM=0,
		AssetChief=1,
	}
	/// <summary>
	/// The same three layout choices, at the same numbers, recur in
	/// FieldDefinitionAdvancedFormLayoutStyle_DD,
	/// FieldDefinitionTypeServicesActionsFormLayoutStyle_DD and
	/// FieldDefinitionWorkflowsStagesFormLayoutStyle_DD. An integer cast between any two of them
	/// keeps the meaning, for example TopLabels stays 2, but only while all four keep identical
	/// numbering.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsActionsFormLayoutStyle_DD")]
	public  enum ApplicationsActionsFormLayoutStyle_DD
	{
		Default=0,
		SideLabelsSingleCol=1,
		TopLabels=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsAdvancedBannerContent_DD")]
	public  enum ApplicationsAdvancedBannerContent_DD
	{
		None=0,
		DateAndTime=1,
	}
	/// <summary>
	/// Seven event kinds, numbered 0 to 6. Authenticate is the zero member, so an unset field of
	/// this type reads as Authenticate rather than as no event.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsAdvancedSystemEventsEventType_DD")]
	public  enum ApplicationsAdvancedSystemEventsEventType_DD
	{
		Authenticate=0,
		ResetPassword=1,
		ErrorHandler=2,
		PostPublish=3,
		PrePublish=4,
		SpecialPageRequest=5,
		SystemLog=6,
	}
	/// <summary>
	/// StayHere is the zero member and so the default for a new instance.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsHowToEntryStageDirection_DD")]
	public  enum ApplicationsHowToEntryStageDirection_DD
	{
		StayHere=0,
		GoForwards=1,
		GoBackwards=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsHowToEntryStageHomeControl_DD")]
	public  enum ApplicationsHowToEntryStageHomeControl_DD
	{
		NoChange=0,
		SetAsRoot=1,
		GoBackSetRoot=2,
		ClearRoot=3,
	}
	/// <summary>
	/// Nine stage kinds, numbered 0 to 8, with Information as the default. Values run without gaps,
	/// so (ApplicationsHowToEntryStageType_DD)9 is undefined.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsHowToEntryStageType_DD")]
	public  enum ApplicationsHowToEntryStageType_DD
	{
		Information=0,
		ViewRecord=1,
		ViewList=2,
		CreateNewItem=3,
		QuickEntryItem=4,
		ChangeItem=5,
		DeleteItem=6,
		RunTask=7,
		RunReport=8,
	}
	/// <summary>
	/// Numbers follow the listed order, so Complete (4) compares greater than every other state.
	/// Any test by ordering rather than by equality, such as state &gt;= Waiting, depends on that
	/// order being kept.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsToDoListState_DD")]
	public  enum ApplicationsToDoListState_DD
	{
		NotStarted=0,
		InProgress=1,
		Deferred=2,
		Waiting=3,
		Complete=4,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationsUserStoryStepsEntryType_DD")]
	public  enum ApplicationsUserStoryStepsEntryType_DD
	{
		UserInput=0,
		Script=1,
		Report=2,
		Other=3,
	}
	/// <summary>
	/// Twelve statement kinds, numbered 0 to 11, with Comment as the default. XmlSerializer stores
	/// the member name, so a stored value such as ForEachStatement reads back only while a member
	/// of exactly that name exists; an unknown name makes deserialization fail.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BizScriptStatementType")]
	public  enum BizScriptStatementType
	{
		Comment=0,
		DimStatement=1,
		PutStatement=2,
		LetStatement=3,
		ForEachStatement=4,
		IfStatement=5,
		UpdateStatement=6,
		InsertStatement=7,
		DeleteStatement=8,
		QueryStatement=9,
		FindStatement=10,
		CallStatement=11,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BizScriptVariableType")]
	public  enum BizScriptVariableType
	{
		Path=0,
		Node=1,
		Sequence=2,
		Local=3,
	}
	/// <summary>
	/// This enum and BookmarkType hold the same seven names at the same numbers. Converting between
	/// them through int or by name gives the same member either way, for example Tutorial at 5 maps
	/// to Tutorial at 5.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BookmarkEntryTypes")]
	public  enum BookmarkEntryTypes
	{
		Text=0,
		Record=1,
		List=2,
		Action=3,
		Report=4,
		Tutorial=5,
		Other=6,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BookmarkType")]
	public  enum BookmarkType
	{
		Text=0,
		Record=1,
		List=2,
		Action=3,
		Report=4,
		Tutorial=5,
		Other=6,
	}
	/// <summary>
	/// None is 0, so the default of this type is None rather than Cache.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CacheControl")]
	public  enum CacheControl
	{
		None=0,
		Cache=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CodeModuleModuleType_DD")]
	public  enum CodeModuleModuleType_DD
	{
		DotNetModule=0,
		ScriptEngine=1,
		DbfScriptLibrary=2,
	}
	/// <summary>
	/// Unique is the zero member, so an unset constraint kind reads as Unique, not as Index.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ConstraintTypes")]
	public  enum ConstraintTypes
	{
		Unique=0,
		Index=1,
		DeepQueryIndex=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CustomViewChartAggregation")]
	public  enum CustomViewChartAggregation
	{
		LastInGroup=0,
		SumInGroup=1,
		AverageInGroup=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CustomViewChartTypes")]
	public  enum CustomViewChartTypes
	{
		Line=0,
		Bar=1,
		Area=2,
		Pie=3,
	}
	/// <summary>
	/// Eleven view kinds, numbered 0 to 10, with ListHeader as the default; (CustomViewType)11 is
	/// undefined.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CustomViewType")]
	public  enum CustomViewType
	{
		ListHeader=0,
		Header=1,
		ViewSide=2,
		EditRecord=3,
		ViewRecord=4,
		ViewList=5,
		TileView=6,
		HomePage=7,
		Footer=8,
		DefaultWebPage=9,
		SecondaryWebPage=10,
	}
	/// <summary>
	/// DefaultScreen is 0 and None is 1, so the default of this type is DefaultScreen, not None. A
	/// test for no view has to compare with None explicitly.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigCustomView_DD")]
	public  enum AdhocReportConfigCustomView_DD
	{
		DefaultScreen=0,
		None=1,
		ScreenOption=2,
		MainScreen=3,
	}
	/// <summary>
	/// Default is the zero member, so a report config that never sets this holds Default rather
	/// than any named format.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigForceFormat_DD")]
	public  enum AdhocReportConfigForceFormat_DD
	{
		Default=0,
		PDF=1,
		HTML=2,
		Excel=3,
		Text=4,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigLevelLayoutVariation_DD")]
	public  enum AdhocReportConfigLevelLayoutVariation_DD
	{
		Stacked=0,
		Normal=1,
		Compact=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigLevelVerticalAlignment_DD")]
	public  enum AdhocReportConfigLevelVerticalAlignment_DD
	{
		Top=0,
		Middle=1,
		Bottom=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigReportOn_DD")]
	public  enum AdhocReportConfigReportOn_DD
	{
		Record=0,
		List=1,
	}
	/// <summary>
	/// Left is 0 here, while FieldDefinitionAlignment_DD reserves 0 for Default and puts Left at 1,
	/// Right at 2 and Center at 3. An integer cast of AlignmentTypes.Center (1) would land on
	/// FieldDefinitionAlignment_DD.Left, so converting between the two has to go by name.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AlignmentTypes")]
	public  enum AlignmentTypes
	{
		Left=0,
		Center=1,
		Right=2,
	}
	/// <summary>
	/// Six store kinds, numbered 0 to 5. SQLServer is the zero member and so the default.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DataStoreTypes")]
	public  enum DataStoreTypes
	{
		SQLServer=0,
		MongoDB=1,
		SQLCE=2,
		InMemXML=3,
		FileSystem=4,
		AccessAndWebServer=5,
	}
	/// <summary>
	/// Fourteen data types, numbered 0 to 13. NestedRecord is the zero member, so a field whose
	/// type is never set reads as NestedRecord, not as a string or number type.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DataTypes")]
	public  enum DataTypes
	{
		NestedRecord=0,
		Folder=1,
		ShortString=2,
		MemoString=3,
		TextRichText=4,
		IntegerNumber=5,
		FloatingNumber=6,
		DecimalNumber=7,
		Boolean=8,
		DateTime=9,
		DueDateTime=10,
		File=11,
		Counter=12,
		StaticLabel=13,
	}
	/// <summary>
	/// Ready is 0, so a default-valued state is Ready, not CheckedOut.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="Dbf_VersionControlState")]
	public  enum Dbf_VersionControlState
	{
		Ready=0,
		CheckedOut=1,
	}
	/// <summary>
	/// Production is the zero member, so an unset deployment value reads as Production.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DeploymentType")]
	public  enum DeploymentType
	{
		Production=0,
		SecondaryProduction=1,
		Development=2,
		SecondaryDevelopment=3,
		Test=4,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DisplayWhenType")]
	public  enum DisplayWhenType
	{
		Summary=0,
		Detail=1,
		SummaryOnly=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DocumentsType_DD")]
	public  enum DocumentsType_DD
	{
		Document=0,
		Folder=1,
	}
	/// <summary>
	/// Synchronous is the zero member and so the default invoke mode.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="EventInvokeTypes")]
	public  enum EventInvokeTypes
	{
		Synchronous=0,
		Asynchronous=1,
		Idle=2,
		IdleThrottled=3,
	}
	/// <summary>
	/// Numbering differs from NotificationEventTypes, where Inserted is 1, Updated is 2, Changed is
	/// 3 and Deleted is 4. An integer cast of EventTypes.Updated (1) would give
	/// NotificationEventTypes.Inserted, so mapping between the two has to go by name.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="EventTypes")]
	public  enum EventTypes
	{
		Changed=0,
		Updated=1,
		Inserted=2,
		BeforeDelete=3,
		AfterDelete=4,
		Prepare=5,
		FieldLayout=6,
		Validate=7,
		InLineChange=8,
		ListMessages=9,
		RecordMessages=10,
		Approved=11,
		Rejected=12,
		Submitted=13,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionAdvancedDisplayVariation_DD")]
	public  enum FieldDefinitionAdvancedDisplayVariation_DD
	{
		Default=0,
		RadioButtons=1,
		ProgressMeter=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionAdvancedFormLayoutStyle_DD")]
	public  enum FieldDefinitionAdvancedFormLayoutStyle_DD
	{
		Default=0,
		SideLabelsSingleCol=1,
		TopLabels=2,
	}
	/// <summary>
	/// None is the zero member, so GetsBackLinks applies only when set explicitly.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionAdvancedSpecialView_DD")]
	public  enum FieldDefinitionAdvancedSpecialView_DD
	{
		None=0,
		GetsBackLinks=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionAlignment_DD")]
	public  enum FieldDefinitionAlignment_DD
	{
		Default=0,
		Left=1,
		Right=2,
		Center=3,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTFormSettingsBalanceFor_DD")]
	public  enum FieldDefinitionFTFormSettingsBalanceFor_DD
	{
		Requestor=0,
		RelatedUser=1,
		Global=2,
	}
	/// <summary>
	/// No is 0, so an unset balance setting reads as No. The other four choices run from 1 to 4.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTFormSettingsKeepBalance_DD")]
	public  enum FieldDefinitionFTFormSettingsKeepBalance_DD
	{
		No=0,
		Add=1,
		Subtract=2,
		CountUp=3,
		CountDown=4,
	}
	/// <summary>
	/// Never is the zero member, so an unset reset period reads as Never.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTFormSettingsResetBalance_DD")]
	public  enum FieldDefinitionFTFormSettingsResetBalance_DD
	{
		Never=0,
		Weekly=1,
		Monthly=2,
		Annually=3,
	}
	/// <summary>
	/// SendForApproval is 0 and so the default route action, rather than NotifyOnly.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteAction_DD")]
	public  enum FieldDefinitionFTRouteAction_DD
	{
		SendForApproval=0,
		AssignAsTask=1,
		NotifyOnly=2,
		AddToList=3,
		UpdateList=4,
		ScriptOnly=5,
	}
	/// <summary>
	/// Eleven approver kinds, numbered 0 to 10, with User as the default.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteApprovalBy_DD")]
	public  enum FieldDefinitionFTRouteApprovalBy_DD
	{
		User=0,
		AssetDispatcher=1,
		AssetLocationManager=2,
		PersonWithTitle=3,
		UserGroup=4,
		CustomUserGroup=5,
		RequestorsManager=6,
		PrevApproversMgr=7,
		KeyUser=8,
		Requestor=9,
		Script=10,
	}
	/// <summary>
	/// Eight operators, numbered 0 to 7. GreaterThan (2) and LessThan (3) match
	/// ReportDefaultFilterComparators by number, but the others differ in name or value, so the two
	/// enums are not interchangeable by cast.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteConditionsOperator_DD")]
	public  enum FieldDefinitionFTRouteConditionsOperator_DD
	{
		Equal=0,
		NotEqual=1,
		GreaterThan=2,
		LessThan=3,
		GreaterThanOrEqualTo=4,
		LessThanOrEqualTo=5,
		WithinXDays=6,
		OverXDays=7,
	}
	/// <summary>
	/// PersonWithTitle is 1 here but 3 in FieldDefinitionFTRouteApprovalBy_DD, so a value moved
	/// between the two by integer cast changes meaning. Moving it by name keeps it.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD")]
	public  enum FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD
	{
		User=0,
		PersonWithTitle=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteScriptsScriptType_DD")]
	public  enum FieldDefinitionFTRouteScriptsScriptType_DD
	{
		CalculateApprovers=0,
		AlwaysRun=1,
		Prepare=2,
		InlineChange=3,
	}
	/// <summary>
	/// Approve is the zero member, so a default-valued outcome is Approve.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteTimeoutAssumedOutcome_DD")]
	public  enum FieldDefinitionFTRouteTimeoutAssumedOutcome_DD
	{
		Approve=0,
		Reject=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFTRouteWhen_DD")]
	public  enum FieldDefinitionFTRouteWhen_DD
	{
		WithPrevious=0,
		AfterPrevious=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFeaturesAssignable_DD")]
	public  enum FieldDefinitionFeaturesAssignable_DD
	{
		No=0,
		Yes=1,
		ScriptOnly=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD")]
	public  enum FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD
	{
		No=0,
		Button=1,
		WhatsNextOnly=2,
	}
	/// <summary>
	/// Same six names as ReportDefaultFilterComparators but in another order: NotEquals is 5 here
	/// and 1 there, LessThan is 1 here and 3 there. A cast of this NotEquals (5) to that enum would
	/// give LessThanEquals.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFiltersCriteriaOperator_DD")]
	public  enum FieldDefinitionFiltersCriteriaOperator_DD
	{
		Equals=0,
		LessThan=1,
		LessThanEquals=2,
		GreaterThan=3,
		GreaterThanEquals=4,
		NotEquals=5,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFiltersCriteriaSpecialValue_DD")]
	public  enum FieldDefinitionFiltersCriteriaSpecialValue_DD
	{
		None=0,
		TodayMinusValue=1,
		Today=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionTotal_DD")]
	public  enum FieldDefinitionTotal_DD
	{
		None=0,
		Total=1,
		Min=2,
		Max=3,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionTypeServicesActionsFormLayoutStyle_DD")]
	public  enum FieldDefinitionTypeServicesActionsFormLayoutStyle_DD
	{
		Default=0,
		SideLabelsSingleCol=1,
		TopLabels=2,
	}
	/// <summary>
	/// Empty is the zero member, so a field-to-set entry with no initialize choice reads as Empty.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD")]
	public  enum FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD
	{
		Empty=0,
		Disabled=1,
		CurrentValue=2,
		SpecificValue=3,
		Calculation=4,
		Hidden=5,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsStagesFormLayoutStyle_DD")]
	public  enum FieldDefinitionWorkflowsStagesFormLayoutStyle_DD
	{
		Default=0,
		SideLabelsSingleCol=1,
		TopLabels=2,
	}
	/// <summary>
	/// None is 5, not 0, so a default-valued stage type is UserInput rather than None.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsStagesType_DD")]
	public  enum FieldDefinitionWorkflowsStagesType_DD
	{
		UserInput=0,
		UserDecision=1,
		AutoDecision=2,
		RunScript=3,
		Finish=4,
		None=5,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsVersion_DD")]
	public  enum FieldDefinitionWorkflowsVersion_DD
	{
		Version1=0,
		Version2=1,
	}
	/// <summary>
	/// None is 2, so the default of this type is CreatesNewItem, and a test for no workflow must
	/// compare with None explicitly.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsWorkflowType_DD")]
	public  enum FieldDefinitionWorkflowsWorkflowType_DD
	{
		CreatesNewItem=0,
		UpdatesExistingItem=1,
		None=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldFormattingLinkType_DD")]
	public  enum FieldFormattingLinkType_DD
	{
		ViewRecord=0,
		EditRecord=1,
		DeleteRecord=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldFormattingTotalProcessing_DD")]
	public  enum FieldFormattingTotalProcessing_DD
	{
		TopLevel=0,
		AllLevels=1,
	}
	/// <summary>
	/// Twenty-six flags, numbered 0 to 25 in sequence, not as powers of two, so they cannot be
	/// combined with bitwise OR. For example ReadOnly (8) | EditOnly (10) gives 10, which is just
	/// EditOnly. Each value names one flag, so several flags need a collection of values.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FlagTypes")]
	public  enum FlagTypes
	{
		PreviewField=0,
		HideContent=1,
		TriggersInLineChange=2,
		DisallowUserEdit=3,
		DisallowUserCreate=4,
		DisallowUserDelete=5,
		ExtraLarge=6,
		FreeRichText=7,
		ReadOnly=8,
		ReadOnlyOnEdit=9,
		EditOnly=10,
		ExcludeFromFind=11,
		AdminOnly=12,
		AdminOnlySecure=13,
		AdminEditOnly=14,
		HideIfUnset=15,
		CollapsedGroup=16,
		Thumbnail=17,
		KeepWithParent=18,
		FindOnly=19,
		DigitalSignature=20,
		StoreEncrypted=21,
		MobileOnly=22,
		DesktopOnly=23,
		CollapsedPage=24,
		CommentField=25,
	}
	/// <summary>
	/// The only member is Gneric at 0, so every default value of this type is that member, and any
	/// other integer cast gives an unnamed value.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FormTrackFormTypes")]
	public  enum FormTrackFormTypes
	{
		Gneric=0,
	}
	/// <summary>
	/// Group is the zero member and so the default function type.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FunctionTypes")]
	public  enum FunctionTypes
	{
		Group=0,
		Expression=1,
		FunnctionInDll=2,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="HandlerTypes")]
	public  enum HandlerTypes
	{
		ExternalCode=0,
		DbfScript=1,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="HelpEntriesType")]
	public  enum HelpEntriesType
	{
		Record=0,
		List=1,
		Edit=2,
		View=3,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ImpactTypes")]
	public  enum ImpactTypes
	{
		Low=0,
		Medium=1,
		High=2,
	}
	/// <summary>
	/// ScriptOnly is 0, so a default-valued notification event is ScriptOnly rather than any data
	/// change.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="NotificationEventTypes")]
	public  enum NotificationEventTypes
	{
		ScriptOnly=0,
		Inserted=1,
		Updated=2,
		Changed=3,
		Deleted=4,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="OperatorTypes")]
	public  enum OperatorTypes
	{
		MultiplyBy=0,
		DivideBy=1,
		Add=2,
		Minus=3,
	}
	/// <summary>
	/// UserDefault is 0, so an unset role reads as UserDefault, and Administrator applies only when
	/// set explicitly.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="PermissionRoles")]
	public  enum PermissionRoles
	{
		UserDefault=0,
		Administrator=1,
	}
	/// <summary>
	/// Allow is the zero member, so a default-valued PermissionType reads as Allow rather than
	/// Deny.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="PermissionType")]
	public  enum PermissionType
	{
		Allow=0,
		Deny=1,
	}
	/// <summary>
	/// Numbers rise with the listed order, so FinalRelease (2) compares greater than BetaTest (1)
	/// and EarlyPreview (0).
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReleaseTypes")]
	public  enum ReleaseTypes
	{
		EarlyPreview=0,
		BetaTest=1,
		FinalRelease=2,
	}
	/// <summary>
	/// Seven aggregates, numbered 0 to 6, with None as the default. Max (5) precedes Min (6),
	/// unlike FieldDefinitionTotal_DD, where Min is 2 and Max is 3.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportAggregates")]
	public  enum ReportAggregates
	{
		None=0,
		Total=1,
		Average=2,
		Count=3,
		Group=4,
		Max=5,
		Min=6,
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportDefaultFilterComparators")]
	public  enum ReportDefaultFilterComparators
	{
		Equals=0,
		NotEquals=1,
		GreaterThan=2,
		LessThan=3,
		GreaterThanEquals=4,
		LessThanEquals=5,
	}
	/// <summary>
	/// None is the zero member and so the default. RetrieveAll (4) is the highest defined value, so
	/// (ReportDefaultFilterSpecialValues)5 is undefined.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportDefaultFilterSpecialValues")]
	public  enum ReportDefaultFilterSpecialValues
	{
		None=0,
		Today=1,
		TodayMinusDays=2,
		TodayPlusDays=3,
		RetrieveAll=4,
	}
}
