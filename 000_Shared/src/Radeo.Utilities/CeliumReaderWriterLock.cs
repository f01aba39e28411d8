using System;
using System.Threading;

namespace Radeo.Utilities
{
	/// <summary>
	/// A reader-writer lock for a data source: many readers or one writer, reentrant on a thread,
	/// with a read lock that can be raised to a write lock and lowered again. Timeouts are in
	/// milliseconds; a lock not granted in time throws ApplicationException.
	/// </summary>
	public class CeliumReaderWriterLock
	{
		readonly ReaderWriterLock rwl = new ReaderWriterLock();

		public void AcquireReaderLock(int millisecondsTimeout)
		{
			try
			{
				rwl.AcquireReaderLock(millisecondsTimeout);
			}
			catch (ApplicationException)
			{
				throw new ApplicationException("Timed out waiting for a read lock");
			}
		}

		public void ReleaseReaderLock()
		{
			rwl.ReleaseReaderLock();
		}

		public void AcquireWriterLock(int millisecondsTimeout)
		{
			try
			{
				rwl.AcquireWriterLock(millisecondsTimeout);
			}
			catch (ApplicationException)
			{
				throw new ApplicationException("Timed out waiting for a write lock");
			}
		}

		public void ReleaseWriterLock()
		{
			rwl.ReleaseWriterLock();
		}

		/// <summary>Raises this thread's read lock to a write lock; the cookie lowers it again.</summary>
		public LockCookie UpgradeToWriterLock(int millisecondsTimeout)
		{
			try
			{
				return rwl.UpgradeToWriterLock(millisecondsTimeout);
			}
			catch (ApplicationException)
			{
				throw new ApplicationException("Timed out waiting for a write lock");
			}
		}

		public void DowngradeFromWriterLock(ref LockCookie cookie)
		{
			rwl.DowngradeFromWriterLock(ref cookie);
		}

		public bool IsReaderLockHeld
		{
			get { return rwl.IsReaderLockHeld; }
		}

		public bool IsWriterLockHeld
		{
			get { return rwl.IsWriterLockHeld; }
		}
	}
}
