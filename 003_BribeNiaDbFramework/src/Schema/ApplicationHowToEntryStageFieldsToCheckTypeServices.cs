/*
 * Type-services holder that only stores an IQueryEngineHost; the static Instance method builds a
 * new object on each call from the Host of the given AppObjects.
 */
using ZenriNex;
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;
using ObleRen; 

namespace BribeNia.DbFramework.Schema
{
    // TYPE SERVICES
	[CeliumGenerated]
	public class ApplicationHowToEntryStageFieldsToCheckTypeServices
	{
		private IQueryEngineHost host;
    
        public static ApplicationHowToEntryStageFieldsToCheckTypeServices Instance(AppObjects app)
        {
            return new ApplicationHowToEntryStageFieldsToCheckTypeServices(app.Host);
        }

        public ApplicationHowToEntryStageFieldsToCheckTypeServices (IQueryEngineHost host)
        {
			this.host = host;
		}
	
	}
}
