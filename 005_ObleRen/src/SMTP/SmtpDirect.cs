/*
 * Sends a System.Web.Mail message through System.Net.Mail.SmtpClient. Send first loads server,
 * login, password and sender from emailserver.cfg once via CheckConfigFile, then builds the client
 * from a 'server[:port[:tls]]' setting. It opens each attachment file, wraps the body in an HTML
 * template read through the host or a built-in one, and sends. Senddata and Check_Response work on
 * a raw Socket, keeping a '>>'/'<<' transcript in responseList and the last reply in LastResponse
 * and LastStatusCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

using System.Text;
using System.Threading;
using System.Web.Mail;
using ZenriNex;

namespace SMTP
{
	public
	class SmtpDirect
	{
		 /// <summary>
		 /// Exposes the protected Client socket of TcpClient through GetSocket.
		 /// </summary>
		 public class MyTcpClient : TcpClient
		{
			  public MyTcpClient() : base()
			{
			}
			  public MyTcpClient( string server, int port ) : base( server, port )
			{
			}
			  public Socket GetSocket()
			{
				return Client;
			}
		}

		/// <summary>
		/// Three-digit SMTP reply codes that Check_Response compares against; AUTH_EXCHANGE and
		/// AUTH_REQ are both 334.
		/// </summary>
		private enum SMTPResponse : int
		{
			CONNECT_SUCCESS = 220,
			GENERIC_SUCCESS = 250,
			DATA_SUCCESS = 354,
			QUIT_SUCCESS = 221,
			AUTH_EXCHANGE = 334,
			AUTH_SUCCESS = 235,
			AUTH_REQ = 334
		}

		public string SmtpServer, From, Login, Password;

		ArrayList responseList = new ArrayList();

		public ZenriNex.IQueryEngineHost Host;

		/// <summary>
		/// Set once the config file has been looked for, whether or not it was found;
		/// ConfigOverride is set only when it was found and read.
		/// </summary>
		public bool CheckedConfigFile;
		public bool ConfigOverride;

		public string LastResponse;

		public int LastStatusCode;

		/// <summary>
		/// Looks for emailserver.cfg in the application path, else three folders up. It reads
		/// 'Key=Value' lines split at the first '=', so a value may itself contain '='. Server,
		/// UserName, Password and FromEMail set the matching fields; other keys are ignored. An
		/// exception is traced and leaves CheckedConfigFile false, so the next Send tries again.
		/// </summary>
		public void CheckConfigFile( IQueryEngineHost host )
		{
			Host = host;

			if ( !CheckedConfigFile )
			{
				try
				{
					string dir = Host.GetAppPath();

					if (!System.IO.File.Exists(System.IO.Path.Combine(dir, "emailserver.cfg")))
						dir = System.IO.Path.GetFullPath(System.IO.Path.Combine(Host.GetAppPath(), @"..\..\.."));

					if (System.IO.File.Exists(System.IO.Path.Combine(dir, "emailserver.cfg")))
					{
						foreach (string s in System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "emailserver.cfg")))
						{
							if (s.Contains("="))
							{
								string[] t = s.Split(new char[] { '=' }, 2);

								if (t[0] == "Server")
									SmtpServer = t[1];
								if (t[0] == "UserName")
									Login = t[1];
								if (t[0] == "Password")
									Password = t[1];

								if (t[0] == "FromEMail")
									From = t[1];
							}
						}

						ConfigOverride = true;
					}

					CheckedConfigFile = true;
				}
				catch (Exception e)
				{
					host.DebugTrace("SmtpDirect", "Error opening emailserver.cfg: " + e);
				}
			}
		}

		private string InBrackets( string str )
		{
			if ( str.IndexOf( "<" ) == -1 )
				return str;

			str = str.Substring( str.IndexOf( "<" ) + 1 );
			str = str.Substring( 0, str.IndexOf( ">" ) );

			return str;
		}

		public static string MimeDateTime( DateTime Time )
		{
			TimeSpan oBias = TimeZone.CurrentTimeZone.GetUtcOffset( Time );

			string oUTCBias = null;

			if ( oBias.Hours < 0 )
			{
				oUTCBias = ( "-" + ( oBias.Hours * - 1 ).ToString().PadLeft( 2, '0' ) );
			}
			else
			{
				oUTCBias = ( "+" + oBias.Hours.ToString().PadLeft( 2, '0' ) );
			}

			oUTCBias += oBias.Minutes.ToString().PadLeft( 2, '0' );

			return ( Time.ToString( "ddd, dd MMM yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ) + " " + oUTCBias );
		}

		public bool Send( IQueryEngineHost host, MailMessage message )
		{
			// The flag is checked outside the lock and again inside CheckConfigFile, so concurrent
			// first calls on one instance read the file once.
			if ( !CheckedConfigFile )
				lock ( typeof( SmtpDirect ) )
				{
					CheckConfigFile( host );
				}

			// A From starting with '*' keeps its own address, minus the '*', even when the config
			// file overrides the sender.
			if ( message.From != null && message.From.StartsWith( "*" ) )
				message.From = message.From.Substring( 1 );
			else if ( ConfigOverride )
				message.From = From;

			// Port 25 applies when SmtpServer has no ':'.
			int port = 25;
			string server = SmtpServer;


			System.Net.Mail.SmtpClient c = null;


			if ( SmtpServer == null || SmtpServer == "" )
			{
				throw new ApplicationException( "The Mail Server entry is empty. Specify an SMTP server" );
			}

			// 'host:port' sets the port, and a third part 'tls' also sets EnableSsl, e.g.
			// 'smtp.example.com:587:tls' uses port 587 with SSL. A port that fails to parse is
			// rethrown as ApplicationException.
			if ( SmtpServer.Contains( ":" ) )
			{
				try
				{
					string[] arg = SmtpServer.Split( ':' );

					string pss = arg[1];
					port = int.Parse( pss );

					server = arg[0];

					c = new System.Net.Mail.SmtpClient( server, port );

					if ( arg.Length > 2 && arg[2] == "tls" )
						c.EnableSsl = true;

				}
				catch ( Exception )
				{
					throw new ApplicationException( "There was a problem understanding the port number in the server name: " +
					SmtpServer );
				}
			}
			else if ( c != null && c.EnableSsl )
				c = new System.Net.Mail.SmtpClient( server );
			else
				c = new System.Net.Mail.SmtpClient( server, port );

			// Credentials are set only when a login is configured.
			if ( Login != null && Login != "" )
			{
				c.UseDefaultCredentials = false;

				c.Credentials = new System.Net.NetworkCredential( Login, Password );

			}

			

			using ( var msg = new System.Net.Mail.MailMessage() )
			{
				var openFiles = new List<System.IO.Stream>();

				if ( message.Attachments != null )
					foreach ( MailAttachment a in message.Attachments )
				{
					// Each stream stays open until sending ends and is closed in the finally
					// below; ContentId is set to the file name.
					var fs = System.IO.File.OpenRead( a.Filename );
					var att = new System.Net.Mail.Attachment( fs, a.Filename );
					att.Name = System.IO.Path.GetFileName( a.Filename );
					att.ContentId = att.Name;
					msg.Attachments.Add( att );
					openFiles.Add( fs );
				}



				// Built-in wrapper whose '%BODY%' is replaced by the message body. It is kept when
				// the template lookup throws or finds no node.
				string messageBackup =
				 "<html><head><style> table { font-family: 'Verdana'; font-size: 10pt; }</style></head><body><table width=100% style=\"padding: 10px; \"><tr><td>%BODY%</td></tr></table></body></html>";
				try
				{
					var path = ZenriNex.CPathExpression.Compile( "/StandingData/EmailTemplate" );

					host.DebugTrace( "EMAIL", "Getting Template" );

					// This cast assumes the host is a ObleRen.Workspace. If it is not, the
					// exception is caught below and the built-in template is kept.
					var defRes = host.Resolve( ( ( ObleRen.Workspace )( object ) host ).ProjConfig.DefaultDatabase );

					IQuerySourceSession ses = 
					defRes as IQuerySourceSession;

					// The template comes from /StandingData/EmailTemplate with a one-minute cache.
					// A node without HTMLTemplate leaves the body unwrapped as '%BODY%'.
					if ( path.EnsurePathHasKeys( host, ses, false, false ) )
					{
						var qr = new QuerySource.QueryRequestDetails();
						qr.UseCache = true;
						qr.UseCacheMins = 1;
						var  node = host.RunSnapshotQuery( ses.StartSession(), path, qr ) as IDataSourceNode;

						if ( node is IDataSourceNode )
						{
							messageBackup = ( string ) ( node as IDataSourceNode ).GetChildData( "HTMLTemplate" );
							if ( messageBackup == null )
								messageBackup = "%BODY%";
						}
					}



				}
				catch ( Exception ex )
				{
					host.DebugTrace( "EMAIL", "Problem with template: " + ex.ToString() );
				}

					// To and Bcc are ';'-separated lists; GetMACollection skips empty entries and
					// does nothing for null.
					GetMACollection( message.Bcc, msg.Bcc );
					GetMACollection( message.To, msg.To );

					if ( message.From != null && message.From.Contains( "|" ) )
					{// "from|replyto"
						msg.ReplyTo = new System.Net.Mail.MailAddress( message.From.Split( '|' )[1] );
						msg.From = new System.Net.Mail.MailAddress( message.From.Split( '|' )[0] );
					}
					else
						msg.From = new System.Net.Mail.MailAddress( message.From );


					msg.Body =
					messageBackup.Replace( "%BODY%", message.Body );
					msg.IsBodyHtml = message.BodyFormat == System.Web.Mail.MailFormat.Html;


					// Line breaks become spaces and the subject is capped at 250 characters.
					string subject = message.Subject.Replace( "\r\n", " " );
					if ( subject.Length > 250 )
						subject = subject.Substring( 0, 250 );

					msg.Subject = subject;

					msg.BodyEncoding = Encoding.UTF8;

					try
					{
						// replace non-breaking spaces
						message.To = message.To.Replace( (Convert.ToChar(160)).ToString(), " " );
						// An empty To skips sending; any send error is only written to the debug
						// trace.
						if (message.To != "")						
							c.Send( msg );
					}
					catch ( Exception fe )
					{
							host.DebugTrace( "EMailer", "Unable to send email to " + message.To + " with subject \"" + message.Subject + "\": " + fe.ToString() );
					}
					finally
					{
						// close the files we opened.
						foreach ( var fs in openFiles )
							fs.Close();
					}
				}

			// Returns true whether or not the message went out.
			return true;
		}


		private void GetMACollection( string emails, System.Net.Mail.MailAddressCollection mac )
		{
			if ( emails == null )
				return;
			
			var mailsArr = emails.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );

			foreach ( var curEmail in mailsArr )
			{
				mac.Add( curEmail );
			}
		}
																	
		/// <summary>
		/// Sends msg as UTF-8 and records it in responseList with a '&gt;&gt;' prefix.
		/// </summary>
		private void Senddata( Socket s, string msg )
		{
			byte[] msg_b = Encoding.UTF8.GetBytes( msg );
			s.Send( msg_b, 0, msg_b.Length, SocketFlags.None );

			responseList.Add( ">> " + msg );
		}

		// compare the first 3 chars of the response with status code
		private bool Check_Response( Socket s, SMTPResponse response_expected )
		{
			// Polls every 100 ms until bytes arrive or the socket disconnects; a disconnect throws
			// ApplicationException.
			while ( s.Available == 0 && s.Connected )
			{
				Thread.Sleep( 100 );
			}

			if ( !s.Connected )
				throw new ApplicationException( "Disconnected" );

			int bytes; // bytes read
			int actualresponse = -1; // int version of the server response

			StringBuilder sb = new StringBuilder();

			// Reads whatever is available until the text holds a newline, so a reply split across
			// packets is joined.
			do
			{
				byte[] response = new byte[ 10240 ];
				bytes = s.Receive( response, 0, s.Available, SocketFlags.None );

				sb.Append( Encoding.UTF8.GetString( response, 0, bytes ) );
			}
			while ( !sb.ToString().Contains( "\n" ) || bytes == 0 );

			string srvr_resp = sb.ToString();
			
			string srvr_code = srvr_resp.Substring( 0, 3 );
			// The first three characters give the code, e.g. '250 OK' gives 250, matching
			// GENERIC_SUCCESS. A non-numeric start leaves 0, which matches no expected code.
			int.TryParse( srvr_code, out actualresponse );

			this.LastResponse = srvr_resp.Trim( '\0' );
			this.LastStatusCode = actualresponse;

			responseList.Add( "<< " + LastResponse );

			if ( actualresponse != ( int )response_expected )
				return false;

			return true;
		}
	}
}
