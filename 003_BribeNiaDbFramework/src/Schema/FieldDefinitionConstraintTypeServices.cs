/*
 * Carries the IQueryEngineHost for FieldDefinitionConstraint services. Instance builds a new
 * object from the application's Host on every call, so instances share nothing.
 */
namespace BribeNia.DbFramework.Schema
{
	using System.Data.SqlClient;
	using System.Xml.Serialization;

	using Radeo.Utilities;
	using ZenriNex;
	using static ZenriNex.QuerySource;


	[CeliumGenerated]
	public class FieldDefinitionConstraintTypeServices
	{
		IQueryEngineHost host;

		public static FieldDefinitionConstraintTypeServices Instance( AppObjects app )
		{
			return new FieldDefinitionConstraintTypeServices( app.Host );
		}
		
		public FieldDefinitionConstraintTypeServices( IQueryEngineHost host )
		{
			this.host = host;
		}
	}
}
