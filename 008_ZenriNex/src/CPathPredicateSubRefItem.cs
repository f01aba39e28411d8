/*
 * Holds a Slash, defaulting to "/", and LHS, tagged with GenParser Order and Literal attributes.
 */
using GenParser;

namespace ZenriNex
{
    public class CPathPredicateSubRefItem
    {
        [Order(2)]
        [Literal(true)]
        public string LHS;

        [Order(1)]
        public string Slash = "/";
    }
}
