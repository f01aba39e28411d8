/*
 * Settings for reading users and groups from a database: the source, where the user and group
 * lists sit, which fields hold name, password, language and guest or admin flags, and guest and
 * admin accounts.
 */
using System;
using Radeo.Utilities;
using AppSharp.XAML;
using static Radeo.Utilities.Utility;
using static ZenriNex.Schema;

namespace ZenriNex
{
	[Serializable]
	/// <summary>
	/// Summary description for UserDatabaseConfig.
	/// </summary>
	public class UserDatabaseConfig
	{
		public bool Enabled=false;

		[ObjectSource(typeof(IQuerySourceSession))]
		public string Database;

		public string UserListPath;

		public string UserNameField;

		public string PasswordField;

		public string LanguageIDField;

		public string GuestField="Guest";
		public string AdminField="Admin";

		public string GroupListPath;

		public string GroupNameField;

		public bool EnableGuestAccess=false;

		public string GuestUserName;

		public string AdminUserName;
		public string AdminPassword;
	}
}
