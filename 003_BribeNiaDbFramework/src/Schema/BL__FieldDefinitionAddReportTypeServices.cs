/*
 * Holds a query engine host for field-definition report-type services; Instance builds one from an
 * AppObjects by passing on its Host.
 */
namespace BribeNia.DbFramework.Schema 
{
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BL__FieldDefinitionAddReportTypeServices
  {
    private ZenriNex.IQueryEngineHost host;

    public static BL__FieldDefinitionAddReportTypeServices Instance(AppObjects app)
    {
      return new BL__FieldDefinitionAddReportTypeServices(app.Host);
    }
    public BL__FieldDefinitionAddReportTypeServices(ZenriNex.IQueryEngineHost host)
    {
      this.host = host;
    }
  }
}
