/*
 * Keeps the query engine host it is given; Instance builds a new object from the app's host on
 * every call.
 */
using System.Xml.XPath;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	public class BL__WorkflowMessagesCancelTypeServices
	{
		IQueryEngineHost host;

		public static BL__WorkflowMessagesCancelTypeServices Instance(AppObjects app)
		{
			return new BL__WorkflowMessagesCancelTypeServices(app.Host);
		}

		public BL__WorkflowMessagesCancelTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
}
