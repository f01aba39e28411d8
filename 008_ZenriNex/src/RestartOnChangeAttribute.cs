/*
 * Attribute for a property or field that carries an optional tag object, null by default.
 */
namespace ZenriNex {
	using System;

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class RestartOnChangeAttribute : Attribute {
		public object Tag = null;

		public RestartOnChangeAttribute() { 
		}

		public RestartOnChangeAttribute(object tag) {
			Tag = tag;
		}
	}
}
