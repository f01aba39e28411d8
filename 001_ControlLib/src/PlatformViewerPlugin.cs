/*
 * A base plugin with virtual members: text editing is off and the setter ignores values, both text
 * getters return "N/A", and Init does nothing until a subclass overrides them.
 */
using System;
using ZenriNex;
using static ZenriNex.Schema;
using Schema = ZenriNex.Schema;

namespace ControlLib
{
	[Serializable]
	public class PlatformViewerPlugin
	{
		public virtual bool AllowTextEdit
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public virtual string GetTextForEditor(string rowPrefix, string field, object currValue, string formatCode, bool isframe)
		{
			return "N/A";
		}

		public virtual string GetTextForViewer(string field, object currValue)
		{
			return "N/A";
		}

		public virtual void Init(IQueryEngineHost host)
		{
		}
	}
}
