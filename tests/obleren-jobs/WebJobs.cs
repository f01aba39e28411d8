/*
 * Browser-driven tests against a DbfServerHost. They cover a password reset that sends two mails,
 * the script debugger stepping an admin script, and chart data for a type given a chart view. Mail
 * runs a one-message SMTP server on a fresh port, and admin scripts point the Designer's
 * StandingData at it before each mail is expected. Each test owns its server for the length of a
 * using block and HTML-decodes page text before matching it.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ObleRen;
using ObleRen.DbfSupport;
using Tests.WebProgram;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenJobs
{
	// Jobs of the web server tried as a browser does them, against the Designer that dbfserver
	// serves (tests/webprogram's DbfServerHost), its mail going to an SMTP server on 127.0.0.1.
	public class WebJobs
	{
		// Receives one message on a fresh SMTP server; Text waits for it (base64 bodies decoded).
		internal sealed class Mail
		{
			/// <summary>
			/// Port is the one Serve chose; MailServer writes it into the store so that outgoing
			/// mail reaches this instance.
			/// </summary>
			public readonly int Port;
			/// <summary>
			/// data and done are filled on the SMTP handler's side and read by Text only after done
			/// is set.
			/// </summary>
			readonly StringBuilder data = new StringBuilder();
			readonly ManualResetEvent done = new ManualResetEvent(false);

			public Mail()
			{
				// For DATA the handler answers 354, copies lines up to the lone "." into data and
				// signals done, then answers 250 OK. QUIT gets null, and every other command gets
				// 250 OK.
				Port = Tests.ObleRenWeb.MailJobs.Serve("220 ready", (line, reader, writer) =>
				{
					if (line.StartsWith("DATA"))
					{
						writer.Write("354 go ahead\r\n");
						writer.Flush();
						for (string l = reader.ReadLine(); l != "."; l = reader.ReadLine())
							data.AppendLine(l);
						done.Set();
					}
					return line.StartsWith("QUIT") ? null : "250 OK";
				});
			}

			public string Text
			{
				get
				{
					// Waits up to 30 seconds for the message and fails the test if none came.
					Assert.True(done.WaitOne(30000), "no mail arrived");
					string sent = data.ToString();
					int body = sent.IndexOf("\n\n");
					// The headers end at the first blank line. A base64 body after it is decoded
					// with its line breaks removed and joined back to the headers.
					if (sent.Contains("Content-Transfer-Encoding: base64"))
						return sent.Substring(0, body) + "\n\n" + Encoding.UTF8.GetString(Convert.FromBase64String(sent.Substring(body).Replace("\n", "").Trim()));
					return sent;
				}
			}
		}

		// Runs the script on the admin tools page; gives its log, HTML-decoded.
		static string AdminScript(Browser admin, params string[] lines)
		{
			// The lines are joined with \n into one script for the form, and the page's log is
			// returned decoded.
			return WebUtility.HtmlDecode(admin.Post("admintools.aspx", "script", string.Join("\n", lines)).Body);
		}

		static string MailServer(Mail mail)
		{
			return "var #sd = load(&root/StandingData)\nset #sd/EMailServer = \"127.0.0.1:" + mail.Port + "\"\nset #sd/FromEMail = \"designer@example.org\"\nsave #sd";
		}

		[Fact]
		public void APasswordResetMailsALinkThatMailsANewPasswordToLogInWith()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser admin = server.Admin();
				Mail request = new Mail();
				// The script creates the user and logs its path, which the page returns; Trim
				// drops the surrounding whitespace so that the path compiles.
				string user = AdminScript(admin, MailServer(request), "var #u = new record for &root/Users", "set #u/UserID = \"carol\"", "set #u/Password = \"old\"",
					"set #u/EMail = \"carol@example.org\"", "insert #u at &root/Users", "log GetPath(#u)").Trim();

				// The reset is started directly on the server's workspace for the user's path, and
				// it mails a link to the address set above.
				new UserManagement().ResetPassword(server.Workspace, (IQuerySourceSession)server.Workspace.Resolve("SqlAdapter"), CPathExpression.Compile(user), null, 1);
				// The link is cut from the href at login.aspx, so it is relative to the site and
				// the new browser can request it.
				string link = Regex.Match(request.Text, "href='[^']*/(login\\.aspx[^']*)'").Groups[1].Value;
				Assert.Contains("respw=", link);

				// A second Mail on its own port takes the new-password message, kept apart from
				// the first one.
				Mail reset = new Mail();
				AdminScript(admin, MailServer(reset));
				Browser carol = server.NewBrowser();
				Browser.Response r = carol.Send("GET", WebUtility.HtmlDecode(link), null, null);
				// Following the link answers with a 302 redirect whose Location mentions a
				// temporary password.
				Assert.Equal(HttpStatusCode.Found, r.Status);
				Assert.Contains("temporary", r.Headers["Location"]);
				string password = Regex.Match(reset.Text, "has been reset to:<p>([^<]*)<p>").Groups[1].Value;
				Assert.NotEqual("", password);
				// Here a redirect marks a successful login: the old password no longer gets one,
				// while the mailed password does.
				Assert.NotEqual(HttpStatusCode.Found, server.NewBrowser().LogIn("carol", "old").Status);
				Assert.Equal(HttpStatusCode.Found, carol.LogIn("carol", password).Status);
			}
		}

		[Fact]
		public void TheScriptDebuggerStopsAScriptOfTheSessionAndStepsItLineByLine()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser admin = server.Admin();
				// The session's token goes into the hand-built POST below as _csrftok.
				string token = admin.Token();
				// the debugger page waits for a script of the same session to reach its first line
				Task<string> attached = Task.Factory.StartNew(() => admin.Get("debugger.aspx"), TaskCreationOptions.LongRunning);
				// (its trace of the step it waits in comes after it has set up the session's signals)
				DbfServerHost.WaitFor(() => Array.Exists(server.Workspace.DebugTraceLog, l => l.Contains("Debug step-only in session")), 30);
				// The script is posted on a long-running task because its request completes only
				// once the debugger releases the script.
				Task<string> script = Task.Factory.StartNew(() => admin.Send("POST", "admintools.aspx", "_csrftok=" + Uri.EscapeDataString(token) + "&script="
					+ Uri.EscapeDataString("var #n = 6\nset #n = #n * 7\nlog \"n is \" + #n"), null).Body, TaskCreationOptions.LongRunning);

				string first = WebUtility.HtmlDecode(attached.Result);
				string second = WebUtility.HtmlDecode(admin.Get("debugger.aspx?action=step"));
				// continue lets the script run to its end, and the page then reports Not attached.
				string released = admin.Get("debugger.aspx?action=continue");

				Assert.Contains("<b>0: var #n = 6</b>", first);
				Assert.Contains("<b>1: set #n = #n * 7</b>", second);
				Assert.Contains("<n>6</n>", second);
				Assert.Contains("Not attached", released);
				// 6 * 7 = 42 in the script's log shows the remaining lines ran after continue.
				Assert.Contains("n is 42", script.Result);
			}
		}

		[Fact]
		public void AChartViewsDataListsEachRecordsValueUnderItsTitle()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser admin = server.Admin();
				// Two applications with build numbers 3 and 5 supply the chart's values.
				AdminScript(admin, "insert record ( Name = \"Alpha\", Title = \"A\", BuildNumber = 3 ) for &root/Applications at &root/Applications",
					"insert record ( Name = \"Beta\", Title = \"B\", BuildNumber = 5 ) for &root/Applications at &root/Applications");
				// a bar chart of the applications' build numbers, as SchemaCodeGen writes a chart view
				Schema.ComplexType application = server.Workspace.FindSchema(DbfApp.InstanceGenerator.DesignerSchemaUri).FindElement("Application");
				Schema.ComplexType.TypeFeatures.ChartView builds = new Schema.ComplexType.TypeFeatures.ChartView();
				builds.ChartType = "Bar";
				builds.Caption = "Builds";
				builds.TitleField = "Name";
				builds.ValueField = "BuildNumber";
				// The type's features are kept here and restored in finally, because the schema
				// belongs to the server's workspace and stays in use after this request.
				Schema.ComplexType.TypeFeatures features = application.Features;
				application.Features = new Schema.ComplexType.TypeFeatures();
				application.Features.ChartViews = new System.Collections.ArrayList { builds };
				string chart;
				try
				{
					// screen names the chart view by its Caption, Builds.
					chart = admin.Get("chartdata.aspx?path=" + Uri.EscapeDataString("/Applications") + "&screen=Builds");
				}
				finally
				{
					application.Features = features;
				}

				Assert.StartsWith("<graph caption='Builds'", chart);
				Assert.Contains("<category name='Alpha' />\r\n\t<category name='Beta' />", chart);
				// Each record gives a category named by TitleField (Name) and a set with its
				// ValueField (BuildNumber), in insert order.
				Assert.Contains("<set name='Alpha'  value='3' />\r\n\t<set name='Beta'  value='5' />", chart);
			}
		}
	}
}
