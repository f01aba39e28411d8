using System;
using System.Collections;
using System.Windows.Forms;

using ZenriNex;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// A pane layout of its own, holding controls outside the main workspace (the system tray
	/// pop-up's content); it passes the workspace's load to the controls it holds.
	/// </summary>
	[Serializable]
	public class Container : calrora.Splitter.SplitterCtl, ICeliumClient, IObjectContainer
	{
		calrora.Splitter.SplitterCtl.Worksheet embedded;
		object selected;

		/// <summary>The panes and controls the container was designed with; setting it lays them out.</summary>
		public calrora.Splitter.SplitterCtl.Worksheet EmbeddedObjects
		{
			get { return embedded; }
			set
			{
				embedded = value;
				if (value != null)
					Load(value);
			}
		}

		/// <summary>The user's settings of the container's controls, kept with the user settings.</summary>
		public object UserSettings;

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			foreach (Control c in Controls)
				if (c is ICeliumClient)
					((ICeliumClient)c).OnLoadComplete(ws);
		}

		/// <summary>The object set as selected, else the active control.</summary>
		public object SelectedObject
		{
			get { return selected != null ? selected : GetActiveControl(); }
			set { selected = value; }
		}

		public void RemoveCtl(object ctl)
		{
			DeleteControl((Control)ctl);
		}

		public object[] ContainedObjects
		{
			get
			{
				ArrayList list = new ArrayList(Controls);
				return list.ToArray();
			}
		}
	}
}
