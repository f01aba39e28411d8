/*
 * Keeps the query engine host for the JSON export type, built either directly or from an
 * application's host.
 */
using ZenriNex;
using static ZenriNex.QuerySource;


namespace BribeNia.DbFramework.Schema
{
   [CeliumGenerated()]
   public class BL__ApplicationsExportJSONToFileTypeServices
   {
      #region ChimeraTypeProvider events
      private IQueryEngineHost host;
      /// <summary>
      /// Builds a fresh object from app.Host on every call; nothing is cached.
      /// </summary>
      public static BL__ApplicationsExportJSONToFileTypeServices Instance(AppObjects app)
      {
         return new BL__ApplicationsExportJSONToFileTypeServices(app.Host);
      }
      public BL__ApplicationsExportJSONToFileTypeServices(IQueryEngineHost host)
      {
         this.host = host;
      }
      #endregion
   }
}
