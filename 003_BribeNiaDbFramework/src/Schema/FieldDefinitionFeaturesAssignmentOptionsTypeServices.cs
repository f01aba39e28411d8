/*
 * Holds a query-engine host for FieldDefinitionFeaturesAssignmentOptions services. Instance builds
 * a new object from app.Host on every call, and the constructor only stores the host.
 */
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Summary description for Service .
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class FieldDefinitionFeaturesAssignmentOptionsTypeServices 
	{
		ZenriNex.IQueryEngineHost host;
		public static FieldDefinitionFeaturesAssignmentOptionsTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFeaturesAssignmentOptionsTypeServices(app.Host);
		}
		public FieldDefinitionFeaturesAssignmentOptionsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
