/*
 * Routes data-change notifications to subscribed clients. RegisterPath maps each session object to
 * a sequence name. Subscriptions are stored under that name plus the path with its last-step
 * predicate removed, and the predicate is kept as a compiled test. SendUpdate either queues a
 * change set on a SubscriptionTransaction for dispatch at commit or dispatches it at once.
 * Dispatch matches each change to subscriptions on the same path and uses each subscription's test
 * on the old and new node to report Create, Modify or Delete. Clients are held weakly and are
 * skipped once collected.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Radeo.Utilities;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using System.Collections.Generic;
using System.Data.OleDb;

namespace ObleRen
{
	/// <summary>
	/// Summary description for SubscriptionMgr.
	/// </summary>
	public class SubscriptionMgr
	{
		private CeliumReaderWriterLock subLock = new CeliumReaderWriterLock();
		/// <summary>
		/// Maps each registered session object to the sequence name that prefixes its subscription
		/// keys.
		/// </summary>
		internal Hashtable sourceObjectLookup = new Hashtable();
		private CeliumReaderWriterLock writeLock = new CeliumReaderWriterLock();
		private CeliumReaderWriterLock subListLock = new CeliumReaderWriterLock();
        
        internal IQueryEngineHost host;

		public event TransactionCompleteDel TransactionComplete;

		List<MessageBatch> RecentMessages = new List<MessageBatch>();
		public int MaxRecentMessages = 1000;
		
		/// <summary>
		/// Only raises TransactionComplete with the committed batches; this method adds nothing to
		/// RecentMessages.
		/// </summary>
		public void AddRecentMessages(List<MessageBatch> messages)
		{
			if (TransactionComplete != null)
			{
                TransactionComplete(messages);
			}
		}

		/// <summary>
		/// Drains the buffer. It returns at most count entries from the front but clears all of
		/// them, so with 25 buffered and count 10, the last 15 are discarded.
		/// </summary>
		public List<MessageBatch> GetRecentMessages(int count)
		{
			List<MessageBatch> results = new List<MessageBatch>();
			lock (RecentMessages)
			{
				results.AddRange(RecentMessages.GetRange(0, Math.Min(count, RecentMessages.Count)));
				RecentMessages.Clear();
			}
			return results;
		}

		/// <summary>
		/// Keyed by sequence name, a dot, and the path without its last step's predicate; each
		/// key's list holds Subscription entries.
		/// </summary>
		private SubList subscriptions = new SubList();
		private Hashtable recentlyRemoved = new Hashtable();
		
		public SubscriptionMgr ()
		{
		}

		/// <summary>
		/// Client is a weak reference, so a subscription does not keep its client alive. Dead
		/// entries are skipped on dispatch and pruned on unsubscribe.
		/// </summary>
		class Subscription
		{
			public TestList Tests;
			public WeakReference Client;
			public string OriginalPath;
		}


		internal int Count { get { return subscriptions.Count;}}

		/// <summary>
		/// Must be called for a session before AddSubscription, RemoveSubscription or SendUpdate,
		/// which silently ignore sessions with no registered name.
		/// </summary>
		public void RegisterPath(string path, IQuerySourceSession sessionSource)
		{
			using (InternalWriteLock write = new InternalWriteLock(writeLock))
			{
				sourceObjectLookup[sessionSource] = path;
			}
		}
		
		public string LookupObject(object obj)
		{
			using (InternalReadLock write = new InternalReadLock(writeLock))
			{
				return sourceObjectLookup[obj] as string;
			}
		}
		
		/// <summary>
		/// A null path is stored under seqName plus a dot, and the collection-level broadcasts
		/// reach it because its key starts with that prefix. Otherwise the last step's predicate
		/// becomes Tests and is stripped, so subscriptions differing only in that predicate share
		/// one key and are filtered per change.
		/// </summary>
		private void InternalSubscribe(string seqName, string path, ISubClient client)
		{
			Subscription sub = new Subscription();
			sub.Client = new WeakReference(client);
			sub.OriginalPath = path;
			if (path == null)
			{
				subscriptions.Add(seqName + ".", sub);
				return;
			}
			CPathExpression expr = CPathExpression.Compile(path);
			if (expr.GetLastPathItem() != null && expr.GetLastPathItem().GetPredicate() != null)
			{
				sub.Tests = expr.GetLastPathItem().GetPredicate().CompileToTestList();
				expr.GetLastPathItem().ClearPredicates();
			}
			lock (subListLock)
			{
				subscriptions.Add(seqName + "." + expr.ToString(true), sub);
			}
		}

		/// <summary>
		/// Loops over a copy of the key's list so that entries can be removed during the loop. A
		/// match needs the same client object and identical original path text, and only the first
		/// match is removed. Entries whose client has been collected are pruned along the way.
		/// </summary>
		private void InternalUnSubscribe(string seqName, string path, ISubClient client)
		{
			CPathExpression expr = null;
			string strPath = "";
			if (path == null)
			{
				strPath = "";
			}
			else
			{
				expr = CPathExpression.Compile(path);
				if (expr.GetLastPathItem() != null)
				{
					expr.GetLastPathItem().ClearPredicates();
				}
				strPath = expr.ToString();
			}
			ArrayList AL = null;
			string key = seqName + "." + strPath;
			lock (subListLock)
			{
				AL = new ArrayList(subscriptions.GetList(key));
			}
			Subscription ret = null;
			foreach (Subscription sub in AL)
			{
				if (!sub.Client.IsAlive)
				{
					lock (subListLock)
					{
						subscriptions.Remove(key, sub);
						continue;
					}
				}
				if (!sub.Client.IsAlive)
					continue;
				else if (sub.Client.Target != client)
					continue;
				if (sub.OriginalPath != path)
					continue;
				ret = sub;
				break;
			}
			if (ret == null)
			{
				return;
			}
			lock (subListLock)
			{
				subscriptions.Remove(key, ret);
			}
			return;
		}

		public void AddSubscription(IQuerySourceSession sequence, CPathExpression pathExpr, ISubClient client)
		{
			string path = pathExpr.ToString(true);
			if (LookupObject(sequence) == null)
				return;
			string sequenceName = LookupObject(sequence);
			// Paths starting with a dot are relative and rejected; this check runs only for
			// sessions that are registered.
			if (path[0] == '.')
			{
				throw new ApplicationException("Subscriptions with relative paths not allowed"); 
			}
			InternalSubscribe(sequenceName, path, client);
		}
		
		public void RemoveSubscription(IQuerySourceSession sequence, CPathExpression pathExpr, ISubClient client)
		{
			string path = pathExpr.ToString(true);
			if (LookupObject(sequence) == null)
				return;
			string sequenceName = LookupObject(sequence);
			InternalUnSubscribe(sequenceName, path, client);
		}

        /// <summary>
        /// The first call the transaction coordinator tells to start one creates and enrolls a
        /// SubscriptionTransaction. Later calls in the same transaction add to the enlistment
        /// fetched by type, and dispatch waits for commit. With transactions disabled, the change
        /// set is dispatched immediately.
        /// </summary>
        public void SendUpdate(IQuerySourceSession sourceObject, ChangeSet changeSet)
        {
            if (Utility.CurrentTransaction.ShouldStartTxn(typeof(SubscriptionTransaction), Radeo.Utilities.Utility.TransactionCoordinator.TransactionPriority.Normal))
            {
                SubscriptionTransaction txn = new SubscriptionTransaction(this);
                txn.Add(sourceObject, changeSet);
                Utility.CurrentTransaction.Enroll(txn);
            }
            else
            {
				if (Utility.CurrentTransaction.Enabled)
				{
					SubscriptionTransaction subTxn = (SubscriptionTransaction)Utility.CurrentTransaction.GetEnlistment(typeof(SubscriptionTransaction));
					subTxn.Add(sourceObject, changeSet);
				}
				else
				{
					InternalSendUpdate(sourceObject, changeSet);
				}
            }
        }

		internal void InternalSendUpdate(IQuerySourceSession sourceObject, ChangeSet changeSet)
		{
			if (LookupObject(sourceObject) == null)
				return;
			string mainPath = LookupObject(sourceObject);

			foreach (Change change in changeSet.Changes)
			{
				// Collection begin, collection end and reset go to every subscription of this
				// sequence, whatever its path, with no path or value. The method then returns
				// without looking at the remaining changes in the set.
				if (change.ChangeType == ChangeType.CollectionBegin 
					|| change.ChangeType == ChangeType.CollectionEnd
					|| change.ChangeType == ChangeType.Reset)
				{
					ArrayList subs = new ArrayList();

					lock (subListLock)
					{
						foreach (string path in subscriptions.Keys)
						{
							if (path.StartsWith(mainPath + "."))
								subs.AddRange(subscriptions.GetList(path));
						}
					}
					foreach (Subscription sub in subs)
					{
						if (!sub.Client.IsAlive)
							continue;
						(sub.Client.Target as ISubClient).SendUpdate(sourceObject, change.ChangeType, null, null, null);
					}
					return;
				}
				// Cloned because clearing predicates alters the expression, and the untouched
				// change.CompiledPath is still passed to clients below.
				CPathExpression changePathExpr = change.CompiledPath.Clone();
				IDataSourceNode OldValue = change.OldValue;
				//The compiled paths have predicates in the last part, so we need to remove them to do exact path matches.
				if (changePathExpr.GetLastPathItem() != null)
				{
					changePathExpr.GetLastPathItem().ClearPredicates();
				}
				// Builds the same key form InternalSubscribe uses, so only subscriptions on this
				// exact path are found.
				string strPath = mainPath + "." + changePathExpr.ToString(true);
				ArrayList AL = null;
				lock (subListLock)
				{
					AL = new ArrayList(subscriptions.GetList(strPath));
				}
				if (AL == null || AL.Count == 0)
					continue;

				//Lazily create this when we hit the first subscription. Or not at all,
				//if we don't need to make one.
				XmlInfoSet newInfoSet = null;
				if (change.Value != null)
				{
					// Builds the full node after the change: an empty set from the value's schema,
					// overlaid first by the old value and then by the delta.
					newInfoSet = new XmlInfoSet((change.Value as IProvidesSchema).Schema, (change.Value as IProvidesSchema).SchemaElementName);
					if (OldValue != null)
					{
						newInfoSet.Merge(OldValue); //Overwrite with old value.
					}
					if (change.Value != null)
					{
						newInfoSet.Merge(change.Value); //Overwrite with new value.
					}
				}
				
				foreach (Subscription sub in AL)
				{
					bool hadIt = false; //Did anyone on this subscription recognize the node before the change?
					bool hasIt = false; //Does anyone on this subscription recognize the node after the change?
					if (sub.Tests == null)
					{
						//If there is no test, then report that it did and does have it.
						hadIt = true;
						hasIt = true;
					}
					else
					{
						//Otherwise, check to see if the test passes for this path.
						if (OldValue != null)
						{
							if (sub.Tests.Evaluate(OldValue))
								hadIt = true;
						}
						//If there is a new value, see if the new value passes the test.
                        //MUST USE newInfoSet INSTEAD OF change.Value BECAUSE change.Value is only the delta.
						if (newInfoSet != null && sub.Tests.Evaluate(newInfoSet))
						{
							hasIt = true;
						}
					}
					// Create and Delete override the tests, because a created node cannot have
					// matched before and a deleted one cannot match after. Both flags true sends
					// Modify with the delta. Only hasIt sends Create with the full merged node.
					// Only hadIt sends Delete. Neither sends nothing.
					if (change.ChangeType == ChangeType.Create)
						hadIt = false;
					if (change.ChangeType == ChangeType.Delete)
						hasIt = false;
					ISubClient cli = null;
					if (sub.Client.IsAlive)
					{
						try
						{
							cli = sub.Client.Target as ISubClient;
							if (hadIt && hasIt)
							{
								//Object exists and did before change.
                                //Send as modify.
								cli.SendUpdate(sourceObject, ChangeType.Modify, change.Path, change.CompiledPath, change.Value);
							}
							else if (!hadIt && hasIt)
							{
                                //This was a create or move into the subscription list.
								cli.SendUpdate(sourceObject, ChangeType.Create, change.Path, change.CompiledPath, newInfoSet);
							}
							else if (hadIt && !hasIt)
							{
                                //This was a delete or move out of the subscription list.
								cli.SendUpdate(sourceObject, ChangeType.Delete, change.Path, change.CompiledPath, change.Value);
							}
						}
						catch (Exception x)
						{
							// A failing client is logged through host and does not stop delivery
							// to the other subscriptions; host must be set for this line to work.
							host.DebugTrace("SubMgr", "Error sending update: " + change.Path + " to " + sub.Client.Target.ToString() + "\r\n" + x.ToString());
						}
					}
				}
			}
		}
	}
}
