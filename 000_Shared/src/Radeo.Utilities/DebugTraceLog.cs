using System;

namespace Radeo.Utilities
{
	/// <summary>One line of a host's trace log: when, who, from where, and what.</summary>
	public class DebugTraceLog
	{
		public DateTime Date = DateTime.Now;
		public string User;
		public string Source;
		public string Message;

		public override string ToString()
		{
			return Date.ToString("yyyy-MM-dd HH:mm:ss") + " " + (string.IsNullOrEmpty(User) ? "" : "[" + User + "] ") + Source + ": " + Message;
		}
	}
}
