/*
 * Wraps the query engine host of an application object. Instance builds a new services object on
 * every call, and the host is held in a private field.
 */
#pragma warning disable 168
#pragma warning disable 219
using System;

using System.Data.OleDb;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// ApplicationActionsPrepareScript Type Services
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplicationActionsPrepareScriptTypeServices
	{
		private ZenriNex.IQueryEngineHost host;

		public static ApplicationActionsPrepareScriptTypeServices Instance(AppObjects app)
		{
			return new ApplicationActionsPrepareScriptTypeServices(app.Host);
		}

		public ApplicationActionsPrepareScriptTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}


	}
}
