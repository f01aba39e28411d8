namespace ZenriNex
{
	/// <summary>
	/// Defines a prescribed way for a data source to provide data (data == nodes/scalars)
	/// </summary>
	public interface ISupportsSaxda
	{
		/// <summary>
		/// Data goes out and comes back in as an IDataSource.
		/// </summary>
		IDataSource ExportData();
		void ImportData(IDataSource data);
	}
}
