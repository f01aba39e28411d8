using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenWeb
{
	// The listener and its sessions (WebServer + WebSession) serving a host on 127.0.0.1: what the
	// browser sends reaches GetSession/GetPage/PostData, and what they give comes back over HTTP.
	public class WebServerJobs
	{
		class RecordingHost : IWebServerHost
		{
			public List<string> SessionIDs = new List<string>();
			public Hashtable LastParameters;
			public string LastFile, LastURL;

			public void Startup() { }
			public void GetPage(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, string originalURL, ref string redirectURL,
				ref Stream stream, ref byte[] arr, ref string strArr, ref bool willRetAsync, AsyncWebResponse asyncResponse)
			{
				LastFile = file;
				LastURL = originalURL;
				LastParameters = parameters;
				if (file == "/old.aspx")
					redirectURL = "dataview.aspx";
				else
				{
					dataType = "text/html*";
					strArr = "<p>page " + parameters["view"] + " for " + sess + "</p>";
				}
			}
			public Stream GetObject(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, ref string redirectURL) { return null; }
			public string PostData(object sess, string file, Hashtable parameters, Hashtable additionalHeaders, string originalURL, ref string redirectURL)
			{
				LastFile = file;
				LastParameters = parameters;
				return "posted";
			}
			public object GetSession(string ipAddress, string sessID)
			{
				SessionIDs.Add(sessID);
				return "session-" + sessID;
			}
			public Encoding GetEncoding() { return Encoding.UTF8; }
			public void Log(string text) { }
			public void Data(string data) { }
			public List<string> DataLog { get { return new List<string>(); } }
			public List<string> SystemLog { get { return new List<string>(); } }
			public void CloseSession(object sess) { }
			public int GetSessionCount() { return SessionIDs.Count; }
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		static HttpWebResponse Send(HttpWebRequest request)
		{
			request.AllowAutoRedirect = false;
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException ex)
			{
				return (HttpWebResponse)ex.Response;
			}
		}

		static string Read(HttpWebResponse response)
		{
			using (StreamReader r = new StreamReader(response.GetResponseStream()))
				return r.ReadToEnd();
		}

		[Fact]
		public void ServesAPageAndKeepsTheSessionInACookie()
		{
			RecordingHost host = new RecordingHost();
			int port = FreePort();
			global::WebViewServer.WebServer server = new global::WebViewServer.WebServer(port, host);
			try
			{
				CookieContainer cookies = new CookieContainer();
				HttpWebRequest first = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/dataview.aspx?view=Applications&focus=%2FA%20B");
				first.CookieContainer = cookies;
				HttpWebResponse r1 = Send(first);
				Assert.Equal(HttpStatusCode.OK, r1.StatusCode);
				Assert.StartsWith("text/html", r1.ContentType);
				string body = Read(r1);

				HttpWebRequest second = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/dataview.aspx?view=Other");
				second.CookieContainer = cookies;
				Read(Send(second));

				Assert.Equal("/dataview.aspx", host.LastFile);
				Assert.Equal("dataview.aspx?view=Other", host.LastURL);
				Assert.Equal(2, host.SessionIDs.Count);
				Assert.Equal(host.SessionIDs[0], host.SessionIDs[1]);
				Assert.Equal("<p>page Applications for session-" + host.SessionIDs[0] + "</p>", body);
			}
			finally
			{
				server.Close();
			}
		}

		[Fact]
		public void PostsFormsAndFilesAndFollowsRedirects()
		{
			RecordingHost host = new RecordingHost();
			int port = FreePort();
			global::WebViewServer.WebServer server = new global::WebViewServer.WebServer(port, host);
			try
			{
				HttpWebRequest post = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/commitupdate.aspx?view=Applications");
				post.Method = "POST";
				post.ContentType = "application/x-www-form-urlencoded";
				byte[] form = Encoding.ASCII.GetBytes("Name=My+App&Note=a%26b");
				post.GetRequestStream().Write(form, 0, form.Length);
				Assert.Equal("posted", Read(Send(post)));
				Assert.Equal("/commitupdate.aspx", host.LastFile);
				Assert.Equal("My App", host.LastParameters["Name"]);
				Assert.Equal("a&b", host.LastParameters["Note"]);
				Assert.Equal("Applications", host.LastParameters["view"]);

				HttpWebRequest upload = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/admintools.aspx");
				upload.Method = "POST";
				upload.ContentType = "multipart/form-data; boundary=XyZ";
				byte[] multipart = Encoding.ASCII.GetBytes("--XyZ\r\nContent-Disposition: form-data; name=\"merge\"\r\n\r\ntrue\r\n--XyZ\r\n" +
					"Content-Disposition: form-data; name=\"data\"; filename=\"db.xml\"\r\nContent-Type: text/xml\r\n\r\n<Root/>\r\n--XyZ--\r\n");
				upload.GetRequestStream().Write(multipart, 0, multipart.Length);
				Read(Send(upload));
				Assert.Equal("true", host.LastParameters["merge"]);
				FileData file = (FileData)host.LastParameters["data"];
				Assert.Equal("db.xml", file.FileName);
				Assert.Equal("<Root/>", Encoding.ASCII.GetString(file.Bytes));

				HttpWebResponse moved = Send((HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/old.aspx"));
				Assert.Equal(HttpStatusCode.Found, moved.StatusCode);
				Assert.Equal("dataview.aspx", moved.Headers["Location"]);

				HttpWebRequest put = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/dataview.aspx");
				put.Method = "DELETE";
				Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(put).StatusCode);
			}
			finally
			{
				server.Close();
			}
		}
	}
}
