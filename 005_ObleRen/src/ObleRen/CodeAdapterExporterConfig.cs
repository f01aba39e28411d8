using System;

namespace ObleRen
{
	/// <summary>
	/// Settings of an export through a code module method: the file the method writes.
	/// </summary>
	[Serializable]
	public class CodeAdapterExporterConfig
	{
		public string FileLocation;
	}
}
