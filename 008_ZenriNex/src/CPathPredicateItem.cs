using System;
using System.Globalization;
using GenParser;

namespace ZenriNex
{
	/// <summary>
	/// One condition of a filter: field, optional sub-field, operator and value, e.g.
	/// Owner/Name="Ann". The value is a string, number or other object set in code, or, as
	/// parsed, a literal constant or a $row/Field reference.
	/// </summary>
	public class CPathPredicateItem
	{
		[Order(1)]
		[Literal(true)]
		public string LHS;

		[Optional]
		[Order(2)]
		public CPathPredicateSubRefItem SubRef;

		[OneOf("=", "==", "!=", "<>", "<=", ">=", "<", ">", "like", "notlike")]
		[Order(3)]
		public string Comparator = "=";

		[OneOf(typeof(CPathLiteralConstant), typeof(CPathRowFieldReference))]
		[Order(4)]
		public object RHS;

		/// <summary>
		/// The value RHS came to when the path was expanded against a context; null until then.
		/// </summary>
		public object EvaluatedRHS;

		/// <summary>
		/// The operator in its one form for each meaning: "==" as "=", "&lt;&gt;" as "!=".
		/// </summary>
		public string InternalComp
		{
			get
			{
				if (Comparator == "==")
					return "=";
				if (Comparator == "<>")
					return "!=";
				return Comparator;
			}
		}

		/// <summary>
		/// With useEvaluated, the value as compared: the expanded value when there is one, and a
		/// literal constant as its plain value (text, or a number). Otherwise RHS as it stands.
		/// </summary>
		public object GetRHS(bool useEvaluated)
		{
			if (!useEvaluated)
				return RHS;
			if (EvaluatedRHS != null)
				return EvaluatedRHS;
			if (RHS is CPathLiteralConstant)
				return ((CPathLiteralConstant)RHS).Value;
			return RHS;
		}

		public override string ToString()
		{
			return ToString(false);
		}

		public string ToString(bool useEvaluatedRHS)
		{
			string lhs = LHS;
			if (SubRef != null)
				lhs += "/" + SubRef.LHS;
			object val = useEvaluatedRHS && EvaluatedRHS != null ? EvaluatedRHS : RHS;
			// A word operator such as LIKE needs spaces to read back.
			string op = Comparator != null && Comparator.Length > 0 && char.IsLetter(Comparator[0]) ? " " + Comparator + " " : Comparator;
			return lhs + op + FormatValue(val);
		}

		/// <summary>
		/// Writes a value as path text: text quoted with inner quotes escaped, numbers in the
		/// invariant culture, null as NULL, parsed constants and references as written.
		/// </summary>
		public static string FormatValue(object val)
		{
			if (val == null)
				return "NULL";
			if (val is CPathLiteralConstant || val is CPathRowFieldReference)
				return val.ToString();
			if (val is bool)
				return (bool)val ? "true" : "false";
			if (val is double || val is float || val is decimal || val is int || val is long || val is short || val is byte)
				return Convert.ToString(val, CultureInfo.InvariantCulture);
			string str = val is DateTime ? ((DateTime)val).ToString("s", CultureInfo.InvariantCulture) : val.ToString();
			return "\"" + str.Replace("\"", "\\\"") + "\"";
		}
	}
}
