/*
 * Keeps per-browser-page session state for a web front end: named data views, a special
 * pending-action view, login details, chat state and live-update subscriptions. A subscription is
 * stored under the key "pageID:path" and registered with the query host. The host pushes changes
 * into it through ISubClient.SendUpdate. A polling request then blocks in WaitForUpdate and drains
 * the queued changes with GetSubscriptionUpdates in hint, XML or JSON form. A pending action is
 * started by RunAction on the host's operation queue, and its progress is read back as a status
 * string through CheckAction. OnLoadComplete must run after construction or deserialization,
 * because it supplies the host that views, subscriptions and actions call into.
 */
using System;
using System.IO;
using System.Web;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections;
using System.Data;
using System.Xml.XPath;
using System.Xml;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;


using Radeo.Utilities;
using ZenriNex;

using System.Collections.Generic;
using System.Collections.Concurrent;

namespace WebViewServer {
[Serializable]
public class WebPageInstance: ICeliumClient, WebServer.IBasicCeliumSession, Radeo.Utilities.ICeliumServerSession
{
    /// <summary>
    /// Views are looked up by name, and FindView compares names without regard to case.
    /// </summary>
    internal const string PendingActionView = "PendAction"; // we must maintain all the fields for this special view across posts
    


    /// <summary>
    /// Receives change notifications for one subscribed path and buffers them until a poll drains
    /// them. Queue doubles as the lock shared by SendUpdate and EmptyQueue. Wait is signalled
    /// whenever a change is added.
    /// </summary>
    public class Subscription : ISubClient {
        public CPathExpression Path;
        public string Key;
        public AsyncWebResponse Response;
        public WebPageInstance Session;
        public object Cookie;
        public DateTime DateCreated = DateTime.Now;
        public DateTime LastRetrieved = DateTime.MinValue;
        public DateTime LastAdded = DateTime.MinValue;
        public List<Change> Queue = new List<Change>();
        public ManualResetEvent Wait = new ManualResetEvent(false);
        public IQuerySourceSession Src;

        public enum Format
        {
            JSON, XML, Hint
        }

