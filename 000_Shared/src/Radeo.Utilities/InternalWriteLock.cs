using System;
using System.Threading;

namespace Radeo.Utilities
{
	/// <summary>Holds the write lock of a CeliumReaderWriterLock until disposed.</summary>
	public class InternalWriteLock : IDisposable
	{
		CeliumReaderWriterLock rwl;

		public InternalWriteLock(CeliumReaderWriterLock rwl)
		{
			rwl.AcquireWriterLock(Timeout.Infinite);
			this.rwl = rwl;
		}

		public void Dispose()
		{
			if (rwl != null)
				rwl.ReleaseWriterLock();
			rwl = null;
		}
	}
}
