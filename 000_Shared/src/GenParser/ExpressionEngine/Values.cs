/*
 * Conversion, equality and ordering rules used by the operator instructions and by argument
 * conversion. Most methods first strip one pair of matching quotes, so the literal '5' acts as the
 * text 5. Binary picks a rule from the operator text and draws on ToNumber, ToBool, ToText,
 * AreEqual and Compare. Numbers are handled as doubles. A date is either a DateTime or a string
 * that parses as one. Other values fall back to text.
 */
using System;
using System.Collections;
using System.Globalization;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// How the engine's operators treat values. String literals travel with their quotes; the
	/// operators compare and join them without.
	/// </summary>
	internal static class Values
	{
		/// <summary>
		/// Strips quotes only when the first and last characters are the same quote: 'a' gives a,
		/// '' gives an empty string and 'a" stays as is. Escapes inside are left untouched.
		/// </summary>
		public static object Unquote(object val)
		{
			string s = val as string;
			if (s != null && s.Length >= 2 && (s[0] == '"' || s[0] == '\'') && s[s.Length - 1] == s[0])
				return s.Substring(1, s.Length - 2);
			return val;
		}

		public static bool IsNumber(object val)
		{
			// Only boxed numeric types count, so the string "5" is not a number here.
			return val is double || val is int || val is long || val is decimal || val is float || val is short || val is byte;
		}

		/// <summary>
		/// Text is parsed in the invariant culture: "1e3" gives 1000, while "1,5" fails.
		/// </summary>
		public static bool TryNumber(object val, out double d)
		{
			val = Unquote(val);
			if (IsNumber(val))
			{
				d = Convert.ToDouble(val, CultureInfo.InvariantCulture);
				return true;
			}
			string s = val as string;
			if (s != null)
				return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			d = 0;
			return false;
		}

		public static double ToNumber(object val, string op)
		{
			// A missing value counts as 0 in arithmetic.
			if (val == null)
				return 0;
			double d;
			if (TryNumber(val, out d))
				return d;
			// Reached for a bool, a date or text that does not parse as a number.
			throw new ExpressionRuntimeException("The operator '" + op + "' needs a number, not '" + Unquote(val) + "'");
		}

		/// <summary>
		/// bool.TryParse ignores case, so "False" is false. Any other non-empty text is true,
		/// including "no". Empty text and null are false. Any other object is true.
		/// </summary>
		public static bool ToBool(object val)
		{
			val = Unquote(val);
			if (val == null)
				return false;
			if (val is bool)
				return (bool)val;
			if (IsNumber(val))
				return Convert.ToDouble(val, CultureInfo.InvariantCulture) != 0;
			string s = val as string;
			if (s != null)
			{
				bool b;
				if (bool.TryParse(s, out b))
					return b;
				return s.Length > 0;
			}
			return true;
		}

		public static string ToText(object val)
		{
			val = Unquote(val);
			if (val == null)
				return "";
			// Doubles are written in the invariant culture, so 1.5 shows as "1.5" in every locale.
			if (val is double)
				return ((double)val).ToString(CultureInfo.InvariantCulture);
			return val.ToString();
		}

		public static bool AreEqual(object a, object b)
		{
			a = Unquote(a);
			b = Unquote(b);
			// Null equals only null; '' unquotes to an empty string, which is not null.
			if (a == null || b == null)
				return a == null && b == null;
			double da, db;
			// Numeric comparison applies when either side is a number and both parse: 5 = '5.0' is
			// true. For 5 = 'abc' the comparison falls through to text, "5" against "abc".
			if ((IsNumber(a) || IsNumber(b)) && TryNumber(a, out da) && TryNumber(b, out db))
				return da == db;
			// A bool compares truthiness, so true = 'yes' is true.
			if (a is bool || b is bool)
				return ToBool(a) == ToBool(b);
			if (a is DateTime || b is DateTime)
			{
				DateTime ta, tb;
				if (TryDate(a, out ta) && TryDate(b, out tb))
					return ta == tb;
			}
			if (a is string || b is string)
				return string.Equals(ToText(a), ToText(b), StringComparison.Ordinal);
			return a.Equals(b);
		}

		/// <summary>
		/// Orders two values: as numbers when both are numbers, as dates, else as text.
		/// </summary>
		public static int Compare(object a, object b, string op)
		{
			a = Unquote(a);
			b = Unquote(b);
			if (a == null || b == null)
			{
				if (a == null && b == null)
					return 0;
				// null comes before anything, the way an empty value sorts.
				return a == null ? -1 : 1;
			}
			double da, db;
			// Mixed number and numeric text order as numbers, so 10 > '9' is true. Two strings
			// order as text, so '10' < '9'.
			if ((IsNumber(a) || IsNumber(b)) && TryNumber(a, out da) && TryNumber(b, out db))
				return da.CompareTo(db);
			if (a is DateTime || b is DateTime)
			{
				DateTime ta, tb;
				if (TryDate(a, out ta) && TryDate(b, out tb))
					return ta.CompareTo(tb);
			}
			if (a is string || b is string)
				return string.Compare(ToText(a), ToText(b), StringComparison.Ordinal);
			IComparable ca = a as IComparable;
			// The last resort requires both values to be of the same comparable type.
			if (ca != null && a.GetType() == b.GetType())
				return ca.CompareTo(b);
			throw new ExpressionRuntimeException("The operator '" + op + "' cannot compare '" + a + "' with '" + b + "'");
		}

		static bool TryDate(object val, out DateTime t)
		{
			if (val is DateTime)
			{
				t = (DateTime)val;
				return true;
			}
			string s = val as string;
			if (s != null)
				return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t) || DateTime.TryParse(s, out t);
			t = DateTime.MinValue;
			return false;
		}

		/// <summary>
		/// Applies a binary operator.
		/// </summary>
		public static object Binary(string op, object a, object b)
		{
			switch (op)
			{
				case "+":
					{
						object ua = Unquote(a), ub = Unquote(b);
						// A date plus a number adds days. Two numbers, or one number and null, add
						// as numbers. Anything else joins as text without quotes: 'a' + 1 gives
						// a1, and null + null gives "".
						if (ua is DateTime && IsNumber(ub))
							return ((DateTime)ua).AddDays(ToNumber(ub, op));
						if ((ua == null || IsNumber(ua)) && (ub == null || IsNumber(ub)) && !(ua == null && ub == null))
							return ToNumber(ua, op) + ToNumber(ub, op);
						return ToText(ua) + ToText(ub);
					}
				case "-":
					{
						object ua = Unquote(a), ub = Unquote(b);
						// A date minus a date gives days as a double; a date minus a number goes
						// back that many days.
						if (ua is DateTime && ub is DateTime)
							return ((DateTime)ua - (DateTime)ub).TotalDays;
						if (ua is DateTime)
							return ((DateTime)ua).AddDays(-ToNumber(ub, op));
						return ToNumber(ua, op) - ToNumber(ub, op);
					}
				case "*":
					return ToNumber(a, op) * ToNumber(b, op);
				case "/":
					// Division by zero follows double rules and yields Infinity or NaN, not an
					// error.
					return ToNumber(a, op) / ToNumber(b, op);
				case "%":
					return ToNumber(a, op) % ToNumber(b, op);
				case "=":
				case "==":
					return AreEqual(a, b);
				case "!=":
				case "<>":
					return !AreEqual(a, b);
				case "<":
					return Compare(a, b, op) < 0;
				case ">":
					return Compare(a, b, op) > 0;
				case "<=":
					return Compare(a, b, op) <= 0;
				case ">=":
					return Compare(a, b, op) >= 0;
				case "and":
					// Both operands are already evaluated on the stack; only the second ToBool is
					// skipped.
					return ToBool(a) && ToBool(b);
				case "or":
					return ToBool(a) || ToBool(b);
			}
			throw new ExpressionRuntimeException("Unknown operator '" + op + "'");
		}
	}
}
