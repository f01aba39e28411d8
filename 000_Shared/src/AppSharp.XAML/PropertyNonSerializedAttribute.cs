using System;

namespace AppSharp.XAML
{
	/// <summary>The member is not saved by SaveHelper nor read by the Compiler.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event, AllowMultiple = false, Inherited = true)]
	public class PropertyNonSerializedAttribute : Attribute
	{
		/// <summary>When true, the member is still shown for editing though it is not saved.</summary>
		public bool StillBrowse;

		public PropertyNonSerializedAttribute()
		{
		}

		public PropertyNonSerializedAttribute(bool stillBrowse)
		{
			StillBrowse = stillBrowse;
		}
	}
}
