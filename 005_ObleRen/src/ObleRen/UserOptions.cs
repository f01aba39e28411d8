using System;
using System.Collections;
using calrora;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Gathers the user settings of the workspace's objects for the settings file.
	/// </summary>
	public static class UserOptions
	{
		/// <summary>
		/// The settings of each object that keeps some (ISupportsUserSettings), keyed by the
		/// object's path; Workspace.LoadUserSettings hands them back by the same path.
		/// </summary>
		public static Hashtable GetUserOptionsData(ImageLookup picLookup, Workspace space)
		{
			Hashtable data = new Hashtable();
			foreach (string name in ObjectFinder.GetObjectsList(space.TopLevelControls, typeof(ISupportsUserSettings)).Values)
			{
				ISupportsUserSettings sus = space.Resolve(name) as ISupportsUserSettings;
				if (sus != null)
					data[name] = sus.UserSettings;
			}
			return data;
		}
	}
}
