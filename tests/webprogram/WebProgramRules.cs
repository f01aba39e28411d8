/*
 * Starts a Designer server for each test to check the rules the web jobs rest on. The store is
 * written to default.xml only when the program stops. The power-user licence count is enforced
 * from a store seeded before startup. Wrong passwords are refused on both the form and the API,
 * and a post without the session token is rejected. ID reads a record's ID from apiget.aspx by
 * Name, for the tests that need it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Tests.WebProgram
{
	// Jobs that need a server of their own (a store seen after the server stops, a store with users
	// given before it starts) and the rules the jobs rest on.
	public class WebProgramRules
	{
		[Fact]
		public void ApplicationsChangedThroughTheFormsAreInDefaultXmlAfterTheServerStops()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				// The new-record form offers a Name input, the same field that the posts below
				// fill.
				Assert.Contains("name=\"Name\"", b.Get("dataview.aspx?view=Applications&focus=%2F&new=true"));
				b.Post("commitupdate.aspx", "view", "Applications", "focus", "/", "_type", "Application", "new", "true", "Name", "Kept", "Title", "First");
				b.Post("commitupdate.aspx", "view", "Applications", "focus", "/", "_type", "Application", "new", "true", "Name", "Gone", "Title", "Short-lived");
				string kept = ID(b, "Kept"), gone = ID(b, "Gone");

				Assert.Contains("name=\"Title\"", b.Get("dataview.aspx?view=Applications&focus=%2F" + kept + "&edit=true"));
				// changedFields lists Title as the field being changed on the existing record at
				// focus /ID.
				Assert.Equal(HttpStatusCode.Found, b.Post("commitupdate.aspx", "view", "Applications", "focus", "/" + kept, "_type", "Application", "changedFields", "Title", "Title", "Second").Status);
				Assert.Equal(HttpStatusCode.Found, b.Post("delete.aspx", "_path", "/Applications[ID=\"" + gone + "\"]", "view", "Applications").Status);
				Assert.DoesNotContain("Short-lived", b.Get("dataview.aspx?view=Applications"));
				// the store is saved when the program stops (Ctrl-C), not before
				string defaultXml = Path.Combine(server.Files, "default.xml");
				// Before the stop, default.xml either does not exist or does not yet hold the new
				// record.
				Assert.DoesNotContain("Kept", File.Exists(defaultXml) ? File.ReadAllText(defaultXml) : "");
				// Stopping the server inside the using block writes the store out. The host's
				// Dispose runs only afterwards.
				DbfServer.Program.Stop(server.Server);
				string saved = File.ReadAllText(defaultXml);
				Assert.Contains("<Name>Kept</Name>", saved);
				Assert.Contains("<Title>Second</Title>", saved);
				Assert.DoesNotContain("Gone", saved);
			}
		}

		static string ID(Browser b, string name)
		{
			string rec = b.Get("apiget.aspx?path=" + Uri.EscapeDataString("/Applications[Name=\"" + name + "\"]"));
			// If no record has that Name, the failed match yields an empty string.
			return System.Text.RegularExpressions.Regex.Match(rec, "<ID>([^<]*)</ID>").Groups[1].Value;
		}

		[Fact]
		public void PastTheFreeUserLicencesTheServerWarnsAndRefusesChanges()
		{
			// four power users in the store before the server starts: one more than the free licences
			StringBuilder users = new StringBuilder();
			// The loop adds IDs u1 to u4 and user IDs user1 to user4, all with PowerUser set to
			// true.
			for (int i = 1; i <= 4; i++)
				users.Append("<Users><ID>u" + i + "</ID><UserID>user" + i + "</UserID><Password>pw</Password><PowerUser>true</PowerUser></Users>");
			// The constructor's callback receives the files folder before the server starts, so
			// default.xml is in place when the store loads.
			using (DbfServerHost server = new DbfServerHost(files => File.WriteAllText(Path.Combine(files, "default.xml"),
				"<?xml version=\"1.0\" ?>\n<Database xmlns=\"0e5f68ed-5918-45af-b887-cbbc5b9aad27.version.4.1.0.5836\">" + users + "</Database>")))
			{
				// usercount.log holds the number of users counted at startup, which is 4 here.
				Assert.Equal("4", File.ReadAllText(Path.Combine(server.Files, "usercount.log")));
				Browser b = server.Admin();
				Assert.Contains("You have more power users than valid licenses", b.Get("dataview.aspx?view=Users"));
				Browser.Response r = b.Post("commitupdate.aspx", "view", "Applications", "focus", "/", "_type", "Application", "new", "true", "Name", "Refused");
				// The commit is answered with this ERR text, quoting 4 users defined against 3
				// licensed.
				Assert.Equal("ERR:Actions are disabled until the license requirement is satisfied (users defined: 4, licensed users: 3).", r.Body);
			}
		}

		[Fact]
		public void AWrongPasswordIsRefusedOnTheFormAndTheApi()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.NewBrowser();
				// A failed form login answers with an ERR body and creates no session, so the data
				// page still redirects.
				Assert.Equal("ERR:User / password not recognized", b.LogIn("admin", "wrong").Body);
				Assert.Equal(HttpStatusCode.Found, b.Send("GET", "dataview.aspx?view=Applications", null, null).Status);

				// The API takes credentials as the USERNAME and PASSWORD query parameters. A wrong
				// password gets a 500 with the same ERR text, while the Base64 form of the
				// password "admin" is accepted below.
				string api = "apiget.aspx?path=%2FStandingData&USERNAME=admin&PASSWORD=";
				Browser.Response refused = b.Send("GET", api + "bad", null, null);
				Assert.Equal(HttpStatusCode.InternalServerError, refused.Status);
				Assert.Equal("ERR:User / password not recognized", refused.Body);
				Assert.Contains("<WebServerName>", server.NewBrowser().Get(api + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("admin")))));

				// the Designer allows guests: once a user is marked as the guest, a new visitor is logged in as it
				b = server.Admin();
				// Once a user is marked Guest true, a browser with no login lands as that user,
				// shown as "| visitor |" in the header.
				b.Post("commitupdate.aspx", "view", "Users", "focus", "/", "_type", "UserArea", "new", "true", "UserID", "visitor", "Password", "v", "Guest", "true");
				Assert.Contains("| visitor |", server.NewBrowser().Get("dataview.aspx?view=Applications"));
			}
		}

		[Fact]
		public void APostWithoutTheSessionTokenIsRefused()
		{
			using (DbfServerHost server = new DbfServerHost())
			{
				Browser b = server.Admin();
				// Send posts this raw body without a _csrftok field, so the commit is refused and
				// no record is created.
				Browser.Response r = b.Send("POST", "commitupdate.aspx", "view=Applications&focus=%2F&_type=Application&new=true&Name=NoToken", null);
				Assert.StartsWith("ERR:Security token required", r.Body);
				Assert.DoesNotContain("NoToken", b.Get("dataview.aspx?view=Applications"));
			}
		}
	}
}
