using System;

namespace AppSharp.XAML
{
	/// <summary>The member's value is always written as an element of its own, never as an attribute.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
	public class SerializeAsClassAttribute : Attribute
	{
	}
}
