/*
 * Wraps a query-engine host for factory-style creation: the static Instance method takes the Host
 * of an AppObjects and passes it to the constructor, which keeps it in the private host field.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
	// Type Services Class for Object creation by proper factory methods
	[CeliumGenerated]
	public class BLUsersUpdatePasswordTypeServices
	{
		public static BLUsersUpdatePasswordTypeServices Instance(AppObjects app)
		{
			return new BLUsersUpdatePasswordTypeServices(app.Host);
		}

		IQueryEngineHost host = null;
		public BLUsersUpdatePasswordTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
