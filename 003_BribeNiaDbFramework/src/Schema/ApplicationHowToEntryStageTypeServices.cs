/*
 * Holds a query-engine host for ApplicationHowToEntryStage services; Instance builds a new object
 * from an AppObjects host on every call.
 */
using ZenriNex;
namespace BribeNia.DbFramework.Schema{
[CeliumGeneratedAttribute()]
public class ApplicationHowToEntryStageTypeServices {
 
    private IQueryEngineHost host;
	public  static ApplicationHowToEntryStageTypeServices Instance(AppObjects app) {
	   	return new ApplicationHowToEntryStageTypeServices(app.Host);
	}

	public  ApplicationHowToEntryStageTypeServices(IQueryEngineHost host) {
		this.host = host;
	}
    
}
}
