/*
 * Holds the query engine host taken from an application object; Instance builds a new holder on
 * every call.
 */
using ZenriNex;


namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class DocumentsVersionTypeServices
	{
		IQueryEngineHost host;
		public static DocumentsVersionTypeServices Instance(AppObjects app)
		{
			return new DocumentsVersionTypeServices(app.Host);
		}
		
		public DocumentsVersionTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
