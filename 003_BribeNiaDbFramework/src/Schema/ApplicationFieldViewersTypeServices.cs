/*
 * Holds a query engine host for ApplicationFieldViewers type services; Instance builds a new
 * object from the application's host on every call rather than reusing one.
 */
namespace BribeNia.DbFramework.Schema
{
	#region Using Directives
	using System.Data.OleDb;
	using Radeo.Utilities;
	using ZenriNex;
	#endregion

	#region ApplicationFieldViewersTypeServices_Saxda
	/// <summary>
	///	TypeServices for ApplicationFieldViewers type .
	/// </summary>
	[ZenriNex.CeliumGenerated]
	public class ApplicationFieldViewersTypeServices
	{
		private IQueryEngineHost host;
		public static ApplicationFieldViewersTypeServices Instance(AppObjects app)
		{
			return new ApplicationFieldViewersTypeServices(app.Host);
		}

		public ApplicationFieldViewersTypeServices (IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	#endregion // ApplicationFieldViewersTypeServices_Saxda
}
