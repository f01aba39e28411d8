/*
 * Holds the query engine host, taken from the application objects or passed in directly; Instance
 * builds a new holder on every call.
 */
namespace BribeNia.DbFramework.Schema
{
	using Radeo.Utilities;
	using ZenriNex;
	using System.Xml.Serialization;
	

	[CeliumGenerated]
	public class ApplicationChangeLogTypeServices {
		private ZenriNex.IQueryEngineHost	host;
		
		
		public static ApplicationChangeLogTypeServices Instance(AppObjects app) {
			return new ApplicationChangeLogTypeServices(app.Host);
		}
		
		public ApplicationChangeLogTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
		
	}
	
	
}
