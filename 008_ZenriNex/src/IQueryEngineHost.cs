/*
 * Five host-side contracts. A designer form exposes its active object and path location, and fills
 * two extended-property containers through ref parameters. An extensible component installs,
 * updates and uninstalls settings identified by cookies, and a path wrapper gets and sets a path.
 * A temp file server returns a file path for a given extension and lifetime, plus a URL through an
 * out parameter. A session persistence manager keeps per-session files, an info set, login
 * details, a sync timestamp and navigation state vars.
 */
using System;
using Radeo.Utilities;
using calrora;

namespace ZenriNex
{
	public interface ICeliumDesignerForm
	{
		void GetActiveExtendedPropertiesContainer(object topLevelContainer, ref IExtendedProperties prop1, ref IExtendedProperties prop2);
		
		object ActiveObject					{ get; }
		string PathLocation					{ get; }
	}

	public interface ICeliumExtensible
	{
		Type ExtensibilitySettingsType		{ get; }

		object InstallExtensibilitySettings(object val);
		void UnInstallExtensibilitySettings(object cookie);
		object UpdateExtensibilitySettings(object cookie, object val);
	}

	public interface ICeliumPathWrapper
	{
		void SetPath(string path);
		string GetPath();
	}

	public interface ICeliumTempFileServer
	{
		string GetTempFile(string extensionWithDot, int lifeInMinutes, out string urlToFile);
	}

	public interface ICeliumSessionPersistenceManager
	{
		void DeleteFile(string session, string id);
		void SubmitFile(string session, string id, string suggestedName, ref long position, byte[] data, int keepForMinutes); 
		void CloseFile(string session, string id);        
		ICelFileStream RetrieveFile(string session, string id);        
	
		void SetInfoSet(string session, string data);
		string GetInfoSet(string session);
		/// <summary>
		/// A new session's timeout is given as separate day, hour and minute counts.
		/// </summary>
		void NewSession(string sessID, int timeoutDays, int timeoutHours, int timeoutMins);
		void SetLogin(string session, string userName, string password, string cultureID);
		void GetLogin(string session, out string userName, out string password, out string cultureID);

		void TouchSession(string sessID);

		void SetLastSyncTimeStamp(string session, DateTime date);
		DateTime GetLastSyncTimeStamp(string session);
		void GetStateVars(string session, out string actionRef, out string actionID,
			out string newTitle, out string focusPath, out string focusSource, out string from);
		void SetStateVars(string session, string actionRef, string actionID,
			string newTitle, string focusPath, string focusSource, string from);
	}
}
