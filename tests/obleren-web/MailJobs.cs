/*
 * Tests SMTP.SmtpDirect and SMTP.POP3 against line servers that Serve runs on a loopback port
 * chosen by the system. SmtpServer records every line the client sends, so a test can check the
 * SMTP conversation afterwards. Pop3Server answers from two fixed messages and checks the
 * password. Each server takes one connection and then stops listening, so a test that connects
 * twice starts a second server. NewHost gives each test its own engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenWeb
{
	// Mail out (SMTP.SmtpDirect) and in (SMTP.POP3) against tiny servers this test starts on
	// 127.0.0.1; the code is pointed at them by its own settings (SmtpServer "host:port", POP3
	// ServerHost and Port).
	public class MailJobs
	{
		static IQueryEngineHost NewHost()
		{
			// A new GUID in the short name keeps each host's name distinct from every other
			// test's.
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			((Workspace)mgr.Engine).ProjConfig.ShortName = "obleren-web-test-" + Guid.NewGuid().ToString("N");
			return mgr.Engine;
		}

		// Runs a line-based server for one connection: greeting first, then answer(line) for each
		// line read (null closes the connection).
		internal static int Serve(string greeting, Func<string, StreamReader, StreamWriter, string> answer)
		{
			// Port 0 lets the system pick a free port. It is read from LocalEndpoint after Start
			// and returned, so the caller can point the client at it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// The thread accepts a single connection and stops the listener when that connection
			// ends, so a second connection to the same port finds no server.
			Thread t = new Thread(() =>
			{
				using (TcpClient c = listener.AcceptTcpClient())
				using (NetworkStream ns = c.GetStream())
				{
					StreamReader r = new StreamReader(ns, Encoding.ASCII);
					StreamWriter w = new StreamWriter(ns, Encoding.ASCII);
					w.Write(greeting + "\r\n");
					w.Flush();
					string line;
					while ((line = r.ReadLine()) != null)
					{
						// answer also gets the reader and writer, so it can read further lines
						// itself or write an interim reply before its return value is sent.
						string reply = answer(line, r, w);
						if (reply == null)
							break;
						w.Write(reply + "\r\n");
						w.Flush();
					}
				}
				listener.Stop();
			});
			// A background thread does not keep the test process alive if the client never
			// connects.
			t.IsBackground = true;
			t.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		// An SMTP server for one connection: each command line, and the message lines up to the "."
		// that ends them, go into received.
		internal static int SmtpServer(StringBuilder received)
		{
			return Serve("220 localhost ready", (line, reader, writer) =>
			{
				received.AppendLine(line);
				string cmd = line.Split(' ')[0].ToUpper();
				if (cmd == "EHLO")
					return "250-localhost\r\n250 OK";
				if (cmd == "DATA")
				{
					// DATA needs an interim 354 before the message lines arrive. The closing 250
					// is returned only after the lone "." line.
					writer.Write("354 go ahead\r\n");
					writer.Flush();
					string l;
					while ((l = reader.ReadLine()) != ".")
						received.AppendLine(l);
					received.AppendLine(".");
					return "250 queued";
				}
				// QUIT gets "221 bye" rather than null, so the loop ends only when the client
				// closes. MAIL FROM, RCPT TO and any other command get "250 OK".
				return cmd == "QUIT" ? "221 bye" : "250 OK";
			});
		}

		[Fact]
		public void SendsMailToTheConfiguredServer()
		{
			StringBuilder received = new StringBuilder();
			int port = SmtpServer(received);

			SMTP.SmtpDirect smtp = new SMTP.SmtpDirect();
			// The server is given as "host:port" in one string.
			smtp.SmtpServer = "127.0.0.1:" + port;
			System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();
			msg.From = "reports@example.org";
			msg.To = "boss@example.org";
			// The CRLF in the subject is expected to come out folded into one line with a space:
			// "Weekly report of sales".
			msg.Subject = "Weekly report\r\nof sales";
			msg.Body = "All fine";

			Assert.True(smtp.Send(NewHost(), msg));

			string sent = received.ToString();
			Assert.Contains("MAIL FROM:<reports@example.org>", sent);
			Assert.Contains("RCPT TO:<boss@example.org>", sent);
			Assert.Contains("Subject: Weekly report of sales", sent);
			// the body follows the headers, base64 when the client encodes it so (UTF-8 bodies)
			int start = sent.IndexOf("\n\n");
			// The body runs from the first blank line after the headers to the "." line that the
			// server recorded; Trim drops the newlines around it.
			string body = sent.Substring(start, sent.IndexOf("\n.\n") - start).Trim();
			if (sent.Contains("Content-Transfer-Encoding: base64"))
				body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", "")));
			Assert.Contains("All fine", body);
		}

		[Fact]
		public void RefusesAMissingOrMalformedServer()
		{
			System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();
			msg.From = "a@example.org";
			msg.To = "b@example.org";
			msg.Subject = "s";
			msg.Body = "b";
			SMTP.SmtpDirect smtp = new SMTP.SmtpDirect();
			Assert.Throws<ApplicationException>(() => smtp.Send(NewHost(), msg));
			smtp.SmtpServer = "127.0.0.1:smtp";
			Assert.Throws<ApplicationException>(() => smtp.Send(NewHost(), msg));
		}

		/// <summary>
		/// The Message-IDs m1 and m2 let a test name the last message it has seen.
		/// </summary>
		const string Message1 = "From: Ann <ann@example.org>\r\nTo: desk@example.org\r\nSubject: Order 17\r\nMessage-ID: <m1@example.org>\r\nDate: Mon, 2 Jun 2014 10:00:00 +0000\r\n\r\nPlease ship order 17.";
		const string Message2 = "From: bob@example.org\r\nTo: desk@example.org\r\nSubject: Invoice\r\nMessage-ID: <m2@example.org>\r\nDate: Tue, 3 Jun 2014 10:00:00 +0000\r\n\r\nInvoice attached.";

		static int Pop3Server(string password)
		{
			// TOP and RETR numbers are 1-based: "RETR 2" returns messages[1], Message2. STAT
			// always reports 2 messages. Each message reply ends with the "\r\n." that closes a
			// multi-line POP3 answer.
			string[] messages = { Message1, Message2 };
			return Serve("+OK POP3 ready", (line, reader, writer) =>
			{
				string[] w = line.Split(' ');
				switch (w[0].ToUpper())
				{
					case "PASS":
						// A wrong password gets "-ERR invalid password", which the bad-password
						// test finds at the start of the exception message.
						return w[1] == password ? "+OK" : "-ERR invalid password";
					case "STAT":
						return "+OK 2 300";
					case "TOP":
					case "RETR":
						return "+OK\r\n" + messages[int.Parse(w[1]) - 1] + "\r\n.";
					case "QUIT":
						// null makes Serve close the connection without sending a reply.
						return null;
					default:
						return "+OK";
				}
			});
		}

		[Fact]
		public void ReadsMessagesFromTheConfiguredServer()
		{
			Radeo.Utilities.Utility.ActionSender.FormStatus = new Radeo.Utilities.FormStatus();
			SMTP.POP3 pop = new SMTP.POP3();
			pop.Host = NewHost();
			pop.ServerHost = "127.0.0.1";
			pop.Port = Pop3Server("secret");
			pop.UserName = "desk";
			pop.Password = "secret";

			XmlSequence rows = pop.GetHeaders(10, null, true, false, null);

			// Rows come newest first: ItemAt(1) is Message2 (Invoice) and ItemAt(2) is Message1.
			Assert.Equal(2, rows.Count);
			XmlInfoSet newest = (XmlInfoSet)rows.ItemAt(1);
			Assert.Equal("Invoice", newest["Subject"]);
			Assert.Equal("Invoice attached.", ((string)newest["BodyText"]).Trim());
			XmlInfoSet older = (XmlInfoSet)rows.ItemAt(2);
			Assert.Equal("ann@example.org", older["FromEmailOnly"]);
			Assert.Equal("Ann", older["FromNameOnly"]);
			Assert.Equal("<m1@example.org>", older["MessageID"]);
		}

		[Fact]
		public void StopsAtTheLastMessageSeenAndRefusesABadPassword()
		{
			Radeo.Utilities.Utility.ActionSender.FormStatus = new Radeo.Utilities.FormStatus();
			SMTP.POP3 pop = new SMTP.POP3();
			pop.Host = NewHost();
			pop.ServerHost = "127.0.0.1";
			pop.Port = Pop3Server("secret");
			pop.UserName = "desk";
			pop.Password = "secret";
			// Given Message1's ID as the last message seen, reading stops there, so only the newer
			// Message2 comes back.
			XmlSequence rows = pop.GetHeaders(10, "<m1@example.org>", false, false, null);
			Assert.Equal(1, rows.Count);

			// A new server is needed because the first one has already served its one connection.
			// The -ERR reply surfaces as an ApplicationException.
			pop.Port = Pop3Server("secret");
			pop.Password = "wrong";
			ApplicationException ex = Assert.Throws<ApplicationException>(() => pop.GetHeaders(10, null, false, false, null));
			Assert.StartsWith("-ERR", ex.Message);
		}
	}
}
