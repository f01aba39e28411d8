/*
 * Keeps a query engine host, taken either from AppObjects.Host through Instance, which builds a
 * new object on every call, or from the constructor argument.
 */
namespace BribeNia.DbFramework.Schema {
using ZenriNex;

// TYPE SERVICES CLASSES
[CeliumGenerated]
public class BL__UsersResetPasswordTypeServices
{
   private IQueryEngineHost host;

   // public static methods
   public static BL__UsersResetPasswordTypeServices Instance(AppObjects app)
   {
      return new BL__UsersResetPasswordTypeServices(app.Host);
   }

   // implementation
   public BL__UsersResetPasswordTypeServices(IQueryEngineHost host)
   {
      this.host = host;
   }

}
}
