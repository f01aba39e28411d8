/*
 * Builds the Designer's schema at run time from two static string tables. InternalCreateSchema2
 * first turns each ModelRestrictions row into a restriction. It then turns each ModelTypes row
 * into a complex type, passing every field entry to AddModelField, which parses the compact
 * "Name:kind" form. Restrictions must exist before the types are built, because a "%List" entry
 * looks its list up in the schema being built. After a type's fields are in place, TitleFields
 * picks its display field, audit fields are wired up when present, and the type named Database
 * becomes the root; any exception is kept in schemaException and null is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZenriNex;
using XmlDbAdapter;

namespace DbfApp
{
	/// <summary>
	/// The Designer's own model as the code generator writes it into InstanceGenerator: the
	/// schema (one restriction per dropdown list and one complex type per type of the model,
	/// below the root type "Database", with the workflow message, reminder and report
	/// subscription types that the generator adds for the AlleRix plugin), and the workspace
	/// controls that serve it.
	/// </summary>
	public partial class InstanceGenerator
	{
		/// <summary>
		/// Assigned as the Uri of every schema InternalCreateSchema2 returns; being public and
		/// const, other code can compare against it without building a schema.
		/// </summary>
		public const string DesignerSchemaUri = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";

		/// <summary>
		/// Builds a new Schema object graph on every call; nothing is cached between calls, so two
		/// calls return two separate schemas. It returns null instead of throwing when the build
		/// fails, and leaves the exception in schemaException.
		/// </summary>
		public Schema InternalCreateSchema2(IQueryEngineHost host)
		{
			// One try block covers the whole build. A failure in any restriction, type or field
			// stops it there, and the partly built schema is dropped rather than returned.
			try
			{
				// Starts empty. Restrictions and types are added to it in place, and AddModelField
				// reads restrictions back from it while types are being built.
				Schema designerSchema = new Schema();
				// Taken from DesignerSchemaUri, so every schema built here carries the same Uri.
				designerSchema.Uri = DesignerSchemaUri;
				// Version holds a fixed label rather than a number.
				designerSchema.Version = "Designer";

				// Restrictions go in before any type, because AddModelField resolves a "%Name"
				// entry with schema.FindRestriction against this same schema. Each row is the
				// restriction ID followed by its members, e.g. { "SortType", "None", "Ascending",
				// "Descending" }.
				foreach (string[] restriction in ModelRestrictions)
				{
					// One RestrictionDef per row. Its ID is the row's first string, which is the
					// exact name that "%" entries in ModelTypes use after the percent sign.
					Schema.RestrictionDef rdef = new Schema.RestrictionDef();
					rdef.ID = restriction[0];
					// Members are collected in a list and converted to an array once the row is
					// complete, because Enumeration is assigned an array.
					List<Schema.EnumeratorDef> members = new List<Schema.EnumeratorDef>();
					// Starts at 1 to skip the ID in slot 0. A row holding only an ID would give a
					// restriction with an empty Enumeration; a one-member row such as SampleForms
					// gives a list of one.
					for (int i = 1; i < restriction.Length; i++)
					{
						// One enumerator per member string after the ID.
						Schema.EnumeratorDef member = new Schema.EnumeratorDef();
						// ID and Title are both the raw member string; these tables hold no
						// separate display text for a member.
						member.ID = restriction[i];
						member.Title = restriction[i];
						// SortValue keeps the row order, starting at 0. For { "AlignmentTypes",
						// "Left", "Center", "Right" }, Left sits at i = 1 and gets 0, Center gets
						// 1 and Right gets 2.
						member.SortValue = i - 1;
						members.Add(member);
					}
					// Assigned once per row, after every member has been built.
					rdef.Enumeration = members.ToArray();
					// Registers the list under its ID, so that FindRestriction can find it while
					// the types are built below.
					designerSchema.AddRestriction(rdef);
				}

				// Each row is a type name followed by its field entries in display order; every
				// entry after slot 0 becomes one field through AddModelField.
				foreach (string[] type in ModelTypes)
				{
					// A new ComplexType per row. It is filled completely (fields, key, display and
					// audit settings) before it is added to the schema.
					Schema.ComplexType ctype = new Schema.ComplexType();
					// Name and Title are both the row's first string, so a type's title is its raw
					// name.
					ctype.Name = type[0];
					ctype.Title = type[0];
					// Links the type back to the schema it is being built into.
					ctype.OwnerSchema = designerSchema;
					// Entry i gets position i * 10. In { "ApplicationReportSubscriptionsArchive",
					// "Date:DateTime", "File:#File", "ID" }, Date is at 10, File at 20 and ID at
					// 30. Positions follow each row's own order, so Wiki, which lists
					// _ModifiedDate before _CreatedDate, lays the audit fields out in that order.
					for (int i = 1; i < type.Length; i++)
						AddModelField(designerSchema, ctype, type[i], i * 10);
					// Every type gets "ID" as its primary key name. Where a row lists an ID entry,
					// AddModelField has given that field a new-guid default and marked it
					// internal.
					ctype.PrimaryKey.Field1 = "ID";
					// A record's title (lists, links, mail) is its first naming field.
					foreach (string titleField in TitleFields)
						if (ctype.FindField(titleField) != null)
						{
							// The winner is the first name in TitleFields order that the type has,
							// not the first one in the row. Application has both Name and Title
							// and gets Name. UserArea has UserID and Title and gets Title, because
							// Title comes earlier in TitleFields. A type with none of these names,
							// such as ReportsChanges, has no DisplayExpression set here. This
							// lookup works only because all the fields were added above.
							ctype.DisplayExpression = titleField;
							// Stops at the first match, so a later candidate cannot overwrite it.
							break;
						}
					// Only the presence of _ModifiedDate is tested, and the by-field is named
					// alongside it without a check of its own. Rows without audit entries, such as
					// every BL__ row, get neither setting.
					if (ctype.FindField("_ModifiedDate") != null)
					{
						// Names the fields that carry the last change time and user. AddModelField
						// has already given both fields calculated defaults of the current time
						// and the current user name.
						ctype.ModifiedDateField = "_ModifiedDate";
						ctype.ModifiedByField = "_ModifiedBy";
					}
					// Keyed by the type's name, which is the same string that nested-type entries
					// in other rows use to refer to it.
					designerSchema.ElementDefinitions.Add(ctype.Name, ctype);
				}

				// Database becomes the top-level type. Its row holds the lists Applications,
				// Documents and Users and the single StandingData record. The lookup runs after
				// all types are added, so it finds Database wherever its row sits in ModelTypes.
				designerSchema.Root = designerSchema.FindElement("Database");
				// Reached only when every row was processed without an exception.
				return designerSchema;
			}
			catch (Exception ex)
			{
				// The exception is kept rather than rethrown. A null return is the caller's only
				// signal of failure, and schemaException holds the cause.
				schemaException = ex;
				return null;
			}
		}

		/// <summary>
		/// One field from its entry in ModelTypes: "Name" is text, "Name:bool" (int, double,
		/// decimal, DateTime) another primitive, "Name:#File" a file attachment, "Name:%List" text
		/// restricted to a dropdown list, "Name:Type" a nested record and "Name:Type*" a list of
		/// them. ID gets a new guid, the audit fields the time and user of the change.
		/// </summary>
		static void AddModelField(Schema schema, Schema.ComplexType ctype, string entry, int position)
		{
			// Splits on ':'. An entry with no colon yields a single part, and only the first two
			// parts are ever read, so text after a second colon would be ignored.
			string[] parts = entry.Split(':');
			// The field name is the text before the first colon, e.g. "ReleaseDate" from
			// "ReleaseDate:DateTime".
			string name = parts[0];
			// When there is no colon the kind is empty, e.g. "Title" gives "", which selects the
			// plain-text case.
			string kind = parts.Length > 1 ? parts[1] : "";
			// Every branch of the switch assigns it, which the compiler requires before the shared
			// settings that follow the switch.
			Schema.ElementField field;

			// Kinds are matched exactly and case-sensitively. The primitive names and "#File" are
			// fixed cases. Anything else falls to default, where a leading '%' picks a dropdown
			// and every other kind is read as a nested type name. So a kind spelled "Datetime" or
			// "Bool" would become a reference to a type of that name, not a primitive.
			switch (kind)
			{
				case "":
					// ID and the _CreatedBy and _ModifiedBy audit entries have no kind, so they
					// arrive here and become strings.
					field = ctype.AddField(name, typeof(string));
					break;
				// Each primitive kind maps one-to-one onto the CLR type handed to AddField, e.g.
				// "Enabled:bool".
				case "bool":
					field = ctype.AddField(name, typeof(bool));
					break;
				case "int":
					// int and double are separate kinds, and each row chooses between them, e.g.
					// "OverrideWidth:int" next to "DefaultFontSize:double" in ApplicationAdvanced.
					field = ctype.AddField(name, typeof(int));
					break;
				case "double":
					field = ctype.AddField(name, typeof(double));
					break;
				case "decimal":
					field = ctype.AddField(name, typeof(decimal));
					break;
				// The audit dates use this kind, e.g. "_CreatedDate:DateTime". Those fields also
				// get a DateTime.Now default after the switch, based on their name.
				case "DateTime":
					field = ctype.AddField(name, typeof(DateTime));
					break;
				// An attachment is stored as a string field. Only SpecialField marks it as an
				// attachment, e.g. "LogoFile:#File" on Application.
				case "#File":
					field = ctype.AddField(name, typeof(string));
					field.SpecialField = Schema.ElementField.SpecialFieldOptions.FileAttachment;
					break;
				// Reached by every kind that is not one of the exact names above.
				default:
					// The restriction is found by ID at this point, so it must already be in the
					// schema. InternalCreateSchema2 ensures this by adding every ModelRestrictions
					// row before it builds any type. For example, "SortKey:%SortType" binds to the
					// SortType row.
					if (kind.StartsWith("%"))
					{
						// The field's own type stays string; the dropdown rule is attached
						// separately through Restrictions.
						field = ctype.AddField(name, typeof(string));
						// Substring(1) drops the '%' to get the restriction ID.
						field.Restrictions = schema.FindRestriction(kind.Substring(1));
					}
					else
					{
						// TrimEnd('*') strips the list marker, so "Level:AdhocReportConfigLevel*"
						// names the same type as "Level:AdhocReportConfigLevel". The type is
						// passed by name as a string; this method does no lookup of it.
						field = ctype.AddField(name, kind.TrimEnd('*'));
						// Marks the field as a nested record rather than a primitive.
						field.FieldType = Schema.ElementField.ElementFieldType.ComplexType;
						// A trailing '*' sets MaxOccurs to -1 for a list. Without it, MaxOccurs
						// keeps the field's default, as for "Model:Model" on Application.
						if (kind.EndsWith("*"))
							field.MaxOccurs = -1;
					}
					break;
			}

			// Every field's Title is its raw name, e.g. "_CreatedBy"; no friendlier label is
			// produced here.
			field.Title = name;
			// Taken from the caller, which passes i * 10 for entry i of the row.
			field.Position = position;

			// These checks look at the name only and run after the kind has set the type, so they
			// apply whatever the kind was. ID entries in ModelTypes carry no kind, so each is a
			// text field that holds a guid.
			if (name == "ID")
			{
				// The default is stored as the text "=Guid.NewGuid()", an expression rather than a
				// fixed value.
				field.DefaultValue = "=Guid.NewGuid()";
				// Setting SpecialField here would replace any mark set in the switch; ID entries
				// carry no kind, so none is set there.
				field.SpecialField = Schema.ElementField.SpecialFieldOptions.InternalField;
			}
			else if (name == "_CreatedDate" || name == "_ModifiedDate")
			{
				// Created and modified dates share one rule: the default is the expression
				// "=DateTime.Now" and the field is calculated. Their DateTime type comes from the
				// ":DateTime" kind in the entry, not from this branch.
				field.DefaultValue = "=DateTime.Now";
				field.IsCalculated = true;
			}
			else if (name == "_CreatedBy" || name == "_ModifiedBy")
			{
				// Created-by and modified-by default to the expression "=Environment.UserName" and
				// are also calculated. Their entries have no kind, so they are text fields.
				field.DefaultValue = "=Environment.UserName";
				field.IsCalculated = true;
			}
		}

		/// <summary>
		/// Candidate display-field names, in priority order; InternalCreateSchema2 takes the first
		/// one a type has. The order matters: moving UserID ahead of Title would change UserArea's
		/// display field from Title to UserID.
		/// </summary>
		static readonly string[] TitleFields = { "Name", "Title", "UserID", "Subject", "StageTitle", "ScheduleName", "Term", "TitleOverride" };

		/// <summary>
		/// Dropdown lists. Slot 0 is the restriction ID that "%" entries refer to, and the
		/// remaining strings are its members in sort order. IDs are matched exactly, so a "%" entry
		/// must spell the ID as it is written here.
		/// </summary>
		static readonly string[][] ModelRestrictions = new string[][] {
			new string[] { "ActionHandlerType", "Plugin", "Script" },
			new string[] { "ActionInputTypesNewAppTabForWorkflow_DD", "Yes", "No" },
			new string[] { "ActionTypes", "Action", "Verb", "Calculator", "Query", "Exporter", "Importer", "RecordLayoutService", "NodePreparer", "ExternalDataSource", "GenericDataService" },
			new string[] { "AdhocFieldFilterTypes", "NoFilter", "SingleValue", "Range", "RelDateRange", "Maximum", "Minimum", "MultipleValues" },
			new string[] { "AdhocReportConfigCustomView_DD", "DefaultScreen", "None", "ScreenOption", "MainScreen" },
			new string[] { "AdhocReportConfigForceFormat_DD", "Default", "PDF", "HTML", "Excel", "Text" },
			new string[] { "AdhocReportConfigLevelLayoutVariation_DD", "Stacked", "Normal", "Compact" },
			new string[] { "AdhocReportConfigLevelVerticalAlignment_DD", "Top", "Middle", "Bottom" },
			new string[] { "AdhocReportConfigReportOn_DD", "Record", "List" },
			new string[] { "AlignmentTypes", "Left", "Center", "Right" },
			new string[] { "App_DD", "AssignCRM", "AssetChief" },
			new string[] { "ApplicationsActionsFormLayoutStyle_DD", "Default", "SideLabelsSingleCol", "TopLabels" },
			new string[] { "ApplicationsAdvancedBannerContent_DD", "None", "DateAndTime" },
			new string[] { "ApplicationsAdvancedSystemEventsEventType_DD", "Authenticate", "ResetPassword", "ErrorHandler", "PostPublish", "PrePublish", "SpecialPageRequest", "SystemLog" },
			new string[] { "ApplicationsHowToEntryStageDirection_DD", "StayHere", "GoForwards", "GoBackwards" },
			new string[] { "ApplicationsHowToEntryStageHomeControl_DD", "NoChange", "SetAsRoot", "GoBackSetRoot", "ClearRoot" },
			new string[] { "ApplicationsHowToEntryStageType_DD", "Information", "ViewRecord", "ViewList", "CreateNewItem", "QuickEntryItem", "ChangeItem", "DeleteItem", "RunTask", "RunReport" },
			new string[] { "ApplicationsToDoListState_DD", "NotStarted", "InProgress", "Deferred", "Waiting", "Complete" },
			new string[] { "ApplicationsUserStoryStepsEntryType_DD", "UserInput", "Script", "Report", "Other" },
			new string[] { "BookmarkType", "Text", "Record", "List", "Action", "Report", "Tutorial", "Other" },
			new string[] { "CacheControl", "None", "Cache" },
			new string[] { "CodeModuleModuleType_DD", "DotNetModule", "ScriptEngine", "DbfScriptLibrary" },
			new string[] { "ConstraintTypes", "Unique", "Index", "DeepQueryIndex" },
			new string[] { "CustomViewChartAggregation", "LastInGroup", "SumInGroup", "AverageInGroup" },
			new string[] { "CustomViewChartTypes", "Line", "Bar", "Area", "Pie" },
			new string[] { "CustomViewType", "ListHeader", "Header", "ViewSide", "EditRecord", "ViewRecord", "ViewList", "TileView", "HomePage", "Footer", "DefaultWebPage", "SecondaryWebPage" },
			new string[] { "DataStoreTypes", "SQLServer", "MongoDB", "SQLCE", "InMemXML", "FileSystem", "AccessAndWebServer" },
			new string[] { "DataTypes", "NestedRecord", "Folder", "ShortString", "MemoString", "TextRichText", "IntegerNumber", "FloatingNumber", "DecimalNumber", "Boolean", "DateTime", "DueDateTime", "File", "Counter", "StaticLabel" },
			new string[] { "Dbf_VersionControlState", "Ready", "CheckedOut" },
			new string[] { "DeploymentType", "Production", "SecondaryProduction", "Development", "SecondaryDevelopment", "Test" },
			new string[] { "DisplayWhenType", "Summary", "Detail", "SummaryOnly" },
			new string[] { "DocumentsType_DD", "Document", "Folder" },
			new string[] { "EventInvokeTypes", "Synchronous", "Asynchronous", "Idle", "IdleThrottled" },
			new string[] { "EventTypes", "Changed", "Updated", "Inserted", "BeforeDelete", "AfterDelete", "Prepare", "FieldLayout", "Validate", "InLineChange", "ListMessages", "RecordMessages", "Approved", "Rejected", "Submitted" },
			new string[] { "FieldDefinitionAdvancedDisplayVariation_DD", "Default", "RadioButtons", "ProgressMeter" },
			new string[] { "FieldDefinitionAdvancedFormLayoutStyle_DD", "Default", "SideLabelsSingleCol", "TopLabels" },
			new string[] { "FieldDefinitionAdvancedSpecialView_DD", "None", "GetsBackLinks" },
			new string[] { "FieldDefinitionAlignment_DD", "Default", "Left", "Right", "Center" },
			new string[] { "FieldDefinitionFTFormSettingsBalanceFor_DD", "Requestor", "RelatedUser", "Global" },
			new string[] { "FieldDefinitionFTFormSettingsKeepBalance_DD", "No", "Add", "Subtract", "CountUp", "CountDown" },
			new string[] { "FieldDefinitionFTFormSettingsResetBalance_DD", "Never", "Weekly", "Monthly", "Annually" },
			new string[] { "FieldDefinitionFTRouteAction_DD", "SendForApproval", "AssignAsTask", "NotifyOnly", "AddToList", "UpdateList", "ScriptOnly" },
			new string[] { "FieldDefinitionFTRouteApprovalBy_DD", "User", "AssetDispatcher", "AssetLocationManager", "PersonWithTitle", "UserGroup", "CustomUserGroup", "RequestorsManager", "PrevApproversMgr", "KeyUser", "Requestor", "Script" },
			new string[] { "FieldDefinitionFTRouteConditionsOperator_DD", "Equal", "NotEqual", "GreaterThan", "LessThan", "GreaterThanOrEqualTo", "LessThanOrEqualTo", "WithinXDays", "OverXDays" },
			new string[] { "FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD", "User", "PersonWithTitle" },
			new string[] { "FieldDefinitionFTRouteScriptsScriptType_DD", "CalculateApprovers", "AlwaysRun", "Prepare", "InlineChange" },
			new string[] { "FieldDefinitionFTRouteTimeoutAssumedOutcome_DD", "Approve", "Reject" },
			new string[] { "FieldDefinitionFTRouteWhen_DD", "WithPrevious", "AfterPrevious" },
			new string[] { "FieldDefinitionFeaturesAssignable_DD", "No", "Yes", "ScriptOnly" },
			new string[] { "FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD", "No", "Button", "WhatsNextOnly" },
			new string[] { "FieldDefinitionFiltersCriteriaOperator_DD", "Equals", "LessThan", "LessThanEquals", "GreaterThan", "GreaterThanEquals", "NotEquals" },
			new string[] { "FieldDefinitionFiltersCriteriaSpecialValue_DD", "None", "TodayMinusValue", "Today" },
			new string[] { "FieldDefinitionTotal_DD", "None", "Total", "Min", "Max" },
			new string[] { "FieldDefinitionTypeServicesActionsFormLayoutStyle_DD", "Default", "SideLabelsSingleCol", "TopLabels" },
			new string[] { "FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD", "Empty", "Disabled", "CurrentValue", "SpecificValue", "Calculation", "Hidden" },
			new string[] { "FieldDefinitionWorkflowsStagesFormLayoutStyle_DD", "Default", "SideLabelsSingleCol", "TopLabels" },
			new string[] { "FieldDefinitionWorkflowsStagesType_DD", "UserInput", "UserDecision", "AutoDecision", "RunScript", "Finish", "None" },
			new string[] { "FieldDefinitionWorkflowsVersion_DD", "Version1", "Version2" },
			new string[] { "FieldDefinitionWorkflowsWorkflowType_DD", "CreatesNewItem", "UpdatesExistingItem", "None" },
			new string[] { "FieldFormattingLinkType_DD", "ViewRecord", "EditRecord", "DeleteRecord" },
			new string[] { "FieldFormattingTotalProcessing_DD", "TopLevel", "AllLevels" },
			new string[] { "FlagTypes", "PreviewField", "HideContent", "TriggersInLineChange", "DisallowUserEdit", "DisallowUserCreate", "DisallowUserDelete", "ExtraLarge", "FreeRichText", "ReadOnly", "ReadOnlyOnEdit", "EditOnly", "ExcludeFromFind", "AdminOnly", "AdminOnlySecure", "AdminEditOnly", "HideIfUnset", "CollapsedGroup", "Thumbnail", "KeepWithParent", "FindOnly", "DigitalSignature", "StoreEncrypted", "MobileOnly", "DesktopOnly", "CollapsedPage", "CommentField" },
			new string[] { "FunctionTypes", "Group", "Expression", "FunnctionInDll" },
			new string[] { "HandlerTypes", "ExternalCode", "DbfScript" },
			new string[] { "HelpEntriesType", "Record", "List", "Edit", "View" },
			new string[] { "NotificationEventTypes", "ScriptOnly", "Inserted", "Updated", "Changed", "Deleted" },
			new string[] { "OperatorTypes", "MultiplyBy", "DivideBy", "Add", "Minus" },
			new string[] { "PermissionType", "Allow", "Deny" },
			new string[] { "ReleaseTypes", "EarlyPreview", "BetaTest", "FinalRelease" },
			new string[] { "ReminderType", "DataEntry", "Review" },
			new string[] { "ReportAggregates", "None", "Total", "Average", "Count", "Group", "Max", "Min" },
			new string[] { "ReportDefaultFilterComparators", "Equals", "NotEquals", "GreaterThan", "LessThan", "GreaterThanEquals", "LessThanEquals" },
			new string[] { "ReportDefaultFilterSpecialValues", "None", "Today", "TodayMinusDays", "TodayPlusDays", "RetrieveAll" },
			new string[] { "ReportDisplayType", "Form", "List", "LineGraph", "PieChart", "BarGraph" },
			new string[] { "ReportLevelProcessType", "Merge", "NewLevel" },
			new string[] { "ReportPageOrientation", "Landscape", "Portrait" },
			new string[] { "ReportPageType", "Letter", "Legal", "A4" },
			new string[] { "SampleApp_DD", "BugListManager", "DocumentManager", "HRManager", "InvoiceManager", "IPTracker", "KnowledgeBase", "MoneyTracker", "DebatingSystem", "StellaRepCRM" },
			new string[] { "SampleForms", "Placeholder" },
			new string[] { "SequenceTypes", "SingleItem", "ShortList", "LongList" },
			new string[] { "SortType", "None", "Ascending", "Descending" },
			new string[] { "WorkflowState", "PendingReview", "Accepted", "Rejected", "Canceled", "Notice" },
			new string[] { "_AddReport_FieldDefinitionReportOn_DD", "List", "Record" },
			new string[] { "_BulkSet_FieldDefinitionAlignment_DD", "Left", "Right", "Center" },
			new string[] { "_DBF_Application_Reports", "Application_RecentChangeHistory" },
			new string[] { "_DBF_Applications_Notifications", "NewRelease" },
			new string[] { "_DBF_ReportSubFreq", "Daily", "EveryWeek", "EveryTwoWeeks", "EveryMonth", "EveryThreeMonths", "EverySixMonths", "EveryYear" },
			new string[] { "_DBF_StandingDataUserGroup_Reports", "StandingDataUserGroup_ApprovalWorkflow" },
			new string[] { "_DBF__Reports", "_testrep" },
			new string[] { "_Permissions", "Developer", "ReadOnly" },
		};

		/// <summary>
		/// Types of the model. Slot 0 is the type name; the rest are field entries in the forms
		/// AddModelField parses, in display order. A nested entry such as "Model:Model" refers to
		/// another row by its slot-0 name. A row may refer to itself, as StandingDataUserGroup does
		/// with "SubGroup:StandingDataUserGroup*", which gives a tree of records. The BL__ rows
		/// list only their inputs and ID, with no audit fields.
		/// </summary>
		static readonly string[][] ModelTypes = new string[][] {
			new string[] { "Database", "Applications:Application*", "Documents:Documents*", "StandingData:StandingData", "Users:UserArea*" },
			new string[] { "BL__FieldDefinitionAddSubField", "Name", "DataType:%DataTypes", "ID" },
			new string[] { "ActionInputTypes", "SubmitCodeModule:ActionInputTypesSubmitCodeModule", "NewApp:ActionInputTypesNewApp", "PublishConfig:ActionInputTypesPublishConfig", "QuickPublish:ActionInputTypesQuickPublish", "ImportSpreadsheetStructure:ActionInputTypesImportSpreadsheetStructure", "NewCalcField:ActionInputTypesNewCalcField", "SetDefaultData:ActionInputTypesSetDefaultData", "NewAppTab:ActionInputTypesNewAppTab*", "SampleForm:ActionInputTypesSampleForm*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesNewApp", "Name", "DataStore:%DataStoreTypes", "ServerHostName", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesNewAppTab", "Name", "ForWorkflow:%ActionInputTypesNewAppTabForWorkflow_DD", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesQuickPublish", "Changes", "ToDoItem", "ReleaseDate:DateTime", "Server", "Patch:bool", "Delay:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesSetDefaultData", "App", "UserName", "Password", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesSubmitCodeModule", "DllFile:#File", "SymbolFile:#File", "Description", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfig", "Title", "Enabled:bool", "ReportOn:%AdhocReportConfigReportOn_DD", "Icon", "ShowRecordTitle:bool", "ShowTitle:bool", "ShowDate:bool", "ShowFilters:bool", "AllowUserSubs:bool", "ColorSet", "HorizontalSlotsPerPage:double", "FontSizePts:double", "PageOrientation:%ReportPageOrientation", "PageType:%ReportPageType", "FixedLayout:bool", "VisibleCondition", "Level:AdhocReportConfigLevel*", "RenderScript:AdhocReportConfigRenderScript", "RequiredRoles:AdhocReportConfigRequiredRoles*", "RequiredModules:FeatureModuleList*", "FooterShowPages:bool", "FooterImage:#File", "FooterSkipFirstPage:bool", "FooterText", "Tag", "CustomView:%AdhocReportConfigCustomView_DD", "ForceFormat:%AdhocReportConfigForceFormat_DD", "ForceHTML:bool", "MarginLeft:double", "MarginRight:double", "MarginTop:double", "MarginBottom:double", "FilterPrepareScript:AdhocReportConfigFilterPrepareScript", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigFilterPrepareScript", "PrepareScript", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevel", "InternalName", "Title", "Description", "RootField", "Type:%ReportDisplayType", "LayoutVariation:%AdhocReportConfigLevelLayoutVariation_DD", "ProcessType:%ReportLevelProcessType", "RecurseThroughField", "CollectDeep:bool", "LinksFrom:bool", "Flatten:bool", "AddIndex:bool", "AggregateOnly:bool", "CalculationFormula", "Condition", "LimitRows:double", "FitToContent:bool", "WidthPercent:double", "HeaderNote", "FooterNote", "FixedSizeColumns:bool", "ShowSubLevelHeader:bool", "Position:double", "SectionAlignment:%AlignmentTypes", "VerticalAlignment:%AdhocReportConfigLevelVerticalAlignment_DD", "LeftMargin:int", "TopMargin:double", "SectionSpan:double", "PageBreakAfter:bool", "UserSelectable:bool", "IsCritical:bool", "IgnoreContext:bool", "SideBySide:bool", "Source", "ReUseField", "ReUseReport", "ReUseLevel", "FieldRef:AdhocReportConfigLevelFieldRef*", "SubLevel:AdhocReportConfigLevel*", "DefaultRendition:FieldFormatting", "TitleRendition:FieldFormatting", "Coloring:AdhocReportConfigLevelColoring", "ChartOptions:AdhocReportConfigLevelChartOptions", "ScriptSource:AdhocReportConfigLevelScriptSource", "CustomRender:AdhocReportConfigLevelCustomRender", "ConditionalRenditions:ConditionalFormatting*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevelChartOptions", "ChartTitle", "YAxisTitle", "YAxisFormat", "HeightPercent:int", "SmoothLines:bool", "Thickness:double", "ShowDataPoints:bool", "ShowChartShadow:bool", "ShowLineShadow:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevelColoring", "ShowBorder:bool", "HorizGridLines:bool", "VerticalGridLines:bool", "GridColor", "BackColor", "BandColor", "HeaderColor", "TextColor", "ChartColor1", "ChartColor2", "ChartColor3", "ChartColor4", "ChartColor5", "ChartColor6", "ChartColor7", "ChartColor8", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevelCustomRender", "RenderScript", "RenderTemplate", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevelFieldRef", "NewTitle", "Reference", "InternalName", "ColumnGroupTitle", "CalculationFormula", "Condition", "Format", "Sort:%SortType", "GroupBy:bool", "TotalType:%ReportAggregates", "Hide:bool", "UserPosition:double", "Stack:bool", "MinWidth:double", "Alignment:%AlignmentTypes", "HeaderAlignment:%AlignmentTypes", "Position:double", "Filter:%AdhocFieldFilterTypes", "FilterPrompt", "Source", "Rendition:FieldFormatting", "ConditionalRenditions:ConditionalFormatting*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigLevelScriptSource", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "AdhocReportConfigRequiredRoles", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationGlossary", "Term", "Description", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Application", "Name", "Title", "LogoText", "CreatedBy", "LogoFile:#File", "WorkflowEnabled:bool", "RequireLogin:bool", "AllowUserSignUp:bool", "EnableGuestSignup:bool", "UserGroups:bool", "EnableSearch:bool", "AdminUserID", "AdminUserPassword", "AddHomePage:bool", "QRCodeSupport:bool", "PrimarilyWebMode:bool", "MajorVersion", "BuildNumber:double", "StartupView", "IsBeta:bool", "MultiTenant:bool", "EnableWiki:bool", "Model:Model", "Plugin:CodeModule*", "CompanyName", "ShortCompanyName", "Copyright", "Description", "BackColor", "BackColor2", "BackColorButton", "BackColor3", "BackColorLight", "BackColorLight2", "BackColorLight3", "BackColorLighter", "BackColorLighter2", "BackColorLighter3", "BackColorSel", "BackColorSel2", "BackColorSel3", "AdhocReports:AdhocReportConfig*", "Report:ReportConfig*", "UserStory:ApplicationUserStory*", "Actions:ApplicationActions*", "Job:ApplicationJob*", "Role:ApplicationRole*", "Languages:ApplicationLanguages*", "Server:ApplicationServer*", "Glossary:ApplicationGlossary*", "FieldViewers:ApplicationFieldViewers*", "MultiTenancyOptions:ApplicationMultiTenancyOptions", "FeatureModules:ApplicationFeatureModules*", "Templates:ApplicationTemplates*", "HowToEntry:ApplicationHowToEntry*", "_Public:bool", "TutorialGroup:ApplicationTutorialGroup*", "ChangeLog:ApplicationChangeLog*", "Advanced:ApplicationAdvanced", "ToDoList:ApplicationToDoList*", "Notifications:ApplicationNotifications*", "Help:ApplicationHelp*", "ReportSubscriptions:ApplicationReportSubscriptions*", "NotificationTemplates:ApplicationNotificationTemplates*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationActions", "TitleOverride", "ActionType:%ActionHandlerType", "Plugin", "Handler", "SystemHandlerID", "ScriptInputType", "RunAsSystem:bool", "Icon", "IsPrimary:bool", "QuickAccess:bool", "SpecificTab", "SupportsLists:bool", "Script", "ScriptNestedType:FieldDefinition*", "PrepareScript:ApplicationActionsPrepareScript", "InlineScript:ApplicationActionsInlineScript", "HelpPages:FieldDefinitionHelp*", "RequiredRoles:ApplicationActionsRequiredRoles*", "RequiredModules:FeatureModuleList*", "OverrideActionType", "SameScreen:bool", "FormLayoutStyle:%ApplicationsActionsFormLayoutStyle_DD", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationActionsInlineScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationActionsPrepareScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationActionsRequiredRoles", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationAdvanced", "XmlActions:bool", "SpreadsheetActions:bool", "FavIconFile:#File", "CasualUserEditMessage", "AllowSelfUpgrade:bool", "DisallowPasswordChange:bool", "AppLinks", "HomePageLinks:ApplicationAdvancedHomePageLinks*", "OverrideWidth:int", "DefaultFontSize:double", "FormHorizFields:int", "OverrideBannerColor", "BannerContent:%ApplicationsAdvancedBannerContent_DD", "SystemEvents:ApplicationAdvancedSystemEvents*", "FooterDisplay", "FooterEdit", "SessionTimeoutDays:int", "SessionTimeoutHours:int", "SessionTimeoutMinutes:int", "InactivityTimeoutMinutes:double", "ShowGotoLinks:bool", "WebModeNonAdminDataView:bool", "SingleSessionPerUser:bool", "AssignmentVisibilityRole", "DelegateRole", "LoginPageText", "DisableExternalRedirects:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationAdvancedHomePageLinks", "Title", "Text", "Link", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationAdvancedSystemEvents", "Help", "EventType:%ApplicationsAdvancedSystemEventsEventType_DD", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationChangeLog", "ReleaseDate:DateTime", "ReleaseType", "Version", "Server", "Target", "User", "ToDoListItem", "ReleaseNotes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationFeatureModules", "Code", "LongName", "Description", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationFieldViewers", "Title", "SubFolderName", "DropdownWidth:int", "DropdownHeight:int", "Enabled:bool", "ViewHTML", "EditorHTMLFile:#File", "SupportFiles:ApplicationFieldViewersSupportFiles*", "AllowTextEdit:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationFieldViewersSupportFiles", "FileName", "File:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationHelp", "LanguageCode", "Text", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationHowToEntryStage", "ShortName", "Title", "Type:%ApplicationsHowToEntryStageType_DD", "RelatedType", "ReportToRun", "ActionToRun", "GlobalActionToRun", "ManuallyProgress:bool", "Direction:%ApplicationsHowToEntryStageDirection_DD", "HomeControl:%ApplicationsHowToEntryStageHomeControl_DD", "FollowLink:bool", "RepeatToStage", "CanRepeat:bool", "FlexibleFind:bool", "Description", "FieldsToCheck:ApplicationHowToEntryStageFieldsToCheck*", "RelatedTutorials:ApplicationHowToEntryStageRelatedTutorials*", "FieldSource", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationHowToEntryStageFieldsToCheck", "Field", "Value", "StoreInVariable", "Action", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationHowToEntryStageRelatedTutorials", "TutorialCategory", "HowTo", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationJob", "Name", "Enabled:bool", "FrequencyMinutes:double", "PreferredTime", "RunAtStartup:bool", "Plugin", "Handler", "SystemHandlerID", "Script", "RequiredModules:FeatureModuleList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationLanguages", "CultureID", "Title", "TranslationFile:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationNotifications", "User", "Event:%_DBF_Applications_Notifications", "FilterForChangeLog:ApplicationNotificationsFilterForChangeLog*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationNotificationsFilterForChangeLog", "ReleaseDate:DateTime", "ReleaseType:%ReleaseTypes", "Version", "Server", "Target:%DeploymentType", "User", "ToDoListItem", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationReportSubscriptions", "Placeholder", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "User", "ReportType:%_DBF_Application_Reports", "LanguageCode", "Frequency:%_DBF_ReportSubFreq", "TimeOfDay", "PreferredDate:int", "HolidaySchedule", "PendingReport", "StoreArchive:bool", "Archive:ApplicationReportSubscriptionsArchive*", "ID" },
			new string[] { "ApplicationReportSubscriptionsArchive", "Date:DateTime", "File:#File", "ID" },
			new string[] { "ApplicationRole", "Name", "IsDefault:bool", "DefaultForAdmin:bool", "DefaultOrder:int", "PermissionOnly:bool", "Description", "Permission:Permission*", "ApplyPermissionsFrom:ApplicationRoleApplyPermissionsFrom*", "DisableIfPresent:ApplicationRoleDisableIfPresent*", "ApplyOtherPermissions", "Stages:ApplicationRoleStages*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationRoleDisableIfPresent", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationServerAdvanced", "DefaultDatabase:#File", "FeedFromURL", "FeedFromFile", "FeedToFile", "FeedFromFrequency:int", "FeedFileMaxDays:double", "OverrideTitle", "OverrideDescription", "OverrideLogo:#File", "BackColor1", "BackColor2", "OverrideGuestAccess:bool", "AllowGuestAccess:bool", "DBEngineVersion:int", "ShowGotoList:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationServerMongoDBOptions", "LogAllCommands:bool", "ReplicaSet", "SlaveOK:bool", "DisableSafeMode:bool", "TimeoutMS:double", "WaitForFSync:bool", "SyncToJournal:bool", "ConnectionTimeoutMS:double", "SocketTimeoutMS:double", "HostList:ApplicationServerMongoDBOptionsHostList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationServerMongoDBOptionsHostList", "HostName", "Port:int", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationServerSelectedModules", "Module", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationTemplates", "Name", "PlatformID", "Master:#File", "Styles:#File", "Record:#File", "DataList:#File", "Dropdown:#File", "Error:#File", "Login:#File", "SearchInput:#File", "SearchResults:#File", "WebSiteMasterPage:#File", "WebSiteLoginPage:#File", "HomePage:#File", "Notes", "AdditionalFiles:ApplicationTemplatesAdditionalFiles*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationTutorialGroup", "ShortName", "Name", "Description", "SubGroup:ApplicationTutorialGroup*", "HowToEntries:ApplicationHowToEntry*", "RequiredModules:FeatureModuleList*", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationUserStory", "Title", "Description", "Position:double", "Breakdown:ApplicationUserStory*", "Steps:ApplicationUserStorySteps*", "Comments:ApplicationUserStoryComments*", "RatingHistory:ApplicationUserStoryRatingHistory*", "AverageRating:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationUserStoryComments", "Text", "User", "EnteredDate:DateTime", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationUserStoryRatingHistory", "IPAddress", "DateEntered:DateTime", "Rating:double", "Notes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationRoleStages", "StageTitle", "RestrictToRole1", "IsButton:bool", "Type:%FieldDefinitionWorkflowsStagesType_DD", "InternalName", "Condition", "RunThisStageInstead", "RestrictToRole2", "RestrictToRole3", "Icon", "Color", "BackColor", "Description", "OverrideInternalName:bool", "ManualProgress:bool", "ProgressIf", "VisibleCondition", "PopUpAction:bool", "FormLayoutStyle:%FieldDefinitionWorkflowsStagesFormLayoutStyle_DD", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BLFieldDefinitionAddSubField", "Name", "DataType:%DataTypes", "ID" },
			new string[] { "BLUsersUpdatePassword", "NewPassword", "ID" },
			new string[] { "BL__ApplicationsAssign", "Static", "User", "Role:%_Permissions", "Notes", "More:BL__ApplicationsAssignMore*", "RemoveMyAssignment:bool", "RemoveUserAssignment:bool", "KeepVisibleToMe:bool", "OnlyMakeVisible:bool", "ID" },
			new string[] { "BL__ApplicationsAssignMore", "User", "Role:%_Permissions", "Notes", "ID" },
			new string[] { "BL__ApplicationsChangeDataStore", "DataStore:%DataStoreTypes", "OptionalServerDetails:BL__ApplicationsChangeDataStoreOptionalServerDetails", "ID" },
			new string[] { "BL__ApplicationsChangeDataStoreOptionalServerDetails", "ServerHostName", "ID" },
			new string[] { "BL__ApplicationsExportJSONToFile", "Folder", "ID" },
			new string[] { "BL__ApplicationsMergeFromMaster", "SourceFile:#File", "ID" },
			new string[] { "BL__ApplicationsNewGlobalReport", "Name", "Tab", "ID" },
			new string[] { "BL__CreateFormsandWorkflow", "InstallStandardForms:bool", "DataStore:%DataStoreTypes", "OptionalServerDetails:BL__CreateFormsandWorkflowOptionalServerDetails", "ID" },
			new string[] { "BL__InstallApplicationandCustomize", "App:%App_DD", "Website", "Details", "ID" },
			new string[] { "BL__CreateFormsandWorkflowOptionalServerDetails", "ServerHostName", "ID" },
			new string[] { "BL__DocumentsAssign", "Static", "User", "Role:%_Permissions", "Notes", "More:BL__DocumentsAssignMore*", "RemoveMyAssignment:bool", "RemoveUserAssignment:bool", "KeepVisibleToMe:bool", "OnlyMakeVisible:bool", "ID" },
			new string[] { "BL__DocumentsAssignMore", "User", "Role:%_Permissions", "Notes", "ID" },
			new string[] { "BL__DocumentsRemindMeLater", "Static", "User", "Role:%_Permissions", "Date:DateTime", "Notes", "ID" },
			new string[] { "BL__FieldDefinitionAddReport", "Title", "ReportOn:%_AddReport_FieldDefinitionReportOn_DD", "ID" },
			new string[] { "BL__FieldRefBulkSet", "SetTotalType:bool", "TotalType:%ReportAggregates", "SetHeaderAlignment:bool", "HeaderAlignment:%AlignmentTypes", "SetAlignment:bool", "Alignment:%AlignmentTypes", "SetFormat:bool", "Format", "ID" },
			new string[] { "BL__ImportSpreadsheet", "Text", "ID" },
			new string[] { "BL__ImportXML", "SelectXMLFile:#File", "ID" },
			new string[] { "BL__NewUserSignUp", "Login", "FirstName", "LastName", "EnterYourEMail", "EnterYourEMailAgain", "ID" },
			new string[] { "BL__NewUser", "UserID", "LastName", "FirstName", "EMail", "Roles:UserAreaRoles*", "ID" },
			new string[] { "BL__NewApprover", "UserID", "LastName", "FirstName", "EMail", "Roles:UserAreaRoles*", "ID" },
			new string[] { "BL__SetAdminPassword", "EMail", "OldPassword", "NewPassword", "ID" },
			new string[] { "BL__ToDoListRemindMeLater", "Static", "User", "Role:%_Permissions", "Date:DateTime", "Notes", "ID" },
			new string[] { "BL__UsersBulkUpdatePasswords", "NewPassword", "ConfirmPassword", "ID" },
			new string[] { "BL__UsersDelegate", "DelegateTo", "DelegateExpires:DateTime", "ID" },
			new string[] { "BL__UsersResetPassword", "Reason", "ID" },
			new string[] { "BL__UsersUpdatePassword", "NewPassword", "ConfirmPassword", "ID" },
			new string[] { "BL__WorkflowsAddAllFieldstoInitialStage", "StageTitle", "ID" },
			new string[] { "FieldDefinitionFTRoute", "RouteName", "Action:%FieldDefinitionFTRouteAction_DD", "When:%FieldDefinitionFTRouteWhen_DD", "ApprovalBy:%FieldDefinitionFTRouteApprovalBy_DD", "User", "Title", "Group", "CustomUserGroup:FieldDefinitionFTRouteCustomUserGroup*", "Conditions:FieldDefinitionFTRouteConditions*", "ApproverFields:FieldDefinition*", "Scripts:FieldDefinitionFTRouteScripts*", "Message", "Label", "TimeoutDays:double", "TimeoutAssumedOutcome:%FieldDefinitionFTRouteTimeoutAssumedOutcome_DD", "SMSVerification:bool", "EmailVerification:bool", "AlternativeEmail", "ForwardGroup", "List", "RequireDigitalSignature:bool", "RouteID", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesImportSpreadsheetStructure", "Title", "Location", "SpreadsheetData", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModuleDbfScriptFunctions", "Name", "Category", "InputDetails", "Script", "History:CodeModuleDbfScriptFunctionsHistory*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModuleDbfScriptFunctionsHistory", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModuleFunction", "DotNetConfiguration:CodeModuleFunctionDotNetConfiguration", "Name", "FunctionType:%FunctionTypes", "ActionType:%ActionTypes", "Description", "SubFunctions:CodeModuleFunction*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModuleFunctionDotNetConfiguration", "MethodName", "Namespace", "TypeName", "Signature", "InputSchemaUri", "InputSchemaComplexType", "SupportsWarnings:bool", "HasNodeAsParam:bool", "HasPathParam:bool", "OutputSchemaUri", "OutputSchemaComplexType", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModuleScriptEngineFunctions", "Name", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CustomViewData", "ViewTemplate:#File", "EditTemplate:#File", "ListTemplate:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionCustomView", "Title", "Type:%CustomViewType", "Enabled:bool", "VisibleCondition", "Icon", "File:#File", "Position:double", "Default:bool", "ShowAsDefault:bool", "QueryCondition", "InternalFileData", "SupportFiles:FieldDefinitionCustomViewSupportFiles*", "RequiredModules:FeatureModuleList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationTemplatesAdditionalFiles", "File:#File", "Filename", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "CodeModule", "Name", "ModuleType:%CodeModuleModuleType_DD", "ScriptEngine", "ScriptEngineArgs", "Description", "Module:#File", "SymbolFile:#File", "Size:double", "DbfScriptFunctions:CodeModuleDbfScriptFunctions*", "Function:CodeModuleFunction*", "ScriptEngineFunctions:CodeModuleScriptEngineFunctions*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesTicklerOptions", "ReportTitle", "TypesToShow:FieldDefinitionFeaturesTicklerOptionsTypesToShow*", "ReUseTicklers:FieldDefinitionFeaturesTicklerOptionsReUseTicklers*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationServer", "Name", "TargetType:%DeploymentType", "PathOfAppFiles", "UrlOfApp", "OverrideAppName", "DataStore:%DataStoreTypes", "SqlServer", "SqlServerInstance", "SqlServerLogin", "DatabaseName", "PrefixTables:bool", "SetTablePrefix", "PdfBroker", "PdfGeneration:bool", "OverrideDocFolder", "ExternalHosting:bool", "SelectedModules:ApplicationServerSelectedModules*", "MongoDBOptions:ApplicationServerMongoDBOptions", "Advanced:ApplicationServerAdvanced", "_Public:bool", "IsHostedIIS:bool", "DBEngineVersion:int", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFTRouteConditions", "RequestorInXGroup", "Field", "Operator:%FieldDefinitionFTRouteConditionsOperator_DD", "Value", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataUserGroupUserList", "User", "ReceiveApprovalRequests:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesKanbanOptions", "DefaultView:bool", "GroupByField", "SecondaryField", "ScreenTitle", "ColWidth:int", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BLApplicationsNewApplicationTab", "Name", "ID" },
			new string[] { "BLFieldDefinitionAddReport", "Title", "ID" },
			new string[] { "ActionInputTypesSampleForm", "Form:%SampleForms", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ConditionalFormatting", "Title", "Condition", "ShowInDetailView:bool", "ApplyFontBold:bool", "SetFontBold:bool", "ApplyFontItalics:bool", "SetFontItalics:bool", "ApplyFontColor:bool", "SetFontColor", "ApplyBackgroundColor:bool", "SetBackgroundColor", "ApplyStrikethrough:bool", "SetFontStrikethrough:bool", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Dbf__RatingInput", "YourRating:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Documents", "Type:%DocumentsType_DD", "Name", "Description", "File:#File", "SubFolder:Documents*", "Version:DocumentsVersion*", "VersionStatus:%Dbf_VersionControlState", "CheckedOutBy", "CheckedOutDate:DateTime", "LatestRevision:double", "AuditTrail:DocumentsAuditTrail*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "DocumentsAuditTrail", "ChangeDate:DateTime", "ChangesMadeBy", "Changes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "DocumentsVersion", "VersionNumber:double", "DateCheckedOut:DateTime", "DateCheckedIn:DateTime", "ChangesMadeBy", "Comments", "Details", "XmlData", "FileName1", "File1:#File", "FileName2", "File2:#File", "FileName3", "File3:#File", "FileName4", "File4:#File", "FileName5", "File5:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "DropdownList", "Name", "Description", "Position:double", "Members:DropdownListMembers*", "SubDropDownList:DropdownList*", "GenerationScript:DropdownListGenerationScript", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "DropdownListGenerationScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "DropdownListMembers", "Name", "Title", "Description", "Position:double", "Icon", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FeatureModuleList", "EditionRef", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinition", "Name", "Title", "GroupTitle", "Icon", "DataType:%DataTypes", "ComplexType", "DropdownList", "UserForeignLink", "ForeignLink", "DefaultValue", "Expression", "FormatString", "DefaultSortKey:%SortType", "ListType:%SequenceTypes", "DisplayLevel:%DisplayWhenType", "VisibleCondition", "EnableWhen", "IsHidden:bool", "IsTitle:bool", "Total:%FieldDefinitionTotal_DD", "Span:double", "CustomFieldViewer", "Alignment:%FieldDefinitionAlignment_DD", "IsMandatory:bool", "IsCalculated:bool", "IsUnique:bool", "IsQuickEntry:bool", "Position:double", "Description", "SubType:FieldDefinition*", "FTRoute:FieldDefinitionFTRoute*", "FTFormSettings:FieldDefinitionFTFormSettings", "Event:FieldDefinitionEvent*", "TypeServicesActions:FieldDefinitionTypeServicesActions*", "AdhocReports:AdhocReportConfig*", "TypeServicesReports:ReportConfig*", "Workflows:FieldDefinitionWorkflows*", "Dropdown:FieldDefinitionDropdown*", "Flags:FieldDefinitionFlags*", "Constraint:FieldDefinitionConstraint*", "DerivesFrom:FieldDefinitionDerivesFrom*", "Notifications:FieldDefinitionNotifications*", "CustomView:FieldDefinitionCustomView*", "Help:FieldDefinitionHelp*", "Features:FieldDefinitionFeatures", "InternalFlags", "RequiredModules:FeatureModuleList*", "FieldRenditions:ConditionalFormatting*", "RowRenditions:ConditionalFormatting*", "RequiredRoles:FieldDefinitionRequiredRoles*", "FLBackLinks", "ReEvalEnableWhens", "Filters:FieldDefinitionFilters*", "Advanced:FieldDefinitionAdvanced", "_SysField:bool", "IsFormTrack:bool", "Special", "FTIsAsset:bool", "_Advanced:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionAdvanced", "OverrideTypeName", "AdvancedLink", "NewTabTitle", "ShortTitle", "OverrideMaxColumns:int", "FormHorizFields:int", "ListFontSize:double", "OverridePageSize:int", "FormLayoutStyle:%FieldDefinitionAdvancedFormLayoutStyle_DD", "LinkDbfScript", "SuppressLinkDrilldown:bool", "SuppressLinkHyperlinks:bool", "SuppressLinkSecurity:bool", "LinkSelectLeafOnly:bool", "LinkTitleFieldOverride", "MaximumCharacters:int", "InputMask", "DisplayVariation:%FieldDefinitionAdvancedDisplayVariation_DD", "WebModeCache:%CacheControl", "ExternalData:FieldDefinitionAdvancedExternalData*", "SpecialView:%FieldDefinitionAdvancedSpecialView_DD", "SpecialViewFieldName", "ExcludeFromSearchIndex:bool", "PublicFileAccess:bool", "AutoSubmit:bool", "DisablePopUps:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionAdvancedExternalData", "Enabled:bool", "Title", "ExternalDataSource", "InitializationHandler", "AccessScript", "RequiredModules:FeatureModuleList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionConstraint", "GroupName", "ConstraintType:%ConstraintTypes", "Field1", "Field2", "Field3", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionCustomViewSupportFiles", "Name", "File:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionDerivesFrom", "Inherits", "Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionEvent", "Title", "EventType:%EventTypes", "HandlerType:%HandlerTypes", "Plugin", "Handler", "Position:double", "SystemHandlerID", "InvokeType:%EventInvokeTypes", "ThrottlePathField", "ThrottleAllEvents:bool", "Script", "FieldConditions:FieldDefinitionEventFieldConditions*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionEventFieldConditions", "Present:bool", "FieldName", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFTFormSettings", "KeepBalance:%FieldDefinitionFTFormSettingsKeepBalance_DD", "BalanceFor:%FieldDefinitionFTFormSettingsBalanceFor_DD", "ResetBalance:%FieldDefinitionFTFormSettingsResetBalance_DD", "NoRoute:bool", "KeyNameField", "KeyAmountField", "KeyDateField", "KeyDateFromField", "KeyDateToField", "KeyUserField", "KeyDetailsField", "KeyFileField", "KeyAssetField", "InheritParentsRecipients:bool", "RequireDigitalSignature:bool", "RequiredDataRole1", "RequiredEntryRole1", "DirectPageName", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFTRouteCustomUserGroup", "ApprovalBy:%FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD", "User", "Title", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFTRouteScripts", "ScriptType:%FieldDefinitionFTRouteScriptsScriptType_DD", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeatures", "RealTimeUpdates:bool", "IsATask:bool", "ShowCalendar:bool", "ShowMap:bool", "SupportAuditTrail:bool", "ShowModDates:bool", "SupportsReminders:bool", "SupportsVersionControl:bool", "SupportsVersionWorkflow:bool", "SupportsRating:bool", "SupportsReview:bool", "AllowComments:bool", "SupportForum:bool", "SupportRSS:bool", "SupportsTags:bool", "ShowCharts:bool", "ShowTreeChart:bool", "SupportsPositioning:bool", "ProvidesTicklerReport:bool", "SupportsWiki:bool", "ShowLinks:bool", "RequiresDigitalSignature:bool", "ShowCountFilter", "Assignable:%FieldDefinitionFeaturesAssignable_DD", "KanbanView:bool", "TagOptions:FieldDefinitionFeaturesTagOptions", "CalendarOptions:FieldDefinitionFeaturesCalendarOptions", "MapOptions:FieldDefinitionFeaturesMapOptions", "ChartOptions:FieldDefinitionFeaturesChartOptions*", "TicklerOptions:FieldDefinitionFeaturesTicklerOptions*", "CompositeList:FieldDefinitionFeaturesCompositeList", "GanttChartOptions:FieldDefinitionFeaturesGanttChartOptions", "TreeChartOptions:FieldDefinitionFeaturesTreeChartOptions", "LinkFields:FieldDefinitionFeaturesLinkFields*", "AuditTrailOptions:FieldDefinitionFeaturesAuditTrailOptions", "AssignmentOptions:FieldDefinitionFeaturesAssignmentOptions", "VersionWorkflowSettings:FieldDefinitionFeaturesVersionWorkflowSettings", "KanbanOptions:FieldDefinitionFeaturesKanbanOptions*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesChartOptions", "ChartType:%CustomViewChartTypes", "ShortName", "Caption", "SubCaption", "TitleField", "TitleFormula", "ValueField", "ValueFormula", "TitleAggregation:%CustomViewChartAggregation", "Filter", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesAssignmentOptions", "Notify:bool", "AssignButton:%FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD", "AddFilterRole:bool", "ApplyByDefault:bool", "EmailInstr", "EmailSubjectTemplate", "EmailBodyTemplate", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesAuditTrailOptions", "Role1", "Role2", "Role3", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesCalendarOptions", "DateStartField", "DateEndField", "TitleField", "DetailsField", "CalendarFilter", "MaximumEvents:double", "DefaultView:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesCompositeList", "Source:FieldDefinitionFeaturesCompositeListSource*", "Calculations:FieldDefinitionFeaturesCompositeListCalculations*", "IndexField:bool", "AutoUpdate:bool", "Description", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesCompositeListCalculations", "TargetField", "Formula", "Notes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesCompositeListSource", "Root", "SubField", "OrderID:double", "FieldList:FieldDefinitionFeaturesCompositeListSourceFieldList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesCompositeListSourceFieldList", "Field", "TargetField", "Continue:bool", "Pos:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesGanttChartOptions", "ChartName", "Caption", "NameField", "DateStartField", "DateEndField", "CategoryField", "ContinuityReference", "Milestones", "MilestonesDateField", "Filter", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesLinkFields", "Type", "OverrideTabName", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesMapOptions", "ShowLongLat:bool", "AddressField1", "AddressField2", "AddressField3", "AddressField4", "AddressField5", "SetCurrentLocation:bool", "Filter", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesTicklerOptionsReUseTicklers", "TypeToUse", "ForeignLinkField", "TicklerFileSource", "TicklerReport", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesTicklerOptionsTypesToShow", "Title", "Type", "TypeToUse", "RecordNameField", "WebLinks:bool", "DueDate", "AmountField", "CommentField", "Condition", "Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesTreeChartOptions", "FilterCondition", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFeaturesVersionWorkflowSettings", "RoleToAuthorize", "TextForUpdateButton", "VisibleCondition", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFilters", "Name", "ApplyByDefault:bool", "AddIndexes:bool", "Description", "Criteria:FieldDefinitionFiltersCriteria*", "DefaultIfRoles:FieldDefinitionFiltersDefaultIfRoles*", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFiltersCriteria", "Field", "Operator:%FieldDefinitionFiltersCriteriaOperator_DD", "Value", "SpecialValue:%FieldDefinitionFiltersCriteriaSpecialValue_DD", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFiltersDefaultIfRoles", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionFlags", "FlagType:%FlagTypes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionHelp", "Title", "HelpType:%HelpEntriesType", "LanguageCode", "Text", "SupportFiles:FieldDefinitionHelpSupportFiles*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionHelpSupportFiles", "Name", "File:#File", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionNotifications", "Name", "Title", "EventType:%NotificationEventTypes", "Condition", "Description", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionTypeServicesActionsInlineScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionTypeServicesActionsPrepareScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionTypeServicesActionsRequiredRoles", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionTypeServicesActions", "TitleOverride", "ActionType:%ActionHandlerType", "Condition", "Icon", "IsPrimary:bool", "QuickAccess:bool", "AutoSubmit:bool", "ShowInline:bool", "SamePage:bool", "Plugin", "Handler", "SystemHandlerID", "SupportsLists:bool", "RunAsSystem:bool", "ScriptInputType", "Script", "FormLayoutStyle:%FieldDefinitionTypeServicesActionsFormLayoutStyle_DD", "ScriptNestedType:FieldDefinition*", "HelpPages:FieldDefinitionHelp*", "PrepareScript:FieldDefinitionTypeServicesActionsPrepareScript", "InlineScript:FieldDefinitionTypeServicesActionsInlineScript", "RequiredRoles:FieldDefinitionTypeServicesActionsRequiredRoles*", "RequiredModules:FeatureModuleList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflows", "Title", "ShowState:bool", "WorkflowType:%FieldDefinitionWorkflowsWorkflowType_DD", "InternalName", "CreateReport:bool", "Assignable:bool", "AuditTrail:bool", "ShowButtons:bool", "QuickAccess:bool", "ThisTabOnly:bool", "Condition", "DisableOtherEditing:bool", "Stages:FieldDefinitionWorkflowsStages*", "AddOriginator:bool", "NotifyOriginator:bool", "NotificationByStage:bool", "NotificationByRole:bool", "AddFiltersRole:bool", "AddFiltersStage:bool", "AddMyWorkflowOnlyRole:bool", "AddMessaging:bool", "ShowKanbanView:bool", "SuppressWorkflowStartedMessage:bool", "Repeatable:bool", "SaveAsDraft:bool", "Notes", "Version:%FieldDefinitionWorkflowsVersion_DD", "RoleForReport", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStages", "StageTitle", "RestrictToRole1", "IsButton:bool", "Type:%FieldDefinitionWorkflowsStagesType_DD", "InternalName", "FieldsToSet:FieldDefinitionWorkflowsStagesFieldsToSet*", "Condition", "RunThisStageInstead", "RestrictToRole2", "RestrictToRole3", "Icon", "Color", "BackColor", "Description", "SubStages:FieldDefinitionWorkflowsStages*", "WaitForStages:FieldDefinitionWorkflowsStagesWaitForStages*", "Script:FieldDefinitionWorkflowsStagesScript", "PrepareScript:FieldDefinitionWorkflowsStagesPrepareScript", "InlineScript:FieldDefinitionWorkflowsStagesInlineScript", "RestrictToRoles:FieldDefinitionWorkflowsStagesRestrictToRoles*", "OverrideInternalName:bool", "FilterRoles:FieldDefinitionWorkflowsStagesFilterRoles*", "ManualProgress:bool", "ProgressIf", "VisibleCondition", "HelpPages:FieldDefinitionHelp*", "AssignmentScript:FieldDefinitionWorkflowsStagesAssignmentScript", "PopUpAction:bool", "FormLayoutStyle:%FieldDefinitionWorkflowsStagesFormLayoutStyle_DD", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesAssignmentScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesFieldsToSet", "TitleOverride", "NewFieldType:%DataTypes", "FieldReference", "UserForeignLink", "IsMandatory:bool", "AskUser:bool", "StoreValue:bool", "ValueToUse", "EnabledWhen", "Initialize:%FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD", "DefaultValue", "NewGroupTitle", "SubRecordName", "_Transient:bool", "IsFormTrack:bool", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesFilterRoles", "FilterRole", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesInlineScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesRestrictToRoles", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldFormatting", "ShowTitle:bool", "FontSizeEm:double", "FontBold:bool", "FontItalics:bool", "FontSmallCaps:bool", "FontUnderline:bool", "FontColor", "FontName", "ShowAsImage:bool", "ImageWidth:double", "ShowAsLink:bool", "LinkType:%FieldFormattingLinkType_DD", "TotalProcessing:%FieldFormattingTotalProcessing_DD", "ShowAsSimpleText:bool", "LineHeight:double", "XPadding:double", "YPadding:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Bookmark", "RelativePosition:double", "Title", "BookmarkType:%BookmarkType", "NewGroupTitle", "ShowInPlace:bool", "Image:#File", "URL", "Details", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesPrepareScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Model", "Field:FieldDefinition*", "DropdownList:DropdownList*", "StringTableFolder:ModelStringTableFolder*", "Author", "Version", "URI", "IsFormTrack:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ModelStringTableFolder", "Name", "SubFolder:ModelStringTableFolder*", "StringList:ModelStringTableFolderStringList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ModelStringTableFolderStringList", "Name", "Value", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationUserStorySteps", "Index:int", "Title", "EntryType:%ApplicationsUserStoryStepsEntryType_DD", "AssociatedUserStory", "AssociatedStep", "DataModelArea", "Attachment:#File", "Notes", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionWorkflowsStagesWaitForStages", "CheckStage", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Permission", "Field", "ApplyDescendents:bool", "SpecificPathOnly", "PermissionType:%PermissionType", "ReadAccess:bool", "EditAccess:bool", "CreateAccess:bool", "DeleteAccess:bool", "OwnerOnly:bool", "ReviewExclusion:bool", "FilterField", "FilterValue", "FilterExpression", "Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportConfig", "Title", "Icon", "ReportFile:#File", "InputType", "OutputFileExtensionOverride", "EditableInput:bool", "TranslationActionPlugin", "TranslatorAction", "QueryPath", "Description", "StringTableBase", "Condition", "IsPrimary:bool", "AllowUserSubs:bool", "AllowDbfScript:bool", "StringTable:ReportConfigStringTable*", "DefaultFilters:ReportConfigDefaultFilters*", "RequiredModules:FeatureModuleList*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportConfigDefaultFilters", "Field", "Operator:%ReportDefaultFilterComparators", "Value", "SpecialValue:%ReportDefaultFilterSpecialValues", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportConfigStringTable", "Name", "DefaultValue", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Reports", "DictionaryReport:ReportsDictionaryReport", "CodeGenStruc:ReportsCodeGenStruc", "Changes:ReportsChanges*", "ChangesInput:ReportsChangesInput*", "AllScripts:ReportsAllScripts*", "AllFields:ReportsAllFields*", "AllChangesInput:ReportsAllChangesInput*", "FieldsByWorkflow:ReportsFieldsByWorkflow*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsDictionaryReport", "Dictionary:ReportsDictionaryReportDictionary*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsCodeGenStruc", "GeneratedCode", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsAllChangesInput", "LastModifiedDate:DateTime", "ChangesSincePublishTo", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsAllFields", "FieldPath", "Action", "LastModifiedDate:DateTime", "LastModifiedBy", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsAllScripts", "Path", "Type", "Title", "Script", "LastModifiedDate:DateTime", "LastModifiedBy", "ModifiedSince:DateTime", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsChanges", "ObjectType", "Location", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsChangesInput", "DateFrom:DateTime", "DateTo:DateTime", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsDictionaryReportDictionary", "Term", "Translation", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ReportsFieldsByWorkflow", "FieldRef", "DataType", "WorkflowRef", "StageRef", "Workflow", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationNotificationTemplates", "Event:%_DBF_Applications_Notifications", "Subject", "Body", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationHowToEntry", "ShortName", "Name", "Description", "Stage:ApplicationHowToEntryStage*", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_OrgUnits", "OrgUnit", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Wiki", "Title", "Source", "View", "Comments:WikiComments*", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "BL__InstallSampleApp", "SampleApp:%SampleApp_DD", "ID" },
			new string[] { "AdhocReportConfigRenderScript", "Script", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BL__FieldDefinitionBulkSet", "ChangeDataType:bool", "NewDataType:%DataTypes", "ChangeMandatory:bool", "Mandatory:bool", "ChangeCalculated:bool", "Calculated:bool", "ChangeDisplayLevel:bool", "DisplayLevel:%DisplayWhenType", "ChangeHidden:bool", "Hidden:bool", "ChangeUnique:bool", "Unique:bool", "ChangeSort:bool", "SortKey:%SortType", "ChangeHideUnset:bool", "HideIfUnset:bool", "ChangeAlignment:bool", "Alignment:%_BulkSet_FieldDefinitionAlignment_DD", "ID" },
			new string[] { "StandingData", "AppsRoot", "ScriptHistoryRoot", "ExcludeFormTrackForms:bool", "FormTrackServer", "FormTrackXmlDate:DateTime", "FTUsers:StandingDataFTUsers*", "FTUserGroups:StandingDataFTUserGroups*", "FTEmployeeTitles:StandingDataFTEmployeeTitles*", "IsRF:bool", "WebServerName", "EMailServer", "EMailLogin", "EMailPassword", "FromEMail", "RequiresLogin:bool", "SessionTimeout", "ChatBotName", "MSBotAppID", "MSBotAppSecret", "HolidaySchedules:StandingDataHolidaySchedules*", "EmailTemplate:StandingDataEmailTemplate", "SystemJobSchedule:StandingDataSystemJobSchedule*", "UserGroup:StandingDataUserGroup*", "GlobalBookmarks:Bookmark*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ScheduledReports:StandingDataScheduledReports*", "ID", "PendingReminders:PendingReminders*", "ReportSubscriptions:StandingDataReportSubscriptions*" },
			new string[] { "StandingDataEmailTemplate", "HTMLTemplate", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataFTEmployeeTitles", "Name", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataFTUserGroups", "Name", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataFTUsers", "Name", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataHolidaySchedules", "ScheduleName", "Schedule:StandingDataHolidaySchedulesSchedule*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataHolidaySchedulesSchedule", "Name", "Date:DateTime", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "StandingDataScheduledReports", "DueDate:DateTime", "ReportID", "Location", "Subscription", "InputLocation", "ID" },
			new string[] { "StandingDataSystemJobSchedule", "Name", "LastRun:DateTime", "MinsLeft:double", "MachineSpecific", "ErrorDate:DateTime", "LastError", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "Tasks", "ImportSkeema", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "TasksImportSkeema", "Filename", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationMultiTenancyOptions", "LabelSingular", "LabelPlural", "ForceFilterByDefault:bool", "SetOrgUnitsOnInsert:bool", "HideOrgUnitActions:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BL__ToDoListAssign", "Static", "User", "Role:%_Permissions", "Notes", "More:BL__ToDoListAssignMore*", "RemoveMyAssignment:bool", "RemoveUserAssignment:bool", "KeepVisibleToMe:bool", "OnlyMakeVisible:bool", "ID" },
			new string[] { "UserArea", "UserID", "Password", "LastName", "FirstName", "Department", "Title", "EMail", "TelExtension", "CellPhone", "Responsibilities", "Backup", "Supervisor", "Guest:bool", "Admin:bool", "PowerUser:bool", "Notes", "CurrentToDoListItem", "TimezoneOffset:double", "Roles:UserAreaRoles*", "PublicKeyCertificate:#File", "ResetPW", "DelegateTo", "DelegateExpires:DateTime", "ChatAddress", "ChatName", "ChatState", "ChatChannel", "ChatAuthentication", "Bookmarks:Bookmark*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID", "FullName" },
			new string[] { "StandingDataUserGroup", "Name", "Description", "SubGroup:StandingDataUserGroup*", "UserList:StandingDataUserGroupUserList*", "Bookmarks:Bookmark*", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID", "_Locked:bool", "WorkflowMessages:StandingDataUserGroupWorkflowMessages*", "WorkflowGovernance:WorkflowGovernance*", "ReportSubscriptions:StandingDataUserGroupReportSubscriptions*" },
			new string[] { "FieldDefinitionRequiredRoles", "Role", "Secure:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BL__ApplicationsRemindMeLater", "Static", "User", "Role:%_Permissions", "Date:DateTime", "Notes", "ID" },
			new string[] { "BL__ToDoListAssignMore", "User", "Role:%_Permissions", "Notes", "ID" },
			new string[] { "WikiComments", "EnteredBy", "DateEntered:DateTime", "Title", "Comment", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "FieldDefinitionFeaturesTagOptions", "TagListLocation", "TagSelectorFieldTitle", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationToDoList", "Title", "State:%ApplicationsToDoListState_DD", "EstimatedDays:double", "ActualDays:double", "AssignedTo", "DueDate:DateTime", "Details", "_Position:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_AssignedTo", "_OrgUnits:_OrgUnits*", "Role", "User", "OrigUser", "Stage", "Suspended:bool", "Urgent:bool", "DueDate:DateTime", "Notes", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_Dbf_VersionsCheckIn", "ChangeDescription", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_Reminders", "Role", "User", "_OrgUnits:_OrgUnits*", "Date:DateTime", "Notes", "Stage", "Title", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_ViewBy", "Role", "User", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "_WorkflowHistory", "WorkflowName", "Stage", "UserID", "Role", "Title", "Date:DateTime", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ApplicationRoleApplyPermissionsFrom", "Role", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "FieldDefinitionDropdown", "Title", "Icon", "Position:double", "InternalName", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "UserAreaRoles", "RoleID:%_Permissions", "Pos:double", "ReceiveEMails:bool", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesPublishConfig", "Changes", "ToDoItem", "ReleaseDate:DateTime", "Server", "Patch:bool", "Delay:double", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "ActionInputTypesNewCalcField", "NewName", "Field1", "Operator:%OperatorTypes", "Field2", "_CreatedBy", "_CreatedDate:DateTime", "_ModifiedBy", "_ModifiedDate:DateTime", "ID" },
			new string[] { "BLWorkflowMessagesAccept", "EnteredBy", "EnteredWhen", "Notes", "ID" },
			new string[] { "BLWorkflowMessagesReject", "EnteredBy", "EnteredWhen", "Explanation", "ID" },
			new string[] { "BLWorkflowMessagesCancel", "EnteredBy", "EnteredWhen", "Explanation", "ID" },
			new string[] { "PendingReminders", "Type:%ReminderType", "Path", "DueDate:DateTime", "SendEmailDate:DateTime", "TimesChecked:double", "SubFieldName", "InternalID", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "StandingDataReportSubscriptions", "User", "ReportType:%_DBF__Reports", "LanguageCode", "Frequency:%_DBF_ReportSubFreq", "TimeOfDay", "PreferredDate:int", "HolidaySchedule", "PendingReport", "StoreArchive:bool", "Archive:StandingDataReportSubscriptionsArchive*", "ID" },
			new string[] { "StandingDataReportSubscriptionsArchive", "Date:DateTime", "File:#File", "ID" },
			new string[] { "StandingDataUserGroupWorkflowMessages", "State:%WorkflowState", "DateSent:DateTime", "Originator", "Subject", "Operation", "MessageID:double", "Body", "UserNotes", "TargetPath", "XmlData", "AcceptedBy", "AcceptedDate:DateTime", "ReviewedBy", "TransactionID", "LastEMailedDate:DateTime", "FileAttachments:StandingDataUserGroupWorkflowMessagesFileAttachments*", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "StandingDataUserGroupWorkflowMessagesFileAttachments", "File:#File", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "WorkflowGovernance", "Created:DateTime", "Path", "Condition", "OnlyForMemberInitiated:bool", "Notes", "_ModifiedDate:DateTime", "_ModifiedBy", "_CreatedDate:DateTime", "_CreatedBy", "ID" },
			new string[] { "StandingDataUserGroupReportSubscriptions", "User", "ReportType:%_DBF_StandingDataUserGroup_Reports", "LanguageCode", "Frequency:%_DBF_ReportSubFreq", "TimeOfDay", "PreferredDate:int", "HolidaySchedule", "PendingReport", "StoreArchive:bool", "Archive:StandingDataUserGroupReportSubscriptionsArchive*", "ID" },
			new string[] { "StandingDataUserGroupReportSubscriptionsArchive", "Date:DateTime", "File:#File", "ID" },
		};
	}
}
