using System;

namespace Radeo.Utilities
{
	/// <summary>
	/// Marks text that is translated. On a member, its value is saved in the language file; on a
	/// class, KeyMember names the member whose value identifies each instance there.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class XamlLocalizableAttribute : Attribute
	{
		public string KeyMember;

		public XamlLocalizableAttribute()
		{
		}

		public XamlLocalizableAttribute(string keyMember)
		{
			KeyMember = keyMember;
		}
	}
}
