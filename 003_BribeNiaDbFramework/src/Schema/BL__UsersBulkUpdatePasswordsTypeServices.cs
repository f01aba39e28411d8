/*
 * Wraps an IQueryEngineHost for the bulk password update type: Instance takes the host from an
 * AppObjects, and the constructor just keeps it in a private field; no other members are declared.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using ZenriNex;
	
	[ZenriNex.CeliumGenerated()]
	public class BL__UsersBulkUpdatePasswordsTypeServices 
	{
		private ZenriNex.IQueryEngineHost host;

		public static BL__UsersBulkUpdatePasswordsTypeServices Instance(AppObjects app)
        {
			return new BL__UsersBulkUpdatePasswordsTypeServices(app.Host);
        }
	
		public BL__UsersBulkUpdatePasswordsTypeServices (ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
#pragma warning restore 1591
