/*
 * Holds the IQueryEngineHost, taken either from an AppObjects instance or passed in directly, in a
 * private field; the class adds no operations of its own.
 */
using ZenriNex;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	public class CustomViewDataTypeServices
	{
		private IQueryEngineHost host;

		public static CustomViewDataTypeServices Instance(AppObjects app) 
		{
			return new CustomViewDataTypeServices(app.Host);
		}
	

		public CustomViewDataTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}


	}
}
