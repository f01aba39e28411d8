/*
 * Lists the SQL dialects the adapter can target: SQL CE and SQL Server.
 */
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Radeo.Utilities;
using ZenriNex;

namespace XmlDbAdapter
{
	public enum SQLFlavors
	{
		SQLCE,
		SQLServer,
	}
}
