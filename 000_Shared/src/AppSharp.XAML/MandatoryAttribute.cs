using System;

namespace AppSharp.XAML
{
	/// <summary>The member must be given when an IHasMandatory object is read.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class MandatoryAttribute : Attribute
	{
	}
}
