using System;
using System.Collections.Generic;

namespace Radeo.Utilities
{
	public static partial class Utility
	{
		/// <summary>
		/// The transaction state of one thread: how deeply Transaction scopes are nested and the
		/// parties enrolled, one per type. Enlistments of a higher priority are committed first.
		/// </summary>
		public class TransactionCoordinator
		{
			public enum TransactionPriority
			{
				Normal = 0,
				Database = 1,
				Required = 2
			}

			class Enlistment
			{
				public ITxnEnlist Item;
				public TransactionPriority Priority;
			}

			List<Enlistment> enlistments = new List<Enlistment>();
			Dictionary<Type, TransactionPriority> pendingPriority = new Dictionary<Type, TransactionPriority>();

			/// <summary>The number of open Transaction scopes on this thread.</summary>
			public int Nesting;

			/// <summary>True while a transaction is open.</summary>
			public bool Enabled
			{
				get { return Nesting > 0; }
			}

			/// <summary>
			/// True when a transaction is open and no party of this type is enrolled yet, so the
			/// caller should create one and Enroll it.
			/// </summary>
			public bool ShouldStartTxn(Type enlistType, TransactionPriority priority)
			{
				if (!Enabled || HasEnlistment(enlistType))
					return false;
				pendingPriority[enlistType] = priority;
				return true;
			}

			public bool ShouldStartTxn(Type enlistType)
			{
				return ShouldStartTxn(enlistType, TransactionPriority.Normal);
			}

			public bool HasEnlistment(Type enlistType)
			{
				return GetEnlistment(enlistType) != null;
			}

			/// <summary>The enrolled party of this type, or null.</summary>
			public ITxnEnlist GetEnlistment(Type enlistType)
			{
				foreach (Enlistment e in enlistments)
					if (e.Item.GetType() == enlistType)
						return e.Item;
				return null;
			}

			/// <summary>Enrolls a party in the open transaction.</summary>
			public void Enroll(ITxnEnlist item)
			{
				if (!Enabled)
					throw new InvalidOperationException("There is no open transaction to enroll in");
				TransactionPriority priority;
				if (!pendingPriority.TryGetValue(item.GetType(), out priority))
					priority = TransactionPriority.Normal;
				pendingPriority.Remove(item.GetType());
				Enlistment en = new Enlistment();
				en.Item = item;
				en.Priority = priority;
				// kept in priority order, higher first, enrolment order within a priority
				int pos = enlistments.Count;
				while (pos > 0 && enlistments[pos - 1].Priority < priority)
					pos--;
				enlistments.Insert(pos, en);
			}

			List<ITxnEnlist> TakeAll()
			{
				List<ITxnEnlist> items = new List<ITxnEnlist>();
				foreach (Enlistment e in enlistments)
					items.Add(e.Item);
				enlistments.Clear();
				pendingPriority.Clear();
				return items;
			}

			List<ITxnEnlist> Current()
			{
				List<ITxnEnlist> items = new List<ITxnEnlist>();
				foreach (Enlistment e in enlistments)
					items.Add(e.Item);
				return items;
			}

			/// <summary>
			/// Prepares and commits every party and ends their part in the transaction. If a
			/// commit fails, the parties not yet committed are rolled back and the error is thrown.
			/// </summary>
			public void Commit()
			{
				List<ITxnEnlist> items = TakeAll();
				foreach (ITxnEnlist item in items)
					item.Prepare();
				for (int i = 0; i < items.Count; i++)
				{
					try
					{
						items[i].Commit();
					}
					catch (Exception)
					{
						for (int j = i + 1; j < items.Count; j++)
						{
							try { items[j].Abort(); }
							catch (Exception) { }
						}
						throw;
					}
				}
			}

			/// <summary>Rolls back every party and ends their part in the transaction.</summary>
			public void Abort()
			{
				Exception first = null;
				foreach (ITxnEnlist item in TakeAll())
				{
					try
					{
						item.Abort();
					}
					catch (Exception e)
					{
						if (first == null)
							first = e;
					}
				}
				if (first != null)
					throw first;
			}

			/// <summary>Commits every party's work so far; the parties stay enrolled.</summary>
			public void CommitAndContinue()
			{
				foreach (ITxnEnlist item in Current())
					item.CommitAndContinue();
			}

			/// <summary>Rolls back every party's work so far; the parties stay enrolled.</summary>
			public void AbortAndContinue()
			{
				foreach (ITxnEnlist item in Current())
					item.AbortAndContinue();
			}
		}
	}
}
