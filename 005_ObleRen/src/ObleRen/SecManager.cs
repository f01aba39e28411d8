/*
 * Authenticates users and works out their access rights for the query engine host. ValidateUserEx
 * first tries a project-wide authentication script. Without one, it looks the user up in the
 * configured user database, keeps user records with their group lists in userCache for up to a
 * minute, and falls back to the admin credentials in the configuration. For permissions,
 * OnLoadComplete stores the host and resolves the default schema. CreatePermissionsCache then
 * attaches each role's GroupCommands to schema types, and GetPermissions evaluates those commands
 * for the current user's default groups and own groups. The static OAuth2 helpers exchange a code
 * or refresh token at a service's token endpoint and save the tokens through generated scripts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using System.Net;

using ZenriNex;
using GenericComparer = Radeo.Utilities.GenericComparer;
using Utility = ZenriNex.Utility;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;
using AppSharp.XAML;
using System.Xml.Serialization;
using ObleRen;
using ObleRen.BizScript;
using AppSharp.TextProcessing;

namespace ObleRen
{
	[Serializable()]
	public class SecManager : IXAMLItem, ISecurityManager
	{
		public SecManager()
		{
		}

		public class SecurityException : Exception
		{
			public SecurityException(string message) : base(message) {}
		}

		/// <summary>
		/// Schema used for commands that have no OptionalSchemaURI. When it is null, OnLoadComplete
		/// fills it from DefaultSchemaSource, and CreatePermissionsCache stops early if it is still
		/// null when such a command is reached.
		/// </summary>
		public string DefaultSchemaURI;
        [ObjectSource(typeof(ISchemaSource))]
		public string DefaultSchemaSource;

		/// <summary>
		/// RoleList supplies both the default group names and the commands that
		/// CreatePermissionsCache attaches to schema types.
		/// </summary>
		public RoleManager Roles = new RoleManager();
		public UserManager Users = new UserManager();

		/// <summary>
		/// Set by Initialize. The database login path runs only when this is non-null and Enabled.
		/// </summary>
		UserDatabaseConfig UdbConfig;
        /// <summary>
        /// Resolved lazily from UdbConfig.Database on the first validation, then reused by later
        /// logins and group queries.
        /// </summary>
        IQuerySourceSession UdbConfigSourceCache;
		/// <summary>
		/// Keyed by user name. Every read and write is done under a lock on the table itself,
		/// because logins can run concurrently.
		/// </summary>
		Hashtable userCache;
		IQueryEngineHost host;
		/// <summary>
		/// Built on first use by GetDefaultGroups and GetDefaultAdminGroups, then reused, so later
		/// changes to Roles are not reflected.
		/// </summary>
		string[] DefaultGroups;
		string[] DefaultAdminGroups;

		public XmlSequence RoleSequence;
		public Hashtable WorkerRoleLookup;

		Hashtable failedLoginAttempts = new Hashtable();

		/// <summary>
		/// Non-UI login; the error message is discarded.
		/// </summary>
		public bool ValidateUser(string userName, string password, out UserManager.User thisuser)
		{
			string errorMessage;
			return ValidateUserEx(userName, password, out thisuser, out errorMessage, false);
		}


        public bool ValidateUserEx(string userName, string password, out UserManager.User thisuser, out string errorMessage, bool uiLogin)
        {
			// The previous permission state is saved so the finally block restores it on every
			// return or exception. Permissions are switched off meanwhile so the lookups and
			// scripts can read user records before anyone is logged in.
			bool oldPermState = ActionSender.PermissioningEnabled;
			try 
			{
				errorMessage = null;
				// Disable security for the duration of this query.
				ActionSender.PermissioningEnabled = false;

				// ---------------------------------------------------
				// Developer has specified a custom function for authentication - just run this and let it return a full user object
				// ---------------------------------------------------
				if ((host as Workspace).ProjConfig.AuthenticationFunction != null) 
				{
					if (UdbConfigSourceCache == null) 
						UdbConfigSourceCache = host.Resolve (UdbConfig.Database) as IQuerySourceSession;

					// The script receives the credentials and the UI flag as context variables and
					// runs against the user database session.
					string output = "";
					XmlInfoSet context = new XmlInfoSet ();
					context["UserName"] = userName;
					context["Password"] = password;
					context["FromUI"] = uiLogin;
					thisuser = null;
					// The fixed admin override is checked before the script runs, so it succeeds
					// even if the script would reject the login.
					if (CheckSystemAdminOverrideHosted(userName, password, ref thisuser, false))
						return true;
					ActionReturn ret=null;
					try 
					{
						ret = host.RunScript (this, (host as Workspace).ProjConfig.AuthenticationFunction, 
							UdbConfigSourceCache, "/", context, false, new string[0], ref output, 
							"Authentication Script");
					}
                    catch (Exception ex)
					{
						// A script that throws is reported as a failed login carrying the
						// exception message, rather than propagating.
						host.DebugTrace ("ValidateUser", "Custom authentication failed: " + ex.ToString());
						errorMessage = ex.Message;
						thisuser = null;
						return false;
					}

					if (ret.Successful) 
					{
						UserManager.User u = new UserManager.User();
						
						// The script must return a single record. UserID, Admin, GroupNames and
						// WorkerRoles are mapped onto the user, and the password is left empty.
						IDataSourceNode recdata = (ret.UnTypedData as IDataSourceNode);
						if (recdata == null)
                            throw new ApplicationException("The authenticate script must return a valid user record");

                        u.UserName = (string)recdata.GetChildData("UserID");
                        u.Password = "";
                        u.IsAdmin = (bool)Utility.ChangeType(recdata.GetChildData("Admin"), typeof(bool));
                        u.GroupNames = (string)Utility.ChangeType(recdata.GetChildData("GroupNames"), typeof(string));
                        u.WorkerRoles = (string)Utility.ChangeType(recdata.GetChildData("WorkerRoles"), typeof(string));
                        u.RecordData = recdata;

						thisuser = u;
						return true;
					} 
					else 
					{
						host.DebugTrace ("ValidateUser", "Custom authentication failed: " + ret.ToString());
						errorMessage = ret.Message;
						thisuser = null;
						return false;
					}
				}

				// ---------------------------------------------------
				// Default system: Use a user database.
				// ---------------------------------------------------
                bool tracing = false;
				thisuser = null;
				// Without a custom script, a configured and enabled user database is required;
				// otherwise the final branch returns false.
				if (UdbConfig != null && UdbConfig.Enabled) 
				{
					if (CheckSystemAdminOverrideHosted(userName, password, ref thisuser, tracing))
						return true;
					
					if (UdbConfigSourceCache == null) 
						UdbConfigSourceCache = host.Resolve (UdbConfig.Database) as IQuerySourceSession;

					bool cached = false;
					bool wasFound=false;
					if (userCache != null) lock (userCache) wasFound = userCache.Contains (userName);
					// Try the user cache first
					if (wasFound) 
					{
						UserManager.User cUser = null;
						lock (userCache) cUser = userCache[userName] as UserManager.User;

						if (tracing)
							host.DebugTrace ("SecManager", "Found in cache: ");

						if (cUser == null) 
						{
							cached = false;
							if (tracing)
								host.DebugTrace ("SecManager", "But null.");
						}
						else 
						{
							if (tracing)
								host.DebugTrace ("SecManager", cUser.UserName);

							// Entries older than one minute are reloaded. For example, a CacheDate
							// of 10:00:00 checked at 10:01:30 is 90 seconds old, so cached becomes
							// false.
							if ((DateTime.Now-cUser.CacheDate) > TimeSpan.FromMinutes (1))
								cached = false;
							else
								cached = true;

							if (tracing)
								host.DebugTrace ("SecManager", "Too old? " + (!cached).ToString());
						}
					}

                    bool valid = false;

					// If not in cache, look up.
					if (!cached) 
					{
						// This can be reached when Resolve did not return an IQuerySourceSession.
						if (UdbConfigSourceCache == null)
                            throw new ApplicationException("Cannot connect to user database");

						// Create a path to search for the user. If a user is found, we cache it, but we also want all the group memberships
						CPathExpression path = CPathExpression.Compile(UdbConfig.UserListPath);
						path.AppendPredicate (UdbConfig.UserNameField, userName);

						if (tracing)
							host.DebugTrace ("SecManager", "Searching for user and password combination");
						// Run a quick search for it
						IDataSourceNode user = null;
						try 
						{
							// A database failure is only traced, so it ends up on the same path as
							// an unknown user.
							user = host.RunSnapshotQueryNode (UdbConfigSourceCache.StartSession(), path, null);
						}
						catch (Exception wex) 
						{
							host.DebugTrace ("AUTH", "Unable to verify user: DATABASE ERROR: " + wex.ToString());
						}
						if (user == null) 
						{
							// The configured admin credentials are accepted only when no matching
							// record was found.
							if (userName == UdbConfig.AdminUserName && UdbConfig.AdminPassword == password) 
							{
								thisuser = new UserManager.User ();
								thisuser.UserName = userName;
								thisuser.Password = password;
								thisuser.IsAdmin = true;
								if (tracing)
									host.DebugTrace ("SecManager", "Is system admin");
								return true;
							}

							if (tracing)
								host.DebugTrace ("SecManager", "Not found. Bad login.");
							errorMessage = "User / password not recognized";
							return false;
						}
						if (tracing)
							host.DebugTrace ("SecManager", "Found");
						
						// Found the user. Create a new user....
						string id = (string)user.GetChildData("ID");
						path = CPathExpression.Compile(UdbConfig.UserListPath);
						path.AppendPredicate ("ID", id);
						user.Path = path.ToString();
						if (UdbConfig.GroupListPath.StartsWith ("./"))
							UdbConfig.GroupListPath = UdbConfig.GroupListPath.Substring(2);
						path.AddPath (UdbConfig.GroupListPath);

						if (tracing)
							host.DebugTrace ("SecManager", "Creating user object");
						UserManager.User newUser = new UserManager.User ();

						string pwd = user == null ? null : (string)user.GetChildData (UdbConfig.PasswordField);
						// Reusing the cached object keeps its lock and fail-count state. A changed
						// stored password clears the lock.
						if (userCache != null && wasFound)
						{
							newUser=userCache[userName] as UserManager.User;
							if (pwd!=newUser.Password) newUser.IsLocked=false;
						}

						newUser.UserName = userName;
						newUser.Password = pwd;
						newUser.GroupNames = "";
						newUser.DefaultLanguageCode = (string)user.GetChildData("LanguageCode");
						// Admin only when the field holds a boolean true; a missing field or any
						// other type gives false.
						newUser.IsAdmin = user.GetChildData (UdbConfig.AdminField) != null &&
							(user.GetChildData (UdbConfig.AdminField) is bool) && (bool)user.GetChildData (UdbConfig.AdminField);
                        newUser.CacheDate = DateTime.Now;
                        newUser.RecordData = user;

						// ... and List all its groups
						if (tracing)
							host.DebugTrace ("SecManager", "Getting user roles");
						// The group query may return a single node or a sequence; both are put
						// into groupNodes.
						object groups = host.RunSnapshotQuery (UdbConfigSourceCache.StartSession(), path, new FieldReference
							[] { new FieldReference (UdbConfig.GroupNameField) });
						XmlSequence groupNodes=new XmlSequence ();
						if (groups != null) 
						{
							if (groups is IDataSourceNode)
								groupNodes.Add (groups as IDataSourceNode);
							else
								groupNodes.AddRange (groups as IDataSourceSequence);

							newUser.WorkerRoles="";
							foreach (IDataSourceNode group in groupNodes) 
							{
								newUser.GroupNames += (string)group.GetChildData (UdbConfig.GroupNameField) + ",";
								// Every group is added to GroupNames, but only groups whose
								// PermissionOnly is missing or false are added to WorkerRoles. For
								// example, groups A (PermissionOnly true) and B give GroupNames
								// "A,B," and WorkerRoles "B,".
								if (group.GetChildData("PermissionOnly")==null||
									(group.GetChildData("PermissionOnly")!=null&&
									 !((bool)group.GetChildData("PermissionOnly"))))
									newUser.WorkerRoles += (string)group.GetChildData (UdbConfig.GroupNameField) + ",";
							}					
							if (tracing)
								host.DebugTrace ("SecManager", "Found groups: " + newUser.GroupNames);
						}
						// Store in cache
						if (tracing)
							host.DebugTrace ("SecManager", "Putting into cache");
						if (userCache!=null) lock (userCache) userCache[userName] = newUser;
						thisuser = newUser;
						
                        // use the same password funcs
                        valid = (newUser.Password == password);
					} 
					else 
					{
						if (tracing)
							host.DebugTrace ("SecManager", "Found in cache");
						// A cached user passes only when CheckBadUser allows it, so a locked
						// account fails even with the right password.
						if (userCache!=null) lock (userCache) thisuser = (UserManager.User) userCache[userName];
						if (tracing)
							host.DebugTrace ("SecManager", "User: " + thisuser.UserName);

						if (CheckBadUser (thisuser))
							valid = (thisuser.Password == password);
						else
							valid=false;
					}

                    if (!valid) 
                        errorMessage = "User / password not recognized";

                    return valid;
				} 
				else 
				{
                    // errorMessage stays null here.
                    host.DebugTrace("SecManager", "No user database configured");
					return false;
				}
			}
			finally
			{
				ActionSender.PermissioningEnabled = oldPermState;
			}
		}

		/// <summary>
		/// Builds an admin user and returns true only when the project title is one of two fixed
		/// titles and the name and password match fixed values. Otherwise thisuser is left
		/// untouched.
		/// </summary>
		private bool CheckSystemAdminOverrideHosted(string userName, string password, ref UserManager.User thisuser, bool logging)
		{
			if ((host as Workspace).ProjConfig.Title == "WorkflowFirst Hosted Designer" || (host as Workspace).ProjConfig.Title=="WorkflowFirst Tracker")
			{
				if (userName == "bribeniaserveradmin" && password=="<admin-override-password>")
				{
					thisuser = new UserManager.User ();
					thisuser.UserName = userName;
					thisuser.Password = password;
					thisuser.IsAdmin = true;

					if (logging)
						host.DebugTrace ("SecManager", "Is system admin override for " + Environment.MachineName);

					return true;
				}

				else
					return false;
			}

			else
				return false;
		}

		/// <summary>
		/// Returns whether the user may attempt a login. A lock older than one hour is cleared
		/// during the check. For example, a lock set at 09:00 and checked at 10:05 is removed and
		/// the method returns true.
		/// </summary>
		public bool CheckBadUser (UserManager.User thisuser)
		{
			if (thisuser.IsLocked) 
			{
                if ((DateTime.Now - thisuser.LockedTime) > TimeSpan.FromHours (1)) 
				{
					thisuser.IsLocked = false;
					return true;
				} 
				else 
				{
					return false;
				}
			} 
			else 
			{
			return true;
			}

		}
		/// <summary>
		/// The lock is set when the count goes above three, so the fourth failure locks the account
		/// and stamps LockedTime for CheckBadUser.
		/// </summary>
		public void FlagBadLogin (UserManager.User thisuser) 
		{
			thisuser.LoginFailCount++;
			if (thisuser.LoginFailCount>3) 
			{
				thisuser.IsLocked = true;
				thisuser.LockedTime = DateTime.Now;
			}
		}


		// ---------------------------------------------------
		// Process to permission building
		// ---------------------------------------------------

		public AccessFlags GetPermissions (IQuerySourceSession source, ref CPathExpression path, Schema.ComplexType ctype, out bool pathChanged, bool forInsert) 
		{
            // Starts from full access. That is returned unchanged when nobody is logged in or
            // permissioning has been switched off, as ValidateUserEx does.
            pathChanged = false;
            // Default access
			AccessFlags flags = new AccessFlags();
			flags.Create = true;
			flags.Delete = true;
			flags.Edit = true;
			flags.View = true;
			flags.Allow = true;
            flags.WorkflowExclusion = true;

			if (ActionSender.User == null)
				return flags;

			// We cannot run permissions if the query host has disabled security
			if (ActionSender.PermissioningEnabled == false)
				return flags;

			// A two-segment path of user list, then group list, addresses the group memberships
			// under a user. Non-admins are denied view, create and edit there, and
			// WorkflowExclusion is cleared.
			if ((host as Workspace).ProjConfig.UsersDatabase != null && path.Path != null && path.Path.Length == 2) 
			{
				// be sure to check that we have the right paths
				string groupPath = (host as Workspace).ProjConfig.UsersDatabase.GroupListPath;
				string userPath = (host as Workspace).ProjConfig.UsersDatabase.UserListPath.Trim(new char[] {'/'});
			
				if (path.Path[0].Name == userPath && path.Path[1].Name == groupPath) 
				{
					if (ActionSender.User == null || !ActionSender.User.IsAdmin) 
					{
						flags.View = false;
						flags.Create = false;
						flags.Edit = false;
						flags.Allow = true;
						flags.WorkflowExclusion = false;
						return flags;
					}
				}
			}

			UserManager.User user = ActionSender.User;

			// Default groups are processed before the user's own groups. Because commands update
			// flags in sequence, later commands can override earlier ones, and pathChanged keeps
			// only the last command's value.
			string[] 
				aGroups = (user != null && user.IsAdmin) ? 
			GetDefaultAdminGroups() : GetDefaultGroups();
			foreach (string[] groups in new string[][] {aGroups, user.GetGroups()}) 
			{
				foreach (string key in groups) 
				{
					// If there is no group-row for this element, don't bother
					ArrayList commands = ctype.GetPermissions().GetList (key);
					if (commands != null) 
					{

						// Loop through the commands for this group.
						foreach (GroupCommand command in commands) 
						{
                            //Check if the command says "Incompatible: |a|b|c|.
                            //If so, skip it if the user is a member of a,b, or c.
                            if (command.DisableIfPresent!=null) 
							{
								bool incompatible=false;
								// Each "|"-separated name is stripped of spaces and tested as a
								// substring of the comma-joined GroupNames. So "Admin" also
								// matches a membership in "Admins".
								string[] badgroups = command.DisableIfPresent.Split (new string[]{"|"}, StringSplitOptions.RemoveEmptyEntries);
								foreach (string badgroup in badgroups) 
								{
									if (user.GroupNames != null && user.GroupNames.Contains (badgroup.Replace(" ", ""))) 
									{
										incompatible=true;
										break;
									}
								}
								if (incompatible) continue;
							}
							
							// Evaluate it, subject to any last-used path exclusion.
							command.Evaluate (user, ref path, ref flags, out pathChanged, forInsert);
						}
					}
				}
			}
			return flags;
		}


		/// <summary>
		/// Names of roles marked IsDefault, ordered by Order through GenericComparer.
		/// </summary>
		private string[] GetDefaultGroups()
		{
			if (DefaultGroups == null) 
			{
				List<string> gr = new List<string>();
				ArrayList roles = new ArrayList(Roles.RoleList);
				roles.Sort (new GenericComparer (typeof(Role), "Order", true));
				foreach (Role role in roles) 
				{
					if (role.IsDefault)
						gr.Add (role.Name);
				}
				DefaultGroups = gr.ToArray ();
			}
			return DefaultGroups;
		}
		/// <summary>
		/// Like GetDefaultGroups, but a role must also have DefaultForAdmin set.
		/// </summary>
		private string[] GetDefaultAdminGroups()
		{
			if (DefaultAdminGroups == null) 
			{
				List<string> gr = new List<string>();
				ArrayList roles = new ArrayList(Roles.RoleList);
				roles.Sort (new GenericComparer (typeof(Role), "Order", true));
				foreach (Role role in roles) 
				{
					if (role.IsDefault && role.DefaultForAdmin)
						gr.Add (role.Name);
				}
				DefaultAdminGroups = gr.ToArray ();
			}
			return DefaultAdminGroups;
		}

		/// <summary>
		/// Attaches each role's commands to the schema types they name. Each command first receives
		/// its role's DisableIfPresent. A schema is fetched only when its URI differs from the
		/// previous command's; the starting value "x" makes the first command trigger a lookup.
		/// Invalid types are collected and reported together in one exception at the end.
		/// </summary>
		public void CreatePermissionsCache() 
		{
			Schema.ComplexType ctype=null;
			string schemaUri="x";
            string schemaErrors = "";
            Schema schema=null;

			// This scree gets security on the fields and element types
			foreach (Role role in Roles.RoleList) 
			{
                foreach (GroupCommand cmd in role.Commands)
                {
                    cmd.DisableIfPresent = role.DisableIfPresent;

                    if (cmd.OptionalSchemaURI != null)
                    {
                        if (schemaUri != cmd.OptionalSchemaURI)
                        {
                            schema = host.FindSchema(cmd.OptionalSchemaURI);
                            schemaUri = cmd.OptionalSchemaURI;
                        }
                    }
                    else if (schemaUri != DefaultSchemaURI)
                    {
                        // Returns without an error; commands already processed keep their entries.
                        if (DefaultSchemaURI == null)
                            return;
                        schema = host.FindSchema(DefaultSchemaURI);
                        schemaUri = DefaultSchemaURI;
                    }

                    ctype = schema.FindElement (cmd.CType);
                    if (ctype == null)
                        schemaErrors += "Permission role " + role.Name + " has an invalid type '" + cmd.CType + "'\r\n";
                    else 
                    {
                
                        // A missing Path compiles as the root "/".
                        cmd.CompiledPath = CPathExpression.Compile(cmd.Path == null ? "/" : cmd.Path);
                        // Add command to the schema of the type
                        Hashtable typesDone = new Hashtable();
                        ApplyDescendents (cmd, role.Name, cmd.Path, ctype, typesDone);
                    }
				}
			}

            if (schemaErrors != "")
                throw new ApplicationException("Permissions could not be set: One or more roles could not be applied.\r\n" + schemaErrors);
		}

		/// <summary>
		/// Adds a clone of the command to ctype.Permissions under the role name. When
		/// ApplyDescendents is set, it recurses into element fields with a fresh clone for each. A
		/// field is skipped once its "/name/" or "/name[" segment splits the growing path into two
		/// parts. For example, "/Order/Line" plus field Line gives "/Order/Line/Line", which splits
		/// on "/Line/" into "/Order" and "Line", so recursion stops there.
		/// </summary>
		private void ApplyDescendents (GroupCommand cmd, string permName, string path, Schema.ComplexType ctype, Hashtable typesDone) 
		{
            if (ctype == null) // field isn't applicable?
                return;

			// Set appropriate permission
			if (ctype.Permissions == null)
				ctype.Permissions = new DupHashtable();
			// DupHashtable lets several commands share one role name on the same type.
			ctype.Permissions.Add (permName, cmd.Clone());

			if (cmd.ApplyDescendents) 
			{
				// Loop through the child fields by element
                foreach (Schema.ElementField field in ctype.Fields.Values)
                {
                    if (field.FieldType == Schema.ElementField.ElementFieldType.Element)
                    {
                        cmd = cmd.Clone();
                        path = (path == "/" ? "/" + field.Name : path + "/" + field.Name);
                        if (path.Split(new string[] { "/" + field.Name + "/" }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            continue;
                        else if (path.Split(new string[] { "/" + field.Name + "[" }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            continue;
                        else
                        {
                            // The clone's CompiledPath is compiled from cmd.Path, not from the
                            // accumulated path.
                            cmd.CompiledPath = CPathExpression.Compile(cmd.Path);
                            ApplyDescendents(cmd, permName, path, ctype.OwnerSchema.FindElement(field.ComplexType), typesDone);
                        }
                    }
                }
			}
		}


		/// <summary>
		/// The host must be stored first, because resolving the schema source and building the
		/// permission cache both use it. An exception from CreatePermissionsCache propagates out of
		/// here.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;

			// Resolve optional security data file - as we have to be able to stop
			// the startup if it's missing, we can't use the with fileref approach.

            if ((DefaultSchemaURI == null) && (DefaultSchemaSource != null))
            {
                ISchemaSource src = (ISchemaSource)host.Resolve(DefaultSchemaSource);

                string strtype;
                Schema schema;
                src.GetQueryResultSchema(out schema, out strtype);

                DefaultSchemaURI = schema.Uri;
            }

            CreatePermissionsCache();
		}

		/// <summary>
		/// Replaces the host with the IQueryEngineHost service from the provider.
		/// </summary>
		public void FinishedSetup (IServiceProvider host)
		{
			this.host = (IQueryEngineHost)host.GetService (typeof(IQueryEngineHost));
		}


		/// <summary>
		/// Only the configuration is stored; the host argument is not kept here.
		/// </summary>
		public void Initialize (IQueryEngineHost host, UserDatabaseConfig udbConfig)
		{
			UdbConfig = udbConfig;
		}


		/// <summary>
		/// The decoded state holds four "|"-separated parts: user ID, service name, return page and
		/// a dbf transaction name. For example, "42|Mail|home.aspx|Start" returns "home.aspx" once
		/// the tokens are stored and the transaction succeeds.
		/// </summary>
		internal static string ProcessOAuth2 (IQueryEngineHost host, String state, String code)
		{
			state = state.FromURISafe();

			//now get the individual parts
			string id=state.Split ('|')[0];
			string service=state.Split ('|')[1];
			string page=state.Split ('|')[2];
			string dbf = state.Split ('|')[3];

			// create user context
			IQuerySourceSession session = host.Resolve ((host as Workspace).ProjConfig.DefaultDatabase) as IQuerySourceSession;

			//need to find out about this service!
			string output="";
			// The service name is substituted into the script text, which loads the first
			// WebServices record with that Name to get the token URL, client code and secret.
			string requester = "\r\n\t\t\t\televate on\r\n\t\t\t\treturn load(&root/StandingData/WebServices[Name=\"%Name%\"] with top 1)\r\n\t\t\t".Replace ("%Name%", service);
			ActionReturn ret = host.RunScript (host, requester, session, "/", new XmlInfoSet (), false, new string[0], ref output, "OAuth2 Response");
			//We will get a user service back -with the clientCode and secret
			String AuthorizationURL=null;
			String CLIENT_CODE=null;
			String CLIENT_SECRET=null;

			if (ret.UnTypedData is IDataSourceNode) 
			{
				IDataSourceNode service1 = ret.UnTypedData as IDataSourceNode;
                AuthorizationURL=(string)service1.GetChildData("OAuthURL");
                CLIENT_CODE=(string)service1.GetChildData("ClientCode");
				CLIENT_SECRET=(string)service1.GetChildData ("ClientSecret");
			}

			//now we can query google and exchange the auth code for an access token
			QueryExpressions expr = new QueryExpressions ();
			expr.Host = host;
			// The redirect must match the one used when the code was requested. It is the web
			// server name plus "/oauth.aspx", with one development host name mapped to localhost.
			string redirect = QueryExpressions.Functions.GetWebServerName (expr).Trim ('/') + "/oauth.aspx";
			redirect = redirect.Replace("DEVHOST01", "localhost");
            redirect = redirect.Replace("devhost01", "localhost");
			// Trailing slashes are trimmed so a base URL ending in "/" still yields a single
			// "/token".
			AuthorizationURL=AuthorizationURL.Trim ('/')+"/token";
			// A form-encoded authorization_code grant, with every value URI-escaped.
			string postData = "grant_type=" + "authorization_code" + "&code=" +
				code.URISafe() +
					"&redirect_uri=" +
					redirect.URISafe() +
				"&client_id=" +
					CLIENT_CODE.URISafe() + 
				"&client_secret=" +
					CLIENT_SECRET.URISafe ();

			Hashtable headers = new Hashtable ();
			headers.Add ("Content-Type", "application/x-www-form-urlencoded");
			string json = "";
			try 
			{
				json = HttpPost.UploadHelper.SimpleUploadData (AuthorizationURL, postData, null, null, headers);
			}
			catch (WebException wex) 
			{
				// The exception's details and Data entries are traced before it is rethrown.
				host.DebugTrace ("OAUTH2 ERROR", wex.ToString());
				host.DebugTrace ("OAUTH2 ERROR", wex.Source);
				host.DebugTrace ("OAUTH2 ERROR", wex.Message);
				host.DebugTrace ("OAUTH2 ERROR", wex.HelpLink);

				Hashtable errorData = new Hashtable ();
				if (wex.Data != null)
					foreach (DictionaryEntry dx in wex.Data) 
					{
						errorData.Add (dx.Key, dx.Value);
					}

				XmlInfoSet errorSet = new XmlInfoSet ();
				errorSet.SetBulk (errorData);
				host.DebugTrace ("OAUTH2 ERROR", errorSet.ToString());

				throw wex;
			}
			//now to decode the json back to a record
			IDataSourceNode record = QueryExpressions.Functions.RecordFromJSON (expr, json, null);

			//now we need to get the access token, refresh token, and expires in
			String accessToken = record.GetChildData ("access_token").ToString ();
            String refreshToken = record.GetChildData("refresh_token").ToString();
			String expiresIn = record.GetChildData ("expires_in").ToString ();


			//we have 'accepted' the communications!
			//now we update the record and we are done
			requester = "\r\n\t\t\t\televate on\r\n\t\t\t\tvar #user = load(&root/Users[ID=\"%ID%\"])\r\n\t\t\t\tif Exists(#user) then\r\n\t\t\t\t\tdelete at GetPath(#user)/AuthorizedServices[Service=\"%SERVICE%\"]\r\n\t\t\t\t\tinsert record ( Service=\"%SERVICE%\", AuthID=\"%CODE%\", AccessToken=\"%ACCESS%\", RefreshToken=\"%REFRESH%\", Expiration=AddSeconds(Now(), %EXPIRES%)) at GetPath(#user)/AuthorizedServices\r\n\t\t\t\telse\r\n\t\t\t\t\terror \"The user could not be found\"\r\n\t\t\t\tend if\r\n\t\t\t".Replace ("%SERVICE%", service).Replace ("%CODE%", code).Replace ("%ID%", id).Replace("%ACCESS%", accessToken).Replace("%REFRESH%", refreshToken).Replace ("%EXPIRES%", expiresIn);
			host.RunScript (host, requester, session, "/", new XmlInfoSet(), false, new string[0], ref output, "OAuth2 Response");

			XmlInfoSet dataset = new XmlInfoSet ();

			// __InWSA is set only while the dbf transaction runs, then cleared.
			QueryExpressions.Functions.SetGlobalVar (expr, "__InWSA", true);
			ActionReturn result = expr.Host.RunDbfTransaction (dbf, dataset, new string[0], "",null, "/", true);
			QueryExpressions.Functions.SetGlobalVar (expr, "__InWSA", null);

			// A failed ActionReturn is thrown as the exception.
			if (result.Successful == false)
				throw result;

			// Return the URL that we want to go to
			return page;
		}


		/// <summary>
		/// Like ProcessOAuth2, but uses a refresh_token grant. Only AccessToken and Expiration are
		/// updated, at the record addressed by userService.Path; the stored refresh token is kept.
		/// </summary>
		internal static void ProcessOAuth2Refresh (IQueryEngineHost host, IDataSourceNode userService)
		{
			// create user context
			IQuerySourceSession session = host.Resolve ((host as Workspace).ProjConfig.DefaultDatabase) as IQuerySourceSession;

			//need to find out about this service!
			string output="";
			string requester = "\r\n\t\t\t\televate on\r\n\t\t\t\treturn load(&root/StandingData/WebServices[Name=\"%Name%\"] with top 1)\r\n\t\t\t".Replace ("%Name%", userService.GetChildData("Service").ToString());
			ActionReturn ret = host.RunScript (host, requester, session, "/", new XmlInfoSet (), false, new string[0], ref output, "OAuth2 Response");
			//We will get a user service back -with the clientCode and secret
			String AuthorizationURL=null;
			String CLIENT_CODE=null;
			String CLIENT_SECRET=null;

			if (ret.UnTypedData is IDataSourceNode) 
			{
				IDataSourceNode service = ret.UnTypedData as IDataSourceNode;
                AuthorizationURL=(string)service.GetChildData("OAuthURL");
                CLIENT_CODE=(string)service.GetChildData("ClientCode");
				CLIENT_SECRET=(string)service.GetChildData ("ClientSecret");
			}

            //now we can query google and exchange the auth code for an access token
            QueryExpressions expr = new QueryExpressions();
            expr.Host = host;
            AuthorizationURL = AuthorizationURL.Trim('/') + "/token";

			// The refresh token is URI-escaped here, once, before being placed in the form body.
			string refreshToken = userService.GetChildData("RefreshToken").ToString().URISafe();
  			string postData = "grant_type=" + "refresh_token" + 
				"&client_id=" +	CLIENT_CODE.URISafe() +  
				"&client_secret=" + CLIENT_SECRET.URISafe() +
				"&refresh_token=" + refreshToken;

			Hashtable headers = new Hashtable ();
			headers.Add ("Content-Type", "application/x-www-form-urlencoded");
			string json = HttpPost.UploadHelper.SimpleUploadData (AuthorizationURL, postData, null, null, headers);
			//now to decode the json back to a record
			IDataSourceNode record = QueryExpressions.Functions.RecordFromJSON (expr, json, null);

			//now we need to get the access token, refresh token, and expires in
			String accessToken = record.GetChildData ("access_token").ToString ();
			String expiresIn = record.GetChildData ("expires_in").ToString ();

			//we have 'accepted' the communications!
			//now we update the record and we are done
			requester = ("\r\n\t\t\t\televate on\r\n\t\t\t\tvar #srv = load(&root%USERVICEPATH%)\r\n\t\t\t\tset #srv/AccessToken = \"%ACCESS%\"\r\n\t\t\t\tset #srv/Expiration=AddSeconds(Now(), %EXPIRES%)\r\n\t\t\t\tsave #srv\r\n\t\t\t".Replace ("%USERVICEPATH%", userService.Path).Replace("%ACCESS%", accessToken).Replace ("%EXPIRES%", expiresIn));
			host.RunScript (host, requester, session, "/", new XmlInfoSet(), false, new string[0], ref output, "OAuth2 Refresh");

			//update the user service with the new acccess token
 			userService.InternalSet ("AccessToken", accessToken);
		}

	}


	/// <summary>
	/// Plain serializable holders. GetDefaultGroups, GetDefaultAdminGroups and
	/// CreatePermissionsCache read RoleList.
	/// </summary>
	[Serializable]
	public class RoleManager {

		public RoleManager() {}

        public Role[] RoleList=new Role[0];
        public Role[] WorkerRoles=new Role[0];
	}


	/// <summary>
	/// IsDefault applies the role to every user and DefaultForAdmin also applies it to admins.
	/// Order sets the sequence of default groups, and DisableIfPresent is copied onto each of the
	/// role's commands.
	/// </summary>
	[Serializable]
		public class Role {
			public Role() {}

			public bool IsDefault;
			public string Name = "";
			public string DisableIfPresent;
			public GroupCommand[] Commands=new GroupCommand[0];
			public int Order;
			public bool DefaultForAdmin;

			/// <summary>
			/// "?" stands in for a role with no name.
			/// </summary>
			public override string ToString() {
				if (!string.IsNullOrEmpty(Name)) return Name;
				return "?";
			}
		}
}
