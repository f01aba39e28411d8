/*
 * Exports the ApplicationLanguages_LanguageFileUpdate report as bytes through
 * ImportExportManager.RunReport, using the IQueryEngineHost taken from an AppObjects instance or
 * passed to the constructor.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	public class ApplicationLanguagesTypeServices
	{
		public static ApplicationLanguagesTypeServices Instance (AppObjects app)
		{
			// Each call builds a new services object around the app's host, so no state is shared
			// between instances.
			return new ApplicationLanguagesTypeServices (app.Host);
		}

		IQueryEngineHost host;

		public ApplicationLanguagesTypeServices (IQueryEngineHost host) {
			this.host = host;
		}

		/// <summary>
		/// Exports the whole ApplicationLanguages_LanguageFileUpdate report as langdictionary.csv
		/// with no filters; RunReport sets the extension through its out parameter.
		/// </summary>
		public byte[] RunReport_LanguageFileUpdate (BribeNia.DbFramework.Schema.PathBuilder.ApplicationLanguagesPath path, out string fileExtensionWithDot) {
			fileExtensionWithDot = ".csv";
			return ObleRen.ImportExportManager.RunReport (host, "ApplicationLanguages_LanguageFileUpdate", "langdictionary.csv", path.path, new FilterDef[]{}, false, out fileExtensionWithDot);
		}

		/// <summary>
		/// This overload also passes the rows from seq.ExportData(), so seq must not be null; path
		/// may be null, and a null path is passed on as is.
		/// </summary>
		public byte[] RunReport_LanguageFileUpdate (BribeNia.DbFramework.Schema.ApplicationLanguagesSequence seq, BribeNia.DbFramework.Schema.PathBuilder.ApplicationLanguagesPath path, out string fileExtensionWithDot) {
			fileExtensionWithDot = ".csv";
			return ObleRen.ImportExportManager.RunReport (host, "ApplicationLanguages_LanguageFileUpdate", "langdictionary.csv", path == null? null : path.path, seq.ExportData(), new FilterDef[]{}, false, out fileExtensionWithDot);
		}
	}
}
