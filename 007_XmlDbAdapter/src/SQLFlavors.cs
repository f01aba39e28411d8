using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Radeo.Utilities;
using ZenriNex;
using Message = Radeo.XamlRuntimeLibrary.Message;

namespace XmlDbAdapter
{
	/// <summary>
	/// Available SQL back-end kinds.
	/// </summary>
	public enum SQLFlavors
	{
		SQLCE,
		SQLServer,
	}
}
