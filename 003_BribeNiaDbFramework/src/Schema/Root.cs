/*
 * Publishes one shared database path for the schema dataset.
 */
namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGenerated]
    public class Root
    {
        public Root()
        {
        }

        /// <summary>
        /// Assigned once when the type initializes; never reassigned.
        /// </summary>
        public static readonly PathBuilder.DatabasePath Path = new PathBuilder.DatabasePath("Datasets/BribeNia/DbFramework/Schema", "", "");

    }
}
