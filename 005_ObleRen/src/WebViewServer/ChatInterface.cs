/*
 * Drives a text chat over the web server's chat sessions and bot-framework channels.
 * ProcessObjectResponse reads the user's text and either collects the fields of a pending action
 * or lists the records of a named top-level list. Otherwise it offers home choices, and it writes
 * the reply back into the shared tags. ProcessMSResponse wraps one reply as a bot-framework
 * activity back to the sender. The SendMessage overloads post activities to a channel's service
 * URL. StartActionForUser puts a user's chat sessions into action mode, so that later calls to
 * ProcessObjectResponse ask for the action's fields one by one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using ZenriNex;

namespace WebViewServer
{
	/// <summary>
	/// The web server's chat endpoint: answers a user's text in a chat conversation (the bot page
	/// and bot-framework channels) from the session's chat state, and sends messages back to a
	/// channel. A conversation offers the home actions (or the top-level lists), lists the records
	/// of a list by name, and collects field values for an action started for the user.
	/// </summary>
	public class ChatInterface
	{
		/// <summary>
		/// Set by ProcessObjectResponse on each call.
		/// </summary>
		public IQueryEngineHost Host;

		public class Response
		{
			public string Text;
			/// <summary>
			/// Choices shown to the user, e.g. list names or record titles.
			/// </summary>
			public List<string> Options = new List<string>();
		}

		WebPageInstance.ChatSessionData CurrentSession(WebPageInstance ins)
		{
			// A page with no chat state gets a fresh session. The top of the stack is always the
			// one in use.
			if (ins.ChatSession.Count == 0)
				ins.ChatSession.Push(new WebPageInstance.ChatSessionData());
			WebPageInstance.ChatSessionData cs = ins.ChatSession.Peek();
			// The current session is also stored in the static ActionSender.ChatSession, so the
			// last session used here is the one it sees.
			Radeo.Utilities.Utility.ActionSender.ChatSession = cs;
			return cs;
		}

		/// <summary>
		/// Answers the text in tags["text"]: the reply goes into tags["text"] and the choices into
		/// tags["options"], and into resp.
		/// </summary>
		public void ProcessObjectResponse(IQueryEngineHost host, WebPageInstance ins, XmlInfoSet tags, WebViewServer wvs, bool initial, ref Response resp, XmlInfoSet result, ref object origMsg)
		{
			Host = host;
			if (resp == null)
				resp = new Response();
			WebPageInstance.ChatSessionData cs = CurrentSession(ins);
			// A FileData message is read as UTF-8 text; otherwise tags["text"] is used, with null
			// becoming empty. The result is trimmed.
			string text = (origMsg is FileData ? Encoding.UTF8.GetString(((FileData)origMsg).Bytes) : Convert.ToString(tags["text"]) ?? "").Trim();

			IQuerySourceSession session = host.Resolve(wvs.GetDefaultDatabase()) as IQuerySourceSession;
			Schema schema;
			string root;
			// The root element of the default database's schema provides the lists offered and
			// matched below.
			session.GetQueryResultSchema(out schema, out root);

			// A reply to a pending question is stored in that field and marked so it is not asked
			// again. Empty text and "cancel" are not stored.
			if (cs.InAction && cs.ActionData != null && cs.ResponseIntoField != null && text != "" && text.ToLower() != "cancel")
			{
				cs.ActionData.InternalSet(cs.ResponseIntoField, text);
				cs.ActionIgnoreFields[cs.ResponseIntoField] = true;
				cs.ResponseIntoField = null;
			}
			// Cancel, in any case, clears the session's chat state.
			if (text.ToLower() == "cancel")
				cs.Reset();

			if (cs.InAction && cs.ActionData != null)
			{
				Schema inputSchema = ((IProvidesSchema)cs.ActionData).Schema;
				Schema.ComplexType ctype = inputSchema == null ? null : inputSchema.FindElement(((IProvidesSchema)cs.ActionData).SchemaElementName);
				// Fields are walked in sorted order. The first visible primitive field other than
				// ID that has not been answered becomes the next question, so exactly one field is
				// asked per message.
				foreach (Schema.ElementField field in ctype == null ? new Schema.ElementField[0] : ctype.GetSortedFields())
				{
					if (!field.IsTypePrimitive || field.Name == "ID" || !field.IsVisible() || cs.ActionIgnoreFields.ContainsKey(field.Name))
						continue;
					cs.ResponseIntoField = field.Name;
					resp.Text = "Please enter " + field.GetTitle() + " (or cancel)";
					break;
				}
				// Once no field is left to ask, the action runs on the collected data. The session
				// is reset whether it succeeded or not.
				if (cs.ResponseIntoField == null)
				{
					// A session without a path runs the action at "/".
					ActionReturn ar = host.RunDbfTransaction(cs.ActionName, cs.ActionData, new string[0], cs.Path == null ? "/" : cs.Path.ToString(), wvs.GetDefaultDatabase(), cs.Path == null ? null : cs.Path.ToString(), false, null, false);
					resp.Text = ar.Successful ? "Done: " + cs.ActionName : "Sorry, that didn't work: " + ar.ToString();
					cs.Reset();
				}
			}
			else
			{
				Schema.ElementField list = null;
				foreach (Schema.ElementField field in schema.FindElement(root).GetSortedFields())
				{
					// A non-primitive field whose name or title equals the text, ignoring case, is
					// taken as the list to show. A later match replaces an earlier one.
					if (!field.IsTypePrimitive && (text.Equals(field.Name, StringComparison.OrdinalIgnoreCase) || text.Equals(field.GetTitle(), StringComparison.OrdinalIgnoreCase)))
						list = field;
				}
				if (list != null)
				{
					QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
					// At most 10 records are fetched for display.
					details.RowsToReturn = 10;
					IDataSourceSequence seq = host.RunSnapshotQuery(session.StartSession(), CPathExpression.Compile("/" + list.Name), details) as IDataSourceSequence;
					resp.Text = list.GetTitle() + ":";
					if (seq != null)
						foreach (IDataSourceNode node in seq)
							resp.Options.Add(Convert.ToString(XmlInfoSet.GetTitle(node)));
				}
				else
				{
					// A greeting is given on the first call, on empty text, and on "help" or
					// "menu". Any other text is reported as not understood, followed by the same
					// choices.
					resp.Text = initial || text == "" || text.ToLower() == "help" || text.ToLower() == "menu" ? "What would you like to see?" : "Sorry, I didn't understand '" + text + "'. You can choose:";
					string limit = ins.ChatLimitHomeActions;
					// A configured limit list, split on '|' or ',', replaces the visible
					// non-primitive fields of the root as the home choices.
					if (!string.IsNullOrEmpty(limit))
						resp.Options.AddRange(limit.Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries));
					else
						foreach (Schema.ElementField field in schema.FindElement(root).GetSortedFields())
							if (!field.IsTypePrimitive && field.IsVisible())
								resp.Options.Add(field.GetTitle());
				}
			}
			// The reply is written back into tags, into resp and into result when given, so
			// callers can read it from any of them.
			tags["text"] = resp.Text;
			XmlSequence options = new XmlSequence();
			foreach (string o in resp.Options)
			{
				XmlInfoSet option = new XmlInfoSet();
				option["text"] = o;
				options.Add(option);
			}
			tags["options"] = options;
			if (result != null)
				result["text"] = resp.Text;
		}

		/// <summary>The replies to a bot-framework activity, each an activity back to the sender.</summary>
		public XmlSequence ProcessMSResponse(IQueryEngineHost host, WebPageInstance ins, XmlInfoSet obj, WebViewServer wvs, bool initial)
		{
			XmlInfoSet tags = new XmlInfoSet();
			tags["text"] = obj["text"];
			Response resp = new Response();
			object orig = obj["text"];
			// The original message passed on is the activity's text, so it is never read as
			// FileData. The separate result set is discarded.
			ProcessObjectResponse(host, ins, tags, wvs, initial, ref resp, new XmlInfoSet(), ref orig);

			XmlInfoSet reply = new XmlInfoSet();
			reply["type"] = "message";
			// From and recipient are swapped so the reply goes back to the sender in the same
			// conversation.
			reply["from"] = obj["recipient"];
			reply["recipient"] = obj["from"];
			reply["conversation"] = obj["conversation"];
			reply["serviceUrl"] = obj["serviceUrl"];
			reply["replyToId"] = obj["id"];
			// Options are appended as separate paragraphs, e.g. "Orders:" followed by a blank
			// line, then "A", a blank line, and "B".
			reply["text"] = resp.Text + (resp.Options.Count > 0 ? "\n\n" + string.Join("\n\n", resp.Options.ToArray()) : "");
			XmlSequence replies = new XmlSequence();
			replies.Add(reply);
			return replies;
		}

		public void SendMessage(IQueryEngineHost host, XmlSequence messages, WebViewServer wvs)
		{
			foreach (XmlInfoSet msg in messages)
				SendMessage(host, msg, wvs);
		}

		/// <summary>Posts the activity to its conversation at the channel's service URL.</summary>
		public void SendMessage(IQueryEngineHost host, XmlInfoSet activity, WebViewServer wvs)
		{
			string serviceUrl = Convert.ToString(activity["serviceUrl"]);
			XmlInfoSet conversation = activity["conversation"] as XmlInfoSet;
			// Without a service URL and a conversation there is nowhere to post, so the call
			// throws.
			if (string.IsNullOrEmpty(serviceUrl) || conversation == null)
				throw new ApplicationException("The message names no channel to send it to");
			StringBuilder json = new StringBuilder();
			XmlSequence.ToJSONNode(0, activity, json, new Dictionary<string, string>());
			using (WebClient client = new WebClient())
			{
				client.Headers[HttpRequestHeader.ContentType] = "application/json";
				// The conversation id is URL-escaped, and a trailing slash on the service URL is
				// trimmed so the path joins with a single '/'.
				client.UploadString(serviceUrl.TrimEnd('/') + "/v3/conversations/" + Uri.EscapeDataString(conversation["id"].ToString()) + "/activities", json.ToString());
			}
		}

		/// <summary>Sends a text to a user's stored chat channel (service URL) and address.</summary>
		public void SendMessage(IQueryEngineHost host, object sender, string channel, string text, object attachments, string name, string address, WebViewServer wvs)
		{
			XmlInfoSet recipient = new XmlInfoSet();
			recipient["id"] = address;
			recipient["name"] = name;
			XmlInfoSet conversation = new XmlInfoSet();
			// The user's address doubles as the conversation id.
			conversation["id"] = address;
			XmlInfoSet activity = new XmlInfoSet();
			activity["type"] = "message";
			activity["recipient"] = recipient;
			activity["conversation"] = conversation;
			activity["serviceUrl"] = channel;
			activity["text"] = text;
			SendMessage(host, activity, wvs);
		}

		/// <summary>
		/// Starts the action for the user's open chat sessions: the next message of the user is taken
		/// as the first field of the action's input.
		/// </summary>
		public void StartActionForUser(IQueryEngineHost host, string userID, CPathExpression path, string actionName)
		{
			WebViewServer wvs = (WebViewServer)host.Resolve("WebServer");
			// The shared chat-session table is locked while every session belonging to the user is
			// changed.
			lock (wvs.chatSessions)
			{
				foreach (WebPageInstance ins in wvs.chatSessions.Values)
				{
					if (ins.UserName != userID)
						continue;
					WebPageInstance.ChatSessionData cs = CurrentSession(ins);
					// The top session of each of the user's pages is reset and then marked as in
					// an action, with empty input data. The next ProcessObjectResponse on it
					// starts asking for the action's fields.
					cs.Reset();
					cs.Path = path;
					cs.ActionName = actionName;
					cs.InAction = true;
					cs.ActionData = new XmlInfoSet();
					cs.ActionChanged = true;
				}
			}
		}
	}
}
