using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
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
			public readonly int Port;
			readonly StringBuilder data = new StringBuilder();
			readonly ManualResetEvent done = new ManualResetEvent(false);

			public Mail()
			{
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
					Assert.True(done.WaitOne(30000), "no mail arrived");
					string sent = data.ToString();
					int body = sent.IndexOf("\n\n");
					if (sent.Contains("Content-Transfer-Encoding: base64"))
						return sent.Substring(0, body) + "\n\n" + Encoding.UTF8.GetString(Convert.FromBase64String(sent.Substring(body).Replace("\n", "").Trim()));
					return sent;
				}
			}
		}

		// Runs the script on the admin tools page; gives its log, HTML-decoded.
		static string AdminScript(Browser admin, params string[] lines)
		{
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
				string user = AdminScript(admin, MailServer(request), "var #u = new record for &root/Users", "set #u/UserID = \"carol\"", "set #u/Password = \"old\"",
					"set #u/EMail = \"carol@example.org\"", "insert #u at &root/Users", "log GetPath(#u)").Trim();

				new UserManagement().ResetPassword(server.Workspace, (IQuerySourceSession)server.Workspace.Resolve("SqlAdapter"), CPathExpression.Compile(user), null, 1);
				string link = Regex.Match(request.Text, "href='[^']*/(login\\.aspx[^']*)'").Groups[1].Value;
				Assert.Contains("respw=", link);

				Mail reset = new Mail();
				AdminScript(admin, MailServer(reset));
				Browser carol = server.NewBrowser();
				Browser.Response r = carol.Send("GET", WebUtility.HtmlDecode(link), null, null);
				Assert.Equal(HttpStatusCode.Found, r.Status);
				Assert.Contains("temporary", r.Headers["Location"]);
				string password = Regex.Match(reset.Text, "has been reset to:<p>([^<]*)<p>").Groups[1].Value;
				Assert.NotEqual("", password);
				Assert.NotEqual(HttpStatusCode.Found, server.NewBrowser().LogIn("carol", "old").Status);
				Assert.Equal(HttpStatusCode.Found, carol.LogIn("carol", password).Status);
			}
		}

		[Fact]
		public void APageTemplateShowsAQrCodeOfItsText()
		{
			using (DbfServerHost server = new DbfServerHost(files => System.IO.File.WriteAllText(System.IO.Path.Combine(files, "qrcode.htm"),
				"$Root$<pre>\n~=qr:CreateAsText(\"hello\", \"#\", \".\", \"|\")~</pre>$end$")))
			{
				string page = server.Admin().Get("qrcode.aspx");

				string[] rows = Regex.Match(page, "<pre>\\s*([#.|]*)</pre>").Groups[1].Value.TrimEnd('|').Split('|');
				// version 1 (21 modules) with 4 modules of quiet zone round it, one character a module
				Assert.Equal(29, rows.Length);
				Assert.All(rows, r => Assert.Equal(29, r.Length));
				Assert.Equal(new string('.', 29), rows[0]);
				// the finder pattern's top row in the top left corner
				Assert.Equal("....#######.", rows[4].Substring(0, 12));
			}
		}
	}
}
