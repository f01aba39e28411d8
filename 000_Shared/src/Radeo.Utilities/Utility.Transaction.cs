using System;

namespace Radeo.Utilities
{
	public static partial class Utility
	{
		/// <summary>
		/// A transaction scope on this thread. Scopes nest; only the outermost one commits or
		/// rolls back the enrolled parties. Disposing a scope that was not committed rolls the
		/// transaction back.
		/// </summary>
		public class Transaction : IDisposable
		{
			TransactionCoordinator coordinator;
			bool isTopLevel;
			bool finished;

			public Transaction()
			{
				coordinator = CurrentTransaction;
				coordinator.Nesting++;
				isTopLevel = coordinator.Nesting == 1;
			}

			/// <summary>True for the outermost scope of the thread.</summary>
			public bool IsTopLevel
			{
				get { return isTopLevel; }
			}

			/// <summary>Commits the parties when this is the outermost scope.</summary>
			public void Commit()
			{
				if (finished)
					return;
				finished = true;
				if (isTopLevel)
					coordinator.Commit();
			}

			public void Dispose()
			{
				try
				{
					if (!finished)
					{
						finished = true;
						if (isTopLevel)
							coordinator.Abort();
					}
				}
				finally
				{
					if (coordinator.Nesting > 0)
						coordinator.Nesting--;
				}
			}
		}
	}
}
