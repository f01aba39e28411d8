/*
 * Script-callable functions for a query engine. Each takes the running engine as an untyped
 * object, casts it to QueryExpressions, and most strip quotes from their string arguments before
 * use. They cover HTTP posting and page loading, a shared cookie jar, and a token cursor that
 * later calls walk over fetched or supplied text. They also read dropdown metadata from schema
 * enumerations, drive chat sessions, and search stored records for image fields. Two pieces of
 * per-program state tie them together: CurrentProgramState.Cookies, which all requests but
 * tok_LoadUrl share, and CurrentProgramState.ActiveTokens. One of the loading functions (tok_Load,
 * tok_LoadEx, tok_LoadEx2, tok_LoadUrl or the non-simple PostToUrl) must fill ActiveTokens before
 * any cursor function is used.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ZenriNex;
using static ZenriNex.Schema;
using GenParser.ExpressionEngine;
using AppSharp.XAML;
using System.Net;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using WebViewServer;
using System.Collections.Specialized;

namespace ObleRen.BizScript
{
	public partial class QueryExpressions
	{
		public partial class Functions
		{
            /// <summary>
            /// Posts to a URL in one of three ways, chosen by the type and content of
            /// nameValuePairs: a node with a SIMPLE child uses the simple upload helpers, any other
            /// node becomes a form post with optional files, and any other value is sent as a raw
            /// string body. Only the two non-simple ways load the reply into the token cursor and
            /// wrap failures as ApplicationException.
            /// </summary>
            public static string PostToUrl(object application, string url, object nameValuePairs, double timeOutSeconds) {
                QueryExpressions qe = (QueryExpressions)application;
                NameValueCollection nvp = new NameValueCollection();

                // Script string literals may arrive still wrapped in double quotes, so they are
                // stripped before the value is used as a URI.
                url = Utility.RemoveDoubleQuotes(url);

                // simple upload
                if (nameValuePairs is IDataSourceNode && ((IDataSourceNode)nameValuePairs).GetChildData("SIMPLE") != null)
                {

                    // This path sits outside the try block, so its exceptions reach the caller
                    // unwrapped, and it neither uses the shared cookies and timeout nor loads the
                    // reply into the tokenizer.
                    String u = null;
                    String p = null;
                    IDataSourceNode dn = (IDataSourceNode)nameValuePairs;
                    // Credentials are read and then unset on the caller's node, so they are never
                    // sent as form fields or headers; the node stays modified after the call.
                    if (dn.GetChildData("_USERNAME") != null)
                    {
                        u = dn.GetChildData("_USERNAME").ToString();
                        dn.Unset("_USERNAME");
                        p = (string)dn.GetChildData("_PASSWORD");
                        dn.Unset("_PASSWORD");
                    }

                    // When a _DATA child is present its text is posted as the whole body, and
                    // other children count only if they carry the _HDR_ prefix.
                    if (dn.GetChildData("_DATA") != null)
                    {
                        XmlInfoSet hdrs = new XmlInfoSet();

                        foreach (DictionaryEntry de in dn.GetDictionaryEnumerable())
                        {
                            if (de.Key.ToString() == "SIMPLE")
                                continue;
                            // Header names are the key with the prefix cut off, so a child named
                            // _HDR_Accept becomes an Accept header with the child's text as its
                            // value.
                            if (de.Key.ToString().StartsWith("_HDR_"))
                                hdrs.Add(de.Key.ToString().Substring("_HDR_".Length), de.Value.ToString());
                        }

						return HttpPost.UploadHelper.SimpleUploadData(url,
                            dn.GetChildData("_DATA").ToString(),
                                u,
                                p,
                                hdrs.InternalLookup
                                );
                    }
                    else
                    {
                        // Without _DATA, every child but the SIMPLE marker becomes a form field,
                        // including ones whose values are passed through ToString.
                        foreach (DictionaryEntry de in dn.GetDictionaryEnumerable())
                        {
                            if (de.Key.ToString() == "SIMPLE")
                                continue;
                            nvp.Add(de.Key.ToString(), de.Value.ToString());
                        }
                        return HttpPost.UploadHelper.SimpleUpload(url, nvp,
                            u,
                            p
                            );
                    }

                }

                // Collected FileData children go here and are sent as file parts next to the plain
                // fields in the same request.
                List<HttpPost.UploadFile> uploadFiles = new List<HttpPost.UploadFile>();
                string user = null;
                string password = null;
                try
                {
                    HttpWebResponse response = null;
                    string str = null;
                    if (nameValuePairs is IDataSourceNode)
                    {
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                        // Keep-alive is turned off and the program's cookie container is attached,
                        // so cookies set by earlier calls go out and cookies in the reply are kept
                        // for later ones.
                        request.KeepAlive = false;
                        request.CookieContainer = qe.CurrentProgramState.Cookies;
                        request.Timeout = (int)timeOutSeconds * 1000;
                        // extract username and password
                        IDataSourceNode dn = nameValuePairs as IDataSourceNode;
                        // Same credential extraction as the simple path: they go to the upload
                        // helper as authentication and are removed from the node before the field
                        // loop below.
                        if (dn.GetChildData("_USERNAME") != null)
                        {
                            user = dn.GetChildData("_USERNAME").ToString();
                            dn.Unset("_USERNAME");
                            password = (string)dn.GetChildData("_PASSWORD");
                            dn.Unset("_PASSWORD");
                        }
                        // extract files
                        foreach (DictionaryEntry de in (nameValuePairs as IDataSourceNode).GetDictionaryEnumerable())
                        {
                            object o = de.Value;
                            // FileData values keep their stream, file name and content type and
                            // use the child's key as the part name; null values are dropped, and
                            // everything else is sent as its string form.
                            if (o is FileData)
                            {
                                FileData fd = o as FileData;
                                uploadFiles.Add(new HttpPost.UploadFile(fd.FileStream, de.Key.ToString(), fd.FileName, fd.ContentType));
                            }
                            else if (o != null)
                                nvp.Add(de.Key.ToString(), o.ToString());
                        }

                        response = HttpPost.UploadHelper.Upload(request, uploadFiles.ToArray(), nvp, user, password);

                        str = null;
                        // The using block disposes the reader once the whole body has been read
                        // into str.
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                            str = sr.ReadToEnd();
                    }
                    else
                    {

                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                        request.CookieContainer = qe.CurrentProgramState.Cookies;
                        request.Timeout = (int)timeOutSeconds * 1000;
                        // A non-node argument is turned into its string form and stripped of
                        // double quotes, then posted as the body; here the timeout is also passed
                        // on to the helper in milliseconds.
                        string param = Utility.RemoveDoubleQuotes(nameValuePairs.ToString());
                        ;
                        str = HttpPost.UploadHelper.Upload(request, param, (int)(timeOutSeconds * 1000));
                    }
                    // The reply text replaces the active tokenizer, so scripts can walk it with
                    // the tok_ functions straight after posting.
                    tok_Load(application, str);
                    return str;
                }
                catch (Exception ex)
                {
                    // Wraps every failure from the non-simple paths with a fixed prefix and keeps
                    // the original as the inner exception.
                    throw new ApplicationException("Unable to post data: " + ex.Message, ex);
                }
			}

		    /// <summary>
		    /// Adds one cookie for the given URI to the shared container, so later LoadUrl and
		    /// PostToUrl calls to matching addresses send it.
		    /// </summary>
		    public static void SetCookie(object application, string uri, string name, string val)
		    {
		        uri = Utility.RemoveDoubleQuotes(uri);
		        name = Utility.RemoveDoubleQuotes(name);
		        val = Utility.RemoveDoubleQuotes(val);

                QueryExpressions qe = (QueryExpressions)application;
                // new Uri throws on a relative or malformed address, and the Cookie constructor
                // rejects invalid names.
                qe.CurrentProgramState.Cookies.Add(new Uri(uri), new Cookie(name, val));

            }
		    /// <summary>
		    /// Returns the value of the named cookie the shared container would send to the URI, or
		    /// null when there is none.
		    /// </summary>
		    public static object GetCookie(object application, string uri, string name)
		    {
		        QueryExpressions qe = (QueryExpressions)application;
		        uri = Utility.RemoveDoubleQuotes(uri);
		        name = Utility.RemoveDoubleQuotes(name);

                Cookie c = qe.CurrentProgramState.Cookies.GetCookies(new Uri(uri))[name];
                if (c == null)
                    return null;
                return c.Value;
            }
		    /// <summary>
		    /// Replaces the container rather than emptying it; requests built before this still
		    /// hold the old instance, and only later requests see the empty one.
		    /// </summary>
		    public static void ClearCookies(object application)
		    {
                QueryExpressions qe = (QueryExpressions)application;
                qe.CurrentProgramState.Cookies = new CookieContainer();
		    }
		    /// <summary>
		    /// Builds the tracking base URL from the internal web server name, with a fixed
		    /// localhost address when the program is not hosted.
		    /// </summary>
		    public static string GetFormTrackURL(object application, string over)
		    {
		        over = Utility.RemoveDoubleQuotes(over);
                QueryExpressions qe = (QueryExpressions)application;

                // Logs the server name before the hosted check, so the trace appears even when the
                // localhost address is returned.
                qe.Host.DebugTrace("Internal", "Web server: " + GetInternalWebServerName(application));
                if (!IsHosted(application))
                    return "http://localhost:8945";

                string ws = GetInternalWebServerName(application);
                // Trimming slashes first keeps a trailing slash from adding an empty last segment
                // that the split below would remove instead of a real one.
                ws = ws.Trim(new char[] { '/' });
                if (ws.Contains("/") || ws.Contains("formhost.example"))
                {
                    string[] parts = ws.Split(new char[] { '/' });
                    List<string> tmp = new List<string>(parts);
                    tmp.RemoveAt(tmp.Count - 1);
                    tmp.Add("tracker");
                    ws = String.Join("/", tmp.ToArray());

                }
                else
                {
                    ws = ws + "/assetchief";
                }

                if (ws.StartsWith("http"))
                    return ws;
                return "http://" + ws;
            }
			/// <summary>
			/// Fetches a URL with a GET request and returns its body as text, without loading it
			/// into the tokenizer.
			/// </summary>
			public static string LoadUrl(object application, string url, double timeOutSeconds)
			{
				QueryExpressions qe = (QueryExpressions)application;

                url = Utility.RemoveDoubleQuotes(url);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = (int)timeOutSeconds * 1000;
                // Bypassing the cache makes each call reach the server instead of returning a
                // cached copy.
                System.Net.Cache.RequestCachePolicy noCachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                request.CachePolicy = noCachePolicy;				
				request.CookieContainer = qe.CurrentProgramState.Cookies;
				// Redirects are not followed, so a 3xx reply's own body is what gets read and
				// returned.
				request.AllowAutoRedirect = false;

				// GetResponse sits before the try block, so its exceptions are not wrapped with
				// the "Unable to load" message below.
				WebResponse response = request.GetResponse();

				StreamReader sr = null;
				string ret = null;
				try
				{
                    string charset = ((HttpWebResponse)response).CharacterSet;
                    // Decodes with the charset named in the response, falling back to the platform
                    // default encoding when the server names none.
                    sr = new StreamReader(response.GetResponseStream(), String.IsNullOrEmpty(charset) ? Encoding.Default : Encoding.GetEncoding(charset));
					ret = sr.ReadToEnd();
					return ret;
				}
				catch (Exception ex)
				{
					throw new ApplicationException("Unable to load the URL: " + ex.Message, ex);
				}
				finally
				{
					// Closes the reader and the response on every path, including after a
					// successful return.
					if (sr != null)
						sr.Close();
					if (response != null)
						response.Close();
				}
			}

			/// <summary>
			/// Loads text into a fresh tokenizer with line breaks turned into plain spaces and no
			/// extra word characters.
			/// </summary>
			public static void tok_Load(object application, string text)
			{
				tok_LoadEx(application, text, false, "");
			}
			/// <summary>
			/// Fetches a URL, loads the body as the active token stream and returns the raw text.
			/// </summary>
			public static string tok_LoadUrl(object application, string text)
			{
				QueryExpressions qe = (QueryExpressions)application;
				
				text = Utility.RemoveQuotes(text);
				HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(text);
                // to authenticate user when loading sub-pages (use a new cookie container)
                hwr.CookieContainer = new CookieContainer();
				hwr.AllowAutoRedirect  = false;
				WebResponse wr = hwr.GetResponse();
				StreamReader sr = null;
				string ret = null;
				try
				{
					// Unlike LoadUrl, there is no fallback here: the encoding comes straight from
					// the response's CharacterSet.
					sr = new StreamReader(wr.GetResponseStream(), Encoding.GetEncoding(((HttpWebResponse)wr).CharacterSet));
					ret = sr.ReadToEnd();
					tok_LoadEx(application, ret, false, "");
					return ret;
				}
				catch (Exception ex)
				{
					throw new ApplicationException("Unable to load the URL: " + ex.Message, ex);
				}
				finally
				{
					if (sr != null)
						sr.Close();
					if (wr != null)
						wr.Close();
				}
            }
			/// <summary>
			/// Bookmarks are integer positions in the active token stream; saving one and restoring
			/// it with tok_SetBookmark lets a script try a match and backtrack.
			/// </summary>
			public static int tok_GetBookmark(object application)
			{
				QueryExpressions qe = (QueryExpressions)application;
                return qe.CurrentProgramState.ActiveTokens.Bookmark;
			}
			public static void tok_SetBookmark(object application, int obj)
			{
				QueryExpressions qe = (QueryExpressions)application;
				qe.CurrentProgramState.ActiveTokens.Bookmark = obj;
			}
			/// <summary>
			/// Returns the literal source text between two bookmarks, which is how scripts pull raw
			/// spans out after navigating with the cursor.
			/// </summary>
			public static string tok_GetText(object application, int bookmark1, int bookmark2)
			{
				QueryExpressions qe = (QueryExpressions)application;
                return qe.CurrentProgramState.ActiveTokens.GetLiteralText(bookmark1, bookmark2);
			}
			/// <summary>
			/// Builds a new tokenizer over the text and makes it the active one, discarding the
			/// previous stream and every bookmark taken in it.
			/// </summary>
			public static void tok_LoadEx(object application, string text, bool indicateLines, string letterChars)
			{
				QueryExpressions qe = (QueryExpressions)application;
				text = Utility.RemoveQuotes(text);
                // With indicateLines, each CRLF becomes a separate NEWLINE token that scripts can
                // match; otherwise it is just a space. A lone LF is left unchanged either way.
                if (indicateLines)
                    text = text.Replace("\r\n", " NEWLINE ");
                else
				    text = text.Replace("\r\n", " ");
				Tokenizer tk = new Tokenizer();
				// The extra characters are appended to the tokenizer's never-separate set before
				// parsing, so they have to be in place before QuickParse runs.
				tk.constNeverSep += letterChars;
				tk.QuickParse(text);
                qe.CurrentProgramState.ActiveTokens = tk;
                // Wildcard matching is switched on for every stream these loaders create.
                qe.CurrentProgramState.ActiveTokens.AllowWildcards = true;
			}
			/// <summary>
			/// Variant that reads the text with Tokenizer.Read instead of QuickParse, with no
			/// line-break replacement and no extra word characters.
			/// </summary>
			public static void tok_LoadEx2(object application, string text)
			{
				QueryExpressions qe = (QueryExpressions)application;
				text = Utility.RemoveQuotes(text);

				Tokenizer tk = new Tokenizer();
				tk.Read(text);
                qe.CurrentProgramState.ActiveTokens = tk;
                qe.CurrentProgramState.ActiveTokens.AllowWildcards = true;
			}

			/// <summary>
			/// Returns true only when phrase text1 occurs strictly sooner ahead of the cursor than
			/// text2; the cursor ends where it started.
			/// </summary>
			public static bool tok_Closer(object application, string text1, string text2)
			{
				text1 = Utility.RemoveQuotes(text1);
				text2 = Utility.RemoveQuotes(text2);
				QueryExpressions qe = (QueryExpressions)application;
				int bm = qe.CurrentProgramState.ActiveTokens.Bookmark;
				int dist1 = 0;
                // Trimming keeps leading or trailing spaces from turning into empty words in the
                // single-space split used for phrase matching.
                text1 = text1.Trim();
                text2 = text2.Trim();
				// Each distance counts the tokens skipped before the phrase matches; if it never
				// does, the distance is the number of tokens left. Example: over "a b c d", text1
				// "c" gives 2 and text2 "b" gives 1, so the result is false.
				while (!qe.CurrentProgramState.ActiveTokens.EOF() && !qe.CurrentProgramState.ActiveTokens.NextAre(text1.Split(new char[] { ' ' })))
				{
					qe.CurrentProgramState.ActiveTokens.Skip();
					dist1++;
				}
				// The bookmark is restored after each scan, so both distances are measured from
				// the same starting point.
				qe.CurrentProgramState.ActiveTokens.Bookmark = bm;
				int dist2 = 0;
                while (!qe.CurrentProgramState.ActiveTokens.EOF() && !qe.CurrentProgramState.ActiveTokens.NextAre(text2.Split(new char[] { ' ' })))
				{
					qe.CurrentProgramState.ActiveTokens.Skip();
					dist2++;
				}
				qe.CurrentProgramState.ActiveTokens.Bookmark = bm;
                if (qe.Logging)
                {
                    qe.WriteLog("tok:Closer: " + text1.Trim() + " - " + text2.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
                // A tie, including neither phrase being found, returns false.
                return dist1 < dist2;
			}
			public static bool tok_EOF(object application)
			{
				QueryExpressions qe = (QueryExpressions)application;
                return qe.CurrentProgramState.ActiveTokens.EOF();
			}
			/// <summary>
			/// Looks ahead for a phrase and reports whether it occurs anywhere after the cursor,
			/// then puts the cursor back where it was.
			/// </summary>
			public static bool tok_Exists(object application, string text)
			{
				QueryExpressions qe = (QueryExpressions)application;
				int bm = qe.CurrentProgramState.ActiveTokens.Bookmark;
				text = Utility.RemoveQuotes(text);
				bool found = false;
                while (!qe.CurrentProgramState.ActiveTokens.EOF() && !qe.CurrentProgramState.ActiveTokens.NextAre(text.Split(new char[] { ' ' })))
				{
					qe.CurrentProgramState.ActiveTokens.Skip();
				}
                // Checked again after the loop because it also stops at end of stream, and only a
                // real match should count.
                if (qe.CurrentProgramState.ActiveTokens.NextAre(text.Split(new char[] { ' ' })))
				{
					found = true;
				}
                qe.CurrentProgramState.ActiveTokens.Bookmark = bm;
				return found;
			}
			public static string tok_Where(object application)
			{
				QueryExpressions qe = (QueryExpressions)application;
                return qe.CurrentProgramState.ActiveTokens.DebugGetLocationTokens;
			}
			/// <summary>
			/// Moves the cursor past the next occurrence of the phrase and returns how many tokens
			/// came before it.
			/// </summary>
			public static int tok_SkipTo(object application, string text)
			{
				int skipped = 0;
				text = Utility.RemoveDoubleQuotes(text);
				// Only one leading space is dropped, because a leading space would make an empty
				// first word in the split.
				if (text.StartsWith(" "))
					text = text.Substring(1);

				QueryExpressions qe = (QueryExpressions)application;
                while (!qe.CurrentProgramState.ActiveTokens.EOF() && !qe.CurrentProgramState.ActiveTokens.NextAre(text.Split(new char[] { ' ' })))
				{
					skipped++;
                    qe.CurrentProgramState.ActiveTokens.Skip();
				}
                // Skips once for each word of the phrase, so the cursor ends just after the match
                // rather than on it.
                for (int i = 0; i < text.Split(new char[] { ' ' }).Length; i++)
                {
                    qe.CurrentProgramState.ActiveTokens.Skip();
                }
                if (qe.Logging)
                {
                    qe.WriteLog("tok:SkipTo: " + text.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }

                return skipped;
			}
			/// <summary>
			/// Moves backward until the phrase matches at the cursor or position 0 is reached; a
			/// failed BackOne step is turned into an exception.
			/// </summary>
			public static void tok_SkipBackTo(object application, string text)
			{
				text = Utility.RemoveDoubleQuotes(text);
				QueryExpressions qe = (QueryExpressions)application;
                while (!qe.CurrentProgramState.ActiveTokens.NextAre(text.Split(new char[] { ' ' })) && qe.CurrentProgramState.ActiveTokens.Bookmark > 0)
				{
                    if (!qe.CurrentProgramState.ActiveTokens.BackOne())
						throw new ApplicationException("Cannot skip back, at beginning");
				}
                if (qe.Logging)
                {
                    qe.WriteLog("tok:SkipBackTo: " + text.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
			}

            /// <summary>
            /// Returns the next token without consuming it; when logging is on, the entry also
            /// records the cursor's location.
            /// </summary>
            public static string tok_Peek(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                string s = qe.CurrentProgramState.ActiveTokens.Peek();
                if (qe.Logging)
                {
                    qe.WriteLog("tok:Peek: " + s.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
                return s;
            }
            /// <summary>
            /// Consumes and returns the next token, logging it with the new location when logging
            /// is on.
            /// </summary>
            public static string tok_Next(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                string s = qe.CurrentProgramState.ActiveTokens.GetNext();
                if (qe.Logging)
                {
                    qe.WriteLog("tok:Next: " + s.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
                return s;
            }
            public static void tok_BackOne(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                qe.CurrentProgramState.ActiveTokens.BackOne();
                if (qe.Logging)
                {
                    qe.WriteLog("tok:BackOne:   (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
            }

            /// <summary>
            /// Reads a number that the tokenizer may have split at separators: each comma and each
            /// dot brings in the token after it. Example: tokens 1 , 234 . 50 are joined to
            /// "1,234.50".
            /// </summary>
            public static double tok_NextNum(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Tokenizer tk = qe.CurrentProgramState.ActiveTokens;
                string str = tk.GetNext();
                // Each comma step takes two tokens, the comma and the digit group after it, so
                // several grouping commas are gathered in turn; only one decimal part is taken
                // after them.
                while (tk.NextIs(","))
                {
                    str += tk.GetNext() + tk.GetNext();
                }
                if (tk.NextIs("."))
                {
                    str += tk.GetNext() + tk.GetNext();
                }
                string n = "";
                // Only digits, commas and dots are kept, so currency signs or units stuck to the
                // token are dropped; a minus sign is dropped too.
                foreach (char c in str)
                {
                    if (Char.IsDigit(c) || c == ',' || c == '.')
                    {
                        n = n + c;
                    }
                }

                // double.Parse uses the current culture, so whether the commas are read as
                // grouping depends on it.
                return double.Parse(n);
            }


            /// <summary>
            /// Reads three tokens separated by slash tokens, which MustBe consumes, joins them with
            /// slashes and parses the result using the current culture's date order.
            /// </summary>
            public static DateTime tok_NextDate(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Tokenizer tk = qe.CurrentProgramState.ActiveTokens;
                string str = tk.GetNext() + "/";
                tk.MustBe("/");
                str += tk.GetNext() + "/";
                tk.MustBe("/");
                str += tk.GetNext();
                if (qe.Logging)
                {
                    qe.WriteLog("tok:NextDate: " + str + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
                return DateTime.Parse(str);
            }
            /// <summary>
            /// Gathers the tokens before the next occurrence of the phrase, space-joined, and
            /// leaves the cursor on the phrase without consuming it; if the phrase never comes, it
            /// reads to the end.
            /// </summary>
            public static string tok_NextTo(object application, string text)
            {
                QueryExpressions qe = (QueryExpressions)application;
                text = Utility.RemoveQuotes(text);
                string s = "";
                // Goes through tok_IsNext, so quote stripping and, when logging is on, a log entry
                // happen on every token step.
                while (!tok_IsNext(application, text) && !qe.CurrentProgramState.ActiveTokens.EOF())
                {
                    s += qe.CurrentProgramState.ActiveTokens.GetNext() + " ";
                }
                if (qe.Logging)
                {
                    qe.WriteLog("tok:NextTo: " + s.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }

                return s.Trim();
            }


			/// <summary>
			/// Requires the next tokens to match the space-separated phrase, passing all its words
			/// to the tokenizer's MustBe at once.
			/// </summary>
			public static void tok_MustBe(object application, string text)
			{
				QueryExpressions qe = (QueryExpressions)application;
				text = Utility.RemoveQuotes(text);
				qe.CurrentProgramState.ActiveTokens.MustBe(text.Split(new char[] { ' ' }));
                if (qe.Logging)
                {
                    qe.WriteLog("tok:MustBe: " + text.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
			}
			/// <summary>
			/// Tests whether the tokens at the cursor match the space-separated phrase, without
			/// moving the cursor.
			/// </summary>
			public static bool tok_IsNext(object application, string text)
			{
                text = Utility.RemoveQuotes(text);
                QueryExpressions qe = (QueryExpressions)application;
                if (qe.Logging)
                {
                    qe.WriteLog("tok:IsNext: " + text.Trim() + "  (" + qe.CurrentProgramState.ActiveTokens.DebugGetLocation + ")");
                }
				return qe.CurrentProgramState.ActiveTokens.NextAre(text.Split(new char[] { ' ' }));
            }


            /// <summary>
            /// Returns the small icon of the enumeration entry that matches the field's current
            /// value, or null when the node is null, the field has no restrictions or no entry
            /// matches.
            /// </summary>
            public static string GetDropdownIcon(object application, IDataSourceNode node, string fieldName) {
                if (node == null)
                    return null;

                fieldName = Utility.RemoveDoubleQuotes(fieldName);

                object o = node.GetChildData(fieldName);
                // got it, now get it's type
                if (node.Schema == null)
                    throw new ApplicationException("The node does not have a schema");
                // The field's definition comes from the schema type named by the node's
                // SchemaElementName, not from the value itself.
                ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
                ElementField ef = ct.FindField(fieldName);
                if (ef == null)
                    throw new ApplicationException("The field '" + fieldName + "' was not found in the type '" + ct.Name + "' in the call to GetDropdownIcon");
                if (ef.Restrictions != null) {
                    // Enum entries are looked up by the string form of the stored value.
                    EnumeratorDef ed = ef.Restrictions.FindEnum((o).ToString());
                    if (ed == null)
                        return null;
                    return ed.SmallIcon;
                }
                return null;
            }

			/// <summary>
			/// The chat_ getters read the current sender from Utility.ActionSender, not from the
			/// engine passed in.
			/// </summary>
			public static bool chat_InChat(object application)
			{
                return Utility.ActionSender.InChat;
			}
            public static string chat_UserAddress(object application)
            {
                return Utility.ActionSender.ChatUserAddress;
            }
			public static string chat_UserName(object application)
			{
				return Utility.ActionSender.ChatUserName;
			}
            public static string chat_UserChannel(object application)
            {
                return Utility.ActionSender.ChatUserChannel;
            }
			/// <summary>
			/// Points the current chat session at a path and action: InAction follows whether a
			/// name was given, earlier action data and ignored fields are cleared, and
			/// ActionChanged is set.
			/// </summary>
			public static void chat_SetLocation(object application, CPathExpression path, string actionName)
			{
				actionName = Utility.RemoveDoubleQuotes(actionName);
				WebViewServer.WebPageInstance.ChatSessionData cs = Utility.ActionSender.ChatSession as WebViewServer.WebPageInstance.ChatSessionData;
                cs.Path = path;
				cs.ActionName = actionName;
				cs.InAction = actionName != null;
				cs.ActionData = null;
                cs.ActionChanged = true;
                cs.ActionIgnoreFields.Clear();
			}
            /// <summary>
            /// Starts the named action at the path for the user identified by the node's UserID
            /// child, through a new ChatInterface bound to the engine's host.
            /// </summary>
            public static void chat_StartActionForUser(object application, IDataSourceNode user, CPathExpression path, string actionName)
            {
				actionName = Utility.RemoveDoubleQuotes(actionName);
				QueryExpressions qe = (QueryExpressions)application;
                WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
                ChatInterface ci = new ChatInterface();
                ci.Host = qe.Host;
                ci.StartActionForUser(
                    qe.Host,
                    user.GetChildData("UserID").ToString(),
                    path,
                    actionName);
            }
            /// <summary>
            /// Switches the session to the special *ASSIGNMENTS action; unlike chat_SetLocation, it
            /// leaves ActionChanged and the ignored fields as they are.
            /// </summary>
            public static void chat_GetAssignments(object application, CPathExpression path)
            {
                WebViewServer.WebPageInstance.ChatSessionData cs = Utility.ActionSender.ChatSession as WebViewServer.WebPageInstance.ChatSessionData;
                cs.Path = path;
                cs.ActionName = "*ASSIGNMENTS";
                cs.InAction = false;
                cs.ActionData = null;
            }
            /// <summary>
            /// Sends text to a user over the channel, name and address stored on the user node.
            /// </summary>
            public static void chat_SendMessage(object application, IDataSourceNode user, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);
                QueryExpressions qe = (QueryExpressions)application;
                ChatInterface ci = new ChatInterface();
                ci.Host = qe.Host;
                // A user node without a ChatChannel child is refused, since the channel is what
                // the message is sent to.
                if (user.GetChildData("ChatChannel") == null)
                    throw new ApplicationException("User must initiate conversation with the system first (" + user.GetChildData("UserID") + ")");
                WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
                ci.SendMessage(
                    qe.Host,
                    null,
                    (string)user.GetChildData("ChatChannel"),
                    text,
                    null,
                    (string)user.GetChildData("ChatName"),
                    (string)user.GetChildData("ChatAddress"),
                    server);
            }

			/// <summary>
			/// Lists a field's enumeration entries in sorted order, one record each with Name,
			/// Title, Icon, SortIndex and Description; the list is empty when the field has no
			/// restrictions and null when the node is null.
			/// </summary>
			public static ZenriNex.XmlSequence GetDropdownOptions(object application, IDataSourceNode node, string fieldName)
			{
				if (node == null)
					return null;

				fieldName = Utility.RemoveDoubleQuotes(fieldName);

				if (node.Schema == null)
					throw new ApplicationException("The node does not have a schema");
				ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
				ElementField ef = ct.FindField(fieldName);
				if (ef == null)
					throw new ApplicationException("The field '" + fieldName + "' was not found in the type '" + ct.Name + "' in the call to GetDropdownOptions");

				ZenriNex.XmlSequence xml = new ZenriNex.XmlSequence();
				if (ef.Restrictions != null)
				{
					foreach (EnumeratorDef ed in ef.Restrictions.GetSortedEnumeration())
					{
						ZenriNex.XmlInfoSet xi = new ZenriNex.XmlInfoSet();
						xi["Name"] = ed.ID;
						xi["Title"] = ed.Title;
						xi["Icon"] = ed.SmallIcon;
						xi["SortIndex"] = ed.SortValue;
						xi["Description"] = ed.Description;

						xml.Add(xi);
					}
				}
				return xml;
			}
			/// <summary>
			/// Returns the enumeration title for the field's current value: an empty string when
			/// the value is null, and null when there are no restrictions or no matching entry.
			/// </summary>
			public static string GetDropdownTitle(object application, IDataSourceNode node, string fieldName)
			{
				if (node == null)
					return null;

				fieldName = Utility.RemoveDoubleQuotes(fieldName);
				if (fieldName == null) return null;

				// The value is checked before the schema, so a null value returns early even if
				// the node has no schema.
				object o = node.GetChildData(fieldName);
				if (o == null)
					return "";
				// got it, now get it's type
				if (node.Schema == null)
					throw new ApplicationException("The node does not have a schema");
				ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
				ElementField ef = ct.FindField(fieldName);
				if (ef == null)
					throw new ApplicationException("The field '" + fieldName + "' was not found in the type '" + ct.Name + "' in the call to GetDropdownIcon");
				if (ef.Restrictions != null)
				{
					EnumeratorDef ed = ef.Restrictions.FindEnum(o.ToString());
					if (ed == null)
						return null;
					return ed.Title.ToString();
				}

				return null;
			}

            /// <summary>
            /// Collects a path for every image field at or below the given path in the project's
            /// default database.
            /// </summary>
            public static List<CPathExpression> FindAllImages(object application, CPathExpression cpath) {
                QueryExpressions qe = (QueryExpressions)application;
                // The host is cast to Workspace to read the default database name, which is then
                // resolved to a query session source.
                String dbName = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession src = qe.Host.Resolve(dbName) as IQuerySourceSession;
                Schema s = null;
                String baseType = null;
                (src as ISchemaSource).GetQueryResultSchema(out s, out baseType);
                
                List<CPathExpression> paths = new List<CPathExpression>();
                InternalFindAllImages(qe.Host, cpath, qe, src, s, paths);
                return paths;
            }
            
            /// <summary>
            /// Depth-first walk: it runs a snapshot query for the current path with internal file
            /// IDs requested, adds a path for each posted-file field holding an image, then
            /// descends into each complex-typed field.
            /// </summary>
            static void InternalFindAllImages(IQueryEngineHost host, CPathExpression cpath, QueryExpressions qe, IQuerySourceSession src, Schema defaultSchema, List<CPathExpression> paths) {
                ComplexType t = cpath.GetCType(defaultSchema);
                QuerySource.QueryRequestDetails det = new QuerySource.QueryRequestDetails();
                det.GetInternalFileID = true;
                IDataSourceNode node = qe.Host.RunSnapshotQuery(src.StartSession(), cpath, det) as IDataSourceNode;
                foreach(ElementField thus in t.GetSortedFields()) {
                    if (thus.SpecialField == ElementField.SpecialFieldOptions.PostedFileID) {
                        String s = (String)node.GetChildData(thus.Name);
                        if (s != null) {
                            // The posted-file value has two parts joined by "@!@", and the second
                            // part is the content type with "_" in place of "/". Example:
                            // "x@!@image_png" gives "image/png", which starts with "image", so the
                            // field's path is added.
                            String fId = s.Split(new String[] { "@!@" }, StringSplitOptions.None)[0];
                            String type = s.Split(new String[] { "@!@" }, StringSplitOptions.None)[1].Replace("_", "/");
                            if (type.StartsWith("image")) {
                                CPathExpression newPath = cpath.Clone();
                                newPath.AddPath(thus.Name);
                                paths.Add(newPath);
                            }
                        }
                    }
                    // Complex-typed fields are followed by querying every child row and adding an
                    // ID predicate for each, so the recursion reaches each nested record
                    // separately.
                    if (!String.IsNullOrEmpty(thus.ComplexType)) {
                        CPathExpression newPath = cpath.Clone();
                        newPath.AddPath(thus.Name);
                        // Each query opens its own session from the source, one per level and per
                        // child.
                        IDataSourceSequence seq = host.RunSnapshotQuerySequence(src.StartSession(), newPath, null);
                        foreach (IDataSourceNode id in seq) {
                            CPathExpression newPath2 = newPath.Clone();
                            newPath2.AppendPredicate("ID", id.GetChildData("ID"));
                            InternalFindAllImages(host, newPath2, qe, src, defaultSchema, paths);
                        }
                    }
                }
            }
			
			/// <summary>
			/// Returns the enumeration sort value for the field's current value, with -1 when the
			/// node, field name or value is null, when there are no restrictions, or when no entry
			/// matches.
			/// </summary>
			public static int GetDropdownSortValue(object application, IDataSourceNode node, string fieldName)
			{
				if (node == null)
					return -1;

				fieldName = Utility.RemoveDoubleQuotes(fieldName);
				if (fieldName == null) return -1;

				object o = node.GetChildData(fieldName);
				if (o == null)
					return -1;
				// got it, now get it's type
				if (node.Schema == null)
					throw new ApplicationException("The node does not have a schema");
				ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
				ElementField ef = ct.FindField(fieldName);
				if (ef == null)
					throw new ApplicationException("The field '" + fieldName + "' was not found in the type '" + ct.Name + "' in the call to GetDropdownIcon");
				if (ef.Restrictions != null)
				{
					EnumeratorDef ed = ef.Restrictions.FindEnum((o).ToString());
					if (ed == null)
						return -1;
					return ed.SortValue;
				}
				return -1;
			}
            /// <summary>
            /// Returns the HTML icon reference from the web server for an icon ID and background
            /// colour; the icon's height and width are read but not used.
            /// </summary>
            public static string GetSmallIconHtml(object application, string iconID, string backColor)
            {
                iconID = Utility.RemoveDoubleQuotes(iconID);
				backColor = Utility.RemoveDoubleQuotes(backColor);
                QueryExpressions qe = (QueryExpressions)application;
                int iw, ih;
                return WebViewServer.WebViewServer.GetIconRef(iconID, out ih, out iw, backColor);
            }

        }
	}
}
