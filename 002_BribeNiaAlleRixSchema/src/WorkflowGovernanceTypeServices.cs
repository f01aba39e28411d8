/*
 * Holds a query-engine host for WorkflowGovernance services; Instance builds a new object from the
 * app's host on every call, and the class defines no operations of its own.
 */
using System.Xml.Serialization;
using ZenriNex;
using BribeNia.AlleRix;
using BribeNia.AlleRix.Schema;

//////////////////////////////////////
//
// Schema.WorkflowGovernanceTypeServices
//
//////////////////////////////////////

namespace BribeNia.AlleRix.Schema {
	[CeliumGenerated]
	public class WorkflowGovernanceTypeServices  {
		public static WorkflowGovernanceTypeServices  Instance(AppObjects app) {
			return new WorkflowGovernanceTypeServices (app.Host);
		}
		private IQueryEngineHost host = null;
		public WorkflowGovernanceTypeServices  (IQueryEngineHost host) {
			this.host = host;
		}
	}
}
