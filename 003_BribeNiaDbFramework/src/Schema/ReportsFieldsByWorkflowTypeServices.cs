using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Provides services for the "ReportsFieldsByWorkflow" type.
	/// </summary>

	[CeliumGenerated]
	public class ReportsFieldsByWorkflowTypeServices
	{
		private IQueryEngineHost host;

		// get a new instance of ReportsFieldsByWorkflowTypeServices
		public static ReportsFieldsByWorkflowTypeServices Instance(AppObjects app) {
			// Builds a new services object on every call over the host from app; no instance is
			// cached.
			return new ReportsFieldsByWorkflowTypeServices(app.Host);
		}
		public ReportsFieldsByWorkflowTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	}
}
