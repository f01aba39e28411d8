/*
 * Decides whether a data change needs approval from a workflow group. When it does, the change is
 * turned into a request stored in a configured inbox. VerifyOperation asks GetGovernanceGroups
 * which groups govern a path and throws CeliumRequiresAssociateVerification for the first group
 * the current sender does not support. The first lookup for a schema loads group definitions from
 * the workflow database and records governance entries on complex types through the
 * ApplyWorkflowGovernance overloads. Callers then pass the action result to a CheckException
 * method, which finds that exception among the warnings and has CreateMessage write the request.
 * DescribeNodeFormat and DescribePath render records and paths as readable text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using static ZenriNex.Schema;
using System.Text.RegularExpressions;
using XmlDbAdapter;
using Radeo.Utilities;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace ObleRen
{
    /// <summary>
    /// Holds only static members and keeps no instance state; the governance cache is stored on the
    /// Schema objects reached through ComplexType.OwnerSchema.
    /// </summary>
    public class WorkflowHelper
    {
        /// <summary>
        /// Returns true when workflow is not configured or when every governing group is among the
        /// sender's supported groups. Otherwise it throws for the first unsupported group, in the
        /// order GetGovernanceGroups returns them. It never returns false, and host must be a
        /// Workspace because of the cast.
        /// </summary>
        public static bool VerifyOperation(IQueryEngineHost host, string defaultDatabase, ComplexType ctype, CPathExpression path, IDataSourceNode changes)
        {
            // A null WorkflowSettings switches workflow off entirely, so no group lookup or
            // database access happens.
            if (((Workspace)host).ProjConfig.WorkflowSettings == null)
                return true;

            List<string> groups = GetGovernanceGroups(host, defaultDatabase, ctype, path, changes);

            if (groups.Count > 0)
            {
                // Only key presence counts here; the bool values stored in the dictionary are not
                // read.
                Dictionary<string, bool> enabledGroups = Radeo.Utilities.Utility.ActionSender.WorkflowGroupSupporters;

                foreach (string group in groups)
                {
                    // The exception carries the type, the path text and the group name;
                    // HasWorkflowException later looks for it among the warnings of an action
                    // result.
                    if (enabledGroups.ContainsKey(group) == false)
                        throw new CeliumRequiresAssociateVerification(ctype, path.ToString(), group);
                }
            }
            return true;
        }

        /// <summary>
        /// Passes null changes, so any condition attached to a governance entry is evaluated
        /// without change data.
        /// </summary>
        public static List<string> GetGovernanceGroups(IQueryEngineHost host, string defaultDatabase, ComplexType ctype, CPathExpression path)
        {
            return GetGovernanceGroups(host, defaultDatabase, ctype, path, null);
        }

        /// <summary>
        /// Works in two phases: a one-time load that registers governance for the whole schema,
        /// then a lookup of the entries registered on ctype whose governed path equals path. The
        /// result can contain the same group name more than once if several managers match.
        /// </summary>
        public static List<string> GetGovernanceGroups(IQueryEngineHost host, string defaultDatabase, ComplexType ctype, CPathExpression path, IDataSourceNode changes)
        {
            Workspace ws = (Workspace)host;

            // The cache date stays at NullDate until a load completes; once it is set, later calls
            // go straight to the lookup phase.
            if (ctype.OwnerSchema.WorkflowGroupsCacheDate == Radeo.Utilities.Utility.NullDate)
            {
                lock (ctype.OwnerSchema.WorkflowGroupsCacheLock)
                {
                    // The workflow database name is needed only when the cache has to be loaded.
                    if (defaultDatabase == null)
                        throw new ApplicationException("This operation requires workflow, but the workflow configuration is not complete: Workflow database not defined.");

                    // One session is opened here and reused for the group list query and every
                    // per-group assignment query.
                    IQuerySourceSession source = host.Resolve(defaultDatabase) as IQuerySourceSession;
                    QuerySource iq = source.StartSession();

                    QuerySource.QueryRequestDetails dets = new QuerySource.QueryRequestDetails();

                    // The compiled group list path is the base that each per-group query clones
                    // and narrows.
                    CPathExpression c = CPathExpression.Compile(ws.ProjConfig.WorkflowSettings.GroupListPath);

                    IDataSourceSequence list = (host.RunSnapshotQuery(iq, c, dets) as IDataSourceSequence);

                    ArrayList errors = new ArrayList();

                    foreach (IDataSourceNode node in list)
                    {
                        // Errors for a single group or assignment are collected rather than
                        // thrown, so the remaining groups still register their governance.
                        try
                        {
                            if (ws.ProjConfig.WorkflowSettings.GroupNameField == null)
                                throw new ApplicationException("This operation requires workflow, but the workflow configuration is not complete: Group name field not supplied.");
                            string groupName = ((string)node.GetChildData(ws.ProjConfig.WorkflowSettings.GroupNameField));

                            // c2 narrows the group list to this group's record by ID; c3 then
                            // appends GovernanceField to reach that group's assignment records.
                            CPathExpression c2 = c.Clone();
                            c2.AppendPredicate("ID", node.GetChildData("ID"));

                            CPathExpression c3 = c2.Clone();
                            c3.AddPath(ws.ProjConfig.WorkflowSettings.GovernanceField);

                            IDataSourceSequence assigns = (host.RunSnapshotQuery(iq, c3, dets) as IDataSourceSequence);

                            foreach (IDataSourceNode assign in assigns)
                            {
                                try
                                {
                                    // Condition may be null. The member-initiated flag defaults to
                                    // false when the field is missing or not a bool.
                                    string condition = (string)assign.GetChildData("Condition");
                                    object membervis = assign.GetChildData("OnlyForMemberInitiated");
                                    bool memberVisOnly = false;
                                    if (membervis is bool) memberVisOnly = (bool)membervis;

                                    // This field holds the text of the governed path, which is
                                    // compiled and registered below.
                                    string path2 = ((string)assign.GetChildData(ws.ProjConfig.WorkflowSettings.GovernancePathField));
                                    if (path2 == null)
                                        throw new ApplicationException("The workflow for group " + node + " is invalid. The path field " + ws.ProjConfig.WorkflowSettings.GovernancePathField + " is empty");

                                    ApplyWorkflowGovernance(ctype.OwnerSchema, groupName, condition, CPathExpression.Compile(path2), memberVisOnly);
                                }
                                catch (Exception ex)
                                {
                                    errors.Add(ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errors.Add(ex);
                        }
                    }
                    // Set even when errors were collected, so later calls do not load again.
                    ctype.OwnerSchema.WorkflowGroupsCacheDate = DateTime.Now;

                    // Only the first collected error is rethrown; governance registered before it
                    // stays in place.
                    if (errors.Count > 0)
                        throw (Exception)errors[0];
                }
            }
            // GetList returns the governed paths recorded for each manager key.
            DupDictionary<ComplexType.WorkflowManager, CPathExpression> govern = ctype.GetWorkflowGovernor();
            List<string> retGroups = new List<string>();

            foreach (ComplexType.WorkflowManager key in govern.Keys)
            {
                foreach(CPathExpression pKey in govern.GetList(key))
                {
                    // An entry applies only when its recorded governance path equals the requested
                    // path.
                    if (CPathExpression.Compare(pKey, path))
                    {
                        bool canApply = true;
                        // A condition is evaluated only when the manager was registered for this
                        // same type name; otherwise the path match alone decides.
                        if (string.IsNullOrEmpty(key.Condition) == false && key.CTypeName == ctype.Name)
                        {
                            // A false result, a non-bool result or an evaluation error removes
                            // this group.
                            if (!EvaluateCondition(host, changes, path, key.Condition))
                                canApply = false;
                        }
                        // For member-initiated entries, the group applies only if the current user
                        // appears in that group's UserList.
                        if (key.MemberInitiatedOnly)
                        {
                            QuerySource.QueryRequestDetails dets = new QuerySource.QueryRequestDetails();

                            CPathExpression c2 = CPathExpression.Compile(ws.ProjConfig.WorkflowSettings.GroupListPath);
                            // Builds a query of the form group list filtered by group name, then
                            // UserList, then a User predicate. The predicate value is the text of
                            // the current user's record path, narrowed by that user's ID.
                            c2.AppendPredicate(ws.ProjConfig.WorkflowSettings.GroupNameField, key.GroupName);
                            c2.AddPath("UserList");

                            CPathExpression c3 = CPathExpression.Compile(((Workspace)host).ProjConfig.UsersDatabase.UserListPath);
                            c3.AppendPredicate("ID", ((IDataSource)(Utility.ActionSender.User.RecordData as IDataSourceNode)).GetChildData("ID"));

                            c2.AppendPredicate("User", c3.ToString());

                            IQuerySourceSession source = host.Resolve(defaultDatabase) as IQuerySourceSession;
                            QuerySource iq = source.StartSession();

                            IDataSourceNode result = host.RunSnapshotQueryNode(iq, c2, null);

                            // No matching membership record means the current user is not in the
                            // group.
                            if (result == null)
                                canApply = false;
                        }
                        if (canApply)
                        {
                            retGroups.Add(key.GroupName);
                            // Stops after the first matching path for this manager, so one manager
                            // adds its group at most once.
                            break;
                        }
                    }
                }
            }
            return retGroups;
        }

        /// <summary>
        /// Returns true only when the expression yields the boolean true. Exceptions are written to
        /// the debug trace under "Workflow" and count as false instead of propagating.
        /// </summary>
        private static bool EvaluateCondition(IQueryEngineHost host, IDataSourceNode changes, CPathExpression path, string expr)
        {
            BizScript.QueryExpressions exprs = new BizScript.QueryExpressions();
            exprs.Host = host;

            try
            {
                object ret = exprs.Evaluate(host, changes, path, expr);
                if (ret is bool)
                    return ((bool)ret);
                else
                    return false;
            }
            catch (Exception err)
            {
                host.DebugTrace("Workflow", "Error evaluating condition for user group for path " + path.ToString() + ": " + err.ToString());
                return false;
            }
        }


        /// <summary>
        /// Registers a manager for groupName on the type at path, always keyed to the root govPath,
        /// then recurses into that type's element fields. Sub-elements are therefore recorded as
        /// governed under the root path.
        /// </summary>
        private static void ApplyWorkflowGovernance(CPathExpression govPath, Schema schema, string groupName, string condition, string conditionCType,  CPathExpression path, String textPath, Hashtable typesDone, bool memberInitiatedOnly)
        {
            ComplexType ctype = path.GetCType(schema);

            ComplexType.WorkflowManager wfm = new ComplexType.WorkflowManager();
            wfm.GroupName = groupName;
            // The condition is kept only on types whose name equals the type at the root
            // governance path; other descendants get no condition.
            wfm.Condition = (ctype.Name == conditionCType) ?
                 condition : null;
            wfm.CTypeName = ctype.Name;
            wfm.MemberInitiatedOnly = memberInitiatedOnly;

            ctype.GetWorkflowGovernor().Add(wfm, govPath);

            String pathUsed = textPath;
            // Once a condition is attached, recursion stops, so conditional governance does not
            // spread to sub-elements.
            if (string.IsNullOrEmpty(wfm.Condition) == false)
                return;

            foreach (ElementField field in ctype.Fields.Values)
            {
                if (field.FieldType == ElementField.ElementFieldType.Element)
                {
                    CPathExpression fieldPath = path.Clone();
                    fieldPath.AddPath(field.Name);

                    string newItem = pathUsed + "/" + field.Name;

                    // Guards against endless recursion on self-referencing types. For pathUsed
                    // "Orders/Items" and field Items, neither split finds a match, so recursion
                    // goes to "Orders/Items/Items". There, splitting on "/Items/" gives two
                    // pieces, so it stops. A field name can repeat at most once along a path.
                    if (pathUsed.Split(new string[] { "/" + field.Name + "/" }, StringSplitOptions.RemoveEmptyEntries).Length <= 1 &&
                        pathUsed.Split(new string[] { "/" + field.Name + "[" }, StringSplitOptions.RemoveEmptyEntries).Length <= 1)
                    {
                        // Passes the same govPath on, so every descendant is registered under the
                        // original governance path.
                        ApplyWorkflowGovernance(govPath, schema, groupName, condition, conditionCType, fieldPath, newItem, typesDone, memberInitiatedOnly);
                    }
                }
            }
        }


        /// <summary>
        /// Entry point used while loading groups. It rejects paths that resolve to no type, then
        /// starts recursion with path as both the governance key and the starting point.
        /// </summary>
        private static void ApplyWorkflowGovernance(Schema schema, string groupName, string condition, CPathExpression path, bool memberInitiated)
        {
            ComplexType ctype = path.GetCType(schema);
            if (ctype == null)
                throw new ApplicationException("The user group: " + groupName + " has an invalid governance set: " + path.ToString() + ", Please see an administrator.");

            ApplyWorkflowGovernance(path, schema, groupName, condition, ctype.Name, path, path.ToString(), new Hashtable(), memberInitiated);
        }

        /// <summary>
        /// Returns null when the result holds no workflow exception. Otherwise it writes the inbox
        /// request, clears the warnings, marks the action successful and returns the message for
        /// the user.
        /// </summary>
        public static string CheckExceptionForUpdateOrNew(IQueryEngineHost host, ActionReturn ret, bool isnew, IDataSourceNode iset, string path, string[] ignoreWarnings)
        {
            CeliumRequiresAssociateVerification err = HasWorkflowException(ret);

            if (err == null)
                return null;

            // isnew chooses between Insert and Update; no action ID applies to record changes.
            string msg = CreateMessage(host, err, isnew ? ActionType.Insert : ActionType.Update, iset, null, path);
            ret.ClearWarnings();
            ret.Successful = true;
            return msg;
        }

        /// <summary>
        /// Builds and inserts an inbox record describing the blocked action and returns a fixed
        /// confirmation text. Permissioning is switched off for these writes and switched back on
        /// in finally, even if an insert throws.
        /// </summary>
        private static string CreateMessage(IQueryEngineHost host, CeliumRequiresAssociateVerification ex, ActionType actionType, IDataSourceNode node, string actionID, string path)
        {
            // Runs before any inbox record is built or written.
            Utility.AbortTxnAndContinue();

            try
            {
                Utility.ActionSender.PermissioningEnabled = false;

                WorkflowSettingsConfig settings = ((Workspace)host).ProjConfig.WorkflowSettings;
                IQuerySourceSession inbox = host.Resolve(settings.Database) as IQuerySourceSession;
                Schema schema;
                string ename;
                ((ISchemaSource)inbox).GetQueryResultSchema(out schema, out ename);

                // The inbox item's type is the element at GroupListPath plus InBoxField in the
                // workflow database schema.
                ComplexType ctype = CPathExpression.Compile(settings.GroupListPath + "/" + settings.InBoxField).GetCType(schema);

                XmlInfoSet newinfo = new XmlInfoSet(schema, ctype.Name);
                newinfo["ID"] = Guid.NewGuid().ToString();

                string message = "This action will be verified by the '" + ex.Group + "' group. Notification of the response will be sent via email.";

                newinfo[settings.DateField] = DateTime.Now;

                // For an insert on a type titled Order, the subject becomes the user name followed
                // by " wants to insert a 'Order' record". For transactions the action ID replaces
                // the title.
                string subject = Radeo.Utilities.Utility.ActionSender.UserName + " wants to ";
                switch (actionType)
                {
                    case ActionType.Delete:
                        subject += "delete a '$' record";
                        break;
                    case ActionType.Insert:
                        subject += "insert a '$' record";
                        break;
                    case ActionType.Update:
                        subject += "update a '$' record";
                        break;
                    case ActionType.Transaction:
                        subject += "enter a(n) '$' transaction";
                        break;
                }

                string t = ex.CType.GetTitle();
                if (actionType == ActionType.Transaction)
                    t = actionID;
                subject = subject.Replace("$", t);

                string body = subject;

                subject = body;

                body += " at %";

                CPathExpression govPath = CPathExpression.Compile(ex.Path);
                // The node is pointed at the governed path before it is described.
                if (node != null)
                    node.Path = ex.Path;
                // "%" is replaced with the readable path from DescribePath, for example
                // "Customers: Acme / Orders".
                body = body.Replace("%", DescribePath(host, govPath));

                List<FileData> files = new List<FileData>();

                // Delete requests carry no node, so they get no details section.
                if (actionType != ActionType.Delete)
                {
                    body += " with the following details:\r\n\r\n";
                    StringBuilder strb = new StringBuilder();
                    DescribeNode("", 1, host, node, strb, files);

                    body += strb.ToString();
                }
                newinfo[settings.MessageField] = body;
                newinfo[settings.OperationField] = actionType.ToString();
                newinfo[settings.PathField] = path;
                newinfo[settings.SubjectField] = subject;

                string supp = "";

                // Stores the sender's supported groups as a pipe-terminated list: groups A and B
                // give "A|B|", and no groups give an empty string.
                foreach(string sKey in Utility.ActionSender.WorkflowGroupSupporters.Keys)
                {
                    supp += sKey + "|";
                }

                newinfo[settings.AcceptedByField] = supp;

                if (node != null)
                {
                    if (node is XmlInfoSet)
                        (node as XmlInfoSet).Name = null;
                    // XMLField holds the element name, the action ID and the rendered node wrapped
                    // in Root, separated by "|$$|". An XmlInfoSet's Name is cleared before
                    // rendering.
                    newinfo[settings.XMLField] = node.SchemaElementName + "|$$|" + actionID + "|$$|" + "<Root>" + node.Render(true) + "</Root>";
                }
                else
                {
                    // Without a node, only the type at the path and one separator are stored.
                    newinfo[settings.XMLField] = CPathExpression.Compile(path).GetCType(schema) + "|$$|";
                }
                newinfo[settings.UserIDField] = Radeo.Utilities.Utility.ActionSender.UserName;
                newinfo[settings.TransactionIDField] = Guid.NewGuid().ToString();

                QuerySource.QueryRequestDetails dets = new QuerySource.QueryRequestDetails();

                CPathExpression c2 = CPathExpression.Compile(settings.GroupListPath);
                c2.AppendPredicate(settings.GroupNameField, ex.Group);
                IDataSourceNode group = host.RunSnapshotQuery(inbox.StartSession(), c2, dets) as IDataSourceNode;

                // After the group is found by name, the name predicate is swapped for an ID
                // predicate so the insert path addresses that record directly.
                c2.GetLastPathItem().ClearPredicates();
                c2.AppendPredicate("ID", group.GetChildData("ID")); 

                // If the first path step has no predicate, the first record of that top-level
                // element is fetched and pinned by ID, so the inbox path has a single parent.
                if (c2.Path[0].HasPredicate() == false)
                {
                    CPathExpression c3 = new CPathExpression();
                    c3.AddPath(c2.Path[0].Name);

                    IDataSourceNode node2 = host.RunSnapshotQuery(inbox.StartSession(), c3, dets) as IDataSourceNode;

                    c2.Path[0].GetPredicate().AddPredicate("ID", node2.GetChildData("ID"));
                }

                c2.AddPath(settings.InBoxField);

                // Each insert opens a fresh session through inbox.StartSession().
                host.RunDataSourceInsert(host, "Insert", inbox.StartSession().InsertAction, c2.ToString(), newinfo);

                // c2 is narrowed to the new inbox item so attachments are inserted as its
                // FileAttachments children.
                c2.AppendPredicate("ID", newinfo.GetChildData("ID"));
                if (files.Count > 0)
                {
                    // One FileAttachments record is inserted per collected file, each with its own
                    // session.
                    foreach (FileData dt in files)
                    {
                        XmlInfoSet newinfo2 = new XmlInfoSet(newinfo.Schema, newinfo.SchemaElementName + "FileAttachments");
                        newinfo2["File"] = dt;
                        host.RunDataSourceInsert(host, "Insert", inbox.StartSession().InsertAction, c2.ToString() + "/FileAttachments", newinfo2);
                    }
                }

                return message;
            }
            finally
            {
                Utility.ActionSender.PermissioningEnabled = true;
            }
        }

        
        /// <summary>
        /// Appends the HTML that HtmlNode produces for the node and appends nothing when node is
        /// null. An XmlInfoSet without a schema gets one inferred as "Default" first.
        /// </summary>
        public static void DescribeNode(string typeNameOverride, int indent, IQueryEngineHost host, IDataSourceNode node, StringBuilder str, List<FileData> files)
        {
            BizScript.QueryExpressions exprs = new BizScript.QueryExpressions();
            exprs.Host = host;
            
            if (node == null)
                return;

            if (((IProvidesSchema)node).Schema == null && node is XmlInfoSet)
                ((XmlInfoSet)node).InferSchema("Default");

            ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);

            str.Append(BizScript.QueryExpressions.Functions.HtmlNode(exprs, node));
        }

        /// <summary>
        /// Shorthand for DescribeNodeFormat with HTML output.
        /// </summary>
        public static void DescribeNodeHtml(string typeNameOverride, int indent, IQueryEngineHost host, IQuerySourceSession qry, CPathExpression cpath, IDataSourceNode node, StringBuilder str, List<FileData> files)
        {
            DescribeNodeFormat(typeNameOverride, indent, host, qry, cpath, node, str, files, WorkflowHelper.NodeOutputFormat.Html);
        }

        public enum NodeOutputFormat { Html, Text, Csv }

        /// <summary>
        /// Recursively renders a node into str. HTML output opens a table per node. A title line is
        /// written at indent 0 in every format and at deeper levels only for Csv. Fields are
        /// visited in GetSortedFields order; nested nodes recurse at indent+1, sequence items at
        /// indent+2, and scalars are formatted. An error in one field is traced and that field is
        /// skipped.
        /// </summary>
        public static void DescribeNodeFormat(string typeNameOverride, int indent, IQueryEngineHost host, IQuerySourceSession qry, CPathExpression cpath, IDataSourceNode node, StringBuilder str, List<FileData> files, NodeOutputFormat format)
        {
            BizScript.QueryExpressions exprs = new BizScript.QueryExpressions();
            if (node == null)
                return;

            if (((IProvidesSchema)node).Schema == null && node is XmlInfoSet)
                ((XmlInfoSet)node).InferSchema("Default");

            ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);

            if (format == WorkflowHelper.NodeOutputFormat.Html)
                str.Append("<table style='border-spacing: 3px; padding: 2px; min-width: 50%; font-size: inherit; border: 1px dotted gray'>");

            if (indent == 0)
            {
                if (format == WorkflowHelper.NodeOutputFormat.Html)
                    str.Append("<tr><td style='border-bottom: 1px dotted gray;' colspan=2>" + ctype.GetTitle().ToString() + "</td></tr>");
                else
                    str.Append("\r\n\r\n" + ctype.GetTitle() + "\r\n");
            }
            else if (format == WorkflowHelper.NodeOutputFormat.Csv)
                str.Append("\r\n\r\n" + ctype.GetTitle() + "\r\n");

            foreach (ElementField field in ctype.GetSortedFields())
            {
                try
                {
                    // When a path is known and an embedded child type has no loaded data, the
                    // child is queried and stored into the node with InternalSet, so the caller's
                    // node is modified.
                    if (cpath != null && !string.IsNullOrEmpty(field.ComplexType) && ctype.OwnerSchema.FindElement(field.ComplexType).Embedded && node.GetChildData(field.Name) == null)
                    {
                        CPathExpression newExpr = cpath.Clone();
                        newExpr.AddPath(field.Name);
                        IDataSource dSVal = host.RunSnapshotQuery(qry.StartSession(), newExpr, (FieldReference[])null);
                        node.InternalSet(field.Name, dSVal);
                    }

                    // A field is left out when its value is null, its span is -1, its name starts
                    // with "_", its visible condition is the literal "False", it is hide-if-unset
                    // and equals its default or is empty, it is the object key, or it has no
                    // display priority.
                    if (node.GetChildData(field.Name) == null)
                        continue;
                    if (field.Span == -1)
                        continue;
                    if (field.Name.StartsWith("_"))
                        continue;
                    if (field.VisibleCondition == "False")
                        continue;
                    if (field.HideIfUnset && node.GetChildData(field.Name).ToString() == field.DefaultValue)
                        continue;
                    if (field.HideIfUnset && node.GetChildData(field.Name).ToString() == "")
                        continue;
                    if (field.SpecialField == ElementField.SpecialFieldOptions.ObjectKey)
                        continue;
                    if (field.DisplayPriority == ElementField.DisplayPriorities.None)
                        continue;

                    string title = field.GetTitle();
                    object val = node.GetChildData(field.Name);

                    // A nested node's child path gets an ID predicate so that embedded data can be
                    // loaded beneath it; without a path, recursion continues with a null path.
                    if (val is IDataSourceNode)
                    {
                        CPathExpression c = null;
                        if (cpath != null)
                        {
                            c = cpath.Clone();
                            c.AddPath(field.Name);
                            c.AppendPredicate("ID", ((IDataSource)val).GetChildData("ID"));
                        }
                        if (format == WorkflowHelper.NodeOutputFormat.Html)
                            str.Append("<tr><td style='margin-left: " + (indent * 10).ToString() + "px' colspan=2>");
                        DescribeNodeFormat(title, indent + 1, host, qry, cpath == null ? null : c, val as IDataSourceNode, str, files, format);
                        if (format == WorkflowHelper.NodeOutputFormat.Html)
                            str.Append("</td></tr>");
                        else
                            str.Append("\r\n");
                    }
                    else if (val is IDataSourceSequence)
                    {
                        // AuditTrail sequences are never rendered.
                        if (field.Name == "AuditTrail")
                            continue;
                        foreach (IDataSourceNode iset in (IDataSourceSequence)val)
                        {
                            CPathExpression c = null;
                            if (cpath != null)
                            {
                                c = cpath.Clone();
                                c.AddPath(field.Name);
                                c.AppendPredicate("ID", iset.GetChildData("ID"));
                            }

                            if (format == WorkflowHelper.NodeOutputFormat.Html)
                            {
                                // In HTML, each sequence item is preceded by a header row with the
                                // field title.
                                str.Append("<tr><td style='padding-right: 10px; background-color: #b0b0b0'>" + field.GetTitle().ToString() + ":</td><td></td></tr>");

                                str.Append("<tr><td style='padding-right: 4px; margin-left: " + (indent * 10).ToString() + "px' colspan=2>");
                            }
                            DescribeNodeFormat(title, indent + 2, host, qry, c, iset, str, files, format);
                            if (format == WorkflowHelper.NodeOutputFormat.Html)
                                str.Append("</td></tr>");
                        }
                    }
                    else
                    {
                        object val2 = val;

                        // Attachments are shown as placeholder text, and each FileData is added to
                        // files so the caller can store it.
                        if (field.SpecialField == ElementField.SpecialFieldOptions.FileAttachment && val != null)
                        {
                            if (val is FileData)
                            {
                                FileData dt = (FileData)val;
                                val2 = "(file attachment: " + dt.FileName + ")";
                                files.Add(dt);
                            }
                            else
                            {
                                val2 = "(file attachment)";
                            }

                        }
                        if (field.SpecialField == ElementField.SpecialFieldOptions.ObjectKey)
                            continue;
                        // ID values are never printed as scalar rows.
                        if (field.Name == "ID")
                            continue;

                        if (format == WorkflowHelper.NodeOutputFormat.Html)
                        {
                            str.Append("<tr>");
                            str.Append("<TD style='vertical-align: top; max-width: 25%; padding-right: 10px; margin-left: " + (indent * 10).ToString() + "px; background-color: #e5e5e5'>");
                        }
                        else
                            str.Append("\r\n");
                        str.Append(field.GetTitle());
                        // Per field, Html writes cells, Text writes "Title:  value" plus a line
                        // break, and Csv writes a line break followed by Title,"value".
                        if (format == WorkflowHelper.NodeOutputFormat.Html)
                            str.Append("</td><td>");
                        else if (format == WorkflowHelper.NodeOutputFormat.Text)
                            str.Append(":  ");
                        else if (format == WorkflowHelper.NodeOutputFormat.Csv)
                            str.Append(",\"");

                        {
                            bool dummy = false;
                            string msg = null;
                            // Formats val2, which may be the attachment placeholder, with the
                            // default display rules; the message and flag outputs are discarded.
                            string valOut = WebViewServer.WebViewServer.ApplyDefaultFormatting(host, field, val2, ref msg, false, ref dummy, true, null, new WebViewServer.WebViewServer.DbfRequestParams(), false, exprs, node, null);
                            str.Append(valOut);
                            if (format == WorkflowHelper.NodeOutputFormat.Html)
                                str.Append("</td></tr>");
                            else if (format == WorkflowHelper.NodeOutputFormat.Text)
                                str.Append("\r\n");
                            else if (format == WorkflowHelper.NodeOutputFormat.Csv)
                                str.Append("\"");
                        }
                    }
                }
                catch (Exception ex)
                {
                    host.DebugTrace("DescribeNodeHtml", "Error rendering field: " + ex.ToString());
                }
            }
            if (format == WorkflowHelper.NodeOutputFormat.Html)
                str.Append("</table><br>");
        }

        /// <summary>
        /// Turns a path into readable text starting from the default database's root type. Each
        /// step adds its field title. A step with a predicate fetches its record, appends its title
        /// (or "?" if none is found), adds " / " and moves to the field's type. An unknown field
        /// returns "[Invalid Path!]".
        /// </summary>
        public static string DescribePath(IQueryEngineHost host, CPathExpression cpath)
        {
            string db = ((Workspace)host).ProjConfig.DefaultDatabase;
            IQuerySourceSession source = host.Resolve(db) as IQuerySourceSession;
            Schema schema;
            string ename;
            ((ISchemaSource)source).GetQueryResultSchema(out schema, out ename);
            ComplexType ctype = schema.FindElement(ename);

            string path = "[Invalid Path!]";

            StringBuilder builder = new StringBuilder();

            CPathExpression build = new CPathExpression();

            QuerySource.QueryRequestDetails dets = new QuerySource.QueryRequestDetails();
            dets.RowsToReturn = 1;

            foreach (CPathItem item in cpath.Path)
            {
                ElementField field = ctype.FindField(item.Name);
                if (field == null)
                    return path;

                builder.Append(field.GetTitle());

                build.AddPath(item.Name);
                // build grows step by step with the same predicates, so each lookup queries the
                // path prefix up to the current step.
                build.GetLastPathItem().Predicate = item.Predicate;

                if(item.Predicate != null && item.Predicate.Items != null)
                {
                    IDataSourceNode c = host.RunSnapshotQueryNode(source.StartSession(), build, null);
                    if(c == null)
                        builder.Append(": ?");
                    else
                    {
                        string s2 = XmlInfoSet.GetTitle(c);
                        if(s2 != null && s2 != "")
                            builder.Append(": " + s2);
                    }
                    builder.Append(" / ");
                    ctype = ctype.OwnerSchema.FindElement(field.ComplexType);
                }
            }
            string strRep = builder.ToString();

            // For "Customers[ID=5]/Orders[ID=9]" the text ends with " / ", which is trimmed here.
            if (strRep.EndsWith(" / "))
                strRep = strRep.Substring(0, strRep.Length - 3);
            return strRep;
        }

        public enum ActionType { Update, Insert, Delete, Transaction }

        /// <summary>
        /// Returns the first workflow exception found in the warnings, either directly or anywhere
        /// in a warning's inner-exception chain; returns null when ret or its warnings are null.
        /// </summary>
        private static CeliumRequiresAssociateVerification HasWorkflowException(ActionReturn ret)
        {
            if (ret == null)
                return null;
            if (ret.Warnings == null)
                return null;

            foreach (ActionWarning warn in ret.Warnings)
            {
                if (warn.AssociatedException is CeliumRequiresAssociateVerification)
                    return warn.AssociatedException as CeliumRequiresAssociateVerification;
                else if (warn.AssociatedException != null && warn.AssociatedException.InnerException != null && CheckInnerException(warn.AssociatedException.InnerException) != null)
                    return CheckInnerException(warn.AssociatedException.InnerException);
            }
            return null;
        }

        /// <summary>
        /// Follows the InnerException chain. When it meets an ActionReturn, it searches that
        /// result's warnings instead of the chain.
        /// </summary>
        static CeliumRequiresAssociateVerification CheckInnerException(Exception exception)
        {
            if (exception != null)
            {
                if (exception is ActionReturn)
                    return HasWorkflowException((ActionReturn)exception);
                else if (exception is CeliumRequiresAssociateVerification)
                    return exception as CeliumRequiresAssociateVerification;
                else if (exception.InnerException != null)
                    return CheckInnerException(exception.InnerException);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Records a transaction request using the action ID as the subject title and marks the
        /// action successful; its warnings are left in place.
        /// </summary>
        public static string CheckExceptionForTransaction(IQueryEngineHost host, ActionReturn ret, IQuerySourceSession source, string path, string actionSource, string actionID, string actionFocus, IDataSourceNode input, string[] ignoreWarnings)
        {
            CeliumRequiresAssociateVerification err = HasWorkflowException(ret);

            if (err == null)
                return null;

            string msg = CreateMessage(host, err, ActionType.Transaction, input, actionID, path);
            ret.Successful = true;
            return msg;
        }

        /// <summary>
        /// Records a delete request without node details and clears the warnings; Successful is not
        /// changed here.
        /// </summary>
        public static string CheckExceptionForDelete(IQueryEngineHost host, ActionReturn ret, ComplexType ctype, string path, string[] ignoreWarnings)
        {
            CeliumRequiresAssociateVerification err = HasWorkflowException(ret);

            if (err == null)
                return null;

            string msg = CreateMessage(host, err, ActionType.Delete, null, null, path);
            ret.ClearWarnings();
            return msg;
        }

    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    public class WorkflowMgmt
    {
    }
}
