/*
 * Keeps the query engine host it was given; Instance makes a new object from the app's host on
 * every call.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
   [CeliumGenerated]
   public class ApplicationReportSubscriptionsArchiveTypeServices {
      IQueryEngineHost host;
      public static ApplicationReportSubscriptionsArchiveTypeServices Instance(AppObjects app) {
         return new ApplicationReportSubscriptionsArchiveTypeServices(app.Host);
      }
      public ApplicationReportSubscriptionsArchiveTypeServices(IQueryEngineHost host) {
         this.host = host;
      }
   }
}
