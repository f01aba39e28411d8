namespace BribeNia.DbFramework.Schema
{
	using System.Data.SqlClient;
	using ZenriNex;
	using Radeo.Utilities;
}