        /// <summary>
        /// Formats every queued change, then clears the queue, all under the queue lock. Wait is
        /// reset first, so a later WaitForUpdate blocks until a new change arrives. If formatting
        /// throws, the error is traced and "" is returned without clearing, so the same changes are
        /// offered again on the next call.
        /// </summary>
        public string EmptyQueue(IQueryEngineHost host , WebViewServer vserver, bool sendEmptyAlso,Format format) {
            Wait.Reset();
           
            lock (Queue) {
                try {
                    StringBuilder sb = new StringBuilder();
                    // Hint output is a flat pipe-terminated token stream. An update to record "7"
                    // with a field "Price" adds "7_Price|<formatted value>|<format>|". Any other
                    // change type adds "REFRESH|".
                    if (format == Format.Hint)
                    {
                        foreach (Change ch in Queue)
                        {
                            if (ch.ChangeType == ChangeType.Updated)
                            {
                                // normal update...start with the path
                                CPathExpression compPath = CPathExpression.Compile(ch.Path);

                                // get the identifier of the data being updated.
                                string rootIdentifier = compPath.GetLastPathItem ().GetIDPredicate();

                                // get the updated Node
                                IDataSourceNode node = ch.Value;

                                // read the current node from the default database for formatting
                                IQuerySourceSession db = (IQuerySourceSession)host.Resolve(vserver.GetDefaultDatabase());
                                // The stored record is re-read from the default database so that
                                // format expressions are evaluated against its current state, not
                                // against the partial update node.
                                IDataSourceNode current = host.RunSnapshotQuery(db.StartSession(), compPath, (FieldReference[])null) as IDataSourceNode;
                                Schema.ComplexType root = node.Schema.FindElement(node.SchemaElementName);
                                // now all the fields
                                foreach (DictionaryEntry entry in node.GetDictionaryEnumerable())
                                {
                                    string key = entry.Key.ToString();
                                    object currValue = entry.Value;
                                    Schema.ElementField field = root.FindField(key);
                                    // Keys in the update that have no field in the schema element
                                    // are skipped silently.
                                    if (field != null)
                                    {
                                        string currFormat = "";
                                        if (field.Formatting != null)
                                        {
                                            vserver.Evaluateformatting(null, field.Formatting, current, ref currFormat);
                                        }

                                        bool wasCurrency = false;
                                        sb.Append(rootIdentifier + "_" + key + "|");

                                        sb.Append(WebViewServer.ApplyDefaultFormatting(host, field, currValue, ref currFormat, true, ref wasCurrency) + "|");
                                        sb.Append(currFormat + "|");
                                    }
                                }
                            }
                            else
                            {
                                sb.Append("REFRESH" + "|");
                            }
                        }
                        // The queue is cleared only when something was written. For hint output, a
                        // non-empty queue always produces text, since REFRESH and field tokens are
                        // appended unconditionally.
                        if (sb.Length > 0)
                        {
                            Queue.Clear();
                        }
                        return sb.ToString();
                    }
                    else if(format == Format.XML)
                    {
                        sb.Append("<Update>\r\n");

                        foreach (Change ch in Queue)
                        {
                            sb.Append("\t<Change>\r\n");
                            sb.Append("\t\t<ChangeType>" + ch.ChangeType.ToString() + "</ChangeType>\r\n");
                            sb.Append("\t\t<Path>" + ch.Path.ToString() + "</Path>\r\n");
                            sb.Append("\t\t<Value>" + ch.Value.ToString() + "</Value>\r\n");
                            sb.Append("\t</Change>\r\n");
                         }
                        sb.Append("</Update>\r\n");
                        // The <Update> wrapper is always built, but an empty queue returns "" so
                        // the caller can tell there was nothing new.
                        if (Queue.Count > 0)
                        {
                            Queue.Clear();
                            return sb.ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else if(format == Format.JSON)
                    {
                        XmlSequence ldx = new XmlSequence();

                        foreach (Change ch in Queue)
                        {
                            XmlInfoSet row = new XmlInfoSet();

                            row["ChangeType"] = ch.ChangeType.ToString();
                            row["Path"] = ch.Path.ToString();
                            // The ID column is the ID predicate of the last step in the change's
                            // compiled path, the same identifier the hint format uses as its
                            // prefix.
                            row["ID"] = ch.CompiledPath.GetLastPathItem().GetIDPredicate();

                            row["Value"] = ch.Value;
                            ldx.Add(row);
                        }
                        if (Queue.Count > 0)
                        {
                            Queue.Clear();
                            return ZenriNex.XmlSequence.ToJSON(ldx, null);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "Unrecognized format";
                    }
                }
                catch (Exception ex) {
                    Session.host.DebugTrace("Subscription", "Error sending update for subscription: " + ex.Message);
                }
                return "";
            }
        }

        /// <summary>
        /// Called by the query host when data under Path changes. Only values that are
        /// IDataSourceNode are kept; any other value is stored as null.
        /// </summary>
        void ISubClient.SendUpdate(object sequence, ChangeType changeType, string path, ZenriNex.CPathExpression compiledPath, object val) {
                    lock (Queue) {
                        Change ch = new Change();
                        ch.Path = path;
                        ch.Value = val as IDataSourceNode;
                        ch.CompiledPath = compiledPath;
                        ch.ChangeType = changeType;
                        Queue.Add(ch);
                        LastAdded = DateTime.Now;
                        // Setting the event inside the lock ensures a waiter woken here sees the
                        // change already in the queue.
                        Wait.Set();
                    }
        }

		internal void UnSub(ZenriNex.IQueryEngineHost host, ZenriNex.IQuerySourceSession src)
		{
			host.UnSubscribe(src, Path, this);			
		}
	};

    /// <summary>
    /// Blocks for up to secondsTimeout seconds (for example, 30 becomes 30000 ms) until the
    /// subscription has a new change. It returns false when no subscription exists for
    /// "pageID:origPath" or the wait times out. The event stays set until the next EmptyQueue, so
    /// repeated waits return true immediately until the queue is drained.
    /// </summary>
    public bool WaitForUpdate(WebViewServer vserver, string pageID, string origPath, int secondsTimeout) {
        if (Subscriptions.ContainsKey(pageID + ":" + origPath) == false)
            return false;

        Subscription sub = (Subscription)Subscriptions[pageID + ":" + origPath];

        if (sub != null)
            if (sub.Wait.WaitOne(secondsTimeout * 1000))
                return true;

        return false;
    }

 
    /// <summary>
    /// Stamping LastRetrieved here is what CleanUp measures idleness against.
    /// </summary>
    public string GetSubscriptionUpdates(WebViewServer vserver, string pageID, IQuerySourceSession src, string origPath, ZenriNex.CPathExpression path, Subscription.Format format) {
        if (Subscriptions.ContainsKey(pageID + ":" + origPath) == false)
            return "";

        Subscription sub = (Subscription)Subscriptions[pageID + ":" + origPath];
        sub.LastRetrieved = DateTime.Now;
        return sub.EmptyQueue(host,vserver,true,format);
    }

    /// <summary>
    /// Unregisters from the host before dropping the entry, so the host stops pushing changes into
    /// the removed object. An unknown key does nothing.
    /// </summary>
    public void DelSubscription(string pageID, IQueryEngineHost host, object cookie, IQuerySourceSession src, string requestPath, CPathExpression path) {
        string key = pageID + ":" + requestPath;
        if (Subscriptions.ContainsKey(key) == false)
            return;

        Subscription sub = (Subscription)Subscriptions[key];
        sub.UnSub(host, src);
        Subscriptions.Remove(key);
    }

	/// <summary>
	/// A second subscription with the same page and path is ignored. The already-registered
	/// subscription keeps receiving changes, and the newly built object is discarded without being
	/// registered.
	/// </summary>
	public void AddSubscription(string pageID, IQueryEngineHost host, object cookie, IQuerySourceSession src, string requestPath, ZenriNex.CPathExpression path)
	{
		Subscription sub = new Subscription();
		sub.Path = path;
		sub.Session = this;
		sub.Cookie = cookie;
		sub.Src = src;
		sub.LastAdded = DateTime.Now;
		sub.DateCreated = DateTime.Now;
		string key = pageID + ":" + requestPath;
		sub.Key = key;

		if (Subscriptions.ContainsKey(key))
			return;

		Subscriptions.Add(key, sub);
		host.Subscribe(src, path, sub);
	}

    /// <summary>
    /// Drops subscriptions whose last poll was more than 20 minutes ago. Subscriptions never polled
    /// still hold DateTime.MinValue (year 1), which the year check excludes. Candidates are
    /// collected first because removing from a Dictionary while enumerating it throws.
    /// </summary>
    public void CleanUp() {
        ArrayList remove = null;
        foreach (Subscription sub in Subscriptions.Values) {
            if (sub.LastRetrieved.Year > 2000) {
                if ((DateTime.Now - sub.LastRetrieved).TotalMinutes > 20) {
                    if (remove == null)
                        remove = new ArrayList();
                    remove.Add(sub);
                }
            }
        }
        if (remove != null) {
            foreach (Subscription sub in remove) {
                Subscriptions.Remove(sub.Key);
            }
        }
    }
    /// <summary>
    /// Entry point for the queued operation started by RunAction, using PendingActionDb as input.
    /// When there is no queued item, a failed ActionReturn is thrown to the caller. Otherwise the
    /// warning titles are joined with "&lt;br /&gt;" and reported through FireFailed.
    /// </summary>
    public void RunPendingAction(string actionID, string actionLocation, string script, string [] ignoreWarnings,  bool isGlobal)
    {
        IDataSourceNode pendDb = PendingActionDb;
        ActionReturn ret = RunPendingAction(actionID, actionLocation, script, pendDb, ignoreWarnings, isGlobal);
        if (ret.Successful == false)
        {
            if (PendingActionQueuedItem == null)
                throw ret;
            StringBuilder sb = new StringBuilder();
            string errorMessage = "";
            foreach (ActionWarning warning in ret.Warnings)
            {
                errorMessage += warning.Title + ": " + warning.Details + "\r\n";
                if (warning.AssociatedException != null)
                {
                    errorMessage += warning.AssociatedException.ToString() + "\r\n";
                }
                sb.Append(warning.Title + "<br />");
            }
            PendingActionQueuedItem.FireFailed(new ApplicationException(sb.ToString()));
            return;
        }
        if (PendingActionQueuedItem != null)
            PendingActionQueuedItem.FireFinished();
    }

    /// <summary>
    /// Runs the action described by the pending-action view as a transaction on the host. The
    /// current multi-selection is passed in the "selection" property only when both the first
    /// selected path and the action path resolve to types in the selection schema. When either does
    /// not resolve, the property is left unset. Errors while working out the selection are traced,
    /// and the transaction still runs.
    /// </summary>
    public ActionReturn RunPendingAction(string actionID, string actionLocation, string script, IDataSourceNode input, string [] ignoreWarnings, bool isGlobal)
    {
        object actionRef = PendingAction.PendingActionRef;
        string actionFocus = PendingAction.PendingActionFocus;
        string actionPath = PendingAction.PendingActionOriginalPath;
        string actionSource = PendingAction.PendingActionSource;

        // Stored so that the no-input overload, invoked later through the queue, reuses the same
        // data.
        PendingActionDb = input;

        Hashtable properties = new Hashtable();        

        try
        {
            if (CurrentMultiSelectionSchema != null)
            {
                // selections
                if (CurrentMultiSelectionPaths != null && CurrentMultiSelectionPaths.Count > 0)
                {
                    CPathExpression selectable = CPathExpression.Compile(CurrentMultiSelectionPaths[0]);
                    Schema.ComplexType typeDisplayed = selectable.GetCType(CurrentMultiSelectionSchema);
                    CPathExpression newExp = CPathExpression.Compile(actionPath);
                    Schema.ComplexType typeActedOn = newExp.GetCType(CurrentMultiSelectionSchema);

                    if (typeDisplayed != null && typeActedOn != null)
                    {
                        properties["selection"] = CurrentMultiSelectionPaths;
                    }
                }
                else
                {
                    properties["selection"] = null;
                }
            }
            else
            {
                properties["selection"] = null;
            }
        }
        catch (Exception ex)
        {
            host.DebugTrace("RunPendAction: Multi selection", ex.ToString());
        }
        return host.RunDbfTransaction(actionID, input, ignoreWarnings, actionFocus, actionSource, actionPath, isGlobal, properties, true);
    }

    /// <summary>
    /// Polled by the page to show progress. Holds "Processing, Please Wait...", then "COMPLETE!..."
    /// or "ERROR: ...".
    /// </summary>
    public string CheckAction() {
        return this.PendingActionStatus;
    }

    QueuedItem PendingActionQueuedItem;
    string PendingActionStatus;
    bool PendingActionDone;

    /// <summary>
    /// The handlers are attached before Start so that a quickly completing operation cannot finish
    /// before its outcome is recorded.
    /// </summary>
    public void RunAction() {
        PendingActionStatus = "Processing, Please Wait...";
        PendingActionDone = false;
        PendingActionQueuedItem = host.QueueOperation(OperationType.Action, 
            PendingAction.PendingActionTitle, this, 
            "RunPendingAction", new object[] { });
        PendingActionQueuedItem.Failed += new QueuedItem.FailedEventHandler(PendingActionQueuedItem_Failed);
        PendingActionQueuedItem.Finished += new EventHandler(PendingActionQueuedItem_Finished);
        PendingActionQueuedItem.Start();
    }


    /// <summary>
    /// PendingActionDone keeps a late Finished event from overwriting an ERROR status that Failed
    /// has already set.
    /// </summary>
    void PendingActionQueuedItem_Finished(object sender, EventArgs e)
    {
        if (PendingActionDone)
            return;
        PendingActionStatus = "COMPLETE!" + AppSharp.TextProcessing.TextMerger.FromURISafe(PendingAction.PendingActionFrom);
        PendingActionDone = true;
    }

    /// <summary>
    /// An ActionReturn carries its real cause in its first warning, so that exception's message is
    /// shown instead.
    /// </summary>
    void PendingActionQueuedItem_Failed(object sender, QueuedItem.FailedEventArgs args)
    {
        if (args.Exc is ZenriNex.ActionReturn)
        {
            args.Exc = ((ZenriNex.ActionReturn)args.Exc).Warnings[0].AssociatedException;
        }
        PendingActionStatus = "ERROR: " + args.Exc.Message;
        PendingActionDone = true;
    }

    /// <summary>
    /// A named data view kept in the session. Only Name, Title and View survive serialization; Host
    /// and the other [NonSerialized] fields are null or default after loading until OnLoadComplete
    /// sets Host. Most IDataViewerComponent members are no-ops that return null, false or an empty
    /// selection.
    /// </summary>
    [Serializable]
    public class ViewConfig : ObleRen.IDataViewerComponent
    {
        [NonSerialized]
        public IQueryEngineHost Host;


        public string Name;
        [XamlLocalizable("Name")]
        public object Title;
        [NonSerialized]
        public ObleRen.XmlDataView.ProcessedLayoutForType FocusLayout;
     
        [NonSerialized]
        public DataRow FocusItem;
        [NonSerialized]
        public string FocusPath;
        [NonSerialized]
        public ObleRen.XmlDataView ActiveView;
        /// <summary>
        /// Unlike FindView, this comparison is case-sensitive.
        /// </summary>
        public bool IsPendingAction { get { return Name == PendingActionView; } }
        [NonSerialized]
        public object PendingActionRef;
        [NonSerialized]
        public string PendingActionAddress;
        [NonSerialized]
        public string PendingActionTitle;
        [NonSerialized]
        public Schema.ComplexType PendingActionInput;
        [NonSerialized]
        public Schema PendingActionSchema;
        [NonSerialized]
        public string PendingActionFocus;
        [NonSerialized]
        public string PendingActionOriginalPath;
        [NonSerialized]
        public string PendingActionSource;
        [NonSerialized]
        public string PendingActionFrom;
        [NonSerialized]
        public bool PendingActionHasInput;
        [NonSerialized]
        public CeliumClipboardData Clipboard = new CeliumClipboardData();
        public QueryClient View = new QueryClient();
        [NonSerialized]
        public DateTime PendingActionLastSync = DateTime.MinValue;
       
        /// <summary>
        /// Releases the query view, the row-detail view and the focus layout, each only if present.
        /// </summary>
        public void Close()
        {
            // close the query engine connection.
            if (View != null)
                View.CloseQueryView(Host);

            // close the temporary connections used for viewing row details
            if (ActiveView != null)
                ActiveView.Close();

            if (FocusLayout != null)
                FocusLayout.Close();
        }



        #region ObleRen.IDataViewerComponent Members

        public System.Collections.ICollection GetSelection()
        {
            return new object[] { };
        }

        public void RedrawRow(DataRow row, System.Collections.IDictionary changedFields, bool reevaluate)
        {
        }

        /// <summary>
        /// Always reports success, whatever the host call does.
        /// </summary>
        public bool CallbackOnGuiThread(object target, string method, params object[] prams)
        {
            Host.CallbackOnGuiThread(target, method, prams);
            return true;
        }

        public System.Drawing.Font Font
        {
            get { return null; }
        }

        public ObleRen.XmlGridUpdateIndicatorConfig GetUpdateIndicatorConfig()
        {
            return null;
        }

        public SortColumn[] GetSelectedSort(QueryView view)
        {
            return null;
        }

        public void UpdateNotification(DataRow row)
        {
        }

        public DataRow LastRowInserted
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public calrora.ImageLookup PicLookup
        {
            get { return Host.GetPictureLibrary(); }
        }

        public QueryView Root
        {
            get { return View.Connection; }
        }

        public bool SelectRow(DataRow row)
        {
            return false;
        }

        public void Redraw()
        {
            
        }

        public void EndBulkChanges()
        {
         
        }

        public void RefreshLayout(QueryView view)
        {
          
        }

        public bool GetOptionsQEVisible(QueryView view)
        {
            return false;
        }

        public System.Drawing.Font PreviewFont
        {
            get { return null; }
        }

        public void StartingQuery(ObleRen.XmlDataView.ProcessedLayoutForType layout)
        {
        }

        public bool SelectNextInsert
        {
            set {  }
        }

        public bool GetOptionsHeaderVisible(QueryView view)
        {
            return false;
        }

        public IQueryEngineHost QueryHost
        {
            get { return Host; }
        }

        public void ShowUpdate(DataRow row, ObleRen.XmlDataView.UpdateInfo update)
        {
           
        }

        /// <summary>
        /// Columns come straight from the query view for the node path. The ref formatter and
        /// preview arguments are left as passed.
        /// </summary>
        public SelectedColumn[] GetSelectedColumns(QueryView view, ref QueryView.RowFormatter[] selRowFormatters, string nodePath, ref bool allowPreview)
        {
            bool isSelection = false;
            var cs =  view.GetSelectedColumns(nodePath, out isSelection);
            return cs;
        }

        public void BeginBulkChanges()
        {
            
        }

        #endregion
    }

    
    public ZenriNex.CPathExpression CurrentMultiSelectionRoot;
    public Schema CurrentMultiSelectionSchema;
	private IQueryEngineHost host;

    public List<string> CurrentMultiSelectionPaths = new List<string>();

	public ViewConfig [] Views = new ViewConfig[0];

    /// <summary>
    /// Keyed by "pageID:requestPath"; see AddSubscription.
    /// </summary>
    public Dictionary<string, Subscription> Subscriptions = new Dictionary<string, Subscription>();
    public string ID;
    public string SessID;
    public string SessCSRFTok;
    public DateTime LastHeard;
    /// <summary>
    /// NaN until a client offset has been assigned.
    /// </summary>
    public double TimezoneOffset = Double.NaN;
    public Hashtable Cache = new Hashtable();
    public ViewConfig PendingAction = new ViewConfig();

    public DateTime LastTouchedSessMgr = DateTime.MinValue;
    public WebServer Server;

    public string FormTrackPubStatus = "READY";
    private List<string> messages = new List<string>();
    public DateTime LastTrialMessage = DateTime.MinValue;
    public string ChatLimitHomeActions;
    public ObleRen.AlertsManager AlertsManager;
    public DateTime LastCheckAlertsManager = DateTime.MinValue;
    public string ChatLastFromName;
    public string ChatLastFromAddress;
    public string LastPostFormID;

    /// <summary>
    /// Not serialized, so a reloaded session has no pending input until RunPendingAction stores one
    /// again.
    /// </summary>
    [NonSerialized]
    public IDataSourceNode PendingActionDb;
    /// <summary>
    /// State for one step of a chat-driven action. Sessions are stacked in ChatSession so a nested
    /// action can return to its parent.
    /// </summary>
    public class ChatSessionData {

        public CPathExpression Path;
        public string ActionName;
        public IDataSourceNode ActionData;
        public string PathInData;
        public string LastError;


        public bool ActionChanged;
        public string WarningName;
        public bool IsWarning;
        public string WarningSpecialField;
        public string WarningSpecialCode;
        public CPathExpression LinkRoot;
        public object LastResponse;
        public bool InAction;
        public string ResponseIntoField;
        public int ResponseIntoFieldStage;
        public string IntoParentField;
        public bool ResponseFillingList;
 
        public Dictionary<string, bool> ActionIgnoreFields = new Dictionary<string, bool>();
        public List<string> IgnoredWarnings = new List<string>();
        public int ResponseIntoFieldPage = 1;
        public System.Collections.Stack EnteredFields = new Stack();

        /// <summary>
        /// IgnoredWarnings is replaced with a new list rather than cleared, so a list obtained
        /// earlier keeps its contents. EnteredFields, LastResponse, ActionChanged and
        /// ResponseIntoFieldStage are left unchanged.
        /// </summary>
        internal void Reset() {
            this.ActionIgnoreFields.Clear();
		    LastError = null;
		    InAction = false;
		    Path = null;
		    ActionName = null;
		    ActionData = null;
		    PathInData = null;
		    IgnoredWarnings = new List<string>();

		    WarningName = null;
		    IsWarning = false;
		    WarningSpecialCode = null;
		    WarningSpecialField = null;
		    LinkRoot = null;
		    ResponseIntoField = null;
		    ResponseIntoFieldPage = 0;
		    ResponseIntoFieldPage = 1;
		    IntoParentField = null;
		    ResponseFillingList = false;
	    }
    }
    public Stack<ChatSessionData> ChatSession = new Stack<ChatSessionData>();

    public DateTime LastPost = DateTime.MinValue;
    string WebServer.IBasicCeliumSession.LastPostUrl
    {
        get
        {
            return lastPostUrl;
        }
        set
        {
            lastPostUrl = value;
        }
    }

    DateTime WebServer.IBasicCeliumSession.LastUpdated
    {
        get
        {
            return lastUpdated;
        }
        set
        {
            lastUpdated = value;
        }
    }
    double WebServer.IBasicCeliumSession.RemainingInPost
    {
        get
        {
            return remainingInPost;
        }
        set
        {
            remainingInPost = value;
        }
    }

    string WebServer.IBasicCeliumSession.LastPostResult
    {
        get
        {
            return lastPostResult;
        }
        set
        {
            lastPostResult = value;
        }
    }

    public CultureInfo CurrentCulture;
    /// <summary>
    /// Gives the pending-action view its reserved name so FindView and IsPendingAction recognise
    /// it.
    /// </summary>
    public WebPageInstance()
    {
        PendingAction = new ViewConfig();
        PendingAction.Name = PendingActionView;
        PendingAction.Title = "Pending Action";
    }

    /// <summary>
    /// Restores the host references that serialization drops, and initializes every configured
    /// view's query connection. It must run before views, subscriptions or pending actions use the
    /// host.
    /// </summary>
    public void OnLoadComplete(IQueryEngineHost ws)
    {
        host = ws;
        foreach (ViewConfig config in Views)
        {
            config.Host = ws;
            config.View.Initialize(ws, null);
        }
        PendingAction.Host = ws;
    }

    public List<string> Messages {
        get {
            return messages;
        }
    }

    /// <summary>
    /// Allow download connections to disconnect while we're in the middle of processing a request.  We maintain info about 
    /// them between accesses in this property.
    /// </summary>
    string lastPostUrl;
    DateTime lastUpdated;
    string lastPostResult;
    double remainingInPost;
    
  


    public bool Authenticated;
    public string UserName;
    public string Password;
    public string IPAddress;
    [NonSerialized]
    public ZenriNex.CeliumClipboardData Clipboard = new ZenriNex.CeliumClipboardData();
    public Radeo.Utilities.UserManager.User User;

    /// <summary>
    /// The reserved pending-action name is checked first, so a configured view with that name is
    /// never returned.
    /// </summary>
    public ViewConfig FindView(string name)
    {
        if (string.Compare(name, PendingActionView, true) == 0)
        {
            return this.PendingAction;
        }
        for (int x = 0; x < this.Views.Length; x++)
        {
            if (string.Compare (this.Views[x].Name, name, true) == 0)
                return Views[x];
        }
        return null;
    }
    public void Close()
    {
        // close all the views, then the pending action view
        foreach (ViewConfig v in this.Views)
        {
            v.Close();
        }



        if (PendingAction != null)
        {
            PendingAction.Close();
        }
    }
}
}
