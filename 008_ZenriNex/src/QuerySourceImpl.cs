/*
 * Carries out the abstract QuerySource contract by raising one event per member, passing itself as
 * the source, so a subscriber supplies all the behaviour. When an event has no handler, methods
 * that return something return null and void methods do nothing. SetCounterSeed and the Bookmark
 * setter are the exceptions and throw NotImplementedException. When several handlers are attached
 * to one event, the value returned by the last handler is the one used.
 */
using System;
using System.Windows;

namespace ZenriNex
{
    public class QuerySourceImpl : QuerySource
    {
        #region Delegate Types
        /// <summary>
        /// Each handler gets the raising QuerySource as its first argument, so one handler can
        /// serve many instances and tell them apart.
        /// </summary>
        public delegate void ResetHandler(QuerySource source);
        public delegate void NavigateHandler(QuerySource source, string childname, CPathPredicate predicate, QuerySource.QueryRequestDetails requestDetails);
        public delegate void RealizeHandler(QuerySource source, CPathExpression path, QuerySource.QueryRequestDetails requestDetails, out QuerySource.QueryResponse response);
        /// <summary>
        /// A single handler serves both accessors: getSet true is a read that passes a null
        /// bookmark, and false is a write whose return value is ignored.
        /// </summary>
        public delegate object BookmarkHandler(QuerySource source, object bookmark, bool getSet);
        public delegate object AddInterestHandler(QuerySource source);
        public delegate void RemoveInterestHandler(QuerySource source, object token);
        public delegate QuerySource.IDeepQueryProvider GetDeepQueryProcessorHandler(QuerySource source);
        public delegate QuerySource.IDeepInsertProvider GetDeepInsertProcessorHandler(QuerySource source);
        public delegate string ResolveRecordNumberHandler(QuerySource source, string ctype, int recNum);
        /// <summary>
        /// The string this returns is discarded by SetCounterSeed.
        /// </summary>
        public delegate string SetCounterSeedHandler(QuerySource source, string ctype, int nextRecNum);

        public event ResetHandler ResetRequest = null;
        public event NavigateHandler NavigateRequest = null;
        public event RealizeHandler RealizeRequest = null;
        public event BookmarkHandler BookmarkRequest = null;
        public event AddInterestHandler AddInterestRequest = null;
        public event RemoveInterestHandler RemoveInterestRequest = null;
        public event GetDeepQueryProcessorHandler GetDeepQueryProcessorRequest = null;
        public event GetDeepInsertProcessorHandler GetDeepInsertProcessorRequest = null;
        public event ResolveRecordNumberHandler ResolveRecordNumberRequest = null;
        public event SetCounterSeedHandler SetCounterSeedRequest = null;
        #endregion

        public override QuerySource.IDeepQueryProvider GetDeepQueryProcessor()
        {
            if (GetDeepQueryProcessorRequest != null)
                return GetDeepQueryProcessorRequest(this);

            return null;
        }
        public override string  ResolveRecordNumber(string ctypeName, int recNum)
        {
 	        if (ResolveRecordNumberRequest != null)
                return ResolveRecordNumberRequest(this, ctypeName, recNum);

            return null;
        }
        public override void SetCounterSeed(string ctypeName, int nextRecNum)
        {
            // With no handler the call throws instead of being skipped, so callers learn that the
            // counter seed was not applied.
            if (SetCounterSeedRequest != null)
                SetCounterSeedRequest(this, ctypeName, nextRecNum);
            else
                throw new NotImplementedException("Feature not supported");
        }     

        public override QuerySource.IDeepInsertProvider GetDeepInsertProcessor()
        {
            if (GetDeepInsertProcessorRequest != null)
                return GetDeepInsertProcessorRequest(this);

            return null;
        }
        public override void Navigate(string childName, CPathPredicate predicate, QuerySource.QueryRequestDetails requestDetails)
        {
            if (NavigateRequest != null)
                NavigateRequest(this, childName, predicate, requestDetails);
        }
        public override QuerySource.QueryResponse Realize(CPathExpression path, QuerySource.QueryRequestDetails requestDetails)
        {
            if (RealizeRequest != null)
            {
                QuerySource.QueryResponse response = null;

                // With several handlers attached, the out value from the last one is what gets
                // returned.
                RealizeRequest(this, path, requestDetails, out response);

                return response;
            }

            // A null response means no handler was attached. Callers must check for it before
            // reading Result or DataPending.
            return null;
        }
        public override void Reset()
        {
            if (ResetRequest != null)
            {
                ResetRequest(this);
            }
        }
        public override object AddInterest()
        {
            if (AddInterestRequest != null)
                return AddInterestRequest(this);

            return null;
        }
        public override void RemoveInterest(object token)
        {
            if (RemoveInterestRequest != null)
                RemoveInterestRequest(this, token);
        }
        public override object Bookmark
        {
            get
            {
                if (BookmarkRequest != null)
                    return BookmarkRequest(this, null, true);

                return null;
            }
            set
            {
                // Setting a bookmark with no handler throws, but reading one just returns null.
                if (BookmarkRequest != null)
                    BookmarkRequest(this, value, false);
                else
                    throw new NotImplementedException();
            }
        }
    }
}
