using System;

namespace ZenriNex
{
	/// <summary>
	/// Summary description for ContainsActions.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class ContainsActions : Attribute
	{
		/// <summary>
		/// Marker attribute for properties or fields that hold actions.
		/// </summary>
		public ContainsActions()
		{
		}
	}
}
