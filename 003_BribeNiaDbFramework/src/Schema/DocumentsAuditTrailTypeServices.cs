using Radeo.Utilities;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{	
	/// <summary>
	/// DocumentsAuditTrailTypeServices provides services to be conducted on specific instances of DocumentsAuditTrail objects, or on the type itself.  
	/// </summary>
	[CeliumGenerated]
	public class DocumentsAuditTrailTypeServices
	{
		/// <summary>
		/// Each call builds a new services object over app.Host; nothing is cached.
		/// </summary>
		public static DocumentsAuditTrailTypeServices Instance(AppObjects app)
		{
			return new DocumentsAuditTrailTypeServices(app.Host);	
		}
		IQueryEngineHost host;
		/// <summary>
		/// Constructor for DocumentsAuditTrailTypeServices;
		/// </summary>
		public DocumentsAuditTrailTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
