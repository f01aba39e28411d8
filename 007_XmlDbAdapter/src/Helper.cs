/*
 * Runs the shared steps around inserts, updates and deletes for one source session: security and
 * workflow checks, validation, business events, change-set publication, cascading deep inserts and
 * deletes, storage of file fields on disk, and a text transaction log that can be written and
 * replayed. Four constructor switches gate the stages: checkPermissions gates the security calls,
 * validateUpdates gates ValidateNode, fireUpdates gates host.ProcessUpdates, and fireEvents gates
 * every RaiseEvent. A caller runs a Pre*Processing method before its write and the matching
 * Post*Processing after it, and stops on a non-null ActionReturn. File fields live as
 * "<field>.dat" inside a folder built from the path's last type and ID under DocumentRootFolder,
 * while the record keeps a "name@!@type" text value. MarshalTransaction emits blocks that each end
 * with the boundary line, and LoadTransactionStream reads them back block by block and replays
 * each through the session's insert, update and delete actions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenriNex;
using Radeo.Utilities;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using static calrora.Splitter.SplitterCtl.Worksheet;
using Miscellaneous = Radeo.Utilities.Utility;
using Utility = ZenriNex.Utility;

namespace XmlDbAdapter
{
    /// <summary>
    /// Holds no record state of its own: besides the host, the source session and the blob root
    /// folder, it keeps only the four switches, which are fixed at construction.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Supplies everything this class does not do itself: the security manager, workflow
        /// checks, event dispatch, snapshot queries, change-set processing, debug tracing and
        /// temporary file names.
        /// </summary>
        IQueryEngineHost host;

        /// <summary>
        /// Root under which every blob folder is built; GetFolderForBlobPath throws when it is
        /// still null, so it must be set before any file method runs.
        /// </summary>
        public string DocumentRootFolder;

        /// <summary>
        /// Session used for permission lookups, published change sets, the queries in CascadeDelete
        /// and the key probes in GetUniqueKey.
        /// </summary>
        IQuerySourceSession source;

        /// <summary>
        /// These initial values never take effect, because the constructor assigns all four from
        /// its arguments.
        /// </summary>
        private bool checkPermissions = true;
        private bool validateUpdates = true;
        private bool fireUpdates = true;
        private bool fireEvents = true;

        public Helper(IQueryEngineHost host, bool checkPermissions, bool validateUpdates,
            bool fireUpdates, bool fireEvents, IQuerySourceSession source)
        {
            this.host = host;
            this.source = source;

            this.checkPermissions = checkPermissions;
            this.validateUpdates = validateUpdates;
            this.fireUpdates = fireUpdates;
            this.fireEvents = fireEvents;
        }

        /// <summary>
        /// Applies defaults, checks create rights and workflow exclusion, then validates as an
        /// insert; it throws when creation is denied, returns the failing validation result, or
        /// returns null when the insert may go ahead.
        /// </summary>
        public ActionReturn PreInsertProcessing(CPathExpression path, ref IDataSourceNode data, string[] ignoreWarnings)
        {
            // Defaults go in before validation, so a mandatory field that has a default counts as
            // supplied in CheckMandatoryFields.
            XmlInfoSet.SetDefaults(data);

            if (checkPermissions)
            {
                Schema.ComplexType ctype = data.Schema.FindElement(data.SchemaElementName);
                
                bool readFilter;
                // The final true asks for create-time permissions, where the update and delete
                // checks pass false; the path is passed by ref, so the security manager may change
                // the expression the caller keeps using.
                AccessFlags flags = host.GetSecurityManager().GetPermissions(source, ref path, ctype, out readFilter, true);
                if (!flags.Create)
                    throw new ApplicationException("Access Denied: You do not have permission to create entries in the requested area.");

                // Workflow exclusion is enforced only when the returned flags do not already
                // exempt the caller.
                if (!flags.WorkflowExclusion)
                    host.VerifyWorkflowExclusion(ctype, path, data);
            }

            if (validateUpdates)
            {
                // Null old data and updateInsert false make ValidateNode treat this as an insert,
                // so mandatory fields are checked; data is by ref because the validate event may
                // replace the node.
                ActionReturn ret = ValidateNode(null, ref data, path, ignoreWarnings, false);
                if (ret != null)
                    return ret;
            }

            return null;
        }

        /// <summary>
        /// Used only to build event input for inserts: the copy carries the same schema and element
        /// name but only primitive values, so child collections never reach the insert and change
        /// events.
        /// </summary>
        private XmlInfoSet CloneAndRemoveComplexFields(IDataSourceNode node)
        {
            XmlInfoSet newdata = new XmlInfoSet(node.Schema, node.SchemaElementName);

            //First remove any complex fields so they don't get raised
            newdata.MergePrimitiveOnly(node);
            return newdata;
        }

        /// <summary>
        /// Inserts one node through the caller without deep handling, then recurses into each
        /// non-primitive field, building each child's parent path from this node's path plus its
        /// ID. A failed insert stores its result in ret and stops this branch, but sibling branches
        /// go on, so ret ends up holding the last failure seen.
        /// </summary>
        public void DeepInsert(IDataInsertAction caller, CPathExpression parentPath, IDataSourceNode node, 
            string[] ignoreWarnings, ref ActionReturn ret, UpdateDetails updateConfig)
        {
            if (node == null)
                throw new ApplicationException("Cannot insert a null value");

            if (node.Schema == null)
                throw new ApplicationException("The specified record must have a schema set");
            
            Schema.ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);
            // A clone keeps the ID predicate appended below off the caller's parentPath.
            CPathExpression pathExpr = parentPath.Clone();

            #region "Force new GUID"
            //ID guids need to happen in a distinct place, since we're dealing with completely new child records.
            //Old ID predicates are parsed out at the top of Insert when the database adapter gets them, so we
            //need to establish the ID where the guid is evaluated when actually performing the insert, right here.
            //Otherwise we always end up with the same entity for every parent's copy of the child data.

            object newguid;
            // With RecreateIDs each copy of a child gets a fresh GUID, and that GUID becomes the
            // ID predicate under which its own children are inserted.
            if (updateConfig.RecreateIDs)
            {
                newguid = System.Guid.NewGuid().ToString();
                node.InternalSet("ID", newguid);
            }
            #endregion

            //ok we need to cascade the insert. however, we do not want validation or events for the child records - we're inserting
            //the whole thing already
            updateConfig.IsDeep = false;

            // Merge may be switched off for this node's subtree below and is put back once all
            // children are done.
            bool oldMergeState = updateConfig.Merge;

            // Validation is off (false), and because IsDeep was just cleared the insert covers
            // this level only; this method's loop inserts the children.
            ActionReturn newRet = caller.ExecuteInsert(parentPath.ToString(), node, ignoreWarnings, false, updateConfig);
          
            if (newRet != null)
            {
                // Once this level reports an update by merge or a new insert, its whole subtree is
                // inserted with Merge off.
                if (newRet.MergeResult == ActionReturn.MergeResultTypes.UpdatedMerge ||
                    newRet.MergeResult == ActionReturn.MergeResultTypes.InsertedNew)
                {
                    updateConfig.Merge = false;
                }
            }

            // IsDeep is set back to true, not to the value it had on entry, so the shared config
            // leaves every call with IsDeep true.
            updateConfig.IsDeep = true;

            if (!newRet.Successful)
            {
                ret = newRet;
                return;
            }

            // Example: a node of an Orders collection with ID "a1" turns the parent path into
            // Orders with predicate ID = a1, and each child field name is then appended to a clone
            // of that path.
            pathExpr.AppendPredicate("ID", node.GetChildData("ID"));

            foreach (Schema.ElementField efield in ctype.Fields.Values)
            {
                if (!efield.IsTypePrimitive)
                {
                    CPathExpression newPath = pathExpr.Clone();
                    newPath.AddPath(efield.Name);

                    //ok now actually execute the deep insert
                    IDataSource subnode = node.GetChildData(efield.Name) as IDataSource;

                    // Child data that is null or not an IDataSource is skipped; a sequence has
                    // each of its nodes inserted in turn, and a single node is inserted directly.
                    if (subnode != null)
                    {
                        if (subnode is IDataSourceSequence)
                        {
                            foreach (IDataSourceNode n in subnode as IDataSourceSequence)
                            {
                                DeepInsert(caller, newPath, n, ignoreWarnings, ref ret, updateConfig);
                            }
                        }

                        if (subnode is IDataSourceNode)
                            DeepInsert(caller, newPath, subnode as IDataSourceNode, ignoreWarnings, ref ret, updateConfig);
                    }
                }
            }

            updateConfig.Merge = oldMergeState;
        }

        /// <summary>
        /// As above, giving the schema to a record that has none.
        /// </summary>
        public void DeepInsert(Schema schema, IDataInsertAction caller, CPathExpression parentPath, IDataSourceNode node,
            string[] ignoreWarnings, ref ActionReturn ret, UpdateDetails updateConfig)
        {
            // Fills in the schema only when the node has none, so a schema it already has stays.
            if (node != null && node.Schema == null)
                node.Schema = schema;
            DeepInsert(caller, parentPath, node, ignoreWarnings, ref ret, updateConfig);
        }

        /// <summary>
        /// Publishes the insert as a change set, makes sure the record has a key, adds that key to
        /// the event path for non-root paths, then raises the change event and afterwards the
        /// insert event. It returns the first failed event result, or null.
        /// </summary>
        public ActionReturn PostInsertProcessing(CPathExpression pathExpr, string path, IDataSourceNode data, string[] ignoreWarnings)
        {
            //Fire off any updates in the Change Set
            ChangeSet changeSet = new ChangeSet();
            // An insert change has no old data, only the new record.
            changeSet.AddChange(ChangeType.Insert, path, pathExpr, null, data);
            if (fireUpdates)
            {
                host.ProcessUpdates(source, changeSet);
            }

            //Just to be 100% sure lets get the ID
            object dataID = XmlInfoSet.GetNodeKey(data);
            // The key is read back from the record itself, so a missing key stops processing here,
            // after the change set has already been published.
            if (dataID == null)
                throw new ApplicationException("The node does not contain key data");

            // Cloned so the predicate added below does not alter the caller's expression.
            pathExpr = pathExpr.Clone();
            // Root paths take no key predicate; for any other path the primary key's first field
            // and the record's key value are added to the last path item.
            if (!CPathExpression.IsRoot(path))
            {
                pathExpr.GetLastPathItem().GetPredicate().AddPredicate(
                    data.Schema.FindElement(data.SchemaElementName).PrimaryKey.Field1, dataID);
            }

            //fire off events for after insert (the ones that need the ID)

            CPathExpression eDataPath = pathExpr.Clone();

            //We wan to clobber the dummy ID we generated for non-root records, so that the path is accurate when
            //returned to the caller
            if (!CPathExpression.IsRoot(path))
            {
                eDataPath.GetLastPathItem().GetPredicate().AddPredicate(
                    data.Schema.FindElement(data.SchemaElementName).PrimaryKey.Field1, dataID);
            }

            // Both events get this primitive-only copy as new data; RaiseEvent never reassigns its
            // ref argument, so the same copy reaches the insert event.
            IDataSource neweventdata = CloneAndRemoveComplexFields(data);

            #region "Raise Change Event"
            // The old data given to each event is a fresh, empty record of the same type, because
            // an insert has no prior state.
            ActionReturn evret = RaiseEvent(ignoreWarnings, data.Schema.FindElement(data.SchemaElementName).ChangeEvent,
                    data.SchemaElementName, eDataPath, new XmlInfoSet(data.Schema, data.SchemaElementName), 
                    ref neweventdata);

            // Null means events are off or the event has no handler; only a result marked
            // unsuccessful ends the method.
            if (evret != null && !evret.Successful)
                return evret;
            #endregion

            //Now actually call the eventname.Event and return the result
            #region "Call Insert Event"
            evret = RaiseEvent(ignoreWarnings, data.Schema.FindElement(data.SchemaElementName).InsertEvent,
                data.SchemaElementName, eDataPath, new XmlInfoSet(data.Schema, data.SchemaElementName), ref neweventdata);


            if (evret != null && !evret.Successful)
                return evret;

            #endregion

            return null;
        }

        /// <summary>
        /// Stamps modified-by and modified-date into the record, checks edit rights and workflow
        /// exclusion, then validates as an update; like PreInsertProcessing it throws on denial and
        /// returns a failing validation result or null.
        /// </summary>
        public ActionReturn PreUpdateProcessing(CPathExpression expr, IDataSourceNode oldData, ref IDataSourceNode data, string[] ignoreWarnings)
        {
            Schema.ComplexType ctype = data.Schema.FindElement(data.SchemaElementName);

            // When the element type is not found nothing is stamped, and the null type is still
            // passed to the permission lookup.
            if (ctype != null)
            {
                if (ctype.ModifiedByField != null)
                {
                    // The stamped values become part of the data checked by validation and written
                    // by the update; the date is local time from DateTime.Now.
                    data.InternalSet(ctype.ModifiedByField, Miscellaneous.ActionSender.UserName);
                }
                if (ctype.ModifiedDateField != null)
                {
                    data.InternalSet(ctype.ModifiedDateField, DateTime.Now);
                }
            }

            if (checkPermissions)
            {
                bool readFilter;
                AccessFlags flags = host.GetSecurityManager().GetPermissions(source, ref expr, ctype, out readFilter, false);
                if (!flags.Edit)
                    throw new ApplicationException("Access Denied: You do not have permission to update the specified entries.");

                if (!flags.WorkflowExclusion)
                    host.VerifyWorkflowExclusion(ctype, expr, data);
            }

            if (validateUpdates)
            {
                // updateInsert true skips the mandatory-field check, because an update may carry
                // only some fields.
                ActionReturn ret = ValidateNode(oldData, ref data, expr, ignoreWarnings, true);
                if (ret != null)
                    return ret;
            }
            return null;
        }

        /// <summary>
        /// Publishes the update as a change set, raises the update event and then the change event
        /// with old and new data, and when the type lists foreign-link references and the new data
        /// holds its display field, rewrites the titles in records linking to it.
        /// </summary>
        public ActionReturn PostUpdateProcessing(CPathExpression pathExpr, string path, Schema.ComplexType ctype, IDataSourceNode oldData, IDataSourceNode data, string[] ignoreWarnings)
        {
            ChangeSet changeSet = new ChangeSet();

            changeSet.AddChange(ChangeType.Update, path, pathExpr, oldData, data);

            if (fireUpdates)
            {
                host.ProcessUpdates(source, changeSet);
            }

            // The updated node itself, not a primitive-only copy, is the new data for both events.
            IDataSource neweventdata = data;

            #region "Raise Update and Change Events"
            ActionReturn evret = RaiseEvent(ignoreWarnings, ctype.UpdateEvent, data.SchemaElementName, 
                XmlFileQuery.GetEventSafePath(data, path), oldData, ref neweventdata);

            if (evret != null && !evret.Successful)
                return evret;

            evret = RaiseEvent(ignoreWarnings, ctype.ChangeEvent, data.SchemaElementName, XmlFileQuery.GetEventSafePath(data, path),
                oldData, ref neweventdata);

            if (evret != null && !evret.Successful)
                return evret;

            #endregion

            #region "Update Foreign Links"
            // The refresh runs only when the display field is present in the new data, so a
            // partial update without that field leaves linking records untouched.
            if (!string.IsNullOrEmpty(ctype.FLinkRefs) && ctype.DisplayExpression != null && data.GetChildData(ctype.DisplayExpression) != null)
            {
                ProcessForeignLinkUpdate(source, pathExpr, ctype, 
                    XmlInfoSet.GetTitle(data));
            }
            #endregion
            return null;
        }

        /// <summary>
        /// Finds, for each "Type.Field" entry in FLinkRefs, the records of that type whose field
        /// links back to pathExpr, and rewrites each link with the new title while keeping its
        /// target path. Permissioning is switched off for the whole pass and restored in finally,
        /// even when an exception escapes.
        /// </summary>
        private void ProcessForeignLinkUpdate(IQuerySourceSession database, CPathExpression pathExpr, Schema.ComplexType ctype, string newTitle)
        {
            bool oldEnabled = Miscellaneous.ActionSender.PermissioningEnabled;
            try
            {
                Miscellaneous.ActionSender.PermissioningEnabled = false;

                Schema schema;
                string schemaEntryName;
                ((ISchemaSource)database).GetQueryResultSchema(out schema, out schemaEntryName);

                // Example: "Invoice.Customer,Order.Client" gives two back-link queries, one on
                // Invoice by Customer and one on Order by Client; every non-empty entry must
                // contain a dot, otherwise parts[1] throws and the exception leaves the method.
                string[] pairs = ctype.FLinkRefs.Split(new char[] { ',' });

                foreach (string path in pairs)
                {
                    // Skips empty entries such as the one a trailing comma leaves behind.
                    if (path == "")
                        continue;

                    string[] parts = path.Split(new char[] { '.' });
                    string sType = parts[0];
                    string sField = parts[1];

                    QuerySource.QueryRequestDetails query = new QuerySource.QueryRequestDetails();
                    query.GetBackLinks = true;
                    query.ForeignTable = schema.FindElement(sType);
                    // Double quotes are removed from the field name before it is used in the query
                    // and to read and write values.
                    query.ForeignField = Miscellaneous.RemoveDoubleQuotes(sField);


                    IDataSourceSequence results = host.RunSnapshotQuery(database.StartSession(), pathExpr, query) as IDataSourceSequence;
                    foreach (IDataSourceNode n in results)
                    {
                        try
                        {
                            ((IChanges)n).GetChanges(true);
                            object fval = n.GetChildData(query.ForeignField);
                            // A record whose link field is null is left alone.
                            if (fval != null)
                            {
                                // Only the display title changes; the stored link path is taken
                                // from the current value and written back unchanged.
                                n.InternalSet(query.ForeignField, Schema.MakeForeignLinkField(newTitle,
                                    Schema.GetForeignLinkFieldPath(fval.ToString())));
                                // The update is sent with no ignored warnings, validation off and
                                // no update details.
                                database.StartSession().UpdateAction.ExecuteUpdate(n.Path, ((IChanges)n).GetChanges(true), new string[] { }, false, null);
                            }
                        } catch (Exception ex)
                        {
                            // A failure on one record is traced and the loop moves to the next
                            // record, so one bad record does not stop the others.
                            host.DebugTrace("DbAdapter", "Error updating foreign link value: " + ex.ToString());
                        }
                    }


                }
            }
            finally
            {
                Miscellaneous.ActionSender.PermissioningEnabled = oldEnabled;
            }
        }

        /// <summary>
        /// Entry point for a sequence already in hand: treated as the root level, with the handler
        /// called at every level and events on.
        /// </summary>
        public void CascadeDelete(IDataSourceSequence sourceData, string path, CPathExpression pathExpr, Schema.ComplexType ctype, string[] ignoreWarnings,
            DeleteHandler delHand, bool deleteBecauseOfMove)
        {
            CascadeDelete(sourceData as IDataSource, path, pathExpr, ctype, ignoreWarnings, delHand, true, false, deleteBecauseOfMove);
        }

        private enum CascadeDeleteType
        {
            PreEvent,
            PostEvent,
            DeleteNodes
        }

        /// <summary>
        /// Called to perform the actual removal: the path in ToString(true) form, the type, whether
        /// the delete is part of a move, and for the level-wide call the list of records being
        /// removed.
        /// </summary>
        public delegate void DeleteHandler(string path, Schema.ComplexType ctype, bool deleteBecauseOfMove, IDataSourceSequence idList);

        /// <summary>
        /// Same as the full overload with noEvents false.
        /// </summary>
        public void CascadeDelete(IDataSource sourceData, string path, CPathExpression pathExpr, Schema.ComplexType ctype, string[] ignoreWarnings,
            DeleteHandler delHand, bool root, bool delHandOnRootOnly, bool deleteBecauseOfMove)
        {
            CascadeDelete(sourceData, path, pathExpr, ctype, ignoreWarnings, delHand, root, delHandOnRootOnly, deleteBecauseOfMove, false);
        }

        /// <summary>
        /// As above; with noEvents the delete and post-delete events are not raised, while the
        /// records are still deleted and the change sets still published.
        /// </summary>
        public void CascadeDelete(IDataSource sourceData, string path, CPathExpression pathExpr, Schema.ComplexType ctype, string[] ignoreWarnings,
            DeleteHandler delHand, bool root, bool delHandOnRootOnly, bool deleteBecauseOfMove, bool noEvents)
        {
            try
            {
                // The primary key always comes first; this list is used only when the records have
                // to be queried here.
                List<FieldReference> fields = new List<FieldReference>();
                fields.Add(new FieldReference(ctype.PrimaryKey.Field1));

                if (sourceData == null)
                {
                    //select all complex fields and primitive fields for the provided type if data has not yet been selected
                    foreach (Schema.ElementField field in ctype.Fields.Values)
                    {
                        // Complex fields are requested with ReturnAll, while primitive fields are
                        // requested plainly.
                        if (!field.IsTypePrimitive)
                        {
                            FieldReference f = new FieldReference(field.Name);
                            f.AggregateType = AggregateType.ReturnAll;
                            fields.Add(f);
                        }
                        else
                        {
                            FieldReference f = new FieldReference(field.Name);
                            fields.Add(f);
                        }
                    }
                }

                // Supplied data is used as it is, without a query or a field selection.
                IDataSource data = sourceData == null ? host.RunSnapshotQuery(source.StartSession(), pathExpr, fields.ToArray()) : sourceData;
                IDataSourceSequence lSource = data as IDataSourceSequence;

                // A single node is wrapped in a one-item sequence, so the passes below handle one
                // record and many records alike.
                if (data is IDataSourceNode)
                {
                    lSource = new XmlSequence() { data as IDataSourceNode };
                }

                //Raise Cascade events first

                #region Permission Checks (since we do not go through the normal channel)
                //cascade deletes from a breakdown need permission checks too.
                if (checkPermissions)
                {
                    bool readFilter;
                    // Checked once per level here; PerformDeleteAndRaiseEvents checks again before
                    // the handler call. pathExpr is by ref, so every per-record path below is
                    // cloned from the expression the security manager hands back.
                    AccessFlags flags = host.GetSecurityManager().GetPermissions(source, ref pathExpr, ctype, out readFilter, false);
                    if (!flags.Delete)
                        throw new ApplicationException("Access Denied: You do not have permission to delete the specified entries.");

                    if (!flags.WorkflowExclusion)
                        host.VerifyWorkflowExclusion(ctype, pathExpr, null);
                }
                #endregion

                foreach (IDataSourceNode node in lSource)
                {
                    CPathExpression newpath = pathExpr.Clone();
                    // Each record gets its own path: the level path with its ID predicate replaced
                    // by the record's ID.
                    newpath.GetLastPathItem().GetPredicate().Replace("ID",
                        node.GetChildData("ID"));

                    try
                    {
                        // Pass one: only the pre-delete event (preEvent true), with the record as
                        // old data.
                        PerformDeleteAndRaiseEvents(newpath.ToString(), newpath, node, 
                            ignoreWarnings, delHand, ctype, true, false, false, deleteBecauseOfMove, null, noEvents);
                    }
                    catch (Exception ex)
                    {
                        Miscellaneous.PreserveStackTrace(ex);
                        throw ex;
                    }
                }

                #region "Progress update"
                // Example of the progress split: SubTargetStart 20, SubTargetEnd 60 and 8 records
                // give 5 per record, so RemainingInPost starts at 20 and climbs by 5 for each
                // record until it reaches 60. The split is computed only at the root level, at
                // script level 1 and when SubTargetStart is above 0.
                double SplitValue = 0;
                if (root && Miscellaneous.ActionSender.ScriptLevel == 1)
                {
                    if (Miscellaneous.ActionSender.FormStatus != null && Miscellaneous.ActionSender.FormStatus.SubTargetStart > 0)
                        SplitValue = ((double)(Miscellaneous.ActionSender.FormStatus.SubTargetEnd - Miscellaneous.ActionSender.FormStatus.SubTargetStart) / ((ICollection)lSource).Count);

                    if (Miscellaneous.ActionSender.FormStatus != null && SplitValue != 0)
                        Miscellaneous.ActionSender.FormStatus.RemainingInPost = Miscellaneous.ActionSender.FormStatus.SubTargetStart;
                }
                #endregion

                foreach (IDataSourceNode node in lSource)
                {
                    //hackish, but this little crap crawls through waaaay too many items 
                    #region "Progress update"
                    if (root && Miscellaneous.ActionSender.ScriptLevel == 1 && SplitValue != 0 && Miscellaneous.ActionSender.FormStatus != null)
                    {
                        Miscellaneous.ActionSender.FormStatus.RemainingInPost += SplitValue;
                        Miscellaneous.ActionSender.FormStatus.UserStatus = Miscellaneous.ActionSender.FormStatus.UserStatus;
                    }
                    #endregion

                    CPathExpression newpath = pathExpr.Clone();
                    newpath.GetLastPathItem().GetPredicate().Replace("ID",
                        node.GetChildData("ID"));

                    foreach (Schema.ElementField field in ctype.Fields.Values)
                    {
                        // Recursion happens only when the complex field holds an int above zero;
                        // because that value is an int, the cast below yields null, so the
                        // recursive call always runs its own query for the child path.
                        if (!field.IsTypePrimitive && node.GetChildData(field.Name) is int && (int)node.GetChildData(field.Name) > 0)
                        {
                            IDataSource newdata = null;
                            if (source != null)
                            {
                                newdata = (node.GetChildData(field.Name) as IDataSource);
                            }

                            CPathExpression newpath2 = newpath.Clone();
                            newpath2.AddPath(field.Name);

                            // The child's type is looked up in the owner schema by the field's
                            // complex type name, and the call is marked as not root.
                            CascadeDelete(newdata, newpath2.ToString(), newpath2,
                                ctype.OwnerSchema.FindElement(field.ComplexType), ignoreWarnings, delHand, false, delHandOnRootOnly, deleteBecauseOfMove, noEvents);
                        }
                    }
                }

                if (delHand != null)
                {
                    // With delHandOnRootOnly set, only the root call reaches the handler;
                    // otherwise every level does. With no handler at all, no records are removed,
                    // but the events and change sets of the other passes still happen.
                    if ((delHandOnRootOnly && root == true) || !delHandOnRootOnly)
                    {
                        try
                        {
                            // One call for the whole level: the level path rather than a
                            // per-record path, no record data, and all records of the level as the
                            // ID list.
                            PerformDeleteAndRaiseEvents(pathExpr.ToString(), pathExpr, null, ignoreWarnings, delHand, ctype,
                                false, true, false, deleteBecauseOfMove, lSource, noEvents);
                        }
                        catch (Exception ex)
                        {
                            Miscellaneous.PreserveStackTrace(ex);
                            throw ex;
                        }
                    }
                }

                // Pass three: post-delete events and a change set for each record, which are
                // published even when no handler ran.
                foreach (IDataSourceNode node in lSource)
                {
                    CPathExpression newpath = pathExpr.Clone();
                    newpath.GetLastPathItem().GetPredicate().Replace("ID",
                        node.GetChildData("ID"));

                    try
                    {
                        PerformDeleteAndRaiseEvents(newpath.ToString(), newpath, node, 
                            ignoreWarnings, delHand, ctype, false, false, true, deleteBecauseOfMove, null, noEvents);
                    }
                    catch (Exception ex)
                    {
                        Miscellaneous.PreserveStackTrace(ex);
                        throw ex;
                    }
                }
            } catch (Exception ex)
            {
                Miscellaneous.PreserveStackTrace(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Runs one delete stage per call, chosen by the flags: the pre-delete event, the handler
        /// call with its own permission check, or the post-delete event plus the change set. A
        /// failed event result is thrown as the exception, and a handler exception is rethrown
        /// wrapped as an ActionReturn with an "Unable to Delete" warning.
        /// </summary>
        private void PerformDeleteAndRaiseEvents(string path, CPathExpression pathExpr, 
            IDataSourceNode data, string[] ignoreWarnings,
            DeleteHandler delHand, Schema.ComplexType ctype, 
            bool preEvent, bool doDelete, bool postEvent, bool deleteBecauseOfMove, IDataSourceSequence idList, bool noEvents)
        {
            if (doDelete && checkPermissions)
            {
                bool readFilter;
                AccessFlags flags = host.GetSecurityManager().GetPermissions(source, ref pathExpr, ctype, out readFilter, false);
                if (!flags.Delete)
                    throw new ApplicationException("Access Denied: You do not have permission to delete the specified entries.");

                if (!flags.WorkflowExclusion)
                    host.VerifyWorkflowExclusion(ctype, pathExpr, null);
            }

            // Events here never get new data; evdata stays null.
            IDataSource evdata = null;
            ActionReturn ret = null;

            if (preEvent)
            {
                //If the record was deleted as part of a move, and the delete is in the path of the movept, don't fire the event
                if (!noEvents && (Miscellaneous.ActionSender.DeletingPath == null || (Miscellaneous.ActionSender.DeletingPath != null &&
                    !path.StartsWith(Miscellaneous.ActionSender.DeletingPath))))
                {
                    ret = RaiseEvent(ignoreWarnings, ctype.DeleteEvent, ctype.Name, pathExpr, data, ref evdata);
                    if (ret != null && !ret.Successful)
                        throw ret;
                }
            }

            if (doDelete)
            {
                try
                {
                    // The handler gets the path in the same ToString(true) form that events
                    // receive.
                    delHand(pathExpr.ToString(true), ctype, deleteBecauseOfMove, idList);
                }
                catch (Exception delrecex)
                {
                    ActionReturn ret2 = new ActionReturn();
                    ret2.AddWarning("Unable to Delete", "Delete failed: " + delrecex.Message,
                        delrecex);
                    throw ret2;
                }
            }

            if (postEvent)
            {
                if (!noEvents && (Miscellaneous.ActionSender.DeletingPath == null || (Miscellaneous.ActionSender.DeletingPath != null
                    && !path.StartsWith(Miscellaneous.ActionSender.DeletingPath))))
                {
                    ret = RaiseEvent(ignoreWarnings, ctype.PostDeleteEvent, ctype.Name, pathExpr, data, ref evdata);
                    if (ret != null && !ret.Successful)
                        throw ret;
                }
                //Fire off any updates in the Change Set
                ChangeSet changeSet = new ChangeSet();
                changeSet.AddChange(ChangeType.Delete, path, pathExpr, data, null);
                if (fireUpdates)
                {
                    host.ProcessUpdates(source, changeSet);
                }
            }
            
        }

        /// <summary>
        /// Returns null when events are switched off or the host reports the event as unhandled,
        /// and callers treat that null as success. Otherwise it builds the event input from the
        /// path string, the old data and the new data as a node, and fires it through the host.
        /// </summary>
        public ActionReturn RaiseEvent(string[] ignoreWarnings, BusinessEventImpl eventToFire, string ctype, CPathExpression path, IDataSourceNode oldData,
            ref IDataSource newData)
        {
            if (!fireEvents)
            {
                return null;
            }

            ActionReturn evret = null;

            if (host.IsEventHandled(eventToFire))
            {
                IDataSource indata = eventToFire.GenerateInput(path == null ? null : path.ToString(true), oldData, newData as IDataSourceNode);

                //Put CPath in data so that it is passed to event handler
                indata.Path = path == null ? null : path.ToString(true);

                bool sucess;
                evret = host.FireEvent(eventToFire, path, indata, out sucess, ignoreWarnings);

                IDataSource edata = evret.Data;
                if (sucess)
                {
                    evret.Successful = false;
                    return evret;
                }

            }
            return evret;
        }

        /// <summary>
        /// Collects a warning for each mandatory field that is not calculated and whose value is
        /// null, in sorted order, with the field title put in place of "$". Example: with six such
        /// fields missing, the first four add one warning each, the fifth adds the summary pair and
        /// returns, so at most five warnings come back; null means nothing is missing.
        /// </summary>
        private ActionReturn CheckMandatoryFields(IDataSourceNode node, Schema.ComplexType ctype)
        {
            int error = 0;
            ActionReturn notif = new ActionReturn();

            //Check mandatory fields are supplied
            foreach (Schema.ElementField efield in ctype.GetSortedFields())
            {
                if (!efield.IsCalculated && efield.Optional == false && node.GetChildData(efield.Name) == null)
                {
                    if (error > 3)
                    {
                        //more than three errors = probable circular reference / xml load failure
                        notif.AddWarning(Miscellaneous.ToString(calrora.Splitter.SplitterCtl.Worksheet.Constants.ErrorFieldMissing3),
                            Miscellaneous.ToString(calrora.Splitter.SplitterCtl.Worksheet.Constants.ErrorFieldMissing4), null);
                        return notif;
                    }
                    else
                    {
                        notif.AddWarning(Miscellaneous.ToString(calrora.Splitter.SplitterCtl.Worksheet.Constants.ErrorFieldMissing1).Replace("$",
                            efield.GetTitle()), Miscellaneous.ToString(calrora.Splitter.SplitterCtl.Worksheet.Constants.ErrorFieldMissing2).Replace("$", efield.GetTitle()), null);
                        error++;
                    }
                }
            }

            if (error == 0)
                return null;
            else
                return notif;
        }

        /// <summary>
        /// Returns null when the element type is unknown. Inserts first go through the
        /// mandatory-field check; after that the validate event runs if it is handled, a failed
        /// result is returned, and data carried back by the event replaces the caller's node
        /// through the ref argument.
        /// </summary>
        public ActionReturn ValidateNode(IDataSourceNode oldData, ref IDataSourceNode node, CPathExpression path, string[] ignoredWarnings, bool updateInsert)
        {
            Schema.ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);

            if (ctype == null)
            {
                return null;
            }

            //Check that all mandatory fields are supplied but only for Inserts. Updates can
            //contain partial information as we may be doing a true 'update' instead of an
            //'upsert'.
            if (updateInsert == false)
            {
                ActionReturn val = CheckMandatoryFields(node, ctype);
                if (val != null)
                    return val;
            }

            if (!host.IsEventHandled(ctype.ValidateEvent))
                return null;

            IDataSource newnode = node;

            // The validate event receives no old data, whatever oldData holds.
            ActionReturn nval = RaiseEvent(ignoredWarnings, ctype.ValidateEvent,
                node.SchemaElementName, path, null, ref newnode);

            if (nval != null && !nval.Successful)
                return nval;

            // The replacement is read as a node, so returned data that is not a node leaves the
            // caller's node set to null.
            if (nval != null && nval.UnTypedData is IDataSource)
                node = (nval.UnTypedData as IDataSourceNode);

            return null;
        }

        /// <summary>
        /// Resolves the stored "&lt;field&gt;.dat" file for a record and wraps it in FileData.
        /// Opening the file first turns a missing or locked file into an ApplicationException that
        /// names the file, and the stream is always closed in finally before the FileData is
        /// returned.
        /// </summary>
        private FileData RequestFile(Schema schema, CPathExpression path, string fieldName, string contentType, string filename, bool getFileSnapshot)
        {
            string full_path = GetFolderForBlobPath(schema, path, null, fieldName);

            FileStream fs = null;
            try
            {
                // FileShare.ReadWrite lets the open succeed while another writer has the file
                // open.
                fs = System.IO.File.Open(full_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Internal error: The file " + filename + " could not be opened (" + ex.Message + ")");
            }
            try
            {
                string use_path = full_path;
                // With a snapshot, the FileData points at a copy under a host-supplied temporary
                // name instead of the stored file, so later changes or deletion of the stored file
                // do not affect what is read.
                if (getFileSnapshot)
                {
                    //Make a snapshot in case the original file is changed or deleted while it's being looked at
                    try
                    {
                        string tempFolder = host.GetTempFileName();
                        System.IO.File.Copy(full_path, tempFolder);
                        use_path = tempFolder;
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException("Internal error: The file " + filename + " could not be copied (" + ex.Message + ")");
                    }
                }

                return new FileData(use_path, false) { ContentType = contentType, FileName = filename };
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Replaces stored file text values with FileData objects for the fields marked
        /// DownloadAsRWAStream. With no fields requested and DownloadFileData off, it does nothing;
        /// with no fields but DownloadFileData on, it requests ID, every file field (marked for
        /// download) and every primitive field. Values that are null or already FileData are
        /// skipped, and an empty text value is set to null.
        /// </summary>
        public void ProcessFileRequests(IDataSource data, QuerySource.QueryRequestDetails request)
        {
            List<FieldReference> fields = request.Fields == null ? new List<FieldReference>() :
                new List<FieldReference>(request.Fields);

            //Okay, we need ALL file data
            if (fields.Count == 0)
            {
                if (!request.DownloadFileData)
                    //No file downloads needed
                    return;

                //Pull all fields
                Schema.ComplexType ctype = data.Schema.FindElement(data.SchemaElementName);

                fields.Add(new FieldReference("ID"));

                foreach (Schema.ElementField f in ctype.Fields.Values)
                {
                    FieldReference tField = new FieldReference(f.Name);
                    if (f.SpecialField == Schema.ElementField.SpecialFieldOptions.UrlOrFileOrSql)
                    {
                        tField.DownloadBLOBData = FieldReference.BlobAction.DownloadAsRWAStream;
                        fields.Add(tField);
                    }
                    else if (f.IsTypePrimitive)
                    {
                        fields.Add(tField);
                    }
                }
            }

            // A single node becomes a one-item list, a sequence is copied in, and null data leaves
            // the list empty.
            XmlSequence nodes = new XmlSequence(false);
            if (data is IDataSourceNode)
                nodes.Add(data);
            else if (data != null)
                nodes.AddRange((ICollection)(data as IDataSourceSequence));

            foreach (FieldReference f in fields)
            {
                if (f.DownloadBLOBData == FieldReference.BlobAction.DownloadAsRWAStream)
                {
                    foreach (IDataSourceNode n in nodes)
                    {
                        object filedata = n.GetChildData(f.FieldName);
                        if (!(filedata is FileData) && filedata != null)
                        {
                            string filename = null;
                            string contenttype = null;

                            if (!string.IsNullOrEmpty(filedata.ToString()))
                            {
                                // The text value has the form written by
                                // GetTextValueForFileStream, "name@!@type".
                                ParseFileData(filedata.ToString(), out contenttype, out filename);

                                CPathExpression newpath = request.Path.Clone();
                                // When the request path's last item has no predicate items, each
                                // record gets its own primary-key predicate; when it already has
                                // one, every record uses that same request path.
                                if (newpath.GetLastPathItem().GetPredicate().Items == null)
                                {

                                    Schema.ComplexType ctype = newpath.GetCType(data.Schema);
                                    newpath.GetLastPathItem().ClearPredicates();
                                    newpath.GetLastPathItem().GetPredicate().AddPredicate(ctype.PrimaryKey.Field1,
                                        n.GetChildData(ctype.PrimaryKey.Field1));
                                }

                                n.InternalSet(f.FieldName, RequestFile(n.Schema, newpath, f.FieldName, contenttype, filename, request.DownloadFileAsSnapshot));

                            }
                            else
                                n.InternalSet(f.FieldName, null);
                        }
                    }
                }
            }
        }

        public void ParseFileData(string data, out string contentType, out string filename)
        {
            filename = data.Split(new string[] { "@!@" }, StringSplitOptions.None)[0];
            contentType = data.Split(new string[] { "@!@" }, StringSplitOptions.None)[1].Replace("_", "/");
        }

        /// <summary>
        /// Example: a folder "&lt;root&gt;\Order\42\" and field "Attachment" give
        /// "&lt;root&gt;\Order\42\Attachment.dat"; a null folder leads Path.Combine to throw.
        /// </summary>
        public string GetFolderForBlobPath(Schema schema, CPathExpression path, IDataSourceNode node, string fieldName)
        {
            return System.IO.Path.Combine(GetFolderForBlobPath(schema, path, node), fieldName) + ".dat";
        }

        /// <summary>
        /// Walks the path from the schema root, stepping each item's name through the current
        /// type's fields into the child type, and returns null as soon as a name is not a field.
        /// The folder is "&lt;root&gt;\&lt;last type name&gt;\&lt;last item's key&gt;\"; when the
        /// last item has no predicate items, the given node's key is used as the ID segment
        /// instead. It throws when neither yields an ID, and it creates the folder on every call.
        /// </summary>
        public string GetFolderForBlobPath(Schema schema, CPathExpression path, IDataSourceNode node)
        {
            string folder = this.DocumentRootFolder;
            StringBuilder fpath = new StringBuilder();
            Schema.ComplexType ctype = schema.Root;
            string subpath = null;
            int num = 0;
            foreach (CPathItem i in path.Path)
            {
                num++;

                Schema.ElementField f = ctype.FindField(i.Name);
                if (f == null)
                    return null;

                ctype = schema.FindElement(f.ComplexType);
                string keyname = ctype.PrimaryKey.Field1;

                // Only the key of the last item is kept; keys of earlier items do not appear in
                // the folder.
                object val = i.Predicate == null ? null : i.Predicate.GetValue(keyname);

                if (val != null && num == path.Path.Length)
                {
                    subpath = val.ToString();
                }
            }

            // The type name, not the field name of the path item, names the first segment, so all
            // records of one type share a parent folder whatever path led to them.
            fpath.Append(ctype.Name + @"\");

            if (subpath != null)
            {
                // Each ID segment is checked before it is added to the folder path.
                CheckFolderSegment(subpath);
                fpath.Append(subpath + @"\");
            }

            if (node != null && (path.GetLastPathItem().GetPredicate() == null || path.GetLastPathItem().GetPredicate().Items == null))
            {
                string nKeyName = node.Schema.FindElement(node.SchemaElementName).PrimaryKey.Field1;
                string nKey = node.GetChildData(nKeyName).ToString();
                CheckFolderSegment(nKey);
                fpath.Append(nKey + @"\");
            }
            else if (subpath == null)
            {
                throw new ApplicationException("The path did not contain an ID predicate. The file management functionality requires ID predicates for database operations.");
            }

            if (folder == null)
                throw new ApplicationException("The DocumentRootFolder is not configured. Internal error.");

            try
            {
                folder = System.IO.Path.Combine(folder, fpath.ToString());
            }
            catch (Exception)
            {
                throw new ApplicationException("Invalid paths when creating document path: " + folder + " -- " + fpath.ToString());
            }

            //Create the folder if it doesn't exist
            try
            {
                // CreateDirectory does nothing when the folder already exists; the returned string
                // ends with a separator, and ProcessFileOperation relies on that when it appends
                // the file name.
                System.IO.Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to create the document upload folder '" + folder + "': " + ex.Message, ex);
            }

            return folder;
        }

        /// <summary>
        /// Rejects an ID segment that is empty or made only of spaces and dots, such as ".." or "
        /// ", or that contains any character invalid in a file name, which includes the directory
        /// separators; "42" passes.
        /// </summary>
        private static void CheckFolderSegment(string segment)
        {
            if (segment.Trim(' ', '.').Length == 0 || segment.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                throw new ApplicationException("Invalid ID value for the document path: " + segment);
        }

        public enum FileOperation
        {
            Insert,
            Update,
            Delete
        }

        /// <summary>
        /// Written as the Op element of a log block; replay acts only on the strings "Insert",
        /// "Update" and "Delete".
        /// </summary>
        public enum TransactionOperations
        {
            Insert,
            Update,
            Delete,
            Replace
        }

        /// <summary>
        /// Writes or removes the stored file of one file field. Without a stream, any operation
        /// other than Delete does nothing, and a null folder means the path does not resolve
        /// through the schema. Delete removes the record's whole folder, so every field file of
        /// that record goes with it.
        /// </summary>
        public void ProcessFileOperation(CPathExpression path, IDataSourceNode node, Schema.ElementField field, ICelFileStream file, FileOperation op)
        {
            if (op != FileOperation.Delete && file == null)
                return;

            Schema schema = field.Parent.OwnerSchema;

            string folder = GetFolderForBlobPath(schema, path, node);
            if (folder == null)
            {
                return;
            }

            string filename = field.Name + ".dat";

            if (op == FileOperation.Delete)
            {
                // GetFolderForBlobPath has just created the folder, so the recursive delete finds
                // it even for a record that never had files.
                System.IO.Directory.Delete(folder, true);
                return;
            }

            System.IO.FileStream outstream = null;

            // File.Create truncates an existing file, so an update replaces the old content.
            outstream = System.IO.File.Create(folder + filename);

            try
            {
                Miscellaneous.CopyStream(file.FileStream, outstream, null, file.FileStream.Length);
            }
            finally
            {
                // The incoming stream is disposed even when the copy throws.
                file.FileStream.Dispose();
            }

            outstream.Close();
        }

        public string GetTextValueForFileStream(ICelFileStream fs)
        {
            string value = System.IO.Path.GetFileName(fs.SuggestedName) + "@!@" + fs.ContentType.Replace("/", "_");
            return value;
        }

        public void CheckForFileData(CPathExpression path, IDataSourceNode node, Schema.ComplexType ctype, Helper.FileOperation op, bool replaceValue)
        {
            foreach (Schema.ElementField f in ctype.Fields.Values)
            {
                if (f.SpecialField == Schema.ElementField.SpecialFieldOptions.UrlOrFileOrSql)
                {
                    ICelFileStream fstream = node != null ? node.GetChildData(f.Name) as ICelFileStream : null;

                    ProcessFileOperation(path, node, f, fstream, op);
                    if (fstream != null)
                    {
                        //Replace the rwastream object with a string containing the location of the new document data
                        if (replaceValue)
                            node.InternalSet(f.Name, GetTextValueForFileStream(fstream));
                    }
                }
            }
        }


        /// <summary>
        /// Replays a whole log file with merge on and no context path; failures are collected in
        /// errors, and LoadTransactionStream closes the reader when it finishes.
        /// </summary>
        public void LoadTransactionFile(IQuerySourceSession sess, List<string> errors, string tempFile)
        {
            StreamReader streamReader = new StreamReader(tempFile);
            LoadTransactionStream(sess, errors, streamReader, true, null);
        }

        public StringBuilder MarshalTransaction(TransactionOperations op, CPathExpression path, IDataSourceNode node,
            bool deep, string ctype)
        {
            return MarshalTransaction(op, path, node, deep, ctype, null, null);
        }

        public StringBuilder MarshalTransaction(TransactionOperations op, CPathExpression path, IDataSourceNode node,
            bool deep, string ctype, string[] ignoreWarnings)
        {
            return MarshalTransaction(op, path, node, deep, ctype, ignoreWarnings, null);
        }

        /// <summary>
        /// As above, with overrideUser (when not null) written as the block's user instead of the
        /// acting user.
        /// </summary>
        public StringBuilder MarshalTransaction(TransactionOperations op, CPathExpression path, IDataSourceNode node,
            bool deep, string ctype, string[] ignoreWarnings, string overrideUser)
        {
            StringBuilder update = new StringBuilder();

            update.Append("<Txn Date=\"" + DateTime.Now.ToString() + "\" User=\"" + (overrideUser ?? Miscellaneous.ActionSender.UserName) + "\">\r\n");
            update.Append("\t<Machine>" + Environment.MachineName + "</Machine>\r\n");

            update.Append("\t<Op>" + op.ToString() + "</Op>\r\n");
            update.Append("\t<Path>" + path.ToString() + "</Path>\r\n");
            update.Append("\t<Deep>" + deep.ToString() + "</Deep>\r\n");
            update.Append("\t<CType>" + ctype + "</CType>\r\n");

            if (ignoreWarnings != null)
            {
                // Replay splits this list back on commas, so a warning name that contains a comma
                // comes back as two entries.
                update.Append("\t<IgWarn>" + string.Join(",", ignoreWarnings) + "</IgWarn>\r\n");
            }

            if (node != null)
            {
                // The Name is cleared on the caller's node itself, not on a copy, before the node
                // is written.
                if (node is XmlInfoSet)
                {
                    (node as XmlInfoSet).Name = null;
                }

                // A deep block writes the node's full XML text including children; a shallow block
                // writes one element per non-null value that is not a data source, with FileData
                // written through ConvertToString.
                if (deep)
                {
                    update.Append("<Data>\r\n" + node.ToString() + "</Data>\r\n");
                }
                else
                {
                    update.Append("\t<Data>\r\n");
                    //We don't want to save child datasets
                    foreach (DictionaryEntry d in node.GetDictionaryEnumerable())
                    {
                        if (d.Value != null && !(d.Value is IDataSource))
                        {
                            if (d.Value is FileData)
                                update.Append("\t\t<" + d.Key.ToString() + ">" + XmlInfoSet.XmlValue((d.Value as FileData).ConvertToString()) + "</" + d.Key + ">\r\n");
                            else
                                update.Append("\t\t<" + d.Key.ToString() + ">" + XmlInfoSet.XmlValue(d.Value) + "</" + d.Key + ">\r\n");
                        }
                    }
                    update.Append("\t</Data>\r\n");
                }
            }

            update.Append("</Txn>\r\n");
            // The reader recognises the boundary only as a whole line, and the preceding "\r\n"
            // puts it on a line of its own.
            update.Append(boundary + "\r\n");
            return update;
        }

        internal const string boundary = "<BOUNDARY_5146/>";
        /// <summary>
        /// Defaults: keep going on errors, no ID replacement, unique keys on, events off.
        /// </summary>
        public IDataSourceNode LoadTransactionStream(IQuerySourceSession sess, List<string> errors, StreamReader reader, bool merge, CPathExpression contextPath)
        {
            return LoadTransactionStream(sess, errors, reader, merge, contextPath, false,false, null);
        }

        public class DuplicateKeyException : ApplicationException
        {
            public DuplicateKeyException(string message) : base(message)
            {
            }
            public DuplicateKeyException(string message, Exception inner) : base(message, inner)
            {
            }
        }

        public IDataSourceNode LoadTransactionStream(IQuerySourceSession sess, List<string> errors, StreamReader reader, bool merge, CPathExpression contextPath,
            bool failOnFirstError, bool justReplaceIDs, Dictionary<string,string> idReplacements)
        {
            return LoadTransactionStream(sess, errors, reader, merge, contextPath, failOnFirstError, justReplaceIDs, idReplacements, true, false);
        }

        /// <summary>
        /// As above; uniqueKeys decorates clashing unique keys of top-level inserts (GetUniqueKey),
        /// and fireEvents raises the business events of each replayed operation.
        /// </summary>
        public IDataSourceNode LoadTransactionStream(IQuerySourceSession sess, List<string> errors, StreamReader reader, bool merge, CPathExpression contextPath,
            bool failOnFirstError, bool justReplaceIDs, Dictionary<string,string> idReplacements, bool uniqueKeys, bool fireEvents)
        {
            bool justCollectIDs = justReplaceIDs;

            IDataSourceNode firstNode = null;

            try
            {

                // Lock results are cached across all blocks of the stream, keyed by path string.
                Dictionary<string, bool> checkedPaths = new Dictionary<string,bool>();

                int l = 0;
                bool repeat = true;

                Schema schema = null;
                string entryName;
                ((ISchemaSource)sess).GetQueryResultSchema(out schema, out entryName);

                // Progress is the stream position as a percentage of its length, capped at 99;
                // example: position 5,000 of 20,000 bytes gives 25. Because StreamReader reads
                // ahead into a buffer, the position can run ahead of the lines already consumed.
                double length_of_file = reader.BaseStream.Length;

                string origPath = null;

                while (repeat == true)
                {
                    string line = null;
                    string currentHdr = "";
                    bool d = false;

                    // Gathers non-blank lines up to the boundary or the end of the stream; blank
                    // lines are dropped, the boundary line is not kept, and d records that the
                    // block had any content.
                    do
                    {
                        line = reader.ReadLine();
                        if (line != null && line.Trim().Length > 0)
                        {
                            if (line != boundary)
                                currentHdr += line + "\r\n";

                            l++;
                            d = true;
                        }
                    } while (reader.EndOfStream != true && line != boundary);

                    l++;

                    // A final block without a trailing boundary is still replayed, because the
                    // loop ends only after this pass; an empty stream yields no block.
                    if (reader.EndOfStream == true)
                        repeat = false;

                    #region "Progress Update"
                    double step_in_progress = (reader.BaseStream.Position / (double)length_of_file) * 100;
                    if (Miscellaneous.ActionSender.FormStatus != null)
                    {
                        if (step_in_progress > 99)
                            step_in_progress = 99;

                        Miscellaneous.ActionSender.FormStatus.RemainingInPost = step_in_progress;
                        Miscellaneous.ActionSender.FormStatus.UserStatus = "Importing";
                    }
                    #endregion

                    string path = null;
                    string strContextPath = contextPath == null ? null : contextPath.ToString();
                    string sType = "";

                    if (d == true)
                    {
                        try
                        {
                            // The block parses to the Txn element, whose children are read below
                            // by name.
                            XmlInfoSet txn = XmlFile.LoadText((string)currentHdr) as XmlInfoSet;

                            string operation = txn["Op"].ToString();
                            path = txn["Path"].ToString();
                            CPathExpression corigPath = null;

                            #region "Set up origPath and contextPath properly"
                            // Only the first block sets origPath. If its path ends in an ID
                            // predicate and the context path's last item has none, that ID is
                            // appended to the caller's contextPath object.
                            if (origPath == null)
                            {
                                origPath = path;
                                corigPath = CPathExpression.Compile(origPath);
                                if (contextPath != null && corigPath.GetLastPathItem().HasPredicate() && !contextPath.GetLastPathItem().HasPredicate())
                                {
                                    contextPath.AppendPredicate("ID", 
                                        corigPath.GetLastPathItem().GetIDPredicate());

                                    strContextPath = contextPath.ToString();
                                }
                            }
                            else
                            {
                                corigPath = CPathExpression.Compile(origPath);
                            }

                            if (strContextPath != null)
                            {
                                // Plain text replacement: every occurrence of the first block's
                                // path inside this block's path is rewritten to the context path,
                                // which moves the whole log under the new location.
                                path = path.Replace(origPath, strContextPath);
                            }
                            #endregion

                            //replace IDs so we don't collide
                            if (idReplacements != null)
                            {
                                path = ReplaceIDInPath(path, idReplacements);
                            }

                            string[] warnings = (txn["IgWarn"] == null) ? null 
                                : txn["IgWarn"].ToString().Split(new char[] { ',' });

                            bool deep = Boolean.Parse(txn["Deep"].ToString());
                            sType = txn["CType"].ToString();

                            // A prefixed type name such as "ns:Task" is reduced to "Task" before
                            // the schema lookup.
                            if (sType.Contains(":"))
                            {
                                sType = sType.Substring(sType.IndexOf(':') + 1); //get just the suffix - a hack for now
                            }

                            Schema.ComplexType ctype = schema.FindElement(sType);
                            // An unknown type is traced and its block skipped without being added
                            // to errors.
                            if (ctype == null)
                            {
                                host.DebugTrace("Import", "Unable to import record: The type " + sType + " could not be found");
                                continue;
                            }


                            UpdateDetails ud = new UpdateDetails();
                            ud.IsDeep = deep;
                            ud.Merge = merge;
                            // Events are off for replayed operations unless the caller asks for them.
                            ud.FireEvents = fireEvents; //events already set as needed when involving transaction load

                            QuerySource qs = sess.StartSession();
                         
                            // The lock check is skipped while only collecting IDs; a block whose
                            // path or any ancestor is locked is skipped without an error entry.
                            if (!justCollectIDs && CheckForTxnLogLocks(sess, schema, checkedPaths, path))
                            {
                                continue;
                            }
                            //core action - insert, update, delete... with retries if necessary
                            Utility.TryTransaction(delegate()
                            {
                                ActionReturn ret = null;
                                if (operation == "Insert")
                                {
                                    XmlInfoSet data = txn["Data"] as XmlInfoSet;
                                    // Both unwrappings apply only when the Data element has
                                    // exactly one child of that name, so a record that really has
                                    // a single field with one of those names is unwrapped as well.
                                    if (data.Count == 1 && data.GetChildData("newData") != null) //Hackity hack - for now, scripts put a newData element in - need to instead rename existing select... though this will be an easy fix
                                    {
                                        data = data["newData"] as XmlInfoSet;
                                    }
                                    if (data.Count == 1 && data.GetChildData("Root") != null && data.GetChildData("Root") is IDataSourceNode) //May have the whole xml root too - need to check and remove that
                                    {
                                        data = data["Root"] as XmlInfoSet;
                                    }

                                    data.Name = null; //Prevent interference from the XML root name?

                                    data.Schema = schema;
                                    data.SchemaElementName = ctype.Name;

                                    data.ApplySchema(ctype, false, false, true); //Just go through each child, replace any missing values with default ones?  This is not novel
                                                                                 //In that there is code elsewhere to do data upgrades this way (update one type of data to another) but this
                                                                                 //involves actually replacing missing values.
                                    if (justCollectIDs)
                                    {
                                        string oldid = data["ID"].ToString();
                                        if (!idReplacements.ContainsKey(oldid))
                                        {
                                            idReplacements.Add(oldid, Guid.NewGuid().ToString());
                                        }
                                    }
                                    else if (idReplacements != null)
                                    {
                                        ReplaceID(ctype, data, idReplacements);
                                    }

                                    if (!justCollectIDs)
                                    {
                                        //Make sure there is no ID in the path before we execute it.
                                        CPathExpression pth = CPathExpression.Compile(path);
                                        // The ID predicate is removed so the insert targets the
                                        // collection; the record's own ID field decides its
                                        // identity.
                                        if (pth.GetLastPathItem().HasPredicate())
                                        {
                                            pth.GetLastPathItem().ClearPredicates();
                                            path = pth.ToString();
                                        }


                                        //make sure keys are unique - or they will try to overwrite
                                        if (uniqueKeys && corigPath.Path.Length == pth.Path.Length) //only do so for primary, not for children
                                        {
                                            GetUniqueKey(qs, path, data, ud);
                                        }

                                        ret = qs.InsertAction.ExecuteInsert(path, data, warnings, false, ud);
                                    }
                                    // Set in the collecting pass as well, even though nothing is
                                    // inserted there.
                                    if (firstNode == null)
                                    {
                                        firstNode = data;
                                    }
                                }
                                if (operation == "Update")
                                {
                                    XmlInfoSet data = txn["Data"] as XmlInfoSet;
                                    if (data.Count == 1 && data.GetChildData("newData") != null) //Hackity hack - for now, scripts put a newData element in - need to instead rename existing select... though this will be an easy fix
                                    {
                                        data = data["newData"] as XmlInfoSet;
                                    }
                                    if (data.Count == 1 && data.GetChildData("Root") != null && data.GetChildData("Root") is IDataSourceNode) //May have the whole xml root too - need to check and remove that
                                    {
                                        data = data["Root"] as XmlInfoSet;
                                    }

                                    data.Name = null; //Prevent interference from the XML root name?

                                    data.Schema = schema;
                                    data.SchemaElementName = ctype.Name;

                                    // Unlike the insert branch, this calls ApplySchema with its
                                    // default arguments.
                                    data.ApplySchema(ctype);
                                    
                                    if (!justCollectIDs)
                                    {
                                        //replace the base part of foreign links paths for moved items
                                        Utility.ReplaceForeignLinkPathsForMove(data, origPath, strContextPath);

                                        //do update
                                        ret = qs.UpdateAction.ExecuteUpdate(path, data, warnings, false, ud);
                                    }
                                }
                                // Deletes are skipped while only collecting IDs.
                                if (operation == "Delete" && !justCollectIDs)
                                {
                                    ret = qs.DeleteAction.ExecuteDelete(ctype.Name, path, warnings, false, ud);
                                }

                                return ret;
                            });

                        }
                        catch (Exception ex)
                        {
                            // The errors list gets only the message and type, while the trace also
                            // carries the path and the full exception.
                            string sError = "Error committing transaction: " + ex.Message + "\r\nFor type: " + sType + "\r\n";

                            host.DebugTrace("SqlServer", sError + " - " + path + " - " + ex.ToString());
                            if (failOnFirstError)
                            {
                                host.DebugTrace("SqlServer", sError);
                                throw new ApplicationException("Error importing XML: " + ex.Message);
                            }
                            else
                            {
                                errors.Add(sError);
                            }

                        }
                    }
                }
            }
            finally
            {
                reader.Close();
            }

            return firstNode;
        }

        /// <summary>
        /// For each path item whose ID predicate is in the map, all predicates of that item are
        /// cleared and only the new ID is added, so any other predicates on that item are dropped;
        /// IDs not in the map stay as they are.
        /// </summary>
        private string ReplaceIDInPath(string path, Dictionary<string,string> idReplacements)
        {
            CPathExpression expr = CPathExpression.Compile(path);
            foreach (CPathItem item in expr.Path)
            {
                string nid = item.GetIDPredicate();
                if (nid != null)
                {
                    if (idReplacements.ContainsKey(nid))
                    {
                        item.ClearPredicates();
                        item.GetPredicate().AddPredicate("ID", idReplacements[nid]);
                    }
                }
            }

            return expr.ToString();
        }

        /// <summary>
        /// Swaps the record's own ID when it is mapped, then rewrites the IDs inside each
        /// foreign-link field's target path in the same way and rebuilds the link with its old
        /// display title. A field that fails to rewrite is traced and left as it was.
        /// </summary>
        private void ReplaceID(Schema.ComplexType ctype, XmlInfoSet iset, Dictionary<string, string> idReplacements)
        {
            string data_id = iset["ID"].ToString();
            if (idReplacements.ContainsKey(data_id))
            {
                iset["ID"] = idReplacements[data_id];
            }

            foreach (Schema.ElementField f in ctype.Fields.Values)
            {
                if (iset.Contains(f.Name) && !string.IsNullOrEmpty(f.ForeignLink))
                {
                    try
                    {
                        string flink = iset[f.Name].ToString();
                        // An empty link value is left as it is.
                        if (flink != "")
                        {
                            CPathExpression target = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(flink));
                            string nTitle = Schema.GetForeignLinkFieldDisplay(flink);

                            foreach (CPathItem item in target.Path)
                            {
                                string nid = item.GetIDPredicate();
                                if (nid != null)
                                {
                                    if (idReplacements.ContainsKey(nid))
                                    {
                                        item.ClearPredicates();
                                        item.GetPredicate().AddPredicate("ID", idReplacements[nid]);
                                    }
                                }
                            }

                            iset[f.Name] = Schema.MakeForeignLinkField(nTitle, target.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        host.DebugTrace("ReplaceIDs", "Error replacing IDs: " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// For each unique key made of a single string field, tries the current value, then the
        /// value followed by " 2", " 3" and so on, querying the path with that key predicate until
        /// nothing matches, and writes the last tried value. Example for the first such key:
        /// "Smith" and "Smith 2" exist, so "Smith 3" is stored. The key field must have a value, or
        /// ToString throws.
        /// </summary>
        private void GetUniqueKey(QuerySource qs, string path, XmlInfoSet iset, UpdateDetails ud)
        {
            Schema.ComplexType ctype = iset.Schema.FindElement(iset.SchemaElementName);

            // The counter is declared once for the method and is not reset for each key.
            int count = 1;

            if (ctype.Keys != null)
            {
                foreach (Schema.ComplexType.KeyFieldConfig keyconf in ctype.Keys)
                {
                    if (keyconf.Unique && keyconf.Field2 == null && ctype.FindField(keyconf.Field1).PrimitiveDataType == typeof(string))
                    {
                        IDataSource evalResult = null;
                        object lastKeyValue = null;
                        do
                        {
                            lastKeyValue = iset.GetChildData(keyconf.Field1);
                            lastKeyValue = lastKeyValue.ToString() + (count == 1 ? "" : " " + count.ToString());

                            CPathExpression npath = CPathExpression.Compile(path);

                            npath.AppendPredicate(keyconf.Field1, lastKeyValue);

                            // Existence is probed through the helper's own session, not through
                            // qs.
                            evalResult = host.RunSnapshotQueryNode(source.StartSession(),
                                npath, null);

                            count++;

                        } while (evalResult != null);

                        //Just replace any existing field with our new (possibly decorated) value
                        iset.InternalSet(keyconf.Field1, lastKeyValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the record at path, or any of its ancestors, has a _Locked field set
        /// to true. It walks upward one item at a time, queries only types that have a _Locked
        /// field, and caches each queried record's result in checkedPaths.
        /// </summary>
        private bool CheckForTxnLogLocks(IQuerySourceSession sess, Schema schema, Dictionary<string, bool> checkedPaths,
            string path)
        {
            if (path == null)
                return false;

            CPathExpression lp = CPathExpression.Compile(path);

            while (lp.Path.Length > 0)
            {
                //See if the path is already checked - subcalls to a parent will
                //access this cached value to avoid amplified process times
                if (checkedPaths.ContainsKey(path))
                {
                    if (checkedPaths[path] == true) //The record is locked.
                    { 
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                Schema.ComplexType ct = lp.GetCType(schema);
                if (ct != null)
                {
                    if (ct.FindField("_Locked") != null)
                    {
                        IDataSourceNode node = host.RunSnapshotQuery(sess.StartSession(), lp, (FieldReference[])null) as IDataSourceNode;
                        if (node != null)
                        {
                            // A null _Locked value counts as unlocked; a non-null value must be a
                            // bool for the cast to succeed.
                            bool unlocked = (node.GetChildData("_Locked") == null) || (bool)node.GetChildData("_Locked") != true;

                            // Only records that were found are cached, so a path whose record is
                            // missing is queried again by later blocks.
                            checkedPaths.Add(path, !unlocked);
                            if (!unlocked)
                            {
                                return true;
                            }
                        }
                    }
                }

                //Lets go one node higher
                lp.RemoveLastPathItem();
                path = lp.ToString();
            }

            //Ok, everything's cool
            return false;
        }
    }
}
