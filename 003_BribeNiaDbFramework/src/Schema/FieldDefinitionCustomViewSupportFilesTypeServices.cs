/*
 * Holds the query engine host taken from an app for FieldDefinitionCustomViewSupportFiles helper
 * calls and has no other members.
 */
namespace BribeNia.DbFramework.Schema
{
   using ZenriNex;
   using ZenriNex;
   using System.Runtime.CompilerServices;
   using System.Xml.Serialization;

   //
   //	FieldDefinitionCustomViewSupportFiles static helper methods (these are singleton)
   //
   [CeliumGeneratedAttribute]
   public class FieldDefinitionCustomViewSupportFilesTypeServices
   {
	   private IQueryEngineHost host;

	   /// <summary>
	   /// Builds a new instance from the app's host on every call.
	   /// </summary>
	   public static FieldDefinitionCustomViewSupportFilesTypeServices Instance(AppObjects app)
	   {
		   return new FieldDefinitionCustomViewSupportFilesTypeServices(app.Host);
	   }

	   public FieldDefinitionCustomViewSupportFilesTypeServices(IQueryEngineHost host)
	   {
		   this.host = host;
	   }
   }
}
