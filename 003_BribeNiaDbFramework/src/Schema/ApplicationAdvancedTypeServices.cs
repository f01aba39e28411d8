/*
 * Keeps a query engine host for ApplicationAdvanced services; Instance builds a new object from
 * the app's host on every call instead of reusing one.
 */
using System.Xml.Serialization;

using Radeo;
using ZenriNex;
										
using ObleRen;

namespace BribeNia.DbFramework.Schema {
	[CeliumGeneratedAttribute]
	public class ApplicationAdvancedTypeServices {
		IQueryEngineHost host;
	
		public static ApplicationAdvancedTypeServices Instance (AppObjects app){
			return new ApplicationAdvancedTypeServices (app.Host);
		}

		//parameterized constructor for instantiating with an existing host
		public ApplicationAdvancedTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	}
}
