/*
 * Collects the results of asynchronous load commands for the script engine. Variables, list items
 * or sub-record fields that still hold an AsyncRes are waited on through each one's
 * ManualResetEvent and then replaced by its Result. WaitAll covers every such variable in the
 * current program state and Wait covers one named variable. WaitBatch and WaitBatchSubRec handle
 * list items and sub-record fields, and act only when enough are pending. In each path, an
 * exception stored by a finished load is rethrown in place of its result, and the application
 * argument is cast to QueryExpressions, so any other object makes the cast throw.
 */
using System;
using ZenriNex;
using ObleRen.BizScript;
using System.Threading;
using System.Collections.Generic;

namespace ObleRen
{
    /// <summary>
    /// Class which tracks asynchronous processing and suspends thread execution until all outstanding processes are complete.
    /// </summary>
    public class AsyncProcessing
    {
        /// <summary>
        /// Waits for all async var that are not complete (not in the 'completed' state) to become complete before returning.
        /// Does not post notifications for async events. The application object is a QueryExpression.
        /// </summary>
        internal void WaitAll(object application)
        {
            List<KeyValuePair<string, object>> batchResults = new List<KeyValuePair<string, object>>();
            ObleRen.BizScript.QueryExpressions qry = ((ObleRen.BizScript.QueryExpressions)application);
            List<ManualResetEvent> outstandingEvts = new List<ManualResetEvent>();
            //Wait on individual load statements
            foreach (KeyValuePair<string, object> pair in qry.CurrentProgramState.Vars)
            {
                if (pair.Value is ObleRen.BizScript.LoadStatement.LoadCommand.AsyncRes)
                {
                    batchResults.Add(pair);
                    outstandingEvts.Add(((LoadStatement.LoadCommand.AsyncRes)pair.Value).ResetEvent);
                }
            }
            if (outstandingEvts.Count > 0)
            {
                // Blocks with no timeout until every event is signalled; the first AsyncRes found
                // with an exception then throws, and the variables after it keep their AsyncRes.
                WaitHandle.WaitAll(outstandingEvts.ToArray());
                foreach (KeyValuePair<string, object> pair in batchResults)
                {
                    if (((LoadStatement.LoadCommand.AsyncRes)pair.Value).Ex != null) throw ((LoadStatement.LoadCommand.AsyncRes)pair.Value).Ex;
                    ObleRen.BizScript.QueryExpressions.Functions.SetVarByName(application, pair.Key, ((LoadStatement.LoadCommand.AsyncRes)pair.Value).Result);
                }
            }           
        }

        /// <summary>
        /// Processes a list when a sufficient number of async events are supplying recordsets
        /// </summary>
        internal IDataSourceSequence WaitBatch(object application, double batchNum, IDataSourceSequence list)
        {
            ObleRen.BizScript.QueryExpressions qry = ((ObleRen.BizScript.QueryExpressions)application);
            List<ManualResetEvent> batchEvts = new List<ManualResetEvent>();
            int numReady = 0;
            // Index records each AsyncRes's position in the whole list, counting plain items too:
            // in [x, A, y, B], A gets 1 and B gets 3.
            foreach (object obj in list)
            {
                if (obj is ObleRen.BizScript.LoadStatement.LoadCommand.AsyncRes)
                {
                    ((LoadStatement.LoadCommand.AsyncRes)obj).Index = numReady;
                    batchEvts.Add(((LoadStatement.LoadCommand.AsyncRes)obj).ResetEvent);
                }
                numReady++;
            }
            // Acts only when at least batchNum entries are pending: with batchNum 2, a single
            // pending entry returns the list untouched, and a batchNum of 0 still needs one
            // pending entry.
            if (batchEvts.Count >= batchNum && batchEvts.Count > 0)
            {
                WaitHandle.WaitAll(batchEvts.ToArray());
                // Builds a new sequence with the list's schema, replacing each AsyncRes by its
                // Result and copying other items in order; the list must implement IProvidesSchema
                // or the cast throws.
                XmlSequence results = new XmlSequence();
                results.Schema = ((ZenriNex.IProvidesSchema)list).Schema;
                results.SchemaElementName = ((ZenriNex.IProvidesSchema)list).SchemaElementName;
                foreach (object obj in list)
                {
                    if (obj is ObleRen.BizScript.LoadStatement.LoadCommand.AsyncRes)
                    {
                        LoadStatement.LoadCommand.AsyncRes res = (LoadStatement.LoadCommand.AsyncRes)obj;
                        if (res.Ex != null) throw res.Ex;
                        results.Add(res.Result);
                    }
                    else
                    {
                        results.Add(obj);
                    }
                }
                return results;
            }
            // With fewer pending entries than batchNum, the original list comes back still holding
            // its AsyncRes items.
            return list;
        }

