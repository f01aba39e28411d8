using System;
using System.Threading;

namespace Radeo.Utilities
{
	/// <summary>Holds the read lock of a CeliumReaderWriterLock until disposed.</summary>
	public class InternalReadLock : IDisposable
	{
		CeliumReaderWriterLock rwl;

		public InternalReadLock(CeliumReaderWriterLock rwl)
		{
			rwl.AcquireReaderLock(Timeout.Infinite);
			this.rwl = rwl;
		}

		public void Dispose()
		{
			if (rwl != null)
				rwl.ReleaseReaderLock();
			rwl = null;
		}
	}
}
