/*
 * Drives Code_AlleRix end to end on a DesignerHost. Each test builds an Office, which seeds users
 * and an approver group, points the stored mail settings at a throwaway SMTP server and offers
 * helpers to insert, load and review records. A test then calls one AlleRix method, either through
 * DesignerHost.Run or through a helper class it initializes on the Designer schema. It then checks
 * both the stored records and the mail that server captured. Each ExpectMail call makes one Mail
 * object, and Mail.Text blocks until that server has read a message's DATA.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;
using ZenriNex;

namespace Tests.Designer
{
	// AlleRix (registered as Code_AlleRix): workflow messages, reminders, report subscriptions,
	// calendar, bookmarks and its mail, on the Designer's store, its mail going to an SMTP server
	// the test starts on 127.0.0.1.
	public class AlleRixJobs
	{
		// One message the test SMTP server received: its RCPT TO addresses and its DATA text.
		sealed class Mail
		{
			/// <summary>
			/// Each entry is a whole RCPT line as the client sent it, such as RCPT
			/// TO:&lt;address&gt;. For this reason the tests match with Contains or cut out the
			/// part between the angle brackets.
			/// </summary>
			public readonly List<string> To = new List<string>();
			public readonly StringBuilder Data = new StringBuilder();
			/// <summary>
			/// Set once, after the DATA terminator line, so Text can wait for a complete message.
			/// </summary>
			public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

			public string Text
			{
				get
				{
					// Fails the test if no complete message arrives within 10 seconds.
					Assert.True(Done.WaitOne(10000), "no mail arrived");
					string sent = Data.ToString();
					// Headers end at the first blank line. When the message declares base64
					// content, everything after that line is joined without line breaks and
					// decoded as one UTF-8 block, so assertions can search the readable body.
					int body = sent.IndexOf("\n\n");
					if (sent.Contains("Content-Transfer-Encoding: base64") && body > 0)
						return sent.Substring(0, body) + "\n\n" + Encoding.UTF8.GetString(Convert.FromBase64String(sent.Substring(body).Replace("\n", "").Replace("\r", "").Trim()));
					return sent;
				}
			}
		}

		// A Designer with the configuration pointing its mail at a fresh SMTP server, two users
		// (alice asks, bob approves) and the group "Approvers" holding both.
		sealed class Office : IDisposable
		{
			public readonly DesignerHost D = new DesignerHost();
			public readonly string StandingData;
			public readonly string Group;
			public readonly string Alice, Bob;
			public Mail Mail;
			public string App, Message;

			public Office()
			{
				// The path of the single StandingData record, addressed by its ID. The group,
				// reminders, scheduled reports and mail settings all live under it.
				StandingData = "/StandingData[ID=\"" + D.App.Queries.SqlDatabase.SelectSingleStandingData(BribeNia.DbFramework.Schema.Root.Path.StandingData()).ID + "\"]";
				Alice = Insert("/Users", "UserArea", "UserID", "alice", "Password", "a", "FullName", "Alice Ames", "EMail", "alice@example.org");
				Bob = Insert("/Users", "UserArea", "UserID", "bob", "Password", "b", "FullName", "Bob Burns", "EMail", "bob@example.org");
				Group = StandingData + "/UserGroup[ID=\"" + Insert(StandingData + "/UserGroup", "StandingDataUserGroup", "Name", "Approvers") + "\"]";
				// Only bob receives approval requests. The new-request test relies on this to
				// expect exactly one recipient, while alice, the originator, is a member who does
				// not review.
				Insert(Group + "/UserList", "StandingDataUserGroupUserList", "User", Schema.MakeForeignLinkField("bob", "/Users[ID=\"" + Bob + "\"]"), "ReceiveApprovalRequests", true);
				Insert(Group + "/UserList", "StandingDataUserGroupUserList", "User", Schema.MakeForeignLinkField("alice", "/Users[ID=\"" + Alice + "\"]"), "ReceiveApprovalRequests", false);
				// Called here so every test already has a server waiting before any AlleRix code
				// sends mail.
				ExpectMail();
			}

			/// <summary>Starts an SMTP server for the next message and points the configuration at it.</summary>
			public void ExpectMail()
			{
				Mail mail = new Mail();
				int port = Tests.ObleRenWeb.MailJobs.Serve("220 localhost ready", (line, reader, writer) =>
				{
					// Only the first word counts, so "MAIL FROM:<x>" is treated as MAIL and "RCPT
					// TO:<x>" as RCPT.
					string cmd = line.Split(' ')[0].ToUpper();
					if (cmd == "EHLO")
						return "250-localhost\r\n250 OK";
					if (cmd == "RCPT")
						mail.To.Add(line);
					if (cmd == "DATA")
					{
						writer.Write("354 go ahead\r\n");
						writer.Flush();
						string l;
						while ((l = reader.ReadLine()) != ".")
							mail.Data.AppendLine(l);
						mail.Done.Set();
						return "250 queued";
					}
					return cmd == "QUIT" ? null : "250 OK";
				});
				// Only these three StandingData fields are updated: the server as host:port, the
				// sender address, and the web server name that links in mail are built from.
				XmlInfoSet sd = Node("StandingData", "EMailServer", "127.0.0.1:" + port, "FromEMail", "designer@example.org", "WebServerName", "http://127.0.0.1");
				Assert.True(D.Store.StartSession().UpdateAction.ExecuteUpdate(StandingData, sd, new string[0], false, null).Successful);
				// Mail is swapped only after the settings point at the new server, so Text always
				// waits on the server the configuration names.
				Mail = mail;
			}

			public XmlInfoSet Node(string type, params object[] fields)
			{
				XmlInfoSet node = new XmlInfoSet(D.Workspace.FindSchema(DbfApp.InstanceGenerator.DesignerSchemaUri), type);
				// Fields come as name/value pairs. An odd count runs past the array and throws,
				// and a non-string name fails its cast.
				for (int i = 0; i < fields.Length; i += 2)
					node[(string)fields[i]] = fields[i + 1];
				return node;
			}

			/// <summary>Inserts a record of the type at the list path; gives its ID.</summary>
			public string Insert(string list, string type, params object[] fields)
			{
				XmlInfoSet node = Node(type, fields);
				// The test chooses the ID itself, so callers can build paths such as
				// /Applications[ID="..."] from the return value.
				string id = Guid.NewGuid().ToString();
				node["ID"] = id;
				ActionReturn ret = D.Store.StartSession().InsertAction.ExecuteInsert(list, node, new string[0], false, null);
				// The ActionReturn text becomes the failure message, showing why the store refused
				// the insert.
				Assert.True(ret.Successful, ret.ToString());
				return id;
			}

			public IDataSourceNode Load(string path)
			{
				IDataSource found = D.App.Host.RunSnapshotQuery(D.App.Queries.SqlDatabase.GetQuerySession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)null);
				if (found is IDataSourceSequence)
					return ((IDataSourceSequence)found).Count == 0 ? null : (IDataSourceNode)((IDataSourceSequence)found).ItemAt(1);
				return (IDataSourceNode)found;
			}

			/// <summary>
			/// A request from alice, waiting for review, to retitle the application "Budget" (App) as
			/// "Budget 2027"; gives its path (Message).
			/// </summary>
			public string Ask()
			{
				App = NewApplication("Budget");
				XmlInfoSet change = Node("Application", "Title", "Budget 2027");
				change.Name = null;
				// MessageID 7 is what appears as "(#7)" in the subjects asserted below. TargetPath
				// and XmlData carry the pending retitle of App that accepting is expected to
				// apply.
				Message = Group + "/WorkflowMessages[ID=\"" + Insert(Group + "/WorkflowMessages", "StandingDataUserGroupWorkflowMessages",
					"State", "PendingReview", "Originator", "alice", "Subject", "Retitle the application", "MessageID", 7.0,
					"Body", "alice wants to update a 'Application' record", "Operation", "Update", "TargetPath", App,
					"XmlData", "Application|$$||$$|<Root>" + change.Render(true) + "</Root>", "AcceptedBy", "", "DateSent", DateTime.Now) + "\"]";
				return Message;
			}

			/// <summary>The user reviews the request with the workflow method (Accept, Reject, Cancel) of Code_AlleRix.</summary>
			public ActionReturn Review(string user, string password, string method, XmlInfoSet input)
			{
				// Logging in first makes the method run as that user, which is what the originator
				// and group-member checks look at.
				D.LogIn(user, password);
				return D.Run("Code_AlleRix", method, Message, input);
			}

			public string NewApplication(string name)
			{
				return "/Applications[ID=\"" + Insert("/Applications", "Application", "Name", name, "Title", name) + "\"]";
			}

			public void Dispose()
			{
				D.Dispose();
			}
		}

		[Fact]
		public void AcceptingARequestCommitsItAndTellsTheOriginatorAndGroup()
		{
			using (Office o = new Office())
			{
				// Ask writes the request directly as PendingReview, so no mail is sent before the
				// review. The one server therefore captures the accept notice.
				o.Ask();

				ActionReturn ret = o.Review("bob", "b", "ProcessWorkflowMessageAccept", o.Node("BLWorkflowMessagesAccept", "Notes", "Fine by me"));

				Assert.True(ret.Successful, ret.ToString());
				Assert.Equal("Budget 2027", o.Load(o.App).GetChildData("Title"));
				IDataSourceNode after = o.Load(o.Message);
				Assert.Equal("Accepted", after.GetChildData("State"));
				Assert.Equal("bob", after.GetChildData("ReviewedBy"));
				// UserNotes is checked with Contains, since the reviewer's note may be stored
				// among other text.
				Assert.Contains("Fine by me", (string)after.GetChildData("UserNotes"));
				string mail = o.Mail.Text;
				Assert.Contains(o.Mail.To, t => t.Contains("alice@example.org"));
				Assert.Contains(o.Mail.To, t => t.Contains("bob@example.org"));
				Assert.Contains("Subject: Workflow: ACCEPTED: Retitle the application (#7)", mail);
			}
		}

		[Fact]
		public void RejectingARequestLeavesTheDataAndTellsTheOriginator()
		{
			using (Office o = new Office())
			{
				o.Ask();

				ActionReturn ret = o.Review("bob", "b", "ProcessWorkflowMessageReject", o.Node("BLWorkflowMessagesReject", "Explanation", "Too early"));

				Assert.True(ret.Successful, ret.ToString());
				Assert.Equal("Budget", o.Load(o.App).GetChildData("Title"));
				Assert.Equal("Rejected", o.Load(o.Message).GetChildData("State"));
				string mail = o.Mail.Text;
				// Each RCPT line is cut to the text inside its angle brackets, for example RCPT
				// TO:<addr> becomes addr. The array must hold alice's address alone, so the
				// rejection goes to the originator only.
				Assert.Equal(new[] { "alice@example.org" }, o.Mail.To.ConvertAll(t => t.Substring(t.IndexOf('<') + 1).TrimEnd('>')).ToArray());
				Assert.Contains("Subject: Workflow: REJECTED: Retitle the application (#7)", mail);
				Assert.Contains("Too early", mail);
			}
		}

		[Fact]
		public void OnlyTheOriginatorCanCancelARequest()
		{
			using (Office o = new Office())
			{
				o.Ask();
				// bob is in the group but did not originate the request, so his cancel must fail.
				// The state is checked only after alice's cancel.
				Assert.False(o.Review("bob", "b", "ProcessWorkflowCancelMessage", o.Node("BLWorkflowMessagesCancel")).Successful);

				ActionReturn ret = o.Review("alice", "a", "ProcessWorkflowCancelMessage", o.Node("BLWorkflowMessagesCancel", "Explanation", "Not needed"));

				Assert.True(ret.Successful, ret.ToString());
				Assert.Equal("Canceled", o.Load(o.Message).GetChildData("State"));
				// Mail.Text reads the one message the server captured, which must be the
				// cancellation notice.
				Assert.Contains("has been CANCELED by the originator", o.Mail.Text);
			}
		}

		[Fact]
		public void TheOriginatorCannotAcceptTheirOwnRequest()
		{
			using (Office o = new Office())
			{
				o.Ask();

				ActionReturn ret = o.Review("alice", "a", "ProcessWorkflowMessageAccept", o.Node("BLWorkflowMessagesAccept"));

				Assert.False(ret.Successful);
				// Either warning text is accepted. Both state and title must stay as Ask left
				// them.
				Assert.Contains(ret.Warnings, w => w.Details.Contains("Reviewer must be a user of the group") || w.Details.Contains("cannot accept your own request"));
				Assert.Equal("PendingReview", o.Load(o.Message).GetChildData("State"));
				Assert.Equal("Budget", o.Load(o.App).GetChildData("Title"));
			}
		}

		[Fact]
		public void ANewRequestIsMailedToTheGroupMembersWhoReviewRequests()
		{
			using (Office o = new Office())
			{
				o.Ask();

				// The stored message record itself is the input, as the new-request handler would
				// get it.
				ActionReturn ret = o.D.Run("Code_AlleRix", "ProcessNewWorkflowMessage", o.Message, o.Load(o.Message));

				Assert.True(ret.Successful, ret.ToString());
				string mail = o.Mail.Text;
				// Only bob receives approval requests, so exactly one RCPT is expected.
				Assert.Single(o.Mail.To);
				Assert.Contains("bob@example.org", o.Mail.To[0]);
				Assert.Contains("Subject: Workflow: Retitle the application (#7)", mail);
				Assert.Contains("[View This Request]", mail);
			}
		}
			[Fact]
		public void AReminderOfARecordThatIsGoneIsDroppedAndOneNotDueIsKept()
		{
			using (Office o = new Office())
			{
				// This reminder points at an application ID that was never inserted, and both its
				// due and send dates are in the past.
				string gone = o.Insert(o.StandingData + "/PendingReminders", "PendingReminders", "Type", "DataEntry", "Path", "/Applications[ID=\"" + Guid.NewGuid() + "\"]",
					"DueDate", DateTime.Now.AddHours(-2), "SendEmailDate", DateTime.Now.AddHours(-1), "SubFieldName", "Sales");
				// This reminder points at a real application, and both its dates are a day ahead,
				// so it is not yet due.
				string later = o.Insert(o.StandingData + "/PendingReminders", "PendingReminders", "Type", "DataEntry", "Path", o.NewApplication("Sales"),
					"DueDate", DateTime.Now.AddDays(1), "SendEmailDate", DateTime.Now.AddDays(1), "SubFieldName", "Sales");

				ActionReturn ret = o.D.Run("Code_AlleRix", "CheckAllReminders", null, null);

				Assert.True(ret.Successful, ret.ToString());
				// Deleted because its target is gone. The other one must remain.
				Assert.Null(o.Load(o.StandingData + "/PendingReminders[ID=\"" + gone + "\"]"));
				Assert.NotNull(o.Load(o.StandingData + "/PendingReminders[ID=\"" + later + "\"]"));
			}
		}

		[Fact]
		public void ASubscribedReportIsMailedArchivedAndScheduledAgain()
		{
			using (Office o = new Office())
			{
				// the report the Designer's model names for an application's subscriptions
				ObleRen.ReportsCtl report = new ObleRen.ReportsCtl();
				report.Name = "Application_RecentChangeHistory";
				report.Schema = "Model.Schema.ElementDefinitions!Application";
				report.DataSource = "SqlAdapter";
				report.RootPath = "/Applications";
				ObleRen.ReportFileDef def = new ObleRen.ReportFileDef();
				def.Title = "Recent changes";
				def.ReportFile = System.IO.Path.Combine(o.D.Root, "changes.htm");
				// A template file the report renders. The test expects it to produce
				// <li>Budget</li> for the one application.
				System.IO.File.WriteAllText(def.ReportFile, "<ul>$=#input/Root$<li>~Name~</li>$end$</ul>");
				report.ReportFiles = new[] { def };
				o.D.Workspace.Controls.Add(report);
				report.OnLoadComplete(o.D.Workspace);
				string app = o.NewApplication("Budget");

				// the Designer's rule on a subscription change schedules it (StandingData/ScheduledReports)
				string sub = app + "/ReportSubscriptions[ID=\"" + o.Insert(app + "/ReportSubscriptions", "ApplicationReportSubscriptions",
					"User", Schema.MakeForeignLinkField("alice", "/Users[ID=\"" + o.Alice + "\"]"), "ReportType", "Application_RecentChangeHistory",
					"Frequency", "Daily", "TimeOfDay", "08:00", "PreferredDate", 0, "StoreArchive", true) + "\"]";
				// PendingReport holds a foreign link. GetForeignLinkFieldPath takes the path of
				// the scheduled report that the subscription insert created.
				string first = Schema.GetForeignLinkFieldPath((string)o.Load(sub).GetChildData("PendingReport"));
				Assert.NotNull(o.Load(first));
				// Moving the due date five minutes into the past makes the scheduled report due
				// for CheckAllPendingReports.
				XmlInfoSet due = o.Node("StandingDataScheduledReports", "DueDate", DateTime.Now.AddMinutes(-5));
				Assert.True(o.D.Store.StartSession().UpdateAction.ExecuteUpdate(first, due, new string[0], false, null).Successful);

				ActionReturn ret = o.D.Run("Code_AlleRix", "CheckAllPendingReports", null, null);

				Assert.True(ret.Successful, ret.ToString());
				string mail = o.Mail.Text;
				Assert.Contains("alice@example.org", o.Mail.To[0]);
				Assert.Contains("Application_RecentChangeHistory", mail);
				Assert.Contains("<li>Budget</li>", mail);
				// StoreArchive was true, so exactly one archived copy must be stored under the
				// subscription.
				Assert.Equal(1, o.D.App.Host.RunSnapshotQuerySequence(o.D.App.Queries.SqlDatabase.GetQuerySession(), CPathExpression.Compile(sub + "/Archive"), null).Count);
				// The report that was due is removed, and the subscription now links to a new one
				// due later.
				Assert.Null(o.Load(first));
				string next = Schema.GetForeignLinkFieldPath((string)o.Load(sub).GetChildData("PendingReport"));
				Assert.NotEqual(first, next);
				Assert.True((DateTime)o.Load(next).GetChildData("DueDate") > DateTime.Now);
			}
		}

		[Fact]
		public void TheCalendarFeedListsRecordsWhoseDatesFallInTheRange()
		{
			using (Office o = new Office())
			{
				o.Insert("/Applications", "Application", "Name", "Spring", "Title", "Spring fair", "_CreatedDate", new DateTime(2026, 3, 2), "_ModifiedDate", new DateTime(2026, 3, 9));
				o.Insert("/Applications", "Application", "Name", "Autumn", "Title", "Autumn fair", "_CreatedDate", new DateTime(2026, 10, 2), "_ModifiedDate", new DateTime(2026, 10, 9));
				AlleRix.CalendarServices calendar = new AlleRix.CalendarServices();
				calendar.App = new BribeNia.AlleRix.AppObjects();
				calendar.App.InitializeRepository(o.D.Workspace, DbfApp.InstanceGenerator.DesignerSchemaUri);
				XmlInfoSet range = new XmlInfoSet();
				range["Path"] = "/Applications";
				range["FromField"] = "_CreatedDate";
				range["ToField"] = "_ModifiedDate";
				// Start and end are seconds since the Unix epoch, covering the whole month of
				// March. Spring, created and modified inside March, falls in. Autumn, in October,
				// does not.
				range["start"] = (new DateTime(2026, 3, 1) - new DateTime(1970, 1, 1)).TotalSeconds;
				range["end"] = (new DateTime(2026, 3, 31) - new DateTime(1970, 1, 1)).TotalSeconds;
				range["allDay"] = "true";

				IDataSourceSequence events = (IDataSourceSequence)calendar.GetCalendarEvents(range);

				Assert.Equal(1, events.Count);
				IDataSourceNode e = (IDataSourceNode)events.ItemAt(1);
				Assert.Equal("Spring", e.GetChildData("title"));
				// The event's end comes from the ToField, _ModifiedDate, which was set on the
				// ninth.
				Assert.Equal(new DateTime(2026, 3, 9), e.GetChildData("end"));
				Assert.Contains("dataview.aspx", (string)e.GetChildData("url"));
			}
		}

		[Fact]
		public void TheHomePageListsGlobalPersonalAndGroupBookmarks()
		{
			using (Office o = new Office())
			{
				o.Insert(o.StandingData + "/GlobalBookmarks", "Bookmark", "Title", "All applications", "BookmarkType", "List", "URL", "dataview.aspx?view=Applications");
				o.Insert("/Users[ID=\"" + o.Alice + "\"]/Bookmarks", "Bookmark", "Title", "My page", "BookmarkType", "Other", "URL", "http://127.0.0.1/mine");
				o.Insert(o.Group + "/Bookmarks", "Bookmark", "Title", "Approvals", "BookmarkType", "Text", "Details", "Requests waiting");
				o.D.LogIn("alice", "a");

				ZenriNex.BookmarkEntry[] marks = new ObleRen.BookmarkHelper().GetBookmarks(o.D.Workspace, o.D.Workspace.FindSchema(DbfApp.InstanceGenerator.DesignerSchemaUri), o.D.Workspace.ProjConfig);

				string[] titles = Array.ConvertAll(marks, m => m.Title);
				// The order checked is global bookmarks, then the user's own, then those of the
				// user's groups.
				Assert.True(Array.IndexOf(titles, "All applications") < Array.IndexOf(titles, "My page"));
				Assert.True(Array.IndexOf(titles, "My page") < Array.IndexOf(titles, "Approvals"));
				// The stored BookmarkType "List" is expected to come back as
				// BookmarkTypes.RecordList.
				Assert.Equal(BookmarkTypes.RecordList, marks[Array.IndexOf(titles, "All applications")].Type);
				Assert.Equal("http://127.0.0.1/mine", marks[Array.IndexOf(titles, "My page")].URL);
			}
		}

		[Fact]
		public void MailGoesThroughTheConfiguredServerWithAnHtmlReportInItsBody()
		{
			using (Office o = new Office())
			{
				AlleRix.EMailHelper helper = new AlleRix.EMailHelper();
				helper.App = new BribeNia.AlleRix.AppObjects();
				helper.App.InitializeRepository(o.D.Workspace, DbfApp.InstanceGenerator.DesignerSchemaUri);

				// "~Today~" in the subject is expected to be replaced by today's short date, and
				// the returned value is the sender address configured in StandingData.
				string from = helper.EMailUsersByEMailAddress("Sales for ~Today~", "Totals  below", "Bob Burns <bob@example.org>", Encoding.UTF8.GetBytes("<b>42</b>"), "sales.htm", null);

				Assert.Equal("designer@example.org", from);
				string mail = o.Mail.Text;
				Assert.Contains("bob@example.org", o.Mail.To[0]);
				Assert.Contains("Subject: Sales for " + DateTime.Now.ToShortDateString(), mail);
				Assert.Contains("<b>42</b>", mail);
			}
		}

		[Fact]
		public void MailWithoutASenderAddressIsRefused()
		{
			using (Office o = new Office())
			{
				// Only FromEMail is set, to an empty string, which makes the helper refuse to
				// send.
				XmlInfoSet sd = o.Node("StandingData", "FromEMail", "");
				Assert.True(o.D.Store.StartSession().UpdateAction.ExecuteUpdate(o.StandingData, sd, new string[0], false, null).Successful);
				AlleRix.EMailHelper helper = new AlleRix.EMailHelper();
				helper.App = new BribeNia.AlleRix.AppObjects();
				helper.App.InitializeRepository(o.D.Workspace, DbfApp.InstanceGenerator.DesignerSchemaUri);

				ApplicationException e = Assert.Throws<ApplicationException>(() => helper.EMailUsersByEMailAddress("s", "b", "bob@example.org", null, null, null));
				Assert.Contains("No FROM email", e.Message);
			}
		}
	}
}
