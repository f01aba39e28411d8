/*
 * Keeps the query engine host for ApplicationNotifications type services; Instance builds a new
 * object from the app's Host on every call.
 */
using System.Xml.Serialization;

using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	public class ApplicationNotificationsTypeServices
	{
		IQueryEngineHost host;
		public static ApplicationNotificationsTypeServices Instance(AppObjects app)
		{
			return new ApplicationNotificationsTypeServices(app.Host);
		}
		
		public ApplicationNotificationsTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}	
}