        /// <summary>
        /// Waits for an async variable to be complete and then sets the variable to its result
        /// </summary>
        internal void Wait(object application, string varName)
        {
            List<KeyValuePair<string, object>> batchResults = new List<KeyValuePair<string, object>>();
            ObleRen.BizScript.QueryExpressions qry = ((ObleRen.BizScript.QueryExpressions)application);
            // A value that isn't an AsyncRes yields null and ends in the ApplicationException
            // below.
            LoadStatement.LoadCommand.AsyncRes res = qry.CurrentProgramState.Vars[varName] as LoadStatement.LoadCommand.AsyncRes;
            if (res == null) throw new System.ApplicationException("Could not find variable " + varName + " with async result");
            // Waits at most 30 seconds for the event before Ex and Result are read.
            res.ResetEvent.WaitOne(TimeSpan.FromSeconds(30.0d));
            if (res.Ex != null) throw res.Ex;
            ObleRen.BizScript.QueryExpressions.Functions.SetVarByName(application, varName, res.Result);
        }

        /// <summary>
        /// Internal class to track pending sets to be made as part of a batch.
        /// </summary>
        private class PendingSet
        {
            public IDataSourceNode Rec;
            public string Field;
            public LoadStatement.LoadCommand.AsyncRes Async;
        }

        /// <summary>
        /// Processes a list when a sufficient number of async events for subrecords are supplying recordsets
        /// </summary>
        internal void WaitBatchSubRec(object application, double batchNum, IDataSourceSequence list, string[] subFields)
        {
            ObleRen.BizScript.QueryExpressions qry = ((ObleRen.BizScript.QueryExpressions)application);
            List<ManualResetEvent> batchEvts = new List<ManualResetEvent>();
            int numReady = 0;
            List<PendingSet> pendingSets = new List<PendingSet>();
            // Each item in the list is cast to IDataSourceNode. Here Index counts only pending
            // fields across all records: two records with two async fields each get 0 to 3.
            foreach (IDataSourceNode rec in list)
            {
                foreach (string field in subFields)
                {
                    if (rec.GetChildData(field) is LoadStatement.LoadCommand.AsyncRes)
                    {
                        object obj = rec.GetChildData(field);
                        ((LoadStatement.LoadCommand.AsyncRes)obj).Index = numReady;
                        batchEvts.Add(((LoadStatement.LoadCommand.AsyncRes)obj).ResetEvent);
                        PendingSet set = new PendingSet();
                        set.Rec = rec;
                        set.Field = field;
                        set.Async = obj as LoadStatement.LoadCommand.AsyncRes;
                        pendingSets.Add(set);
                        numReady++;
                    }
                }
            }
            // Uses the same threshold as WaitBatch; below it nothing is waited on or written, and
            // the fields keep their AsyncRes values.
            if (batchEvts.Count >= batchNum && batchEvts.Count > 0)
            {
                WaitHandle.WaitAll(batchEvts.ToArray());
                // Results are written back in place with InternalSet in the order found; an
                // exception stops the writes at that field.
                foreach (PendingSet set in pendingSets)
                {
                    if (set.Async.Ex != null) throw set.Async.Ex;
                    set.Rec.InternalSet(set.Field, set.Async.Result);
                }
            }
        }
    }
}
