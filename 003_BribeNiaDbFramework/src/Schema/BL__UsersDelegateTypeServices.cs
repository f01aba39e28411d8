/*
 * Wraps an IQueryEngineHost for the delegate type: Instance takes the host from an AppObjects, and
 * the constructor just keeps it in a private field.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using ZenriNex;
	
	[ZenriNex.CeliumGenerated()]
	public class BL__UsersDelegateTypeServices 
	{
		private ZenriNex.IQueryEngineHost host;

		public static BL__UsersDelegateTypeServices Instance(AppObjects app)
        {
			return new BL__UsersDelegateTypeServices(app.Host);
        }
	
		public BL__UsersDelegateTypeServices (ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
#pragma warning restore 1591
