#region Using directives

#endregion
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Services class for the type, bound to the query engine host.
	/// </summary>
	
[CeliumGenerated]

	public class BL__CreateFormsandWorkflowTypeServices
	{
		/// <summary>
		/// Host kept for the services object; it has no other members.
		/// </summary>
		private IQueryEngineHost host;

		/// <summary>
		/// Returns a new services instance bound to the application's host on each call.
		/// </summary>
		static public BL__CreateFormsandWorkflowTypeServices Instance(AppObjects app)
		{
			return new BL__CreateFormsandWorkflowTypeServices(app.Host);
		}

		public BL__CreateFormsandWorkflowTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
