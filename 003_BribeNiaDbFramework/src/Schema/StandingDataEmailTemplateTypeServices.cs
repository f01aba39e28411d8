using ZenriNex;
using System.Xml.Schema;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	[CeliumGeneratedAttribute]
	public class StandingDataEmailTemplateTypeServices {
		// sneak in a static function here to make it easier to get the services
		public static StandingDataEmailTemplateTypeServices Instance(AppObjects app) {
			return new StandingDataEmailTemplateTypeServices(app.Host);
		}
		IQueryEngineHost host;
		public StandingDataEmailTemplateTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	}
}
