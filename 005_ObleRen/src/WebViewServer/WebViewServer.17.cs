/*
 * Handles several request-side jobs for the web view server: chat-bot messages from a messaging
 * service, system and transaction logging, dropdown HTML for foreign-link fields, thread-slot
 * cleanup, the script debugger page, license registration and function plugins. Chat messages are
 * matched to a stored WebPageInstance per conversation, and the sender is identified through a
 * linked Users record or a code sent by email before the message reaches chat.ProcessMSResponse.
 * Much of the code reads or sets the ambient ActionSender, such as user, chat identity and
 * PermissioningEnabled, and turns permissioning off around lookups before restoring it. Shared
 * state includes chatSessions, AllTransactionsLog and RegisterRetries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AppSharp.XAML;
using ZenriNex;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using ObleRen.BizScript;
using Radeo.Utilities;
using static Radeo.Utilities.UserManager;
using static Radeo.Utilities.Utility;
using XmlDbAdapter;
using System.Web;
using System.Threading;
using System.Net.Sockets;
using System.Data;
using ObleRen;


namespace WebViewServer
{
	public partial class WebViewServer : 
		System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Drops backslashes and double quotes so a value can sit inside a double-quoted CPath
		/// predicate without closing the quote; for example a"b\c becomes abc, and null stays null.
		/// </summary>
		static string CPathLiteral(string s)
		{
			return s == null ? null : s.Replace("\\", "").Replace("\"", "");
		}

		/// <summary>
		/// Parses one bot activity, answers pings, binds the conversation to a session instance,
		/// and identifies the sender if needed through a short dialog. Each dialog step that sends
		/// its own reply returns early. Only a sender who is identified reaches ProcessMSResponse,
		/// which builds the messages to send back.
		/// </summary>
		void ProcessMSBotCommand(WebPageInstance ins, string json, DbfRequestParams parameters)
		{
			if (json == null)
				throw new ApplicationException("Expected JSON");
			// The result is cast with as, so JSON that is not an object leaves obj null.
			XmlInfoSet obj = XmlSequence.FromJSON(json, null) as XmlInfoSet;

			// A message with attachments but no text gets empty text, because later steps call
			// obj["text"].ToString(). A message with neither is dropped without a reply.
			if (obj["text"] == null)
			{
				if (obj["attachments"] == null)
					return;
				obj["text"] = "";
			}
			// track each ID/conversation separately
			string sessID = obj["conversation"] == null ? "XXX" : ((XmlInfoSet)obj["conversation"])["id"].ToString();

			// A ping is echoed back with from and recipient swapped, so the reply goes to the
			// sender.
			if (obj["type"] != null && obj["type"].ToString() == "ping")
			{
				// Ping: send reply
				var from2 = obj["recipient"];
				var to2 = obj["from"];
				obj["from"] = from2;
				obj["recipient"] = to2;
				chat.SendMessage(host, obj, this);
				return;
			}

			// Gotta keep new sessions so they don't mess up conversations...
			lock (chatSessions)
				if (chatSessions.ContainsKey(sessID))
				{
					// Later messages in a known conversation switch to the instance stored by the
					// first message and copy its sender and user into ActionSender, so identity
					// carries across requests; a new conversation stores the current instance.
					ins = chatSessions[sessID];
					ActionSender.Sender = ins;
					ActionSender.User = ins.User;
					ActionSender.UserName = ins.UserName;
				}
				else
					chatSessions.Add(sessID, ins);
			if (ins != null) host.DebugTrace("ms-bot", "Session: " + ins.SessID);
			host.DebugTrace("MSBotCommand", json.ToString());
			XmlInfoSet from = obj["from"] as XmlInfoSet;
			XmlInfoSet to = obj["recipient"] as XmlInfoSet;

			// The recipient here is the bot's side of the chat; its name and id are kept on the
			// instance and used to build the channel string below.
			if (to.GetChildData("name") != null) ins.ChatLastFromName = to.GetChildData("name").ToString();
			if (to.GetChildData("id") != null) ins.ChatLastFromAddress = to.GetChildData("id").ToString();

			XmlInfoSet conversation = obj["conversation"] as XmlInfoSet;
			// Unlike the earlier read, this one has no "XXX" fallback for a missing conversation.
			sessID = conversation["id"].ToString();
			bool initial = false;
			var db = (host.Resolve(GetDefaultDatabase()) as IQuerySourceSession);

			if (from != null)
			{
				string userAdr = from["id"].ToString();
				if (userAdr != null)
				{
					// The chat address joins conversation id and sender id, for example "c1:u7".
					// The same form is stored in and searched for in Users/ChatAddress.
					ActionSender.ChatUserAddress = sessID + ":" + userAdr;
					ActionSender.ChatUserName = from["name"] == null ? null : from["name"].ToString();
					// Channel text is bot name, bot id and serviceUrl joined by '|'.
					ActionSender.ChatUserChannel = ins.ChatLastFromName + "|" + ins.ChatLastFromAddress + "|" + (string)obj["serviceUrl"];
					var u = ins.User;
					var chatAdr = u == null ? null : (string)((u.RecordData as IDataSourceNode).GetChildData("ChatAddress"));
					var chatChan = u == null ? null : (string)((u.RecordData as IDataSourceNode).GetChildData("ChatChannel"));
					// Identification runs when the instance is not authenticated, has no chat
					// session, or has a user record whose ChatAddress or ChatChannel is missing or
					// lacks ':'.
					if (!ins.Authenticated || ins.ChatSession == null
						|| (u != null && u.RecordData != null
						&& (chatAdr==null || !chatAdr.Contains(":") || chatChan==null || !chatChan.Contains(":"))))
					{
						// pe keeps the prior permission flag so the finally block can restore it,
						// even when a reply path returns early.
						bool pe = false;
						try
						{
							pe = ActionSender.PermissioningEnabled;
							ActionSender.PermissioningEnabled = false;
							// The first try is a user already linked to this exact conversation
							// and sender.
							IDataSourceNode user = host.RunSnapshotQueryNode(db.StartSession(), CPathExpression.Compile("/Users[ChatAddress=\"" + CPathLiteral(sessID) + ":" + CPathLiteral(userAdr) + "\"]"), null);
							User usr = null;
							bool authd;
							string err;
							// initial is passed to ProcessMSResponse to mark a message that went
							// through identification; early returns below never get there.
							initial = true;

							if (user == null)
							{
								// Try to authenticate as robot
								try
								{
									// With no linked user, this tries to log in using the sender
									// id as user id and no password. Any exception counts as a
									// failed login.
									AuthenticateUser(ins, null, userAdr, out usr, out authd, out err, "", false, true);
								}
								catch (Exception ex)
								{
									err = ex.Message;
									ins.Authenticated = false;
									authd = false;
								}
								if (authd) user = usr == null? null : usr.RecordData as IDataSourceNode;

								if (user == null)
								{
									// Try asking, and then checking the response...
									ins.Authenticated = false;
									// The dialog step is chosen from the text alone: text
									// containing '@' is taken as an email, text starting with "45"
									// as a code, and anything else gets a prompt for an email.
									var ss = obj["text"].ToString();
									if (ss.Contains("@"))
									{
										// Find email address in users...
										user = host.RunSnapshotQueryNode(db.StartSession(), CPathExpression.Compile("/Users[EMail=\"" + CPathLiteral(ss) + "\"]"), null);
										if (user != null)
										{
											// Send email
											var qexp = new QueryExpressions { Host = host };
											byte[] rnd = new byte[4];
											using (var rng = new RNGCryptoServiceProvider())
												rng.GetBytes(rnd);
											// Four random bytes as a uint, mod 90000, give
											// 0..89999; adding 10000 gives 10000..99999. For
											// example 123456 gives 33456, then 43456, then
											// "4543456". This makes a seven-character code that
											// starts with "45", which is what the code branch
											// checks for.
											string cd = "45" + (10000 + (int)(BitConverter.ToUInt32(rnd, 0) % 90000)).ToString();
											((IChanges)user).TrackChanges = true;
											// Do NOT mark the record as updated! This will cause problems with the DateUpdated stamp...
											user.InternalSet("ChatAuthentication", cd);
											// Only the tracked change to ChatAuthentication is
											// written back, keyed by the record's ID. The code is
											// stored before the email goes out, so the mailed code
											// can be looked up.
											db.StartSession().UpdateAction.ExecuteUpdate("/Users[ID=\"" + ((IDataSource)user).GetChildData("ID") + "\"]", ((IChanges)user).GetChanges(true) as IDataSourceNode, null, false, null);
											QueryExpressions.Functions.EMailUser(qexp, user,
												"Your authentication code",
												"You were sent this email because someone tried to login as you from a messaging service. Your authentication code is "
												+cd+". If it wasn't an authorized request please contact your sytem administrator immediately.", null);
											// Reply
											var from2 = obj["recipient"] as XmlInfoSet;
											var to2 = obj["from"] as XmlInfoSet;
											obj["from"] = from2;
											obj["recipient"] = to2;
											obj["text"] = "Ok, I've sent an email to that address with an authentication code.\r\n\r\nWhen you get it, could you enter it in here?";
											chat.SendMessage(host, obj, this);
											// The user's next message is expected to carry the
											// code.
											return;
										}
										else
										{
											// Reply
											var from2 = obj["recipient"] as XmlInfoSet;
											var to2 = obj["from"] as XmlInfoSet;
											obj["from"] = from2;
											obj["recipient"] = to2;
											obj["text"] = "Sorry, I couldn't find a user with that email address. Try contacting support to see if you can get registered, or try again.";
											chat.SendMessage(host, obj, this);
											return;
										}
									}
									else if (ss.StartsWith("45"))
									{
										// Find the user with this authentication code...
										user = host.RunSnapshotQueryNode(db.StartSession(), CPathExpression.Compile("/Users[ChatAuthentication=\"" + CPathLiteral(ss) + "\"]"), null);
										if (user != null)
										{
											((IChanges)user).TrackChanges = true;
											// A matching code links the user to this conversation
											// and sender, so the first lookup finds them on later
											// messages.
											user.InternalSet("ChatAddress", sessID + ":" + userAdr);
											user.InternalSet("ChatName", ActionSender.ChatUserName);
											user.InternalSet("ChatChannel", ActionSender.ChatUserChannel);
											db.StartSession().UpdateAction.ExecuteUpdate("/Users[ID=\"" + ((IDataSource)user).GetChildData("ID") + "\"]", ((IChanges)user).GetChanges(true) as IDataSourceNode, null, false, null);
											// Reply, logging in!
											var from2 = obj["recipient"] as XmlInfoSet;
											var to2 = obj["from"] as XmlInfoSet;
											obj["from"] = from2;
											obj["recipient"] = to2;
											// Logs in with the Password and UserID stored on the
											// matched record; failure throws.
											AuthenticateUser(ins, (string)((IDataSource)user).GetChildData("Password"), ((IDataSource)user).GetChildData("UserID").ToString(), out usr, out authd, out err, "", false, true);
											if (!authd)
												throw new ApplicationException("Sorry there was a problem completing the authentication. Please contact support.");
											obj["text"] = "Thank you, " + ((IDataSource)user).GetChildData("FullName").ToString() + "! You're now authenticated.";
											chat.SendMessage(host, obj, this);
											// Redo the newly logged in stuff
											from2 = obj["recipient"] as XmlInfoSet;
											to2 = obj["from"] as XmlInfoSet;
											obj["from"] = from2;
											obj["recipient"] = to2;
											obj["text"] = "home";
										}
										else
										{
											// Reply
											var from2 = obj["recipient"] as XmlInfoSet;
											var to2 = obj["from"] as XmlInfoSet;
											obj["from"] = from2;
											obj["recipient"] = to2;
											obj["text"] = "Hmmm... doesn't quite seem right. Try entering it again?";
											chat.SendMessage(host, obj, this);
											return;
										}
									}
									else
									{
										// Reply
										var from2 = obj["recipient"] as XmlInfoSet;
										var to2 = obj["from"] as XmlInfoSet;
										obj["from"] = from2;
										obj["recipient"] = to2;
										obj["text"] = "I'll need to know who you are first. Could you enter your email address that's registered with the system?";
										chat.SendMessage(host, obj, this);
										return;
									}
								}
								else
								{
									// A user found by the robot login gets the same chat link
									// fields and is written back.
									user.InternalSet("ChatAddress", sessID + ":" + userAdr);
									user.InternalSet("ChatName", ActionSender.ChatUserName);
									user.InternalSet("ChatChannel", ActionSender.ChatUserChannel);

									db.StartSession().UpdateAction.ExecuteUpdate("/Users[ID=\"" + ((IDataSource)user).GetChildData("ID") + "\"]", ((IChanges)user).GetChanges(true) as IDataSourceNode, null, false, null);
								}
							}
							else
							{
								// A user already linked logs in with the stored credentials; if
								// that fails, an exception is thrown.
								AuthenticateUser(ins, (string)((IDataSource)user).GetChildData("Password"), ((IDataSource)user).GetChildData("UserID").ToString(), out usr, out authd, out err, "", false, true);
								if (!authd)
									throw new ApplicationException("Sorry we couldn't authorize you. Please contact support.");
							}
						}
						finally
						{
							ActionSender.PermissioningEnabled = pe;
						}
					}
				}
				else
				{
					// Reply
					var from2 = obj["recipient"] as XmlInfoSet;
					var to2 = obj["from"] as XmlInfoSet;
					obj["from"] = from2;
					obj["recipient"] = to2;
					obj["text"] = "Internal error, we couldn't identify who is sending this message. Please contact support.";
					chat.SendMessage(host, obj, this);
					return;
				}
			}
			// Runs for a known session and for a newly identified one; only non-empty results are
			// sent.
			chat.Host = host;
			var newMsgs = chat.ProcessMSResponse(host, ins, obj, this, initial);
			if (newMsgs.Count > 0)
				chat.SendMessage(host, newMsgs, this);
		}

		/// <summary>
		/// Writes one log record to up to two places: the project's SystemLogFunction script when
		/// one is set, and the in-memory AllTransactionsLog for "Done" entries.
		/// </summary>
		void SystemLogEntry(string sessID, string title, string file, string focusPath, object iset)
		{
			if (((Workspace)host).ProjConfig.SystemLogFunction != null)
			{
				string val = "";
				XmlInfoSet rec = new XmlInfoSet();
				// Request parameters become URL text through ToUrl with the Password field option,
				// and info sets have non-printables removed, before being stored as Params text.
				if (iset is DbfRequestParams)
					iset = ((DbfRequestParams)iset).ToUrl("", true, DbfRequestParams.Field.Password);
				if (iset is XmlInfoSet)
					iset = ((XmlInfoSet)iset).RemoveNonPrintables();
				
				rec["Title"] = title;
				rec["File"] = file;
				rec["SessionID"] = sessID;
				rec["Date"] = DateTime.Now;
				// Paths longer than 249 characters are cut to 249 plus "...", so 252 in all. The
				// cut value also goes to the transaction log, but only when this branch ran.
				if(focusPath != null && focusPath.Length > 249)
					focusPath = focusPath.Substring(0,249) + "...";
				rec["Path"] = focusPath;
				rec["Params"] = iset == null ? "" : iset.ToString();
				rec["User"] = ActionSender.UserName;
				rec["IP"] = ActionSender.IPAddress;
				IQuerySourceSession qs;
				qs = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;

				host.RunScript("System", ((Workspace)host).ProjConfig.SystemLogFunction
					, qs, "/", rec, false, new string[] { }, ref val, "System Log");
			}

			// Only "Done" entries are buffered. The lock serializes writers, and past 1500 entries
			// new records are dropped and a trace line is written instead.
			if (title == "Done" && AllTransactionsLog != null)
			{
				XmlInfoSet rec = new XmlInfoSet();
				rec["Title"] = title;
				rec["File"] = file;
				rec["SessionID"] = sessID;
				rec["Date"] = DateTime.Now;
				rec["Path"] = focusPath;
				rec["User"] = ActionSender.UserName;
				rec["IP"] = ActionSender.IPAddress;
				lock(AllTransactionsLog)
					if (AllTransactionsLog.Count < 1500)
					{
						AllTransactionsLog.Add(rec);
					}
					else
					{
						host.DebugTrace("TXN LOG ERROR","SYSTEM TRANSACTION LOG BUFFER EXCEEDED");
					}
			}
		}

		/// <summary>
		/// Builds dropdown HTML for a field of ctype into strOut. Foreign-link fields also get the
		/// posted row, an optional inline-created display text, and parent rows for context. Fields
		/// with an editor class get none of these.
		/// </summary>
		void GenerateDropdown(string originalURL, DbfRequestParams parameters, WebPageInstance ins, ref string path, ref string fieldToLookup
			, WebPageInstance.ViewConfig view, Schema.ComplexType ctype, QuerySource src, ArrayList ignoreWarnings, ref string strOut)
		{
			int level = 0;
			string txt = null;
			if (ctype == null)
				throw new ApplicationException("This session is no longer valid, please refresh");
			string pth = path;
			string fldNm = fieldToLookup;

			// For "a!b" notation only the part after the first '!' is resolved. The full name is
			// put back after resolving, so lookups and messages use it.
			if (fieldToLookup.Contains("!"))
				fieldToLookup = fieldToLookup.Split('!')[1];
			// May rewrite path, level and txt to point at the nested field's location.
			Schema.ElementField fld = ResolveFieldDefFromNestedFieldNotation(ctype, fieldToLookup, ref path, ref level, ref txt); 
			fieldToLookup = fldNm;
			if (fld == null)
				throw new ApplicationException("Field not found: " + fieldToLookup);
			if (String.IsNullOrEmpty(fld.FieldEditorClass))
			{
				if (fld.ForeignLink == null || fld.ForeignLink == "")
					throw new ApplicationException("Field is not a foreign link: " + fieldToLookup);
				bool ok;
				XmlInfoSet row;
				// Builds a row from the posted form data as in New mode, so the dropdown can see
				// the values being edited.
				CreateNodeFromPostData(pth, parameters, ctype, ignoreWarnings, out row, out ok,false,FormMode.New,false,false);
				string newLinkDispVal = fieldToLookup + "_DISPLAY";
				string newLinkDispText = null;

				// The posted _DISPLAY text is compared with the display of the current link value.
				// If it differs, the user typed new text, and an inline create is tried. If that
				// is not approved and the field has no ForeignLinkDbfScript, the text is
				// discarded.
				if (parameters.Lookup.Contains(newLinkDispVal))
				{
					bool secOk = false;
					newLinkDispText = (string)parameters.Lookup[newLinkDispVal];
					var existingText = Schema.GetForeignLinkFieldDisplay((string)parameters.Lookup[fldNm]);
					if (newLinkDispText != existingText && newLinkDispText!=null) // new text entered
					{
						string pth2 = path;
						if (view.IsPendingAction) pth2 = view.PendingActionFocus;
						bool pe = ActionSender.PermissioningEnabled;
						// FLSuppressSecurity turns permissioning off only for the inline create,
						// and the finally block restores the prior flag.
						if (fld.FLSuppressSecurity)
							ActionSender.PermissioningEnabled = false;
						try
						{
							CheckInlineCreateLinkEntry(pth2, parameters, newLinkDispText, fld, newLinkDispText + "*", true, ref secOk, 
								fld.Parent.OwnerSchema.Root.Name, row, null);
						}
						finally
						{
							ActionSender.PermissioningEnabled = pe;
						}
						if (!secOk && String.IsNullOrEmpty(fld.ForeignLinkDbfScript))
							newLinkDispText = null;
					}
					else
						// Otherwise, they chose what was already in the FL
						newLinkDispText = null;
				}

				// for contextual runs
				var rangeRows = new Dictionary<string, IDataSourceNode>();
				if (row != null)
				{
					Hashtable context = GetParentIDsInContext(row, fieldToLookup);
					CreateParentRowListForDropdown(row, rangeRows, context);
					// The path minus its last step is the parent record. When that step has an ID
					// predicate, the parent row is added under the "" key.
					CPathExpression parentPath = CPathExpression.Compile(path);
					((CPathExpression)parentPath).RemoveLastPathItem();
					if (parentPath.Path.Length > 0 && parentPath.GetLastPathItem().GetIDPredicate() != null)
					{
						var src2 = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
						rangeRows.Add("", host.RunSnapshotQueryNode(src2.StartSession(), parentPath, null));
					}
				}

				strOut = GenerateHtmlForDropdown(ins, view, path, parameters, fld, fieldToLookup, src, rangeRows, newLinkDispText, originalURL, row);
			}
			else
				strOut = GenerateHtmlForDropdown(ins, view, path, parameters, fld, fieldToLookup, src, null, null, originalURL, null);
		}

		/// <summary>
		/// Collects, as Hashtable keys set to true, the text after the first ':' in each
		/// dot-separated part; for example "Orders:o1.Lines:l2.Qty" yields o1 and l2.
		/// </summary>
		Hashtable GetParentIDsInContext(XmlInfoSet contextNode, string fieldToLookup)
		{
			Hashtable ht = new Hashtable();
			string[] paths = fieldToLookup.Split('.');
			foreach (string s in paths)
			{
				if (s.Contains(":"))
				{
					ht[s.Split(':')[1]] = true;
				}
			}
			return ht;
		}

		/// <summary>
		/// Clears the listed named thread data slots, disposing any value that is IDisposable, so
		/// the next use of the thread starts with empty slots.
		/// </summary>
		void ResetTLS()
		{
			var arrTlsNames = new string[]
				{ 
					"StackFrame", "SyncThrottledEvents", "AsyncThrottledEvents", "IdleThrottledEvents", "TxnState"
						, "TxnContext", "ActionSender"
				};
			foreach (var s in arrTlsNames)
			{
				var slot = Thread.GetNamedDataSlot(s);
				var val = Thread.GetData(slot);
				if (val is IDisposable)
					((IDisposable)val).Dispose();
				Thread.SetData(slot, null);
			}
		}

		public static string XmlSafe(string str)
		{
			// & is replaced first so the entities added afterwards are not escaped again. A null
			// str throws.
			return str.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("'", "&#39;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		/// <summary>
		/// Runs one debugger action chosen by the "action" field, with no action meaning break, and
		/// renders the "debugger" template. The template gets the source lines and variables as
		/// HTML.
		/// </summary>
		object Debugger(WebPageInstance ins, ref string dataType, DbfRequestParams parameters)
		{
			if (ActionSender.FormStatus == null)
			{
				ActionSender.FormStatus = new FormStatus();
				ActionSender.FormStatus.SessionID = ins.SessID;
			}
			string lines = "", vars = "";
			XmlInfoSet stat = null;
			if (parameters.GetField("action") == null) { var qe7 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_Break(qe7); }
			if (parameters.GetField("action") == "stepbutstay") { var qe8 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_StepButStay(qe8); }
			if (parameters.GetField("action") == "skiploop") { var qe1 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_StepSkipLoop(qe1); }
			if (parameters.GetField("action") == "nextiter") { var qe2 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_StepNextIteration(qe2); }
			if (parameters.GetField("action") == "nexterror") { var qe3 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_RunToError(qe3); }
			if (parameters.GetField("action") == "step") { var qe4 = new QueryExpressions { Host = host }; stat = QueryExpressions.Functions.debug_Step(qe4); }
			if (parameters.GetField("action") == "abort") { var qe5 = new QueryExpressions { Host = host }; QueryExpressions.Functions.debug_Abort(qe5); }
			if (parameters.GetField("action") == null || parameters.GetField("action") == "step"
				|| parameters.GetField("action") == "stepbutstay" || parameters.GetField("action") == "skiploop"
				|| parameters.GetField("action") == "nextiter" || parameters.GetField("action") == "nexterror")
			{
				// Text is escaped first, then "{{" and "}}" become angle brackets, so markup that
				// uses those markers survives as tags.
				lines = XmlSafe(stat["Lines"].ToString()).Replace("{{", "<").Replace("}}", ">");
				// Spaces become &nbsp;, each tab becomes four, and CRLF becomes <br/>, keeping the
				// layout of the variable dump in HTML.
				vars = XmlSafe(stat["Variables"].ToString()).Replace(" ", "&nbsp;").Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n", "<br/>");
				vars += "<br><hr/>Stack Trace:<br>" + XmlSafe(
					QueryExpressions.Functions.StackTrace(null));
			}
			if (parameters.GetField("action") == "continue")
			{
				var qe9 = new QueryExpressions { Host = host };
				try
				{
					// If continuing throws, the page falls back to a break and shows that it is
					// waiting for a script.
					QueryExpressions.Functions.debug_Continue(qe9);
					lines = "[Not attached. 'Start Debugging' to attach]";
				}
				catch (Exception)
				{
					QueryExpressions.Functions.debug_Break(qe9);
					lines = "[Waiting for Script to Run]";
				}
			}
			string res = "";
			XmlInfoSet tmpStr = new XmlInfoSet();
			tmpStr["Lines"] = lines;
			tmpStr["Variables"] = vars;
			XmlInfoSet tmpWef = new XmlInfoSet();
			string tmp23 = "";
			SimpleExpandHtml(parameters.Lookup, "", ref tmp23, parameters, tmpStr, tmpWef, "debugger", OutputFormat.Html);
			res = tmp23;
			return res;
		}

		void ResetLicenseCache()
		{
			// Failures are only traced, so a bad reset never breaks the caller.
			try
			{
				var exp = new QueryExpressions();
				exp.Host = host;
				QueryExpressions.Functions.ResetUserCache(exp);
				CheckUserLicenses(null, null);
			}
			catch (Exception ex)
			{
				host.DebugTrace("ResetLicenseCache", "Error resetting license cache: " + ex.ToString());
			}
		}

		// License login stuff...
		string Register(ref string redirectURL, DbfRequestParams parameters)
		{
			// Check retries
			if (RegisterRetries > 4)
			{
				// After more than four failed keys, the key is not checked at all.
				host.ReportError(null, "Registration Disabled", "REGISTRATION DISABLED", "Sorry, the maximum number of registration retries has been exceeded. For security purposes the registration mechanism has been temporarily DISABLED. Restart the server or wait 5 minutes to try again. Sorry for any inconvenience.", false, null);
				redirectURL = "dataview.aspx";
				return redirectURL;
			}
			string theKey = parameters.GetField("RegKey").ToString();
			string theSer = parameters.GetField("SerialNumberInput").ToString();
			string theLT = parameters.GetField("LicenseType").ToString();
			if (RegisterLicense(theSer, theKey, theLT))
			{
				string s = "";
				// Retries are reset and power-user rights given only outside the account manager.
				if (!IsInDbfAccountMgr()) // Account manager is just to pay for another workspace
				{
					RegisterRetries = 0;
					s = "You are now a power user, and you can approve workflow and participate in others' records.";
					if (ActionSender.User != null)
					{
						XmlInfoSet usr = (XmlInfoSet)ActionSender.User.RecordData;
						if (usr != null)
						{
							try
							{
								ActionSender.PermissioningEnabled = false;
								string val = "";
								// The script raises its own rights, sets PowerUser on the current
								// user, saves it and clears the user cache.
								host.RunScript(this, "elevate on\r\n var #user=GetUser()\r\n set #user/PowerUser = true\r\n save #user\r\n call ResetUserCache()\r\n ",
									(IQuerySourceSession)host.Resolve(GetDefaultDatabase()), null, null, false, new string[] { }, ref val, "");
							}
							catch (Exception ex)
							{
								host.DebugTrace("Register", "Unable to make a power user: " + ex.ToString());
								s = "We were unable to make you a power user. Please contact an administrator.";
							}
							finally
							{
								ActionSender.PermissioningEnabled = true;
							}
						}
					}
				}
				host.ReportError(null, "Registration Successful", "Registration Successful", "You have successfully activated your additional user licenses. " + s, false, null);
			}
			else
			{
				// Each failed key counts toward the limit checked above.
				RegisterRetries++;
				host.ReportError(null, "Registration Failed", "REGISTRATION FAILED", "There was a problem with the registration key you entered. Please verify the key and try again. If you have already purchased the license, when registering skip the order process and enter the registration key in again. If you continue having difficulty, contact BribeNia Technology.", false, null);
			}
			// Every outcome redirects to dataview.aspx, and the same URL is also returned.
			redirectURL = "dataview.aspx";
			return redirectURL;
		}

		// Process a Function plugin -- just run it...
		IDataSource RunFunction(QueryExpressions qe, IDataSourceNode input, string id)
		{
			// "Internal:GetMapView" is handled here from the input's Path, with -1 for the four
			// bounds. Any other id goes to RunPlugin, and a result that is not an IDataSource
			// comes back as null.
			if (id == "Internal:GetMapView")
			{
				// input is an XmlInfoSet containing Path...
				string Label = null;
				int LabelCol = 0;
				CPathExpression path = CPathExpression.Compile((string)input.GetChildData("Path"));
				qe = new QueryExpressions { Host = host };
				var val = new XmlInfoSet();
				val["Results"] = QueryExpressions.Functions.geo_GetMapPoints(qe, path, -1, -1, -1, -1, LabelCol, LabelCol, Label);
				return val;
			}
			else
				return QueryExpressions.Functions.RunPlugin(qe, id, null, input) as IDataSource;
		}
	}
}
