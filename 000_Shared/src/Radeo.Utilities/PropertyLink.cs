using System;

namespace Radeo.Utilities
{
	/// <summary>Sets a property of one object (source path and property) to another object (target path).</summary>
	[Serializable]
	public class PropertyLink
	{
		public string SourcePath;
		public string PropertyName;
		public string TargetPath;

		public override string ToString()
		{
			return (string.IsNullOrEmpty(SourcePath) ? "" : SourcePath + ".") + PropertyName + " = " + TargetPath;
		}
	}
}
