/*
 * Exposes a selected code-module method as an external data adapter that only exports. GetSettings
 * reports export as its single capability, with Input as the record type. NewSession creates an
 * ExporterSession over Owner and this method, while an interactive setup session is always
 * refused. The method name serves as both the output file name and the report title.
 */
using System;

using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
	/// <summary>
	/// A code module method used as an exporter: it is handed the first exported record and the
	/// file location to write, and the file's bytes are the export.
	/// </summary>
	[Serializable]
	public class SelectedMethodExporter : SelectedMethodAction, IExternalDataAdapter
	{
		public string DataSource;
		public string XPath = "/";

		public SelectedMethodExporter()
		{
			// The base action is marked as an exporter whenever an instance is made.
			Type = SelectedMethod.MethodType.Exporter;
		}

		public string[] OutputFiles
		{
			// The single output file name is the method name.
			get { return new string[] { MethodName }; }
		}

		public bool DownloadAll
		{
			get { return false; }
		}

		public void GetSettings(out bool supportsImport, out bool supportsExport, out bool supportsMerge, out bool supportsReport, out bool importExportConfigSame, out bool deepImportExport, out bool editInput, out bool supportsSync, out ComplexType ctype, out ComplexType[] filterableTypes)
		{
			supportsImport = false;
			supportsExport = true;
			supportsMerge = false;
			supportsReport = false;
			importExportConfigSame = true;
			deepImportExport = false;
			editInput = false;
			supportsSync = false;
			// Input and export share one configuration, and the exported record type is the
			// method's Input type; no types are offered for filtering.
			ctype = Input;
			filterableTypes = null;
		}

		public string ReportTitle
		{
			get { return MethodName; }
		}

		public IExternalDataAdapterSession NewSession(string outputFile, ImportExportType type)
		{
			// The output file and transfer type are not used; the session gets only the owner and
			// this method.
			return new ExporterSession(Owner, this);
		}

		public IExternalDataAdapterUISession NewUISession(string outputFile, ImportExportType type)
		{
			// There is no interactive configuration, so this always throws.
			throw new NotSupportedException("The exporter " + MethodName + " has no interactive configuration");
		}

		public bool PerformsOwnQuery
		{
			get { return false; }
		}

		public bool IsQuickReport
		{
			get { return false; }
		}
	}
}
