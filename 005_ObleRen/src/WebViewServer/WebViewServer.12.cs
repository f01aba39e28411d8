/*
 * Builds the web server's feed and subscription replies: calendars as iCalendar text or an XML
 * event list, RSS 2.0 feeds, adding, removing and polling subscriptions, a list of searchable
 * types, and a simple template page. Most methods follow the same path. They turn request
 * parameters into a compiled CPathExpression, either from a Path parameter directly or from a View
 * plus Focus through CreateXPathFromWebPath. They then resolve the default database session from
 * the host, run a snapshot query and append the results as text to a StringBuilder. GetServerHost
 * stores the configured host name in ServerHostName after its first successful lookup, so later
 * calls skip the query.
 */
using AppSharp;
using AppSharp.XAML;
using Radeo.Utilities;
using static ZenriNex.Schema;
using ObleRen;
using ObleRen.BizScript;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Web;
using System.Net.Sockets;
using System.Collections;
using System.Xml;
using ZenriNex;
using XmlDbAdapter;
using System.DirectoryServices.AccountManagement;
using calrora;
using ControlLib;
using AppSharp.TextProcessing;

namespace WebViewServer
{
    public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
    {
        /// <summary>
        /// Returns the calendar body as a string and sets dataType through the ref parameter. When
        /// icalXml is false the result is iCalendar text, and a Content-Disposition entry is added
        /// to additionalHeaders, so that table must not be null on that branch. When icalXml is
        /// true the result is an XML list of events and no header is added.
        /// </summary>
        string QueryAsICal(WebPageInstance ins, DbfRequestParams parameters, ref string dataType, bool icalXml, Hashtable additionalHeaders)
        {
            dataType = "text/calendar*";
                    
            string from = null;
            string to = null;
            
            // The "from" and "to" fields are optional. Without them the window runs from 30 days
            // before now to 90 days after now, 120 days in all. The defaults are written with the
            // current culture's DateTime.ToString and read back later with DateTime.Parse.
            if (parameters.GetField("from") != null)
                from = parameters.GetField("from");
            else
                from = System.DateTime.Now.AddDays(-30).ToString();
            if (parameters.GetField("to") != null)
                to = parameters.GetField("to");
            else
                to = System.DateTime.Now.AddDays(90).ToString();
            
            string xpath = null;

            // With no Path parameter, both View and Focus must be present. Calling ToString on a
            // missing one throws before any query runs.
            if (parameters[DbfRequestParams.Field.Path] == null)
            {
                Schema.ComplexType cTypeQuery;
                xpath = CreateXPathFromWebPath(ins, parameters[DbfRequestParams.Field.View].ToString(),
                    WebPath.ParseAbsPath(parameters[DbfRequestParams.Field.Focus].ToString()), out cTypeQuery);
            }
            else
            {
                xpath = parameters[DbfRequestParams.Field.Path].ToString();
            }

            CPathExpression xpathCompiled = CPathExpression.Compile(xpath);
            
            // The type is resolved against the schema of the first view's connection, so ins.Views
            // must hold at least one entry.
            Schema.ComplexType cTypeFirst = xpathCompiled.GetCType( ins.Views[0].View.Connection.CType.OwnerSchema ); //This is a top-level item going to be returned in the root dataset
            // A date-range predicate is appended unless the path already carries the _fieldfrom_
            // placeholder. For example, a path "Events" whose start field is Start and end field
            // is End becomes "Events[Start >= _from, End <= _to]".
            if (!xpath.Contains("_fieldfrom_")) //ie not already added
                xpath = xpath + "[" + cTypeFirst.CalendarData.DateStartField + " >= _from, " + cTypeFirst.CalendarData.DateEndField + " <= _to]";

            // Both values are non-null by this point because defaults were assigned above. Every
            // occurrence of the text _from and _to in the path is replaced with a quoted date, not
            // only the placeholders just appended. The _fieldfrom_ and _fieldto_ placeholders are
            // left alone because no underscore comes directly before their "from" and "to".
            if (from != null && to != null)
            {
                DateTime start_ = DateTime.Parse(from);
                DateTime end_ = DateTime.Parse(to);
                xpath = xpath.Replace("_from", "\"" + start_.ToString() + "\"");
                xpath = xpath.Replace("_to", "\"" + end_.ToString() + "\"");    
            }            
            
            xpathCompiled = CPathExpression.Compile(xpath);
            
            QueryExpressions qe = new QueryExpressions();
            qe.Host = host;

            if (cTypeFirst.CalendarData == null)
                throw new ApplicationException("This type is not configured as being calendar data");
            
            //Specific to a nonbiz script version of icals
            if (cTypeFirst.CalendarData == null)
                throw new ApplicationException("The specified type is not configured to support calendar data");
               
            // A caller-supplied path can name the date fields through these placeholders, and they
            // resolve here to the type's configured start and end field names.
            xpath = xpath.Replace("_fieldfrom_", cTypeFirst.CalendarData.DateStartField);
            xpath = xpath.Replace("_fieldto_", cTypeFirst.CalendarData.DateEndField);
            
            if (!String.IsNullOrEmpty(cTypeFirst.CalendarData.CalendarFilter))
            {                
                // The type's CalendarFilter is merged into the last predicate bracket when the
                // path already ends with one. For example, Events[Start >= "a"] with filter
                // Public=true becomes Events[Start >= "a",Public=true]. Otherwise the filter is
                // added as a new bracket.
                if (xpath.EndsWith("]"))
                    xpath = xpath.Substring(0, xpath.Length - 1) + "," + cTypeFirst.CalendarData.CalendarFilter + "]"; 
                else
                    xpath = xpath + "[" + cTypeFirst.CalendarData.CalendarFilter + "]";
            }
            
            // This final compiled form is the one used both for the query and for building the
            // per-item links below.
            xpathCompiled = CPathExpression.Compile(xpath);
            
            //have host run path query to get all nodes
            IQuerySourceSession ses = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
            // MaximumEvents caps how many rows the query returns.
            details.RowsToReturn = cTypeFirst.CalendarData.MaximumEvents;
            
            //have host fill the expression with the right stuff
            List<FieldReference> fr = new List<FieldReference>();
            // The query fetches the end date, the start date, ID, the details field when one is
            // configured, and the title field. ID is needed for each event's UID and link.
            FieldReference simpleFr = new FieldReference(cTypeFirst.CalendarData.DateEndField);
            fr.Add(simpleFr);
            simpleFr = new FieldReference(cTypeFirst.CalendarData.DateStartField);
            fr.Add(simpleFr);
            simpleFr = new FieldReference("ID");
            fr.Add(simpleFr);
            if (!String.IsNullOrEmpty(cTypeFirst.CalendarData.DetailsField))
            {
                simpleFr = new FieldReference(cTypeFirst.CalendarData.DetailsField);
                fr.Add(simpleFr);
            }
            
            //The title must be non-empty - so, if it can't be remoed, then set the title to the summary
            if (String.IsNullOrEmpty(cTypeFirst.CalendarData.TitleField))
                cTypeFirst.CalendarData.TitleField = cTypeFirst.DisplayExpression;
            
            // TitleField always has a value by this point, either its configured value or the
            // type's DisplayExpression.
            simpleFr = new FieldReference(cTypeFirst.CalendarData.TitleField);
            fr.Add(simpleFr);
                        
            details.Fields = fr.ToArray();
            // Each call starts a new session on the resolved query source for this single
            // snapshot.
            IDataSource idsSource = host.RunSnapshotQuery(ses.StartSession(), xpathCompiled, details);
            
            IDataSourceSequence ids = idsSource as IDataSourceSequence;
            // A single-node result is wrapped in a one-item XmlSequence that carries the node's
            // schema and element name. This lets both output branches enumerate the result in the
            // same way.
            if (idsSource is IDataSourceNode)
            {
                XmlSequence container = new XmlSequence();
                container.Schema = (idsSource as IProvidesSchema).Schema;
                container.SchemaElementName = (idsSource as IProvidesSchema).SchemaElementName;
                container.Add(idsSource as IDataSourceNode);
                ids = container;
            }

            //Create an xpath to the actual element
            CPathExpression xpathCompiled2 = xpathCompiled.Clone();
            // Clearing the predicates on the last step leaves a plain path to the type. For
            // example, Events[Start >= "a",End <= "b"] becomes Events, and each event link is then
            // built as Events[ID="42"].
            xpathCompiled2.GetLastPathItem().ClearPredicates();
            string xpathToType = xpathCompiled2.ToString();

            // false selects iCalendar text output; true selects the XML event list.
            if (icalXml == false)
                {

                // This header tells the client to save the response as a file named output.ics
                // rather than display it.
                additionalHeaders.Add("Content-Disposition", "attachment; filename=\"output.ics\"");
                //MS Outlook refuses to download calendars from an SSL connection to a non-public server.

                StringBuilder sb = new StringBuilder();
                // Every line ends with CRLF, as iCalendar requires. The type's title is used for
                // the product id, the calendar name and the calendar description.
                sb.Append("BEGIN:VCALENDAR\r\n");
                sb.Append("PRODID:-//" + cTypeFirst.GetTitle() + "//NONSGML//EN\r\n");
                sb.Append("VERSION:2.0\r\n");
                sb.Append("X-WR-CALNAME:" + cTypeFirst.GetTitle() + "\r\n");
                sb.Append("X-WR-CALDESC:" + cTypeFirst.GetTitle() + "\r\n");
                // Every item in the sequence is treated as an IDataSourceNode.
                foreach (IDataSourceNode ce in ids)
                {
                    //when I create a new item, it displays a new one that has NULL dates in it for some reason (or the query does above)
                    if (ce.GetChildData(cTypeFirst.CalendarData.DateStartField) == null)
                        continue;
                    // Events are written only when both the start and the end date are present.
                    if (ce.GetChildData(cTypeFirst.CalendarData.DateEndField) == null)
                        continue;
                
                    //intentionally dont expose the guid as a computed or regular element here, because they need urls that can be linked and clicked from webpages
                    string fullpath = xpathToType + "[ID=\"" + ce.GetChildData("ID").ToString() + "\"]";
                    // The link is built with qe, whose Host was set to this control's host above.
                    string url = QueryExpressions.Functions.ViewLinkWithHost(qe, CPathExpression.Compile( fullpath ));

                    sb.Append("\r\n");
                    sb.Append("BEGIN:VEVENT\r\n");
                    // The UID is "A-" followed by the record ID. DTSTAMP repeats the start date.
                    // All dates use the sortable "s" format, yyyy-MM-ddTHH:mm:ss, with no
                    // time-zone suffix.
                    sb.Append("UID:A-" + ce.GetChildData("ID").ToString() + "\r\n");
                    sb.Append("URL;VALUE=" + url + "\r\n");
                    sb.Append("DTSTAMP:" + ((DateTime)ce.GetChildData(cTypeFirst.CalendarData.DateStartField)).ToString("s") + "\r\n");
                    sb.Append("DTSTART:" + ((DateTime)ce.GetChildData(cTypeFirst.CalendarData.DateStartField)).ToString("s") + "\r\n");
                    sb.Append("DTEND:" + ((DateTime)ce.GetChildData(cTypeFirst.CalendarData.DateEndField)).ToString("s") + "\r\n");
                    // The description is the details value, or empty when there is none, followed
                    // by " - " and the item link.
                    sb.Append("DESCRIPTION:" + (ce.GetChildData(cTypeFirst.CalendarData.DetailsField) == null ? "" : ce.GetChildData(cTypeFirst.CalendarData.DetailsField).ToString())  + " - " + url + "\r\n");
                    // The summary comes from XmlInfoSet.GetTitle on the node rather than directly
                    // from TitleField.
                    sb.Append("SUMMARY:" + XmlInfoSet.GetTitle(ce) + "\r\n"); 
                    sb.Append("END:VEVENT\r\n");
                }
                sb.Append("\r\n");
                sb.Append("END:VCALENDAR\r\n");

                return sb.ToString();
            }
            else
            {
                //Put the outputs into this format:
                //<calendar_events>
                //  <event id="1">
                //     <start_date>2009-12-28</start>
                //     <end_date>2009-12-28</end>
                //     <text>This is it!</text>
                //  </event>
                //</calendar_events>

                StringBuilder sb = new StringBuilder();
                // The root element written is <data>, and each child is an <event> with
                // start_date, end_date and text elements.
                sb.Append("<data>\r\n");
                // The event id attribute is a running number starting at 1 in output order, not
                // the record ID.
                int counter = 1;
                foreach (IDataSourceNode ce in ids)
                {
                    //when I create a new item, it displays a new one that has NULL dates in it for some reason (or the query does above)
                    if (ce.GetChildData(cTypeFirst.CalendarData.DateStartField) == null)
                        continue;
                    if (ce.GetChildData(cTypeFirst.CalendarData.DateEndField) == null)
                        continue;
                
                    //intentionally dont expose the guid as a computed or regular element here, because they need urls that can be linked and clicked from webpages
                    string url = CreateURLForXPath(xpathToType + "[ID=\"" + ce.GetChildData("ID").ToString() + "\"]", true);
                    
                    //Dont push up start ids for now

                    sb.Append("\t<event id=\"" + counter + "\">\r\n");
                    // This uses the same "s" format with the T replaced by a space, giving
                    // yyyy-MM-dd HH:mm:ss.
                    sb.Append("\t\t<start_date>" + ((DateTime)ce.GetChildData(cTypeFirst.CalendarData.DateStartField)).ToString("s").Replace("T", " ") + "</start_date>\r\n");
                    sb.Append("\t\t<end_date>" + ((DateTime)ce.GetChildData(cTypeFirst.CalendarData.DateEndField)).ToString("s").Replace("T", " ") + "</end_date>\r\n");
                    // The title is escaped through XmlSafe. A missing title produces an empty
                    // <text> element.
                    sb.Append("\t\t<text>" + (ce.GetChildData(cTypeFirst.CalendarData.TitleField) == null ? "" : HtmlReportsEngine.XmlSafe(ce.GetChildData(cTypeFirst.CalendarData.TitleField).ToString())) + "</text>\r\n");
                    sb.Append("\t</event>\r\n");

                    counter++;
                }
                sb.Append("</data>\r\n");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds an RSS 2.0 document for the Path parameter. Path is required here, and a missing
        /// one throws on ToString.
        /// </summary>
        string QueryAsRSS(WebPageInstance ins, DbfRequestParams parameters)
        {
            string xpath = parameters[DbfRequestParams.Field.Path].ToString();
            CPathExpression xpathCompiled = CPathExpression.Compile(xpath);
            Schema.ComplexType cType = xpathCompiled.GetCType(ins.Views[0].View.Connection.CType.OwnerSchema); //This is a top-level item going to be returned in the root dataset
            //have host run path query to get all nodes
            IQuerySourceSession ses = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
            //255443344 - ran into a performance snafu when all 10,000 emails were brought back - made lazy eval for xml views to get around this                
            details.StartingAtRow = 0;
            // Only the first page is fetched. Its size is the type's TypicalPageSize, or PageSize
            // when that is 0.
            details.RowsToReturn = cType.TypicalPageSize == 0 ? PageSize : cType.TypicalPageSize;
            IDataSource idsSource = host.RunSnapshotQuery(ses.StartSession(), xpathCompiled, details);
            
            // When the query returns a sequence, each item links to its own record by ID. When it
            // returns a single node, the link is the whole query path.
            bool redownload = idsSource is IDataSourceSequence;

            IDataSourceSequence ids = null;
            if (idsSource is IDataSourceNode)
            {
                ids = new XmlSequence(false);
                ids.Add(idsSource as IDataSourceNode);
                ((IProvidesSchema)ids).Schema = (idsSource as IProvidesSchema).Schema;
                ((IProvidesSchema)ids).SchemaElementName = (idsSource as IProvidesSchema).SchemaElementName;
            }
            else 
                ids = idsSource as IDataSourceSequence;

            
            string serverHost = GetServerHost();

            //Create RSS

            string link = "http://" + serverHost + "/rss.aspx?path=" + TextMerger.URISafe(xpathCompiled.ToString());
            StringBuilder sb = new StringBuilder();
            // The channel header uses the type's title for both title and description, with fixed
            // values for language and for ttl (60 minutes).
            sb.Append("<rss version=\"2.0\">\r\n<channel>" +
                       "<title>" + ObleRen.HtmlReportsEngine.XmlSafe(cType.GetTitle()) + "</title>" +
                       "<link>" + link + "</link> " +
                       "<description>" + ObleRen.HtmlReportsEngine.XmlSafe(cType.GetTitle()) + "</description> " +
                       "<copyright></copyright> " +
                       "<language>en-us</language>" + 
                       "<ttl>60</ttl>");


            //Need to know the display path, due date, and send date elements
            string titleElt = null;
            string pubDateElt = null;
            string authorElt = null;
            //This looks on the primary item type.  It is unclear if querying across types (ie one RSS feed with same properties in different types at the same level?)
            foreach (Schema.ElementField ef in cType)
            {
                // Fields are matched by special-field kind and by default-value expression. The
                // title comes from the Title special field. The publication date comes from a
                // "=DateTime.Now", "=Date" or "=Today()" default, and the author from
                // "=Environment.UserName", "=Account" or "=UserName". A later matching field
                // overwrites an earlier one.
                if (ef.SpecialField == ElementField.SpecialFieldOptions.Title)
                    titleElt = ef.Name;
                if (ef.DefaultValue == "=DateTime.Now")
                    pubDateElt = ef.Name;
                if (ef.DefaultValue == "=Environment.UserName")
                    authorElt = ef.Name;
                if (ef.DefaultValue == "=Account")
                    authorElt = ef.Name;
                if (ef.DefaultValue == "=Date" || ef.DefaultValue == "=Today()")
                    pubDateElt = ef.Name;
                if (ef.DefaultValue == "=UserName")
                    authorElt = ef.Name;
            }
            // All three elements must be found on the type, otherwise the request fails before any
            // items are written.
            if (pubDateElt == null || authorElt == null || titleElt == null)
                throw new System.ApplicationException("Invalid path. That web page is not configured for RSS use.");
            
            foreach (IDataSourceNode ce in ids)
            {
                //need to pass down a new set
                string url = CreateURLForXPath(redownload ? xpathCompiled.ToString() + "[ID=\"" + ce.GetChildData("ID").ToString() + "\"]" : 
                    xpathCompiled.ToString(), true);
                
                // The value of the title element becomes the item description, while the item
                // title comes from XmlInfoSet.GetTitle. Items with a null title element are
                // skipped.
                string descVal = (string)ce.GetChildData(titleElt);
                if (descVal == null)
                    continue;
                sb.Append("<item>");
                sb.Append("<title>" + HtmlReportsEngine.XmlSafe(XmlInfoSet.GetTitle(ce)) + "</title>");
                sb.Append("<description>" + HtmlReportsEngine.XmlSafe(descVal) + "</description>"); //Need a better way to get the details
                sb.Append("<guid>" + HtmlReportsEngine.XmlSafe(ce.GetChildData("ID").ToString()) + "</guid>");
                // A missing author is written as "(n/a)".
                string authorVal = (string)ce.GetChildData(authorElt);
                if (authorVal == null)
                    authorVal = "(n/a)";
                sb.Append("<author>" + HtmlReportsEngine.XmlSafe(authorVal.ToString()) + "</author>"); //Need a better way to get the author name
                sb.Append("<link>" + HtmlReportsEngine.XmlSafe( url ) + "</link>");
                //If this element is null, use some sentinal to show it is OLD so that it isn't redownloaded
                DateTime pubDateVal = (ce.GetChildData(pubDateElt) == null ? Radeo.Utilities.Utility.NullDate : (DateTime)ce.GetChildData(pubDateElt));
                
                // The date uses the "s" format. A missing value falls back to Utility.NullDate.
                sb.Append("<pubDate>" + pubDateVal.ToString("s") + "</pubDate>");
                sb.Append("</item>");
            }

            sb.Append("</channel></rss>");
            return sb.ToString();
        }

        /// <summary>
        /// Shorthand that returns "localhost" instead of throwing when settings are missing, and
        /// strips any protocol.
        /// </summary>
        string GetServerHost()
        {
            return GetServerHost(false, false);
        }
        string GetServerHost(bool checkError, bool includeProtocol)
        {
            // Once cached, the stored name is returned whatever flags are passed. The first
            // successful call therefore decides whether the cached form includes a protocol.
            if (ServerHostName != null)
                return ServerHostName;
                 
            IQuerySourceSession ses = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
            // ServerNamePath from the project configuration is split in two. Its last step is the
            // element to read, and the rest is the query for the settings node. For example,
            // Settings/ServerName queries Settings and reads ServerName. The host must be an
            // ObleRen.Workspace for this cast.
            CPathExpression  cpe = CPathExpression.Compile( ((ObleRen.Workspace)host).ProjConfig.ServerNamePath );
            string elementName = cpe.GetLastPathItem().Name;
            cpe.RemoveLastPathItem();                
            IDataSourceNode ids = host.RunSnapshotQuery(ses.StartSession(), cpe, details) as IDataSourceNode;
            
            // When the settings node is not found, the result is "localhost" or an exception,
            // depending on checkError. Neither outcome is cached.
            if (ids == null)
            {
                if (! checkError)
                    return "localhost";
                else
                    throw new System.ApplicationException("The server is not properly configured. The Settings do not exist");
            }

            string hostName = (string)ids.GetChildData(elementName);
            if (!includeProtocol)
            {
                if (hostName.StartsWith("http://"))
                    hostName = hostName.Substring("http://".Length);
                if (hostName.StartsWith("https://"))
                    hostName = hostName.Substring("https://".Length);
            }
            else
            {
                if (!hostName.StartsWith("http"))
                    hostName = "http://" + hostName;
            }

            ServerHostName = hostName;

            return hostName;
        }
		
        /// <summary>
        /// Returns pending updates for the subscriber named by Id. Id is required, and so is at
        /// least one of Path or Focus. When Focus is set it takes precedence over Path. An Xml
        /// field forces XML output whatever format was passed.
        /// </summary>
        string GetSubscriptionUpdates(WebPageInstance ins, DbfRequestParams parameters, WebPageInstance.Subscription.Format format, bool wait)
        {            
            if (parameters[DbfRequestParams.Field.Id] == null)
                throw new ApplicationException("The id parameter is required");            

            if ((parameters[DbfRequestParams.Field.Path] == null) && (parameters[DbfRequestParams.Field.Focus] == null))
                throw new ApplicationException("The path parameter is required");
            
            IQuerySourceSession ses = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            CPathExpression xpathCompiled = null;
            
            WebPath path = null;
            string origPath = null;
            
                      
            if (parameters.IsSet(DbfRequestParams.Field.Focus))
            {             
                GetViewAndPath(ins, parameters, ref xpathCompiled, ref path, ref origPath);
            }
            else if (parameters.IsSet(DbfRequestParams.Field.Path))
            {
                origPath = parameters[DbfRequestParams.Field.Path].ToString();
                xpathCompiled = CPathExpression.Compile(origPath);
            }

            if (parameters.GetField(DbfRequestParams.Field.Xml) != null)
                format = WebPageInstance.Subscription.Format.XML;    //overrule them
            
            // With wait set, the call first blocks in WaitForUpdate with a limit of 30 before
            // reading the updates.
            if (wait)
                ins.WaitForUpdate(this, parameters[DbfRequestParams.Field.Id].ToString(), origPath, 30);
            
            return ins.GetSubscriptionUpdates(this, parameters[DbfRequestParams.Field.Id].ToString(), ses, origPath, xpathCompiled, format);
        }

        /// <summary>
        /// Resolves the view config named by the View parameter, parses Focus as an absolute web
        /// path and builds the query path. It returns the path string in origPath and its compiled
        /// form in xpathCompiled. The leaf type is discarded.
        /// </summary>
        void GetViewAndPath(WebPageInstance ins,  DbfRequestParams parameters, ref CPathExpression xpathCompiled, 
            ref WebPath path, ref string origPath)
        {
            WebPageInstance.ViewConfig vc = GetView(ins, parameters[DbfRequestParams.Field.View].ToString());            
            path = WebPath.ParseAbsPath(parameters[DbfRequestParams.Field.Focus].ToString());
            
            Schema.ComplexType cTypeAtLeaf = null;
            string xpath = CreateXPathFromWebPath(ins, vc.Name, 
                path, out cTypeAtLeaf);
            origPath = xpath;
            xpathCompiled = CPathExpression.Compile(xpath);

                     
        }

        /// <summary>
        /// Adds a subscription when addDel is true and removes it when false. The target path comes
        /// from View plus Focus, or else from Path. Every failure, including a missing Id, is
        /// rethrown as an ApplicationException that keeps the original as its inner exception.
        /// </summary>
        string ChangeSubscription(WebPageInstance ins, DbfRequestParams parameters, AsyncWebResponse response, bool addDel)
        {
            bool success = true;
            try
            {
                CPathExpression xpathCompiled = null;
                WebPath path = null;
                string origPath = null;
            
                IQuerySourceSession ses = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
                
                if (parameters.IsSet(DbfRequestParams.Field.Focus))
                {
                    WebPageInstance.ViewConfig vc = GetView(ins, parameters[DbfRequestParams.Field.View].ToString());   
                    path = WebPath.ParseAbsPath(parameters[DbfRequestParams.Field.Focus].ToString());                        
                    Schema.ComplexType cTypeAtLeaf = null;
                    string xpath = CreateXPathFromWebPath(ins, vc.Name, path, out cTypeAtLeaf);
                    origPath = xpath;
                    xpathCompiled = CPathExpression.Compile(xpath);  
                }
                else if (parameters.IsSet(DbfRequestParams.Field.Path))
                {
                    origPath = parameters[DbfRequestParams.Field.Path].ToString();
                    xpathCompiled = CPathExpression.Compile(origPath);
                    // A Path with no last step names the root, which cannot be subscribed to.
                    if (xpathCompiled.GetLastPathItem() == null) 
                        throw new ApplicationException("Cannot subscribe to root");
                    // The third argument is true when the last step has no predicate, which
                    // subscribes to the whole set rather than to a single item.
                    xpathCompiled.EnsurePathHasKeys(host, ses, ! xpathCompiled.GetLastPathItem().HasPredicate(), true); //sub to entire set or individual item
                }

                if (addDel)
                {
                    if (parameters[DbfRequestParams.Field.Id] == null)
                        throw new ApplicationException("Must provide an ID (any unique session ID)");
                    
                    
                    ins.AddSubscription(parameters[DbfRequestParams.Field.Id].ToString(), host, null, ses, origPath, xpathCompiled);
                    
                    // With image=true the call returns a snapshot of the subscribed data right
                    // away. It is JSON when format=json and otherwise the data source's ToString.
                    // It is an empty string when the query returns nothing.
                    if (parameters.GetField("image") == "true")
                    {
                        IDataSource ids = host.RunSnapshotQuery(ses.StartSession(), xpathCompiled, (FieldReference[])null);
                        if (ids == null)
                            return "";
                        if (parameters.GetField("format") != null && parameters.GetField("format").ToString() == "json")
                        {
                            XmlSequence xs = new XmlSequence();
                            xs.Add(ids);
                            return XmlSequence.ToJSON(xs, new Dictionary<string, string>());
                        }
                        return ids.ToString();
                           
                    }

                }
                else
                    ins.DelSubscription(parameters[DbfRequestParams.Field.Id].ToString(), host, null, ses, origPath, xpathCompiled);
                // An empty string means the add or remove succeeded and no snapshot was requested.
                return "";

            }
            catch (Exception e)
            {
                throw new ApplicationException("Error adding subscription: " + e.Message, e);
            }
        }
        
        //added for generating searches
        void GetSearchStructures(WebPageInstance ins, DbfRequestParams parameters, XmlInfoSet input)
        {
            // Lists every complex type in the first view's schema that has at least one Lob field.
            // Each listed type gets an entry with its Name and Title.
            XmlSequence directTypes = new XmlSequence();


          
            //for each element, will generate where it is used in the schema            
            foreach (Schema.ComplexType m in ins.Views[0].View.Connection.CType.OwnerSchema.ElementDefinitions.Values)
            {
                bool haveSearch = false;
                //for each reference in each element, will gen a new compound xpath that links to that obj
                foreach (Schema.ElementField ef in m.Fields.Values)
                {
                    if (ef.SpecialField == ElementField.SpecialFieldOptions.Lob)
                    {
                        haveSearch = true;
                        break;
                    }
                    if (haveSearch) //breakout of last loop                
                        break;
                }

                if (haveSearch)
                {
                    XmlInfoSet xis1 = new XmlInfoSet();
                    xis1["Name"] = m.Name;
                    xis1["Title"] = m.GetTitle();
                    directTypes.Add(xis1);
                    haveSearch = false;
                }
            }

            
            CPathExpression xpathCompiled = null;

            WebPath path = null;
            string origPath = null;

            //possibly convert input to graphical context
            if (parameters.IsSet(DbfRequestParams.Field.Focus))
            {
                GetViewAndPath(ins, parameters, ref xpathCompiled, ref path, ref origPath);
                string sanitized = WorkflowHelper.DescribePath(host, xpathCompiled);
                input["Context"] = sanitized;
            }

            // View and Focus are copied into the input even when they are null.
            input["View"] = parameters[DbfRequestParams.Field.View];
            input["Focus"] = parameters[DbfRequestParams.Field.Focus];
            input["DirectTypes"] = directTypes;
        }                


        /// <summary>
        /// Expands the template pageName + ".htm" with the request parameters as variables. The
        /// result becomes output's leadingText, and the final page goes into strArr through
        /// GenerateOutput.
        /// </summary>
        void SimpleExpandHtml(Hashtable origParams, string originalURI, ref string strArr, DbfRequestParams parameters, XmlInfoSet input, XmlInfoSet output, string pageName, OutputFormat format)
        {
            XmlInfoSet vars = new XmlInfoSet();

            XmlSequence vars_seq = new XmlSequence();
            XmlInfoSet inset3 = new XmlInfoSet();
            input.InferSchema("Tags");
            input.SchemaElementName = "Tags";
            
            //replace the standard input with params
            foreach (DictionaryEntry value in origParams)
            {
                // String values beginning with "http" or "<" are kept raw so links and markup
                // survive. Other strings are URI-escaped through TextMerger.URISafe, and
                // non-string values are stored unchanged.
                if (value.Value is string)
                    input[value.Key.ToString()] = value.Value.ToString().StartsWith("http") ||
                        value.Value.ToString().StartsWith("<")
                        ? value.Value.ToString() : TextMerger.URISafe((string)value.Value);
                else
                    input[value.Key.ToString()] = value.Value;
            }

            vars_seq.Add(input);
            
            vars_seq.SchemaElementName = inset3.SchemaElementName;
            vars_seq.Schema = inset3.Schema;
            
            //hack to get the proper links in, if the human is used
            output.Add("leadingText", ExpandFile( pageName + ".htm" , vars_seq));
            // "ISMOBILE" holds a query-string fragment, "&m=1" or empty, that the template can
            // append to links.
            output.Add("Mobile", parameters.IsMobile);
            output["ISMOBILE"] = parameters.IsMobile ? "&m=1":"" ;

            // Focus and view are sanitized for JavaScript in the lookup table before
            // GenerateOutput reads the parameters.
            parameters.Lookup["focus"] = DbfRequestParams.SanitizeForJS((string)parameters.Lookup["focus"]);
            parameters.Lookup["view"] = DbfRequestParams.SanitizeForJS((string)parameters.Lookup["view"]);
                    
            strArr = GenerateOutput(host.VersionInfo.AppName, null, null, null, null, output, originalURI, true, format,  parameters, null, false);
        }

        /// <summary>
        /// Unpacks the data-view request fields into out values, using defaults where a field is
        /// absent. The view name "PendAction" first triggers the pending-action setup for that
        /// view.
        /// </summary>
        private void SetUpDataViewRequestFromParameters(DbfRequestParams parameters, XmlInfoSet input, WebPageInstance ins, 
            out string view, out string focus, out bool editid, out string deleteid, out string newitem, out int page, out bool finditem)
        {
            view = (string)parameters[DbfRequestParams.Field.View];           
            if (view == "PendAction")
                SetUpPendingActionFromParams(ins, parameters, GetView(ins, view));
            
            focus = (string)parameters[DbfRequestParams.Field.Focus];
            editid = false;
            // Edit is read with Boolean.Parse, which accepts "true" or "false" in any case and
            // throws on anything else.
            if (parameters.IsSet(DbfRequestParams.Field.Edit))
                editid = Boolean.Parse((string)parameters[DbfRequestParams.Field.Edit]);                        
            deleteid = (string)parameters[DbfRequestParams.Field.Delete];
            newitem = (string)parameters[DbfRequestParams.Field.New];
            // finditem is true whenever a Find field is present, whatever its value.
            finditem = (string)parameters[DbfRequestParams.Field.Find] != null;
                    
            //optional parameters
            string _field = (string)parameters[DbfRequestParams.Field._field];
            if (_field != null)
                input.Add("_field", _field);

            string page_ = (string)parameters[DbfRequestParams.Field.Page];
            // Page defaults to 1. A non-numeric page value throws from Int32.Parse.
            page = 1;
            if (page_ != null)
                page = Int32.Parse(page_);

            // Only the escaped slash is decoded. Other percent escapes in focus are left as they
            // are.
            if (focus != null)
                focus = focus.Replace("%2F", "/");

            if (parameters.IsSet(DbfRequestParams.Field.Target))
                parameters.SetTargetOverride((string)parameters[DbfRequestParams.Field.Target]);
                    
        }
    }
}
