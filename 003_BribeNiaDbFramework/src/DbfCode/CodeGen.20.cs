/*
 * Builds, as a tree of CodeGen.Instance objects, the generated code that constructs and returns an
 * ObleRen.Workspace.ProjectConfig for one application, taking its values from the server, the
 * application model and the installed modules. CreateProjectConfig sets fields on the config
 * instance and adds child instances for help pages, bookmarks, file converters, script plugins,
 * scheduled jobs, users and workflow settings. It calls SetUpPermissions to turn the roles into a
 * SecManager instance, and CheckSelectedModule to drop jobs whose required modules are not
 * installed. Along the way it also changes the passed Application: it can fill Advanced,
 * SystemEvents, AddHomePage and Job, and it merges permissions into roles. The small nested types
 * after it are a line writer backed by a temporary file and plain data holders.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Application = BribeNia.DbFramework.Schema.Application;
using static BribeNia.DbFramework.Schema.PathBuilder;

using ZenriNex;
using static ZenriNex.Schema;

namespace DbfCode
{
	#region CodeGen utility wrapper classes

/*
 * CodeGenerator -> Config -> Instance -> Statement(s)
 */

	public partial class CodeGen
	{
		/// <summary>
		/// Holds the generation of the project configuration and its role permissions; all members
		/// are static, so it keeps no state between calls.
		/// </summary>
		public class ProjectConfigCodeGen
		{
			// 1. project configuration
			public static CodeGen.Instance CreateProjectConfig(ApplicationServer server, CodeGen.Config codeConfig, AppObjects appObj, ApplicationPath appPath, Application app, CodeGen.SchemaCodeGen schemaCodeGen, Hashtable installedModules, CodeGen.Instance tutorialsIns)
			{
				// Root instance of the generated code: every field set below becomes a statement
				// on it, and the method's last statement returns it.
				CodeGen.Instance projConfigIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.Workspace.ProjectConfig));


				projConfigIns.SetField("ShortName", app.Name);
				projConfigIns.SetField("Title", app.Title);
				// Server settings override the application's own values, so each override must be
				// applied after the matching app value, as here and for Description.
				if (server.Advanced != null && !string.IsNullOrEmpty(server.Advanced.OverrideTitle))
				{
					projConfigIns.SetField("Title", server.Advanced.OverrideTitle);
				}
				projConfigIns.SetField("LogoText", app.LogoText);
				projConfigIns.SetField("AppLinks", app.Advanced == null ? "" : app.Advanced.AppLinks);
				projConfigIns.SetLocalizedField("Description", app.Description);
				if (server.Advanced != null && !string.IsNullOrEmpty(server.Advanced.OverrideDescription))
				{
					projConfigIns.SetLocalizedField("Description", server.Advanced.OverrideDescription);
				}
				// The server can only switch ShowGotoLinks on; the app check further down also
				// only ever sets it to true, so neither one turns the other off.
				if (server.Advanced != null && server.Advanced.ShowGotoList)
				{
					projConfigIns.SetField("ShowGotoLinks", true);
				}
				projConfigIns.SetLocalizedField("Copyright", app.Copyright);
				// The version text joins the two numbers with a dot, so MajorVersion 3 and
				// BuildNumber 12 give "3.12".
				projConfigIns.SetField("Version", app.MajorVersion.ToString() + "." + app.BuildNumber.ToString());
				// SetEnumField is given source expression text rather than a value, here the
				// literal "true" or "false"; the same holds for every SetEnumField call below.
				projConfigIns.SetEnumField("Beta", app.IsBeta ? "true" : "false");
				projConfigIns.SetField("QRSupport", app.QRCodeSupport);
				projConfigIns.SetField("Company", app.CompanyName);
				projConfigIns.SetField("IsMultiTenancy", app.MultiTenant);
				projConfigIns.SetField("ShortCompany", app.ShortCompanyName);
				// CreatedFromPro is set to true if any of three checks holds: the host's version
				// title equals the fixed text, the data store is AccessAndWebServer, or the app
				// defines at least one language. Nothing sets it to false.
				if ((appObj.Host.VersionInfo as ObleRen.Workspace.ProjectConfig).Title == "WorkflowFirst Pro")
				{
					projConfigIns.SetField("CreatedFromPro", true);
				}
				if (server.DataStore == DataStoreTypes.AccessAndWebServer)
				{
					projConfigIns.SetField("CreatedFromPro", true);
				}
				if (app.Languages != null && app.Languages.Count > 0)
				{
					projConfigIns.SetField("CreatedFromPro", true);
				}
				if (app.Help != null)
				{
					// AppHelp starts as an empty ArrayList in the generated code, and each help
					// page is appended to it by a separate statement.
					projConfigIns.SetEnumField("AppHelp", "new ArrayList()");

					foreach (ApplicationHelp ah in app.Help)
					{
						CodeGen.Instance tutPage = new CodeGen.Instance(projConfigIns.Config, typeof(ZenriNex.Schema.ComplexType.HelpPage));
						tutPage.SetField("Title", "");
						// The help text is stored as Base64 of its UTF-8 bytes, so any characters
						// in the text pass through the generated code as plain letters and digits.
						tutPage.SetField("ViewData", Convert.ToBase64String(Encoding.UTF8.GetBytes(ah.Text)));
						// The page instance is added to References before the Add statement names
						// it through its InternalInstanceName; bookmarks, jobs, tutorials and role
						// lists below follow the same pattern.
						projConfigIns.References.Add(tutPage);
						projConfigIns.AddStatement(projConfigIns.InternalInstanceName + ".AppHelp.Add(" + tutPage.InternalInstanceName + ")");
					}
				}
				
				// System event scripts are read from the SQL database and replace whatever
				// SystemEvents the app held, but only when app.Advanced already exists.
				ApplicationAdvancedSystemEventsSequence systemScripts = appObj.Queries.SqlDatabase.SelectApplicationAdvancedSystemEvents(appPath.Advanced().SystemEvents());
				if (app.Advanced != null)
				{
					app.Advanced.SystemEvents = systemScripts;
				}

				// Guest sign-up adds its own Authenticate script to the app, so this block must
				// run before the SystemEvents loop below, which copies that script into
				// AuthenticationFunction.
				if (app.EnableGuestSignup == true)
				{
					if (app.Advanced == null)
					{
						app.Advanced = new ApplicationAdvanced(appObj);
					}
					string loginText = "Please enter your login information. To sign-up for a new account, enter your email address and leave the password blank.";
					// This default login text is replaced further down when
					// app.Advanced.LoginPageText is not empty.
					projConfigIns.SetField("LoginPageText", loginText);

					if (app.Advanced.SystemEvents == null)
					{
						app.Advanced.SystemEvents = new ApplicationAdvancedSystemEventsSequence(appObj);
					}
					else if (app.Advanced.SystemEvents.Find(ApplicationAdvancedSystemEvents.Fields.EventType, "Authenticate") != null)
					{
						throw new System.ApplicationException("You have Guest Sign Up enabled, but you have a custom Authenticate script. This is currently not supported, and you should implement the guest login yourself in your authenticate script.");
					}
					ApplicationAdvancedSystemEvents newAuth = new ApplicationAdvancedSystemEvents(appObj);
					newAuth.EventType = ApplicationsAdvancedSystemEventsEventType_DD.Authenticate;
					CodeGen gs = new CodeGen();
					// The guestSignUp template has its admin user ID and password placeholders
					// filled in with the app's values.
					newAuth.Script = gs.GetScript("guestSignUp").Replace("%ADMINUID%", app.AdminUserID).Replace("%ADMINPW%", app.AdminUserPassword);
					app.Advanced.SystemEvents.Add(newAuth);
					projConfigIns.SetField("GuestSignUp", true);
				}

				if (app.Advanced != null)
				{
					if (app.Advanced.BannerContent != ApplicationsAdvancedBannerContent_DD.None)
					{
						// Any banner setting other than None is generated as DateAndTime.
						projConfigIns.SetEnumField("BannerContent", "ObleRen.Workspace.ProjectConfig.BannerContentType.DateAndTime");
					}
					if (app.Advanced.ShowGotoLinks)
					{
						projConfigIns.SetField("ShowGotoLinks", app.Advanced.ShowGotoLinks);
					}
					if (app.Advanced.DisableExternalRedirects)
					{
						projConfigIns.SetField("DisableExternalRedirects", app.Advanced.DisableExternalRedirects);
					}
					if (app.Advanced.WebModeNonAdminDataView)
					{
						projConfigIns.SetField("WebModeNonAdminDataView", app.Advanced.WebModeNonAdminDataView);
					}
					if (app.Advanced.SingleSessionPerUser)
					{
						projConfigIns.SetField("SingleSessionPerUser", app.Advanced.SingleSessionPerUser);
					}
					if (! string.IsNullOrEmpty(app.Advanced.FooterDisplay))
					{
						projConfigIns.SetField("FooterDisplay", app.Advanced.FooterDisplay);
					}
					if (! string.IsNullOrEmpty(app.Advanced.FooterEdit))
					{
						projConfigIns.SetField("FooterEdit", app.Advanced.FooterEdit);
					}
					// Zero means no value set for OverrideWidth, DefaultFontSize and
					// FormHorizFields, and those fields are left at their defaults.
					if (app.Advanced.OverrideWidth != 0)
					{
						projConfigIns.SetField("MaxAppWidth", (double)app.Advanced.OverrideWidth);
					}
					if (app.Advanced.DefaultFontSize != 0)
					{
						projConfigIns.SetField("DefaultFontSize", app.Advanced.DefaultFontSize);
					}
					if (app.Advanced.FormHorizFields != 0)
					{
						projConfigIns.SetField("FormHorizFields", (double)app.Advanced.FormHorizFields);
					}

					if (app.Advanced.FavIconFile != null)
					{
						// Only the extension of the uploaded icon is kept, without its dot, so
						// "logo.PNG" becomes "favicon.PNG"; a name with no extension gives
						// "favicon.".
						projConfigIns.SetField("AppFavIconFile", "favicon." + Path.GetExtension(app.Advanced.FavIconFile.FileName).Trim(new char[]{'.'}));
					}
					if (app.Advanced.CasualUserEditMessage != null)
					{
						projConfigIns.SetField("CasualUserEditMessage", app.Advanced.CasualUserEditMessage);
					}
					projConfigIns.SetField("AllowSelfUpgrade", app.Advanced.AllowSelfUpgrade);

					ApplicationAdvancedSystemEventsSequence appAdvSysEvents = app.Advanced.SystemEvents;
					if (appAdvSysEvents != null)
					{
						// Each event type maps to one function field; if a type appears more than
						// once, the last one in the sequence wins because SetField is called
						// again. Event types not listed here are ignored.
						foreach (ApplicationAdvancedSystemEvents sevent in appAdvSysEvents)
						{
							if (sevent.EventType == ApplicationsAdvancedSystemEventsEventType_DD.Authenticate)
							{
								projConfigIns.SetField("AuthenticationFunction", sevent.Script);
							}
							else if (sevent.EventType == ApplicationsAdvancedSystemEventsEventType_DD.ResetPassword)
							{
								projConfigIns.SetField("ResetPasswordFunction", sevent.Script);
							}
							else if (sevent.EventType == ApplicationsAdvancedSystemEventsEventType_DD.ErrorHandler)
							{
								projConfigIns.SetField("ErrorHandlerFunction", sevent.Script);
							}
							else if (sevent.EventType == ApplicationsAdvancedSystemEventsEventType_DD.SpecialPageRequest)
							{
								projConfigIns.SetField("SpecialPageFunction", sevent.Script);
							}
							else if (sevent.EventType == ApplicationsAdvancedSystemEventsEventType_DD.SystemLog)
							{
								projConfigIns.SetField("SystemLogFunction", sevent.Script);
							}
						}
					}
					if (app.Advanced.HomePageLinks != null)
					{
						// The bookmarks are collected in a generated List and handed to
						// AppBookmarks as an array through the ToArray() expression.
						CodeGen.Instance links = new CodeGen.Instance(codeConfig, "List<ZenriNex.BookmarkEntry>");
						foreach(ApplicationAdvancedHomePageLinks appHomeLink in app.Advanced.HomePageLinks)
						{
							CodeGen.Instance bookmark = new CodeGen.Instance(codeConfig, typeof(ZenriNex.BookmarkEntry));
							bookmark.SetEnumField("Type", "ZenriNex.BookmarkTypes.General");
							bookmark.SetField("URL", appHomeLink.Link);
							bookmark.SetField("Title", appHomeLink.Title);
							bookmark.SetField("Description", appHomeLink.Text);
							links.Call("Add", bookmark);
						}

						projConfigIns.References.Add(links);
						projConfigIns.SetEnumField("AppBookmarks", links.InternalInstanceName + ".ToArray()");
					}
				}
				projConfigIns.SetField("DefaultDatabase", "SqlAdapter");
				projConfigIns.SetField("SearchEnabled", app.EnableSearch);
				// A visible home page is needed to show the tutorials, so AddHomePage is forced to
				// true before ShowHomePage is set from it.
				if (tutorialsIns != null)
				{
					// force a home page, we want to see the tutorials if we have any that are visible
					app.AddHomePage = true;					
				}
				if (app.PrimarilyWebMode)
				{
					projConfigIns.SetField("PrimarilyWebMode", true);
				}
				projConfigIns.SetField("ShowHomePage", app.AddHomePage);
				if (tutorialsIns != null)
				{
					projConfigIns.AddReference(tutorialsIns);
					projConfigIns.SetEnumField("TutorialGroups", tutorialsIns.InternalInstanceName + ".ToArray()");
				}

				// Module names are joined with ", " and the trailing separator is cut off: modules
				// A and B give "A, B, " and then "A, B". With no modules the value stays empty.
				string installedModulesPerInstall = "";
				if (server.SelectedModules != null)
				{
					foreach (ApplicationServerSelectedModules mods in server.SelectedModules)
					{
						installedModulesPerInstall += GetForeignLinkFieldDisplay(mods.Module) + ", ";
					}
				}
				if (installedModulesPerInstall != "")
				{
					installedModulesPerInstall = installedModulesPerInstall.Substring(0, installedModulesPerInstall.Length - 2);
				}
				projConfigIns.SetField("InstalledModules", installedModulesPerInstall);

				projConfigIns.SetField("ServerNamePath", "/StandingData/WebServerName");

				// Either the server or the host's own project configuration can mark the output as
				// running in a hosted environment.
				if (server.IsHostedIIS || (appObj.Host as ObleRen.Workspace).ProjConfig.RunsInHostedEnvironment)
				{
					projConfigIns.SetField("RunsInHostedEnvironment", true);
				}

				if (app.Advanced != null && ! string.IsNullOrEmpty(app.Advanced.OverrideBannerColor))
				{
					// Each hex colour has its '#' trimmed and "0x0" put in front, so "#336699"
					// becomes the literal 0x0336699. The outer FromArgb(255, ...) forces full
					// opacity, whatever alpha the inner integer gives.
					projConfigIns.SetEnumField("ApplicationBannerOverrideColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.Advanced.OverrideBannerColor.Trim(new char[]{'#'}) + "))");
				}
				if (app.Advanced != null && app.Advanced.SpreadsheetActions == false)
				{
					projConfigIns.SetField("ExportSpreadsheetRep", false);
				}
				if (app.Advanced != null && app.Advanced.XmlActions == false)
				{
					projConfigIns.SetField("ExportXmlRep", false);
				}
				// Applied after the guest sign-up text, so a custom login text from the app wins
				// over the default one.
				if (app.Advanced != null && ! string.IsNullOrEmpty(app.Advanced.LoginPageText))
				{
					projConfigIns.SetField("LoginPageText", app.Advanced.LoginPageText);
				}
				projConfigIns.SetEnumField("ApplicationColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColor.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLight", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLight.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLighter", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLighter.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationSelectionColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorSel.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColor2", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColor2.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLight2", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLight2.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLighter2", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLighter2.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationSelectionColor2", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorSel2.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColor3", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColor3.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLight3", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLight3.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationColorLighter3", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorLighter3.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationSelectionColor3", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorSel3.Trim(new char[]{'#'}) + "))");
				projConfigIns.SetEnumField("ApplicationButtonColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + app.BackColorButton.Trim(new char[]{'#'}) + "))");

				// Two file converters are always registered in the FileConverters dictionary, each
				// keyed by the same name it carries in ConverterName, and both are enabled.
				CodeGen.Instance fileConverterIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.Workspace.ProjectConfig.FileConverterItem));
				fileConverterIns.SetField("ConverterName", "DocX2PDFConverter");
				fileConverterIns.SetEnumField("Enabled", "true");
				CodeGen.Instance fileConverterClassIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.DocToPDFConverter));
				fileConverterIns.SetField("Converter", fileConverterClassIns);
				projConfigIns.CallAddDictionary("FileConverters", "DocX2PDFConverter", fileConverterIns);

				fileConverterIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.Workspace.ProjectConfig.FileConverterItem));
				fileConverterIns.SetField("ConverterName", "Html2PDFConverter");
				fileConverterIns.SetEnumField("Enabled", "true");
				fileConverterClassIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.HtmlToPDFConverter));
				fileConverterIns.SetField("Converter", fileConverterClassIns);
				projConfigIns.CallAddDictionary("FileConverters", "Html2PDFConverter", fileConverterIns);

				if (app.Plugin != null)
				{
					foreach (CodeModule module in app.Plugin)
					{
						// Only ScriptEngine and DbfScriptLibrary modules become script plugins;
						// IsExternal is true only for ScriptEngine.
						if (module.ModuleType == CodeModuleModuleType_DD.ScriptEngine || module.ModuleType == CodeModuleModuleType_DD.DbfScriptLibrary)
						{
							CodeGen.Instance scrLibIns = new CodeGen.Instance(codeConfig, "ObleRen.Workspace.ProjectConfig.ScriptLibraryPlugin");
							scrLibIns.SetField("Name", module.Name);
							scrLibIns.SetField("EnginePath", module.ScriptEngine);
							scrLibIns.SetField("EnginePathArgs", module.ScriptEngineArgs);
							scrLibIns.SetField("IsExternal", module.ModuleType == CodeModuleModuleType_DD.ScriptEngine);
							if (module.ScriptEngineFunctions != null)
							{
								// Functions from both function lists are appended to the same
								// Scripts collection, in list order.
								foreach (CodeModuleScriptEngineFunctions func in module.ScriptEngineFunctions)
								{
									CodeGen.Instance scrLibScrIns = new CodeGen.Instance(codeConfig, "ObleRen.Workspace.ProjectConfig.ScriptLibraryPluginScript");
									scrLibScrIns.SetField("Name", func.Name);
									scrLibScrIns.SetField("Script", func.Script);
									scrLibIns.AddReference(scrLibScrIns);
									scrLibIns.Call("Scripts.Add", scrLibScrIns.InternalInstanceName);
								}
							}
							if (module.DbfScriptFunctions != null)
							{
								foreach (CodeModuleDbfScriptFunctions func in module.DbfScriptFunctions)
								{
									CodeGen.Instance scrLibScrIns = new CodeGen.Instance(codeConfig, "ObleRen.Workspace.ProjectConfig.ScriptLibraryPluginScript");
									scrLibScrIns.SetField("Name", func.Name);
									scrLibScrIns.SetField("Script", func.Script);
									scrLibIns.AddReference(scrLibScrIns);
									scrLibIns.Call("Scripts.Add", scrLibScrIns.InternalInstanceName);
								}
							}
							projConfigIns.AddReference(scrLibIns);
							projConfigIns.Call("ScriptPlugins.Add", scrLibIns.InternalInstanceName);

						}
					}
				}

				CodeGen.Instance jobs = new CodeGen.Instance(codeConfig, "List<ObleRen.Workspace.ProjectConfig.ScheduledJob>");


				// Job is created if missing so the built-in reminder job can always be added.
				if (app.Job == null)
				{
					app.Job = new ApplicationJobSequence(appObj);
				}

				// Every call appends a "_CheckReminders" job to app.Job that runs every 10
				// minutes, using the remindersStartup script.
				ApplicationJob reminderJob = new ApplicationJob(appObj);
				CodeGen gs2 = new CodeGen();
				reminderJob.Script = gs2.GetScript("remindersStartup");
				reminderJob.Name = "_CheckReminders";
				reminderJob.Enabled = true;
				reminderJob.FrequencyMinutes = 10;
				app.Job.Add(reminderJob);

				if (app.Job != null)
				{
					foreach (ApplicationJob job in app.Job)
					{
						// Jobs whose required modules are not all installed are left out of the
						// generated schedule.
						if (CheckSelectedModule(installedModules, job.RequiredModules))
						{
							CodeGen.Instance jobIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.Workspace.ProjectConfig.ScheduledJob));
							jobIns.SetField("Enabled", job.Enabled);
							jobIns.SetField("Name", job.Name);
							jobIns.SetField("DFrequencyInMinutes", job.FrequencyMinutes);
							// A job whose script is non-blank runs that script; otherwise its
							// Action is built from the plugin and handler it references.
							if (job.Script != null && !string.IsNullOrEmpty(job.Script.Trim()))
							{
								jobIns.SetField("Script", job.Script);
							}
							else
							{
								jobIns.SetField("Action", BusinessRulesGen.HandlerToCodeAdapterRef(appObj, GetForeignLinkFieldDisplay(job.Plugin), GetForeignLinkFieldPath(job.Handler), GetForeignLinkFieldDisplay(job.Handler)));
							}
							jobIns.SetField("TimeOfDay", job.PreferredTime);
							jobIns.SetField("RunAtStartup", job.RunAtStartup);
							jobs.Call("Add", jobIns);
						}
					}
				}
				projConfigIns.References.Add(jobs);
				projConfigIns.SetEnumField("ScheduledJobs", jobs.InternalInstanceName + ".ToArray()");

				// Permissions are built from the roles by SetUpPermissions and attached as one
				// SecManager instance.
				CodeGen.Instance secManIns = SetUpPermissions(appObj, codeConfig, app, schemaCodeGen);
				projConfigIns.SetField("Permissions", secManIns);

				CodeGen.Instance userDBCfg = new CodeGen.Instance(codeConfig, typeof(ZenriNex.UserDatabaseConfig));
				userDBCfg.SetField("Enabled", true);
				userDBCfg.SetField(RootName, "SqlAdapter");

				userDBCfg.SetField("UserListPath", "/Users");
				userDBCfg.SetField("UserNameField", "UserID");
				userDBCfg.SetField("PasswordField", "Password");
				userDBCfg.SetField("AdminUserName", app.AdminUserID);
				userDBCfg.SetField("AdminPassword", app.AdminUserPassword);
				userDBCfg.SetField("GroupListPath", "Roles");
				userDBCfg.SetField("GroupNameField", "RoleID");
				// Guest access is the inverse of RequireLogin unless the server overrides it, in
				// which case AllowGuestAccess decides.
				userDBCfg.SetEnumField("EnableGuestAccess", app.RequireLogin == true ? "false" : "true");
				if( server.Advanced != null && server.Advanced.OverrideGuestAccess == true )
				{
					userDBCfg.SetEnumField("EnableGuestAccess", server.Advanced.AllowGuestAccess == true ? "true" : "false");
				}
				projConfigIns.SetField("UsersDatabase", userDBCfg);

				if (app.WorkflowEnabled)
				{
					// Workflow settings are generated only when workflow is enabled. They map
					// workflow concepts to fixed field names in the SqlAdapter root, such as the
					// messages list and its subject, body and date fields.
					CodeGen.Instance wfDef = new CodeGen.Instance(codeConfig, typeof(ZenriNex.WorkflowSettingsConfig));
					wfDef.SetField("Enabled", true);
					wfDef.SetField(RootName, "SqlAdapter");
					wfDef.SetField("GroupListPath", "/StandingData/UserGroup");
					wfDef.SetField("GroupNameField", "Name");
					wfDef.SetField("GovernanceField", "WorkflowGovernance");
					wfDef.SetField("GovernancePathField", "Path");
					wfDef.SetField("InBoxField", "WorkflowMessages");
					wfDef.SetField("SubjectField", "Subject");
					wfDef.SetField("MessageField", "Body");
					wfDef.SetField("DateField", "DateSent");
					wfDef.SetField("PathField", "TargetPath");
					wfDef.SetField("XMLField", "XmlData");
					wfDef.SetField("TransactionIDField", "TransactionID");
					wfDef.SetField("AcceptedByField", "AcceptedBy");
					wfDef.SetField("OperationField", "Operation");
					wfDef.SetField("UserIDField", "Originator");
					wfDef.SetField("NotesField", "UserNotes");
					projConfigIns.SetField("WorkflowSettings", wfDef);
				}

				// The return statement is added last so the generated method ends by returning the
				// finished config instance.
				projConfigIns.AddStatement("return " + projConfigIns.InternalInstanceName + ";");
				return projConfigIns;
			}

			/// <summary>
			/// Returns true when fmods is null or empty, or when every listed edition's display
			/// name is a key in installedModules; a single missing one returns false at once.
			/// </summary>
			internal static bool CheckSelectedModule(Hashtable installedModules, FeatureModuleListSequence fmods)
			{
				if (fmods != null)
				{
					foreach (FeatureModuleList mods in fmods)
					{
						if (!installedModules.Contains(GetForeignLinkFieldDisplay(mods.EditionRef)))
						{
							return false;
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Builds a SecManager whose RoleManager holds two role arrays: RoleList has every
			/// role, and WorkerRoles only the roles not marked PermissionOnly. Each role carries
			/// its permissions as GroupCommand entries.
			/// </summary>
			private static CodeGen.Instance SetUpPermissions(AppObjects App, CodeGen.Config codeConfig, Application app, CodeGen.SchemaCodeGen schemaCodeGen)
			{
				CodeGen.Instance secManIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.SecManager));
				CodeGen.Instance roleManIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.RoleManager));
				CodeGen.Instance rolesIns = new CodeGen.Instance(codeConfig, "List<ObleRen.Role>");
				CodeGen.Instance rolesIns2 = new CodeGen.Instance(codeConfig, "List<ObleRen.Role>");

				if (app.Role != null)
				{
					foreach (ApplicationRole role in app.Role)
					{
						CodeGen.Instance roleIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.Role));
						// Role names go through ConvertToID, while the merge step below matches
						// roles by their plain names with spaces removed.
						roleIns.SetField("Name", ReportsGen.ConvertToID(role.Name));
						roleIns.SetField("IsDefault", role.IsDefault);
						roleIns.SetField("DefaultForAdmin", role.DefaultForAdmin);
						roleIns.SetField("Order", (double)role.DefaultOrder);

						if (role.DisableIfPresent != null && role.DisableIfPresent.Count > 0)
						{
							// The names end up joined with a trailing "|", so roles A and B give
							// "A|B|".
							string disableIfPresent = "";
							foreach (ApplicationRoleDisableIfPresent disable in role.DisableIfPresent)
							{
								disableIfPresent += GetForeignLinkFieldDisplay(disable.Role) + "|";
							}
							roleIns.SetField("DisableIfPresent", disableIfPresent);
						}

						CodeGen.Instance cmdsIns = new CodeGen.Instance(codeConfig, "List<ObleRen.GroupCommand>");

						// Roles to copy permissions from come from two sources: a comma-separated
						// text and a linked list. With text "Sales" and a linked role "Team Lead",
						// this gives "Sales,TeamLead".
						string applyOtherPermissions = role.ApplyOtherPermissions;
						if (applyOtherPermissions == null)
						{
							applyOtherPermissions = "";
						}
						if (role.ApplyPermissionsFrom != null)
						{
							foreach (ApplicationRoleApplyPermissionsFrom applyOtherRole in role.ApplyPermissionsFrom)
							{
								applyOtherPermissions += "," + GetForeignLinkFieldDisplay(applyOtherRole.Role).Replace(" ", "");
							}
						}
						if (applyOtherPermissions != "")
						{
							if (role.Permission == null)
							{
								role.Permission = new PermissionSequence(App);
							}
							// Splitting can yield empty entries, for example from a leading comma
							// when the text part is empty, and these are skipped.
							string[] applyOthers = applyOtherPermissions.Split(new char[] {','});
							foreach (string applyOtherRoleName in applyOthers)
							{
								if (applyOtherRoleName != "")
								{
									foreach (ApplicationRole otherRole in app.Role)
									{
										// Only the first role whose space-free name matches is
										// used. Its permissions are appended to this role's model,
										// so a role handled later also gets whatever was already
										// merged into an earlier role.
										if (otherRole.Name.Replace(" ", "") == applyOtherRoleName)
										{
											if (otherRole.Permission == null)
											{
												break;
											}
											role.Permission.AddRange(otherRole.Permission.ExportData());
											break;
										}
									}
								}
							}
						}
						if (role.Permission != null)
						{
							foreach (Permission perm in role.Permission)
							{
								CodeGen.Instance cmdIns = new CodeGen.Instance(codeConfig, typeof(ObleRen.GroupCommand));
								cmdIns.SetField("Allow", perm.PermissionType == PermissionType.Allow);
								cmdIns.SetField("Read", perm.ReadAccess);
								cmdIns.SetField("Edit", perm.EditAccess);
								cmdIns.SetField("Create", perm.CreateAccess);
								cmdIns.SetField("Delete", perm.DeleteAccess);
								cmdIns.SetField("WorkflowExclusion", perm.ReviewExclusion);
								cmdIns.SetField("FilterField", perm.FilterField);
								cmdIns.SetField("FilterValue", perm.FilterValue);
								cmdIns.SetField("FilterExpression", perm.FilterExpression);
								// A permission with no field applies to the root path "/" with the
								// root type.
								if (string.IsNullOrEmpty(perm.Field))
								{
									cmdIns.SetField("Path", "/");
									cmdIns.SetField("CType", RootName);
								}
								else
								{
									string fieldRef = GetForeignLinkFieldPath(perm.Field);
									
									if (string.IsNullOrEmpty(perm.SpecificPathOnly))
									{
										// A field with no known target path is skipped without
										// error; an explicit SpecificPathOnly path is used as
										// given.
										if (schemaCodeGen.TargetPathByFieldPath.ContainsKey(fieldRef))
										{
											string stringPath = schemaCodeGen.TargetPathByFieldPath[fieldRef];
											cmdIns.SetField("Path", stringPath);
										}
										else
										{
											continue;
										}
									}
									else
									{
										cmdIns.SetField("Path", perm.SpecificPathOnly);
									}
									string ctype = null;
									string ctypeSub = null;
									schemaCodeGen.LookupCTypeByFieldDefPath(fieldRef, out ctype, out ctypeSub);
									// The permission's field must resolve to a type; when both
									// parts are null, generation stops with an error naming the
									// field and the role.
									if (ctype == null && ctypeSub == null)
									{
										throw new ApplicationException("Unable to locate the field " + GetForeignLinkFieldDisplay(perm.Field) + " in permission " + role.Name);
									}
									cmdIns.SetField("CType", ctype + ctypeSub);
								}
								cmdIns.SetField("ApplyDescendents", perm.ApplyDescendents);
								cmdIns.SetField("OptionalSchemaURI", app.Model.URI);
								cmdsIns.Call("Add", cmdIns);
							}
						}

						roleIns.References.Add(cmdsIns);
						roleIns.SetEnumField("Commands", cmdsIns.InternalInstanceName + ".ToArray()");

						rolesIns.Call("Add", roleIns);

						// Every role goes into RoleList, but roles marked PermissionOnly are kept
						// out of WorkerRoles.
						if (role.PermissionOnly == false)
						{
							rolesIns2.Call("Add", roleIns);
						}
					}
				}
				secManIns.SetField("Roles", roleManIns);
				roleManIns.References.Add(rolesIns);
				roleManIns.References.Add(rolesIns2);
				roleManIns.SetEnumField("RoleList", rolesIns.InternalInstanceName + ".ToArray()");
				roleManIns.SetEnumField("WorkerRoles", rolesIns2.InternalInstanceName + ".ToArray()");
				return secManIns;
			}
		}

		// boilerplate setup
		private class StreamList
		{
			/// <summary>
			/// Lines are written straight to this file, which serves only as a temporary holder
			/// until WriteToFile moves its content.
			/// </summary>
			string filename;
			StreamWriter writer;
			public StreamList(string filename)
			{
				this.filename = filename;
				writer = new StreamWriter(filename);
			}

			public void Add(string line)
			{
				writer.WriteLine(line);
			}
			/// <summary>
			/// Flushes and closes the writer, copies the temporary file over the target with
			/// overwrite, then deletes it. The writer is closed afterwards, so this must be the
			/// last call on the object.
			/// </summary>
			public void WriteToFile(string file)
			{
				writer.Flush();
				writer.Close();
				File.Copy(filename, file, true);
				File.Delete(filename);
			}

			/// <summary>
			/// Writes the items in list order, each as its own line.
			/// </summary>
			internal void AddRange(List<string> list)
			{
				foreach (string item in list)
				{
					this.Add(item);
				}
			}
		}

		/// <summary>
		/// Describes a file copy from From to To; Overwrite is true unless set otherwise.
		/// </summary>
		public class DelayedCopyFile
		{
			public string From;
			public string To;
			public bool Overwrite = true;
		}

		/// <summary>
		/// Groups the pieces of one output run: ini and web config text, the body line writer, file
		/// names, the ini lines and the delayed copies.
		/// </summary>
		private class OutputFilesData
		{
			public string appIni;
			public string webConfig;
			public StreamList body;
			public string filename;
			public string iniFile;
			public string[] iniFileLines;
			public List<DelayedCopyFile> delayed;
		}

		/// <summary>
		/// Pairs a field definition with the field definition given as its parent.
		/// </summary>
		public class FieldParent
		{
			public FieldDefinition Parent;
			public FieldDefinition Field;
		}

		/// <summary>
		/// Holds the data for one report: title, path, type, owner, input type, name and sub-field.
		/// </summary>
		private class ReportForSubscription
		{
			public string Title;
			public FieldDefinitionPath Path;
			public FieldDefinition Type;
			public FieldDefinition ReportOwner;
			public FieldDefinitionPath InputType;
			public string Name;
			public string SubField;
		}
	}//end CodeGen


	#endregion CodeGen utility wrapper classes
}
