/*
 * Keeps the query engine host for the data-store mapping type, built either directly or from an
 * application's host.
 */
using ZenriNex;
using static ZenriNex.QuerySource;


namespace BribeNia.DbFramework.Schema
{
   [CeliumGenerated()]
   public class BL__ApplicationsChangeDataStoreTypeServices
   {
      #region ChimeraTypeProvider events
      private IQueryEngineHost host;
      /// <summary>
      /// Builds a fresh object from app.Host on every call; nothing is cached.
      /// </summary>
      public static BL__ApplicationsChangeDataStoreTypeServices Instance(AppObjects app)
      {
         return new BL__ApplicationsChangeDataStoreTypeServices(app.Host);
      }
      public BL__ApplicationsChangeDataStoreTypeServices(IQueryEngineHost host)
      {
         this.host = host;
      }
      #endregion
   }
}
