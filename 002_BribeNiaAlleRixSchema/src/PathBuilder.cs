/*
 * Declares PathBuilder, which here holds only an empty constructor.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
    [CeliumGenerated]
    public partial class PathBuilder
    {
        public PathBuilder()
        {
        }
    }
}
