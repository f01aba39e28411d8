using System;

using GenParser;

namespace ObleRen
{
	/// <summary>
	/// Grammar of the property reference paths that property editors resolve into lists of
	/// values, e.g. "?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/Fields!Name":
	/// items separated by ',', each a '/'-separated path of steps and an optional "!Field"
	/// selector. A step is "..", a name, "?Type" (climb to the object of that type) or
	/// "$command", and may end in a predicate "[Field = path]".
	/// </summary>
	public class PropertyReferenceExpression
	{
		[Order(1)]
		[ListSeparator(",")]
		public PropertyReferenceExpressionItem[] Items;
	}

	public class PropertyReferenceExpressionItem
	{
		[Order(1)]
		[ListSeparator("/")]
		public PRefPathItem[] PathItems;

		[Order(2)]
		[Optional]
		public PRefFieldSelector FieldSelector;
	}

	public class PRefPathItem
	{
		[Order(1)]
		[Optional]
		[OneOf("?", "$")]
		public string Prefix;

		[Order(2)]
		[OneOf(typeof(PRefAxis), typeof(PRefIdentifier))]
		public object Item;

		[Order(3)]
		[Optional]
		public PRefPredicate Predicate;
	}

	/// <summary>The parent axis "..".</summary>
	public class PRefAxis
	{
		[Order(1)]
		public string Axis = "..";
	}

	public class PRefIdentifier
	{
		[Order(1)]
		[Literal(true)]
		public string Item;
	}

	/// <summary>"!Field": the field read from each object of the resolved list.</summary>
	public class PRefFieldSelector
	{
		[Order(1)]
		public string Bang = "!";

		[Order(2)]
		[Literal(true)]
		public string FieldName;
	}

	/// <summary>"[LHS = RHS]": keeps the object whose LHS member equals what RHS resolves to.</summary>
	public class PRefPredicate
	{
		[Order(1)]
		public string Open = "[";

		[Order(2)]
		[Literal(true)]
		public string LHS;

		[Order(3)]
		public string Eq = "=";

		[Order(4)]
		public PropertyReferenceExpression RHS;

		[Order(5)]
		public string Close = "]";
	}
}
