/*
 * Keeps the query engine host from an application object. Instance builds a new object on every
 * call instead of caching one.
 */
using System;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;


namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	///    Type services for _Reminders
	/// </summary>
	
	[ZenriNex.CeliumGeneratedAttribute()]
	public class _RemindersTypeServices
	{
		private IQueryEngineHost			host;

		public static _RemindersTypeServices Instance(AppObjects app)
		{
			return new _RemindersTypeServices(app.Host);
		}
		
		public _RemindersTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
