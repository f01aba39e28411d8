/*
 * Receives finished, failed and status-update calls for a queued item; failures carry the
 * exception.
 */
using System;

namespace ZenriNex
{
	public interface IQueuedItemHost
	{
		void QueuedItemFireFinishedOnUIThread(QueuedItem item);
		void QueuedItemFireFailedOnUIThread(QueuedItem item, Exception ex, string status);
		void QueuedItemStatusUpdate(QueuedItem item, string text, double perc);
	}
}
