/*
 * Extends the script function library with calls that scripts reach by name: image OCR and image
 * editing, loading and rewriting stored data, date-range filtering of record lists, running tasks,
 * plugins and stored scripts, and waiting on asynchronous work. Every public function takes the
 * running QueryExpressions instance as its first argument and casts it back to reach the host
 * workspace, the default database session and the current program state. Most image functions
 * delegate to a fresh ImageProcessing object, and the async_ functions delegate to a fresh
 * AsyncProcessing object. Database-facing functions resolve the project's DefaultDatabase into an
 * IQuerySourceSession and read its schema before querying or deleting.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Web;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using static ZenriNex.Schema;
using static ZenriNex.QuerySource;
using GenParser;
using GenParser.ExpressionEngine;
using ControlLib;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

namespace ObleRen.BizScript
{
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {

        public partial class Functions
        {
            /// <summary>
            /// Sends the image to the vision.googleapis.com images:annotate endpoint and returns a
            /// record with Text, the detected text split into one list item per line, plus Face, a
            /// cropped image of the first detected face, when findFaces is set and a face was
            /// found.
            /// </summary>
            public static XmlInfoSet image_OCREx(Object application, FileData file, bool findFaces)
            {
                XmlInfoSet ret = new XmlInfoSet();

                //Construct JSON to pass to Google
                XmlSequence reqs = new XmlSequence();
                ret["requests"] = reqs;

                XmlInfoSet features = new XmlInfoSet();
                XmlSequence txtDetect = new XmlSequence();
                XmlInfoSet textDetect = new XmlInfoSet();
                features["features"] = txtDetect;
                
                string importString = Convert.ToBase64String(file.Bytes);

                StringBuilder jsonText = new StringBuilder();
                // The request body is built by hand: one request asking for TEXT_DETECTION, plus
                // FACE_DETECTION only when findFaces is true, with the image inlined as base64
                // content.
                jsonText.Append("{ \"requests\": [ { \"features\": [ { \"type\": \"TEXT_DETECTION\" } " + (findFaces?",{ \"type\": \"FACE_DETECTION\" }":"")
                                + " ], \"image\": { \"content\": \"");
                jsonText.Append(importString);
                jsonText.Append("\"" + "   } }]}");
                string json = null;

                //Get the result
                XmlInfoSet request = new XmlInfoSet();
                // The body is passed as both SIMPLE and _DATA, and the _HDR_ prefixed keys carry
                // the HTTP headers; Content-Length is the StringBuilder length in characters,
                // which matches the byte count because base64 and the fixed JSON text are ASCII.
                request["SIMPLE"] = jsonText.ToString();
                request["_DATA"] = jsonText.ToString();
                request.Add("_HDR_Content-Type", "application/json");
                request.Add("_HDR_Content-Length", jsonText.Length);
                request.Add("_HDR_Accept", "application/json");
                string k = "YOUR_GOOGLE_API_KEY";
                string urlOCR = "https://vision.googleapis.com/v1/images:annotate?key=" + k;
                QueryExpressions app = (QueryExpressions)application;
                try
                {
                    // On failure the error is only written to the debug trace and json stays null,
                    // so the parsing below receives whatever PostToUrl produced or nothing.
                    json = QueryExpressions.Functions.PostToUrl(app, urlOCR, request, 100);
                }
                catch (Exception e)
                {
                    app.Host.DebugTrace("OCR", "Error: " + e.ToString());
                }
                // The JSON reply is turned into a record, and the entry at position 1 of its
                // responses sequence holds the annotations for the single image sent.
                XmlInfoSet r = (XmlInfoSet)RecordFromJSON(application, json, null);
                r = ((XmlSequence)r["responses"]).ItemAt(1) as XmlInfoSet;

                XmlInfoSet fA = null;
                try {
                    // When there is no textAnnotations entry, the cast or lookup throws and the
                    // catch supplies an empty description, so Text becomes the split of an empty
                    // string instead of the call failing.
                    fA = ((XmlSequence)r["textAnnotations"]).ItemAt(1) as XmlInfoSet;
                }
                catch (Exception){
                    fA = new XmlInfoSet();
                    fA["description"] = "";
                }

                XmlInfoSet res = new XmlInfoSet();

                //Find face if required
                if(r["faceAnnotations"] != null)
                {
                    // The face bounding box is reduced to its extremes: vertices (10,20), (50,20),
                    // (50,80) and (10,80) give minx 10, miny 20, maxx 50 and maxy 80, which become
                    // the crop corners passed to image_ExtractImage.
                    XmlInfoSet bA = ((XmlSequence)r["faceAnnotations"]).ItemAt(1) as XmlInfoSet;
                    XmlSequence v = (bA["boundingPoly"] as XmlInfoSet)["vertices"] as XmlSequence;
                    double minx=double.MaxValue;
                    double miny=double.MaxValue;
                    double maxx=0;
                    double maxy=0;
                    foreach(XmlInfoSet x in v)
                    {
                        double xv = Convert.ToDouble(x["x"].ToString());
                        double yv = Convert.ToDouble(x["y"].ToString());
                        if (xv < minx)
                            minx = xv;
                        if (xv > maxx)
                            maxx = xv;
                        if (yv < miny)
                            miny = yv;
                        if (yv > maxy)
                            maxy = yv;
                    }
                    res["Face"] = QueryExpressions.Functions.image_ExtractImage(application, file, minx, miny, maxx, maxy);
                }
                // The first text annotation's description holds all detected text with newline
                // separators, so splitting on "\n" yields one item per recognised line.
                res["Text"] = str_SplitIntoList(application, fA["description"].ToString(), "\n");
                return res;
            }

            /// <summary>
            /// Each image_ function below creates a new ImageProcessing instance per call and
            /// forwards its arguments unchanged, so no image state is kept between calls.
            /// </summary>
            public static FileData image_OCRPreprocess(Object application, FileData file)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_OCRPreprocess(application, file);
            }

            public static IDataSourceNode image_GetInfo(Object application, FileData file)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_GetInfo(application, file);
            }

            public static FileData image_ExtractImage(object application, FileData file, double x1, 
                                                double y1, double x2, double y2)
            {
                ImageProcessing impro = new ImageProcessing();
                // The double coordinates are cast to int, which truncates toward zero, so a corner
                // at 12.7 becomes pixel 12.
                return impro.image_ExtractImage(application, file, (int)x1, (int)y1, (int)x2, (int)y2);
            }

            //@ internal
            public static FileData image_CropImage(object application, FileData file, double dwidth, double dheight, bool center)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_CropImage(application, file, dwidth, dheight, center);
            }

            /// <summary>
            /// Parses a data URI such as "data:image/png;base64,AAAA": ContentType becomes the text
            /// between position 5 and the first ';' ("image/png"), and the remaining text after
            /// "data:", the type and ";base64," (5 + 9 + 8 = 22 characters here) is decoded as
            /// base64.
            /// </summary>
            public static FileData image_FromBase64(object application, string sval)
            {
                FileData res = new FileData();
                res.ContentType = sval.Substring(5, sval.IndexOf(";")-5);
                sval = sval.Substring("data:".Length+res.ContentType.Length+";base64,".Length);
                res.Bytes = System.Convert.FromBase64String(sval);
                // The file name is set to "filedata.png" whatever ContentType was parsed.
                res.FileName = "filedata.png";
                return res;
            }

            //@ internal
            public static FileData image_CropToEdges(object application, FileData file)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_CropToEdges(application, file);
            }

            //@ internal
            public static FileData image_OverlayImages(object application, FileData file1, FileData file2)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_OverlayImages(application, file1, file2);
            }

            //@ internal
            public static FileData image_ResizeImage(object application, FileData file, double dwidth, double dheight)
            {
                ImageProcessing impro = new ImageProcessing();
                return impro.image_ResizeImage(application, file, dwidth, dheight);
            }

            //@ internal
            public static string InternalGetDBEngine(object application)
            {
                QueryExpressions appMe = (QueryExpressions)application;
                //Determine whether it's a Xml DB or not
                string dbName = ((Workspace)appMe.Host).ProjConfig.DefaultDatabase;
                // Returns the runtime class name of the default database's session object, which
                // lets a script tell which storage engine is in use.
                IQuerySourceSession source = appMe.Host.Resolve(dbName) as IQuerySourceSession;

                return source.GetType().Name;
            }

            //@ internal
            public static void InternalXmlDBLoadFile(object application, string filename)
            {
                // Loads an XML data file from the application folder into the default database,
                // which must be an XmlFileDb or an ApplicationException is raised.
                filename = Radeo.Utilities.Utility.RemoveDoubleQuotes(filename);
                QueryExpressions appMe = (QueryExpressions)application;

                //Determine whether it's a Xml DB or not
                string dbName = ((Workspace)appMe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession source = appMe.Host.Resolve(dbName) as IQuerySourceSession;
                XmlDbAdapter.XmlFileDb xmlSrc = source as XmlDbAdapter.XmlFileDb;
                if (xmlSrc == null)
                {
                    throw new ApplicationException("This can only be used with an XML database");
                }

                //Load the Data File
                string tmpFile = appMe.Host.GetTempFileName();
                // Any ".." in the name is removed before combining it with the application path,
                // and the file's text is wrapped in Database and Applications elements inside a
                // temp file so it forms a complete database document.
                string dbData = File.ReadAllText(Path.Combine(appMe.Host.GetAppPath(), filename.Replace("..", "")));
                File.AppendAllText(tmpFile, "<Database><Applications>");
                File.AppendAllText(tmpFile, dbData);
                File.AppendAllText(tmpFile, "</Applications></Database>");

                //platform stuff
                xmlSrc.OptimizeQueries = true;
                Schema s;
                string r;
                // The schema is read from the session and assigned to the XML source before
                // OpenMoniker, so the file is opened against the current database schema.
                source.GetQueryResultSchema(out s, out r);
                xmlSrc.DatabaseSchema = s;
                xmlSrc.OpenMoniker(tmpFile);
            }

            //@ internal
            public static FileData LoadUrlLarge(object application, string url)
            {
                // Downloads a URL straight to a temp file and returns a FileData backed by that
                // file, so large responses are streamed to disk instead of being held in memory.
                QueryExpressions appMe = (QueryExpressions)application;
                url = Radeo.Utilities.Utility.RemoveDoubleQuotes(url);
                FileData data = new FileData();

                StreamReader s = null;
                string tmpfile = "";
                // The request uses a one-minute timeout and a fresh cookie container, and does not
                // follow redirects, so a redirect reply is saved as it arrives.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 60000; //1 minute.
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();
                request.CookieContainer = cookieJar;
                request.AllowAutoRedirect = false;
                System.Net.WebResponse webresponse = request.GetResponse();

                tmpfile = appMe.Host.GetTempFileName();
                Stream output = File.OpenWrite(tmpfile);
                string data_line = null;

                try
                {
                    Stream contentStream = webresponse.GetResponseStream();
                    // CopyStream copies the whole response body into the temp file; any failure is
                    // rethrown as an ApplicationException carrying the original as its inner
                    // exception.
                    Utility.CopyStream(contentStream, output, null, -1L);
                }
                catch (Exception e)
                {
                    throw new ApplicationException("Unable to load the URL: " + e.Message, e);
                }
                finally
                {
                    if (s != null)
                        s.Close();

                    // The response is closed in the finally block whether or not the copy
                    // succeeded; the output file is closed only after the block completes without
                    // throwing.
                    if (webresponse != null)
                        webresponse.Close();
                }

                output.Close();
                data = new FileData(tmpfile, false);

                return data;
            }

            //@ internal
            public static IDataSourceSequence InternalFindAllNonExistingLinksInStream(object application, CPathExpression appPath, FileData file)
            {
                // Rewrites link paths inside an exported text stream so they point into the
                // application given by appPath, and returns one OldPath/NewPath record for each
                // link whose target row could not be found.
                QueryExpressions appMe = (QueryExpressions)application;

                //Create an outpit file of the same size
                string outf = appMe.Host.GetTempFileName();
                // Every line, changed or not, is written to this temp file, which then replaces
                // the input's stream so later readers see the rewritten content.
                StreamWriter outs = new StreamWriter(outf);

                XmlSequence v = new XmlSequence();
                using (StreamReader sr = new StreamReader(file.FileStream))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();

                        // Only lines holding a "|@|" marker and mentioning Role, FieldViewers or
                        // "/Field[" carry links that are rewritten; all other lines pass through
                        // unchanged.
                        if (line.Contains("|@|"))
                        {
                            if (line.Contains("Role") || line.Contains("FieldViewers") || line.Contains("/Field["))
                            {
                                // The link is the second non-empty segment after splitting on
                                // "|@|", cut at the first '<' so a following closing tag is
                                // dropped; linktr keeps that raw, still-encoded text so it can be
                                // found and replaced within the line.
                                string link = line.Split(new string[] { "|@|" }, StringSplitOptions.RemoveEmptyEntries)[1];

                                link = link.Split(new char[] { '<' })[0];
                                var linktr = link;

                                link = HttpUtility.HtmlDecode(Radeo.Utilities.Utility.RemoveDoubleQuotes(link));

                                // After compiling, the first path step's first predicate value is
                                // replaced with the one from appPath, moving the link to the
                                // target application; lines mentioning Model also take the second
                                // step's predicate value from appPath.
                                CPathExpression lp = ZenriNex.CPathExpression.Compile(link);

                                //Change App ID
                                lp.Path[0].GetPredicate().Items[0].RHS = appPath.Path[0].GetPredicate().Items[0].RHS;

                                if (line.Contains("Model"))
                                {
                                    lp.Path[1].GetPredicate().Items[0].RHS = appPath.Path[1].GetPredicate().Items[0].RHS;
                                }

                                // For a Users link the last step's predicates are replaced with
                                // Name="Users" and the link becomes the path of the row actually
                                // found under that name.
                                if (line.Contains("Users|@|"))
                                {
                                    //Special case - Users
                                    var un = lp.Clone();
                                    un.GetLastPathItem().ClearPredicates();
                                    un.GetLastPathItem().GetPredicate().AddPredicate("Name", "=", "Users");
                                    IDataSourceNode row = LoadStatement.LoadCommand.LoadRow(appMe.Host, un.ToString());
                                    line = line.Replace(linktr, HttpUtility.HtmlEncode(row.Path));
                                }
                                else if (line.Contains("/Field["))
                                {
                                    //Special case - Field
                                    line = line.Replace(linktr, HttpUtility.HtmlEncode(lp.ToString()));
                                }
                                else
                                {
                                    //Else find the actual row, because this is what we e to create - bail out if it's not there
                                    //This would be much faster if we weren't comparing against text
                                    IDataSourceNode row = LoadStatement.LoadCommand.LoadRow(appMe.Host, lp.ToString());

                                    // When the target row does not exist, the last step's
                                    // predicates are cleared, NewPath is cloned before the ID
                                    // predicate is re-added, and the line receives the path with
                                    // only the original ID predicate, if any.
                                    if (row == null)
                                    {
                                        XmlInfoSet t = new XmlInfoSet();
                                        CPathExpression lp2 = ZenriNex.CPathExpression.Compile(link);
                                        t.Add("OldPath", lp2);
                                        lp.GetLastPathItem().ClearPredicates();
                                        t.Add("NewPath", lp.Clone());

                                        if (lp2.GetLastPathItem().GetIDPredicate() != null)
                                            lp.AppendPredicate("ID", lp2.GetLastPathItem().GetIDPredicate());

                                        StringBuilder sb = new StringBuilder();
                                        sb.Append(lp.ToString());
                                        line = line.Replace(linktr, HttpUtility.HtmlEncode(sb.ToString()));
                                        v.Add(t);
                                    }
                                    else
                                    {
                                        // When the row exists, the link is replaced with the row's
                                        // own path, HTML-encoded to match the surrounding markup.
                                        line = line.Replace(linktr, HttpUtility.HtmlEncode(row.Path));
                                    }
                                }
                            }
                        }
                        outs.WriteLine(line);
                    }
                }
                outs.Close();

                file.FileStream = File.OpenRead(outf);

                return v;
            }

            //@ internal
            public static void ImportFromMachine(object application, CPathExpression path, string serverName)
            {
                // Copies data at path from another server into the default database: it checks the
                // server responds, downloads a transaction file, deletes the local data at path,
                // then uploads the file to this installation's own web server.
                QueryExpressions appMe = (QueryExpressions)application;
                serverName = Radeo.Utilities.Utility.RemoveDoubleQuotes(serverName);

                try
                {
                    // The systemcheck.aspx request only tests connectivity with a 120 timeout; its
                    // reply is not used, but a failure stops the import before any data is
                    // touched.
                    string d = LoadUrl(application, "http://" + serverName.Trim('/') + "/systemcheck.aspx", 120);
                }
                catch (Exception e)
                {
                    throw new ApplicationException("Unable to connect to the server '" + serverName + "': " + e.Message, e);
                }

                string url;

                // A logged-in user is required because the user's name and password are sent to
                // both the download and upload pages.
                if (Utility.ActionSender.User == null)
                {
                    throw new ApplicationException("Please login first in order to perform this action");
                }

                string password = Utility.ActionSender.User.Password;
                // The password is UTF-8 encoded, base64 encoded and then made URI safe so it can
                // travel as a query parameter.
                password = AppSharp.TextProcessing.TextMerger.URISafe(Convert.ToBase64String(Encoding.UTF8.GetBytes(password)));
                url = "http://" + serverName.Trim('/') + "/admintools_dlx.aspx?format=txn&files=true&path=" + AppSharp.TextProcessing.TextMerger.URISafe(path.ToString()) +
                    "&USERNAME=" + Utility.ActionSender.UserName + "&PASSWORD=" + password;
                // As in LoadUrlLarge, the download uses a one-minute timeout, a fresh cookie
                // container and no redirects, and is streamed into a temp file.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 60000; //1 minute.
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();
                request.CookieContainer = cookieJar;
                request.AllowAutoRedirect = false;
                System.Net.WebResponse webresponse = request.GetResponse();
                StreamReader s = null;

                string tmpfile = appMe.Host.GetTempFileName();

                try
                {
                    //Download first
                    Stream output = File.OpenWrite(tmpfile);
                    string data_line = null;

                    try
                    {
                        Stream contentStream = webresponse.GetResponseStream();
                        Utility.CopyStream(contentStream, output, null, -1L);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException("Unable to load the URL: " + e.Message, e);
                    }
                    finally
                    {
                        if (s != null)
                            s.Close();

                        if (webresponse != null)
                            webresponse.Close();
                    }

                    output.Close();

                    StreamReader sr = new StreamReader(tmpfile);
                    // Only the first line of the download is checked: unless it starts with "<Txn"
                    // the server returned an error text, which is reported, and nothing has been
                    // deleted yet.
                    string line = sr.ReadLine();
                    sr.Close();

                    if (!line.StartsWith("<Txn"))
                        throw new ApplicationException("Unable to retrieve data: " + line);

                    //Delete data - otherwise the txn will clash with existing records
                    string dbName = ((Workspace)appMe.Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession source = appMe.Host.Resolve(dbName) as IQuerySourceSession;
                    Schema schema;
                    string schemaComplexType;
                    source.GetQueryResultSchema(out schema, out schemaComplexType);
                    try
                    {
                        // The delete runs against the complex type that path resolves to in the
                        // current schema, removing the existing records at that path.
                        source.StartSession().DeleteAction.ExecuteDelete(path.GetCType(schema).Name, path.ToString(), new string[0], false, null);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException("Unable to remove existing data: " + e.Message, e);
                    }

                    // The delete is committed before the upload, so a failed upload leaves the
                    // data removed, which the error message below reports.
                    Utility.CommitTxnAndContinue();

                    //Get Data server
                    IDataSourceNode standingData = appMe.Host.RunSnapshotQueryNode(source.StartSession(), CPathExpression.Compile("/StandingData"), null);
                    string serverurl = standingData.GetChildData("WebServerName").ToString();
                    if (serverurl.StartsWith("http://"))
                        serverurl = serverurl.Substring("http://".Length);
                    if (serverurl.StartsWith("https://"))
                        serverurl = serverurl.Substring("https://".Length);
					
                    // Clearing the last step's predicates changes the caller's path object too,
                    // and the upload URL then names the whole collection instead of a single
                    // record.
                    path.GetLastPathItem().ClearPredicates();
                    try
                    {
						string url2 = "http://" + serverurl.Trim('/') + "/admintools_ulx.aspx?path=" + AppSharp.TextProcessing.TextMerger.URISafe(path.ToString()) +
						        "&USERNAME=" + Utility.ActionSender.User.UserName + "&PASSWORD=" + password;
						QueryExpressions.Functions.UploadFile(url2, "data", tmpfile);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException("Unable to upload data from server: " + e.Message + ". Previous data has been removed.", e);
                    }
                }
                finally
                {
                    // The temp file is deleted in the outer finally block, so it is removed on
                    // success and on every failure after it was named.
                    File.Delete(tmpfile);
                }
            }

            /// <summary>
            /// Reads a date field from a node, raising an ApplicationException whose message
            /// includes expl when the node is null, the value is null or the value is not a
            /// DateTime.
            /// </summary>
            static DateTime GetDateVal(IDataSourceNode node, string field, string expl)
            {
                if (node == null)
                    throw new ApplicationException("GetDateVal: Node is null. " + expl);

                object v = node.GetChildData(field);
                if (v == null)
                    throw new ApplicationException("GetDateVal: Value is null. " + expl + " for field: " + field + " in obj " + node.ToString());

                if (!(v is DateTime))
                    throw new ApplicationException("GetDateVal: Value is not a date. " + expl);
                return (DateTime)v;
            }

            /// <summary>
            /// Returns the records of olist whose date span touches the start to end range,
            /// optionally clamping the outer dates to that range and truncating end dates to
            /// midnight.
            /// </summary>
            public static XmlSequence FilterByDateRange(object application, IDataSource olist, string dateField, DateTime start, DateTime end, bool changeDates)
            {
                dateField = Radeo.Utilities.Utility.RemoveDoubleQuotes(dateField);

                // A single node is wrapped in a one-item sequence carrying the node's schema, so
                // the rest of the method only handles sequences.
                if (olist is IDataSourceNode)
                {
                    XmlSequence vv = new XmlSequence();
                    vv.Schema = ((IProvidesSchema)olist).Schema;
                    vv.SchemaElementName = ((IProvidesSchema)olist).SchemaElementName;
                    vv.Add(olist);
                    olist = vv;
                }

                IDataSourceSequence seq = olist as IDataSourceSequence;

                if (seq == null)
                    throw new ApplicationException("List parameter is null");

                //This is to handle questions about a range within a record, e.g. "CampigBooking[BookingDate>=Date1 and IDOnlyDateEnd<=Date2]"
                //We automatically filter by enddate (or start if none specified)
                //For each new start, we find the latest end
                //We gather all these related records and filter by this new range.
                //Finally we update the date on the dates to be DateRangeStart or End.
                //The concept is that we're filtering a list of booking by checking a specific date within the list (i.e. IDOnlyDateEnd)
                //And then relating that to the set date filters.

                string enddate = "__DateEnd";
                bool hasRange = false;
                // A dateField of "Start/Finish" names both the start and end fields and skips step
                // 1; without a slash the end of each record is derived into __DateEnd.
                if (dateField.Contains("/"))
                {
                    enddate = dateField.Split('/')[1];
                    dateField = dateField.Split('/')[0];
                    hasRange = true;
                }

                // seq2 is a separate sequence over the input's items, so the Reverse below
                // reorders seq2 rather than the caller's list.
                XmlSequence seq2 = new XmlSequence();
                seq2.Schema = ((IProvidesSchema)seq).Schema;
                seq2.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                seq2.AddRange(seq);

                //Step 1 - find latest end records
                bool filterEnd = false;	//EndDate
                XmlSequence newReq = new XmlSequence();	//Valid records
                IDataSourceNode last = null;
                // When a record has no later neighbour its derived end is the later of one second
                // past today's midnight and the requested end.
                DateTime rangeend = DateTime.Now.Date.AddSeconds(1);
                if (end > rangeend)
                {
                    rangeend = end;
                }

                if (!hasRange) { //All records
                    XmlSequence newSeq2 = new XmlSequence();
                    newSeq2.Schema = ((IProvidesSchema)seq).Schema;
                    newSeq2.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                    // Step 1 expects the list newest first: the first record ends at rangeend and
                    // each later record ends at the date of the record before it, so with dates
                    // Jan 20, Jan 12, Jan 5 the ends are rangeend, Jan 20 and Jan 12.
                    foreach (IDataSourceNode n in seq2){ //For latest end dates
                        DateTime d = (DateTime)n.GetChildData(dateField);
                        if (last == null)
                        { //must be the same as wanted end
                            n.InternalSet("__DateEnd", rangeend);
                            newSeq2.Add(n);
                        }
                        else
                        {
                            DateTime latest = GetDateVal(last, dateField, "lastEntry");
                            n.InternalSet("__DateEnd", latest);

                            // A record dated exactly on end is dropped when it has the same date
                            // as the previous record, leaving only one record on that date.
                            if (d == end)
                            { //must not be the same as last date, to prevent same date in ascending list
                                if (d != latest) {
                                    newSeq2.Add(n);
                                }
                            }
                            else {
                                newSeq2.Add(n);
                            }
                        }
                        last = n;
                    }
                    seq2 = newSeq2;
                }

                //The End date will be used to find the oldest record with the date greater than the search and starts at the LAST
                //This is so that we pick up people who have stayed past the end date into a period, despite this not being requested
                //Plus not wanting all future results, just the results for this period

                seq2.Reverse();

                // After Reverse the list runs oldest first, so step 2 moves forward in time:
                // selection starts at the first record in range and continues until a record
                // starts on or after end.
                bool filterStart = false; //Start Date
                bool pastMyBookingsAlready = false;
                last = null;

                //Step 2 - iterate through sequence finding those dates within ranges
                //This will be filtered in two ways - an object being selected will hit a flag until the END date is found (i.e. when the booking is valid)
                //pastMyBookingsAlready is used to deal with efficiency - it checks that we've seen all the latest ress that might be applicable and ignores the next result, which will not
                //result in any more filtered data than that seen already.
                foreach (IDataSourceNode n in seq2)
                {
                    DateTime d = GetDateVal(n, dateField, "input node date1");
                    DateTime de = GetDateVal(n, enddate, "input node date2");
                    // The unmodified start and end are kept in _OrigDate1 and _OrigDate2 before
                    // any clamping, so callers can still see the record's real span.
                    n.InternalSet("_OrigDate1", d);
                    n.InternalSet("_OrigDate2", de);

                    if (filterStart)
                    { //We have the start - time to look for the new start date
                        // Once a selected record starts on or after end, selection stops and
                        // pastMyBookingsAlready keeps it stopped for the rest of the list.
                        if (d >= end)
                        { //We have gone past - disable looking and stop selecting
                            filterStart = false;
                            pastMyBookingsAlready = true;
                        }
                        else
                        {
                            newReq.Add(n);
                            last = n;
                        }
                    }
                    else
                    {
                        if (!pastMyBookingsAlready)
                        {
                            if (d >= start)
                            {
                                filterStart = true;
                                newReq.Add(n);
                                last = n;
                            }
                            else if (de > start && d <= end)
                            { //It covers dates we want
                                // A record that starts before start but ends after it and starts
                                // no later than end overlaps the range; for start Jan 10 and end
                                // Jan 20, a record Jan 1 to Jan 12 is taken and, with changeDates,
                                // its start becomes Jan 10.
                                filterStart = true;
                                if (changeDates)
                                    n.InternalSet(dateField, start);
                                newReq.Add(n);
                                last = n;
                            }
                        }
                    }
                }

                //Here we assume the DB is of newest to oldest
                if (changeDates && last != null)
                {
                    // Continuing that example, later records Jan 12 to Jan 18 and Jan 18 to Jan 25
                    // are taken, Jan 25 onwards stops selection, and the last record's end is
                    // clamped from Jan 25 to Jan 20.
                    DateTime de = GetDateVal(last, enddate, "lastEntry, dateend");
                    if (de > end)
                    {
                        last.InternalSet(enddate, end);
                    }

                    // The first selected record is also clamped so no selected start lies before
                    // start.
                    if (newReq.Count > 0)
                    {
                        IDataSourceNode rec = (IDataSourceNode)newReq[0];
                        de = GetDateVal(rec, dateField, "rec dateField");
                        if (de > start)
                        {
                            rec.InternalSet(dateField, start);
                        }
                    }
                }

                //Date truncation - this ensures no timestamps are used even if supporting info is available
                newReq.Schema = ((IProvidesSchema)seq).Schema;
                newReq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                // End dates and _OrigDate2 are reduced to their date part, so a derived end of
                // midnight plus one second becomes plain midnight.
                foreach (IDataSourceNode n in newReq)
                {
                    if (n.GetChildData(enddate) != null)
                    {
                        DateTime d = (DateTime)n.GetChildData(enddate);
                        d = d.Date;
                        n.InternalSet(enddate, d);
                    }
                    if (n.GetChildData("_OrigDate2") != null)
                    {
                        DateTime d = (DateTime)n.GetChildData("_OrigDate2");
                        d = d.Date;
                        n.InternalSet("_OrigDate2", d);
                    }
                }

                return newReq;
            }

            //Used internally so we can stop a void cast inside the parameter list
            public static object Run(Object application, string id, IDataSourceNode input)
            {
                QueryExpressions appMe = (QueryExpressions)application;

                // GetVariable returns "" for a missing or null variable, so without a path
                // variable the plugin runs against the root path "/".
                string path = QueryExpressions.Functions.GetVariable(application, "path");
                ZenriNex.CPathExpression expr = ZenriNex.CPathExpression.Compile("/");
                if (path != null && path is string && (string)path != "")
                    expr = ZenriNex.CPathExpression.Compile(path.ToString());
                return QueryExpressions.Functions.RunPlugin(application, id, expr, input);
            }

            public static IDataSource RunTask(Object application, string id, CPathExpression path, IDataSourceNode input)
            {
                QueryExpressions appMe = (QueryExpressions)application;
                id = Radeo.Utilities.Utility.RemoveDoubleQuotes(id);

                // The transaction runs with the script's ignored warnings; a null path passes null
                // for both path arguments and true for the following flag.
                ActionReturn r = appMe.Host.RunDbfTransaction(id, input, (string[])appMe.Warnings.IgnoredWarnings.ToArray(typeof(string)),
                                    path == null ? null : path.ToString(), "", path == null ? null : path.ToString(), path == null, new Hashtable(), false);

                // Failures are rethrown in priority order: a script runtime error from the first
                // warning, then the ActionReturn itself when the first warning can be ignored,
                // then a runtime error held as the inner exception, else a general
                // ApplicationException naming the action.
                if (r != null && r.Successful == false)
                {
                    if (r.Warnings.Length > 0 && r.Warnings[0].AssociatedException is ExpressionRuntimeException)
                    {
                        throw r.Warnings[0].AssociatedException;
                    }
                    else if (r.Warnings.Length > 0 && r.Warnings[0].CanBeIgnored)
                    {
                        throw r;
                    }
                    else if (r.InnerException is ExpressionRuntimeException)
                    {
                        throw r.InnerException;
                    }
                    else
                    {
                        throw new ApplicationException("Error invoking action '" + id + "': " + r.Message, r);
                    }
                }

                return r.Data;
            }

            public static object RunPluginAsync(object application, string id, ZenriNex.CPathExpression path, IDataSourceNode input)
            {
                // Starts RunPlugin on a thread pool thread and returns the AsyncRes handle at
                // once, before the plugin has run.
                LoadStatement.LoadCommand.AsyncRes res = new LoadStatement.LoadCommand.AsyncRes();
                QueryExpressions appMe = (QueryExpressions)application;

                // The input record and path are cloned so the background run does not share
                // objects that the calling script may go on changing.
                input = Clone(application, input) as IDataSourceNode;
                path = path.Clone();

                // A separate expression engine with its own new ProgramState is set up, and its
                // Application is passed as the first argument to RunPlugin.
                ExpressionEngine ee = appMe.SetUpExpressionEngine(appMe.Host, input, path, false, new QueryExpressions.ProgramState(), new string[0]);

                object[] parms = new object[] { ee.Application, id, path.Clone(), input };

                object[] args = new object[] { null, res, "RunPlugin", null, parms };

                ThreadPool.QueueUserWorkItem(new WaitCallback(SafeInvokeHelper.GenDelegate), args);

                return res;
            }

            public static object RunPlugin(Object application, string id, ZenriNex.CPathExpression path, IDataSourceNode input)
            {
                QueryExpressions appMe = (QueryExpressions)application;

                id = Radeo.Utilities.Utility.RemoveDoubleQuotes(id);
                // An id starting with "/" is a database path to a record holding a Script field;
                // when that record or its script is not found, control falls through to running id
                // as a plugin script.
                if (id.StartsWith("/"))
                {
                    //Return a script from the database
                    string dbName = ((Workspace)appMe.Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession source = appMe.Host.Resolve(dbName) as IQuerySourceSession;
                    Schema sc = null;
                    string complexType = null;
                    source.GetQueryResultSchema(out sc, out complexType);
                    CPathExpression pat = CPathExpression.Compile(id);
                    // The path is given its keys before the query, and the query is allowed to use
                    // the cache, so repeated runs of the same stored script can reuse the loaded
                    // record.
                    pat.EnsurePathHasKeys(appMe.Host, source, false, true);

                    QueryRequestDetails req = new QueryRequestDetails();
                    req.UseCache = true;
                    IDataSourceNode rec = appMe.Host.RunSnapshotQuery(source.StartSession(), pat, req) as IDataSourceNode;
                    if (rec != null)
                    {
                        //Run the object
                        string script = (string)rec.GetChildData("Script");
                        if (script != null)
                        {
                            string errMsg = null;
                            ProgramState prog = new QueryExpressions.ProgramState();

                            //Set the Main Script - but ensure that the cache is the same for compiled scripts
                            object s = QueryExpressions.MainScriptCache;
                            // MainScriptCache is passed by reference and its compiled code cache
                            // and lock are then copied back, so scripts run this way share one
                            // cache of compiled code with the main script.
                            QueryExpressions resu = appMe.ExecuteScript(appMe.Host, script, input,
                                path == null ? null : path.ToString(), (string[])appMe.Warnings.IgnoredWarnings.ToArray(typeof(string)), ref errMsg, ref prog, new object[] { }, null, ref s);
                            QueryExpressions.MainScriptCache.pCodeCache = (s as QueryExpressions.ScriptCache).pCodeCache;
                            QueryExpressions.MainScriptCache.pCodeCacheLock = (s as QueryExpressions.ScriptCache).pCodeCacheLock;
                            return resu.ReturnValue;
                        }
                    }
                }

                //Otherwise run a plugin of sorts
                return RunStatement.Command.RunPluginScript(appMe, appMe.Host as Workspace, id, path, input);
            }

            public static string GetVariable(Object application, string name)
            {
                // Returns a program variable as text, or "" when the variable is missing or null,
                // so callers cannot tell an empty value from a missing one.
                name = Radeo.Utilities.Utility.RemoveDoubleQuotes(name);
                QueryExpressions appMe = (QueryExpressions)application;
                if (appMe.CurrentProgramState.Vars.ContainsKey(name) && appMe.CurrentProgramState.Vars[name] != null)
                    return appMe.CurrentProgramState.Vars[name].ToString();
                return "";
            }

            public static void async_WaitAll(Object application)
            {
                // Each async_ function uses a fresh AsyncProcessing instance to block until the
                // pending asynchronous work it names has finished.
                AsyncProcessing async = new AsyncProcessing();
                async.WaitAll(application);
            }

            public static IDataSourceSequence async_WaitBatch(Object application, double batchNum, IDataSourceSequence list)
            {
                AsyncProcessing async = new AsyncProcessing();
                // The same list object is returned after waiting, so the call can be used inline
                // where the list is needed.
                async.WaitBatch(application, batchNum, list);
                return list;
            }

            public static IDataSourceSequence async_WaitBatchSubRecs(Object application, double batchNum, IDataSourceSequence list, string fieldNames)
            {
                fieldNames = Radeo.Utilities.Utility.RemoveDoubleQuotes(fieldNames);
                AsyncProcessing async = new AsyncProcessing();
                // Field names are split on commas without trimming, so the list must not contain
                // spaces around the commas.
                async.WaitBatchSubRec(application, batchNum, list, fieldNames.Split(','));
                return list;
            }
            
            public static void async_Wait(Object application, string varName) //For out variables - ensures they are ready by the time the control gets to the arg
            {
                varName = Radeo.Utilities.Utility.RemoveDoubleQuotes(varName);
                AsyncProcessing async = new AsyncProcessing();
                async.Wait(application, varName);
            }

            ///SYS

            public static void sys_RemoveSampleData(Object application)
            {
                // Deletes sample data: for each top-level collection whose element type has a
                // _Public field, every record with _Public=True is removed one by one by ID.
                QueryExpressions appMe = (QueryExpressions)application;
                //Change data
                string dbName = ((Workspace)appMe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession source = appMe.Host.Resolve(dbName) as IQuerySourceSession;
                Schema schema = null;
                string schemaComplexType = null;
                source.GetQueryResultSchema(out schema, out schemaComplexType);

                //Identify all objects which have a public flag
                Schema.ComplexType p = schema.FindElement(schemaComplexType);
                foreach (Schema.ElementField f in p.Fields.Values)
                {
                    Schema.ComplexType ct = p.OwnerSchema.FindElement(f.ComplexType);
                    if (ct != null)
                    {
                        if (ct.FindField("_Public") != null)
                        {
                            // Only the ID field is requested, since it is all that is needed to
                            // build each delete path.
                            IDataSourceSequence seq = appMe.Host.RunSnapshotQuerySequence(source.StartSession(),
                                CPathExpression.Compile("/" + f.Name + "[_Public=True]"), new FieldReference[] { new FieldReference("ID") });

                            if (seq != null)
                            {
                                //Identify all objects with a public flag
                                foreach (IDataSourceNode r in seq)
                                {
                                    source.StartSession().DeleteAction.ExecuteDelete(ct.Name,
                                        CPathExpression.Compile("/" + f.Name + "[ID=\"" + r.GetChildData("ID").ToString() + "\"]").ToString(), new string[0], false, null);
                                }
                            }
                        }
                    }
                }
            }

            public static void sys_ResetSampleData(Object application)
            {
                // Removing the public sample records first keeps the reinstated default.xml data
                // from clashing with records already present.
                QueryExpressions.Functions.sys_RemoveSampleData(application);
                QueryExpressions appMe = (QueryExpressions)application;

                string file = Path.Combine(appMe.Host.GetAppPath(), "default.xml");
                Workspace w = appMe.Host as Workspace;
                w.ReInstateDatabase(File.ReadAllText(file), true);
            }
            
            private static void UploadFile (string url, string fieldName, string filename)
			{

				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			
				NameValueCollection nvc = new NameValueCollection();
			
				// Sends the file as a multipart upload under fieldName with content type text/xml
				// and no other form values.
				HttpPost.UploadHelper.Upload(req, new HttpPost.UploadFile[] { new HttpPost.UploadFile(filename, fieldName, "text/xml") }, nvc);
			}
			
			public static void dbf_PointersRecalc(object application, string typeName, string field)
			{
			}
        }
    }
}
