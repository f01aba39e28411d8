/*
 * Serves one accepted socket as an HTTP connection. Serve loops on a pool thread: ReadRequest
 * parses a request head and a Content-Length body from the stream, Respond turns the request into
 * calls on the host, and Write sends the status line, headers and body. Bytes read past a request
 * head are kept in pending, so the body read and the next keep-alive request use them before
 * reading the socket again. Respond merges query and form parameters, keys the host session by
 * client address and the SESSID cookie, and routes POST to PostData, GETs for the listed binary
 * extensions to GetObject, and other GETs to GetPage.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using ZenriNex;

namespace WebViewServer
{
	/// <summary>
	/// One connection accepted by WebServer: reads each HTTP request from the socket, hands it to
	/// the server's host (GetSession, then GetPage or GetObject for GET/HEAD, PostData for POST)
	/// and writes the response. The session is kept in a cookie; the connection stays open for
	/// the next request only when the server supports keep-alives.
	/// </summary>
	public class WebSession
	{
		public const string SessionCookie = "SESSID";
		/// <summary>
		/// Limit on buffered header bytes; ReadUntilBlankLine checks it only before each further
		/// read, so a head can pass it by up to one 8192-byte read.
		/// </summary>
		const int MaxHeaderBytes = 65536;
		/// <summary>
		/// Applied as the socket receive timeout, so a client that stays silent this long ends the
		/// connection with an exception in Serve.
		/// </summary>
		const int IdleTimeoutMs = 60000;

		Socket socket;
		IWebServerHost host;
		WebServer server;
		NetworkStream stream;
		/// <summary>
		/// Bytes received after the last parsed head or body; they belong to the next body or
		/// request.
		/// </summary>
		byte[] pending = new byte[0];

		public WebSession(Socket socket, IWebServerHost host, WebServer server)
		{
			this.socket = socket;
			this.host = host;
			this.server = server;
		}

		/// <summary>Starts serving the connection on a pool thread.</summary>
		public void SetupReceiveCallback()
		{
			// Paired with FreeSocket in Serve's finally block, which runs however the loop ends.
			server.SocketInUse(socket);
			ThreadPool.QueueUserWorkItem(delegate { Serve(); });
		}

		void Serve()
		{
			try
			{
				socket.ReceiveTimeout = IdleTimeoutMs;
				// The stream does not own the socket, so the finally block closes the socket
				// itself.
				stream = new NetworkStream(socket, false);
				bool keepAlive = true;
				while (keepAlive)
				{
					Request request = ReadRequest();
					if (request == null)
						break;
					// Keeps the connection only for HTTP/1.1 without "Connection: close" and only
					// when the server allows keep-alives; HTTP/1.0 always closes.
					keepAlive = server.SupportsKeepAlives && !"close".Equals(request.Header("Connection"), StringComparison.OrdinalIgnoreCase)
						&& request.Version == "HTTP/1.1";
					Respond(request, keepAlive);
				}
			}
			catch (IOException)
			{
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception ex)
			{
				// Errors other than I/O, socket and disposal ones are logged and answered with a
				// 500 that closes the connection; the quiet catches above send nothing.
				host.Log("Web session error: " + ex.Message);
				try
				{
					Write(500, "text/plain", Encoding.UTF8.GetBytes("ERR:" + ex.Message), null, null, false, false);
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				server.FreeSocket(socket);
				try
				{
					socket.Shutdown(SocketShutdown.Both);
				}
				catch (Exception)
				{
				}
				socket.Close();
			}
		}

		internal class Request
		{
			public string Method;
			public string Target;
			public string Version;
			public Hashtable Headers = new Hashtable(StringComparer.OrdinalIgnoreCase);
			public byte[] Body = new byte[0];

			public string Header(string name)
			{
				return Headers[name] as string;
			}
		}

		/// <summary>The next request on the connection, or null when the client closed it.</summary>
		Request ReadRequest()
		{
			byte[] head = ReadUntilBlankLine();
			if (head == null)
				return null;
			string[] lines = Encoding.ASCII.GetString(head).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			string[] first = lines[0].Split(' ');
			// A request line that does not split into exactly three space-separated parts raises
			// IOException, which Serve catches quietly, so the client gets no response.
			if (first.Length != 3)
				throw new IOException("Bad request line");
			Request r = new Request();
			r.Method = first[0].ToUpperInvariant();
			r.Target = first[1];
			r.Version = first[2];
			for (int i = 1; i < lines.Length; i++)
			{
				int colon = lines[i].IndexOf(':');
				// A header without a colon, or starting with one, is skipped; a repeated header
				// name keeps its last value.
				if (colon > 0)
					r.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
			}
			int length;
			// The body is read only from a positive, parsable Content-Length; otherwise Body stays
			// empty.
			if (int.TryParse(r.Header("Content-Length"), out length) && length > 0)
				r.Body = ReadExactly(length);
			return r;
		}

		byte[] ReadUntilBlankLine()
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(pending, 0, pending.Length);
			pending = new byte[0];
			byte[] buffer = new byte[8192];
			while (true)
			{
				byte[] data = ms.ToArray();
				// Searches the whole buffer again after each read, so a CRLFCRLF split across two
				// reads is still found.
				int end = IndexOf(data, new byte[] { 13, 10, 13, 10 });
				if (end >= 0)
				{
					// Example: 100 buffered bytes with the blank line at 60 give a 60-byte head
					// and 36 pending bytes (100 - 60 - 4).
					pending = new byte[data.Length - end - 4];
					Array.Copy(data, end + 4, pending, 0, pending.Length);
					byte[] head = new byte[end];
					Array.Copy(data, head, end);
					return head;
				}
				if (data.Length > MaxHeaderBytes)
					throw new IOException("Request header too large");
				int n = stream.Read(buffer, 0, buffer.Length);
				// A clean close before any complete head ends the session without error.
				if (n <= 0)
					return null;
				ms.Write(buffer, 0, n);
			}
		}

		byte[] ReadExactly(int length)
		{
			byte[] body = new byte[length];
			// Example: length 10 with 4 pending bytes copies 4 and reads 6 from the socket; with
			// 15 pending, 10 are copied and 5 stay for the next request.
			int have = Math.Min(length, pending.Length);
			Array.Copy(pending, body, have);
			byte[] rest = new byte[pending.Length - have];
			Array.Copy(pending, have, rest, 0, rest.Length);
			pending = rest;
			while (have < length)
			{
				int n = stream.Read(body, have, length - have);
				// A close in mid-body is an IOException, so the session ends quietly.
				if (n <= 0)
					throw new IOException("Connection closed in the request body");
				have += n;
			}
			return body;
		}

		static int IndexOf(byte[] data, byte[] pattern)
		{
			for (int i = 0; i + pattern.Length <= data.Length; i++)
			{
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
					j++;
				if (j == pattern.Length)
					return i;
			}
			return -1;
		}

		void Respond(Request request, bool keepAlive)
		{
			string target = request.Target;
			int q = target.IndexOf('?');
			// The file is the decoded path without the query, while originalURL keeps the query
			// and escapes; "/a%20b.htm?x=1" gives file "/a b.htm" and originalURL "a%20b.htm?x=1".
			string file = HttpUtility.UrlDecode(q < 0 ? target : target.Substring(0, q));
			string originalURL = target.TrimStart('/');
			Hashtable parameters = new Hashtable();
			if (q >= 0)
				AddUrlEncoded(parameters, target.Substring(q + 1));

			string contentType = request.Header("Content-Type") ?? "";
			// POST fields are added after the query ones, so a name in both keeps the posted
			// value.
			if (request.Method == "POST")
			{
				if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
					AddMultipart(parameters, request.Body, contentType);
				else
					AddUrlEncoded(parameters, Encoding.UTF8.GetString(request.Body));
			}

			// the first request of the server is announced once (DbfAppTestCtl's starting page waits for it)
			EventHandler first = server.FirstRequest;
			// The handler is cleared before it runs, so later requests do not announce it again.
			server.FirstRequest = null;
			if (first != null)
				first(server.FirstRequestData, EventArgs.Empty);

			string sessID = GetCookie(request.Header("Cookie"), SessionCookie);
			bool newSession = string.IsNullOrEmpty(sessID);
			// A request without the cookie, or with an empty value, gets a fresh id, and the
			// response sets the cookie (see cookie below).
			if (newSession)
				sessID = Guid.NewGuid().ToString("N");
			if (server.ServerHostName == null && request.Header("Host") != null)
				server.ServerHostName = request.Header("Host");

			// the thread may have served another session's request: its per-request state is not this one's
			Radeo.Utilities.Utility.ActionSender = null;
			string remote = socket.RemoteEndPoint.ToString();
			// The remote end point's text is cut at its last colon, which drops the port.
			object sess = host.GetSession(remote.Substring(0, remote.LastIndexOf(':')), sessID);
			if (sess == null)
			{
				Write(500, "text/plain", Encoding.UTF8.GetBytes("The session could not be created"), null, null, keepAlive, request.Method == "HEAD");
				return;
			}

			Hashtable headers = new Hashtable();
			string cookie = newSession ? SessionCookie + "=" + sessID + "; Path=/; HttpOnly" : null;
			string dataType = null;
			string redirectURL = null;
			Stream body = null;
			byte[] arr = null;
			string strArr = null;

			if (request.Method == "POST")
			{
				strArr = host.PostData(sess, file, parameters, headers, originalURL, ref redirectURL);
				dataType = "text/html";
			}
			else if (request.Method == "GET" || request.Method == "HEAD")
			{
				string ext = Path.GetExtension(file).ToUpperInvariant();
				// These extensions go to GetObject as a stream; a null stream without a redirect
				// is a 404.
				if (ext == ".JPG" || ext == ".PNG" || ext == ".GIF" || ext == ".XAP" || ext == ".ZIP" || ext == ".SWF" || ext == ".EOT" || ext == ".TTF")
				{
					body = host.GetObject(sess, file, parameters, ref dataType, headers, ref redirectURL);
					if (body == null && string.IsNullOrEmpty(redirectURL))
					{
						Write(404, "text/plain", Encoding.UTF8.GetBytes("Not found: " + file), null, cookie, keepAlive, request.Method == "HEAD");
						return;
					}
				}
				else
				{
					bool willRetAsync = false;
					ManualResetEvent done = new ManualResetEvent(false);
					string asyncType = null, asyncRedirect = null, asyncText = null;
					byte[] asyncBytes = null;
					AsyncWebResponse response = delegate(object s, object c, string t, string redir, string text, byte[] bytes)
					{
						asyncType = t;
						asyncRedirect = redir;
						asyncText = text;
						asyncBytes = bytes;
						done.Set();
					};
					host.GetPage(sess, file, parameters, ref dataType, headers, originalURL, ref redirectURL, ref body, ref arr, ref strArr, ref willRetAsync, response);
					// a host may also answer through the callback at once, without willRetAsync
					if (willRetAsync || done.WaitOne(0))
					{
						done.WaitOne(TimeSpan.FromMinutes(5));
						dataType = asyncType ?? dataType;
						redirectURL = asyncRedirect;
						strArr = asyncText;
						arr = asyncBytes;
					}
				}
			}
			else
			{
				Write(405, "text/plain", Encoding.UTF8.GetBytes("Method not allowed"), null, cookie, keepAlive, false);
				return;
			}

			if (!string.IsNullOrEmpty(redirectURL))
			{
				headers["Location"] = redirectURL;
				Write(302, "text/plain", new byte[0], headers, cookie, keepAlive, true);
				return;
			}

			// An empty type or "w/m" becomes text/html, and trailing asterisks are dropped, so
			// "image/png*" is sent as "image/png".
			dataType = string.IsNullOrEmpty(dataType) || dataType == "w/m" ? "text/html" : dataType.TrimEnd('*');
			if (body != null)
			{
				// The host's stream is disposed once copied into the response bytes.
				using (body)
				{
					MemoryStream ms = new MemoryStream();
					body.CopyTo(ms);
					arr = ms.ToArray();
				}
			}
			else if (arr == null)
				arr = host.GetEncoding().GetBytes(strArr ?? "");
			// Text-like types name the host encoding, the same one that encoded strArr.
			if (dataType.StartsWith("text/") || dataType == "application/json" || dataType == "application/javascript")
				dataType += "; charset=" + host.GetEncoding().WebName;
			Write(200, dataType, arr, headers, cookie, keepAlive, request.Method == "HEAD");
		}

		void Write(int status, string contentType, byte[] content, Hashtable headers, string cookie, bool keepAlive, bool noBody)
		{
			StringBuilder sb = new StringBuilder();
			// Any status other than 200, 302, 404 and 405 is sent with the reason text "Internal
			// Server Error".
			sb.Append("HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 302 ? "Found" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Internal Server Error") + "\r\n");
			sb.Append("Content-Type: " + contentType + "\r\n");
			// With noBody (HEAD and redirects) the length is 0 and no content follows the headers.
			sb.Append("Content-Length: " + (noBody ? 0 : content.Length) + "\r\n");
			sb.Append("Cache-Control: no-cache\r\n");
			sb.Append("Connection: " + (keepAlive ? "keep-alive" : "close") + "\r\n");
			if (cookie != null)
				sb.Append("Set-Cookie: " + cookie + "\r\n");
			if (headers != null)
			{
				foreach (DictionaryEntry de in headers)
					sb.Append(de.Key + ": " + de.Value + "\r\n");
			}
			sb.Append("\r\n");
			byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
			stream.Write(head, 0, head.Length);
			if (!noBody)
				stream.Write(content, 0, content.Length);
			stream.Flush();
		}

		/// <summary>Adds the name=value pairs of a query string or url-encoded form, decoded.</summary>
		internal static void AddUrlEncoded(Hashtable parameters, string text)
		{
			foreach (string pair in text.Split('&'))
			{
				if (pair == "")
					continue;
				int eq = pair.IndexOf('=');
				string name = HttpUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				// A pair without '=' gets an empty value; "a=1&&b" gives a = "1" and b = "".
				parameters[name] = eq < 0 ? "" : HttpUtility.UrlDecode(pair.Substring(eq + 1));
			}
		}

		/// <summary>
		/// Adds the fields of a multipart/form-data body: text fields as strings, file fields as
		/// FileData (name, type, bytes).
		/// </summary>
		internal static void AddMultipart(Hashtable parameters, byte[] body, string contentType)
		{
			int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (b < 0)
				return;
			// 'multipart/form-data; boundary="xyz"' gives xyz; quotes are stripped from both ends.
			string boundary = contentType.Substring(b + 9).Trim().Trim('"');
			byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
			int pos = IndexOf(body, delimiter);
			while (pos >= 0)
			{
				int start = pos + delimiter.Length;
				// The closing delimiter ("--" right after the boundary) ends parsing.
				if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
					break;
				start += 2; // CRLF after the delimiter
				byte[] rest = new byte[Math.Max(0, body.Length - start)];
				Array.Copy(body, start, rest, 0, rest.Length);
				int next = IndexOf(rest, Encoding.ASCII.GetBytes("\r\n--" + boundary));
				if (next < 0)
					break;
				int headEnd = IndexOf(rest, new byte[] { 13, 10, 13, 10 });
				// A part whose blank line falls after the next delimiter has no headers of its own
				// and is skipped.
				if (headEnd >= 0 && headEnd < next)
				{
					string head = Encoding.UTF8.GetString(rest, 0, headEnd);
					byte[] content = new byte[next - headEnd - 4];
					Array.Copy(rest, headEnd + 4, content, 0, content.Length);
					string name = HeaderParameter(head, "name");
					string fileName = HeaderParameter(head, "filename");
					if (name != null)
					{
						if (fileName != null)
						{
							FileData fd = new FileData();
							// Only the last path segment of the client's file name is kept.
							fd.FileName = Path.GetFileName(fileName);
							fd.ContentType = PartContentType(head);
							fd.Bytes = content;
							parameters[name] = fd;
						}
						else
							parameters[name] = Encoding.UTF8.GetString(content);
					}
				}
				// next indexes the CRLF before the next delimiter inside rest, so start + next + 2
				// is that delimiter's position in body.
				pos = start + next + 2;
			}
		}

		static string HeaderParameter(string head, string name)
		{
			// The required ';' or space before the name keeps a search for "name" from matching
			// inside "filename"; only quoted values are found.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(head, "[; ]" + name + "=\"([^\"]*)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value : null;
		}

		static string PartContentType(string head)
		{
			foreach (string line in head.Split(new string[] { "\r\n" }, StringSplitOptions.None))
			{
				if (line.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase))
					return line.Substring(13).Trim();
			}
			return "application/octet-stream";
		}

		static string GetCookie(string header, string name)
		{
			if (header == null)
				return null;
			foreach (string part in header.Split(';'))
			{
				int eq = part.IndexOf('=');
				// The cookie name is compared case-sensitively, and the first match wins.
				if (eq > 0 && part.Substring(0, eq).Trim() == name)
					return part.Substring(eq + 1).Trim();
			}
			return null;
		}
	}
}
