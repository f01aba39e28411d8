using System;

namespace GenParser
{
	/// <summary>
	/// Place of a field or property in the sequence that its class stands for. Only the relative
	/// order counts, so the numbers need not be contiguous.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class OrderAttribute : Attribute
	{
		public int Order;

		public OrderAttribute(int order)
		{
			Order = order;
		}
	}
}
