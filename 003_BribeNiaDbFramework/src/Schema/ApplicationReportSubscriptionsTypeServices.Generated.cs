/*
 * Stores the given query engine host; Instance builds a fresh one from the app's host each time it
 * is called.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
   [CeliumGenerated]
   public class ApplicationReportSubscriptionsTypeServices {
      IQueryEngineHost host;
      public static ApplicationReportSubscriptionsTypeServices Instance(AppObjects app) {
         return new ApplicationReportSubscriptionsTypeServices(app.Host);
      }
      public ApplicationReportSubscriptionsTypeServices(IQueryEngineHost host) {
         this.host = host;
      }
   }
}
