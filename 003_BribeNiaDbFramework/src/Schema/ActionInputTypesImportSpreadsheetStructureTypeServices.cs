/*
 * Keeps the query engine host of an application; the static Instance builds a new object on every
 * call instead of reusing one.
 */
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
    [CeliumGenerated]
	public class ActionInputTypesImportSpreadsheetStructureTypeServices {

		IQueryEngineHost host;

		public static ActionInputTypesImportSpreadsheetStructureTypeServices Instance(AppObjects app) 
		{
			return new ActionInputTypesImportSpreadsheetStructureTypeServices(app.Host);
		}

		public ActionInputTypesImportSpreadsheetStructureTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}

}
