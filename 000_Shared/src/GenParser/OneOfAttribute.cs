using System;

namespace GenParser
{
	/// <summary>
	/// The alternatives the element may take: strings are keywords or symbols taken as written,
	/// types are grammar classes. They are tried in the order given.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class OneOfAttribute : Attribute
	{
		public object[] Choices;

		public OneOfAttribute(params object[] choices)
		{
			Choices = choices;
		}
	}
}
