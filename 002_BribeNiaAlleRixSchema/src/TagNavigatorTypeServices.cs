/*
 * Holds the query-engine host for TagNavigator services; the constructor only stores the host, and
 * Instance builds a new object from an AppObjects host on every call.
 */
using BribeNia.AlleRix;
using BribeNia.AlleRix.Schema;
using static BribeNia.AlleRix.Schema.Interfaces;
using System.Xml.Serialization;
using ZenriNex;
using ISupportsSaxda = ZenriNex.ISupportsSaxda;
using Encoding = System.Text.Encoding;


namespace BribeNia.AlleRix.Schema{
	[CeliumGenerated]

	public class TagNavigatorTypeServices {
	private IQueryEngineHost host = null;
	public static TagNavigatorTypeServices Instance(AppObjects app){ return new TagNavigatorTypeServices(app.Host); }

	
	public TagNavigatorTypeServices(IQueryEngineHost host){
		this.host = host;
	}
	}//class

}//namespace
