/*
 * Holds a query-engine host for RemindMeLater type services; Instance builds a new one from the
 * application's host on every call, and the class defines no other members.
 */
#pragma warning disable 1591 // Do not report missing XML comments

using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[global::ZenriNex.CeliumGeneratedAttribute()]
	public class BL__ApplicationsRemindMeLaterTypeServices {
		private IQueryEngineHost host;

		public static BL__ApplicationsRemindMeLaterTypeServices Instance(AppObjects app)
		{
			return new BL__ApplicationsRemindMeLaterTypeServices(app.Host);
		}

		public BL__ApplicationsRemindMeLaterTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
#pragma warning restore 1591 // Do not report missing XML comments
