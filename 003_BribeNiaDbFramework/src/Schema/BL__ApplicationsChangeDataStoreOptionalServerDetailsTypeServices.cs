/*
 * Holds the query engine host for BL__ApplicationsChangeDataStoreOptionalServerDetails; Instance
 * builds a fresh object from the application's Host on each call, so instances share no state.
 */
namespace BribeNia.DbFramework.Schema {
  using System.Windows.Forms;
  using ZenriNex;
  using Radeo;
  using static BribeNia.DbFramework.Schema.Interfaces;
  
  [CeliumGenerated]
  public class BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices {
    private IQueryEngineHost host;

    public static BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices Instance(AppObjects app) {      
      return (new BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices(app.Host));
    }

    public BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices(IQueryEngineHost host) {
      this.host = host;
    }
  }
}
