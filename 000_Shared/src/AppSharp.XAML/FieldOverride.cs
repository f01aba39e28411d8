using System;

namespace AppSharp.XAML
{
	/// <summary>A member of a derived object that keeps its own value rather than the base's.</summary>
	[Serializable]
	public class FieldOverride
	{
		public string FieldName;
	}
}
