/*
 * Fetches mail over POP3 and turns each message into an XmlInfoSet row of subject, sender,
 * recipients, date, bodies and attachments. GetHeaders opens the connection, optionally through
 * SSL, logs in, reads the message count with STAT and walks messages from the highest number down.
 * It uses Send to issue each command and LastResult to take the newest reply and throw on -ERR.
 * Each message is first read with TOP and parsed into a MimeMessage; a RETR result replaces it
 * when a full download or a Message-ID match calls for it. DecodeUtf, DecodeQuotedPrintables,
 * EmailsOnly and NamesOnly clean header and body text before it is stored in the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Net.Security;
using System.Windows.Forms;
using ObleRen;
using System.Text.RegularExpressions;
using ZenriNex;



namespace SMTP
{
	public
	class POP3
	{
		/// <summary>
		/// Used as set; turning on SSL does not change the port.
		/// </summary>
		public int Port = 110;

		private
		const string
		CRLF = "\r\n";

		public string ServerHost;
		public string UserName;
		public string Password;

		public bool SSL;

		/// <summary>
		/// Supplies temp file names to Send and receives the debug traces written while decoding
		/// attachments and headers.
		/// </summary>
		public IQueryEngineHost Host;

		private string Send( Stream netStrm, StreamReader rdStrm, string command, List<string> log, bool large )
		{
			return Send( netStrm, rdStrm, command, log, large, false, null );
		}

		/// <summary>
		/// Writes the command plus CRLF as ASCII, then reads the reply. With large false, one reply
		/// line is added to log as one entry. With large true, lines are read up to the lone '.'
		/// line, which is not kept, and joined with CRLF into one entry; if the first line starts
		/// with '-', only that line is read. When log is null the lines go to a temp file from Host
		/// and its name is returned; otherwise the method returns null.
		/// </summary>
		private string Send( Stream netStrm, StreamReader rdStrm, string command, List<string> log, bool large, bool cropLargeLines, string finalAppend )
		{
			string pwd = command + CRLF;
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes( pwd.ToCharArray() );

			netStrm.Write( bytes, 0, bytes.Length );

			string res = "";

			StreamWriter streamOut = null;


			string file = null;
			if ( log == null )
			{
				file = Host.GetTempFileName();
				streamOut = new StreamWriter( file );
			}

			if ( !large ) //blocking happens in here:
			{
				string lr = rdStrm.ReadLine();
				if ( cropLargeLines && lr.Length > 255 )
				{
					// Keeps at most 255 characters, e.g. a 300-character reply line is cut to its
					// first 255.
					lr = lr.Substring( 0, 255 );
				}

				log.Add( lr );
			}
			else
			{
				string firstLine = rdStrm.ReadLine();

				if ( firstLine[ 0 ] != '-' )
				{
					StringBuilder sb = new StringBuilder();
					for ( string ln = firstLine; ln != "."; ln = rdStrm.ReadLine() )
					{
						if ( streamOut != null )
						{
							streamOut.WriteLine( ln );
						}
						else
						{
							sb.Append( ln + CRLF );
						}
					}

					// The loop stops at the '.' terminator without storing it; finalAppend lets
					// the caller put text such as CRLF.CRLF back at the end.
					if ( finalAppend != null )
						sb.Append( finalAppend );

					if ( log != null )
						log.Add( sb.ToString() );
				}
				else
				{
					if ( log != null )
						log.Add( res );
				}
			}

			if ( streamOut != null )
				streamOut.Close();


			return file;
		}

		/// <summary>
		/// Turns quoted-printable text into plain text. Soft line breaks ('=' at a line end) are
		/// joined and the encoded non-breaking space =C2=A0 is dropped. Each remaining '=' plus two
		/// characters is then replaced by the char with that hex value, e.g. =41 becomes 'A'.
		/// </summary>
		public static string DecodeQuotedPrintables(string input)
		{
			// Remove soft line breaks
			input = input.Replace("=\r\n", "");
			input = input.Replace("=\n", "");
			input = input.Replace("=C2=A0", "");

			// Replace hex characters
			System.Text.RegularExpressions.Regex pcreHex = new System.Text.RegularExpressions.Regex(
			@"=[0-9A-H]{2}", 
			System.Text.RegularExpressions.RegexOptions.Multiline);

			
			System.Text.RegularExpressions.MatchCollection matches = pcreHex.Matches(input);

			foreach(System.Text.RegularExpressions.Match match in matches)
			{
				// Replace swaps every occurrence at once, so a later match of the same code finds
				// nothing left to change. G and H pass the pattern but fail base-16 parsing, so
				// such pairs throw and are left as they were.
				try 
				{
					//convert to int
					char character = (char)System.Convert.ToInt32(match.Groups[0].Value.Substring( 1 ), 16);
					input = input.Replace(match.Groups[0].Value, character.ToString());
				}
				catch(System.Exception)
				{
					// no-op
				}
			}

			return input;
		}

		/// <summary>
		/// Visits at most max messages, newest number first, and returns a row for each. It stops
		/// early at the message whose MessageID equals lastMessageID, which is not included.
		/// download true fetches each full message with RETR. A non-null messageIDs turns download
		/// off and instead fetches and returns only messages whose Message-ID is a key in that
		/// table. allowHtml adds the text/html body as Body.
		/// </summary>
		public XmlSequence GetHeaders( int max, string lastMessageID, bool download, bool allowHtml, Hashtable messageIDs )
		{
			XmlSequence results = new XmlSequence();

			TcpClient tcpclient = new TcpClient( ServerHost, Port );
			try
			{
				List<string> rs = new List<string>();

				NetworkStream netStrm = tcpclient.GetStream();

				Stream s = netStrm;
				// The SslStream authenticates against ServerHost, and all later reads and writes
				// go through s rather than netStrm.
				if ( SSL )
				{
					SslStream s2 = new System.Net.Security.SslStream( netStrm );
					s2.AuthenticateAsClient( ServerHost );
					s = s2;
				}

				StreamReader rdStrm = new StreamReader( s );

				// read first line
				rs.Add( rdStrm.ReadLine() );
				// The server greeting is already the first entry in rs; the USER and PASS replies
				// are appended after it.
				Send( s, rdStrm, "USER " + UserName, rs, false ); //blocking
				Send( s, rdStrm, "PASS " + Password, rs, false ); //blocking
				// Throws ApplicationException when the last reply, the one to PASS, is -ERR,
				// ending the session before STAT.
				LastResult( rs );

				// get number of messages
				Send( s, rdStrm, "STAT", rs, false ); //blocking
				string resp = LastResult( rs );
				// A STAT reply such as '+OK 5 1200' has the message count as its second word, so
				// total becomes 5.
				int total = int.Parse( resp.Split( ' ' )[ 1 ] );

				bool newOnly = false;
				// newOnly is false, so dir is -1 and the loop below starts at total and counts
				// down, visiting the highest-numbered messages first.
				int dir = -1;
				if ( newOnly ) dir = 1;

				if ( messageIDs != null )
					download = false;

				int countStore = 0;

				
				// Clamping keeps the visit count within the mailbox. For example, total 5 and max
				// 3 visit messages 5, 4 and 3, and the fourth pass breaks because countStore
				// reaches 4.
				if ( max> total )
					max = total;

				int start0 = newOnly ? 1 : total;
				for ( int i = start0; newOnly ? i <= total : i > 0; )
				{
					rs.Clear();

					countStore++;
					bool isFromMsg = false;

					if ( countStore > max ) break;

					// Progress is countStore/max scaled to 99, e.g. the first of four messages
					// shows 25%.
					Radeo.Utilities.Utility.ActionSender.FormStatus.RemainingInPost = ( double ) countStore / ( double ) max * 99;

					string subject = "Getting headers...";
					if ( messageIDs != null || download ) subject = "Downloading messages...";
					Radeo.Utilities.Utility.ActionSender.FormStatus.UserStatus = subject + ( ( ( double ) countStore / ( double ) max ) * 99 ).ToString("0") + "%";
					Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetStart = -1;
					Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetEnd = -1;
					Radeo.Utilities.Utility.ActionSender.FormStatus.Update(false);

					MimeMessage msgObject = null;
					bool HaveSeen = false;

					string msg = null;
					{
						// TOP reads the headers plus this many body lines, also before a download,
						// since the headers are read below before any RETR. Fewer lines are enough
						// when only the Message-ID is being matched.
						int amt = 250;

						if ( messageIDs != null )
							amt = 100;

						Send( s, rdStrm, "TOP " + i.ToString() + " " + amt.ToString(), rs, true, true, CRLF+"." + CRLF ); //blocking
						// msg holds the TOP reply text ending with the re-added terminator line,
						// and is parsed into msgObject.
						msg = LastResult( rs );
						msgObject = new MimeMessage( msg );

					}

					//figure out if this is a forwarded message


					foreach ( ObleRen.MimeHeader mh in msgObject.RootNode.Headers )
					{
						string key = mh.Key.ToUpper();
						// Only the first Subject header is inspected. A 'FW:' or 'FWD:' prefix, in
						// any case, marks the message as forwarded, which moves From/To extraction
						// from the headers to the quoted lines in the plain-text body.
						if ( key == "SUBJECT" )
						{
							if ( mh.Value.ToUpper().StartsWith( "FW:" ) || mh.Value.ToUpper().StartsWith( "FWD:" ) )
							{
								isFromMsg = true;
								break;
							}

							break;
						}
					}

					if ( messageIDs != null )
					{
						foreach ( ObleRen.MimeHeader mh in msgObject.RootNode.Headers )
						{
							string key = mh.Key.ToUpper();
							string value = mh.Value.ToString();

							value = DecodeUtf( value );

							// HaveSeen is set only when the first Message-ID header, after
							// DecodeUtf, is a key in messageIDs.
							if ( key == "MESSAGE-ID" )
							{
								if ( !messageIDs.Contains( value ) )
									break;

								HaveSeen = true;
								break;
							}
						}
					}





					// The non-short-circuit '|' evaluates both flags. A full RETR replaces the TOP
					// result so that the whole body and its attachments are parsed.
					if ( download | HaveSeen )
					{
						rs.Clear();

						Send( s, rdStrm, "RETR " + i.ToString() ?? "", rs, true, false, CRLF+"." + CRLF ); //blocking

						msg = LastResult( rs );

						msgObject = new MimeMessage( msg );
					}



					//give only the most useful parts

					XmlInfoSet row = new XmlInfoSet();

					XmlSequence attachments = new XmlSequence();



					// The first text/plain leaf becomes BodyText. With allowHtml, each text/html
					// leaf sets Body, a later one overwriting an earlier one. Any other content
					// type is handled as an attachment.
					foreach ( var leaf in msgObject.GetAllLeafNodes() )
					{
						if ( leaf.ContentType == "text/plain" && !row.Contains( "BodyText" ) )
						{
							var BodyDecoded = DecodeQuotedPrintables( leaf.Body );
							row[ "BodyText" ] = BodyDecoded;
							
							if ( isFromMsg )
							{
								// For a forwarded message, the quoted header lines inside the body
								// give the recipients and sender; each value runs from after the
								// token up to the next CRLF. Semicolons become commas in the
								// stored lists.
								string token = "\r\nTo: ";
								if ( BodyDecoded.Contains( token ) )
								{
									int index1 = BodyDecoded.IndexOf( token );
									int index2 = BodyDecoded.IndexOf( CRLF, index1 + token.Length );
									string to = BodyDecoded.Substring( index1 + token.Length, index2 - ( index1 + token.Length ) );

									row[ "ToEmailOnly" ] = EmailsOnly( to ).Replace( ";", "," );
									row[ "ToNameOnly" ] = NamesOnly( to ).Replace( ";", "," );
									row[ "To" ] = row[ "ToNameOnly" ];
								}

								token = "\r\nFrom: ";
								if ( BodyDecoded.Contains( token ) )
								{
									int index1 = BodyDecoded.IndexOf( token );
									int index2 = BodyDecoded.IndexOf( CRLF, index1 + token.Length );
									string from = BodyDecoded.Substring( index1 + token.Length, index2 - ( index1 + token.Length ) );
									// Handles a quoted sender written as 'Name [mailto:address]':
									// the text between 'mailto:' (7 characters) and the next ']'
									// is used.
									if ( from.Contains( "mailto:" ) && from.Contains( "]" ) )
									{
										int index3 = from.IndexOf( "mailto:" );
										int index4 = from.IndexOf( "]", index3 + 7 );
										string fromReal = from.Substring( index3 + 7, index4 - ( index3 + 7 ) );
										row[ "FromEmailOnly" ] = EmailsOnly( fromReal );
										row[ "FromNameOnly" ] = NamesOnly( fromReal );
									}
									else
									{
										row[ "FromEmailOnly" ] = EmailsOnly( from );
										row[ "FromNameOnly" ] = NamesOnly( from );
									}

									row[ "From" ] = row[ "FromNameOnly" ];
								}
							}
						}

						if ( allowHtml && leaf.ContentType == "text/html" )
						{
							row[ "Body" ] = DecodeQuotedPrintables( leaf.Body );
						}


						//check for attachment
						if ( leaf.ContentType != "text/plain" && leaf.ContentType != "text/html" ) //if it isn't one other of these, assume attachment
						{
							// it is an attachment!

							FileData attached = new FileData();
							attached.ContentType = leaf.ContentType;
							Boolean doneAsBase64 = false;
							// Default name when no header supplies one. Headers are checked in
							// order and each match overwrites FileName, so a later
							// Content-Disposition or Content-ID wins over an earlier Content-Type
							// name.
							attached.FileName = "temp.tmp";
							foreach ( var rh in leaf.Headers )
							{
								//Content-Type: image/jpeg; name="image005.jpg"

								if ( rh.Key.ToUpper() == "CONTENT-TYPE" && rh.Value.Contains( "=" ) )
								{
									// Takes the text after the first '=', e.g. the quoted name in
									// 'image/jpeg; name="pic.jpg"'. A name still holding ';' or a
									// newline is replaced by 'a' plus the 32 hex digits of a new
									// GUID.
									attached.FileName = Radeo.Utilities.Utility.RemoveDoubleQuotes( rh.Value.Substring( rh.Value.IndexOf( '=' ) + 1 ) );
									if ( attached.FileName.Contains( ";" ) || attached.FileName.Contains( "\n" ) )
									{
										attached.FileName = "a" + Guid.NewGuid().ToString().Replace( "-", "" );
									}
									

									Host.DebugTrace( "POP3Parser", "POP3 CONTENT-TYPE Attachment Found: ** "
									+ attached.FileName
									+ " **" );
								}
								//Content-Disposition: inline; filename=image005.jpg
								if ( rh.Key.ToUpper() == "CONTENT-DISPOSITION" && rh.Value.Contains( "=" ) )
								{
									attached.FileName = Radeo.Utilities.Utility.RemoveDoubleQuotes( rh.Value.Substring( rh.Value.IndexOf( '=' ) + 1 ) );

									// Anything from a remaining double quote onward is dropped.
									if ( attached.FileName.Contains( "\"" ) )
										attached.FileName = attached.FileName.Split( '"' )[ 0 ];
									if ( attached.FileName.Contains( ";" ) || attached.FileName.Contains( "\n" ) )
									{
										attached.FileName = "a" + Guid.NewGuid().ToString().Replace( "-", "" );
									}

									Host.DebugTrace( "POP3Parser", "POP3 CONTENT-DISPOSITION Attachment Found: ** "
									+ attached.FileName
									+ " **" );
								}

								if ( rh.Key.ToUpper() == "CONTENT-ID" )
								{
									// A Content-ID needs no '='; its angle brackets are stripped
									// and the id becomes the file name.
									attached.FileName = Radeo.Utilities.Utility.RemoveDoubleQuotes( rh.Value ).Replace( "<" , "").Replace( ">", "");
									Host.DebugTrace( "POP3Parser", "POP3 CONTENT-TYPE Attachment Found: ** "
									+ attached.FileName
									+ " **" );
								}

								// Only a base64 transfer encoding decodes RawBody to bytes; a
								// decode failure is traced and the fallback below applies.
								if ( rh.Key.ToUpper() == "CONTENT-TRANSFER-ENCODING" && rh.Value.ToUpper() == "BASE64" )
								{
									try
									{
										byte[] contents1 = System.Convert.FromBase64String( leaf.RawBody );
										attached.Bytes = contents1;
										doneAsBase64 = true;
									}
									catch ( Exception fe )
									{
										Host.DebugTrace( "POP3Parser", "Unable to process attachment in node: " + fe.Message );
									}
								}
							}

							// Other encodings, or a failed base64 decode, store the Body text as
							// bytes in the system default encoding.
							if ( !doneAsBase64 )
							{
								byte[] contents = System.Text.Encoding.Default.GetBytes( leaf.Body );

								attached.Bytes = contents;
							}

							attachments.Add( attached );
						}
					}
					if ( attachments.Count > 0 )
						row[ "Files" ] = attachments;

					//guesses about what was emailed
					bool subj, msgid, from1, to1, date;
					// The loop below ends once all five headers have been seen. Until then, a
					// repeated Subject, Message-ID, To or Date header overwrites the earlier
					// value, while From keeps the first.
					subj = msgid = from1 = to1 = date = false;

					foreach ( ObleRen.MimeHeader mh in msgObject.RootNode.Headers )
					{
						string key = mh.Key.ToUpper();
						string value = mh.Value.ToString();
						value = DecodeUtf( value );

						// Trimming '\n' and then '\r' removes a trailing CRLF left by the
						// multi-line join in DecodeUtf.
						value = value.Trim( '\n' ).Trim( '\r' );



						if ( key == "SUBJECT" )
						{
							if ( value.Length > 250 )
								value = value.Substring( 0, 250 );
							row[ "Subject" ] = DecodeQuotedPrintables( value );
							subj = true;
						}
						if ( key =="MESSAGE-ID" )
						{
							row[ "MessageID" ] = value;
							msgid = true;
						}
						// Skipped for forwarded messages, whose sender came from the body, and
						// once any From has been stored.
						if ( key == "FROM" && !row.Contains("From") && !isFromMsg )
						{
							from1 = true;
							if ( value.Length > 250 )
								value = value.Substring( 0, 250 );
							row[ "From" ] = value;
							string feolly = EmailsOnly( value );
							if ( string.IsNullOrEmpty( feolly ) ) feolly = value;
							row[ "FromEmailOnly" ] = feolly;
							try
							{
								// The domain is the part after '@' with '.com' removed, e.g. a
								// sender at mail.example.com gives 'mail.example'. With no '@' the
								// index fails and the whole address is stored instead.
								string domonly = feolly.Split( '@' )[ 1 ];
								if ( domonly.Contains( ".com" ) ) domonly = domonly.Replace( ".com", "" );
								row[ "FromEmailDomainOnly" ] = domonly;
							}
							catch
							{ row[ "FromEmailDomainOnly" ] = feolly; }

							row[ "FromNameOnly" ] = NamesOnly( value );
						}
						if ( key == "TO" && !isFromMsg )
						{
							if ( value.Length > 250 )
								value = value.Substring( 0, 250 );
							row[ "To" ] = value;
							to1 = true;
							row[ "ToEmailOnly" ] = EmailsOnly( value );
							row[ "ToNameOnly" ] = NamesOnly( value );
						}
						if ( key == "DATE" )
						{
							date = true;
							DateTime dt;
							// On a failed parse, the raw text is kept as DateUnparsed. If a
							// parenthesized comment is present, the text is cut back past its last
							// two spaces and parsed again.
							if ( DateTime.TryParse(DecodeQuotedPrintables(value), out dt ) )
							{
								row[ "Date" ] = dt;
							}
							else
							{
								row[ "DateUnparsed" ] = value;
								if ( value.Contains( "(" ) )
								{
									value = value.Substring( 0, value.LastIndexOf( ' ' ) - 1 );
									value = value.Substring( 0, value.LastIndexOf( ' ' ) - 1 );
									if ( DateTime.TryParse(DecodeQuotedPrintables(value), out dt ) )
									{
										row[ "Date" ] = dt;
									}
								}
							}
						}

						if ( subj & from1 & to1 & date & msgid ) break;
					}

					// Reaching the message whose ID equals lastMessageID stops the walk before
					// that message is added.
					if ( ( string )row[ "MessageID" ] == lastMessageID )
						break;

					// When messageIDs is given, only the messages whose ID matched are returned.
					if ( messageIDs == null || (messageIDs != null && HaveSeen) )
						results.Add( row );

					i = i + dir;
				}

				if ( newOnly ) results.Reverse();

				Send( s, rdStrm, "RSET", rs, false ); //blocking
			}
			catch ( Exception )
			{
				throw;
			}
			finally
			{
				tcpclient.Close();
			}

			return results;
		}

		/// <summary>
		/// Decodes MIME encoded words of the form '=?charset?B|Q?text?='. Multi-line values are
		/// split at CRLF, and each line is decoded and followed by CRLF. Values containing '?=' are
		/// split at each '?=', and the pieces are decoded and joined. A piece starting with '=?' is
		/// decoded by its charset and encoding letter. Text matching none of these is returned
		/// unchanged.
		/// </summary>
		private string DecodeUtf( string val )
		{

			if ( val.Contains( CRLF ) )
			{
				string s = "";
				foreach(string s2 in val.Split((new string[]{ CRLF }), StringSplitOptions.RemoveEmptyEntries  ))
				{
					s += DecodeUtf( s2.Trim() ) + CRLF;
				}


				return s;
			}


			if ( val.Contains( "?=" ) )
			{
				string s = "";

				val = val.Replace( "=F0", " " );
				foreach ( string s2 in val.Split( ( new string[] { "?=" } ), StringSplitOptions.RemoveEmptyEntries ) )
				{
					s += DecodeUtf( s2.Trim() );
				}

				return s;
			}

			if ( val.StartsWith( "=?" ) )
			{
				val = val.Replace( "=?", "" );

				string codePage = val.Split( '?' )[ 0 ];

				Encoding enc = Encoding.GetEncoding( codePage );
				if ( enc == null )
					return "Unrecognized CP " + val;

				string enc1 = val.Split( '?' )[ 1 ].ToUpper();
				try
				{

					if ( enc1 == "B" )
					{
						// Skips the charset name plus the three characters '?B?', e.g. 8
						// characters for 'UTF-8?B?', leaving only the payload.
						val = val.Substring( codePage.Length + 3 );
						val = enc.GetString( Convert.FromBase64String( val ) );
					}
					if ( enc1 == "Q" )
					{
						val = val.Substring( codePage.Length + 3 );
						val = val.Replace( "=", "%" );
						val = AppSharp.TextProcessing.TextMerger.FromURISafe( val );

						// Q encoding writes spaces as '_', so they are restored after the '=XX'
						// escapes are decoded as '%XX'.
						return val.Replace( "_", " " );
					}
				}
				catch ( Exception x )
				{
					// Decoding errors are traced, and the value is returned behind an '? ERR:'
					// marker with its charset rather than thrown.
					Host.DebugTrace( "DecodeUtf", x.ToString() );
					return "? ERR:" + codePage + ":" + val;
				}
			}



			return val;

		}


		/// <summary>
		/// Returns the addresses from a comma-separated list. Commas inside double quotes first
		/// become '`' so a quoted display name is not split. Each part with '&lt;' keeps only the
		/// text between '&lt;' and '&gt;', and other parts stay whole, e.g. '"N, M" &lt;E1&gt;, E2'
		/// gives 'E1, E2'. Results over 250 characters are cut and end in '...'.
		/// </summary>
		private string EmailsOnly( string value )
		{
			bool inQuotes = false;
			string tmp = "";

			for ( int n = 0; n < value.Length; n++ )
			{
				char c = value[ n ];

				if ( c == '"' )
					inQuotes = !inQuotes;

				//replace any commas within quotes with ` once a dq has been encountered  
				if ( inQuotes && c == ',' )
					c = '`';

				tmp += c.ToString();
			}

			string v2 = "";
			foreach ( string s in tmp.Split( ',' ) )
			{
				if ( s.Contains( "<" ) )
				{
					v2 += s.Split( '<', '>' )[ 1 ] + ",";
				}
				else
				{
					v2 += s + ",";
				}
			}

			string v3 = v2.Replace( "`", "," ).Trim( new char[] { ',', ' ' } );

			if ( v3.Length > 250 )
				v3 = v3.Substring( 0, 250 ) + "...";

			return v3;
		}

		/// <summary>
		/// Uses the same quote-aware split as EmailsOnly but keeps the display name before '&lt;',
		/// trimmed of quotes and spaces, so '"N, M" &lt;E1&gt;, E2' gives 'N, M, E2'. Leading and
		/// trailing apostrophes are also trimmed.
		/// </summary>
		private string NamesOnly( string value )
		{
			{
				bool inQuotes = false;
				string tmp = "";

				for ( int n = 0; n < value.Length; n++ )
				{
					char c = value[ n ];

					if ( c == '"' )
						inQuotes = !inQuotes;

					//replace any commas within quotes with ` once a dq has been encountered  
					if ( inQuotes && c == ',' )
						c = '`';

					tmp += c.ToString();
				}

				string v2 = "";
				foreach ( string s in tmp.Split( ',' ) )
				{
					if ( s.Contains( "<" ) )
					{
						v2 += s.Split( '<', '>' )[ 0 ].Trim(new char[] { '\"', ' ' }) + ",";
					}
					else
					{
						v2 += s + ",";
					}
				}

				string v3 = v2.Replace( "`", "," ).Trim( new char[] { ',', ' ', '\'' } );

				if ( v3.Length > 250 )
					v3 = v3.Substring( 0, 250 ) + "...";

				return v3;
			}
		}



		/// <summary>
		/// Returns the newest log entry and throws ApplicationException carrying it when it starts
		/// with '-ERR'; the log must not be empty.
		/// </summary>
		private string LastResult( List<string> log )
		{
			string res = log[ log.Count - 1 ];
			if ( res.StartsWith( "-ERR" ) )
			{
				throw new ApplicationException( res );
			}

			return res;
		}
	}
}
