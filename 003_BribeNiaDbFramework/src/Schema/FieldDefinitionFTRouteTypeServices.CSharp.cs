/*
 * Holds the query host for route records. Instance builds a new service object on each call, using
 * the application's host.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class FieldDefinitionFTRouteTypeServices
	{
		private IQueryEngineHost host;
		public static FieldDefinitionFTRouteTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFTRouteTypeServices(app.Host);
		}
		public FieldDefinitionFTRouteTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
