/*
 * Serializable user-settings models: a list of workspace add-ins, each identified by an XML file
 * path, and the colours and timing for a grid update indicator that is off by default.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace ObleRen
{
	#region Plugins

	[Serializable]
	public class WorkspacePluginUserSettings
	{
		#region Classes

		/// <summary>
		/// A user config model class.
		/// </summary>
		[Serializable]
		public class WorkspaceAddIn
		{
			public string XmlPath;
			
			[NonSerialized]
			public object Extensibility;
			
			[NonSerialized]
			public object Cookie;
			
			public override string ToString()
			{
				if (this.XmlPath != null)
				{
					// For example, an XmlPath of "C:\addins\Grid.xml" is shown as "Grid".
					return Path.GetFileNameWithoutExtension(this.XmlPath);
				}
				return "? Unset";
			}
		}

		#endregion

		#region Members

		/// <summary>
		/// Starts as an empty array rather than null, so callers can enumerate it before any
		/// settings are loaded.
		/// </summary>
		public WorkspaceAddIn[] AddIns = new WorkspaceAddIn[] {}; // To be serialized!
		
		[NonSerialized]
		public WorkspaceAddIn[] WorkspaceAddIns = new WorkspaceAddIn[]{};

		#endregion
	}
	#endregion

	[Serializable]
	public class XmlGridUpdateIndicatorConfig
	{
		public bool Enabled = false;
		public bool ShowDirection = false;

		public Color BackgroundColor = Color.Gray;

		public Color ForegroundColor = Color.Black;

		public Color UpBackgroundColor = Color.Green;

		public Color DownBackgroundColor = Color.Red;

		public Color UpForegroundColor = Color.Black;

		public Color DownForegroundColor = Color.White;

		/// <summary>
		/// Default of 2000 ms is two seconds.
		/// </summary>
		public Int32 DurationInMs = 2000;
	}
}
