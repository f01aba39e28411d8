/*
 * Orders objects by one public member, read through reflection, with the property looked up before
 * the field. Values are compared with Comparer.Default, and the sign is flipped for descending
 * order.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Radeo.Utilities
{
	/// <summary>Compares objects of a type by one of their fields or properties.</summary>
	public class GenericComparer : IComparer
	{
		PropertyInfo prop;
		FieldInfo field;
		bool ascending;

		public GenericComparer(Type type, string memberName, bool ascending)
		{
			prop = type.GetProperty(memberName);
			if (prop == null)
				field = type.GetField(memberName);
			if (prop == null && field == null)
				throw new ArgumentException("The type " + type.Name + " has no member " + memberName);
			this.ascending = ascending;
		}

		object Value(object o)
		{
			if (o == null)
				return null;
			return prop != null ? prop.GetValue(o, null) : field.GetValue(o);
		}

		public int Compare(object x, object y)
		{
			// A null object gives a null value, which Comparer.Default puts before any non-null
			// one; values that are not IComparable, or are of mismatched types, can throw
			// ArgumentException.
			int ret = Comparer.Default.Compare(Value(x), Value(y));
			return ascending ? ret : -ret;
		}
	}
}
