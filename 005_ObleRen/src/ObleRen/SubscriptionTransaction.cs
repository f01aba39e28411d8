/*
 * Queues change sets raised during a transaction and passes them to SubscriptionMgr only on
 * commit. Each batch records its sender, its changes and the thread that added it. Commit
 * dispatches every batch even if some throw, hands the whole list to AddRecentMessages, and then
 * rethrows the first error. Prepare and Abort do nothing, and only the Continue variants clear the
 * queue.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using Radeo.Utilities;

namespace ObleRen
{
	public class SubscriptionTransaction : Radeo.Utilities.Utility.ITxnEnlist
	{
		public class MultiException : Exception
		{
			public List<Exception> Errors;
			/// <summary>
			/// Takes its message and inner exception from the first entry, so the list must hold at
			/// least one exception.
			/// </summary>
			public MultiException(List<Exception> exceptions)
				: base(exceptions[0].Message, exceptions[0])
			{
			}
		}
		private SubscriptionMgr mgr;

		public SubscriptionTransaction(SubscriptionMgr mgr)
		{
			this.mgr = mgr;
		}

		List<MessageBatch> PendingMessages = new List<MessageBatch>();

		public void Add(ZenriNex.IQuerySourceSession sender, ZenriNex.ChangeSet changes)
		{
			MessageBatch batch = new MessageBatch();
			batch.Sender = sender;
			batch.Changes = changes;
			batch.ThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
			PendingMessages.Add(batch);
		}


		#region ITxnEnlist Members

		void Radeo.Utilities.Utility.ITxnEnlist.Prepare()
		{
		}

		void Radeo.Utilities.Utility.ITxnEnlist.CommitAndContinue()
		{
			((Radeo.Utilities.Utility.ITxnEnlist)this).Commit();
			PendingMessages.Clear();
		}

		void Radeo.Utilities.Utility.ITxnEnlist.AbortAndContinue()
		{
			((Radeo.Utilities.Utility.ITxnEnlist)this).Abort();
			PendingMessages.Clear();
		}

		void Radeo.Utilities.Utility.ITxnEnlist.Commit()
		{
			List<Exception> errors = null;
			foreach (ZenriNex.MessageBatch batch in PendingMessages)
			{
				try
				{
					mgr.InternalSendUpdate(batch.Sender, batch.Changes);
				}
				catch (Exception e)
				{
					Utility.PreserveStackTrace(e);
					if (errors == null)
					{
						errors = new List<Exception>();
					}
					errors.Add(e);
				}
			}
			mgr.AddRecentMessages(PendingMessages);
			//If there are any errors, throw them now.
			if (errors != null && errors.Count > 0)
			{
				// Rethrown only after AddRecentMessages, so TransactionComplete still fires for a
				// commit in which some batches failed.
				throw errors[0];
			}
		}

		void Radeo.Utilities.Utility.ITxnEnlist.Abort()
		{
		}

		#endregion
	}
}
