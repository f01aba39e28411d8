using System;
using System.Collections;
using System.Collections.Generic;

namespace Radeo.Utilities
{
	public static partial class Utility
	{
		/// <summary>
		/// Who and what the action running on this thread is for: the user and request it serves,
		/// the warnings it may ignore, and switches the engine reads while it runs.
		/// </summary>
		public class ActionState
		{
			public UserManager.User User;
			public string UserName;
			public object Sender;
			public object Tag;
			public FormStatus FormStatus;
			public Hashtable Request;
			public string RequestURL;
			public string IPAddress;
			public string WebServer;
			public string BrowserUserAgent;
			public string BrowserReferrer;
			public string[] IgnoreSpecificWarnings = new string[0];
			public bool IgnoreAllWarnings;
			public bool PermissioningEnabled = true;
			public bool AllowExternalDataSources = true;
			public bool ReadLocks = true;
			public bool LogDatabase;
			public bool InDeadlock;
			public bool InDeadlockRetry;
			public bool LinkUpdateEvent;
			public int ScriptLevel;
			public string DeletingPath;
			public Hashtable GlobalVars;
			public Dictionary<string, object> SessionCache = new Dictionary<string, object>();
			public Dictionary<string, bool> WorkflowGroupSupporters = new Dictionary<string, bool>();
			public bool InChat;
			public object ChatSession;
			public string ChatUserName;
			public string ChatUserAddress;
			public string ChatUserChannel;
			public bool ChatSimpleProtocol;
			public List<string> ChatPendingMessages = new List<string>();
		}
	}
}
