/*
 * Keeps one query engine host per instance; no other state or behavior is defined here.
 */
namespace BribeNia.DbFramework.Schema
{
	using System.Data.SqlClient;
	using ZenriNex;
	using Radeo.Utilities;

	[CeliumGeneratedAttribute()]
	public class ActionInputTypesSampleFormTypeServices
	{
		/// <summary>
		/// Returns a fresh object on each call from the app's host; nothing is cached.
		/// </summary>
		public static ActionInputTypesSampleFormTypeServices Instance(AppObjects app)
		{
			return new ActionInputTypesSampleFormTypeServices(app.Host);
		}

		private IQueryEngineHost host;

		public ActionInputTypesSampleFormTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
