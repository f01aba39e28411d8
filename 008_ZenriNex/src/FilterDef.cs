/*
 * Holds one filter condition. ToString prints it as, for example, "Status = Open" and requires
 * Value to be non-null.
 */
using System;

namespace ZenriNex
{
	[Serializable]
	public class FilterDef
	{
		[GenParser.Optional]
		public Schema.ComplexType CType;
		public string Field;
		public string Operator;
		public object Value;
		public object Expr;

		public override string ToString()
		{
			return Field + " " + Operator + " " + Value.ToString();
		}
	}
}
