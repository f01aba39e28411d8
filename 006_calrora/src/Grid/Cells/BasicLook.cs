using System;
using System.Collections;
using System.Collections.Specialized;
using System.Resources;

namespace calrora.Grid.Cells
{
	/// <summary>
	/// A BasicLook object is a dictionary of cell evaluation settings.
	/// </summary>
	public class BasicLook
	{
		/// <summary>
		/// IntSettings is indexed by eBasicLookSettings values, so those values must stay below
		/// MaxSettings (10); Settings holds the string-keyed settings.
		/// </summary>
		private object[] IntSettings;
		HybridDictionary Settings = new HybridDictionary();
		private int MaxSettings = -1;

		/// <summary>
		/// Constructor that initializes the internal lists of settings.
		/// </summary>
		public BasicLook()
		{
			MaxSettings = 10; //Specific number of interface types (settings).
			IntSettings = new object[MaxSettings];
		}
		/// <summary>
		/// Clones the settings and returns a new BasicLook with the same settings.
		/// </summary>
		/// <returns></returns>
		public BasicLook Clone()
		{
			BasicLook newLook = new BasicLook();
			foreach(DictionaryEntry de in this.Settings)
			{
				newLook.Settings[de.Key] = de.Value;
			}
			// Values are copied by reference; the new look shares the setting objects.
			Array.Copy(this.IntSettings, newLook.IntSettings, this.MaxSettings);
			return newLook;
		}

		/// <summary>
		/// Clears all settings.
		/// </summary>
		public void ResetAll()
		{
			Settings.Clear();
			IntSettings = new object[this.MaxSettings];
		}

		/// <summary>
		/// Merges Look settings from one BasicLook into another (looks override other looks).
		/// For example, used this to merge row look settings with cell look settings. Row
		/// settings take precedence over cell settings.
		/// </summary>
		/// <param name="look"></param>
		public void Merge(BasicLook look)
		{
			// Settings from look overwrite this look's values; a null standard setting in look
			// leaves this look's value alone.
			foreach(DictionaryEntry de in look.Settings)
			{
				Settings[de.Key] = de.Value;
			}
			for (int i=0;i<MaxSettings;i++)
			{
				object o = look.IntSettings[i];
				if (o != null)
				{
					IntSettings[i] = o;
				}
			}
		}
		
		/// <summary>
		/// Just what is says.
		/// </summary>
		/// <param name="setting"></param>
		/// <param name="val"></param>
		public void SetSetting(eBasicLookSettings setting, object val)
		{
			// A null val works like ResetSetting, and Merge will then skip it.
			IntSettings[(int)setting] = val;
		}

		/// <summary>
		/// Just what is says. Looks for standard settings.
		/// </summary>
		/// <param name="setting"></param>
		/// <returns></returns>
		public object GetSetting(eBasicLookSettings setting)
		{
			return IntSettings[(int)setting];
		}

		/// <summary>
		/// Just what it says. Looks for non-standard, developer defined (string) settings.
		/// </summary>
		/// <param name="setting"></param>
		/// <returns></returns>
		public object GetSetting(string setting)
		{
			return Settings[setting];
		}
		private void DisposeSetting(object key)
		{

		}
		/// <summary>
		/// Resets, clears or nulls out a non-standard (string) setting.
		/// </summary>
		/// <param name="setting"></param>
		public void ResetSetting(string setting)
		{
			Settings.Remove(setting);
		}
		/// <summary>
		/// Resets, clears or nulls out a standard setting.
		/// </summary>
		/// <param name="setting"></param>
		public void ResetSetting(eBasicLookSettings setting)
		{
			IntSettings[(int)setting] = null;
		}
		/// <summary>
		/// Just what it says. Sets a non-standard, developer (and evaluator) defined setting.
		/// </summary>
		/// <param name="setting"></param>
		/// <param name="val"></param>
		public void SetSetting(string setting, object val)
		{
			Settings[setting] = val;
		}
	}
}
