/*
 * Holds an IQueryEngineHost for FieldDefinitionWorkflowsStagesFieldsToSet type services; Instance
 * builds a new object from the app's Host on every call.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema

{
	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesFieldsToSetTypeServices
	{
		private IQueryEngineHost host;

		public FieldDefinitionWorkflowsStagesFieldsToSetTypeServices (IQueryEngineHost host)
		{
			this.host = host;
		}

		public static FieldDefinitionWorkflowsStagesFieldsToSetTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionWorkflowsStagesFieldsToSetTypeServices(app.Host);
		}
	}

}
