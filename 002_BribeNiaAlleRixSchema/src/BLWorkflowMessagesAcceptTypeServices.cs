/*
 * Holds a query engine host for BLWorkflowMessagesAccept. Instance builds a new object from the
 * app's host on every call, with no shared instance.
 */
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{	
	[CeliumGenerated]
	public  class BLWorkflowMessagesAcceptTypeServices
	{		
		public  static BLWorkflowMessagesAcceptTypeServices Instance(AppObjects app )
		{
			return new BLWorkflowMessagesAcceptTypeServices(app.Host);
		}

        private ZenriNex.IQueryEngineHost host = null;

        public BLWorkflowMessagesAcceptTypeServices(ZenriNex.IQueryEngineHost host)
	    {
			this.host = host;
	    }		
	}
}
