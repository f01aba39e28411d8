using System;

namespace GenParser
{
	/// <summary>
	/// The element's type (and the types of its alternatives) is parsed as declared, even where
	/// the parser has a type substitution for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class NoTypeSubstAttribute : Attribute
	{
	}
}
