using System.Collections.Generic;

namespace ZenriNex
{
	public interface IExternalDataAdapterSession
	{
		object Config { get; set;} // On an External Data Adapter, this is the property that defines what connection to load/save

		/// <summary>
		/// The filters map is keyed by complex type, so each type carries its own filter list;
		/// callers hand datasource and xpath back unchanged through SetConfigSettings.
		/// </summary>
		void GetConfigSettings(out string datasource, out string xpath, out ICalcQuerySource translator, out bool merge, out Dictionary<Schema.ComplexType, List<FilterDef>> filters);
		
		void SetConfigSettings(string datasource, string xpath); // Places back the settings from GetConfigSettings

		XmlSequence ExecuteImport();
		
		byte[] ExecuteExport(IDataSourceSequence data, out string filename);
		/// <summary>
		/// With inline reports, the returned filename is meant for the caller to name the bytes;
		/// the four-argument overload adds a forceXml flag.
		/// </summary>
		byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline);

		byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml);

		void ExecuteSync();
	}
}
