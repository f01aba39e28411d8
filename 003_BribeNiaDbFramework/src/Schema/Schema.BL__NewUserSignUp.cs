/*
 * Holds a query engine host for BL__NewUserSignUp; Instance builds a fresh services object from
 * the application's host on every call, and nothing else is defined.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
    using System.Xml.Serialization;
	
    /// <generated/>
	[CeliumGenerated]
	public class BL__NewUserSignUpTypeServices {
		
		IQueryEngineHost host;
		
		/// <generated/>
		public static BL__NewUserSignUpTypeServices Instance(AppObjects app) {
			return new BL__NewUserSignUpTypeServices(app.Host);
		}

		public BL__NewUserSignUpTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}
}
#pragma warning restore 1591
