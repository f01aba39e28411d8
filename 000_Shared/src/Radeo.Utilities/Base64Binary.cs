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

		public override string ToString()
		{
			return Value == null ? "" : Convert.ToBase64String(Value);
		}
	}
}
