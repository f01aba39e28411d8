using System;

namespace GenParser
{
	/// <summary>
	/// The element may be absent; it is then left null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class OptionalAttribute : Attribute
	{
	}
}
