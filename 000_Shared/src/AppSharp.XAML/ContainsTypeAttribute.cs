using System;

namespace AppSharp.XAML
{
	/// <summary>
	/// The type of the items of a collection member. For a dictionary, KeyField names the member
	/// of each item that holds its key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class ContainsTypeAttribute : Attribute
	{
		public Type ContainsType;
		public string KeyField;

		public ContainsTypeAttribute(Type itemType)
		{
			ContainsType = itemType;
		}

		public ContainsTypeAttribute(Type itemType, string keyMember)
		{
			ContainsType = itemType;
			KeyField = keyMember;
		}
	}
}
