/*
 * Keeps the query engine host passed in; Instance builds a new object from the app's Host on every
 * call, so nothing is shared between calls.
 */
#pragma warning disable 1591
using Radeo.Utilities;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema {
    [CeliumGeneratedAttribute()]
    public class StandingDataUserGroupUserListTypeServices{
		private IQueryEngineHost host;
		public static StandingDataUserGroupUserListTypeServices Instance(AppObjects app){return new StandingDataUserGroupUserListTypeServices(app.Host);}
        public StandingDataUserGroupUserListTypeServices(ZenriNex.IQueryEngineHost host){this.host=host;}
	}
}
