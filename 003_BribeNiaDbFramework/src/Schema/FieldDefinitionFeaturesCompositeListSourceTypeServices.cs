/*
 * Gives access to type-level services for one schema element. Instance builds a new object from
 * the application's host on every call, and the constructor only stores that host.
 */
using Radeo.Utilities;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Summary description for FieldDefinitionFeaturesCompositeListSourceTypeServices
	/// </summary>
	[CeliumGeneratedAttribute]
	public class FieldDefinitionFeaturesCompositeListSourceTypeServices
	{
		IQueryEngineHost host;
			
		
		public static FieldDefinitionFeaturesCompositeListSourceTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFeaturesCompositeListSourceTypeServices(app.Host);
		}
		public FieldDefinitionFeaturesCompositeListSourceTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
