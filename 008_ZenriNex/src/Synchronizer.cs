/*
 * Copies rows from a source QuerySource to a target one, following non-primitive child fields.
 * Transfer(TransferConfig) first moves predicates at the end of the source path into per-type
 * filters. It then either hands the whole job to the deep query and insert processors, or runs
 * snapshot queries and calls the recursive overload. That overload inserts or updates a node,
 * narrows the target path by primary key, then queries and transfers each child list. For a
 * sequence it recurses per item and replays tracked deletions. One TransferConfig is shared by
 * every call, and child failures are raised together after their siblings have run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

using Radeo.Utilities;


namespace ZenriNex
{
    public class Synchronizer
    {
        /// <summary>
        /// Settings for one Transfer run. The same instance reaches every recursive call, so the
        /// values read there apply at every depth.
        /// </summary>
        public class TransferConfig
        {
            public IQueryEngineHost Host;
            public Schema.ComplexType CType;
            public IDataSource Data;
            public IDataSource TargetData;
            public QuerySource Source;
            public CPathExpression SourcePath;
            public QuerySource Target;
            public CPathExpression TargetPath;
            /// <summary>
            /// When true, each node gets SetDefaults(node, true) before it is written, and the
            /// merge lookup against the target is skipped.
            /// </summary>
            public bool ReCreatePrimaryKeys;
            public bool DownloadFileData;
            public bool DownloadFileDataAsSnapshot;
            public bool GetPrimaryKeysOnly = false;
            /// <summary>
            /// Matched against ElementField.ID for the top-level type's child fields only;
            /// recursive calls pass an empty array.
            /// </summary>
            public string[] FieldsToIgnore;
            public bool OnlyChanges;
            /// <summary>
            /// When true, the target is queried as well. A node whose first primary key field
            /// already exists there is updated instead of inserted.
            /// </summary>
            public bool RequiresMerge;
            public int StartAtRow = -1;
            public int LimitRows = -1;
            public object Sender;
            /// <summary>
            /// Keyed by complex type name. Having an entry makes that type's child list count as
            /// filtered, even when its Predicate is null.
            /// </summary>
            public Dictionary<string, Filter> Filters;
            /// <summary>
            /// Keyed by complex type name; each list becomes PreferredSort for queries of that
            /// type.
            /// </summary>
            public Dictionary<string, List<SortColumn>> Sort;

            /// <summary>
            /// When set, only the child lists named here are followed.
            /// </summary>
            public List<string> QuickFilter;

            /// <summary>
            /// When false, child fields of that kind are skipped unless Filters has an entry for
            /// their type. A false short-list setting also disables the deep-processor shortcut in
            /// Transfer.
            /// </summary>
            public bool TransferLongListsWithoutFilters = true;
            public bool TransferShortListsWithoutFilters = true;

            /// <summary>
            /// Merges FilterDef lists into Filters by type name, creating the dictionary if needed;
            /// null input does nothing. "==" and "=" both become "=", and other operators pass
            /// through. A def with an empty Operator adds no predicate, though its type still gets
            /// an entry. Example: Field Status, Operator "==", Value Open adds Status = Open to
            /// that type's predicate.
            /// </summary>
            public void SetFilters(Dictionary<Schema.ComplexType, List<FilterDef>> filters)
            {
                if(filters == null) return;
                if(Filters == null)
                    Filters = new Dictionary<string, Filter>();

                foreach(KeyValuePair<Schema.ComplexType, List<FilterDef>> pair in filters)
                {
                    Schema.ComplexType ctype = pair.Key;
                    Filter shortFilter = null;
                    foreach(FilterDef def in pair.Value)
                    {
                        if(!Filters.ContainsKey(ctype.Name))
                        {
                            Filters[ctype.Name] = new Filter();
                            shortFilter = Filters[ctype.Name];
                            shortFilter.CType = ctype;
                        }

                        shortFilter = Filters[ctype.Name];
                        if(shortFilter.Predicate == null)
                            shortFilter.Predicate = new CPathPredicate();

                        string op = "=";
                        if(def.Operator != "==" && def.Operator != "=")
                            op = def.Operator;

                        if(def.Operator != "")
                            shortFilter.Predicate.AddPredicate(def.Field, op, def.Value, true);
                    }
                }
            }

            /// <summary>
            /// Filters must already exist here; this method does not create it. A null Field leaves
            /// the type with no predicate, which drops its earlier predicates but keeps it marked
            /// as filtered. Otherwise the predicate is added with the operator as given.
            /// </summary>
            internal void AddFilter(FilterDef filter)
            {
                Filter newFilter = new Filter();
                if(Filters.ContainsKey(filter.CType.Name))
                    newFilter = (Filter)Filters[filter.CType.Name];

                newFilter.CType = filter.CType;
                if (filter.Field == null)
                {
                    newFilter.Predicate = null;
                }
                else
                {
                    if (newFilter.Predicate == null)
                        newFilter.Predicate = new CPathPredicate();

                    newFilter.Predicate.AddPredicate(
                        filter.Field,
                        filter.Operator,
                        filter.Value);
                }
                if (!Filters.ContainsKey(newFilter.CType.Name))
                {
                    Filters.Add(newFilter.CType.Name, newFilter);
                }
                else
                {
                    Filters[newFilter.CType.Name] = newFilter;
                }
            }

        }

        /// <summary>
        /// One type's child-row restriction. Its predicate text is appended to the source path when
        /// that type's child list is queried.
        /// </summary>
        public class Filter
        {
            public Schema.ComplexType CType;
            public CPathPredicate Predicate;
        }

        internal const string AsyncErrorText = "Synchronize does not currently support sources that supply query results asynchronously";

        /// <summary>
        /// Starts at the root element of the source's query result schema and follows each path
        /// item's field to its complex type. An empty path returns the root type, and an unknown
        /// type throws "Invalid path".
        /// </summary>
        public static Schema.ComplexType GetQueryResultType(QuerySource src, CPathExpression path)
        {
            string queryResultElement;
            Schema queryResultSchema;

            src.Owner.GetQueryResultSchema(out queryResultSchema, out queryResultElement);

            Schema.ComplexType currentType = queryResultSchema.FindElement(queryResultElement);

            foreach (CPathItem pathItem in path.Path)
            {
                currentType = queryResultSchema.FindElement(currentType.FindField(pathItem.Name).ComplexType);
                if (currentType == null) throw new ApplicationException("Invalid path");
            }

            return currentType;
        }

        private static void ConvertPathToFilters(TransferConfig cfg)
        {
            // Both paths are resolved first, so a bad path throws before cfg is changed.
            if (GetQueryResultType(cfg.Source, cfg.SourcePath).Name == GetQueryResultType(cfg.Target, cfg.TargetPath).Name) return; // if paths are the same, we have nothing to do

            string queryResultElement;
            Schema queryResultSchema;

            cfg.Source.Owner.GetQueryResultSchema(out queryResultSchema, out queryResultElement);

            Schema.ComplexType currentType = queryResultSchema.FindElement(queryResultElement);

            bool beyondLastOccurrence = false;
            int indexAtItemToRemove = -1;

            // First pass: records the last index at which the type reached so far, before stepping
            // through that item, is cfg.CType. It stays 0 when nothing matches.
            int indexOfLastOccurrence = 0;
            int index = 0;

            // Find the last occurrence of the type we're looking for
            foreach (CPathItem pathItem in cfg.SourcePath.Path)
            {
                if (currentType.Name == cfg.CType.Name)
                {
                    indexOfLastOccurrence = index;
                }

                currentType = currentType.OwnerSchema.FindElement(currentType.FindField(pathItem.Name).ComplexType);
                index++;
            }

            currentType = queryResultSchema.FindElement(queryResultElement);

            index = 0; // Reset the counter

            Dictionary<string, Filter> filters = cfg.Filters;
            if (filters == null)
                filters = new Dictionary<string, Filter>();

            // Second pass: from that index on, each item's predicate becomes a filter for the type
            // the item leads to. Example: for path A[p]/B[q], where the type reached after A is
            // cfg.CType, the index is 1, so q becomes the filter for B's type and the path is cut
            // back to A[p].
            foreach (CPathItem pathItem in cfg.SourcePath.Path)
            {
                // restart filter gathering when we get to the start of the last complex type occurrence
                if (index >= indexOfLastOccurrence && !beyondLastOccurrence)
                {
                    beyondLastOccurrence = true;
                    indexAtItemToRemove = index;
                }

                currentType = currentType.OwnerSchema.FindElement(currentType.FindField(pathItem.Name).ComplexType);

                if (beyondLastOccurrence)
                {
                    if (pathItem.GetPredicate().Items != null && pathItem.GetPredicate().Items.Length > 0)
                    {
                        Filter newFilter = new Filter();
                        if (filters.ContainsKey(currentType.Name))
                            newFilter = (Filter)filters[currentType.Name];

                        newFilter.CType = currentType;
                        // The first predicate for a type is the path item's own predicate object;
                        // later ones are merged into it.
                        if (newFilter.Predicate == null)
                            newFilter.Predicate = pathItem.GetPredicate();
                        else
                            newFilter.Predicate.AddPredicate(pathItem.GetPredicate());

                        filters[newFilter.CType.Name] = newFilter;
                    }
                }

                index++;
            }

            // Gathering starts at index 0 at the latest, so this throws only for an empty source
            // path whose root type is not cfg.CType.
            if (!beyondLastOccurrence && currentType.Name != cfg.CType.Name) throw new ApplicationException("The specified path does not match the required schema type");

            // The path is cut whenever the filter set is nonempty, even when it holds only filters
            // that cfg.Filters already had.
            if (filters.Count == 0) return;

            cfg.Filters = filters;

            // Drops the items whose predicates moved into filters, leaving the first
            // indexAtItemToRemove items.
            while(cfg.SourcePath.Path.Length > indexAtItemToRemove)
                cfg.SourcePath.RemoveLastPathItem();
        }

        /// <summary>
        /// ConvertPathToFilters must run first, since both branches read the rewritten SourcePath
        /// and Filters. The shortcut needs no file download, both deep processors, a source path
        /// other than "/", and short lists allowed without filters. It returns 1; otherwise the
        /// result is the count from the recursive overload.
        /// </summary>
        public static int Transfer(TransferConfig cfg)
        {
            ConvertPathToFilters(cfg);

            // if we need to transfer everything and the provider is able to do transfers, use that instead.
            if (!cfg.DownloadFileData && cfg.Source.GetDeepQueryProcessor() != null && cfg.Target.GetDeepInsertProcessor() != null && cfg.SourcePath.ToString() != "/" &&
                cfg.TransferShortListsWithoutFilters)
            {
                // we're going to transfer the data rows if either they were not filtered, or 
                // if they were filtered then we might add some things like long list values, which will need updating.
                IDataSourceSequence results = cfg.Source.GetDeepQueryProcessor().PerformTransfer(cfg);
                cfg.Target.GetDeepInsertProcessor().PerformDeepInsert(cfg.TargetPath, results);
                return 1;
            }

            QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
            details.ChangesOnly = cfg.OnlyChanges;
            details.DownloadFileData = cfg.DownloadFileData;
            // Sort applies to the root type here; child types get their sort inside the recursive
            // overload.
            if (cfg.Sort != null && cfg.Sort.ContainsKey(cfg.CType.Name))
                details.PreferredSort = cfg.Sort[cfg.CType.Name].ToArray();

            IDataSource tmpData = cfg.Host.RunSnapshotQuery(cfg.Source, cfg.SourcePath, details);
            cfg.Data = tmpData;

            // ChangesOnly is turned off for the target query, so the whole target set is available
            // for primary key lookups.
            if (cfg.RequiresMerge)
            {
                details.ChangesOnly = false;
                tmpData = cfg.Host.RunSnapshotQuery(cfg.Target, cfg.TargetPath, details);
                cfg.TargetData = tmpData;
            }

            // The snapshot results are stored on cfg before the call, and cfg.Filters is passed as
            // rewritten above.
            return Synchronizer.Transfer(
                cfg.Host,
                cfg.CType, cfg.Data, cfg.TargetData,
                cfg.Source, cfg.SourcePath,
                cfg.Target, cfg.TargetPath,
                cfg.ReCreatePrimaryKeys,
                cfg.FieldsToIgnore,
                cfg.OnlyChanges,
                cfg.RequiresMerge,
                cfg.Filters,
                cfg);
        }

        /// <summary>
        /// Returns a count: one per node, one per child field queried and one per sequence item,
        /// plus the counts from recursive calls. Example: a node with one child list of two rows,
        /// whose type has no child lists, counts 1 for the node. The nested sequence call gives 2
        /// per row (4), and the field adds 1, for 6 in all.
        /// </summary>
        public static int Transfer(
            IQueryEngineHost host,
            Schema.ComplexType ctype,
            IDataSource data,
            IDataSource targetData,
            QuerySource source, CPathExpression sourcePath,
            QuerySource target, CPathExpression targetPath,
            bool reCreatePrimaryKeys,
            string[] fieldsToIgnore,
            bool onlyChanges,
            bool requiresMerge,
            Dictionary<string, Filter> filters,
            TransferConfig cfg)
        {
            // Stays null and is passed as the transaction argument of the delete call below.
            object trans = null;
            int nQueries = 0;
            // Failures from child calls are collected here, so the remaining siblings still run.
            ArrayList exceptions = new ArrayList();

            try
            {
                if (data is IDataSourceNode)
                {
                    nQueries++;

                    // The last target predicate is set aside, so the insert sees the path without
                    // it. The finally block below puts it back.
                    CPathPredicate tmp = null;
                    if (targetPath.Path.Length > 0)
                    {
                        tmp = targetPath.GetLastPathItem().Predicate;
                        targetPath.GetLastPathItem().ClearPredicates();
                    }

                    // A node is inserted unless the change-tracking or merge checks below find
                    // that it already exists.
                    bool isNew = true;
                    if (data is INodeChanges)
                    {
                        INodeChanges nodeChanges = (INodeChanges)data;
                        if (nodeChanges.TrackChanges && onlyChanges)
                        {
                            isNew = nodeChanges.IsNewNode;
                            // When only changes are transferred and the node tracks them, only the
                            // changed fields are written, and isNew comes from the node rather than
                            // from the merge check.
                            data = nodeChanges.GetChanges(false);
                        }
                    }
                    IDataSourceNode node = (IDataSourceNode)data;

                    // With key recreation, fresh key values are set and the target is not
                    // consulted.
                    if (reCreatePrimaryKeys)
                        XmlInfoSet.SetDefaults(node, true);
                    else if (requiresMerge)
                    {
                        // Only the first primary key field is compared. A matching target node, or
                        // a match found in a target sequence, switches the node to update.
                        if (targetData is IDataSourceNode)
                        {
                            IDataSourceNode targetNode = (IDataSourceNode)targetData;
                            if (targetNode.GetChildData(ctype.PrimaryKey.Field1).Equals(data.GetChildData(ctype.PrimaryKey.Field1)))
                                isNew = false;
                        }
                        else if (targetData is IDataSourceSequence)
                        {
                            IDataSource detail = ((IDataSourceSequence)targetData).Find(ctype.PrimaryKey.Field1, data.GetChildData(ctype.PrimaryKey.Field1));
                            if (detail != null)
                                isNew = false;
                        }
                    }

                    UpdateDetails ud = new UpdateDetails();
                    ud.PerformValidation = false;

                    // Filled only on insert. Maps a non-primitive field whose value is an int,
                    // such as the Count aggregates requested for child queries below, to that
                    // count.
                    Hashtable longListFields = new Hashtable();
                    try
                    {
                        if (isNew)
                        {
                            string targetPath1 = targetPath.ToString(true);

                            Schema.ComplexType type = null;
                            type = node.Schema.FindElement(node.SchemaElementName);

                            List<string> longListsToRemove = null;
                            // first find which ones are long lists
                            // then remove them from the save node
                            foreach (DictionaryEntry ent in node.GetDictionaryEnumerable())
                            {
                                if (ent.Value is int)
                                {
                                    Schema.ElementField field = type.FindField(ent.Key.ToString());
                                    if (field != null && !field.IsTypePrimitive)
                                    {
                                        if (longListsToRemove == null)
                                            longListsToRemove = new List<string>();
                                        longListFields[ent.Key.ToString()] = node.GetChildData(ent.Key.ToString());
                                        longListsToRemove.Add(ent.Key.ToString());
                                    }
                                }
                            }
                            // Those count values are removed from the node before insert, which
                            // casts it to XmlInfoSet, so they are not written as field data.
                            if (longListsToRemove != null)
                            {
                                foreach (string field in longListsToRemove)
                                    ((XmlInfoSet)node).Remove(field);
                            }
                            // A failed insert is traced and thrown, which skips the child lists of
                            // this node.
                            ActionReturn ret = target.InsertAction.ExecuteInsert(targetPath1, node, null, false, ud);
                            if (!ret.Successful)
                            {
                                host.DebugTrace("Transfer", "Transfer failed inserting " + targetPath1.ToString() + ": " + ret.ToString());
                                throw new ApplicationException("Insert failed during transfer", ret);
                            }
                        }

                        // fix the guid so the next query works for children
                        CPathItem lastPathItem = targetPath.GetLastPathItem();
                        if (lastPathItem != null)
                        {
                            if (lastPathItem.Predicate == null)
                                lastPathItem.Predicate = new CPathPredicate();
                            // A node with no key value gets a new Guid string, so the narrowed
                            // target path still carries a predicate.
                            object val = node.GetChildData(ctype.PrimaryKey.Field1);
                            if (val == null)
                                val = Guid.NewGuid().ToString();
                            lastPathItem.Predicate.AddPredicate(ctype.PrimaryKey.Field1, val);
                        }

                        // Updates run after the key predicate is added, so the update path selects
                        // this node by its first primary key field.
                        if (!isNew)
                        {
                            string targetPath1 = targetPath.ToString(true);
                            ActionReturn ret = target.UpdateAction.ExecuteUpdate(targetPath1, node, null, false, ud);
                            if (!ret.Successful)
                            {
                                host.DebugTrace("Transfer", "Transfer failed updating " + targetPath1.ToString() + ": " + ret.ToString());
                                throw new ApplicationException("Update failed during transfer", ret);
                            }
                        }
                    }
                    finally
                    {
                        // Restores the saved predicate object on the last target path item, even
                        // when the insert or update threw.
                        if (tmp != null)
                            targetPath.Path[targetPath.Path.Length - 1].Predicate = tmp;
                    }

                    // Ignore entries are matched on field ID, while child paths are built from
                    // field names.
                    Hashtable fieldsToIgnoreTable = new Hashtable();
                    if (fieldsToIgnore != null)
                    {
                        foreach (string ignore in fieldsToIgnore)
                            fieldsToIgnoreTable[ignore] = true;
                    }

                    foreach (Schema.ElementField subField in ctype.Fields.Values)
                    {
                        if (!subField.IsTypePrimitive && !fieldsToIgnoreTable.Contains(subField.ID))
                        {
                            // Child paths append the field name. When the parent path is "/" the
                            // result starts with "//", and one slash is dropped.
                            string sourcePath1 = sourcePath.ToString(true);
                            sourcePath1 += ("/" + subField.Name);

                            string targetPath1 = targetPath.ToString(true);
                            targetPath1 += ("/" + subField.Name);
                            if (targetPath1.StartsWith("//"))
                                targetPath1 = targetPath1.Substring(1);
                            if (sourcePath1.StartsWith("//"))
                                sourcePath1 = sourcePath1.Substring(1);

                            // Filters are looked up by the child's complex type name. The
                            // predicate narrows only the source path, and the entry alone marks
                            // the list as filtered.
                            bool filtered = false;
                            if (filters != null && filters.ContainsKey(subField.ComplexType))
                            {
                                Filter subfilter = filters[subField.ComplexType];
                                if (subfilter.Predicate != null)
                                    sourcePath1 += subfilter.Predicate.ToString(true);

                                filtered = true;
                            }

                            // Example: with TransferLongListsWithoutFilters false, a potential
                            // long list whose type has no Filters entry is skipped. The short-list
                            // setting does the same for every other child field.
                            if(subField.SpecialField == Schema.ElementField.SpecialFieldOptions.PotentialLongList)
                            {
                                if(!cfg.TransferLongListsWithoutFilters && !filtered)
                                {
                                    continue;
                                }
                            }

                            if(subField.SpecialField != Schema.ElementField.SpecialFieldOptions.PotentialLongList)
                            {
                                if(!cfg.TransferShortListsWithoutFilters && !filtered)
                                {
                                    continue;
                                }
                            }

                            // don't bother copying empty long lists, they will be resent when changed
                            if(longListFields.Contains(subField.Name) && ((int)longListFields[subField.Name]) == 0)
                                continue;

                            Schema.ComplexType subType = ctype.OwnerSchema.FindElement(subField.ComplexType);
                            // The child query asks for every field of the child type. It requests
                            // counts instead of contents for that type's own child lists, and
                            // whole file attachments when file data is downloaded.
                            QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
                            details.DownloadFileData = cfg.DownloadFileData;
                            details.ChangesOnly = onlyChanges;
                            if (cfg.Sort != null && cfg.Sort.ContainsKey(subType.Name))
                                details.PreferredSort = cfg.Sort[subType.Name].ToArray();

                            List<FieldReference> frlist = new List<FieldReference>();
                            foreach(Schema.ElementField field in subType.Fields.Values)
                            {
                                FieldReference newRef = new FieldReference(subField.ComplexType, field.Name);
                                if(!field.IsTypePrimitive)
                                    newRef.AggregateType = AggregateType.Count;
                                if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.FileAttachment && cfg.DownloadFileData)
                                    newRef.DownloadBLOBData = FieldReference.BlobAction.WholeFile;
                                frlist.Add(newRef);
                            }
                            details.Fields = frlist.ToArray();

                            // Empty or null results are skipped without adding to the count.
                            IDataSource subData = host.RunSnapshotQuery(source, CPathExpression.Compile(sourcePath1), details);
                            if (subData is IDataSourceSequence && ((IDataSourceSequence)subData).Count == 0)
                            {
                                continue;
                            }

                            if (subData == null)
                            {
                                continue;
                            }

                            IDataSource subTargetData = null;
                            // Under merge, the child list is read from the target with default
                            // request details for the recursive lookup.
                            if (requiresMerge)
                            {
                                subTargetData = host.RunSnapshotQuery(target, CPathExpression.Compile(targetPath1), new QuerySource.QueryRequestDetails());
                            }
                            try
                            {
                                // The ignore list is not passed down, so it applies only to this
                                // node's direct child fields.
                                nQueries += Synchronizer.Transfer(
                                    host,
                                    ctype.OwnerSchema.FindElement(subField.ComplexType),
                                    subData, subTargetData,
                                    source, CPathExpression.Compile(sourcePath1),
                                    target, CPathExpression.Compile(targetPath1),
                                    reCreatePrimaryKeys,
                                    new string[0],
                                    onlyChanges,
                                    requiresMerge,
                                    filters,
                                    cfg);
                            }
                            catch (Exception ex)
                            {
                                // PreserveStackTrace is called on the caught exception before it
                                // is stored, and the loop moves on to the next field.
                                Radeo.Utilities.Utility.PreserveStackTrace(ex);
                                exceptions.Add(ex);
                            }
                            // Counted whether or not the child transfer failed.
                            nQueries++;
                        }
                    }

                    // Each collected failure is traced, and their messages are joined with ", "
                    // into one exception. This is raised after the node itself has already been
                    // written.
                    if (exceptions.Count > 0)
                    {
                        StringBuilder text = new StringBuilder();
                        foreach (Exception ex in exceptions)
                        {
                            host.DebugTrace("Transfer", ex.ToString());
                            text.Append(ex.Message + ", ");
                        }
                        throw new ApplicationException("One or more field(s) could not be copied in one or more item(s): " + text.ToString());
                    }
                }
                // A sequence is walked item by item. Each item goes to the node branch with the
                // same targetData, so merge lookups see the whole target set.
                if (data is IDataSourceSequence)
                {
                    foreach (IDataSourceNode child in (IDataSourceSequence)data)
                    {
                        // look up the primary key for the new guy
                        object key = XmlInfoSet.GetNodeKey(child);
                        // Items without a key get a new Guid string, which then goes into the
                        // source child path predicate.
                        if (key == null)
                            key = Guid.NewGuid().ToString();
                        // The source path gets a primary key predicate that picks out this item
                        // for its child queries. The target path is only cloned, because the node
                        // branch adds the key itself.
                        CPathExpression sourceChildPath = sourcePath.CloneExpanded();
                        sourceChildPath.AppendPredicate(ctype.PrimaryKey.Field1, "=", key);
                        // SetDefaults runs here and again inside the node branch for the same
                        // item.
                        if (reCreatePrimaryKeys)
                            XmlInfoSet.SetDefaults(child, true);
                        CPathExpression targetChildPath = targetPath.CloneExpanded();
                        try
                        {
                            nQueries += Synchronizer.Transfer(host, ctype, child, targetData, source, sourceChildPath, target, targetChildPath, reCreatePrimaryKeys, new string[0], onlyChanges, requiresMerge, filters, cfg);
                        }
                        catch (Exception ex)
                        {
                            host.DebugTrace("Transfer", "Transfer failed between " + sourceChildPath.ToString() + " and " + targetChildPath.ToString() + ": " + ex.ToString());
                            exceptions.Add(ex);
                        }
                        // One count per item, on top of what the node branch returns, even when it
                        // failed.
                        nQueries++;
                    }

                    // also need to delete elements that have been deleted
                    if (data is ISequenceChanges)
                    {
                        // Tracked deletions are replayed by appending each deleted key as a
                        // first-primary-key predicate on the target path. A failed delete is
                        // traced and recorded.
                        ISequenceChanges changes = (ISequenceChanges)data;
                        if (changes.HasChanges)
                        {
                            foreach (object delKey in changes.DeletedKeys)
                            {
                                object key = delKey;
                                CPathExpression targetChildPath = targetPath.CloneExpanded();
                                targetChildPath.AppendPredicate(ctype.PrimaryKey.Field1, key);
                                
                                if (!host.RunDataSourceDelete(trans, "Deleting row", target.DeleteAction, ctype.Name, targetChildPath.ToString(true)))
                                {
                                    host.DebugTrace("Transfer", "Transfer failed deleting " + targetChildPath.ToString());
                                    exceptions.Add(new ApplicationException("Delete failed"));
                                }
                            }
                        }
                    }

                    // Failed items and deletes are reported only by count here; their details were
                    // already sent to DebugTrace.
                    if (exceptions.Count > 0)
                    {
                        throw new ApplicationException("Transfer failed on " + exceptions.Count.ToString() + " item(s)");
                    }
                }
                return nQueries;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
