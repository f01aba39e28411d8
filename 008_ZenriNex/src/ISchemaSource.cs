using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Provides a schema instance back for data sources that can run heirarcical queries
	/// </summary>
	public interface ISchemaSource
	{
		/// <summary>
		/// rootType names the type within the schema that the result starts from.
		/// </summary>
		void GetQueryResultSchema(out Schema schema, out string rootType);
	}
}
