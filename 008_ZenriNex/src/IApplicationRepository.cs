/*
 * Repository that is initialized with a query engine host and a user type schema URI, and exposes
 * both as properties.
 */
using Radeo.Utilities;

namespace ZenriNex
{
	/// <summary>
	/// Summary description for IApplicationRepository.
	/// </summary>
	public interface IApplicationRepository
	{
		void InitializeRepository(ZenriNex.IQueryEngineHost host, string userTypeSchemaURI);
		
		IQueryEngineHost		Host				{ get; }
		string					UserTypeSchemaURI	{ get; }
	}
}
