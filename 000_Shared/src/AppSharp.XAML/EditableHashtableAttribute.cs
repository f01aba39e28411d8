using System;

namespace AppSharp.XAML
{
	/// <summary>
	/// A dictionary member edited as a list of items of ItemType, each kept under the value of
	/// its KeyField. Saved and read like ContainsType with a key member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class EditableHashtableAttribute : ContainsTypeAttribute
	{
		public EditableHashtableAttribute(Type itemType, string keyMember) : base(itemType, keyMember)
		{
		}
	}
}
