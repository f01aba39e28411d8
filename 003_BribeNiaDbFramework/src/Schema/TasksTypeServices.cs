/*
 * Keeps the IQueryEngineHost given directly or taken from AppObjects.Host by Instance.
 * Tasks.Services creates a new one around app.Host on every call.
 */
using ZenriNex;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	public class TasksTypeServices
	{
		private IQueryEngineHost host;

		public static TasksTypeServices Instance(AppObjects app) 
		{
			return new TasksTypeServices(app.Host);
		}
	

		public TasksTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}


	}
}
