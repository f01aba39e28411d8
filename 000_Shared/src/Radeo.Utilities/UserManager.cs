using System;
using System.Collections;

namespace Radeo.Utilities
{
	/// <summary>The users known to a security manager, by user name.</summary>
	public class UserManager
	{
		/// <summary>A signed-in user: name, password, groups, rights and lockout state.</summary>
		[Serializable]
		public class User
		{
			public string UserName;
			public string Password;
			public bool IsAdmin;
			/// <summary>Comma-separated names of the groups the user belongs to.</summary>
			public string GroupNames = "";
			/// <summary>Comma-separated names of the groups that give the user worker roles.</summary>
			public string WorkerRoles = "";
			public string DefaultLanguageCode;
			public string SecureDefaultView;
			public object RecordData;
			public DateTime CacheDate;
			public bool IsLocked;
			public DateTime LockedTime;
			public int LoginFailCount;

			/// <summary>The names in GroupNames, trimmed, without empty entries.</summary>
			public string[] GetGroups()
			{
				ArrayList list = new ArrayList();
				if (GroupNames != null)
					foreach (string g in GroupNames.Split(','))
						if (g.Trim() != "")
							list.Add(g.Trim());
				return (string[])list.ToArray(typeof(string));
			}

			public override string ToString()
			{
				return UserName;
			}
		}
	}
}
