/*
 * Pastes a clipboard item at a node of a web view's data, either repositioning a moved row within
 * its own list or copying or moving a whole subtree. PerformEditPasteOnNode loads the source row.
 * For drops above or below a row, it first has ProcessClipboardReposition compute a new sort value
 * between neighbours. A move within the same list only updates that value. Any other paste
 * downloads the source as a transaction stream to a temporary file, replays it at the destination
 * in two passes, and deletes the source for a move, before or after loading depending on
 * fireEvents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using ZenriNex;
using UpdateDetails = ZenriNex.UpdateDetails;
using static ZenriNex.QuerySource;
using ObleRen;
using XmlDbAdapter;

namespace WebViewServer.Clipboard
{
    public class ClipboardHandling
    {
        /// <summary>
        /// The destination can be a list or a row in it: pos says whether the item lands over the
        /// node or beside it.
        /// </summary>
        public void PerformEditPasteOnNode(WebViewServer view, IQueryEngineHost host,
            IQuerySourceSession source, WebPageInstance sess,
            string destPath, Schema.ComplexType ctype, XmlDataView.DropPosition pos,
            CPathExpression cDestPath, CPathExpression csourcePath, string sourcePath, bool fireEvents)
        {


            // These three values come from the type's first default sort column; only a numeric
            // column makes the list reorderable.
            bool canReOrder = false;
            string reOrderField = null;
            bool invertReOrder = false;
            GetSortInfo(ctype, ref canReOrder, ref reOrderField, ref invertReOrder);
            bool isDeep = true;

            // Both paths are compared with their last step's predicates removed, so a move between
            // rows of the same list counts as shallow and becomes a position update only.
            CPathExpression sPath = CPathExpression.Compile(sourcePath);
            sPath.GetLastPathItem().ClearPredicates();
            CPathExpression dPath = CPathExpression.Compile(destPath);
            dPath.GetLastPathItem().ClearPredicates();

            if (!sess.Clipboard.IsCopy && dPath.ToString() == sPath.ToString())
            {
                isDeep = false;
            }

            // A copy is always deep, because it must create new data rather than edit the existing
            // row.
            if (sess.Clipboard.IsCopy)
            {
                isDeep = true;
            }


            QueryRequestDetails qr = new QueryRequestDetails();
            IDataSourceNode sourceNode = null;


            // The snapshot may come back as a sequence; its item at index 1 is then taken as the
            // source row.
            IDataSource ds = host.RunSnapshotQuery(source.StartSession(), CPathExpression.Compile(sourcePath), qr);

            if (ds is IDataSourceSequence && ((IDataSourceSequence)ds).Count > 0)
                ds = (IDataSourceNode)((IDataSourceSequence)ds).ItemAt(1);
            sourceNode = ds as IDataSourceNode;

            if (sourceNode == null)
                throw new ApplicationException("The source could not be loaded at: " + sourcePath);


            // Above or below a row means repositioning: the new sort value is written into
            // sourceNode, or into a fresh node for a shallow move.
            if (pos != XmlDataView.DropPosition.Over)
            {

                if (sourceNode == null)
                    throw new ApplicationException("Source data no longer exists");
                ProcessClipboardReposition(host, source, destPath, ctype, pos,
                    canReOrder, reOrderField, ref invertReOrder, isDeep, qr,
                    ref sourceNode);

            }
            else if (pos == XmlDataView.DropPosition.Over && cDestPath.GetLastPathItem().HasPredicate())
            {
                throw new ApplicationException("Dropping one row onto another is disabled");
            }

            // Shallow move: only the sort field changes, so after the role check the node is
            // written back at sourcePath and the method ends.
            if (!isDeep && !sess.Clipboard.IsCopy)
            {

                Schema.ElementField destField = null;

                dPath.GetCType(sourceNode.Schema, out destField);
                // Lists under change management need the named role unless the acting user is an
                // admin.
                if (destField.UnderChangeManagement != null
                    && !Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
                {
                    var qe = new ObleRen.BizScript.QueryExpressions();
                    qe.Host = host;

                    if (!ObleRen.BizScript.QueryExpressions.Functions.HasRole(qe, destField.UnderChangeManagement))
                        throw new ApplicationException("Only someone with the " + destField.UnderChangeManagement
                            + " role can update the position of an item in this list");
                }

                host.RunDataSourceUpdate(this, "Updating Position",
                    source.StartSession().UpdateAction, sourcePath, sourceNode);
                return;
            }


            Schema.ElementField sourceField = null;

            dPath.GetCType(sourceNode.Schema, out sourceField);

            if (!sess.Clipboard.IsCopy
                && sourceField.UnderChangeManagement != null
                && !Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
            {
                if (!ObleRen.BizScript.QueryExpressions.Functions.HasRole(null, sourceField.UnderChangeManagement))
                    throw new ApplicationException("Only someone with the " + sourceField.UnderChangeManagement
                        + " role can move an item in this list");
            }

            // The source subtree is serialised to a temporary file so it can be read twice and
            // replayed under dPath.
            string temp = host.GetTempFileName();
            view.DownloadTxnStream(temp, host, source, csourcePath);

            // Without events, the source of a move is deleted before the load.
            if (!sess.Clipboard.IsCopy && !fireEvents)
                DeleteOldData(source, csourcePath, sourcePath);


            Helper helper = new Helper(host, true, true, true, true, source);
            System.Collections.Generic.List<string> locks = new List<string>();
            Dictionary<string, string> clipOverMap = new Dictionary<string, string>();

            StreamReader reader = null;
            try
            {
                reader = new StreamReader(temp);
                // Both passes share the same lock list and clipOverMap, so the first pass can
                // record mappings that the second relies on; only the second pass may fire events.
                helper.LoadTransactionStream(source, locks,
                    reader, false, dPath, true, true, clipOverMap, true, false);

                // The reader is reopened because the first pass consumed the stream.
                reader.Close();
                reader = new StreamReader(temp);
                helper.LoadTransactionStream(source, locks,
                    reader, false, dPath, true, false, clipOverMap, true, fireEvents);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                // The temporary file is removed whether or not loading succeeded.
                File.Delete(temp);
            }



            // With events enabled, the source is deleted only after the data is loaded at its new
            // place.
            if (!sess.Clipboard.IsCopy & fireEvents)
                DeleteOldData(source, csourcePath, sourcePath);



        }

        /// <summary>
        /// Looks up the complex type at the source path in the session's result schema and deletes
        /// the data at sourcePath as that type.
        /// </summary>
        private static void DeleteOldData(IQuerySourceSession source, CPathExpression csourcePath, string sourcePath)
        {
            Schema schema;
            string root;
            source.GetQueryResultSchema(out schema, out root);
            Schema.ComplexType sourceType = csourcePath.GetCType(schema);

            UpdateDetails det = new UpdateDetails();
            source.StartSession().DeleteAction.ExecuteDelete(sourceType.Name,
                sourcePath, new string[0], false, det);
        }

        /// <summary>
        /// Finds the neighbour of the target row in sort order and stores a sort value between the
        /// two in node. For a shallow move, node is replaced by a bare node holding only that
        /// field.
        /// </summary>
        private static void ProcessClipboardReposition(IQueryEngineHost host,
            IQuerySourceSession source, string path, Schema.ComplexType ctype,
            XmlDataView.DropPosition pos, bool canReOrder, string reOrderField,
            ref bool invertReOrder, bool isDeep, QueryRequestDetails qr,
            ref IDataSourceNode node)
        {

            // Dropping below a row searches the other way from dropping above it.
            if (pos == XmlDataView.DropPosition.Bottom)
            {
                invertReOrder = !invertReOrder;
            }

            IDataSourceNode ini = null;


            IDataSource ds = host.RunSnapshotQuery(source.StartSession(), CPathExpression.Compile(path), qr);

            if (ds is IDataSourceSequence && ((IDataSourceSequence)ds).Count > 0)
                ds = (IDataSourceNode)((IDataSourceSequence)ds).ItemAt(1);
            ini = ds as IDataSourceNode;

            // The target row is queried before this check, but a non-reorderable list stops here
            // before any value is read.
            if (!canReOrder)
                throw new ApplicationException("You cannot reorder items in this list because it is not user-positionable");

            double initial = (double)ZenriNex.Utility.ChangeType(ini.GetChildData(reOrderField), typeof(double));

            CPathExpression queryPath = CPathExpression.Compile(path);
            queryPath.GetLastPathItem().ClearPredicates();
            // Rows past the target in the search direction are selected, one row is requested and
            // the sort direction follows invertReOrder, so the row returned is taken as the
            // adjacent neighbour.
            queryPath.AppendPredicate(reOrderField, invertReOrder ? "<" : ">", initial.ToString());


            QueryRequestDetails q = new QueryRequestDetails();
            q.RowsToReturn = 1;
            q.PreferredSort = new SortColumn[] {
                new SortColumn(reOrderField, !invertReOrder)
            };

            IDataSource odsNext = host.RunSnapshotQuery(
                                source.StartSession(), queryPath, q);
            if (odsNext is IDataSourceSequence && ((IDataSourceSequence)odsNext).Count > 0)
                odsNext = (IDataSourceNode)((IDataSourceSequence)odsNext).ItemAt(1);

            IDataSourceNode next = odsNext as IDataSourceNode;

            double rv = Double.NaN;

            if (next != null)
            {
                rv = (double)Convert.ChangeType(next.GetChildData(reOrderField), typeof(double));

                // Midpoint example: target 3 and neighbour 5 give 4.
                rv = (initial + rv) / 2;


                // When the midpoint prints the same as the target value, the gap can no longer be
                // split, so it is treated as having no neighbour.
                if (initial.ToString() == rv.ToString())
                    next = null;
            }

            if (next == null)
            {
                // With no usable neighbour, the value steps 10 past the target: 3 becomes 13, or
                // -7 when inverted.
                rv = invertReOrder ? initial - 10 : initial + 10;
            }


            if (!isDeep)
            {
                // A fresh node with just the type and sort field makes the later update change
                // only the position.
                node = new XmlInfoSet();
                node.SchemaElementName = ctype.Name;
                node.Schema = ctype.OwnerSchema;
            }

            node.InternalSet(reOrderField, rv);
        }

        /// <summary>
        /// Leaves the ref arguments unchanged when there is no default sort or the first sort field
        /// is not double, int or long.
        /// </summary>
        private static void GetSortInfo(Schema.ComplexType ctype, ref bool canReOrder, ref string reOrderField, ref bool invertReOrder)
        {
            if (ctype.DefaultSort != null && ctype.DefaultSort.Length != 0)
            {
                Schema.ElementField fld = ctype.FindField(ctype.DefaultSort[0].ColumnID);
                if (fld.PrimitiveDataType == typeof(double)
                    || fld.PrimitiveDataType == typeof(int)
                    || fld.PrimitiveDataType == typeof(long))
                {
                    canReOrder = true;
                    reOrderField = fld.Name;
                    // A descending default sort inverts the search direction used when
                    // repositioning.
                    if (ctype.DefaultSort[0].Direction == SortDirection.Descending)
                        invertReOrder = true;
                }
            }
        }
    }
}
