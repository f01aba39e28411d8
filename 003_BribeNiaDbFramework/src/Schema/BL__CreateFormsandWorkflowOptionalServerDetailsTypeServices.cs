#region Using directives

#endregion
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Services class for the type, bound to the query engine host.
	/// </summary>
	
[CeliumGenerated]

	public class BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices
	{
		/// <summary>
		/// Host captured at construction; this class exposes no members beyond construction, so it
		/// only binds the type to that host.
		/// </summary>
		private IQueryEngineHost host;

		/// <summary>
		/// Factory that builds a fresh services object from the application's host on every call;
		/// no instance is cached.
		/// </summary>
		static public BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices Instance(AppObjects app)
		{
			return new BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices(app.Host);
		}

		public BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
