using System;

namespace GenParser
{
	/// <summary>
	/// The element is an array or list of one or more items, separated by the given symbol, or
	/// simply following each other when the separator is null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class ListSeparatorAttribute : Attribute
	{
		public string Separator;

		public ListSeparatorAttribute(string separator)
		{
			Separator = separator;
		}
	}
}
