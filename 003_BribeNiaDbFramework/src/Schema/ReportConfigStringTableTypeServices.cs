namespace BribeNia.DbFramework.Schema
{
    using System;
    using ZenriNex;
    using System.Security.Cryptography;

    /// <summary>Type services for ReportConfigStringTable</summary>
    [ZenriNex.CeliumGenerated()]
    public class ReportConfigStringTableTypeServices
    {
        /// <summary>
        /// Provides an instance of ReportConfigStringTableTypeServices.
        /// </summary>
        /// <param name="app">Application that provides the query engine</param>
        /// <returns>Type services to run queries against</returns>
        public static ReportConfigStringTableTypeServices Instance(BribeNia.DbFramework.AppObjects app)
        {
            // Each call creates a new services object bound to the application's query host;
            // nothing is cached.
            return new ReportConfigStringTableTypeServices(app.Host);
        }
        private IQueryEngineHost host;
        public ReportConfigStringTableTypeServices(IQueryEngineHost host)
        {
            // The host is stored for queries; this class exposes no other members.
            this.host = host;
        }
    }

}
