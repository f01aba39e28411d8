/*
 * Holds the query engine host taken from an application; Instance builds a new object from
 * app.Host on each call, and no other member uses the host.
 */
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class FieldDefinitionFeaturesLinkFieldsTypeServices
	{
		public static FieldDefinitionFeaturesLinkFieldsTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFeaturesLinkFieldsTypeServices(app.Host);
		}
		public FieldDefinitionFeaturesLinkFieldsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;


		}
		
		private ZenriNex.IQueryEngineHost host;
		
	}


}
