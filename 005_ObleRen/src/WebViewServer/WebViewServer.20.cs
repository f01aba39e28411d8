/*
 * Defines the nested data types for one part of the WebViewServer user control: default label text
 * that can be localized, a result record for query listings, a parser and formatter for
 * slash-separated web paths, a bag of request parameters, and small serializable settings holders.
 * The request parameter bag is the central type. It is built from a URL, a copied Hashtable or
 * nothing, and its entries are keyed by strings that FieldString derives from the Field enum.
 * Sanitize checks those entries, Set, Replace and Remove edit them, and ToUrl or ToUrlExact turn
 * them back into a query string. WebPath turns paths into alternating key and view items and back,
 * so ParseAbsPath and ToString round-trip.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.DirectoryServices;
using System.Windows.Forms;
using ZenriNex;
using System.Data.Odbc;
using Radeo.Utilities;
using AppSharp.TextProcessing;
using ObleRen.BizScript;
using ZedGraph;

namespace WebViewServer
{
    /// <summary>
    /// Summary description for WebViewServer.
    /// </summary>
    public partial class WebViewServer : System.Windows.Forms.UserControl, AppSharp.XAML.IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
    {

        /// <summary>
        /// Default text for labels and messages in the generated pages. Each field is a static
        /// object marked XamlLocalizable, so the value can be replaced per language at run time
        /// rather than read as a fixed constant.
        /// </summary>
        public class ConstantList
        {
            public ConstantList()
            {
            }

            [Radeo.Utilities.XamlLocalizable]
            public static object LabelCreateButton = @"OK";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelOKButton = @"OK";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelUpdateButton = @"Update";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelResetButton = @"Reset";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelCreateNew = @"New";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelFind = @"Find";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelEdit = @"Edit";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelDelete = @"Delete";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelSearch = @"Search";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelWhatNow = @"WHAT NOW?";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelSeeMore = @"REPORTS";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelReports = @"Reports...";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelUCReports = @"REPORTS";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelUCTasks = @"TASKS";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelListAll = @"List All";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelShowThis = @"Detail";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelGoto = @"Goto";
            /// <summary>
            /// The "$" inside this message is kept literally here; whatever replaces it does so
            /// outside this class.
            /// </summary>
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelDeleteConfirm = @"Are you sure you want to delete $ and all related data?";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelWelcome = @"Welcome";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelSignOut = @"Sign Out";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelSignUp = @"New User";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelLoginPrompt = @"Please sign-in below to continue:";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelLoginPrompt2 = @"Please sign-in below to continue:";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelUserName = @"User name";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelPassword = @"Password";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelLogin = @"Login";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelErrorMessage = @"Sorry, an internal error has occurred. Please contact support.";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelBackToContinue = @"Press the Back button to continue.";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelTechnicalInfo = @"Technical Information:";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelInternalErrorMessage = @"An Internal Error Has Occurred";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelYes = @"Yes";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelNo = @"No";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelWarning = @"Warning";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelSelectedPath = @"Selection";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelRelevantReports = @"Relevant Reports";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelOtherReports = @"Other Reports";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelBackToData = @"Return to Data View";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelReportList = @"Report List";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelInvalidLogin = @"The specified user is not authorized to use this system";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelLoginLocked = @"This account is locked. Please contact your administrator.";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelAccessDenied = @"Sorry, you do not have permission to access this data";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelNoRows = @"There are no entries";
            [Radeo.Utilities.XamlLocalizable]
            public static object NextPageLabel = @"Next Page";
            [Radeo.Utilities.XamlLocalizable]
            public static object PrevPageLabel = @"Previous Page";
            [Radeo.Utilities.XamlLocalizable]
            public static object FirstPageLabel = @"First Page";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelReportFilter = @"With Filter...";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelReportFilterEnterValues = @"To specify the filter, please enter values below that correspond to values in the records you want included in the report.";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelReportFilterTitle = @"Report Filter";
            [Radeo.Utilities.XamlLocalizable]
            public static object LabelUpgrade = @"Sorry - the server is being upgraded and is temporarily unavailable, please try again later.";
        }

        public partial class ExpandedQueryResult
        {
            /// <summary>
            /// One level of a query listing: the schema field and type, the path expressions and
            /// their web forms, the data sequence, and paging state. ParentLevel points to another
            /// QueryResult of the same shape, and WholeResult points back to the containing
            /// ExpandedQueryResult.
            /// </summary>
            public class QueryResult
            {
                public ExpandedQueryResult WholeResult;
                public string PathString; // used for deaults display
                public Schema.ElementField Field;
                public CPathExpression Path;
                public string WebPath;
                public CPathExpression ListPath;
                public string ListWebPath;
                public Schema.ComplexType Type;
                public bool HasAdvanced;
                public IDataSourceSequence Seq;
                public int Page;
                public int StartAtRow;
                public bool MoreRows;
                public string Title;
                public QueryResult ParentLevel;
                public IDataSourceNode TotalRow;
                public QuerySource Src;
                public bool LongList;
                public bool ForceLongList;
            }
        }

        /// <summary>
        /// Serializable so the chosen file name can be stored with the control's settings.
        /// </summary>
        [Serializable]
        public class DependentFile
        {
            /// <summary>
            /// The EditorMethod attribute names SelectFile, the method below that supplies a new
            /// value for this field.
            /// </summary>
            [EditorMethod("SelectFile", "")]
            public string Filename;

            /// <summary>
            /// Opens a file dialog that accepts any extension. It returns the chosen path on OK; on
            /// any other result it returns the current Filename, so cancelling leaves the value
            /// unchanged.
            /// </summary>
            public string SelectFile(string tag)
            {
                OpenFileDialog m_dlg = new OpenFileDialog();
                m_dlg.Title = "Select file...";
                m_dlg.Filter = "All files (*.*)|*.*";
                if (m_dlg.ShowDialog() == DialogResult.OK)
                {
                    return m_dlg.FileName;
                }
                return Filename;
            }
        }

        /// <summary>
        /// Holds the sign-in state of a single user: whether they are authenticated, plus the name
        /// and password they gave.
        /// </summary>
        public class Session
        {
            public bool Authenticated;
            public string UserName;
            public string Password;
        }

        /// <summary>
        /// A cell value with layout hints. It starts as a value cell (IsVal true) spanning one
        /// column unless a caller changes ColSpan.
        /// </summary>
        private class RowWithFormatting
        {
            public string Value;
            public double ColSpan = 1;
            public bool IsVal = true;
            public string ExtraAttrs;
            public bool DoesSpan;
        }

        public class WebPathItem
        {
            public string Key;
            public string View;
        }

        /// <summary>
        /// A path of alternating record keys and view names, such as "/key/View/key2/". Each
        /// WebPathItem pairs a key with the view that follows it, and a null View means the path
        /// ends at a record rather than a list.
        /// </summary>
        public class WebPath
        {
            public WebPathItem[] Items = new WebPathItem[] { };
            public bool IsRelative;

            /// <summary>
            /// Steps back one level. If the last item names a view, only the view is cleared, so
            /// the path points at that record again; otherwise the whole last item is dropped.
            /// Example: {k1,Orders} becomes {k1,null}, and a second call leaves Items empty. An
            /// empty path is left as it is.
            /// </summary>
            public void RemoveLastItem()
            {
                if (Items.Length == 0)
                {
                    return;
                }
                List<WebPathItem> items = new List<WebPathItem>(Items);

                WebPathItem top = items[items.Count - 1];
                if (top.View != null)
                {
                    top.View = null;
                }
                else
                {
                    items.RemoveAt(items.Count - 1);
                }
                this.Items = items.ToArray();
            }

            /// <summary>
            /// True when the path ends in a view and so shows a list; an empty path also counts as
            /// a list. False when the last item is a record key without a view.
            /// </summary>
            public bool IsList
            {
                get
                {
                    if (Items.Length == 0)
                    {
                        return true;
                    }
                    return Items[Items.Length - 1].View != null;
                }
            }

            /// <summary>
            /// Parses an absolute path string. Encoded slashes (%2F in either case) are decoded
            /// first, outer slashes are trimmed, and the pieces are read in key/view pairs.
            /// </summary>
            public static WebPath ParseAbsPath(string path)
            {
                if (path != null)
                {
                    path = path.Replace("%2F", "/").Replace("%2f", "/");
                }
                if (String.IsNullOrEmpty(path))
                {
                    return new WebPath();
                }
                // "/" trims to "", which splits into one empty piece. That piece becomes an empty
                // item, which the loop below discards, so the result is an empty path.
                path = path.Trim('/');
                List<string> pieces = new List<string>(path.Split('/'));

                if (pieces.Count == 0)
                {
                    return new WebPath();
                }

                // A first piece that is not five hyphen-separated segments and is not "NULL" is
                // taken as a view name, not a key. An empty key is inserted before it so the
                // pairing stays aligned. Example: "Customers/a-b-c-d-e" becomes items
                // {"",Customers} and {a-b-c-d-e,null}.
                if (pieces[0].Split('-').Length != 5 && pieces[0] != "NULL")
                {
                    pieces.Insert(0, "");
                }

                int pos = 0;
                ArrayList items = new ArrayList();
                do
                {
                    WebPathItem item = new WebPathItem();
                    item.Key = pieces[pos++];
                    if (pos < pieces.Count)
                    {
                        item.View = pieces[pos++];
                    }
                    // Items whose key and view are both empty are skipped, so stray empty pieces
                    // add nothing.
                    if (!String.IsNullOrEmpty(item.Key) || !String.IsNullOrEmpty(item.View))
                    {
                        items.Add(item);
                    }
                } while (pos < pieces.Count);

                WebPath ret = new WebPath();
                ret.Items = (WebPathItem[])items.ToArray(typeof(WebPathItem));
                return ret;
            }

            public override string ToString()
            {
                return ToString(true);
            }

            /// <summary>
            /// With includeLast true, each item is written as "Key/View/" after a leading "/". For
            /// example, {"",Customers} gives "//Customers/", which ParseAbsPath reads back the same
            /// way because it trims slashes. With includeLast false, the path is rebuilt through
            /// ParseAbsPath and a trailing record key without a view is dropped. Example:
            /// "/k1/Orders/k2/" gives "/k1/Orders/".
            /// </summary>
            public string ToString(bool includeLast)
            {
                if (!includeLast)
                {
                    WebPath r = WebPath.ParseAbsPath(ToString());
                    if ((r.Items.Length > 0) && (r.Items[r.Items.Length - 1].View == null))
                    {
                        List<WebPathItem> items = new List<WebPathItem>(r.Items);
                        items.RemoveAt(items.Count - 1);
                        r.Items = items.ToArray();
                        return r.ToString();
                    }
                    return r.ToString();
                }
                string ret = "/";
                foreach (WebPathItem item in Items)
                {
                    ret += item.Key;
                    if (!String.IsNullOrEmpty(item.View))
                    {
                        ret += "/" + item.View;
                    }
                    ret += "/";
                }
                return ret;
            }

            internal string ToStringWithoutPredicate()
            {
                return ToString(false);
            }

            internal static string FromXPath(CPathExpression path)
            {
                WebPath ret = WebPathFromXPath(path);
                return ret.ToString();
            }

            /// <summary>
            /// Builds a web path from a path expression. Each step's ID predicate becomes a key,
            /// and the next step's name becomes that key's view, so the last step has no view and
            /// the result ends at a record.
            /// </summary>
            internal static WebPath WebPathFromXPath(CPathExpression path)
            {
                List<WebPathItem> items = new List<WebPathItem>();
                int pos = 0;
                foreach (CPathItem pi in path.Path)
                {
                    WebPathItem item = new WebPathItem();
                    item.Key = pi.GetIDPredicate();
                    if (pos < path.Path.Length - 1)
                    {
                        item.View = path.Path[pos + 1].Name;
                    }
                    items.Add(item);
                    pos++;
                }
                WebPath ret = new WebPath();
                ret.Items = items.ToArray();
                return ret;
            }
        }

        public class DbfRequestParams
        {
            public enum Field
            {
                // various parameter values only for internal use by javascript
                FilterField,
                FilterValue,
                FilterData,
                From, 
                _Path, 

                // actual values for URL construction purposes
                Template,
                Bad,
                System,
                Target,
                Lang,
                View,
                Focus,
                Page,
                Edit,
                Delete,
                New,
                Field,
                Pagesize,
                Verb,
                Path,
                Id,
                An,
                Run,
                Email,
                Find,
                Server,
                Subject,
                Login,
                Password,
                pdfilter,
                FilterID,
                Xml,
                Title,
                Actioncontext,
                Username,
                _action,
                _field,
                ChangedFields,
                Embedded,
                Screen,
                _Format,
                ActionID,
                Global,
                Form_actioncontext,
                Sort,
                Axview,
                Axscreen,
                GroupFields,
                GroupIndex,
                Query,
                Nohtml,
                HelpTopic,
                Platform,
                Tutorial,
                Step,
                ReportID,
                NextStep,
                TutorialData,
                TutorialRoot,
                Newrecord,
                Reconly,
                Hideexpand,
                Hiderowdropdowns,
                Message,
            }
            /// <summary>
            /// These setters write straight to lower-case keys. Remove and the Field-based setters
            /// go through FieldString, which uses the same lower-case names for these fields.
            /// </summary>
            internal void SetView(string defaultView)
            {
                Lookup["view"] = defaultView;
            }

            internal void SetFocus(string focus)
            {
                Lookup["focus"] = focus;
            }

            internal void SetTargetOverride(string p)
            {
                Lookup[TargetOverrideParameter] = p;
            }

            internal void SetID(string p)
            {
                Lookup["id"] = p;
            }

            internal void Remove(DbfRequestParams.Field pathField)
            {
                Lookup.Remove(FieldString(pathField));
            }

            public Hashtable Lookup;
            public bool EnableFiltering;
            /// <summary>
            /// Maps a Field to its parameter key. The full map is built once into a static cache
            /// shared by all instances. If anything fails, the cache is marked for rebuild and the
            /// name is computed directly, so the caller still gets a key.
            /// </summary>
            private string FieldString(DbfRequestParams.Field field)
            {
                // some field constants are not 
                // simple method names or capital letters.
                // This method produces the appropriate lower case field name
                // where necessary
                try
                {
                    if (!hasFieldStringCache)
                    {
                        fieldStringCache.Clear();

                        foreach (DbfRequestParams.Field fldAny in Enum.GetValues(typeof(DbfRequestParams.Field)))
                        {
                            string fistr = FieldNameString(fldAny);
                            fieldStringCache[fldAny] = fistr;
                        }
                        hasFieldStringCache = true;
                    }

                    return fieldStringCache[field].ToString();
                }
                catch
                {
                    hasFieldStringCache = false;
                    return FieldNameString(field);
                }
            }

            /// <summary>
            /// Most fields use their lower-case enum name, so _Path becomes "_path". Username,
            /// Password and System are upper-case ("USERNAME"), and ChangedFields and FilterID keep
            /// their mixed case ("changedFields", "filterID").
            /// </summary>
            private static string FieldNameString(DbfRequestParams.Field fld)
            {
                string s = null;
                if (fld == Field.Username ||
                    fld == Field.Password ||
                    fld == Field.System)
                {
                    s = fld.ToString().ToUpper();
                }
                else if (fld == Field.ChangedFields)
                {
                    s = "changedFields";
                }
                else if (fld == Field.FilterID)
                {
                    s = "filterID";
                }
                else
                {
                    s = fld.ToString().ToLower();
                }
                return s;
            }

            public static readonly Hashtable fieldStringCache = new Hashtable();
            public static bool hasFieldStringCache;

            public string GetField(string field)
            {
                return (string)Lookup[field];
            }

            /// <summary>
            /// Looks up the mapped key first. If nothing is stored there, it tries the plain
            /// lower-case enum name, so for Username a value under "username" is still found when
            /// "USERNAME" is unset.
            /// </summary>
            public string GetField(Field field)
            {
                object val = this[field];
                if (val == null)
                {
                    return GetField(field.ToString().ToLower());
                }
                return val.ToString();
            }

            public DbfRequestParams()
            {
                Lookup = new Hashtable();
            }

            /// <summary>
            /// Copies the given table into a new Hashtable, so later changes to Lookup do not alter
            /// the caller's table.
            /// </summary>
            public DbfRequestParams(Hashtable hash)
            {
                Lookup = new Hashtable(hash);
            }

            public bool IsDropdown
            {
                get
                {
                    if (this.GetField(Field.Template) == "dropdown")
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool IsMobile
            {
                get
                {
                    if (this.GetField("m") == "1")
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool InEdit
            {
                get
                {
                    if (this.GetField(Field.Edit) != null ||
                        this.GetField(Field.New) != null)
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool IsPendAction
            {
                get
                {
                    if (this.GetField(Field.View) == "PendAction")
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// The page part of a URL; it stays "dataview.aspx" unless the URL constructor finds a
            /// "?" after a page name.
            /// </summary>
            public string Page = "dataview.aspx";
            /// <summary>
            /// Splits the URL at the first "?". The text before it becomes Page, and each
            /// "&amp;"-separated part that contains "=" is stored with its value URI-decoded. Only
            /// the text between the first and second "=" of a part is kept as the value. A URL
            /// without "?" leaves Lookup empty and Page at its default.
            /// </summary>
            public DbfRequestParams(string url)
            {
                Lookup = new Hashtable();

                /* parse page part of url here */

                if (!url.Contains("?"))
                {
                    return;
                }
                Page = url.Substring(0, url.IndexOf('?'));
                string query = url.Substring(url.IndexOf('?') + 1);
                string[] parts = query.Split('&');

                foreach (string part in parts)
                {
                    if (!part.Contains("="))
                    {
                        continue;
                    }
                    Lookup[part.Split('=')[0]] = TextMerger.FromURISafe(part.Split('=')[1]);
                }
            }

            /// <summary>
            /// Checks every parameter and throws ApplicationException when one is not allowed. The
            /// adjusted values are only used for these checks; Lookup itself is not changed.
            /// </summary>
            public void Sanitize(ObleRen.Workspace host)
            {
                string cmd = "FILTERDATA";
                // Ensure no URL params have embedded < or > characters
                foreach (DictionaryEntry de in Lookup)
                {
                    object key = de.Key;
                    object value = de.Value;
                    // A "from" value is decoded, and when external redirects are disabled, any
                    // value starting with HTTP must point at the internal web server. After the ="
                    // and "] sequences are removed, any remaining double quote is rejected.
                    if (value != null &&
                        key != null &&
                        key.ToString().ToUpper() == "FROM")
                    {
                        value = TextMerger.FromURISafe(value.ToString());
                        if (host != null &&
                            host.ProjConfig.DisableExternalRedirects)
                        {
                            if (value.ToString().ToUpper().StartsWith("HTTP"))
                            {
                                QueryExpressions exp = new QueryExpressions();
                                exp.Host = host;
                                string intname = QueryExpressions.Functions.GetInternalWebServerName(exp);
                                if (!IsInternalServerUrl(value.ToString(), intname))
                                {
                                    throw new ApplicationException("Redirection to external websites is disabled for this application.");
                                }
                            }
                        }
                        value = value.ToString().Replace("=\"", "");
                        value = value.ToString().Replace("\"]", "");

                        if (value.ToString().Contains("\""))
                        {
                            // there is just no valid way to use " in a url at this time unless further encoded.
                            throw new ApplicationException("The request contained invalid characters (4)");
                        }
                    }
                    // The tokens |>|, |<| and |<>| are removed before the < > test, so values that
                    // carry only these tokens pass it.
                    value = value.ToString().Replace("|>|", "");
                    value = value.ToString().Replace("|<|", "");
                    value = value.ToString().Replace("|<>|", "");

                    // Keys that start with "def_", and the FILTERDATA key, are exempt from the < >
                    // check.
                    if (!key.ToString().StartsWith("def_") &&
                        key.ToString().ToUpper() != cmd)
                    {
                        if (value.ToString().Contains("<") ||
                            value.ToString().Contains(">"))
                        {
                            // there is just no valid way to use < or > in a url at this time unless further encoded.
                            throw new ApplicationException("The request contained invalid characters (1)");
                        }
                    }
                }
            }

            private static bool IsInternalServerUrl(string url, string intname)
            {
                Uri target;
                if (String.IsNullOrEmpty(intname) ||
                    !Uri.TryCreate(url, UriKind.Absolute, out target))
                {
                    return false;
                }
                Uri internalUri;
                if (Uri.TryCreate(intname, UriKind.Absolute, out internalUri) &&
                    !String.IsNullOrEmpty(internalUri.Host))
                {
                    return String.Equals(target.Host, internalUri.Host, StringComparison.OrdinalIgnoreCase) &&
                        target.Port == internalUri.Port;
                }
                string name = intname.Trim().Split('/')[0];
                return String.Equals(target.Host, name, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(target.Authority, name, StringComparison.OrdinalIgnoreCase);
            }

            public static string Sanitize(string str)
            {
                if (str == null)
                {
                    return null;
                }
                // Ensure no URL params have embedded < or > characters
                if (str.Contains("<") ||
                    str.Contains(">"))
                {
                    // there is just no valid way to use < or > in a url at this time unless further encoded.
                    throw new ApplicationException("The request contained invalid characters (2)");
                }
                return str;
            }

            /// <summary>
            /// The three operator tokens are escaped first so the check can reject every other
            /// &lt;, &gt; or single quote. They are then restored, so "|&lt;|5" comes back
            /// unchanged while "a&lt;b" throws.
            /// </summary>
            public static string SanitizeForJS(string str)
            {
                if (str == null)
                {
                    return str;
                }
                str = str.Replace("|<|", "|&lt;|");
                str = str.Replace("|>|", "|&gt;|");
                str = str.Replace("|<>|", "|&lt;&gt;|");
                // Ensure no URL params have embedded < or > characters
                if (str.Contains("<") ||
                    str.Contains(">") ||
                    str.Contains("'"))
                {
                    // there is just no valid way to use < or > in a url at this time unless further encoded.
                    throw new ApplicationException("The request contained invalid characters (3)");
                }
                str = str.Replace("|&lt;|", "|<|");
                str = str.Replace("|&gt;|", "|>|");
                str = str.Replace("|&lt;&gt;|", "|<>|");
                return str;
            }

            public object this[Field key]
            {
                get
                {
                    return Lookup[FieldString(key)];
                }
            }

            public bool IsSet(DbfRequestParams.Field id)
            {
                return Lookup.Contains(FieldString(id));
            }

            public void Replace(DbfRequestParams.Field field, string val)
            {
                Lookup[FieldString(field)] = val;
            }

            /// <summary>
            /// Builds a query string from a copy of Lookup merged with existingParams, which is
            /// decoded, when given. With allowDups false, a key already present throws instead of
            /// being overwritten. "page" is always left out, and filterfield and filtervalue are
            /// left out unless EnableFiltering is set.
            /// </summary>
            internal string ToUrl(string existingParams, bool allowDups, params DbfRequestParams.Field[] fieldsToRemove)
            {
                Hashtable h = Lookup;
                Hashtable fieldsToRemoveLookup = new Hashtable();
                foreach (DbfRequestParams.Field field in fieldsToRemove)
                {
                    // remove any other value under this key
                    fieldsToRemoveLookup[FieldString(field)] = true;
                }
                fieldsToRemoveLookup["page"] = true;

                if (!EnableFiltering)
                {
                    fieldsToRemoveLookup["filterfield"] = true;
                    fieldsToRemoveLookup["filtervalue"] = true;
                }

                if (existingParams != null)
                {
                    h = new Hashtable();
                    foreach (DictionaryEntry de in Lookup)
                    {
                        h[de.Key] = de.Value;
                    }

                    // also add any underlying params from an existing URL
                    foreach (string param in existingParams.Split('&'))
                    {
                        if (param == "")
                        {
                            continue;
                        }
                        if (!allowDups &&
                             h.Contains(param.Split('=')[0]))
                        {
                            throw new ApplicationException("Duplicate attribute in URL construction");
                        }
                        h[param.Split('=')[0]] = TextMerger.FromURISafe(param.Split('=')[1]);
                    }
                }

                string ret = ToUrlExact(h, fieldsToRemoveLookup);
                return ret;
            }

            public string ToUrlExact()
            {
                return ToUrlExact(Lookup, new Hashtable());
            }

            /// <summary>
            /// Keys listed in fieldsToRemoveLookup are skipped, and entries with null values write
            /// no text. Keys are lower-cased except those starting with "def_", and values are
            /// URI-encoded. The finished string is rejected if it contains "&lt;".
            /// </summary>
            public string ToUrlExact(Hashtable hash, Hashtable fieldsToRemoveLookup)
            {
                StringBuilder sb = new StringBuilder(); // um. ran out of "enterprise scale" adjectives here
                int pos = 0;
                foreach (DictionaryEntry de in hash)
                {
                    if (fieldsToRemoveLookup.Contains(de.Key.ToString()))
                    {
                        continue;
                    }
                    if (de.Value != null)
                    {
                        string key = de.Key.ToString();
                        if (!key.StartsWith("def_"))
                        {
                            key = key.ToLower();
                        }
                        sb.Append(key + "=" + TextMerger.URISafe(de.Value.ToString()));
                    }
                    pos++;
                    if (pos < hash.Count)
                    {
                        sb.Append("&");
                    }
                }
                string ret = sb.ToString();
                if (ret.Contains("<"))
                {
                    throw new ApplicationException("Invalid request");
                }
                return ret;
            }

            /// <summary>
            /// The "?" is only added when there is at least one parameter, so an empty bag gives
            /// the bare page name.
            /// </summary>
            public string ToUrl(string page)
            {
                string ret = ToUrl(null, true);
                return page + (ret == "" ? "" : "?" + ToUrl(null, true));
            }

            public string ToUrl()
            {
                return ToUrl(this.Page);
            }

            public string ToQueryParams()
            {
                return ToUrl(null, true);
            }

            /// <summary>
            /// The copy leaves out "def_" keys but keeps the EnableFiltering setting, so URLs built
            /// from the clone drop those entries.
            /// </summary>
            internal DbfRequestParams Clone()
            {
                Hashtable h = new Hashtable();
                foreach (DictionaryEntry de in Lookup)
                {
                    if(!de.Key.ToString().StartsWith("def_"))
                    {
                        h.Add(de.Key, de.Value);
                    }
                }
                DbfRequestParams ret = new DbfRequestParams(h);
                ret.EnableFiltering = this.EnableFiltering;
                return ret;
            }

            /// <summary>
            /// Drops the editing, navigation and filter parameters so the URL goes back to a plain
            /// view. "reconly" is kept only when its value is "temp".
            /// </summary>
            internal void RemoveEditingFields()
            {
                Remove(Field.New);
                Remove(Field.Find);
                Remove(Field.Edit);
                Remove(Field.Title);
                Remove(Field.Actioncontext);
                Remove(Field.Screen);
                Remove(Field.Sort);
                Remove(Field.Global);
                Remove(Field.Axview);
                Remove(Field.Axscreen);
                Remove(Field.GroupFields);
                Remove(Field.GroupIndex);
                Remove(Field.HelpTopic);
                Remove(Field.NextStep);
                Remove(Field.FilterData);
                Remove(Field.From);
				Remove(Field.pdfilter);
                Remove(Field.Path);
                Lookup.Remove("accesskey");
                Lookup.Remove("nofiles");
                Lookup.Remove("_sp");
                if (Lookup.Contains("reconly") &&
                    this[DbfRequestParams.Field.Reconly].ToString() != "temp")
                {
                    Remove(Field.Reconly);
                }
            }

            internal void Set(Field field, string p)
            {
                Lookup[FieldString(field)] = p;
            }

            internal void Set(string field, string p)
            {
                Lookup[field] = p;
            }

            /// <summary>
            /// Returns null when the value under the key is missing or is not a FileData.
            /// </summary>
            internal FileData GetFileData(string field)
            {
                FileData ret = Lookup[field] as FileData;
                return ret;
            }

            /// <summary>
            /// Replaces the whole content of Lookup rather than adding to it. With decode true,
            /// each value is URI-decoded through its string form.
            /// </summary>
            internal void AddRange(Hashtable origParams, bool decode)
            {
                Lookup.Clear();
                foreach (DictionaryEntry de in origParams)
                {
                    if (decode)
                    {
                        Lookup[de.Key] = TextMerger.FromURISafe(de.Value.ToString());
                    }
                    else
                    {
                        Lookup[de.Key] = de.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Records a single request: the file requested, its parameters, the original URL, and the
        /// notifications and response produced for it.
        /// </summary>
        public class RequestTransaction
        {
            public string File;
            public Hashtable Parameters;
            public string Notifications;
            public string OrigURL;
            public string Response;
        }
        public class FilterValue
        {
            public string Operator;
            public object Value;
        }

        /// <summary>
        /// A menu entry. OnClick is treated as script by default (IsJS true). The constructor that
        /// takes an icon fills both icon fields with the same HTML.
        /// </summary>
        class MenuItem
        {
            public string Name;
            public string OnClick;
            public bool IsJS = true;
            public int Indent;
            public string SmallIconHtml;
            public string SmallIconHtmlPng;
            public bool UseAsDefault;
            public MenuItem()
            {
            }

            public MenuItem(string name, string onClick, bool isJS, string iconHtml = null)
            {
                this.Name = name;
                this.OnClick = onClick;
                this.IsJS = isJS;
                this.SmallIconHtml = iconHtml;
                this.SmallIconHtmlPng = iconHtml;
            }
        }

        /// <summary>
        /// Serializable wrapper, so a BrandOverrides block can be stored and read under its own
        /// element.
        /// </summary>
        [Serializable]
        public class BrandOverridesHolder
        {
            public BrandOverrides BrandOverrides;
        }


        /// <summary>
        /// Branding settings. Default bookmarks are shown unless ShowDefaultBookmarks is turned
        /// off, and Bookmarks stays null until a list is set.
        /// </summary>
        [Serializable]
        public class BrandOverrides
        {
            public string AppTitle;
            public bool AllowSelfUpgrade;
            public bool ShowDefaultBookmarks = true;
            public BookmarkEntry[] Bookmarks = null;
            public string AlternateUpgradeLink;
            public string AppLinks;
            public string Copyright;
			public string CasualUserEditMessage;

        }

        [Serializable]
        public class LogSettingsHolder
        {
            public LogSettings LogSettings;
        }


        /// <summary>
        /// Logging is on by default; LoginLogFile gives the target file for the sign-in log.
        /// </summary>
        [Serializable]
        public class LogSettings
        {
            public bool Enabled = true;
            public string LoginLogFile;
        }
    }
}
