using System;

namespace AppSharp.XAML
{
	/// <summary>
	/// Names the collection member of a class that receives the child elements that are not
	/// members themselves.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class ChildProperty : Attribute
	{
		public string MemberName;

		public ChildProperty(string memberName)
		{
			MemberName = memberName;
		}
	}
}
