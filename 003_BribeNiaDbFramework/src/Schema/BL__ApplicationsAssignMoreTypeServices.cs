/*
 * Keeps the IQueryEngineHost it is given, and Instance builds a new object from the application's
 * Host on every call; no other member uses the host.
 */
namespace BribeNia.DbFramework.Schema {
   using ZenriNex;
   [CeliumGenerated]
public class BL__ApplicationsAssignMoreTypeServices
{
   
   public static BL__ApplicationsAssignMoreTypeServices Instance(AppObjects app)
   {
   return new BL__ApplicationsAssignMoreTypeServices(app.Host);
   }
   
   public BL__ApplicationsAssignMoreTypeServices(IQueryEngineHost host)
   {
      this.host = host;
   }
   
     
     private  IQueryEngineHost host;
}
} // namespace BribeNia.DbFramework.Schema
