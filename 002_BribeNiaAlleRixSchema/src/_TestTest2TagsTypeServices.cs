/*
 * Holds an IQueryEngineHost; Instance builds one from an AppObjects' Host, and the constructor
 * stores it.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	public class _TestTest2TagsTypeServices
	{
		public static _TestTest2TagsTypeServices Instance(AppObjects app)
		{
			return new _TestTest2TagsTypeServices(app.Host);
		}
		private ZenriNex.IQueryEngineHost host = null;

		public _TestTest2TagsTypeServices(IQueryEngineHost host) : base()
		{
			this.host = host;
		}
	}
}
