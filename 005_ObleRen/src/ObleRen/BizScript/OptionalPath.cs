/*
 * Parsed tail of a path expression: a "/" or "//" followed by path items separated by "/", read by
 * RealExprPathPath when it compiles.
 */
namespace ObleRen.BizScript
{
	using GenParser;
	using GenParser.ExpressionEngine;
    using ZenriNex;
	using Radeo.Utilities;
	using AppSharp.XAML;

	public class OptionalPath
	{
        [Order(3)]
        [NoTypeSubst]
        [OneOf("/", "//")]
        public string Slash;

        [Order(4)]
        [NoTypeSubst]
        [ListSeparator("/")]
        public CPathItem[] Items;
	}
}
