/*
 * Provides one shared, read-only database path as the schema root.
 */
namespace BribeNia.AlleRix.Schema {
    
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Root {
        /// <summary>
        /// Built once when the class initializes and never reassigned.
        /// </summary>
        public static readonly PathBuilder.DatabasePath Path = new PathBuilder.DatabasePath("", "", "");
    }
}
