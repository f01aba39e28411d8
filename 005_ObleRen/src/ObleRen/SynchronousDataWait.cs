using System;
using System.Windows.Forms;
using System.Threading;
using ZenriNex;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// Subscribes at construction, gathers created values and returns them once a reset arrives.
	/// </summary>
	public class SynchronousDataWait : ISubClient
	{
		private const int TimeoutPeriod = 10;

		private AutoResetEvent evt = new AutoResetEvent(false);
        private IQuerySourceSession source;
        private CPathExpression expr;
		private XmlSequence seq = new XmlSequence();
        private IQueryEngineHost host;

		public void Dispose()
		{
			evt.Close();
		}
		
		public SynchronousDataWait(IQuerySourceSession source, CPathExpression expr, IQueryEngineHost host)
		{
            this.source = source;
            this.expr = expr;
            this.host = host;
			host.Subscribe(source, expr, this);
		}

		public void Cancel()
		{
			host.UnSubscribe(source, expr, this);
		}

		/// <summary>
		/// Each pass waits 25 ms, so the limit of 601 passes is about 15 seconds, not 10 minutes.
		/// DoEvents keeps the UI pumping but can reenter other handlers while this waits.
		/// </summary>
		public IDataSourceSequence Wait()
		{
			int secondsWaited = 0;
			while (!evt.WaitOne(25, false)) //Wait 25ms at a time.  Then DoEvents
			{
				if (secondsWaited > (TimeoutPeriod * 60)) //Prevent an infinite loop if we don't get the reset for some reason.
				{
					throw new ApplicationException("The synchronous query operation timed out");
				}
				secondsWaited++;
				Application.DoEvents(); //We are assuming this is just the GUI thread so it is okay.
			}
			// Unsubscribes only on success; after a timeout the caller must call Cancel.
			Cancel();

			return seq;
		}

		#region ISubClient Members

		public void SendUpdate(object sequence, ChangeType changeType, string path, CPathExpression compiledPath, object val)
		{
			// Only creates are collected; modifies and deletes are ignored.
			if (changeType == ChangeType.Create)
				seq.Add(val);
			if (changeType == ChangeType.Reset)
			{
				evt.Set();
			}
		}

		#endregion
	}
}
