using System;
using ZenriNex;
using static ObleRen.Workspace;

namespace ObleRen
{
	/// <summary>
	/// Edits one scheduled import/export job of the user settings: its title, frequency, next run,
	/// file, target and where the output is sent.
	/// </summary>
	public class ScheduleEditor : PropertyDialog
	{
		IQueryEngineHost host;
		UserOptionsConfig.ScheduledItem item;

		public ScheduleEditor()
		{
			Text = "Scheduled Job";
		}

		public void Init(IQueryEngineHost host)
		{
			this.host = host;
		}

		public new void Load(UserOptionsConfig.ScheduledItem item)
		{
			this.item = item;
			Edit((Workspace)host, null, item);
		}

		public UserOptionsConfig.ScheduledItem Save()
		{
			return item;
		}
	}
}
