/*
 * Generates code-instance descriptions and support files for an application server target.
 * ReportsGen gathers report configurations from the application and its field definitions into
 * lookups keyed by a resolved type name, with the empty string used for application-level reports.
 * It loads report file data from the SQL database and writes report templates and footer images
 * into the target's "Files" folder. ObjectsCodeGen picks and configures a data store adapter from
 * the target's DataStore setting, creates the "Model" custom schema that adapters reference as
 * "Model.Schema", and builds the web view server with one view per visible top-level field.
 * Several steps write loaded or defaulted values back onto the target and application objects,
 * such as Advanced, DatabaseName and StartupView.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using ReportConfig = BribeNia.DbFramework.Schema.ReportConfig;
using ZenriNex;
using XmlDbAdapter;
using WebViewServer;
using ObleRen;

namespace DbfCode
{
	public partial class CodeGen
	{
		public partial class ReportsGen
		{
			/// <summary>
			/// Maps a default-filter comparator to its operator text, for example GreaterThanEquals
			/// gives "&gt;=".
			/// </summary>
			static string ConvertOperator(
				ReportDefaultFilterComparators op
				)
			{
				switch (op)
				{
					case ReportDefaultFilterComparators.Equals:
						return "=";
					case ReportDefaultFilterComparators.GreaterThan:
						return ">";
					case ReportDefaultFilterComparators.GreaterThanEquals:
						return ">=";
					case ReportDefaultFilterComparators.LessThan:
						return "<";
					case ReportDefaultFilterComparators.LessThanEquals:
						return "<=";
					case ReportDefaultFilterComparators.NotEquals:
						return "!=";
				}

				// Any comparator without a case here yields an empty string rather than an
				// exception.
				return "";
			}

			/// <summary>
			/// Writes the report template under a name built from the title, and returns that name
			/// relative to the Files folder. For example, title "Monthly Sales" with file
			/// "tpl.rdlc" gives "MonthlySales.rdlc". With no ReportFile, nothing is written and the
			/// name ends in ".pdf".
			/// </summary>
			static string WriteReportFile(
				Application app,
				ApplicationServer target,
				ReportConfig config
				)
			{
				string reportName = ConvertToID(config.Title);
				// Path.GetExtension returns the extension with its dot, which is trimmed because a
				// dot is added below; a file with no extension yields a name ending in a dot.
				string ext = config.ReportFile == null ? "pdf" : (Path.GetExtension(config.ReportFile.FileName) ?? "").TrimStart('.');
				string fileName = reportName + "." + ext;
				string directory = Path.Combine(target.PathOfAppFiles, "Files");

				if (!Directory.Exists(directory))
					Directory.CreateDirectory(directory);

				string targetFile = Path.Combine(directory, fileName);

				if (config.ReportFile != null)
				{
					// FileMode.Create replaces an existing file, so two titles that reduce to the
					// same ID share one file.
					FileStream fs = new FileStream(targetFile, FileMode.Create);
					// The whole source stream is copied, using its Length as the byte count.
					Radeo.Utilities.Utility.CopyStream(config.ReportFile.FileStream, fs, null, config.ReportFile.FileStream.Length);
					fs.Close();
				}

				return fileName;
			}

			/// <summary>
			/// Copies an adhoc report's footer image into the Files folder, prefixed with the
			/// config ID so equal file names from different reports stay separate. For example, ID
			/// 7 and "logo.png" give "7_logo.png".
			/// </summary>
			static string WriteReportFooterImageFile(
				Application app,
				ApplicationServer target,
				AdhocReportConfig config,
				FileData fd
				)
			{
				string fileName = config.ID + "_" + fd.FileName;
				string directory = Path.Combine(target.PathOfAppFiles, "Files");

				if (!Directory.Exists(directory))
					Directory.CreateDirectory(directory);

				string targetFile = Path.Combine(directory, fileName);

				FileStream fs = new FileStream(targetFile, FileMode.Create);
				Radeo.Utilities.Utility.CopyStream(fd.FileStream, fs, null, fd.FileStream.Length);
				fs.Close();

				return fileName;
			}

			/// <summary>
			/// Reduces text to an identifier by keeping only letters and digits, then prefixing "_"
			/// if the result starts with a digit. For example, "3rd Quarter-Sales" becomes
			/// "_3rdQuarterSales". Input with no letters or digits returns an empty string.
			/// </summary>
			internal static string ConvertToID(
				string p
			)
			{
				StringBuilder sb = new StringBuilder();

				foreach (char c in p)
					if (Char.IsLetterOrDigit(c))
						sb.Append(c);

				string newID = sb.ToString();

				if (newID.Length > 0 && Char.IsDigit(newID[0]))
					newID = "_" + newID;

				return newID;
			}

			/// <summary>
			/// Walks field definitions recursively and files their reports under the type name
			/// resolved for each field's path. Type-service reports go to lookup and also get their
			/// file data loaded; adhoc reports go to quickRepLookup. Both keep their full schema
			/// path in their exported data.
			/// </summary>
			static void CollectReports(
				AppObjects app,
				CodeGen.SchemaCodeGen cgen,
				PathBuilder.FieldDefinitionPath fieldsPath,
				FieldDefinitionSequence fields,
				Dictionary<string, List<ReportConfig>> lookup,
				Dictionary<string, List<AdhocReportConfig>> quickRepLookup
			)
			{
				foreach (FieldDefinition fd in fields)
				{
					// Only nested-record and folder fields can carry reports or subtypes here;
					// other fields are skipped.
					if (fd.DataType != DataTypes.NestedRecord
						&& fd.DataType != DataTypes.Folder
					)
						continue;

					// A field with a ComplexType is skipped entirely, including its SubType,
					// because recursion happens later in this loop body.
					if (!string.IsNullOrEmpty(fd.ComplexType))
						continue;

					// Fields needing unselected modules are skipped along with everything nested
					// under them.
					if (fd.RequiredModules != null
						&& !cgen.CheckSelectedModule(fd.RequiredModules)
					)
						continue;

					if (fd.AdhocReports != null
						&& fd.AdhocReports.Count > 0
					)
					{
						string type = null;
						string pc = null;

						cgen.LookupCTypeByFieldDefPath(fieldsPath.Where(FieldDefinition.Fields.ID, fd.ID).GetPath(), out type, out pc);

						// The two out values are joined to form the lookup key.
						type += pc;

						// A list is created once per key, so fields resolving to the same key
						// share one list.
						if (quickRepLookup.ContainsKey(type) == false)
							quickRepLookup.Add(type, new List<AdhocReportConfig>());

						foreach (AdhocReportConfig config in fd.AdhocReports)
						{
							PathBuilder.AdhocReportConfigPath configPath = fieldsPath.Where(FieldDefinition.Fields.ID, fd.ID).AdhocReports(AdhocReportConfig.Fields.ID, config.ID);
							config.ExportData().Path = configPath.GetPath();
							quickRepLookup[type].Add(config);
						}
					}

					if (fd.TypeServicesReports != null
						&& fd.TypeServicesReports.Count > 0
					)
					{
						string type = null;
						string pc = null;

						cgen.LookupCTypeByFieldDefPath(fieldsPath.Where(FieldDefinition.Fields.ID, fd.ID).GetPath(), out type, out pc);

						type += pc;

						if (lookup.ContainsKey(type) == false)
							lookup.Add(type, new List<ReportConfig>());

						foreach (ReportConfig config in fd.TypeServicesReports)
						{
							PathBuilder.ReportConfigPath configPath = fieldsPath.Where(FieldDefinition.Fields.ID, fd.ID).TypeServicesReports(ReportConfig.Fields.ID, config.ID);
							config.ExportData().Path = configPath.GetPath();
							// Replaces the config's ReportFile with a copy that carries its file
							// data.
							PrepareReportConfig(app, config, configPath);

							lookup[type].Add(config);
						}
					}

					if (fd.SubType != null)
					{
						// Recurses with the path narrowed to this field's SubType, so nested
						// configs get complete paths.
						CollectReports(app, cgen, fieldsPath.Where(FieldDefinition.Fields.ID, fd.ID).SubType(), fd.SubType, lookup, quickRepLookup);
					}
				}
			}

			/// <summary>
			/// Adds the application's own reports to the lookups under the empty-string key,
			/// setting each config's path. The key is created only when at least one report of that
			/// kind exists.
			/// </summary>
			public static void CollectGlobalReports(
				AppObjects app,
				Application appIns,
				PathBuilder.ApplicationPath appPath,
				Dictionary<string, List<ReportConfig>> lookup,
				Dictionary<string, List<AdhocReportConfig>> adhoclookup
			)
			{
				if (appIns.Report != null)
				{
					foreach (ReportConfig config in appIns.Report)
					{
						config.ExportData().Path = appPath.Report(ReportConfig.Fields.ID, config.ID).GetPath();
						PrepareReportConfig(app, config, appPath.Report(ReportConfig.Fields.ID, config.ID));

						if (lookup.ContainsKey("") == false)
							lookup.Add("", new List<ReportConfig>());

						lookup[""].Add(config);
					}
				}

				if (appIns.AdhocReports != null)
				{
					foreach (AdhocReportConfig config in appIns.AdhocReports)
					{
						config.ExportData().Path = appPath.AdhocReports(AdhocReportConfig.Fields.ID, config.ID).GetPath();

						if (adhoclookup.ContainsKey("") == false)
							adhoclookup.Add("", new List<AdhocReportConfig>());

						adhoclookup[""].Add(config);
					}
				}
			}

			/// <summary>
			/// Re-reads the report from the SQL database with DownloadFileData set so that
			/// ReportFile includes its stream. Only ReportFile is copied back; the other values of
			/// rconfig are kept.
			/// </summary>
			static void PrepareReportConfig(
				AppObjects app,
				ReportConfig rconfig,
				PathBuilder.ReportConfigPath reportPath
				)
			{
				ReportConfig.QueryRequest qr = new ReportConfig.QueryRequest();
				qr.DownloadFileData = true;
				ReportConfig config = app.Queries.SqlDatabase.SelectSingleReportConfig(reportPath, qr);
				rconfig.ReportFile = config.ReportFile;
			}
		}

		public partial class ObjectsCodeGen
		{
			/// <summary>
			/// Chooses the adapter builder from the target's data store type; any store type not
			/// listed returns null.
			/// </summary>
			public static CodeGen.Instance CreateSqlAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				PathBuilder.ModelPath modelPath,
				Model dataModel,
				ApplicationServer target
				)
			{
				switch (target.DataStore)
				{
					case DataStoreTypes.SQLServer:
						return SqlServerAdapter(appObj, codeConfig, app, target);

					case DataStoreTypes.SQLCE:
						return SqlCeAdapter(appObj, codeConfig, app, target);

					case DataStoreTypes.InMemXML:
						return InMemXMLAdapter(appObj, codeConfig, app, target);
						
					case DataStoreTypes.MongoDB:
						return MongoDBHTTPAdapter(appObj, codeConfig, app, target);
						
					case DataStoreTypes.FileSystem:
						return FSAdapter(appObj, codeConfig, app, target);
				}

				return null;
			}

			static CodeGen.Instance MongoDBHTTPAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				ApplicationServer target
				)
			{
				CodeGen.Instance sql = new CodeGen.Instance(codeConfig, typeof(MongoDBAdapter));

				sql.SetField("Name", "SqlAdapter");
				sql.SetField("DatabaseSchemaRef", "Model.Schema");

                StringBuilder cnstr = new StringBuilder();
                cnstr.Append("mongodb://");

                if (target.MongoDBOptions != null)
                {
                    // Credentials are added only when MongoDBOptions is present.
                    if (string.IsNullOrEmpty(target.SqlServerLogin) == false)
                    {
                        if (target.SqlServerLogin.Contains("/") == false)
                            throw new ApplicationException("The database login must be specified as a username, forward slash, password");

                        // Only the text before and after the first slash is used; any further
                        // slash-separated text is dropped.
                        cnstr.Append(target.SqlServerLogin.Split('/')[0] + ":" + target.SqlServerLogin.Split('/')[1] + "@");
                    }
                }

                // SqlServer takes precedence, then the host list, then localhost on the default
                // port. If options exist but HostList is null, no host is written.
                if (string.IsNullOrEmpty(target.SqlServer) == false)
                {
                    cnstr.Append(target.SqlServer);
                }
                else if (target.MongoDBOptions != null)
                {
					ApplicationServerMongoDBOptions order = target.MongoDBOptions;
					
					if (order.HostList != null) {
						string tmp = "";
						// Hosts are comma-joined as name:port, for example "a:1,b:2".
						foreach(ApplicationServerMongoDBOptionsHostList bhost in order.HostList) {
							if(tmp != "") {
								tmp = tmp + ",";
							}
							tmp = tmp + bhost.HostName + ":" + bhost.Port;
						}
						cnstr.Append(tmp);
					}
				}
                else
                {
                    cnstr.Append("localhost:27017");
                }

                // A "/" always follows the host part, even without a database name.
                if (string.IsNullOrEmpty(target.DatabaseName) == false)
                    cnstr.Append("/" + target.DatabaseName);
                else
                    cnstr.Append("/");

                if (target.MongoDBOptions != null)
                {
					cnstr.Append("?");
					
                    ApplicationServerMongoDBOptions md = target.MongoDBOptions;

					if (md.ConnectionTimeoutMS != 0)
                        cnstr.Append("connectTimeoutMS=" + md.ConnectionTimeoutMS.ToString() + "&");

                    if (string.IsNullOrEmpty(md.ReplicaSet) == false)
                        cnstr.Append("replicaSet=" + md.ReplicaSet + "&");
                    else if (md.SlaveOK == true)
                        cnstr.Append("slaveOK=true&");

                    if (md.DisableSafeMode == true)
                        cnstr.Append("safe=false&");

                    if (md.TimeoutMS != 0)
                        cnstr.Append("wtimeoutMS=" + md.TimeoutMS.ToString() + "&");

                    if (md.WaitForFSync == true)
                        cnstr.Append("fsync=true&");

                    if (md.SyncToJournal == true)
                        cnstr.Append("journal=true&");

                    // Each option ends with "&"; the last one is trimmed when the connection
                    // string is set.
                    if (md.SocketTimeoutMS != 0)
                        cnstr.Append("socketTimeoutMS=" + md.SocketTimeoutMS.ToString() + "&");

					// Logging is set only when options are present.
					sql.SetField("Logging", md.LogAllCommands);
				}

                sql.SetField("ConnectionString", cnstr.ToString().Trim('&'));

				// Without an override, the document root is the DocLibrary folder under the host's
				// app path.
				if (string.IsNullOrEmpty(target.OverrideDocFolder))
					sql.SetEnumField("DocumentRootFolder", "Path.Combine(host.GetAppPath(), \"DocLibrary\");");
				else
					sql.SetField("DocumentRootFolder", target.OverrideDocFolder);

				return sql;
			}

			/// <summary>
			/// Builds a file-system adapter whose document root defaults to the "Data" folder under
			/// the host's app path.
			/// </summary>
			static CodeGen.Instance FSAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				ApplicationServer target
				)
			{
				CodeGen.Instance sql = new CodeGen.Instance(codeConfig, typeof(XmlDbAdapter.FSAdapter));

				sql.SetField("Name", "SqlAdapter");
				sql.SetField("DatabaseSchemaRef", "Model.Schema");

				if (string.IsNullOrEmpty(target.OverrideDocFolder))
					sql.SetEnumField("DocumentRootFolder", "Path.Combine(host.GetAppPath(), \"Data\");");
				else
					sql.SetField("DocumentRootFolder", target.OverrideDocFolder);

				return sql;
			}

			/// <summary>
			/// Builds an in-memory XML adapter that loads default.xml from the app path when done,
			/// with auto-save off.
			/// </summary>
			static CodeGen.Instance InMemXMLAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				ApplicationServer target
				)
			{
				CodeGen.Instance sql = new CodeGen.Instance(codeConfig, typeof(XmlFileDb));

				sql.SetField("Name", "SqlAdapter");
				sql.SetField("AutoSave", false);
				sql.SetField("AutoSaveMinutes", 1.0);
				sql.SetField("DatabaseSchemaRef", "Model.Schema");
				sql.SetEnumField("LoadFileWhenDone", "Path.Combine(host.GetAppPath(), \"default.xml\");");

				if (target.Advanced != null)
				{
					ApplicationServerAdvanced.QueryRequest request = new ApplicationServerAdvanced.QueryRequest();
					request.DownloadFileData = true;

					// Replaces target.Advanced with a copy that carries file data, so later code
					// reading the target sees the loaded version.
					target.Advanced = appObj.Queries.SqlDatabase.SelectSingleApplicationServerAdvanced(
						Root.Path.Applications(Application.Fields.ID, app.ID).Server(ApplicationServer.Fields.ID, target.ID).Advanced().GetPath(), request);

					if (target.Advanced.DefaultDatabase != null)
					{
						// File.WriteAllBytes does not create folders, so the Files folder under
						// PathOfAppFiles must already exist.
						File.WriteAllBytes(Path.Combine(target.PathOfAppFiles, "Files\\default.xml"), target.Advanced.DefaultDatabase.Bytes);

						sql.SetEnumField("DefaultFile", "Path.Combine(host.GetAppPath(), \"default.xml\");");
					}
				}

				if (string.IsNullOrEmpty(target.OverrideDocFolder))
					sql.SetEnumField("DocumentRootFolder", "Path.Combine(host.GetAppPath(), \"DocLibrary\");");
				else
					sql.SetField("DocumentRootFolder", target.OverrideDocFolder);

				return sql;
			}

			/// <summary>
			/// Builds a SQL Server adapter. SqlAdapter2 is chosen when either the target or its
			/// Advanced settings give engine version 3.
			/// </summary>
			static CodeGen.Instance SqlServerAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				ApplicationServer target
				)
			{
				CodeGen.Instance sql = null;

				if(target.DBEngineVersion == 3)
				{
					sql = new CodeGen.Instance(codeConfig, typeof(XmlDbAdapter.SqlAdapter2));
				}
				else
				{
					sql = new CodeGen.Instance(codeConfig, typeof(SqlAdapter));
				}

				// This checks the Advanced object as passed in, before SetUpSqlServerAdvanced
				// reloads it.
				if(target.Advanced != null && target.Advanced.DBEngineVersion == 3)
				{
					sql = new CodeGen.Instance(codeConfig, typeof(XmlDbAdapter.SqlAdapter2));
				}

				sql.SetField("Name", "SqlAdapter");
				if(string.IsNullOrEmpty(target.DatabaseName))
				{
					// The default name is written back onto the target, so later users of the
					// target also see it.
					target.DatabaseName = "DbfApp";
				}
				sql.SetField(RootName, target.DatabaseName);
				
				SetUpSqlServerAdvanced(appObj, app, target, sql);

				if (string.IsNullOrEmpty(target.OverrideDocFolder))
					sql.SetEnumField("DocumentRootFolder", "Path.Combine(host.GetAppPath(), \"DocLibrary\");");
				else
					sql.SetField("DocumentRootFolder", target.OverrideDocFolder);

				sql.SetEnumField("FireEvents", "true");
				// A named instance is joined as "server\instance".
				if (string.IsNullOrEmpty(target.SqlServerInstance) == false)
					sql.SetField("Server", target.SqlServer + "\\" + target.SqlServerInstance);
				else
					sql.SetField("Server", target.SqlServer);

				// For example, app name "My-App Pro" gives prefix "My_App_Pro_". An explicit
				// SetTablePrefix is used only when PrefixTables is off.
				if (target.PrefixTables)
					sql.SetField("TablePrefix", app.Name.Replace(" ", "_").Replace("-", "_") + "_");
				else if (string.IsNullOrEmpty(target.SetTablePrefix) == false)
					sql.SetField("TablePrefix", target.SetTablePrefix.Replace(" ", "_").Replace("-", "_") + "_");
				else
					sql.SetField("TablePrefix", "");

				// With no login given, the existing login is used, and UserID and Password are
				// left unset.
				if (string.IsNullOrEmpty(target.SqlServerLogin))
				{
					sql.SetEnumField("UseExistingLogin", "true");
				}
				else
				{
					sql.SetEnumField("UseExistingLogin", "false");
				}

				sql.SetEnumField("UserControlled", "false");

				if (string.IsNullOrEmpty(target.SqlServerLogin) == false)
				{
					if (target.SqlServerLogin.Contains("/") == false)
						throw new ApplicationException("Invalid sql login name format. Must contain username / password.");

					sql.SetField("UserID", target.SqlServerLogin.Split('/')[0]);
					sql.SetField("Password", target.SqlServerLogin.Split('/')[1]);
				}

				sql.SetField("Config.DatabaseSchemaRef", "Model.Schema");

				return sql;
			}

			/// <summary>
			/// Reloads Advanced with its file data. When a default database is present, it writes
			/// it to Files\default.xml and has the adapter load it. Transaction-log feed settings
			/// are then copied from the reloaded object.
			/// </summary>
			static void SetUpSqlServerAdvanced(
				AppObjects appObj,
				Application app,
				ApplicationServer target,
				CodeGen.Instance sql
				)
			{
				if (target.Advanced != null)
				{
					ApplicationServerAdvanced.QueryRequest request = new ApplicationServerAdvanced.QueryRequest();
					request.DownloadFileData = true;

					target.Advanced = appObj.Queries.SqlDatabase.SelectSingleApplicationServerAdvanced(
						Root.Path.Applications(Application.Fields.ID, app.ID).Server(ApplicationServer.Fields.ID, target.ID).Advanced().GetPath(), request);


					if (target.Advanced.DefaultDatabase != null)
					{
						File.WriteAllBytes(Path.Combine(target.PathOfAppFiles, "Files\\default.xml"), target.Advanced.DefaultDatabase.Bytes);
						sql.SetEnumField("LoadFileWhenDone", "Path.Combine(host.GetAppPath(), \"default.xml\");");
					}
				}

				if (target.Advanced != null)
				{
					sql.SetField("TxnLogOutFile", target.Advanced.FeedToFile);
					sql.SetField("TxnLogInFile", target.Advanced.FeedFromFile);
					sql.SetField("TxnLogMaxDaysToKeep", target.Advanced.FeedFileMaxDays);
					sql.SetField("TxnLogReadFreqMin", target.Advanced.FeedFromFrequency);
				}
			}

			/// <summary>
			/// Builds a SQL CE adapter. SqlCeAdapter2 is used only when Advanced exists with engine
			/// version 2. Unlike the SQL Server builder, it sets no server, table prefix or login.
			/// </summary>
			static CodeGen.Instance SqlCeAdapter(
				AppObjects appObj,
				CodeGen.Config codeConfig,
				Application app,
				ApplicationServer target
				)
			{
				CodeGen.Instance sql =null;

				if(target.Advanced == null || target.Advanced.DBEngineVersion != 2)
				{
					sql = new CodeGen.Instance(codeConfig, typeof(XmlDbAdapter.SqlCeAdapter));
				}
				else
				{
					sql = new CodeGen.Instance(codeConfig, typeof(SqlCeAdapter2));
				}

				sql.SetField("Name", "SqlAdapter");
				if(string.IsNullOrEmpty(target.DatabaseName))
				{
					target.DatabaseName = "DbfApp";
				}
				
				sql.SetField(RootName, target.DatabaseName);
				
				SetUpSqlServerAdvanced(appObj, app, target, sql);

				if (string.IsNullOrEmpty(target.OverrideDocFolder))
					sql.SetEnumField("DocumentRootFolder", "Path.Combine(host.GetAppPath(), \"DocLibrary\");");
				else
					sql.SetField("DocumentRootFolder", target.OverrideDocFolder);


				sql.SetEnumField("FireEvents", "true");

				sql.SetField("Config.DatabaseSchemaRef", "Model.Schema");

				return sql;
			}

			/// <summary>
			/// Creates the "Model" instance whose Schema is given the code text "schema"; adapters
			/// point at it through "Model.Schema".
			/// </summary>
			public static CodeGen.Instance CreateCustomSchema(
				CodeGen.Instance dataModel
				)
			{
				CodeGen.Instance model =
					new CodeGen.Instance(dataModel.Config, typeof(CustomSchema));

				model.SetField("Name", "Model");
				model.SetEnumField("Schema","schema");

				return model;
			}

			/// <summary>
			/// Builds the web view server with authentication, a default data store of SqlAdapter,
			/// a 7-day session timeout, startup and page files, and one view per visible model
			/// field.
			/// </summary>
			public static CodeGen.Instance CreateWebServer(
				CodeGen cgen,
				AppObjects appObj,
				ApplicationServer targetServer,
				CodeGen.Config codeConfig,
				PathBuilder.ApplicationPath applicationPath,
				Application application,
				Hashtable installedModules
				)
			{
				CodeGen.Instance viewServer =
					new CodeGen.Instance(codeConfig, typeof(WebViewServer.WebViewServer));

				viewServer.SetField("Name", "WebServer");
				viewServer.SetEnumField("RequiresAuthentication", "true");
				viewServer.SetField("WorksheetPath", "WebServer");
				viewServer.SetField("DefaultDataStore", "SqlAdapter");
				viewServer.SetEnumField("AutoStartServer", "false");
				viewServer.SetEnumField("Available", "true");

				viewServer.SetField("SessionTimeOutDays", 7.0);
				viewServer.SetField("SessionTimeOutHours", 0.0);
				viewServer.SetField("SessionTimeOutMinutes", 0.0);

				if (application.Advanced != null)
				{
					ApplicationAdvanced adv = application.Advanced;

					// The default is overridden only when all three parts are nonzero; days 1,
					// hours 0 and minutes 30 keep the 7-day default.
					if (adv.SessionTimeoutDays != 0
						&& adv.SessionTimeoutHours != 0
						&& adv.SessionTimeoutMinutes != 0
						)
					{
						viewServer.SetField("SessionTimeoutDays", adv.SessionTimeoutDays);
						viewServer.SetField("SessionTimeoutHours", adv.SessionTimeoutHours);
						viewServer.SetField("SessionTimeoutMinutes", adv.SessionTimeoutMinutes);
					}

					if (adv.InactivityTimeoutMinutes != 0)
						viewServer.SetField("InactivityTimeoutMinutes", adv.InactivityTimeoutMinutes);
				}

				CodeGen.Instance constants =
					new CodeGen.Instance(codeConfig, typeof(WebViewServer.WebViewServer.ConstantList));

				constants.InternalInstanceName = "WebViewServer.WebViewServer.ConstantList";
				// The constants are not instantiated and are referred to by their type name.
				constants.Instantiate = false;

				SetViewServerConstants(constants);

				viewServer.References.Add(constants);

				if (targetServer.UrlOfApp != null)
				{
					var targetUrl = targetServer.UrlOfApp.Replace("//", "");
					var pathArray = targetUrl.Split('/');
					if (pathArray.Length > 2)
					{
						viewServer.SetField("WebSubFolder", pathArray[1]);
					}
				}

				string defaultView = application.StartupView;
				
				if(string.IsNullOrEmpty(defaultView))
				{
					
					// lookup startup view from first available view
					FieldDefinition fd = Radeo.Utilities.Utility.GetFirst(application.Model.Field) as FieldDefinition;
					if(fd == null) {
						throw new ApplicationException("No startup view is specified in the application settings");
					}
					
					// With no startup view, a link to the model's first field is used.
					defaultView =
						ZenriNex.Schema.MakeForeignLinkField("Link",
							applicationPath
							.Where(Application.Fields.ID, application.ID)
							.Model(Model.Fields.ID, application.Model.ID)
							.Field(FieldDefinition.Fields.ID, fd.ID)
							.GetPath());
				}

				// The link's path is resolved back to a field definition, then matched by name in
				// the model for its tab title.
				FieldDefinition fieldDef =
					appObj.Queries.SqlDatabase.SelectSingleFieldDefinition(
						ZenriNex.Schema.GetForeignLinkFieldPath(defaultView));

				if (fieldDef == null)
					throw new ApplicationException("The application startup view refers to a type that no longer exists");

				FieldDefinition mainFd = application.Model.Field.Find(FieldDefinition.Fields.Name, fieldDef.Name);
				string useTitle = mainFd.Name;
				if (mainFd.Advanced != null && string.IsNullOrEmpty(mainFd.Advanced.NewTabTitle)==false)
				{
					useTitle = mainFd.Advanced.NewTabTitle;
				}

				viewServer.SetField("DefaultView", useTitle);
				viewServer.SetEnumField("ErrorFile", "Path.Combine(host.GetAppPath(), \"error.htm\");");
				viewServer.SetEnumField("HomePageFile", "Path.Combine(host.GetAppPath(), \"dbf.htm\");");
				viewServer.SetEnumField("LoginFile", "Path.Combine(host.GetAppPath(), \"login.htm\");");

				// The adapter acts as session manager only for SQL Server and SQL CE stores.
				if(targetServer.DataStore == DataStoreTypes.SQLServer || targetServer.DataStore == DataStoreTypes.SQLCE)
					viewServer.SetField("SessionManager", "SqlAdapter");

				viewServer.SetEnumField("UseAppColors", "true");

				CodeGen.Instance views =
					new CodeGen.Instance(codeConfig, "List<WebViewServer.WebPageInstance.ViewConfig>");

				// This SchemaCodeGen is used here only to check required modules.
				CodeGen.SchemaCodeGen schemaCodeGen = new CodeGen.SchemaCodeGen(codeConfig);
				schemaCodeGen.codeGen = cgen;
				schemaCodeGen.App = appObj;
				schemaCodeGen.InstalledModules = installedModules;

				// Each field that is not hidden and whose required modules are selected becomes a
				// view config wrapping a query client over a query view.
				foreach(FieldDefinition fd in application.Model.Field)
				{
					if (fd.RequiredModules != null
						&& schemaCodeGen.CheckSelectedModule(fd.RequiredModules) == false
						)
						continue;

					if(fd.IsHidden == true)
						continue;

					CodeGen.Instance viewConfig =
						new CodeGen.Instance(codeConfig, typeof(WebViewServer.WebPageInstance.ViewConfig));

					viewConfig.SetField("Name", fd.Name);

					string useViewTitle = string.IsNullOrEmpty(fd.Title) ? fd.Name : fd.Title;
					
					if (fd.Advanced != null && string.IsNullOrEmpty(fd.Advanced.NewTabTitle) == false)
					{
						useViewTitle = fd.Advanced.NewTabTitle;
					}
					
					// When the startup link's display text equals this field's name, it is
					// rewritten to the view title with its path kept; this changes the application
					// object.
					if(ZenriNex.Schema.GetForeignLinkFieldDisplay(application.StartupView) == fd.Name)
					{
						application.StartupView = ZenriNex.Schema.MakeForeignLinkField(useViewTitle, ZenriNex.Schema.GetForeignLinkFieldPath(application.StartupView));
					}
					
					
						
					viewConfig.SetLocalizedField("Title", useViewTitle);

					CodeGen.Instance queryView =
						new CodeGen.Instance(codeConfig, typeof(ZenriNex.QueryView));

					queryView.SetField("ID", fd.Name);
					queryView.SetField("Path", "/" + fd.Name);
					queryView.SetField("Source", "SqlAdapter");
					queryView.SetField("TypeName", fd.ComplexType);
					// The query view title uses Title or Name and ignores NewTabTitle, unlike the
					// view config title.
					queryView.SetLocalizedField("Title", string.IsNullOrEmpty(fd.Title) ? fd.Name : fd.Title);
					if (fd.ListType == SequenceTypes.LongList)
					{
						queryView.SetEnumField("ExpectLargeResultSet", "true");
					}
					CodeGen.Instance queryClient = new CodeGen.Instance(codeConfig, typeof(ZenriNex.QueryClient));
					queryClient.SetField("Connection", queryView);
					viewConfig.SetEnumField("View", queryClient.InternalInstanceName);
					viewConfig.References.Add(queryClient);

					views.References.Add(viewConfig);
					// Generated statements add the view config to the list and register the client
					// and view in initObjects.
					views.AddStatement(
						views.InternalInstanceName + ".Add(" + viewConfig.InternalInstanceName + ")");
					views.AddStatement("initObjects.Add(" + queryClient.InternalInstanceName + ");");
					views.AddStatement("initObjects.Add(" + queryView.InternalInstanceName + ");");
				}

				viewServer.References.Add(views);


				// The template receives the list as an array expression.
				viewServer.SetEnumField("Template.Views", views.InternalInstanceName + ".ToArray()");

				return viewServer;
			}
		}

	}

}
