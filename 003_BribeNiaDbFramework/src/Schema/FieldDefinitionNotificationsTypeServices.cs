/*
 * Keeps a query engine host for FieldDefinitionNotifications. Instance creates a new object from
 * the app's host on every call, with no caching.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using Radeo.Utilities;
	using ZenriNex;
	


	#region Type Services
	[CeliumGenerated]
	public class FieldDefinitionNotificationsTypeServices
	{
		private IQueryEngineHost host;
		
		public static FieldDefinitionNotificationsTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionNotificationsTypeServices(app.Host);
		}
		public FieldDefinitionNotificationsTypeServices( IQueryEngineHost host )
		{
			this.host = host;
		}
    }
	

	#endregion
	
}
