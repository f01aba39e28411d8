/*
 * Gives access to a query-engine host for the DBF_ReportHistory type; Instance builds a new
 * services object from the application's host on every call rather than reusing one.
 */
namespace BribeNia.AlleRix.Schema {
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using static ZenriNex.Schema;
    [CeliumGenerated()]
    public class DBF_ReportHistoryTypeServices {
        
        /// <summary>
        ///Returns an instance of the services class for the 'DBF_ReportHistory' data-type.
        ///</summary>
        public static DBF_ReportHistoryTypeServices Instance(AppObjects app) {
            return new DBF_ReportHistoryTypeServices(app.Host);
        }
        
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private IQueryEngineHost host = null;
        
        public DBF_ReportHistoryTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
