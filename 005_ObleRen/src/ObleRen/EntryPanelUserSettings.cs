/*
 * Serializable per-user panel settings where each value (font size 12, gap 3, save time 1.5
 * seconds) sits beside a flag marking it as overridden.
 */
namespace ObleRen
{
	using System;

	/// <summary>
	/// Summary description for EntryPanelUserSettings.
	/// </summary>
	[Serializable]
	public class EntryPanelUserSettings
	{
		public int FontSize = 12;
		public bool FontSizeOverride;
		public int Gap = 3;
		public bool GapOverride;
		public float SaveTimeSeconds = 1.5f;
		public bool SaveTimeOverride = false;

		public EntryPanelUserSettings()
		{
		}
	}
}
