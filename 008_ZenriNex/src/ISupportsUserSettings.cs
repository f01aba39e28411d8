/*
 * Exposes a user settings object together with the Type of that object.
 */
using System;

namespace ZenriNex
{
	public interface ISupportsUserSettings
	{
		object UserSettings { get; set;}
		Type UserSettingsType { get;}
	}
}
