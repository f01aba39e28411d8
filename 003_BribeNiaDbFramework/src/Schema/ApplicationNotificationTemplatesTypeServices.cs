/*
 * Wraps a query engine host, taken either from an AppObjects instance's Host or passed straight to
 * the constructor, and keeps it in a private field.
 */
namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGenerated]
	public class ApplicationNotificationTemplatesTypeServices
	{
		public static ApplicationNotificationTemplatesTypeServices Instance(AppObjects app)
		{
			return new ApplicationNotificationTemplatesTypeServices(app.Host);
		}
		
		public ApplicationNotificationTemplatesTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
		
		private ZenriNex.IQueryEngineHost host;
	}
}
