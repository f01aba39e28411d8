/*
 * Static helper functions, each taking the QueryExpressions instance as its first argument typed
 * as object, that manage workflow reminders, assignments and history rows in the default database,
 * and that build, copy, type and read records, lists, variables and request data. The database
 * functions share one pattern: cast application to QueryExpressions, resolve the workspace's
 * default database as an IQuerySourceSession, fetch its query result schema, clone the caller's
 * path and append a child element such as _Reminders, _AssignedTo, _ViewBy or _WorkflowHistory,
 * then insert or delete through a new session. The workflow functions that insert or delete turn
 * off Utility.ActionSender.PermissioningEnabled and restore the value they saved in a finally
 * block, so nested calls each put back the value they found. Record helpers work through a node's
 * Schema and SchemaElementName, and most strip surrounding double quotes from string arguments
 * with Utility.RemoveDoubleQuotes before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GenParser;
using ZenriNex;
using GenParser.ExpressionEngine;
using static Radeo.Utilities.Utility;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen.BizScript
{
    using UpdateDetails = ZenriNex.UpdateDetails;
	public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        #region Registration
        public partial class Functions
        {
            /// <summary>
            /// Creates a reminder row under the record's _Reminders child. ouser may be a user
            /// record, whose UserID field is stored, or a user name string; any other type leaves
            /// User unset. When ouser is a record, that user's reminders and the reminders for each
            /// of the current user's roles are deleted first. Title comes from the loaded record,
            /// Date is always written, and Role, Notes and Stage are written only when non-null.
            /// </summary>
            public static void workflow_AddReminder(object application, CPathExpression path, string roleID, object ouser, string stage, DateTime date, string note)
            {
                // Permission checks stay off for the whole body, covering the nested removals, the
                // org-unit query and the insert.
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    if (ouser is IDataSourceNode)
                    {
                        // roleID is passed here before its quotes are stripped below;
                        // workflow_RemoveReminder strips them itself.
                        workflow_RemoveMyReminders(application, path, roleID, (IDataSourceNode)ouser);
                    }

                    QueryExpressions qe = (QueryExpressions)application;
                    Workspace w = (Workspace)qe.Host;
                    // The default database is resolved once and its session is used for the schema
                    // lookup, the org-unit query and the insert.
                    IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                    if (ouser is string)
                    {
                        // A string user loses its surrounding double quotes before it is stored as
                        // the User value.
                        ouser = Utility.RemoveDoubleQuotes((string)ouser);
                    }

                    // The target record is loaded only so its title can be copied onto the
                    // reminder.
                    IDataSourceNode row = LoadStatement.LoadCommand.LoadRow(qe.Host, path.ToString());

                    string title = XmlInfoSet.GetTitle(row);

                    Schema schema;
                    string dataScopeID;
                    querySession.GetQueryResultSchema(out schema, out dataScopeID);

                    Schema.ComplexType ct = path.GetCType(schema);

                    XmlInfoSet newRecord = new XmlInfoSet();
                    roleID = Utility.RemoveDoubleQuotes(roleID);
                    note = Utility.RemoveDoubleQuotes(note);

                    if (ouser != null && ouser is IDataSourceNode)
                    {
                        newRecord["User"] = ((IDataSourceNode)ouser).GetChildData("UserID").ToString();
                    }

                    if (ouser != null && ouser is string)
                    {
                        newRecord["User"] = (string)ouser;
                    }

                    if (roleID != null)
                    {
                        newRecord["Role"] = roleID;
                    }

                    if (note != null)
                    {
                        newRecord["Notes"] = note;
                    }

                    if (stage != null)
                    {
                        newRecord["Stage"] = stage;
                    }

                    newRecord["Title"] = title;
                    newRecord["Date"] = date;

                    // Keeps the caller's path, before the _Reminders step is added, as the
                    // starting point for the org-unit lookup.
                    CPathExpression pathOrgUnits = path;

                    // Cloning first means AddPath changes only the local copy, not the
                    // CPathExpression the caller passed in.
                    path = path.Clone();
                    path.AddPath("_Reminders");

                    newRecord.Schema = schema;
                    newRecord.SchemaElementName = "_Reminders";

                    // In multi-tenant mode the reminder carries the org units of the top-level
                    // record: a clone of the path is cut down to its first item and _OrgUnits
                    // appended, so items A, B, C become A and then A/_OrgUnits, and the query
                    // result is stored on the new record under _OrgUnits.
                    if (qe.Host.VersionInfo.IsMultiTenancy)
                    {
                        pathOrgUnits = pathOrgUnits.Clone();
                        while (pathOrgUnits.Path.Length > 1)
                        {
                            pathOrgUnits.RemoveLastPathItem();
                        }

                        pathOrgUnits.AddPath("_OrgUnits");

                        IDataSourceSequence records = qe.Host.RunSnapshotQuerySequence(querySession.StartSession(), pathOrgUnits, null);
                        newRecord.InternalSet("_OrgUnits", records);
                    }

                    // Deep insert with RecreateIDs; workflow history inserts below use a plain
                    // UpdateDetails instead.
                    UpdateDetails details = new UpdateDetails();
                    details.RecreateIDs = true;
                    details.IsDeep = true;

                    // The insert target is the caller's path plus _Reminders, run in a fresh
                    // session from the default database.
                    ActionReturn actionReturn = querySession.StartSession().InsertAction.ExecuteInsert(path.ToString(), newRecord, null, false, details);
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Deletes reminders under the path for the given user in the given role, then every
            /// reminder addressed to each role returned by GetUserRoles. Each call gets its own
            /// clone of the path, so predicates added for one delete do not carry into the next.
            /// </summary>
            public static void workflow_RemoveMyReminders(object application, CPathExpression path, string roleID, IDataSourceNode user)
            {
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    // original 
                    workflow_RemoveReminder(application, path.Clone(), roleID, user);
                    
                    // Passing null as the user leaves the User predicate off, so these deletes
                    // match by role alone, whoever the user.
                    foreach (string role in GetUserRoles(application))
                    {
                        workflow_RemoveReminder(application, path.Clone(), role, null);
                    }
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Builds path/_Reminders, narrows it with a Role:r1 and a User:r1 predicate for
            /// whichever of roleID and user are non-null, and deletes the matching rows. With both
            /// null no predicate is added and every reminder under the path is deleted. When called
            /// from workflow_RemoveMyReminders the flag is already false, so this call saves and
            /// restores false and the outer call restores the original value.
            /// </summary>
            private static void workflow_RemoveReminder(object application, CPathExpression path, string roleID, IDataSourceNode user)
            {
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    roleID = Utility.RemoveDoubleQuotes(roleID);
                    QueryExpressions qe = (QueryExpressions)application;
                    Workspace w = (Workspace)qe.Host;
                    IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                    Schema schema;
                    string dataScopeID;
                    querySession.GetQueryResultSchema(out schema, out dataScopeID);

                    Schema.ComplexType ct = path.GetCType(schema);

                    path = path.Clone();
                    path.AddPath("_Reminders");

                    if (roleID != null)
                    {
                        path.AppendPredicate("Role:r1", roleID);
                    }

                    if (user != null)
                    {
                        // The user is matched on the UserID field of the user record, the same
                        // value workflow_AddReminder stores as User.
                        path.AppendPredicate("User:r1", user.GetChildData("UserID").ToString());
                    }

                    querySession.StartSession().DeleteAction.ExecuteDelete("_Reminders", path.ToString(), null, false, null);
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Removes the current user's own assignments and those of each of the user's roles,
            /// together with the matching _ViewBy entries. If the current user's RecordData is not
            /// an IDataSourceNode, the first call has neither role nor user and so targets every
            /// _AssignedTo entry under the path.
            /// </summary>
            public static void workflow_RemoveMyAssignment(object application, CPathExpression path)
            {
                // original
                workflow_RemoveAssignment(application, path.Clone(), null, Utility.ActionSender.User.RecordData as IDataSourceNode, null, true);

                foreach (string role in GetUserRoles(application))
                {
                    workflow_RemoveAssignment(application, path.Clone(), role, null, null, true);
                }
            }

            /// <summary>
            /// Same deletions as workflow_RemoveMyAssignment, but passes false for
            /// removeViewByAlso, so _ViewBy entries are left in place.
            /// </summary>
            public static void workflow_RemoveMyAssignmentKeepVisible(object application, CPathExpression path)
            {
                // original
                workflow_RemoveAssignment(application, path.Clone(), null, Utility.ActionSender.User.RecordData as IDataSourceNode, null, false);

                foreach (string role in GetUserRoles(application))
                {
                    workflow_RemoveAssignment(application, path.Clone(), role, null, null, false);
                }
            }

            /// <summary>
            /// Deletes _AssignedTo rows under the path that match each non-null filter among role,
            /// user and workflow stage. When removeViewByAlso is true it repeats the delete on
            /// _ViewBy. For example, roleID Manager and stage Review put Role:r1 and Stage:r1 on
            /// the _AssignedTo delete, then only Role:r1 on the _ViewBy delete.
            /// </summary>
            public static void workflow_RemoveAssignment(object application, CPathExpression path, string roleID, IDataSourceNode user, string workflowStage, bool removeViewByAlso)
            {
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    roleID = Utility.RemoveDoubleQuotes(roleID);
                    workflowStage = Utility.RemoveDoubleQuotes(workflowStage);
                    QueryExpressions qe = (QueryExpressions)application;
                    Workspace w = (Workspace)qe.Host;
                    IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                    Schema schema;
                    string dataScopeID;
                    querySession.GetQueryResultSchema(out schema, out dataScopeID);

                    Schema.ComplexType ct = path.GetCType(schema);

                    path = path.Clone();
                    path.AddPath("_AssignedTo");

                    if (roleID != null)
                    {
                        path.AppendPredicate("Role:r1", roleID);
                    }

                    if (user != null)
                    {
                        path.AppendPredicate("User:r1", user.GetChildData("UserID").ToString());
                    }

                    if (workflowStage != null)
                    {
                        path.AppendPredicate("Stage:r1", workflowStage);
                    }

                    querySession.StartSession().DeleteAction.ExecuteDelete("_AssignedTo", path.ToString(), null, false, null);

                    // The second delete edits the same path object used above, so it has to run
                    // after the _AssignedTo delete.
                    if (removeViewByAlso)
                    {
                        // Do it again to remove the _ViewBy
                        path.GetLastPathItem().GetPredicate().Remove("Stage:r1");
                        // Renaming the last item keeps the remaining Role and User predicates, so
                        // _ViewBy rows are matched on those alone, without the stage.
                        path.GetLastPathItem().Name = "_ViewBy";
                        querySession.StartSession().DeleteAction.ExecuteDelete("_ViewBy", path.ToString(), null, false, null);
                    }
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Deletes every _AssignedTo row under the path with no filtering; _ViewBy rows are not
            /// touched.
            /// </summary>
            public static void workflow_RemoveAllAssignments(object application, CPathExpression path)
            {
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    QueryExpressions qe = (QueryExpressions)application;
                    Workspace w = (Workspace)qe.Host;
                    IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                    Schema schema;
                    string dataScopeID;
                    querySession.GetQueryResultSchema(out schema, out dataScopeID);

                    Schema.ComplexType ct = path.GetCType(schema);

                    path = path.Clone();
                    path.AddPath("_AssignedTo");

                    querySession.StartSession().DeleteAction.ExecuteDelete("_AssignedTo", path.ToString(), null, false, null);
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Returns the workflow names configured on the complex type the path resolves to.
            /// WorkflowList is a pipe-separated string and empty items are skipped, so
            /// "Approval||Review|" yields Approval and Review. A type without a WorkflowList gives
            /// an empty sequence.
            /// </summary>
            public static XmlSequence workflow_GetWorkflows(object application, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace w = (Workspace)qe.Host;
                IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                Schema schema;
                string dataScopeID;
                querySession.GetQueryResultSchema(out schema, out dataScopeID);

                Schema.ElementField field;
                Schema.ComplexType ct = path.GetCType(schema, out field);

                XmlSequence result = new XmlSequence();

                if (ct.WorkflowList == null)
                {
                    return result;
                }

                string[] list = ct.WorkflowList.Split('|');

                foreach (string item in list)
                {
                    if (item != null && item != "")
                    {
                        result.Add(item);
                    }
                }

                return result;
            }

            /// <summary>
            /// Appends a history row under path/_WorkflowHistory. It records the record title, the
            /// current time, workflow, stage and role, and, when there is a current user, that
            /// user's UserName as UserID. Workflow, stage and role have their double quotes
            /// stripped first.
            /// </summary>
            public static void workflow_AddWorkflowComplete(object application, CPathExpression path, string workflowName, string stageName, string role)
            {
                bool savedPermissioningEnabled = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;

                try
                {
                    QueryExpressions qe = (QueryExpressions)application;
                    XmlInfoSet newRecord = new XmlInfoSet();

                    workflowName = Utility.RemoveDoubleQuotes(workflowName);
                    stageName = Utility.RemoveDoubleQuotes(stageName);
                    role = Utility.RemoveDoubleQuotes(role);

                    IDataSourceNode row = LoadStatement.LoadCommand.LoadRow(qe.Host, path.ToString());

                    newRecord["Title"] = XmlInfoSet.GetTitle(row);
                    newRecord["Date"] = DateTime.Now;
                    newRecord["WorkflowName"] = workflowName;
                    newRecord["Stage"] = stageName;
                    newRecord["Role"] = role;

                    if (Utility.ActionSender.User != null)
                    {
                        newRecord["UserID"] = Utility.ActionSender.User.UserName;
                    }

                    string dsID = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession querySession = qe.Host.Resolve(dsID) as IQuerySourceSession;
                    Schema schema = null;
                    string dataSchemaID = null;
                    querySession.GetQueryResultSchema(out schema, out dataSchemaID);

                    newRecord.Schema = schema;
                    newRecord.SchemaElementName = "_WorkflowHistory";

                    path = path.Clone();
                    path.AddPath("_WorkflowHistory");

                    UpdateDetails details = new UpdateDetails();

                    ActionReturn actionReturn = querySession.StartSession().InsertAction.ExecuteInsert(path.ToString(), newRecord, null, false, details);

                    // A failed insert is raised by throwing the ActionReturn itself; the finally
                    // block still restores permissioning.
                    if (!actionReturn.Successful)
                    {
                        throw actionReturn;
                    }
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = savedPermissioningEnabled;
                }
            }

            /// <summary>
            /// Lists every workflow in the schema as "TypeName,WorkflowName" strings; a type
            /// Invoice with WorkflowList "Approve|Pay" gives "Invoice,Approve" and "Invoice,Pay",
            /// and empty items are skipped as in workflow_GetWorkflows.
            /// </summary>
            public static XmlSequence workflow_GetAllWorkflows(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace w = (Workspace)qe.Host;
                IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                Schema schema;
                string dataScopeID;
                querySession.GetQueryResultSchema(out schema, out dataScopeID);


                List<string> result = new List<string>();

                // The list is built once per workspace and stored in w.WorkflowList; while that
                // stays non-null, later calls reuse it without scanning the schema.
                if (w.WorkflowList == null)
                {
                    foreach (Schema.ComplexType type in schema.ElementDefinitions.Values)
                    {
                        if (type.WorkflowList != null)
                        {
                            string[] list = type.WorkflowList.Split('|');

                            foreach (string item in list)
                            {
                                if (item != null && item != "")
                                {
                                    result.Add(type.Name + "," + item);
                                }
                            }
                        }
                    }
                    w.WorkflowList = result;
                }

                result = w.WorkflowList;

                // Each call copies the cached List<string> into a fresh XmlSequence, so callers
                // receive their own sequence rather than the cached list.
                XmlSequence realResult = new XmlSequence();

                foreach (string item in result)
                {
                    realResult.Add(item);
                }

                return realResult;
            }

            /// <summary>
            /// Sets a record's workflow state by naming convention: workflow Approval writes the
            /// stage to ApprovalState and true to ApprovalInProgress. Quotes are stripped from both
            /// names, and a null node is ignored.
            /// </summary>
            public static void SetWorkflowStage(object application, IDataSourceNode node, string workflowName,
                string stage)
            {
                workflowName = Utility.RemoveDoubleQuotes(workflowName);
                stage = Utility.RemoveDoubleQuotes(stage);

                if (node == null)
                {
                    return;
                }

                string fieldName = workflowName + "State";

                // Only the State field is looked up in the node's schema element; the InProgress
                // field is set without a lookup.
                if (node.Schema.FindElement(node.SchemaElementName).FindField(fieldName) == null)
                {
                    throw new ApplicationException("The specified workflow does not exist");
                }

                node.InternalSet(fieldName, stage);

                node.InternalSet(workflowName + "InProgress", true);
            }

            /// <summary>
            /// Unsets every field of the target's schema element marked as a File special field and
            /// leaves all other fields as they are. The target needs a schema element name, or the
            /// call throws.
            /// </summary>
            public static void ClearFileFields(object application, IDataSourceNode target)
            {
                if (target == null || target.SchemaElementName == null)
                {
                    throw new ApplicationException("The target record must have a schema set");
                }

                foreach (Schema.ElementField field in target.Schema.FindElement(target.SchemaElementName))
                {
                    if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.File)
                    {
                        target.Unset(field.Name);
                    }
                }
            }

            /// <summary>
            /// Copies values from source onto target, driven by the target's schema element and
            /// skipping ID, the created and modified audit fields and the EntityID field. A
            /// sequence source is reduced to its item at position 1, the position used below for a
            /// one-item sequence. An empty sequence returns before the target is checked. Null
            /// source values are not copied, so the target keeps what it had.
            /// </summary>
            public static void CopyFields(object application, IDataSource source, IDataSourceNode target)
            {
                if (source is IDataSourceSequence)
                {
                    if (((IDataSourceSequence)source).Count == 0)
                    {
                        return;
                    }
                    source = ((IDataSourceSequence)source).ItemAt(1) as IDataSource;
                }

                if (target == null || target.SchemaElementName == null)
                {
                    throw new ApplicationException("The target record must have a schema set");
                }
                foreach (Schema.ElementField field in target.Schema.FindElement(target.SchemaElementName))
                {
                    if (field.Name != "ID" &&
                        field.Name != "_CreatedDate" &&
                        field.Name != "_CreatedBy" &&
                        field.Name != "_ModifiedDate" &&
                        field.Name != "_ModifiedBy" &&
                        field.SpecialField != Schema.ElementField.SpecialFieldOptions.EntityID)
                    {
                        object val = source.GetChildData(field.Name);

                        if (val != null)
                        {
                            // For a complex field only IDataSource values are copied; any other
                            // value is skipped.
                            if (!String.IsNullOrEmpty(field.ComplexType))
                            {
                                if (val is IDataSource)
                                {
                                    IDataSource dataSource = val as IDataSource;
                                    // The value's SchemaElementName is set to the field's complex
                                    // type, so it is typed as the target field expects.
                                    if (dataSource.SchemaElementName != field.ComplexType)
                                    {
                                        dataSource.SchemaElementName = field.ComplexType;
                                    }

                                    // A single-occurrence field given a sequence is unwrapped:
                                    // zero items store null, one item stores that item, and two or
                                    // more store the sequence unchanged.
                                    if (field.MaxOccurs == 1 && val is IDataSourceSequence)
                                    {
                                        // The value is a record
                                        if (((IDataSourceSequence)val).Count == 0)
                                        {
                                            val = null;
                                        }
                                        else if (((IDataSourceSequence)val).Count == 1)
                                        {
                                            val = ((IDataSourceSequence)val).ItemAt(1) as IDataSource;
                                        }
                                    }

                                    target.InternalSet(field.Name, val);
                                }
                            }
                            else
                            {
                                // Primitive fields are set to the value exactly as GetChildData
                                // returned it.
                                target.InternalSet(field.Name, val);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Copies each non-null source value onto the target field of the same name when the
            /// target value is null or not Equal to it, so unchanged values are not set again. Only
            /// ID is skipped, so audit fields are copied too. Equals on boxed values also compares
            /// type, so an int 5 against a long 5 counts as changed and is copied.
            /// </summary>
            public static void CopyChangedFields(object application, IDataSourceNode source, IDataSourceNode target)
            {
                if (target == null || target.SchemaElementName == null)
                {
                    throw new ApplicationException("The target record must have a schema set");
                }

                foreach (Schema.ElementField field in target.Schema.FindElement(target.SchemaElementName))
                {
                    if (field.Name != "ID")
                    {
                        object val = source.GetChildData(field.Name);

                        if (val != null)
                        {
                            if (target.GetChildData(field.Name) == null || !(target.GetChildData(field.Name).Equals(val)))
                            {
                                target.InternalSet(field.Name, val);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Checks a node against the complex type the path resolves to. It returns the node
            /// unchanged when its SchemaElementName equals that type's name and null otherwise,
            /// without converting anything. A path that resolves to no type throws.
            /// </summary>
            public static IDataSourceNode Cast(object application, IDataSourceNode node, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace w = (Workspace)qe.Host;
                IQuerySourceSession querySession = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                Schema schema;
                string dataScopeID;
                querySession.GetQueryResultSchema(out schema, out dataScopeID);

                Schema.ComplexType ct = path.GetCType(schema);

                if (ct != null)
                {
                    if (node.SchemaElementName != ct.Name)
                    {
                        return (IDataSourceNode)null;
                    }
                    else
                    {
                        return node;
                    }
                }
                else
                {
                    throw new ApplicationException("Path " + path.ToString() + " not recognized");
                }
            }

            /// <summary>
            /// Gives node the schema and element name of source. A source with no schema first gets
            /// an inferred one named "x" plus a new GUID, so each inference has a distinct name;
            /// that step casts source to XmlInfoSet, which throws for other types.
            /// </summary>
            public static void SetType(object application, IDataSourceNode node, IDataSourceNode source)
            {
                IDataSource tempSource = source as IDataSource;

                if (tempSource.Schema == null)
                {
                    XmlInfoSet xmlInfoSet = (XmlInfoSet)source;

                    xmlInfoSet.InferSchema("x" + Guid.NewGuid().ToString());
                }
                node.Schema = tempSource.Schema;
                node.SchemaElementName = tempSource.SchemaElementName;
            }

            /// <summary>
            /// Returns a new path with the predicate added to its bracket group. For example, A/B
            /// with x=1 gives A/B[x=1], and A/B[y=2] gives A/B[y=2, x=1]. An empty predicate
            /// returns the original path object; otherwise the result is recompiled from the string
            /// and the input path is left unchanged.
            /// </summary>
            public static CPathExpression AddPredicate(object application, CPathExpression path, string predicate)
            {
                predicate = Utility.RemoveDoubleQuotes(predicate);
                if (predicate == "" || predicate == null)
                {
                    return path;
                }

                if (path == null)
                {
                    throw new ApplicationException("AddPredicate: The path is null");
                }

                string sPath = path.ToString();

                // A trailing ] is reopened so the new condition joins the existing group,
                // separated by a comma.
                if (sPath.EndsWith("]"))
                {
                    sPath = sPath.Substring(0, sPath.Length - 1) + ", ";
                }
                else
                {
                    sPath += "[";
                }

                sPath += predicate + "]";

                return CPathExpression.Compile(sPath);
            }

            /// <summary>
            /// Returns an empty sequence with no schema set.
            /// </summary>
            public static IDataSourceSequence NewList(object application)
            {
                return new XmlSequence();
            }

            /// <summary>
            /// Returns a record with no schema; AddVal gives such a record an inferred schema on
            /// first use.
            /// </summary>
            public static IDataSource NewRecord(object application)
            {
                return new XmlInfoSet();
            }

            /// <summary>
            /// Creates an empty record typed for a sub-record field. The field's ComplexType in the
            /// record's schema element becomes the new record's element name, and the new record
            /// shares the record's schema. The record must have a schema, and the field must exist
            /// in its element.
            /// </summary>
            public static IDataSourceNode NewSubRecord(object application, IDataSourceNode record, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);
                XmlInfoSet newRecord = new XmlInfoSet();

                string elementName = record.Schema.FindElement(
                                        record.SchemaElementName).FindField(field).ComplexType;

                newRecord.Schema = record.Schema;
                newRecord.SchemaElementName = elementName;

                return newRecord;
            }

            /// <summary>
            /// Same lookup as NewSubRecord, but returns an empty sequence typed for a repeating
            /// sub-record field.
            /// </summary>
            public static IDataSourceSequence NewSubList(object application, IDataSourceNode record, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);
                XmlSequence newList = new XmlSequence();

                string elementName = record.Schema.FindElement(
                                        record.SchemaElementName).FindField(field).ComplexType;

                newList.Schema = record.Schema;
                newList.SchemaElementName = elementName;

                return newList;
            }

            /// <summary>
            /// Reads a variable from the current program state's Vars; the name is used as given,
            /// without quote stripping.
            /// </summary>
            public static object GetVarByName(object application, string name)
            {
                QueryExpressions qe = (QueryExpressions)application;
                return (qe.CurrentProgramState).Vars[name];
            }

            public static void SetVarByName(object application, string name, object val)
            {
                // Removing first lets the following Add act as an overwrite when the variable
                // already exists.
                QueryExpressions qe = (QueryExpressions)application;
                (qe.CurrentProgramState).Vars.Remove(name);
                (qe.CurrentProgramState).Vars.Add(name, val);
            }

            /// <summary>
            /// Sets a field on the node after stripping double quotes from the name and from string
            /// values; a null node throws.
            /// </summary>
            public static void SetVal(object application, IDataSourceNode node, string name, object val)
            {
                QueryExpressions qe = (QueryExpressions)application;
                if (node == null)
                {
                    throw new ApplicationException("Cannot SetVal on nothing");
                }
                else
                {
                    name = Utility.RemoveDoubleQuotes(name);
                    if (val is string)
                    {
                        val = Utility.RemoveDoubleQuotes((string)val);
                    }
                    node.InternalSet(name, val);
                }
            }

            /// <summary>
            /// Sets a field and also registers it in the node's schema element with the given
            /// display title. A node with no schema is cast to XmlInfoSet and given an inferred
            /// schema named "t" plus a new GUID first. Quotes are stripped from the title, the name
            /// and string values.
            /// </summary>
            public static void AddVal(object application, IDataSourceNode node, string name, string title, object val)
            {
                QueryExpressions qe = (QueryExpressions)application;
                if (node == null)
                {
                    throw new ApplicationException("Cannot AddVal on nothing");
                }
                else
                {
                    title = Utility.RemoveDoubleQuotes(title);
                    name = Utility.RemoveDoubleQuotes(name);
                    if (val is string)
                    {
                        val = Utility.RemoveDoubleQuotes((string)val);
                    }

                    if (node.Schema == null)
                    {
                        XmlInfoSet xmlInfoSet = (XmlInfoSet)node;

                        xmlInfoSet.InferSchema("t" + Guid.NewGuid().ToString());
                    }
                    node.InternalSet(name, val);

                    Schema.ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
                    Schema.ElementField ef = new Schema.ElementField();
                    ef.ID = name;
                    ef.Title = title;
                    // Position is one past the current field count, so a type with 3 fields gives
                    // the new field position 4; the definition is stored under its name in
                    // ct.Fields.
                    ef.Position = ct.Fields.Count + 1;
                    ef.Parent = ct;
                    ct.Fields[name] = ef;
                }
            }

            /// <summary>
            /// Reads a field by its stored name; a source that is not an IDataSourceNode gives null
            /// rather than an error.
            /// </summary>
            public static object GetVal(object application, IDataSource src, string name)
            {
                IDataSourceNode node = src as IDataSourceNode;
                if (node == null) return null;
                QueryExpressions qe = (QueryExpressions)application;
                name = Utility.RemoveDoubleQuotes(name);

                return node.GetChildData(name);
            }

            /// <summary>
            /// Reads a field by its title rather than its name, taking the first field whose
            /// GetTitle() matches. Primitive values pass through the web view server's default
            /// formatting before they are returned. A complex field returns its stored value; with
            /// none stored, it runs a snapshot query on the source path plus "/" and the field
            /// name, so source path P and field Lines query P/Lines. No matching title throws.
            /// </summary>
            public static object Get(object application, IDataSourceNode src, string name)
            {
                IDataSourceNode node = src as IDataSourceNode;
                if (node == null) return null;
                QueryExpressions qe = (QueryExpressions)application;
                name = Utility.RemoveDoubleQuotes(name);

                Schema.ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
                foreach (Schema.ElementField cf in ct.Fields.Values)
                {
                    if (cf.GetTitle() == name)
                    {
                        object val;

                        if (cf.IsTypePrimitive)
                        {
                            bool isDefaultFormatting = false;
                            string defaultFormattingValue = "";
                            val = node.GetChildData(cf.Name);
                            object targetValue = WebViewServer.WebViewServer.ApplyDefaultFormatting(qe.Host, cf, val, ref defaultFormattingValue, false, ref isDefaultFormatting);
                            return targetValue;
                        }
                        else
                        {
                            val = node.GetChildData(cf.Name);
                            if (val != null)
                            {
                                return val;
                            }
                            string dsID = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                            IQuerySourceSession querySession = qe.Host.Resolve(dsID) as IQuerySourceSession;

                            return qe.Host.RunSnapshotQuerySequence(querySession.StartSession(), CPathExpression.Compile(src.Path + "/" + cf.Name), null);
                        }
                    }
                }

                throw new ApplicationException("Could not find the field '" + name + "'");
            }

            /// <summary>
            /// Builds start, start+steps, and so on while the value is below end, so end is
            /// excluded: Numbers(1, 4, 1) gives 1, 2, 3 and Numbers(4, 1, 1) gives an empty list.
            /// The loop tests only i &lt; end, so a negative step with start below end runs until
            /// the count guard throws at 5001 items.
            /// </summary>
            public static XmlSequence Numbers(object application, double start, double end, double steps)
            {
                XmlSequence result = new XmlSequence();
                if (steps == 0)
                {
                    throw new ApplicationException("Steps of Numbers function cannot be zero");
                }
                else
                {
                    // Values build up by repeated double addition, so fractional steps such as 0.1
                    // can drift slightly from exact decimal values.
                    for (double i = start; i < end; i = i + steps)
                    {
                        result.Add(i);
                        if (result.Count > 5000)
                        {
                            throw new ApplicationException("Range too large");
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Inclusive range that follows the sign of steps: MakeNumList(1, 4, 1) gives 1, 2, 3,
            /// 4, and MakeNumList(5, 1, -2) gives 5, 3, 1. A step pointing away from end gives an
            /// empty list, and more than 5000 items throws.
            /// </summary>
            public static XmlSequence MakeNumList(object application, double start, double end, double steps)
            {
                XmlSequence result = new XmlSequence();
                if (steps == 0)
                {
                    throw new ApplicationException("Steps of MakeNumList function cannot be zero");
                }
                else
                {
                    if (steps > 0)
                    {
                        for (double i = start; i <= end; i = i + steps)
                        {
                            result.Add(i);
                            if (result.Count > 5000)
                            {
                                throw new ApplicationException("Range too large");
                            }
                        }
                    }
                    else
                    {
                        for (double i = start; i >= end; i = i + steps)
                        {
                            result.Add(i);
                            if (result.Count > 5000)
                            {
                                throw new ApplicationException("Range too large");
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Looks up one request parameter after stripping quotes from the key. With no request
            /// it returns null, and a missing key also gives null from the Hashtable indexer.
            /// </summary>
            public static object GetRequestParameter(object application, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);
                Hashtable requestParms = Utility.ActionSender.Request;
                if (requestParms == null)
                {
                    return null;
                }
                return requestParms[field];
            }

            /// <summary>
            /// These two return the browser user agent and referrer held on Utility.ActionSender
            /// for the current action.
            /// </summary>
            public static string GetAgentString(object application)
            {
                return Utility.ActionSender.BrowserUserAgent;
            }

            public static string GetBrowserReferrer(object application)
            {
                return Utility.ActionSender.BrowserReferrer;
            }

            /// <summary>
            /// Copies all request parameters into a new record keyed by each key's ToString(); the
            /// order follows Hashtable enumeration, which is not defined. Returns null when there
            /// is no request.
            /// </summary>
            public static object GetRequestParameters(object application)
            {
                Hashtable requestParms = Utility.ActionSender.Request;
                if (requestParms == null)
                {
                    return null;
                }

                XmlInfoSet result = new XmlInfoSet();

                foreach (DictionaryEntry entry in requestParms)
                {
                    result[entry.Key.ToString()] = entry.Value;
                }

                return result;
            }

            /// <summary>
            /// Splits list on the first character of delim only and keeps empty items, so "a,,b"
            /// with "," gives a, "", b, and a delimiter of ", " still splits only on the comma. An
            /// empty delim has no first character, so indexing it throws.
            /// </summary>
            public static XmlSequence StringList(object application, string list, string delim)
            {
                list = Utility.RemoveDoubleQuotes(list);
                delim = Utility.RemoveDoubleQuotes(delim);
                XmlSequence result = new XmlSequence();
                result.AddRange(list.Split(delim[0]));
                return result;
            }

            /// <summary>
            /// Checks a script with a new QueryExpressions that shares only the Host of the calling
            /// instance. Quotes are removed here with Utility.RemoveQuotes, whereas
            /// ValidateExpression uses RemoveDoubleQuotes. The error text ValidateScript fills in
            /// is not returned to the caller. Null or empty input returns at once.
            /// </summary>
            public static void ValidateScript(object application, string script)
            {
                if (String.IsNullOrEmpty(script))
                {
                    return;
                }
                QueryExpressions qe = (QueryExpressions)application;
                QueryExpressions newQE = new QueryExpressions();
                newQE.Host = qe.Host;
                string error = "";
                newQE.ValidateScript(newQE.Host, Utility.RemoveQuotes(script), null, null, new string[]{}, ref error, new object[] { });
            }

            public static void ValidateExpression(object application, string expression)
            {
                if (String.IsNullOrEmpty(expression))
                {
                    return;
                }
                QueryExpressions qe = (QueryExpressions)application;
                QueryExpressions newQE = new QueryExpressions();
                newQE.Host = qe.Host;
                string error = "";
                // An expression is checked as a script by prefixing it with return, so "1+2" is
                // validated as "return 1+2".
                newQE.ValidateScript(newQE.Host, "return " + Utility.RemoveDoubleQuotes(expression), null, null, new string[] { }, ref error, new object[] { });
            }

            /// <summary>
            /// Resolves the default database schema and acts only when it defines a MessageQueue
            /// element; otherwise the call returns with no effect.
            /// </summary>
            public static void SendMessage(object application, IDataSourceSequence emailList, string subject, string htmlBody, IDataSourceSequence attachments)
            {
                QueryExpressions qe = (QueryExpressions)application;
                IQuerySourceSession querySession = (IQuerySourceSession)qe.Host.Resolve(
                    ((Workspace)qe.Host).ProjConfig.DefaultDatabase);
                Schema schema;
                string schemaID;
                querySession.GetQueryResultSchema(out schema, out schemaID);

                if (schema.FindElement("MessageQueue") != null)
                {
                    XmlInfoSet mqRecord = new XmlInfoSet();
                    mqRecord.Schema = schema;
                    mqRecord.SchemaElementName = "MessageQueue";
                    XmlSequence emailListSequence = new XmlSequence();
                }
            }
        }
        #endregion
    }
}
