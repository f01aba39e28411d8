using System;

namespace Radeo.Utilities
{
	/// <summary>Binary data that is written as base64 text.</summary>
	[Serializable]
	public class Base64Binary
	{
		public byte[] Value;

		public Base64Binary()
		{
		}

		public Base64Binary(byte[] value)
		{
			Value = value;
		}

		public Base64Binary(string base64)
		{
			Value = base64 == null ? null : Convert.FromBase64String(base64);
		}

		public static implicit operator byte[](Base64Binary b)
		{
			return b == null ? null : b.Value;
		}

		public static implicit operator Base64Binary(byte[] b)
		{
			return b == null ? null : new Base64Binary(b);
		}

		public override string ToString()
		{
			return Value == null ? "" : Convert.ToBase64String(Value);
		}
	}
}
