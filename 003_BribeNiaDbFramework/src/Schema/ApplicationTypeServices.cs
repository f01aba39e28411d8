/*
 * Gives typed entry points to reports and actions for Application records. Each method passes a
 * fixed report or action name to the host given at construction, together with the caller's path
 * and, where supplied, exported data. Report methods return the produced bytes and hand back the
 * file extension through an out parameter, while action methods return nothing and pass the async
 * flag on to the host.
 */
using ZenriNex;


namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	public class ApplicationTypeServices
	{
		IQueryEngineHost host;

		/// <summary>
		/// Creates a new instance on each call, bound to the repository's host.
		/// </summary>
		public static ApplicationTypeServices Instance(AppObjects app)
		{
			return new ApplicationTypeServices(app.Host);
		}
		
		public ApplicationTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
		
		/// <summary>runs report 'Application_GenerateCSDK buiilds a sdk/api in a csharp language file</summary>
		public byte[] RunReport_GenerateCSDK(PathBuilder.ApplicationPath path, out string fileExtensionWithDot)
		{
			// Runs the report with "sdkgen.cs" as its file name and an empty filter list;
			// path.path is read directly, so path must not be null here.
			return ObleRen.ImportExportManager.RunReport(host, "Application_GenerateCSDK", "sdkgen.cs", path.path, new ZenriNex.FilterDef[0], false, out fileExtensionWithDot);
		}
		
		/// <summary>runs report 'Application_GenerateCSDK buiilds a sdk/api in a csharp language file</summary>
		public byte[] RunReport_GenerateCSDK(ApplicationSequence seq, PathBuilder.ApplicationPath path, out string fileExtensionWithDot)
		{
			// Also sends the given sequence's records as the report data, and a null path is
			// passed on as null.
			return ObleRen.ImportExportManager.RunReport(host, "Application_GenerateCSDK", "sdkgen.cs", path == null ? null : path.path, seq.ExportData(), new ZenriNex.FilterDef[0], false, out fileExtensionWithDot);
		}
		
		/// <summary>runs report 'Application_LanguageDictionary generate a language dictionary for this application</summary>
		public byte[] RunReport_LanguageDictionary(PathBuilder.ApplicationPath path, out string fileExtensionWithDot)
		{
			// Same call pattern as the code generation report, with "langdictionary.csv" as the
			// file name.
			return ObleRen.ImportExportManager.RunReport(host, "Application_LanguageDictionary", "langdictionary.csv", path.path, new ZenriNex.FilterDef[0], false, out fileExtensionWithDot);
		}
		
		/// <summary>runs report 'Application_LanguageDictionary generate a language dictionary for this application</summary>
		public byte[] RunReport_LanguageDictionary(ApplicationSequence seq, PathBuilder.ApplicationPath path, out string fileExtensionWithDot)
		{
			return ObleRen.ImportExportManager.RunReport(host, "Application_LanguageDictionary", "langdictionary.csv", path == null ? null : path.path, seq.ExportData(), new ZenriNex.FilterDef[0], false, out fileExtensionWithDot);
		}
		

		/// <summary>
		/// Resolves the action by its qualified name, casts it to IAction and executes it for the
		/// path; a null input is sent as null, and async goes straight to ExecuteAction.
		/// </summary>
		public void ImportFromSpreadsheetDataTopLevel(PathBuilder.ActionInputTypesImportSpreadsheetStructurePath path, ActionInputTypesImportSpreadsheetStructure input, bool async)
		{
			ZenriNex.IAction action = (ZenriNex.IAction)host.Resolve("Code_DbfSupportMod.SelectedMethods.ImportFromSpreadsheetDataTopLevel");
			host.ExecuteAction(null, action, null, path.path, input == null ? null : input.ExportData(), null, false, async);
		}

		/// <summary>
		/// Same pattern as the spreadsheet import, with a different action name.
		/// </summary>
		public void PublishApplication(PathBuilder.ActionInputTypesPublishConfigPath path, ActionInputTypesPublishConfig input, bool async)
		{
			ZenriNex.IAction action = (ZenriNex.IAction)host.Resolve("Code_DbfSupportMod.SelectedMethods.PublishApplication");
			host.ExecuteAction(null, action, null, path.path, input == null ? null : input.ExportData(), null, false, async);
		}

		public void SubmitDotNetCodeModule(PathBuilder.ActionInputTypesSubmitCodeModulePath path, ActionInputTypesSubmitCodeModule input, bool async)
		{
			ZenriNex.IAction action = (ZenriNex.IAction)host.Resolve("Code_DbfSupportMod.SelectedMethods.SubmitDotNetCodeModule");
			host.ExecuteAction(null, action, null, path.path, input == null ? null : input.ExportData(), null, false, async);
		}

	}
}
