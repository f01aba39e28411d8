/*
 * Keeps a query engine host for ImportXML type services; Instance creates one from an AppObjects's
 * Host, and BL__ImportXML.Services builds one per call.
 */
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema 
{
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BL__ImportXMLTypeServices
  {
    private ZenriNex.IQueryEngineHost host;

    
    public static BL__ImportXMLTypeServices Instance(AppObjects app)
    {
      return new BL__ImportXMLTypeServices(app.Host);
    }
    
    public BL__ImportXMLTypeServices(ZenriNex.IQueryEngineHost host)
    {
      this.host = host;
    }
  }
}
