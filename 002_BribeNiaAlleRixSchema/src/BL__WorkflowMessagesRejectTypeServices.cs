/*
 * Stores the query engine host passed to it; Instance creates a fresh object from the app's host
 * each time.
 */
using System.Xml.XPath;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	public class BL__WorkflowMessagesRejectTypeServices
	{
		IQueryEngineHost host;

		public static BL__WorkflowMessagesRejectTypeServices Instance(AppObjects app)
		{
			return new BL__WorkflowMessagesRejectTypeServices(app.Host);
		}

		public BL__WorkflowMessagesRejectTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
}
