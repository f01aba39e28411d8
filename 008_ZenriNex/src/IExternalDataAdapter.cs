/*
 * Import and export adapter. GetSettings reports through out parameters which operations the
 * adapter supports, along with the main and filterable complex types. NewSession and NewUISession
 * open a session for an output file and an ImportExportType.
 */
using ZenriNex;

namespace ZenriNex
{
	public interface IExternalDataAdapter
	{	
		string[] OutputFiles	{ get; }
		bool DownloadAll		{ get; }
		void GetSettings(out bool supportsImport, out bool supportsExport, 
			out bool supportsMerge, out bool supportsReport, 
			out bool importExportConfigSame, out bool deepImportExport, out bool editInput,
			out bool supportsSync,
			out Schema.ComplexType ctype, out Schema.ComplexType[] filterableTypes);

		string ReportTitle		{ get; }
		IExternalDataAdapterSession NewSession(string outputFile, ZenriNex.ImportExportType type);		
		IExternalDataAdapterUISession NewUISession(string outputFile, ZenriNex.ImportExportType type);

		bool PerformsOwnQuery	{ get;}
		bool IsQuickReport		{ get;}
	}
}
