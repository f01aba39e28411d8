/*
 * Runs a host-resolved default-database import action for callers, passing the input as exported
 * data. Instances come from an application's host or a supplied host, which each call then uses.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	///<summary>
	/// ApplicationServerTypeServices
	///</summary>
	[CeliumGenerated()]
	public class ApplicationServerTypeServices
	{
		IQueryEngineHost host;

		/// <summary>Creates an instance for the host of the supplied application.</summary>		
		public static ApplicationServerTypeServices Instance(AppObjects app)
		{
			return new ApplicationServerTypeServices(app.Host);
		}

		/// <summary>Constructor</summary>		
		public ApplicationServerTypeServices(IQueryEngineHost host)
		{
			this.host=host;
		}

		
		/// <summary><nolocalize>Imports default database</nolocalize></summary>
		public void ImportDefaultDatabase(ActionInputTypesSetDefaultData input, bool async)
		{
			// The action is resolved by name on every call; the cast throws if the resolved object
			// is not an IAction.
			IAction action=(IAction)host.Resolve("Code_DbfSupportMod.SelectedMethods.ImportDefaultDatabase");
			// A null input sends null data instead of calling ExportData; the async flag is passed
			// through as the last argument.
			host.ExecuteAction(null, action, null, null, input==null?null:input.ExportData(), null, false, async);
		}
	}
}
