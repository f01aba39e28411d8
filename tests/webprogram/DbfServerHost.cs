using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DbfServer;
using ObleRen;

namespace Tests.WebProgram
{
	// The web program as its Main joins it (DbfServer.Program.Start / Stop) on a scratch copy of the
	// application folders the build puts beside it, served on a free 127.0.0.1 port.
	public sealed class DbfServerHost : IDisposable
	{
		public readonly string Apps;
		public readonly int Port;
		public readonly object Server;

		public DbfServerHost() : this(null)
		{
		}

		// prepare gets the Designer's Files folder before the server starts
		public DbfServerHost(Action<string> prepare)
		{
			Apps = Path.Combine(Path.GetTempPath(), "dbfserver_" + Guid.NewGuid().ToString("N"));
			CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apps"), Apps);
			// the build puts the AlleRix plugin beside the Designer's folder for publishing
			File.Copy(typeof(AlleRix.ReportSubs).Assembly.Location, Path.Combine(Apps, "Designer", "Code_AlleRix.dll"));
			if (prepare != null)
				prepare(Files);
			Port = FreePort();
			Server = Program.Start(Path.Combine(Apps, "Designer"), Port);
			// posts are refused until the first licence check (a 1 s timer), which writes usercount.log
			WaitFor(() => File.Exists(Path.Combine(Files, "usercount.log")), 60);
		}

		public string Files
		{
			get { return Path.Combine(Apps, "Designer", "Files"); }
		}

		public Workspace Workspace
		{
			get { return (Workspace)((ApplicationManager)Server).Engine; }
		}

		public Browser NewBrowser()
		{
			return new Browser(Port);
		}

		// a browser logged in as the Designer's own administrator (its UsersDatabase admin/admin)
		public Browser Admin()
		{
			Browser b = NewBrowser();
			Assert302(b.LogIn("admin", "admin"));
			return b;
		}

		static void Assert302(Browser.Response r)
		{
			if (r.Status != HttpStatusCode.Found)
				throw new InvalidOperationException("log in failed: " + r.Body);
		}

		public void Dispose()
		{
			Program.Stop(Server);
			try
			{
				Directory.Delete(Apps, true);
			}
			catch (IOException)
			{
			}
		}

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public static void WaitFor(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				if (DateTime.Now > end)
					throw new TimeoutException();
				Thread.Sleep(250);
			}
		}

		static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
		}
	}

	// A browser-like client: keeps the session cookie, does not follow redirects.
	public sealed class Browser
	{
		readonly int port;
		readonly CookieContainer cookies = new CookieContainer();

		public Browser(int port)
		{
			this.port = port;
		}

		public Response Send(string method, string page, string body, string contentType)
		{
			HttpWebRequest r = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/" + page);
			r.Method = method;
			r.AllowAutoRedirect = false;
			r.CookieContainer = cookies;
			r.Timeout = 300000;
			r.ReadWriteTimeout = 300000;
			if (body != null)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				r.ContentType = contentType ?? "application/x-www-form-urlencoded";
				using (Stream s = r.GetRequestStream())
					s.Write(bytes, 0, bytes.Length);
			}
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)r.GetResponse();
			}
			catch (WebException ex)
			{
				if (ex.Response == null)
					throw;
				response = (HttpWebResponse)ex.Response;
			}
			using (response)
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				return new Response { Status = response.StatusCode, ContentType = response.ContentType, Headers = response.Headers, Body = reader.ReadToEnd() };
		}

		public sealed class Response
		{
			public HttpStatusCode Status;
			public string ContentType, Body;
			public WebHeaderCollection Headers;
		}

		public string Get(string page)
		{
			return Send("GET", page, null, null).Body;
		}

		// posts the form fields (name, value, name, value ...) with the session's csrf token
		public Response Post(string page, params string[] fields)
		{
			StringBuilder sb = new StringBuilder("_csrftok=" + Uri.EscapeDataString(Token()));
			for (int i = 0; i + 1 < fields.Length; i += 2)
				sb.Append("&" + fields[i] + "=" + Uri.EscapeDataString(fields[i + 1]));
			return Send("POST", page, sb.ToString(), null);
		}

		// the token every form of the session carries (taken from a new-record form)
		public string Token()
		{
			string form = Get("dataview.aspx?view=Applications&focus=%2F&new=true");
			return Regex.Match(form, "name=\"_csrftok\" id=\"_csrftok\" value=\"([^\"]*)\"").Groups[1].Value;
		}

		// the login form sends the password base64-encoded (login.htm)
		public Response LogIn(string user, string password)
		{
			Get("login.aspx");
			return Send("POST", "authenticate.aspx", "USERNAME=" + Uri.EscapeDataString(user) + "&PASSWORD="
				+ Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(password))), null);
		}
	}
}
