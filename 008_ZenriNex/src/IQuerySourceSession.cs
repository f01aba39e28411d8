using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Provides an instance of an engine, with a start/stop interface for resetting the QuerySource
	/// </summary>
	public interface IQuerySourceSession : ISchemaSource
	{
		/// <summary>
		/// Returns a query source instance that represents a particular context,
		/// generally data isolation, and driver communication timeout or negotiation
		/// </summary>
		/// <returns></returns>
		QuerySource StartSession();

        /// <summary>
        /// Gets the size of the database currently managed by this session
        /// </summary>
        /// <returns>Databse size in megabytes</returns>
        long GetDatabaseSize();

        /// <summary>
        /// Gets the features of this database
        /// </summary>
        DatabaseFeatures Features { get;}
	}
}
