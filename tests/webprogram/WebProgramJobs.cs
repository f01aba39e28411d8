/*
 * Drives the Designer's web pages over HTTP the way a browser would, and checks status codes,
 * redirect locations, content types and bodies. Each test starts its own DbfServerHost in a using
 * block and disposes it at the end. Most tests log in through server.Admin(), create a record by
 * posting to commitupdate.aspx, and read it back through apiget.aspx, taking the ID out of the
 * returned XML with a regular expression. NewApplication chains that post and that lookup, so
 * tests that need a record ID call it first. Other tests cover the admin tools script box, the job
 * scheduler, publishing to a second port and mail sent to a local SMTP listener.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ObleRen;
using Xunit;

namespace Tests.WebProgram
{
	// The jobs of the web program (issue 7), each tried as a browser does it, against the Designer
	// that DbfServer.Program starts on a free 127.0.0.1 port, one server a test.
	public class WebProgramJobs
	{
		// a new Application through the edit form's post; gives its ID
		static string NewApplication(Browser b, string name)
		{
			// Post takes the form fields as name/value pairs: the view, the focus "/", the record
			// type, new=true, then the field values. A Found (302) answer is the redirect the form
			// gets when the commit succeeds.
			Browser.Response r = b.Post("commitupdate.aspx", "view", "Applications", "focus", "/", "_type", "Application", "new", "true", "Name", name, "Title", name + " title");
			Assert.Equal(HttpStatusCode.Found, r.Status);
			// The record is looked up by Name, so the first <ID> in the XML is the one taken. If
			// nothing matches, the failed Match leaves Groups[1].Value as the empty string.
			return Regex.Match(b.Get("apiget.aspx?path=" + Uri.EscapeDataString("/Applications[Name=\"" + name + "\"]")), "<ID>([^<]*)</ID>").Groups[1].Value;
		}

		[Fact]
		public void TheLoginPageLogsTheDesignersUserInAndOut()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.NewBrowser();
				// The login form has to post to authenticate.aspx; LogIn below sends the
				// credentials there.
				Assert.Contains("action=\"authenticate.aspx\"", b.Get("login.aspx"));

				Browser.Response r = b.LogIn("admin", "admin");
				Assert.Equal(HttpStatusCode.Found, r.Status);
				// The page header shows the logged-in user between bars. This test and the guest
				// test use that text to tell who is signed in.
				Assert.Contains("| admin |", b.Get("dataview.aspx?view=Applications"));

				// Requesting login.aspx again ends the session, so the next request for a data
				// page is sent back to login.aspx with a 302.
				b.Get("login.aspx");
				r = b.Send("GET", "dataview.aspx?view=Applications", null, null);
				Assert.Equal(HttpStatusCode.Found, r.Status);
				Assert.StartsWith("login.aspx", r.Headers["Location"]);
			}
		}

		[Fact]
		public void ExportsAViewAsTsvAndPastesACopiedRecord()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string name = "Tsv";
				string id = NewApplication(b, name);

				// Send is used instead of Get so the content type can be read. The .tsv extension
				// selects tab-separated output served as application/excel.
				Browser.Response tsv = b.Send("GET", "dataview.tsv?view=Applications", null, null);
				Assert.Equal("application/excel", tsv.ContentType);
				string text = tsv.Body;
				// The first line is the header row with the view's columns in order. With name
				// "Tsv", the record's row reads "Tsv\tTsv title\t".
				Assert.StartsWith("Name\tTitle\t", text);
				Assert.Contains(name + "\t" + name + " title\t", text);

				// COPY takes the record at focus /ID, and DROP at the root focus pastes it as a
				// new record. Each verb answers with the plain text OK.
				Assert.Equal("OK", b.Get("editaction.aspx?view=Applications&focus=%2F" + id + "&verb=COPY"));
				Assert.Equal("OK", b.Get("editaction.aspx?view=Applications&focus=%2F&verb=DROP"));
				// Matching the name right after a newline skips the header line. It counts the
				// original and the pasted copy, which gives 2.
				Assert.Equal(2, Regex.Matches(b.Get("dataview.tsv?view=Applications"), "\n" + name + "\t").Count);
			}
		}

		[Fact]
		public void RunsTheHtmlFormOfAReportFromTheReportMenu()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string name = "Rep";
				NewApplication(b, name);
				// With xml=true the report menu comes back as data in which each item has a "URL"
				// entry. The regex picks the gotolist.aspx link that ends in _format=html.
				string menu = b.Get("reportlist.aspx?view=Applications&xml=true");
				// HtmlDecode undoes entity encoding in the captured URL, such as &amp; between
				// query parameters, before the URL is requested.
				string url = WebUtility.HtmlDecode(Regex.Match(menu, "\"URL\": \"(gotolist.aspx[^\"]*_format=html)\"").Groups[1].Value);

				// gotolist.aspx answers with a redirect, and the report page itself is fetched
				// from its Location header.
				Browser.Response go = b.Send("GET", url, null, null);
				Assert.Equal(HttpStatusCode.Found, go.Status);
				Browser.Response page = b.Send("GET", go.Headers["Location"], null, null);
				Assert.StartsWith("text/html", page.ContentType);
				string html = page.Body;
				// The HTML form of the report is a bare table whose header row lists the view's
				// columns.
				Assert.StartsWith("<table><tr><th>Name</th><th>Title</th>", html);
				Assert.Contains("<td>" + name + "</td>", html);
			}
		}

		[Fact]
		public void RunsAScriptOnTheAdminToolsPageAndAFieldRuleMakesTheNameAnIdentifier()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string id = NewApplication(b, "Rule");
				// The script uses #-prefixed variables and &root paths. The log statement's output
				// becomes the response body, so counting Applications with the new ID gives
				// exactly "found: 1".
				string log = b.Post("admintools.aspx", "script", "var #n = Count(&root/Applications[ID=\"" + id + "\"])\nlog \"found: \" + #n").Body;
				Assert.Equal("found: 1", log);

				// The model is created under the application's Model child. Its ID is not
				// returned, so it is read from the redirect that the data view sends when focused
				// on the Model list.
				b.Post("commitupdate.aspx", "view", "Applications", "focus", "/" + id + "/Model/", "_type", "ApplicationModel", "new", "true", "Version", "1");
				// The regex takes the hex-and-dash ID that follows the encoded "Model/" segment in
				// the Location header.
				string model = Regex.Match(b.Send("GET", "dataview.aspx?view=Applications&focus=%2F" + id + "%2FModel", null, null).Headers["Location"], "Model%2F([0-9a-f-]+)").Groups[1].Value;
				// The field name "Unit Price$" has a space and a dollar sign. The assertions below
				// show the field rule turning it into the name UnitPrice, the title Unit Price and
				// the DecimalNumber type.
				Browser.Response r = b.Post("commitupdate.aspx", "view", "Applications", "focus", "/" + id + "/Model/" + model + "/Field/", "_type", "FieldDefinition", "new", "true", "Name", "Unit Price$");
				Assert.Equal(HttpStatusCode.Found, r.Status);

				string field = b.Get("apiget.aspx?path=" + Uri.EscapeDataString("/Applications[ID=\"" + id + "\"]/Model/Field"));
				Assert.Contains("<Name>UnitPrice</Name>", field);
				Assert.Contains("<Title>Unit Price</Title>", field);
				Assert.Contains("<DataType>DecimalNumber</DataType>", field);
			}
		}

		[Fact]
		public void SearchesTheRecordsInTheIndexTheAdminRebuilds()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string name = "Srch";
				string id = NewApplication(b, name);
				// The search reads from an index, and the new record is found only after the admin
				// rebuilds that index.
				b.Get("rebuildindex.aspx");

				string page = b.Get("runsearch.aspx?query=" + name);
				Assert.Contains("1 found", page);
				// The search result links to the record through its focus path, with the slash
				// encoded as %2F.
				Assert.Contains("focus=%2F" + id, page);
			}
		}

		[Fact]
		public void TheReportSubscriptionJobRunsWhenItsStoredCountdownIsDue()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				// The lambdas below poll RunStart and Enabled on this same job object as the
				// scheduler runs it. Array.Find returns null if no job has this name.
				Workspace.ProjectConfig.ScheduledJob job = Array.Find(server.Workspace.ProjConfig.ScheduledJobs, j => j.Name == "_DBF_ReportSubscriptions");
				// The first run shows as a RunStart other than DateTime.MinValue while the job is
				// enabled.
				DbfServerHost.WaitFor(() => job.RunStart != DateTime.MinValue && job.Enabled, 60);
				DateTime first = job.RunStart;

				// the countdown the scheduler keeps in the store (StandingData/SystemJobSchedule, 30 minutes after a run)
				Browser b = server.Admin();
				// Setting MinsLeft to 0 in the stored countdown makes the job due without waiting
				// out the 30 minutes. "with top 1" loads the single schedule row for this job.
				b.Post("admintools.aspx", "script", "var #j = load(&root/StandingData/SystemJobSchedule[Name=\"_DBF_ReportSubscriptions\"] with top 1)\nset #j/MinsLeft = 0\nsave #j");

				// A RunStart later than the first one proves a second run happened. The trace log
				// is then searched for a FAILED line naming this job.
				DbfServerHost.WaitFor(() => job.RunStart > first && job.Enabled, 60);
				Assert.DoesNotContain(server.Workspace.DebugTraceLog, l => l.Contains("The job _DBF_ReportSubscriptions") && l.Contains("FAILED"));
			}
		}

		[Fact]
		public void DownloadsAListFromTheAdminToolsAndUploadsItBack()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string name = "Dl";
				string id = NewApplication(b, name);
				string path = "/Applications[ID=\"" + id + "\"]";
				// With download=true, the admin tools page returns the records at the path as an
				// attachment named database.xml. Its body is kept so it can be uploaded again.
				Browser.Response dl = b.Send("GET", "admintools.aspx?download=true&path=" + Uri.EscapeDataString(path), null, null);
				Assert.Contains("database.xml", dl.Headers["Content-Disposition"]);
				string txn = dl.Body;
				Assert.Contains("<Name>" + name + "</Name>", txn);

				// After the delete by path, the API returns no <Name> element for that path.
				b.Post("delete.aspx", "_path", path, "view", "Applications");
				Assert.DoesNotContain("<Name>", b.Get("apiget.aspx?path=" + Uri.EscapeDataString(path)));

				// The upload is built by hand as multipart/form-data. A random boundary is
				// unlikely to appear in the XML. The parts carry the session token, the target
				// path /Applications and the file, and the closing boundary ends with two dashes.
				string boundary = "b" + Guid.NewGuid().ToString("N");
				// b.Token() supplies the _csrftok value; WebProgramRules shows a commit without it
				// being refused.
				string body = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"_csrftok\"\r\n\r\n" + b.Token() + "\r\n--" + boundary
					+ "\r\nContent-Disposition: form-data; name=\"path\"\r\n\r\n/Applications\r\n--" + boundary
					+ "\r\nContent-Disposition: form-data; name=\"data\"; filename=\"database.xml\"\r\nContent-Type: text/xml\r\n\r\n" + txn + "\r\n--" + boundary + "--\r\n";
				Assert.Equal("Imported successfully.", b.Send("POST", "admintools.aspx", body, "multipart/form-data; boundary=" + boundary).Body);
				Assert.Contains("<Name>" + name + "</Name>", b.Get("apiget.aspx?path=" + Uri.EscapeDataString(path)));
			}
		}

		[Fact]
		public void CreatesAndPublishesAnApplicationThatServesOnItsOwnPort()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				string name = "Pub";
				// The pending-action form for the QuickApplication method is requested before its
				// commit, as a browser opens the dialog before submitting it.
				b.Get("dataview.aspx?focus=&actionid=CreateApplication&global=true&view=PendAction&new=true&id=Code_DbfSupportMod.SelectedMethods.QuickApplication&actioncontext=");
				// The commit carries the input type ActionInputTypesNewApp, the new application's
				// Name and an InMemXML DataStore.
				Assert.Equal(HttpStatusCode.Found, b.Post("commitupdate.aspx", "view", "PendAction", "focus", "", "actionid", "CreateApplication", "actioncontext", "",
					"global", "true", "_type", "ActionInputTypesNewApp", "new", "true", "Name", name, "DataStore", "InMemXML").Status);
				string id = Regex.Match(b.Get("apiget.aspx?path=" + Uri.EscapeDataString("/Applications[Name=\"" + name + "\"]")), "<ID>([^<]*)</ID>").Groups[1].Value;
				string context = "/Applications[ID=\"" + id + "\"]";
				// Publish takes the application as its action context, given as a path that
				// selects it by ID.
				b.Get("dataview.aspx?focus=&actionid=Publish&view=PendAction&new=true&id=Code_DbfSupportMod.SelectedMethods.PublishApplication&actioncontext=" + Uri.EscapeDataString(context));
				Assert.Equal(HttpStatusCode.Found, b.Post("commitupdate.aspx", "view", "PendAction", "focus", "", "actionid", "Publish", "actioncontext", context,
					"_type", "ActionInputTypesPublishConfig", "new", "true").Status);
				// Publishing writes the application into its own folder under server.Apps,
				// including the generated App_Code/construction.cs.
				string published = Path.Combine(server.Apps, name);
				Assert.True(File.Exists(Path.Combine(published, "App_Code", "construction.cs")));

				int port = DbfServerHost.FreePort();
				// The published folder is started as a second server on another free port. The
				// finally block stops it even when an assertion fails.
				object app = DbfServer.Program.Start(published, port);
				try
				{
					Browser visitor = new Browser(port);
					string page = "";
					// the loader serves a starting page until the first request, then compiles and starts the application
					DbfServerHost.WaitFor(() =>
					{
						try
						{
							// A WebException while the new server is not yet answering counts as
							// not ready, so polling goes on up to the limit.
							page = visitor.Get("login.aspx");
						}
						catch (WebException)
						{
							page = "";
						}
						return page.Contains("authenticate.aspx");
					}, 180);
					Assert.Contains("<h1>" + name + "</h1>", page);
					// construction.dll next to the source shows that the application was built on
					// its first request.
					Assert.True(File.Exists(Path.Combine(published, "App_Code", "construction.dll")));
					Assert.Equal(HttpStatusCode.Found, visitor.LogIn("admin", "admin").Status);
				}
				finally
				{
					DbfServer.Program.Stop(app);
				}
			}
		}

		[Fact]
		public void ARejectedWorkflowRequestIsMailedToItsOriginatorThroughTheConfiguredServer()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				StringBuilder mail = new StringBuilder();
				// SmtpServer gives the port that the script below sets as the mail server. What
				// the listener receives is read back from mail.
				int smtp = Tests.ObleRenWeb.MailJobs.SmtpServer(mail);
				Browser admin = server.Admin();
				// One script does all of the setup. It sets the mail server and sender, adds a
				// reviewer with a password and an originator with an e-mail address, and puts the
				// reviewer in a group that receives approval requests. It then adds a pending
				// workflow message from the originator. Its last line logs the message's path,
				// which becomes the response body.
				string message = admin.Post("admintools.aspx", "script", string.Join("\n",
					"var #sd = load(&root/StandingData)", "set #sd/EMailServer = \"127.0.0.1:" + smtp + "\"", "set #sd/FromEMail = \"designer@example.org\"", "save #sd",
					"var #r = new record for &root/Users", "set #r/UserID = \"reviewer\"", "set #r/Password = \"rpw\"", "set #r/EMail = \"rita@example.org\"", "insert #r at &root/Users",
					"var #a = new record for &root/Users", "set #a/UserID = \"alice\"", "set #a/FullName = \"Alice\"", "set #a/EMail = \"alice@example.org\"", "insert #a at &root/Users",
					"var #g = new record for &root/StandingData/UserGroup", "set #g/Name = \"Approvers\"", "insert #g at &root/StandingData/UserGroup",
					"var #m = new record for GetPath(#g)/UserList", "set #m/User = MakeLink(\"reviewer\", GetPath(#r))", "set #m/ReceiveApprovalRequests = true", "insert #m at GetPath(#g)/UserList",
					"var #w = new record for GetPath(#g)/WorkflowMessages", "set #w/State = \"PendingReview\"", "set #w/Originator = \"alice\"", "set #w/Subject = \"Raise the limit\"",
					"set #w/MessageID = 1", "insert #w at GetPath(#g)/WorkflowMessages", "log GetPath(#w)")).Body;
				// The logged path comes back HTML-encoded, so it is decoded before it is used as
				// the action context.
				message = WebUtility.HtmlDecode(message);

				Browser reviewer = server.NewBrowser();
				Assert.Equal(HttpStatusCode.Found, reviewer.LogIn("reviewer", "rpw").Status);
				string form = reviewer.Get("dataview.aspx?focus=&actionid=Reject&view=PendAction&new=true&id=Code_AlleRix.SelectedMethods.ProcessWorkflowMessageReject&actioncontext=" + Uri.EscapeDataString(message));
				// The session token is read from the hidden _csrftok input of the reviewer's form,
				// because the raw Send below sends exactly the body it is given.
				string token = Regex.Match(form, "name=\"_csrftok\" id=\"_csrftok\" value=\"([^\"]*)\"").Groups[1].Value;
				Browser.Response r = reviewer.Send("POST", "commitupdate.aspx", "_csrftok=" + Uri.EscapeDataString(token) + "&view=PendAction&focus=&actionid=Reject&actioncontext="
					+ Uri.EscapeDataString(message) + "&_type=BLWorkflowMessagesReject&new=true&Explanation=Too+high", null);
				Assert.Equal(HttpStatusCode.Found, r.Status);

				// QUIT closes the SMTP conversation, so once it appears the whole message has been
				// received.
				DbfServerHost.WaitFor(() => mail.ToString().Contains("QUIT"), 30);
				string sent = mail.ToString();
				Assert.Contains("MAIL FROM:<designer@example.org>", sent);
				Assert.Contains("RCPT TO:<alice@example.org>", sent);
				// The subject combines the state REJECTED, the message's Subject and its MessageID
				// 1 in the form shown.
				Assert.Contains("Subject: Workflow: REJECTED: Raise the limit (#1)", sent);
			}
		}
	}
}
