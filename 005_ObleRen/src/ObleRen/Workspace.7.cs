/*
 * Holds the nested configuration types of the Workspace control: custom menu entries, business
 * rules together with their evaluation logic, and the project-wide settings. A Rule is filled from
 * serialized configuration and gets its query host in FinishedSetup. RunCheck then decides whether
 * the rule applies to an event's input, and Evaluate runs it according to RuleType. Evaluate
 * returns an ActionReturn whose Data stands in for the input, plus an abort flag. Several rule
 * types cast the host to Workspace to run scripts or read ProjConfig.DefaultDatabase, so
 * ProjectConfig settings feed rule evaluation. ProjectConfig exposes its fields through version
 * and app-description interfaces and raises Saving before it is serialized.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using calrora;
using Radeo.Utilities;
using ZenriNex;
using XmlDbAdapter;
using ControlLib;
using GenParser;
using static ObleRen.BizScript.QueryExpressions;
using XmlSchemaComplexType=ZenriNex.Schema.ComplexType;
using AppSharp.XAML;

namespace ObleRen
{
    public partial class Workspace : calrora.Splitter.SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable, IObjectContainer, IQueryEngineHost, IQueuedItemHost, ICeliumTempFileServer
    {
        /// <summary>
        /// A serializable menu entry; SubMenus nests further entries of the same type, so a whole
        /// menu tree serializes as one object graph.
        /// </summary>
        [Serializable()]
        public class CustomMenuItem
        {
            [Description("A unique name, without spaces, that identifies this menu item")]
            public string ID;
            public string Text;
            public ImageReference Icon;
            public string ShortcutKey;
            [ObjectSource(typeof(ICommandHandler))]
            public string VerbTarget;
            [InstanceReference("?CustomMenuItem/VerbTarget/$commands")]
            public string Verb;
            public CustomMenuItem[] SubMenus;

            /// <summary>
            /// Turns the stored key text back into a Shortcut by enum member name, so ShortcutKey
            /// must hold a member name such as one produced by Shortcut.ToString(). A name that
            /// matches no member makes Enum.Parse throw ArgumentException rather than fall back to
            /// None.
            /// </summary>
            public Shortcut GetKey()
            {
                if (ShortcutKey != null && ShortcutKey != "")
                {
                    return (Shortcut)Enum.Parse(typeof(Shortcut), ShortcutKey);
                }
                // Null and empty text both mean no shortcut.
                return Shortcut.None;
            }
        }

        /// <summary>
        /// A new instance starts enabled with a non-null empty Rules array, so code that walks
        /// Rules needs no null check unless something assigns null.
        /// </summary>
        [Serializable()]
        public class BusinessRulesConfig
        {
            public bool Enabled = true;
            /// <summary>
            /// An empty array rather than null keeps foreach over Rules valid on a fresh config.
            /// </summary>
            public Rule[] Rules = new Rule[] { };

            [Serializable()]
            public class Rule : AppSharp.XAML.IXAMLItem
            {
                /// <summary>
                /// Set only by FinishedSetup and read by GetActionInput; until FinishedSetup runs
                /// it is null. RunCheck and Evaluate take their own host parameter instead of this
                /// field.
                /// </summary>
                IQueryEngineHost host;

                // The names the code generator writes (BusinessRule, FieldDefinition ...) stand for the rule types evaluated below.
                public enum RuleTypes { Validation, Translation, PermissionCheck, Action, Alert, FieldLayoutRequest, NodePrepareRequest, DbfInternal_AddTagDocRef, DbfGeoCoding,
                    BusinessRule = Action, FieldDefinition = Action, FieldLayout = FieldLayoutRequest, RecordModification = NodePrepareRequest, DataDefinition = NodePrepareRequest, TagManagement = DbfInternal_AddTagDocRef, Geocoding = DbfGeoCoding }
                /// <summary>
                /// The alias names share values with the primary members, so NotAsync compares
                /// equal to Synchronous and Asynchronous equal to Async.
                /// </summary>
                public enum AsyncOptions { Synchronous, Async, Idle, IdleThrottled, NotAsync = Synchronous, Asynchronous = Async }

                public int ThrottleFilterPathItemLimit = -1;
                public bool ThrottleFilterForThisEventOnly = true;
                public bool Enabled = true;

                /// <summary>
                /// Key under which a drag-and-drop input carries the schema type of the dragged
                /// item; RunCheck reads it to compare against the type named by Check.
                /// </summary>
                public const string SourceSchemaTypeID = "SourceSchemaType";
                public RuleTypes RuleType;
                public string Script;
                public AsyncOptions Async;
                /// <summary>
                /// Any non-empty value makes RunChecks return true unless forceCheck is set, so the
                /// real test is deferred to the throttled processing.
                /// </summary>
                public string ThrottleFilter;
                [Description("The description of the action triggering this rule")]
                public string ActionName;
                [Description("The description of the rule")]
                public string Description;
                [Description("The event that we're handling")]
                [ObjectSource(typeof(IAction), typeof(ContainsActions))]
                public string EventPath;
                [Description("The expression that checks whether this rule should run")]
                public string Check;
                [Description("The expression that validates the input")]
                public string Validation;
                [Description("The title of the message displayed when the validation fails")]
                public string ValidationTitle;
                [Description("The message displayed when the validation fails")]
                public string ValidationMessage;
                [Description("Whether validation failure is treated as an error or warning")]
                public bool ValidationFailureIsError;
                [Description("A unique identifier associated with the validation error that is used to record future responses to the warning")]
                public string ValidationID;
                [Description("The Xml expression that defines the output")]
                public string UpdateXml;
                [Description("Any action to run using the data of the event")]
                [ActionSink("GetActionInput")]
                public ActionConfig Action;     

                [Description("List of groups the user must belong to in order to continue")]
                public string[] SecurityGroups;

                [Description("Details of the alert to raise when the condition is true")]
                public AlertDetailsConfig AlertDetails;
                [Serializable()]
                public class AlertDetailsConfig
                {
                    public bool ReportToUserMessage;
                    public bool ReportToEventLog;
                    public bool ReportToEMail;
                    public bool ReportToTrayBalloon;
                    public bool ReportToTrayPopup;

                    public bool Throttle;
                    public string ThrottleType;
                    public string EMailAddress;
                    public bool EMailIsHtml;
                    public string ActionName;
                    public string Message;
                    public string Title;
                }

                [Description("The field layout request")]
                [ObjectSource(typeof(IFieldLayoutService), typeof(ContainsActions))]
                public string FieldLayoutService;

                [Description("The node preparer request")]
                [ObjectSource(typeof(INodePrepareService), typeof(ContainsActions))]
                public string NodePreparerService;

                /// <summary>
                /// Resolves EventPath through the host stored by FinishedSetup and returns that
                /// event's Input schema. It returns null when the path does not resolve to an
                /// IBusinessEvent. It needs FinishedSetup to have run first, otherwise host is
                /// null.
                /// </summary>
                public Schema.ComplexType GetActionInput(object tag)
                {
                    IBusinessEvent evt = host.Resolve(EventPath) as IBusinessEvent;
                    if (evt == null)
                    {
                        return null;
                    }
                    return evt.Input;
                }


                /// <summary>
                /// Lets lists and editors show the rule by its Description, falling back to the
                /// fixed word "Rule" when Description is null or empty.
                /// </summary>
                public override string ToString()
                {
                    if (Description !=null && Description != "")
                    {
                        return Description;
                    }
                    return "Rule";
                }

                /// <summary>
                /// Callback handed to the expression engine in the Alert branch. Each name in an
                /// expression is resolved as a path against the node stored in engine.Tag. When the
                /// Tag is not an IDataSourceNode, null is passed as the node.
                /// </summary>
                object DataForExpression(GenParser.ExpressionEngine.ExpressionEngine engine, string name)
                {
                    IDataSourceNode node = engine.Tag as IDataSourceNode;
                    return DataSourceQuerySource.ResolvePath(name, node);
                }


                /// <summary>
                /// A linear, exact and case-sensitive search for warningCode in the list; a null
                /// list throws when enumerated.
                /// </summary>
                bool FindWarningCode(string[] warningCodesToIgnore, string warningCode)
                {
                    foreach (string id in warningCodesToIgnore)
                    {
                        if (id == warningCode)
                        {
                            return true;
                        }
                    }
                    return false;
                }

                /// <summary>
                /// Decides whether the rule applies to an event. A disabled rule never applies. A
                /// drag-and-drop event applies only if the dragged item's schema type matches the
                /// type Check names. Any other event is delegated to RunChecks without forcing, and
                /// RunChecks errors are rethrown with the rule and event names. The host parameter
                /// hides the field of the same name. The warningsToIgnore parameter is not
                /// consulted here.
                /// </summary>
                public bool RunCheck(object sender, IQueryEngineHost host, IBusinessEvent evt, IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] warningsToIgnore)
                {
                    if (!Enabled)
                    {
                        return false;
                    }

                    //if we're running a DrageDrop event we're filtering based upon item types
                    string schemaFilter = null;
                    // For drag-and-drop the condition is a schema type, not a list of field names,
                    // so evaluation takes a different path.
                    if (evt.DragDropEvent)
                    {
                        Schema.ComplexType filterType = host.Resolve(Check) as Schema.ComplexType;
                        Schema.ComplexType sourceType = input.GetChildData(Rule.SourceSchemaTypeID) as Schema.ComplexType;

                        if (filterType != null)
                        {
                            // Compares object references, so the source and filter must be the
                            // same resolved ComplexType instance, not just equal in name.
                            if (sourceType != filterType)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // A Check that does not resolve to a schema type is treated as a
                            // configuration error for drag-and-drop rules, instead of letting the
                            // rule apply.
                            throw new ApplicationException("The rule " + Description + " is not properly configured. The condition must be set to a valid schema");
                        }
                    }
                    else if( input != null && Check != null && Check != "" )
                    {
                        try 
                        {
                            return RunChecks(input, false);
                        }
                        catch (Exception ex)
                        {
                            // The wrapped message carries ActionName and the event name so the
                            // failing rule can be identified.
                            throw new ApplicationException("Error evaluating business rule " + this.ActionName + " (" + evt.Name + "): " + ex.Message);
                        }
                    }

                    return true;
                }

                /// <summary>
                /// Tests the comma-separated Check against the "newData" child of the input, or
                /// against the input itself when that child is missing. A "!name" token makes the
                /// result false as soon as that child exists. A plain token is counted as found,
                /// and the result is true once one such child exists, after which the remaining
                /// tokens are skipped. Example: Check "!Locked,Name" with data holding Name but not
                /// Locked passes the first token and is satisfied by the second, giving true. Check
                /// "!Locked" alone gives true whenever Locked is absent, because no plain token was
                /// found.
                /// </summary>
                public bool RunChecks(IDataSource input, bool forceCheck)
                {
                    //if there's a throttle filter and we're not forcing the check then we just need
                    //to fall through - the throttle test will happen during the event processing
                    if (!forceCheck && !string.IsNullOrEmpty(ThrottleFilter))
                        return true;

                    // Normalizing a null Check to "" lets Split run, and an empty list yields true
                    // below.
                    if (Check == null)
                        Check = "";

                    string check = Check;

                    string[] checkStatements = check.Split(',');
                    bool satisfied = false;
                    bool found = false;
                    foreach (string checkRaw in checkStatements)
                    {
                        //we want to try a basic validation
                        if (checkRaw != "")
                        {
                            if(satisfied)
                                break;
                            //test for the "not" operator
                            string checkStatement = checkRaw;

                            // Looked up per token, so each token is tested against the same node:
                            // the new data when the event supplies it.
                            IDataSourceNode node = input.GetChildData("newData") as IDataSourceNode;
                            if (node == null)
                                node = input as IDataSourceNode;

                            // Strips the "!" and fails immediately on presence, so a negated token
                            // can veto the rule only if it comes before a satisfied plain token.
                            if (checkStatement.StartsWith("!"))
                            {
                                checkStatement = checkStatement.Substring(1);
                                if (node.GetChildData(checkStatement) != null)
                                    return false;
                            }
                            else
                            {
                                if (node.GetChildData(checkStatement) != null)
                                    satisfied = true;
                                found = true;
                            }
                        }
                    }
                    // Only negated tokens, or none at all, means nothing positive was required, so
                    // the rule passes.
                    if (!found)
                        return true;
                    if (!satisfied)
                        return false;
                    return true;
                }


                /// <summary>
                /// Runs the rule and reports the outcome in an ActionReturn that starts successful
                /// with the original input as Data. The out parameter abort tells the caller
                /// whether to stop processing. Each RuleType takes its own branch. Branches that
                /// run scripts or read ProjConfig cast host to Workspace, which throws
                /// InvalidCastException for any other host type.
                /// </summary>
                public ActionReturn Evaluate(object sdr, IQueryEngineHost host, IBusinessEvent evt, IQuerySourceSession contextSource, string contextPath, IDataSource input, out bool abort, string[] warningsToIgnore)
                {
                    ActionReturn ret = new ActionReturn();
                    ret.Successful = true;
                    ret.Data = input;

                    string actionName;

                    actionName = ActionName;
                    abort = false;

                    // Translation returns at once, so nothing below this branch applies to it.
                    if (RuleType == RuleTypes.Translation)
                    {
                        XmlTranslator xt = new XmlTranslator();
                        // Makes a copy of the original node under its own schema and element name,
                        // so translated output can be merged back onto a full record rather than
                        // standing alone.
                        XmlInfoSet origData = new XmlInfoSet();
                        if (input is IDataSourceNode)
                        {
                            origData.SchemaElementName = ((IProvidesSchema)input).SchemaElementName;
                            origData.Schema = ((IProvidesSchema)input).Schema;
                            origData.MergeDeep((IDataSourceNode)input);
                        }
                        // The translator gets the UpdateXml template and the schema element of the
                        // input, so the input must implement IProvidesSchema even when it is not a
                        // node.
                        input = xt.Translate(host, input as IDataSourceNode, UpdateXml, ((IProvidesSchema)input).Schema.FindElement(((IProvidesSchema)input).SchemaElementName));

                        // When translation yields a node it is merged into the copy, and the
                        // merged copy becomes Data. Otherwise the raw translator result is
                        // returned.
                        if (input is IDataSourceNode)
                        {
                            origData.MergeDeep((IDataSourceNode)input);
                            ret.Data = origData;
                        }
                        else
                        {
                            ret.Data = input;
                        }
                        return ret;
                    }
                    else if (RuleType == RuleTypes.Alert)
                    {
                        {
                            // The alert expression is evaluated over the input with "table" and
                            // "query" as search paths. Names are looked up through
                            // DataForExpression.
                            if (Validation != null && Validation != "")
                            {
                                object finalResult = null;
                                try
                                {
                                    GenParser.ExpressionEngine.ExpressionEngine engine = new GenParser.ExpressionEngine.ExpressionEngine();
                                    engine.Tag = input;
                                    engine.SearchPaths = new string[] { "table", "query" };
                                    engine.DataSource = DataForExpression;
                                    finalResult = engine.ParseExpression(Validation);
                                }
                                catch (Exception ex)
                                {
                                    // Parse or evaluation errors are rethrown with HTML markup
                                    // around the message.
                                    throw new ApplicationException("The alert expression has generated an error: <p style='margin-top:0px'><i>" + ex.Message + "</i></p>");
                                }
                                // A result of exactly 1.0 throws NotSupportedException. Any other
                                // result, such as 0 or a string, falls through and returns ret
                                // unchanged.
                                if ((finalResult is double) && ((double)finalResult == 1))
                                {
                                    throw new NotSupportedException("Triggers no longer supported");
                                }
                            }
                        }
                    }
                    else if (RuleType == RuleTypes.Action)
                    {
                        // A missing action is reported through the host, but abort stays false, so
                        // processing of the event carries on.
                        if (Action == null)
                        {
                            host.ReportError(this, actionName, "Not Configured", "A rule associated with drag and drop is not configured", false, null);
                            abort = false;
                            return ret;
                        }

                        // The event's new data replaces the input when the action has no target
                        // object or expects exactly that schema element. The original input's Path
                        // is copied onto it, so later path-based lookups still address the same
                        // location.
                        if (input != null && input.GetChildData("newData") != null)
                        {
                            IDataSourceNode temp = input.GetChildData("newData") as IDataSourceNode;

                            if (Action.TargetObject == null || Action.GetActionInputType(host) == ((IProvidesSchema)temp).Schema.FindElement(((IProvidesSchema)temp).SchemaElementName))
                            {
                                string path = input.Path;
                                input = temp;
                                input.Path = path;
                            }
                        }

                        string evtName = evt.Name;
                        // The utility's frame stack is used as a depth guard: more than 30 entries
                        // aborts with an exception rather than risk endless recursion between
                        // rules.
                        Stack frame = Radeo.Utilities.Utility.StackFrame;
                        ActionReturn ar = null;

                        // Captured before the try so the finally block can time the whole action,
                        // including failures.
                        int startTime = Environment.TickCount;
                        ProfilerSettings.ProfileEntry pe = null;
                        try
                        {
                            if (frame.Count > 30)
                            {
                                throw new ApplicationException("Transaction aborted; too complex. (The transaction exhibits a risk of infinite recursion and has been aborted for security purposes)");
                            }

                            // The profile entry shows the event, the rule description, up to the
                            // first 15 characters of the script followed by "...", and the context
                            // path.
                            if (host.Profiler.Enabled)
                                pe = host.Profiler.LogIn(DateTime.Now, ActionName,
                                                            evt.Name + " (" + Description + ")",
                                                            Script != null ? Functions.Substring(null, Script, 0, 15) + "..." : "", contextPath, "", 0);

                            // A non-empty Script is used only when the action has no target
                            // object; otherwise the configured action runs and the script is
                            // ignored.
                            if (Action.TargetObject == null  && Script != null && Script.Length > 0)
                            {
                                try
                                {
                                    string url = "";
                                    string name = evt.Name;
                                    if (evt.Input != null)
                                    {
                                        // The label passed to RunScript gains the action name only
                                        // when the event has an input schema.
                                        name = name + " (" + ActionName + ")";
                                    }
                                    ar = ((Workspace)(object)host).RunScript(sdr, Script, contextSource, contextPath, (IDataSourceNode)input, false, warningsToIgnore, ref url, name);
                                }
                                catch (ActionReturn arst)
                                {
                                    ar = arst;
                                }
                                catch (Exception trex)
                                {
                                    trex.PreserveStackTrace();

                                    // Deadlock and abort exceptions are turned into a failed
                                    // result without a debug trace; other errors are traced first.
                                    if (!ZenriNex.Utility.CheckForDeadlock(trex) && !ZenriNex.Utility.CheckForAbortException(trex))
                                    {
                                        host.DebugTrace("Event", "Error in script: " + trex.ToString());
                                    }
                                    ar = new ActionReturn(trex);
                                }
                            }
                            else
                            {
                                // The configured action receives the possibly swapped input.
                                ar = Action.Run(sdr, host, contextSource, contextPath, (IDataSourceNode)input, false, warningsToIgnore);
                            }
                        }
                        finally
                        {
                            // Duration is logged even when the action threw, because this runs in
                            // finally. pe is only created when the profiler was enabled at entry.
                            if (host.Profiler.Enabled)
                            {
                                pe.MS = Environment.TickCount - startTime;
                                host.Profiler.LogOut(pe);
                            }
                        }

                        // A failed action copies its warnings into ret and sets abort. A
                        // successful one replaces Data and UnTypedData only where it supplied
                        // non-null values, so the input stays as Data otherwise.
                        if (!ar.Successful)
                        {
                            ret.AddWarning(ar.Warnings);
                            abort = true;
                        } else
                        {
                            if (ar.Data != null)
                            {
                                ret.Data = ar.Data;
                            }
                            if (ar.UnTypedData != null)
                            {
                                ret.UnTypedData = ar.UnTypedData;
                            }
                        }
                    }
                    else if (RuleType == RuleTypes.DbfGeoCoding)
                    {
                        bool mapPathExists = false;
                        // Only the event's new data is geocoded. Without it, or without schema
                        // Features, a fresh ActionReturn is returned in place of ret.
                        input = input.GetChildData("newData") as IDataSourceNode;

                        if (input == null)
                        {
                            return new ActionReturn();
                        }

                        XmlSchemaComplexType inputSchemaType = ((IProvidesSchema)input).Schema.FindElement(((IProvidesSchema)input).SchemaElementName);
                        if (inputSchemaType.Features == null)
                        {
                            return new ActionReturn();
                        }

                        // The five MapAddress entries are child names set in the schema's
                        // Features.
                        string[] sectionNames = new string[] { inputSchemaType.Features.MapAddress1, inputSchemaType.Features.MapAddress2, inputSchemaType.Features.MapAddress3,
                                                                               inputSchemaType.Features.MapAddress4, inputSchemaType.Features.MapAddress5 };

                        // mapPathExists is true when at least one of the five address children is
                        // present on the record; all five are checked, with no early exit.
                        foreach (string sectionName in sectionNames)
                        {
                            if (input.GetChildData(sectionName) != null)
                            {
                                mapPathExists = true;
                            }
                        }

                        // Without a default database file there is nowhere to write the result, so
                        // ret is returned unchanged, keeping the input as Data.
                        string fileName = ((Workspace)(object)host).ProjConfig.DefaultDatabase;
                        if (fileName == null || fileName == "")
                        {
                            return ret;
                        }
                        ObleRen.DbfSupport.DbfGeoCodeSupport gc = new ObleRen.DbfSupport.DbfGeoCodeSupport();
                        gc.ProcessGeoCode((Workspace)(object)host, (IDataSourceNode)input, contextPath, fileName, mapPathExists);
                    }
                    else if (RuleType == RuleTypes.DbfInternal_AddTagDocRef)
                    {
                        // Same requirement as geocoding: tag updates run only when a default
                        // database file is configured.
                        string fileName = ((Workspace)(object)host).ProjConfig.DefaultDatabase;
                        if (fileName == null || fileName == "")
                        {
                            return ret;
                        }
                        ObleRen.DbfSupport.DbfTagSupport support = new ObleRen.DbfSupport.DbfTagSupport();
                        support.ProcessDocumentTagUpdate((Workspace)(object)host, (IDataSourceNode)input, contextPath, fileName, false);
                    }
                    else if (RuleType == RuleTypes.FieldLayoutRequest)
                    {
                        // The configured service path is resolved through the host. When that
                        // fails, the rule's Script is used instead.
                        IFieldLayoutService fls = (IFieldLayoutService)(object)host.Resolve(this.FieldLayoutService);

                        if (fls == null)
                        {
                            if (Script != null)
                            {
                                string url = null;
                                // The script's ActionReturn is returned directly, bypassing ret.
                                return ((Workspace)(object)host).RunScript(sdr, Script, contextSource, contextPath, (IDataSourceNode)input, false, warningsToIgnore, ref url, "Field layout request");
                            }
                            else
                            {
                                // Neither a service nor a script: the error is reported and abort
                                // is set.
                                host.ReportError(this, actionName, "Not Configured", "A field layout service is not specified (or is invalid) in this business rule", false, null);
                                abort = true;
                                return ret;
                            }
                        }
                        else
                        {
                            try
                            {
                                // The service gets the input's schema element and its Path, and
                                // its layout is returned as UnTypedData while Data stays the
                                // input.
                                ret.UnTypedData = fls.GetFieldLayout(((IProvidesSchema)input).Schema.FindElement(((IProvidesSchema)input).SchemaElementName), input.Path);
                            }
                            catch (Exception e)
                            {
                                ArrayList arrayListResult = ret.Warnings == null ? new ArrayList() : new ArrayList(ret.Warnings);
                                ActionWarning warning = new ActionWarning();
                                warning.Details = warning.Title = e.Message;
                                arrayListResult.Add(warning);

                                abort = true;
                            }
                        }
                    }
                    else if (RuleType == RuleTypes.NodePrepareRequest)
                    {
                        // Record preparation follows the same pattern: use the resolved service if
                        // present, otherwise fall back to the rule's Script.
                        INodePrepareService fls = (INodePrepareService)(object)host.Resolve(this.NodePreparerService);

                        if (fls == null)
                        {
                            if (Script != null)
                            {
                                // The script path needs the default database: its query session
                                // supplies the result schema and start path. An empty file name
                                // returns ret unchanged.
                                string fileName = ((Workspace)(object)host).ProjConfig.DefaultDatabase;
                                if (fileName == null || fileName == "")
                                {
                                    return ret;
                                }
                                IQuerySourceSession qs = host.Resolve(fileName) as IQuerySourceSession;
                                ZenriNex.Schema stype;
                                string startPath;
                                qs.GetQueryResultSchema(out stype, out startPath);

                                // With no input, an empty record of the query result schema is
                                // created, so the script always has a node to fill.
                                if (input == null)
                                {
                                    input = new XmlInfoSet(stype, startPath);
                                }

                                string url = null;

                                // When the action comes from a web page, its multi-selection is
                                // passed to the script under the key "selection". The list of
                                // selected paths is passed when the type of the first path
                                // resolves against the selection schema. With no schema or no
                                // paths the key is set to null. When the type does not resolve,
                                // the key is left out.
                                WebViewServer.WebPageInstance wpsender = Radeo.Utilities.Utility.ActionSender.Sender as WebViewServer.WebPageInstance;

                                Hashtable extraParameters = new Hashtable();

                                if (wpsender != null)
                                {
                                    if (wpsender.CurrentMultiSelectionSchema != null)
                                    {
                                        if (wpsender.CurrentMultiSelectionPaths != null && wpsender.CurrentMultiSelectionPaths.Count > 0)
                                        {
                                            CPathExpression parse = CPathExpression.Compile(wpsender.CurrentMultiSelectionPaths[0]);
                                            Schema.ComplexType theType = parse.GetCType(wpsender.CurrentMultiSelectionSchema);

                                            if (theType != null)
                                            {
                                                extraParameters["selection"] = wpsender.CurrentMultiSelectionPaths;
                                            }
                                        }
                                        else
                                        {
                                            extraParameters["selection"] = null;
                                        }
                                    } else {
                                        extraParameters["selection"] = null;
                                    }
                                }

                                // The extra parameters are passed with the record; the script runs
                                // with the label "Record Preparer".
                                ActionReturn arr = ((Workspace)(object)host).RunScript(sdr, Script, contextSource, contextPath, (IDataSourceNode)input, false, warningsToIgnore, ref url, "Record Preparer", extraParameters);
                                // On success Data is the possibly filled input. If the script
                                // returned UnTypedData, that value replaces both fields, and Data
                                // becomes null when the value is not an IDataSource.
                                if (arr.Successful)
                                {
                                    ret.Data = input;
                                    ret.UnTypedData = ret.Data;

                                    if (arr.UnTypedData != null)
                                    {
                                        ret.Data = arr.UnTypedData as IDataSource;
                                        ret.UnTypedData = arr.UnTypedData;
                                    }
                                } else
                                {
                                    // A failed script result is thrown, since ActionReturn is
                                    // throwable, rather than turned into abort.
                                    throw arr;
                                }
                            }
                            else
                            {
                                host.ReportError(this, actionName, "Not Configured", "A node preparer service is not specified (or is invalid) in this business rule", false, null);
                                abort = true;
                                return ret;
                            }
                        }
                        else
                        {
                            try
                            {
                                // The service builds a default record from the context path and
                                // input. Data is replaced only when that result is an IDataSource;
                                // otherwise Data keeps the input.
                                ret.UnTypedData = fls.GetDefault(null, contextPath, (IDataSourceNode)input);
                                if (ret.UnTypedData is IDataSource)
                                {
                                    ret.Data = ret.UnTypedData as IDataSource;
                                }
                            }
                            catch (Exception e)
                            {
                                ArrayList arrayListResult = ret.Warnings == null ? new ArrayList() : new ArrayList(ret.Warnings);
                                ActionWarning warning = new ActionWarning();
                                warning.Details = warning.Title = e.Message;
                                arrayListResult.Add(warning);
                                // As in the field layout branch, a service exception sets abort
                                // and ret is still returned.
                                abort = true;
                            }
                        }
                    }
                    return ret;
                }
                #region IXAMLItem Members

                /// <summary>
                /// Called once the object has been built from XAML. It fetches the query host from
                /// the provider so GetActionInput can resolve EventPath.
                /// </summary>
                public void FinishedSetup(IServiceProvider host)
                {
                    this.host = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
                }

                #endregion
            }

        }

        [Serializable()]
        public partial class ProjectConfig : IRestartable, ISerializePrepare, IVersionInformation, IAppDescription
        {
            /// <summary>
            /// Also served as AppName for version information and as ShortName for the app
            /// description.
            /// </summary>
            public string ShortName;
            public string Title;
            public string LogoText;
            public string AppLinks;
            [XamlLocalizable]
            public object Description;
            [XamlLocalizable]
            public object Copyright;
            public string Version;
            public bool Beta;
            public string Company;
            public string ShortCompany;
            public Color ThemeTextColor;
            public Color ThemeColor1;
            public Color ThemeColor2;
            public Color ThemeColor3;
            public ThemeEffectStyle ThemeEffect;
            public string WebsiteUrl;
            // The geocoding service DbfGeoCodeSupport asks (a setting, so a try can point it at 127.0.0.1).
            public string GeoCoderUrl = "https://maps.googleapis.com/maps/api/geocode/xml";
            public string SupportPage;
            public string AppFavIconFile;
            public bool AlternativeLicensing;
            public bool ShowGotoLinks;
            public bool WebModeNonAdminDataView;
            public bool SingleSessionPerUser;
            public bool IsMultiTenancy;
            public string FooterEdit;
            public string FooterDisplay;
            public ArrayList AppHelp;
            [NonSerialized]
            public string LoginLogFile;
            public bool RequireAdminForSystemPages;
            public bool DisableExternalRedirects;
            public bool CreatedFromPro;
            public double DefaultFontSize;
            public double MaxAppWidth;
            public ZenriNex.BookmarkEntry[] AppBookmarks;
            public string CasualUserEditMessage;
            public string AlternateUpgradeLink;

            public bool RunsInHostedEnvironment;
            public bool PrimarilyWebMode;
            public bool ShowHomePage;
            public bool SearchEnabled;
            public string InstalledModules;
            public string AuthenticationFunction;
            public string AuthenticationFunctionCode;
            public string ResetPasswordFunction;
            public string ResetPasswordFunctionCode;
            public string ErrorHandlerFunction;
            public string ErrorHandlerFunctionCode;
            public string SpecialPageFunction;
            public string SpecialPageFunctionCode;
            public string SystemLogFunction;
            public string SystemLogFunctionCode;
            public BannerContentType BannerContent; 
            
            [Description("List of global actions")]
            public ZenriNex.TypeServices.Action[] GlobalActions;

            [Description("List of import/export objects")]
            public ImportExporter[] ImportExporters;

            [Description("Whether to show report selector")]
            public bool ShowReportButton;
            public CustomFieldViewerConfig[] CustomFieldViewers;
            public bool AutoLoadLastFile;

            [Description("The name of the sample data file, in the program folder, if supplied")]
            public string SampleDataFile;

            [Description("List of options presented to the user, accessible from actions etc.")]
            public UserOptionItem[] UserOptions;

            [DefaultValue(false), Description("If true, only one instance of this application can run concurrently")]
            public bool SingleInstance;

            /// <summary>
            /// Fields with RestartOnChange are tied to RestartOnPropertyChange, which forwards to
            /// the owning Workspace.
            /// </summary>
            [RestartOnChange()]
            public bool ShowViewSelector;

            [RestartOnChange()]
            public ImageReference SmallIcon;

            [RestartOnChange()]
            public LargeImageReference LargeIcon;

            /// <summary>
            /// Hidden from property editors and not serialized, so it holds only run-time state.
            /// </summary>
            [NonSerialized, Browsable(false)]
            public string LargeIconMoniker;

            [ObjectSource(typeof(IFileManager))]
            [RestartOnChange()]
            public string FileManagerSource;

            [ObjectSource(typeof(IPrintingSource))]
            [RestartOnChange()]
            public string DefaultPrintSource;
            /// <summary>
            /// A file name that business rules use both as a database file and as a path resolved
            /// to a query session. When it is empty, the geocoding, tagging and record-preparer
            /// script branches return early.
            /// </summary>
            public string DefaultDatabase;

            public ScheduledJob[] ScheduledJobs;
            
            /// <summary>
            /// The owning Workspace. It must be set before RestartOnPropertyChange is called, which
            /// dereferences it.
            /// </summary>
            internal Workspace Owner;
            /// <summary>
            /// Raised by PreSerializePreparation so listeners can push pending state into the
            /// fields before they are written.
            /// </summary>
            public event EventHandler Saving;

            public string ServerNamePath;
            public string PublishSubFolders;

            public bool GuestSignUp;
            public string LoginPageText;

            /// <summary>
            /// Forwards to the owner, which handles the restart for the given tag.
            /// </summary>
            public void RestartOnPropertyChange(object tag)
            {
                Owner.RestartOnPropertyChange(tag);
            }

            #region ISerializePrepare Members

            /// <summary>
            /// Fires Saving with null sender and null arguments, so handlers must not depend on
            /// either. Nothing happens when there are no subscribers.
            /// </summary>
            public void PreSerializePreparation(object parent)
            {
                if (Saving != null)
                {
                    Saving(null, null);
                }
            }

            public void PostSerialize(object parent)
            {
            }

            #endregion

            #region IVersionInformation Members
            /// <summary>
            /// The interface properties only mirror fields and are marked PropertyNonSerialized so
            /// they are not written a second time.
            /// </summary>
            [PropertyNonSerialized]
            string IVersionInformation.AppName
            {
                get { return ShortName; }
            }

            [Browsable(false), PropertyNonSerialized]
            bool IVersionInformation.IsBeta
            {
                get { return Beta; }
            }

            [PropertyNonSerialized]
            string IVersionInformation.AppVersion
            {
                get { return Version; }
            }

            [PropertyNonSerialized]
            bool IVersionInformation.RunsInHostedEnvironment
            {
                get { return RunsInHostedEnvironment; }
            }

            [PropertyNonSerialized]
            bool IVersionInformation.IsMultiTenancy
            {
                get { return IsMultiTenancy; }
            }
            #endregion

            #region IAppDescription Members

            string IAppDescription.ShortName
            {
                get { return ShortName; }
            }

            string IAppDescription.Title
            {
                get { return Title; }
            }

            string IAppDescription.Version
            {
                get { return Version; }
            }

            string IAppDescription.Company
            {
                get { return Company; }
            }

            /// <summary>
            /// Reads ComID from the icon reference, so a null LargeIcon makes this getter throw
            /// NullReferenceException; the same holds for SmallIcon below.
            /// </summary>
            string IAppDescription.LargeIcon
            {
                get { return LargeIcon.ComID; }
            }

            string IAppDescription.SmallIcon
            {
                get { return SmallIcon.ComID; }
            }

            bool IAppDescription.Beta
            {
                get { return Beta; }
            }

            string IAppDescription.Copyright
            {
                get { return Radeo.Utilities.Utility.ToString(Copyright); }
            }

            string IAppDescription.Description
            {
                get { return Radeo.Utilities.Utility.ToString(Description); }
            }

            Color IAppDescription.ThemeColor1
            {
                get { return ThemeColor1; }
            }

            Color IAppDescription.ThemeColor2
            {
                get { return ThemeColor2; }
            }

            Color IAppDescription.ThemeColor3
            {
                get { return ThemeColor3; }
            }

            Color IAppDescription.ThemeTextColor
            {
                get { return ThemeTextColor; }
            }


            bool IAppDescription.AutoLoadLastFile
            {
                get { return AutoLoadLastFile; }
            }

            /// <summary>
            /// The theme effect is given as the text form of the stored value rather than the value
            /// itself.
            /// </summary>
            string IAppDescription.ThemeEffect
            {
                get { return ThemeEffect.ToString(); }
            }

            string IAppDescription.DefaultDatabase
            {
                get { return DefaultDatabase; }
            }

            #endregion
        }

    }
}
