/*
 * Builds the Designer's workspace components and ties them together by name. It registers actions
 * on the host, which is cast to ObleRen.Workspace. It then creates two code adapters listing the
 * methods they expose, a model holding the schema, an XML file store bound to that model's schema,
 * and a web server whose tabs query that store. The components find each other through name
 * strings such as "Model.Schema" and "SqlAdapter", so renaming one means changing every string
 * that points at it. Each created object also goes into the shared initObjects collection, but the
 * returned array holds only the five top-level controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZenriNex;
using ObleRen;
using XmlDbAdapter;

namespace DbfApp
{
	public partial class InstanceGenerator
	{
		/// <summary>
		/// The Designer's workspace controls, in the order the code generator lists them: its code
		/// adapters (its own code, Code_DbfSupportMod, and the AlleRix plugin, Code_AlleRix), the
		/// model holding the schema, the in-memory XML store "SqlAdapter" and the web server. The
		/// Designer's own actions are registered first.
		/// </summary>
		public System.Windows.Forms.Control[] CreateWorkspaceControls(IQueryEngineHost host, Schema schema)
		{
			{ object p = ((ObleRen.Workspace)host).AddGlobalService(false, DesignerSchemaUri, null, "Create Application", "Code_DbfSupportMod.SelectedMethods.QuickApplication", true, false, "ActionInputTypesNewApp", null); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "Application", "Publish", "Code_DbfSupportMod.SelectedMethods.PublishApplication", true, "", true, false, "ActionInputTypesPublishConfig", null); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "Application", "Import Spreadsheet Structure", "Code_DbfSupportMod.SelectedMethods.ImportFromSpreadsheetDataTopLevel", true, "", false, false, "ActionInputTypesImportSpreadsheetStructure", null); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "Application", "Submit .Net Code Module", "Code_DbfSupportMod.SelectedMethods.SubmitDotNetCodeModule", true, "", false, false, "ActionInputTypesSubmitCodeModule", null); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "StandingDataUserGroupWorkflowMessages", "Accept", "Code_AlleRix.SelectedMethods.ProcessWorkflowMessageAccept", true, "State=PendingReview", true, false, "BLWorkflowMessagesAccept", "00000000"); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "StandingDataUserGroupWorkflowMessages", "Reject", "Code_AlleRix.SelectedMethods.ProcessWorkflowMessageReject", true, "State=PendingReview", true, false, "BLWorkflowMessagesReject", "00020017"); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "StandingDataUserGroupWorkflowMessages", "Cancel", "Code_AlleRix.SelectedMethods.ProcessWorkflowCancelMessage", true, "State=PendingReview", true, false, "BLWorkflowMessagesCancel", "00010008"); }
			{ object p = ((ObleRen.Workspace)host).AddTypeService(false, DesignerSchemaUri, "ApplicationServer", "Set Default Data", "Code_DbfSupportMod.SelectedMethods.ImportDefaultDatabase", true, "", false, false, "ActionInputTypesSetDefaultData", null); }

			// This Name must equal the "Code_DbfSupportMod" prefix in the action paths registered
			// above, such as "Code_DbfSupportMod.SelectedMethods.QuickApplication". Those paths
			// reach the method through the adapter's name and SelectedMethods.
			ObleRen.CodeAdapter code1 = new ObleRen.CodeAdapter();
			code1.Name = "Code_DbfSupportMod";
			code1.SchemaUri = DesignerSchemaUri;
			// the Designer's own modules are loaded from their assemblies (rooted paths are used as they are)
			code1.AssemblyFile = typeof(DbfCode.DbfSupport).Assembly.Location;
			// The flags are hasPath, hasNode and warnings, in that order. Entries whose input type
			// is null get no input schema at all. The methods that registered actions call
			// (QuickApplication, PublishApplication, ImportFromSpreadsheetDataTopLevel,
			// SubmitDotNetCodeModule, ImportDefaultDatabase) repeat the input type named in their
			// action, for example "ActionInputTypesNewApp", and must be kept in step with it.
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "InLineSetTicklerTypeSource", true, true, false, "FieldDefinitionFeaturesTicklerOptionsTypesToShow");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessAppNameUpdate", true, true, true, "Application");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessFieldNameUpdate", true, true, true, "FieldDefinition");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessFieldDefNameChange", true, true, false, "FieldDefinition");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessDropdownNameChange", true, true, false, "DropdownList");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessDropdownMemberNameChange", true, true, false, "DropdownListMembers");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "PrepareQuickReportField", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "PrepareQuickReportLevel", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ReSortQuickReportFields", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ReSortFields", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ReSortTopLevelTypes", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ImportDefaultDatabase", false, true, true, "ActionInputTypesSetDefaultData");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "RecordPluginScriptHistory", true, true, false, "CodeModuleDbfScriptFunctions");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessFeatureTasksChange", true, true, false, "FieldDefinitionFeatures");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessApplicationColorChange", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "SubmitDotNetCodeModule", true, true, false, "ActionInputTypesSubmitCodeModule");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "CheckTopLevelField", true, false, false, null);
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "ProcessPreDeleteApplication", true, true, false, "Application");
			AddDesignerMethod(code1, "DbfCode", "DbfSupport", "QuickApplication", false, true, false, "ActionInputTypesNewApp");
			// This method sits in the CodeGen type rather than DbfSupport. Its action path names
			// only the adapter and the method, so the type never shows up in that reference.
			AddDesignerMethod(code1, "DbfCode", "CodeGen", "PublishApplication", true, true, false, "ActionInputTypesPublishConfig");
			AddDesignerMethod(code1, "DbfCode", "Importers", "ImportFromSpreadsheetDataTopLevel", true, true, false, "ActionInputTypesImportSpreadsheetStructure");
			AddDesignerMethod(code1, "DbfCode", "Importers", "ImportSkeemaFile", true, true, false, "TasksImportSkeema");

			// The second adapter backs the workflow Accept, Reject and Cancel actions. Each of
			// those methods below takes the same BLWorkflowMessages* input type that its action
			// was registered with.
			ObleRen.CodeAdapter code2 = new ObleRen.CodeAdapter();
			code2.Name = "Code_AlleRix";
			code2.SchemaUri = DesignerSchemaUri;
			// The assembly path comes from a type the program already references, so it points at
			// the assembly file the process loaded.
			code2.AssemblyFile = typeof(AlleRix.ReportSubs).Assembly.Location;
			// These two methods take no path, no node and no input schema.
			AddDesignerMethod(code2, "AlleRix", "ReportSubs", "CheckAllPendingReports", false, false, false, null);
			AddDesignerMethod(code2, "AlleRix", "Reminders", "CheckAllReminders", false, false, false, null);
			AddDesignerMethod(code2, "AlleRix", "Workflow", "ProcessNewWorkflowMessage", true, true, false, "StandingDataUserGroupWorkflowMessages");
			AddDesignerMethod(code2, "AlleRix", "Workflow", "ProcessWorkflowMessageAccept", true, true, true, "BLWorkflowMessagesAccept");
			AddDesignerMethod(code2, "AlleRix", "Workflow", "ProcessWorkflowMessageReject", true, true, true, "BLWorkflowMessagesReject");
			AddDesignerMethod(code2, "AlleRix", "Workflow", "ProcessWorkflowCancelMessage", true, true, true, "BLWorkflowMessagesCancel");

			ObleRen.CustomSchema model = new ObleRen.CustomSchema();
			model.Name = "Model";
			model.Schema = schema;

			// The name "SqlAdapter" is the data source the web server uses by default and the
			// Source of every view built in AddDesignerView.
			XmlFileDb sqlAdapter = new XmlFileDb();
			sqlAdapter.Name = "SqlAdapter";
			sqlAdapter.AutoSave = false;
			sqlAdapter.AutoSaveMinutes = 1.0;
			sqlAdapter.DatabaseSchemaRef = "Model.Schema";
			// Both paths sit under the host's application folder. The file default.xml is loaded
			// once setup is done, and DocLibrary is the root folder for documents.
			sqlAdapter.LoadFileWhenDone = Path.Combine(host.GetAppPath(), "default.xml");
			sqlAdapter.DocumentRootFolder = Path.Combine(host.GetAppPath(), "DocLibrary");

			WebViewServer.WebViewServer webServer = new WebViewServer.WebViewServer();
			webServer.Name = "WebServer";
			// Visitors authenticate through the login page set below.
			webServer.RequiresAuthentication = true;
			webServer.WorksheetPath = "WebServer";
			webServer.DefaultDataStore = "SqlAdapter";
			webServer.AutoStartServer = false;
			webServer.Available = true;
			// The timeout is split across three fields. With 7 days, 0 hours and 0 minutes, a
			// session lasts seven days in all.
			webServer.SessionTimeOutDays = 7;
			webServer.SessionTimeOutHours = 0;
			webServer.SessionTimeOutMinutes = 0;
			// This must match the name of one of the views added below. Here it is "Applications".
			webServer.DefaultView = "Applications";
			webServer.ErrorFile = Path.Combine(host.GetAppPath(), "error.htm");
			webServer.HomePageFile = Path.Combine(host.GetAppPath(), "dbf.htm");
			webServer.LoginFile = Path.Combine(host.GetAppPath(), "login.htm");
			webServer.UseAppColors = true;
			List<WebViewServer.WebPageInstance.ViewConfig> views = new List<WebViewServer.WebPageInstance.ViewConfig>();
			// Each call gives the tab name first and then the model type it queries. For example,
			// "Users" queries UserArea.
			AddDesignerView(views, "Applications", "Application", true);
			AddDesignerView(views, "Documents", "Documents", true);
			AddDesignerView(views, "Users", "UserArea", true);
			// StandingData is the only view not expecting a large result set.
			AddDesignerView(views, "StandingData", "StandingData", false);
			webServer.Template.Views = views.ToArray();

			// The returned list and initObjects receive the same five controls in the same order.
			// initObjects also already holds the query objects the views created.
			List<System.Windows.Forms.Control> list = new List<System.Windows.Forms.Control>();
			list.Add(code1);
			initObjects.Add(code1);
			list.Add(code2);
			initObjects.Add(code2);
			list.Add(model);
			initObjects.Add(model);
			list.Add(sqlAdapter);
			initObjects.Add(sqlAdapter);
			list.Add(webServer);
			initObjects.Add(webServer);
			return list.ToArray();
		}

		/// <summary>
		/// A method of the Designer's own code module, found among the loaded assemblies since
		/// the adapter names no assembly file.
		/// </summary>
		static void AddDesignerMethod(ObleRen.CodeAdapter adapter, string ns, string typeName, string method, bool hasPath, bool hasNode, bool warnings, string inputType)
		{
			// Each call appends one method description to the adapter's SelectedMethods, so
			// calling it twice with the same method adds a duplicate entry.
			ObleRen.SelectedMethodAction m = new ObleRen.SelectedMethodAction();
			m.Namespace = ns;
			m.TypeName = typeName;
			m.MethodName = method;
			m.HasPathParam = hasPath;
			m.HasNodeAsParam = hasNode;
			m.SupportsWarnings = warnings;
			// A schema URI is set only when an input type is given, so both fields are either
			// filled or null. PrepareQuickReportField, for example, gets null in both.
			m.InputSchemaUri = inputType == null ? null : DesignerSchemaUri;
			m.InputSchemaComplexType = inputType;
			adapter.SelectedMethods.Add(m);
		}

		/// <summary>
		/// A tab of the web server showing one top level field of the model.
		/// </summary>
		void AddDesignerView(List<WebViewServer.WebPageInstance.ViewConfig> views, string name, string typeName, bool largeList)
		{
			// The tab's Name and Title both use the given name, and so do the ID and Title of its
			// query.
			WebViewServer.WebPageInstance.ViewConfig viewConfig = new WebViewServer.WebPageInstance.ViewConfig();
			viewConfig.Name = name;
			viewConfig.Title = name;
			QueryView queryView = new QueryView();
			queryView.ID = name;
			// The query path is the name with a leading slash. For example, "Documents" becomes
			// "/Documents".
			queryView.Path = "/" + name;
			// Every view reads from the store named "SqlAdapter", which CreateWorkspaceControls
			// creates.
			queryView.Source = "SqlAdapter";
			queryView.TypeName = typeName;
			queryView.Title = name;
			queryView.ExpectLargeResultSet = largeList;
			// The client wraps the query as its connection, and the tab shows the client.
			QueryClient queryClient = new QueryClient();
			queryClient.Connection = queryView;
			viewConfig.View = queryClient;
			views.Add(viewConfig);
			// The client and its query are added to initObjects only, and never to the control
			// array CreateWorkspaceControls returns.
			initObjects.Add(queryClient);
			initObjects.Add(queryView);
		}
	}
}
