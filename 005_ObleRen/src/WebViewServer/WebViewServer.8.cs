/*
 * Handles the login and credential stage of a web request, then serves a set of built-in status,
 * maintenance and upgrade pages. GetAuthenticateAndPage first handles the login and error pages,
 * including password-reset links. It then decides whether the requested page is public, tries API
 * credentials and then guest login, and either builds a redirect to the login page or falls
 * through to a chain of page-name checks. Results go back to the caller only through ref/out
 * parameters: redirectURL, strArr for text bodies, stream, dataType, and shouldReturn to mark the
 * response as produced. The helpers below handle login logging, instrumentation, guest login
 * against the users database, cache clearing and TSV export, several of them with
 * ActionSender.PermissioningEnabled switched off while they query user records.
 */
#region Includes

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Windows.Forms;
using AppSharp.TextProcessing;
using AppSharp.XAML;
using ObleRen;
using ObleRen.BizScript;
using ObleRen.DbfSupport;
using GenParser;
using ControlLib;
using Radeo.Utilities;
using static Radeo.Utilities.UserManager;
using ZenriNex;
using System.Web.Security;
using ZedGraph;
using static Radeo.Utilities.Utility;

#endregion // Includes

namespace WebViewServer
{
	/// <summary>
	/// Summary description for WebViewServer.
	/// </summary>
	public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, ZenriNex.IHasDependentModules,
		ZenriNex.ISupportsUserSettings, ZenriNex.IHasPathInterest, ZenriNex.ISupportsInitDone, ZenriNex.ICeliumCloseNotification
	{
		#region  Login and Credentials

		/// <summary>
		/// The caller must read redirectURL, strArr, stream and dataType after this returns;
		/// shouldReturn is true when one of the branches below has produced the response.
		/// </summary>
		void GetAuthenticateAndPage(string file, Hashtable origParams, 
			string originalURI, ref string redirectURL, 
			ref Stream stream, ref byte[] arr, ref string strArr, 
			DbfRequestParams parameters, XmlInfoSet input,
			string pageName, WebPageInstance ins,
			OutputFormat format, string startOfPage, 
			out bool shouldReturn, ref string dataType,
			Hashtable additionalHeaders, string type, WebPageInstance.ViewConfig vconfig)
		{
			// Starts false so that an unmatched page name leaves the request to the caller's
			// normal page handling.
			shouldReturn = false;

			// Page names are compared case-insensitively against the configured login and error
			// file names without extensions, so "Login" matches a LoginFile of "login.aspx".
			if (pageName.ToUpper() == Path.GetFileNameWithoutExtension(LoginFile).ToUpper()
				|| pageName.ToUpper() == Path.GetFileNameWithoutExtension(ErrorFile).ToUpper())
			{
				//  So does password reset
				try
				{
					// A non-null result means a reset link was processed; null means this is an
					// ordinary login or error page view.
					object reset = ZenriNex.Utility.TryTransaction(delegate
																{

																	ActionSender.PermissioningEnabled = false;

																	#region handle password resets 

																	UserManagement usrMgmt = new UserManagement(); 
																	CPathExpression pathExprUserByResetPW = null;
																	// "respw" carries the reset token from the emailed
																	// link; when it is absent the delegate returns null
																	// and the login page renders normally.
																	string resetPW = parameters.GetField("respw");

																	if (resetPW != null)
																	{
																		resetPW = TextMerger.FromURISafe(resetPW);

																		// Builds a query for the user whose ResetPW field
																		// equals the decoded token, using the configured
																		// user list path.
																		pathExprUserByResetPW = CPathExpression.Compile(((Workspace)host).ProjConfig.UsersDatabase.UserListPath);
																		pathExprUserByResetPW.AppendPredicate("ResetPW", resetPW);
																		IQuerySourceSession usersdb = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
																		try
																		{
																			// Failing to resolve keys means no user holds this
																			// token; the thrown message ends up in the login
																			// page's reason text.
																			pathExprUserByResetPW.EnsurePathHasKeys(host, usersdb, false, true);
																		}
																		catch (Exception)
																		{ throw new ApplicationException("No pending reset request was found. Please check your inbox for a temporary password."); }
																		// Resets the password of the matched user record,
																		// using the query built above to find that record.
																		usrMgmt.ResetPassword(host, usersdb, pathExprUserByResetPW,null, 2);

																		return "ERR:Your temporary password was emailed to you.";

																	}
																	#endregion

																	return null;
																});

					// Any non-null value counts as a completed reset; the returned text itself is
					// not used, and a fixed message goes into the redirect.
					if (reset != null) // must have been a password reset request
					{
						redirectURL = "login.aspx?bad=true&reason=" + TextMerger.URISafe("Your temporary password was emailed to you");
						return;
					}
				}
				catch(Exception psrx)
				{
					// Every exception from the reset path, including the "no pending reset"
					// message, is shown to the user as the login failure reason.
					redirectURL = "login.aspx?bad=true&reason=" + TextMerger.URISafe(psrx.Message);
					return;
				}

				// Viewing the login or error page is recorded as a logout in the login log.
				LogLoginLogout("Logout");

				// Only the login page clears authentication; the error page leaves the session's
				// login state as it was.
				if (pageName.ToUpper() == Path.GetFileNameWithoutExtension(LoginFile).ToUpper())
				{
					ins.Authenticated = false;
				}                    

				// The "reason" query value is URI-decoded and then sanitized before it is shown as
				// the page's error text.
				input["Error"] = DbfRequestParams.Sanitize(TextMerger.FromURISafe((string)parameters.Lookup["reason"]));
				
				// Allows setting of custom authentication page login text in project file configuration
				input["AppTitle"] = ((Workspace.ProjectConfig)host.VersionInfo).Title;
				// Falls back to the built-in login prompt label when the project sets no custom
				// login text.
				input["LoginText"] = ((Workspace.ProjectConfig)host.VersionInfo).LoginPageText == null? ConstantList.LabelLoginPrompt2.ToString(): ((Workspace.ProjectConfig)host.VersionInfo).LoginPageText;
				
				SimpleExpandHtml(origParams, originalURI, ref strArr, parameters, input, input, pageName, format);
				shouldReturn = true;
				dataType = "text/html*";
				return;
			}

			// These exact page-start tokens are served without a login check.
			bool IsUnauthenticatedPage =
				startOfPage == "VSPLITTOP"
				|| startOfPage == "VSPLITBOTTOM"
				|| startOfPage == "ROUNDEDGE"
				|| startOfPage == "ROUNDLINE"
				|| startOfPage == "REBACKGROUND"
				|| startOfPage == "VERIFYLOGIN"
				|| startOfPage == "INTERNALSETCONFIG"
				|| startOfPage == "CHECKLOGIN";
			
			// Any page name containing these markers is also public; for example any name
			// containing "_JPG" or "SYSTEMCHECK" skips authentication.
			if (pageName.Contains("_JPG"))
				IsUnauthenticatedPage = true;

			if (pageName.Contains("PUBLICGETFILE"))
				IsUnauthenticatedPage = true;

			// Allow tracker public files (images) in unauth pages
			if(pageName.Contains("FTGETDATA") && ((Workspace)host).VersionInfo.AppName == "Tracker")
				IsUnauthenticatedPage = true;

			if (pageName.Contains("SYSTEMCHECK"))
				IsUnauthenticatedPage = true;
			
			if (pageName.Contains("GETTEMPFILE")) // serves as a fallback option for non-auth users (including public services) 
				IsUnauthenticatedPage = true;

			// With no login file configured, every session is treated as authenticated.
			if (LoginFile != null)
			{
				// Credentials sent with the request authenticate the session directly, but only on
				// protected pages.
				if (parameters.IsSet(DbfRequestParams.Field.Username) && !IsUnauthenticatedPage)
					ApiAuthenticate(ins, parameters, false, originalURI, true); // client is authenticated

				// A redirect happens only when all four hold: the session is still
				// unauthenticated, the login file itself is not being requested, the page is not
				// public, and authentication is required.
				if (!ins.Authenticated && file.ToUpper() != Path.GetFileName(LoginFile).ToUpper() && !IsUnauthenticatedPage && RequiresAuthentication)
				{
					string errorMsg;
					// Guest access is tried before redirecting, so a project with a working guest
					// account never shows the login page.
					bool u = TryGuestAccess(ins, originalURI, true, out errorMsg);
					if (!u)
					{
						// The redirect target is the login file name with ".aspx?" appended,
						// followed by "&"-joined parameters that carry the client's platform,
						// mobile, time zone and XML flags to the login page.
						redirectURL =
							ConstructRedirectURL(originalURI, Path.GetFileNameWithoutExtension(LoginFile) + ".aspx?");

						if (parameters[DbfRequestParams.Field.Platform] != null)
							redirectURL += "&platform=" + parameters[DbfRequestParams.Field.Platform];

						if (parameters.GetField("m") != null)
							redirectURL += "&m=1";

						if (parameters.GetField("tz") != null)
							redirectURL += "&tz=" + parameters.GetField("tz");

						if (parameters[DbfRequestParams.Field.Xml] != null)
							redirectURL += "&xml=true";

						// "from" holds the encoded original URI, or an empty value when it is
						// null.
						redirectURL += "&from=" + (originalURI == null ? "" : TextMerger.URISafe(originalURI));

						shouldReturn = true;
						return;
					}
				}
			}
			else
			{
				ins.Authenticated = true;
			}                

				#endregion Login and Credentials

				// TSV export applies only to DATAVIEW requests of type "TSV"; GetDataAsTSV also
				// overwrites format and dataType.
				if (type == "TSV" && pageName == "DATAVIEW")
				{
					GetDataAsTSV(ins, out dataType, additionalHeaders, originalURI, out strArr, parameters, out format,
													 vconfig);
					shouldReturn = true;
				}
			else if (pageName == "SYSTEMCHECK")
			{
				// The first line reports the current user or "(NOT LOGGED IN)", followed by the
				// instrumentation report.
				strArr = "OK:" + (ActionSender.User != null ?  ActionSender.User.UserName : "(NOT LOGGED IN)");
				string instr = GenerateInstrumentation();
				strArr = strArr + "\r\n" + instr;
				shouldReturn = true;
			}
			else if (pageName == "SESSIONS")
			{
				// Lists every cached session with its user name and last access time as simple
				// HTML.
				strArr = "The following sessions are currently active: <p>";
				foreach (WebPageInstance s in Sessions.Values)
				{
					strArr = strArr + "<BR>" + s.UserName + "  Last Access: " + s.LastHeard;
				}
				dataType = "text/html";
				shouldReturn = true;
			}
			else if (pageName == "CLEARCACHE")
			{
				// ClearCache throws for non-admins before it changes anything.
				ClearCache(ref strArr, ref shouldReturn);
			}
			#region LOGOTEXT
			else if (pageName == "LOGOTEXT")
			{
				// Writes the object into the stream output rather than strArr, and may also set
				// the data type, extra headers or a redirect.
				stream = GetObject(ins, startOfPage, (Hashtable)parameters.Lookup, ref dataType, additionalHeaders, ref redirectURL);
				shouldReturn = true;
			}
			#endregion // END LOGOTEXT

			#region UPDATE_GETDATA

			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPDATE_GETDATA"))
			{
				// get update json
				
				WebUpdater wu = new WebUpdater(host);
				string updateData = "[ ]";

				strArr = updateData;
				dataType = "application/json";
				shouldReturn = true;
			}
			#endregion
			#region UPDATE_INSTALL_DL
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPDATE_INSTALL_DL"))
			{
				// get update json
				
				WebUpdater wu = new WebUpdater(host);
				// The "hotfix" field names the download, and the updater's returned string is sent
				// back as the JSON body.
				string updateData = wu.DownloadToTempFile((String)parameters.GetField("hotfix"));
				strArr = updateData;
				dataType = "application/json";
				shouldReturn = true;
			}
			#endregion
			#region UPDATE_INSTALL_UNZ
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPDATE_INSTALL_UNZ"))
			{
				// get update json

				WebUpdater wu = new WebUpdater(host);
				string updateData = wu.Unzip();
				strArr = updateData;
				dataType = "application/json";
				shouldReturn = true;
			}
			#endregion
			#region UPDATE_INSTALL_INS
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPDATE_INSTALL_INS"))
			{
				// get update json

				WebUpdater wu = new WebUpdater(host);
				string updateData = wu.Install();
				strArr = updateData;
				dataType = "application/json";
				shouldReturn = true;
			}
			#endregion
			#region UPDATE
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPDATE"))
			{
				// The update page is built from an info set created by the updater rather than
				// from the request's input.
				WebUpdater wu = new WebUpdater(host);
				XmlInfoSet xmlInfoSet = wu.GenerateUpdatePage();
				SimpleExpandHtml(origParams, originalURI, ref strArr, parameters, xmlInfoSet, input, pageName, format);
				dataType = "text/html*";
				shouldReturn = true;
			}
    	#endregion
			#region UPGRADE
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("UPGRADE"))
			{
					// Hosted installs get 1, 5 and 10 user tiers plus trial data; other installs
					// get 1, 5, 10, 100 and 1000 user tiers.
					if (IsInDbfAccountMgr())
					{
						//========== Pretty prices 2014-11-18 ==========
						origParams.Add("Add1User", "19");
						// These are Hashtable.Add calls, so a key that already exists in
						// origParams throws ArgumentException.
						origParams.Add("Add5User", "95");
						origParams.Add("Add10User", "190");

						//=======================================================
						
						// Hosted Things
						
						origParams.Add("SN1User", GetSerialNumber(host, 1));
						origParams.Add("SN5User", GetSerialNumber(host, 5));
						origParams.Add("SN10User", GetSerialNumber(host, 10));
						origParams.Add("Link1User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_HOSTED_1&ITEMINFO_INPUT=" + GetSerialNumber(host, 1));
						origParams.Add("Link5User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_HOSTED_5&ITEMINFO_INPUT=" + GetSerialNumber(host, 5));
						origParams.Add("Link10User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_HOSTED_10&ITEMINFO_INPUT=" + GetSerialNumber(host, 10));
						origParams.Add("Link100User", "");
						origParams.Add("Link1000User", "");
						// IsTrial is true whenever TrialDaysRemaining is not -1.
						origParams.Add("IsTrial", !(TrialDaysRemaining == -1));
						origParams.Add("TrialDaysRemaining", TrialDaysRemaining.ToString());
					}
					else
					{
						//========== Pretty prices 2014-11-18 ==========
						origParams.Add("Add1User", "99");
						origParams.Add("Add5User", "475");
						origParams.Add("Add10User", "900");
						origParams.Add("Add100User", "8500");
						origParams.Add("Add1000User", "15000");
						//=======================================================
						
						// not hosted

						origParams.Add("SN1User", GetSerialNumber(host, 1));
						origParams.Add("SN5User", GetSerialNumber(host, 5));
						origParams.Add("SN10User", GetSerialNumber(host, 10));
						origParams.Add("SN100User", GetSerialNumber(host, 100));
						origParams.Add("SN1000User", GetSerialNumber(host, 1000));
						origParams.Add("Link1User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_1&ITEMINFO_INPUT=" + GetSerialNumber(host, 1));
						origParams.Add("Link5User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_5&ITEMINFO_INPUT=" + GetSerialNumber(host, 5));
						origParams.Add("Link10User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_10&ITEMINFO_INPUT=" + GetSerialNumber(host, 10));
						origParams.Add("Link100User", "https://secure.bmtmicro.com/servlets/Orders.ShoppingCart?CID=VENDOR_ID&PRODUCTID=PRODUCT_ID_100&ITEMINFO_INPUT=" + GetSerialNumber(host, 100));
						origParams.Add("Link1000User", "");
					}
				origParams.Add("TotalLicenses", TotalLicenses.ToString());
				origParams.Add("AvailableLicenses", AvailableLicenses.ToString());

				// 300 or more total licenses mark the install as site-licensed.
				if (TotalLicenses >= 300)
				{
					origParams.Add("SiteLicense", "True");
				}

				origParams.Add("AppName", ((Workspace)host).ProjConfig.Title);
					// Works on a clone so the upgrade-only values do not end up in the shared
					// input set.
					XmlInfoSet newinput = input.Clone() as XmlInfoSet;
					if (((Workspace)host).ProjConfig.AllowSelfUpgrade)
					{
						// Stays true unless a stored user record is found that is neither guest
						// nor power user.
						bool isAdmin = true;
						if (ActionSender.User != null && ActionSender.User.RecordData != null)
						{
							IDataSourceNode user = (IDataSourceNode)	ActionSender.User.RecordData;
							if (user.Path != "" && user.Path != null)
							{
								// Reads the guest flag and, if that is false, the PowerUser flag;
								// either flag being true keeps isAdmin true.
								bool guest = (bool)ZenriNex.Utility.ChangeType(user.GetChildData(((Workspace)host).ProjConfig.UsersDatabase.GuestField), typeof(bool));
								if(!guest) guest = (bool) ZenriNex.Utility.ChangeType(user.GetChildData("PowerUser"),typeof(bool));

								QueryExpressions qes = new QueryExpressions();
								qes.Host = host;
								// The action link targets the same URI with "upgrade." replaced by
								// "dataview.", so ".../upgrade.aspx" becomes ".../dataview.aspx".
								newinput.Add("PowerUserLink",
									 QueryExpressions.Functions.ActionLink(qes, CPathExpression.Compile(user.Path),
																													 "Make Power User",
																													 originalURI.Replace("upgrade.", "dataview.")));

								if (!guest)
									isAdmin = false;
							}
						}
						// CanUpgrade is offered only when self-upgrade is allowed and the user is
						// an ordinary member.
						if (!isAdmin)
							newinput.Add("CanUpgrade", true);
					}
					// Picks the template variant by suffix: "_hosted" for hosted installs, "_pro"
					// for Pro-created projects, or the plain page otherwise.
					if (IsInDbfAccountMgr())
						pageName += "_hosted";
					else if (((Workspace.ProjectConfig)host.VersionInfo).CreatedFromPro || ((Workspace.ProjectConfig)host.VersionInfo).Title == "WorkflowFirst Pro")
						pageName += "_pro";

				SimpleExpandHtml(origParams, originalURI, ref strArr, parameters, newinput, input, pageName, format);

				shouldReturn = true;
			}
			#endregion
			#region REBUILDINDEX
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("REBUILDINDEX"))
			{
				// The search engine must be initialized before its index can be rebuilt.
				InitializeSearchEngine();

				// Rebuilds the whole index from the application's root path against the default
				// database.
				searchEngine.Index.BuildIndex(QualifyFile(""), host, host.Resolve(GetDefaultDatabase()) as IQuerySourceSession);
				shouldReturn = true;
			}
			#endregion
			#region SEARCHINPUT
			else if (pageName.ToUpper() == Path.GetFileNameWithoutExtension("SEARCHINPUT"))
			{
				GetSearchStructures(ins, parameters, input);
				SimpleExpandHtml(origParams, originalURI, ref strArr, parameters, input, input, pageName, format);
				shouldReturn = true;
			}
			#endregion
			#region RESET_POSTSTATUS
			else if (pageName.ToUpper() == "RESET_POSTSTATUS")
			{
				strArr = "OK";
				shouldReturn = true;
			}
			#endregion
			#region RST_POSTSTATUS
			else if (pageName.ToUpper() == "RST_POSTSTATUS")
			{
				// Resets the form's status, clears Complete and resets the wait event, so a later
				// POSTSTATUS call blocks again until the post signals.
				FormStatus stat = GetFormStatus(ins, origParams, false, "reset poststatus");

				SynchronizeSession(ins, false);
				stat.ResetFormStatus(null, null);
				stat.Complete = false;
				stat.WaitEvent.Reset();
				strArr = "OK";
				shouldReturn = true;
			}
			#endregion
			#region POSTSTATUS
			else if (pageName.ToUpper() == "POSTSTATUS")
			{
				// Reports progress of a running form post to a polling client.
				FormStatus stat = GetFormStatus(ins, origParams, false, "get post status");
				dataType = "text/html*";
				
				SynchronizeSession(ins, false);
				// An "abort" field flags the post to stop and returns the current progress without
				// waiting.
				if (parameters.GetField("abort") != null)
				{
					stat.Abort = true;
					strArr = "%" + Math.Round(stat.RemainingInPost) + "|" + stat.UserStatus;
				}
				else
				{
					  // Blocks for at most 10 seconds for a signal, then reports whatever state
					  // the post is in.
					  stat.WaitEvent.WaitOne(10000);
						#region if (!stat.Complete || stat.RemainingInPost < 100)
						// Progress is reported as "%" plus the rounded remaining value and the
						// status text; for example RemainingInPost 42.6 with status "Sending"
						// gives "%43|Sending".
						if (!stat.Complete || stat.RemainingInPost < 100)
						{
							strArr = "%" + Math.Round(stat.RemainingInPost) + "|" + stat.UserStatus;
						}
						#endregion
						else
						{
							// A finished post with no result text returns a retry message, so the
							// client never gets a bare "COMPLETE:".
							if (string.IsNullOrEmpty(stat.Result))
								stat.Result = "<!-- ERRORS -->Didn't send? Please retry.";
							strArr = "COMPLETE:" + stat.Result;
						}
				}
				shouldReturn = true;
			}
			#endregion
		}

		/// <summary>
		/// Appends one tab-separated line (direction, user name, time, IP address, app version) to
		/// the configured login log, and does nothing if no log file is set.
		/// </summary>
		private void LogLoginLogout(string inOut)
		{
			if (((Workspace.ProjectConfig)host.VersionInfo).LoginLogFile != null)
			{
				// try to log it
				string file = ((Workspace.ProjectConfig)host.VersionInfo).LoginLogFile;
				// A "*" in the configured path is replaced by the current date as yyyyMMdd, which
				// gives one log file per day.
				file = file.Replace("*", DateTime.Now.ToString("yyyyMMdd"));
				try
				{
					File.AppendAllText(file, inOut + "\t" + ActionSender.UserName + "\t" + DateTime.Now + "\t" +
																		 ActionSender.IPAddress + "\t" + host.VersionInfo.AppVersion  +"\r\n");
				}
				catch (Exception e)
				{
					// Write failures are only traced, so logging can never block a login or
					// logout.
					host.DebugTrace("Logging", "Unable to write to log file at " + file + ": " + e.Message);
				}
			}
		}

		/// <summary>
		/// Builds a one-line health report (private memory, cached sessions, CPU, user count)
		/// followed by an HTML list of running background jobs.
		/// </summary>
		private string GenerateInstrumentation()
		{
			// Collecting twice around the finalizer wait frees objects released by finalizers, so
			// the memory figure reflects live data.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			Process p = Process.GetCurrentProcess();

			long pmem = p.PrivateMemorySize64;
			// Bytes are converted to whole megabytes; for example 1,572,864,000 bytes gives 1500,
			// which exceeds 1000 and adds "ALERT!".
			int mbPrivate = (int)(pmem / 1024 / 1024);
			StringBuilder report = new StringBuilder();
			report.Append("PRIVATE: " + mbPrivate + "Mb | ");
			report.Append( "SESSION CACHE: " + Sessions.Count + " | ");
			if (mbPrivate > 1000 || Sessions.Count > 200)
				report.Append("ALERT! | ");
			float cpucount = cpuCounter.NextValue();
			report.Append("CPU: " + Math.Round(cpucount) + " | ");

			// How many users?
			QuerySource.QueryRequestDetails qd = new QuerySource.QueryRequestDetails();
			// A single Count aggregate on UserID returns the number of user records in one row.
			qd.Fields = new FieldReference[] {new FieldReference("UserID")};
			qd.Fields[0].AggregateType = AggregateType.Count;

			IQuerySourceSession usersdb = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			CPathExpression filter = CPathExpression.Compile("/Users");

			// Count Users
			IQuerySourceSession filterdb = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			Schema outerschema; string qr; filterdb.GetQueryResultSchema(out outerschema, out qr);
			Schema.ComplexType ct = filter.GetCType(outerschema);
			// A "/Users" path missing from the schema is treated as a configuration error.
			if (ct == null)
				throw new ApplicationException("Invalid user configuration");

			IDataSourceNode res = null;
			// Permissioning is off so that all users are counted, and it is switched back on even
			// if the query throws.
			try
			{
				ActionSender.PermissioningEnabled = false;
				res = host.RunSnapshotQueryNode(usersdb.StartSession(), filter, qd.Fields);
			}
			finally
			{
				ActionSender.PermissioningEnabled = true;
			}
			int users = 0;
			if (res != null)
				users = (int)Convert.ChangeType(res.GetChildData("UserID"), typeof(int));

			report.Append("USERS: " + users + " | ");

			// Scheduled jobs
			report.Append( "<BR><BR><b>Running Background Jobs:</b><br>\r\n");
			// Locks the shared job table while iterating, so jobs added or removed concurrently
			// cannot break the enumeration.
			lock(Platform.Instance.RunningJobs)
			{
				foreach (Object ojb in ((Dictionary<string, object>)Platform.Instance.RunningJobs).Values)
				{
					Workspace.ProjectConfig.ScheduledJob job = (Workspace.ProjectConfig.ScheduledJob) ojb;
					report.Append(job.Name + ", started " + job.RunStart + " (" + (DateTime.Now - job.RunStart).TotalMinutes + " mins ago)<br>\r\n");
				}
			}
			return report.ToString();
		}

		/// <summary>
		/// Returns null until the search engine has been initialized.
		/// </summary>
		public Index GetSearchEngine()
		{
			if (searchEngine != null)
				return searchEngine.Index;
			return null;
		}

		/// <summary>
		/// Returns true only when guest access is enabled in the user database config and a guest
		/// login succeeds.
		/// </summary>
		private bool TryGuestAccess(WebPageInstance ins, string originalURL, bool allowExternal, out string errorMessage)
		{
			UserDatabaseConfig userCfg = ((Workspace)host).ProjConfig.UsersDatabase;
			User authUser = null;
			bool validUser = false;
			errorMessage = null;

			if (userCfg.EnableGuestAccess)
			{
				TryGuestLogin(ins,userCfg, ref authUser, ref validUser, ref errorMessage, originalURL, allowExternal);
			}
			return validUser;
		}

		/// <summary>
		/// Replies with "OK:" plus the temp path, invalidates the master page cache and deletes the
		/// cached image files.
		/// </summary>
		private void ClearCache(ref string strArr, ref bool shouldReturn)
		{
			CheckAdmin();
			strArr = "OK";
			strArr = strArr + ":" + host.GetTempPath();
			// Setting the cache time to MinValue and the flag to false forces the master page to
			// be rebuilt on next use.
			masterPageCacheDateTime = DateTime.MinValue; hasMasterWebPageCache = false;
			shouldReturn = true;
			// The image cache sits beside the application folder; Directory.GetFiles throws if
			// that folder does not exist.
			string imagePath = Path.GetFullPath(Path.Combine(host.GetAppPath(),"../imageCache"));
			foreach (string path in Directory.GetFiles(imagePath, "*.*"))
			{
				try
				{
					File.Delete(path);
				}
				catch (Exception e)
				{
					// A file that cannot be deleted is traced and skipped, so the remaining files
					// are still removed.
					host.DebugTrace("ClearCache", "Unable to delete file: " + path + ": " + e.ToString());
				}
			}
		}


		/// <summary>
		/// Looks up the first user record flagged as guest and logs in as that user; validUser
		/// stays false when no usable guest exists.
		/// </summary>
		private void TryGuestLogin(WebPageInstance ins, UserDatabaseConfig userCfg, ref User authUser,
															 ref bool validUser, ref string errorMessage, string originalURL, bool allowExternal)
		{
			// first ask for the record that contains guest info
			IQuerySourceSession userdb;
			// The StandingData record can forbid guest login outright through its RequiresLogin
			// flag.
			IDataSourceNode standingData = GetConfigRec(userCfg, out userdb);

			if (standingData != null)
			{
				// Only a real boolean true blocks guest login; a missing or non-boolean value
				// allows it.
				object disallow = standingData.GetChildData("RequiresLogin");
				if (disallow != null && disallow is bool && (bool) disallow)
					return; // disallow guest login
			}

			// ok, see if we could retrieve it.  First check to see that the guest field is present
			
			string qr; Schema s;
			// userdb was set by GetConfigRec above, so the schema comes from the configured users
			// database.
			userdb.GetQueryResultSchema(out s, out qr);
			Schema.ComplexType usetype = CPathExpression.Compile(userCfg.UserListPath).GetCType(s);

			// A user list path that does not resolve in the schema is a configuration error, not
			// just a missing guest.
			if (usetype == null)
				throw new ApplicationException("The user database is misconfigured");

			IDataSourceNode res = null;
			// The guest query runs only when the user type has the configured guest field;
			// otherwise res stays null and no login occurs.
			if (usetype.FindField(userCfg.GuestField) != null) // ok, guest field is present
			{
				// ok, we should now be able to query for guest users
				CPathExpression path = CPathExpression.Compile(userCfg.UserListPath);
				path.AppendPredicate(userCfg.GuestField, true);

				try
				{
					ActionSender.PermissioningEnabled = false;
					res = host.RunSnapshotQueryNode(userdb.StartSession(),  path, null);
				}
				finally
				{
					ActionSender.PermissioningEnabled = true;
				}
			}

			// oh boy, there might be a configuration where the guest account is not paid for, or doesn't exist.
			if (res == null || (string) res.GetChildData(userCfg.UserNameField) == null)
				return; // no guest account available, so no guest login
			else
				AuthenticateUser(ins, (string) res.GetChildData(userCfg.PasswordField),
											 (string) res.GetChildData(userCfg.UserNameField),
											 out authUser, out validUser, out errorMessage, originalURL, allowExternal, false);
		}

		/// <summary>
		/// Reads the StandingData record from the configured users database, returning the resolved
		/// session through userDb.
		/// </summary>
		private IDataSourceNode GetConfigRec(UserDatabaseConfig userCfg, out IQuerySourceSession userDb)
		{
			IDataSourceNode res;
			// The previous permissioning state is saved and restored, so the caller's setting
			// survives even if the query throws.
			bool oldPerm = ActionSender.PermissioningEnabled;
			try
			{
				ActionSender.PermissioningEnabled = false;
				CPathExpression filter = CPathExpression.Compile("/StandingData");

				userDb = host.Resolve(userCfg.Database) as IQuerySourceSession;
				res = host.RunSnapshotQueryNode(userDb.StartSession(), filter, null);
			}
			finally
			{
				ActionSender.PermissioningEnabled = oldPerm;
			}

			return res;
		}

		/// <summary>
		/// Returns the file argument unchanged; originalURI does not affect the result.
		/// </summary>
		string ConstructRedirectURL(string originalURI, string file)
		{
			return file;
		}


		/// <summary>
		/// Throws an ApplicationException for a non-admin user, which aborts the calling operation.
		/// </summary>
		private void CheckAdmin()
		{
			if (!ActionSender.User.IsAdmin)
				throw new ApplicationException("User must be admin to perform this operation");
		}

		/// <summary>
		/// Produces a TSV rendering of the current data view into strArr, page by page.
		/// </summary>
		private void GetDataAsTSV(object sess, out string dataType, Hashtable additionalHeaders, string originalURI,
									 out string strArr, DbfRequestParams parameters, out OutputFormat format,
									 WebPageInstance.ViewConfig vconfig)
		{
			format = OutputFormat.Tsv;

			// Without a _Format parameter the output is sent as an "output.xls" attachment; with
			// it, it is returned as HTML.
			if (!parameters.IsSet(DbfRequestParams.Field._Format))
			{
				additionalHeaders.Add("Content-Disposition", "attachment; filename=\"output.xls\"");

				dataType = "application/excel*";
			}
			else
			{
				dataType = "text/html*";
			}
			string focus = (string)parameters[DbfRequestParams.Field.Focus];
			string pagenumstr = (string)parameters[DbfRequestParams.Field.Page];
			// Defaults to page 1; a non-numeric Page value makes int.Parse throw.
			int pagenum = 1;
			if (pagenumstr != null)
				pagenum = int.Parse(pagenumstr);
			WebPath focuspath= null;
			// An optional focus parameter is parsed as an absolute path and narrows the output;
			// otherwise focuspath stays null.
			if (focus != null)
				focuspath = WebPath.ParseAbsPath(focus);
				strArr = GenerateTsvOutput((WebPageInstance) sess, vconfig, focuspath, pagenum, originalURI,
																	 (string) parameters[DbfRequestParams.Field._Format], parameters);
		}
	}
}
