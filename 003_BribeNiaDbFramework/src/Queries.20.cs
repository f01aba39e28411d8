/*
 * Writes schema nodes into the database through a set of Insert overloads on the nested
 * SqlDatabaseClass, one for each pairing of a path type with its node type. Each overload reads
 * the parent's path and exports the node's data. It hands both to the insert action of a session
 * got from qeh, together with a fixed sender flag, a fixed false argument and at most one
 * UpdateDetails. The result is checked at once: an unsuccessful insert becomes a thrown exception,
 * and a successful one returns nothing. The overloads keep no state of their own beyond reading
 * qeh and never call one another, so no call order among them is required by this code.
 */
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// The compiler chooses this overload from the static types of both arguments, so the
			/// path and node passed must be the matching pair. Because cfg is a params array,
			/// callers can leave it out and write Insert(path, node).
			/// </summary>
			public void Insert( ApplicationServerMongoDBOptionsHostListPath parentPath, ApplicationServerMongoDBOptionsHostList node, params UpdateDetails[] cfg )
			{
				// C# evaluates arguments left to right: StartSession() runs and InsertAction is
				// read before parentPath.path and node.ExportData(). A null parentPath or node
				// therefore throws NullReferenceException only after the session call has been
				// made. The ternary picks the UpdateDetails. Insert(p, n) gives an empty cfg with
				// Length 0, so null is passed. Insert(p, n, a, b) passes a and silently drops b.
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				// Success is reported only by returning normally. When Successful is false, the
				// exception attached to the first warning is thrown, and any later warnings in the
				// list are not surfaced. Throwing an existing exception object this way gives it a
				// stack trace that starts at this line.
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// When Successful is true the ActionReturn is simply dropped, so warnings that come
			/// with a successful ApplicationServerAdvanced insert never reach the caller.
			/// </summary>
			public void Insert( ApplicationServerAdvancedPath parentPath, ApplicationServerAdvanced node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// A literal null in the cfg position, as in Insert(path, glossary, null), binds to the
			/// array itself, making cfg null; the null check then passes null onward. A cast
			/// (UpdateDetails)null instead builds a one-element array whose element is null, which
			/// passes null all the same.
			/// </summary>
			public void Insert( ApplicationGlossaryPath parentPath, ApplicationGlossary node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Each insert calls qeh.StartSession() again and keeps nothing it returns. Two
			/// ApplicationFieldViewers inserts in a row therefore go through two separate
			/// StartSession calls.
			/// </summary>
			public void Insert( ApplicationFieldViewersPath parentPath, ApplicationFieldViewers node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationFieldViewersSupportFilesPath parentPath, ApplicationFieldViewersSupportFiles node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// The sender flag and the false argument are the same in every overload in this class.
			/// Only the path and node types change what is sent, so behaviour differs solely
			/// through parentPath.path and the node's ExportData.
			/// </summary>
			public void Insert( ApplicationMultiTenancyOptionsPath parentPath, ApplicationMultiTenancyOptions node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Nothing here catches exceptions. Anything thrown by StartSession, ExecuteInsert or
			/// ExportData reaches the caller unchanged, alongside the exception this method throws
			/// for an unsuccessful result.
			/// </summary>
			public void Insert( ApplicationFeatureModulesPath parentPath, ApplicationFeatureModules node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationTemplatesPath parentPath, ApplicationTemplates node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationTemplatesAdditionalFilesPath parentPath, ApplicationTemplatesAdditionalFiles node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// The method itself does not check that parentPath names an existing parent before
			/// inserting. Whatever parent handling there is takes place inside ExecuteInsert.
			/// </summary>
			public void Insert( ApplicationHowToEntryPath parentPath, ApplicationHowToEntry node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationHowToEntryStagePath parentPath, ApplicationHowToEntryStage node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationHowToEntryStageFieldsToCheckPath parentPath, ApplicationHowToEntryStageFieldsToCheck node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationHowToEntryStageRelatedTutorialsPath parentPath, ApplicationHowToEntryStageRelatedTutorials node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// If node.ExportData() throws, the exception comes after StartSession() has already
			/// been called for this insert, since that call is evaluated first.
			/// </summary>
			public void Insert( ApplicationTutorialGroupPath parentPath, ApplicationTutorialGroup node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationChangeLogPath parentPath, ApplicationChangeLog node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// A caller that needs to react to a failed ApplicationAdvanced insert must catch the
			/// exception; the void return gives no other signal.
			/// </summary>
			public void Insert( ApplicationAdvancedPath parentPath, ApplicationAdvanced node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationAdvancedHomePageLinksPath parentPath, ApplicationAdvancedHomePageLinks node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationAdvancedSystemEventsPath parentPath, ApplicationAdvancedSystemEvents node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationToDoListPath parentPath, ApplicationToDoList node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationNotificationsPath parentPath, ApplicationNotifications node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Depth in the schema does not change the code path. A deeply nested type such as
			/// ApplicationNotificationsFilterForChangeLog goes through exactly the same call as a
			/// top-level one, and its location comes only from the path object.
			/// </summary>
			public void Insert( ApplicationNotificationsFilterForChangeLogPath parentPath, ApplicationNotificationsFilterForChangeLog node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationHelpPath parentPath, ApplicationHelp node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationReportSubscriptionsPath parentPath, ApplicationReportSubscriptions node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationReportSubscriptionsArchivePath parentPath, ApplicationReportSubscriptionsArchive node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ApplicationNotificationTemplatesPath parentPath, ApplicationNotificationTemplates node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// The exception thrown on failure keeps whatever type AssociatedException has. Callers
			/// inserting a Permission can catch specific exception types rather than one wrapper
			/// type.
			/// </summary>
			public void Insert( PermissionPath parentPath, Permission node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// The chosen UpdateDetails is passed as the last argument in every overload. Supplying
			/// one UpdateDetails when inserting a Model forwards exactly that object, and leaving
			/// it out forwards null.
			/// </summary>
			public void Insert( ModelPath parentPath, Model node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ModelStringTableFolderPath parentPath, ModelStringTableFolder node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ModelStringTableFolderStringListPath parentPath, ModelStringTableFolderStringList node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// These are instance methods that reach qeh through the enclosing instance, so an
			/// insert of a CodeModule needs a SqlDatabaseClass object to call it on.
			/// </summary>
			public void Insert( CodeModulePath parentPath, CodeModule node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( CodeModuleDbfScriptFunctionsPath parentPath, CodeModuleDbfScriptFunctions node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( CodeModuleDbfScriptFunctionsHistoryPath parentPath, CodeModuleDbfScriptFunctionsHistory node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( CodeModuleFunctionPath parentPath, CodeModuleFunction node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Adding a node type means adding another overload of the same shape. The path type
			/// must expose path and the node type must expose ExportData(). The cfg guard should be
			/// copied so that an omitted or null cfg still passes null.
			/// </summary>
			public void Insert( CodeModuleFunctionDotNetConfigurationPath parentPath, CodeModuleFunctionDotNetConfiguration node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( CodeModuleScriptEngineFunctionsPath parentPath, CodeModuleScriptEngineFunctions node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Passing three UpdateDetails when inserting a DropdownList uses index 0 only; indexes
			/// 1 and 2 are ignored without any error or warning.
			/// </summary>
			public void Insert( DropdownListPath parentPath, DropdownList node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( DropdownListMembersPath parentPath, DropdownListMembers node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( DropdownListGenerationScriptPath parentPath, DropdownListGenerationScript node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Because warnings from a successful ActionInputTypes insert are dropped with the
			/// ActionReturn, the caller sees nothing about them.
			/// </summary>
			public void Insert( ActionInputTypesPath parentPath, ActionInputTypes node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ActionInputTypesSubmitCodeModulePath parentPath, ActionInputTypesSubmitCodeModule node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ActionInputTypesNewAppPath parentPath, ActionInputTypesNewApp node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Only the first warning's exception is rethrown. If an unsuccessful
			/// ActionInputTypesPublishConfig insert reports several warnings, the caller sees only
			/// the exception from index 0.
			/// </summary>
			public void Insert( ActionInputTypesPublishConfigPath parentPath, ActionInputTypesPublishConfig node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ActionInputTypesQuickPublishPath parentPath, ActionInputTypesQuickPublish node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ActionInputTypesImportSpreadsheetStructurePath parentPath, ActionInputTypesImportSpreadsheetStructure node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			public void Insert( ActionInputTypesNewCalcFieldPath parentPath, ActionInputTypesNewCalcField node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
			
			/// <summary>
			/// Like every overload above, this one returns nothing. Success is known only because
			/// no exception was thrown, and the node being inserted comes from node.ExportData() at
			/// call time.
			/// </summary>
			public void Insert( ActionInputTypesSetDefaultDataPath parentPath, ActionInputTypesSetDefaultData node, params UpdateDetails[] cfg )
			{
				ActionReturn rtval = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg != null && cfg.Length > 0 ? cfg[0] : null    );
				if (!rtval.Successful) throw rtval.Warnings[0].AssociatedException;
			}
		}
	}
}
