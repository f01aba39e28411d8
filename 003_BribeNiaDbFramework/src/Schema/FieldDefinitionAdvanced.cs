/*
 * Keeps a query engine host; Instance builds a new object from the application's Host on each
 * call, and no member shown here reads that stored host.
 */
using ZenriNex;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class FieldDefinitionAdvancedTypeServices
	{
		private IQueryEngineHost host;
		public static FieldDefinitionAdvancedTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionAdvancedTypeServices(app.Host);
		}
		public FieldDefinitionAdvancedTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
}
