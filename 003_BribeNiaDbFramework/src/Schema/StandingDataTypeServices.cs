/*
 * Holds a query engine host for StandingData type services; Instance builds a new object from the
 * app's host on every call.
 */
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;
using ObleRen;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class StandingDataTypeServices
	{
		public StandingDataTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

		public static StandingDataTypeServices Instance(AppObjects app)
		{
			return new StandingDataTypeServices(app.Host);
		}

		private IQueryEngineHost host;
	}
}
