/*
 * Holds a query host for the RestrictToRoles type. Instance builds a new object from the app's
 * host on every call.
 */
namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using ZenriNex;

	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesRestrictToRolesTypeServices
	{
		private IQueryEngineHost host;
		public static FieldDefinitionWorkflowsStagesRestrictToRolesTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionWorkflowsStagesRestrictToRolesTypeServices(app.Host);
		}

		public FieldDefinitionWorkflowsStagesRestrictToRolesTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}

}
