/*
 * Runs a named method on a target object as a queued operation and reports its progress,
 * completion and failure back to the owner. Start launches a thread through SafeInvokeHelper that
 * runs StartOperationOnNewThread, which invokes the method and then fires Finished or Failed.
 * Status, FireFinished and FireFailed call the owner directly when running in a server; otherwise
 * they marshal the call through the owner as a Windows Forms control, whose handlers then raise
 * the events. StartOnThisThread runs the method synchronously and returns its result, with none of
 * this reporting.
 */
namespace ZenriNex {
using System;
using System.Windows.Forms;
using Radeo.Utilities;
using System.Diagnostics;

	public class QueuedItem {
		public delegate void FailedEventHandler(object sender, FailedEventArgs args);
		public class FailedEventArgs : EventArgs {
			public Exception Exc;
			public string LastStatus;
			public FailedEventArgs(Exception ex, string status) {
				Exc = ex;
				LastStatus = status;
			}
		}
		public IQueuedItemHost owner;
		public string MethodName;
		public object Target;
		public object[] Parameters;
		public OperationType OpType;
		public string Title;

		public System.Diagnostics.StackTrace CallerStack;

		public QueuedItem(IQueuedItemHost owner) {
			this.owner = owner;
		}

        /// <summary>
        /// Runs on the worker thread; for modal items it first reports the title at 0 percent.
        /// </summary>
        public SafeInvokeHelper.ThreadStatus StartOperationOnNewThread(QueuedItem item, object target, string methodName, params object[] parameters) {
            try {
                if (OpType == OperationType.Modal) Status(Title, 0);
                SafeInvokeHelper.ThreadStatus status = new SafeInvokeHelper.ThreadStatus();
                status.Error +=new SafeInvokeHelper.ThreadStatus.ErrorHandler(threadStatus_Error);
                // Errors can arrive through the status Error event or as an exception thrown here,
                // and both routes lead to FireFailed.
                SafeInvokeHelper.InvokeMethodOnThisThread(status, target, methodName, parameters);
                FireFinished();
                return status;
            } catch (Exception ex) {
                FireFailed(ex);
                return null;
            }
		}

		public void Start() {
			// The worker method gets this item, Target, MethodName and Parameters as arguments,
			// matching the signature of StartOperationOnNewThread.
			SafeInvokeHelper.ThreadStatus status = SafeInvokeHelper.StartThread(this, "StartOperationOnNewThread", this, Target, MethodName, Parameters);
			status.Error += new SafeInvokeHelper.ThreadStatus.ErrorHandler(threadStatus_Error);
		}

		/// <summary>
		/// Outside a server, owner must be a Control, because the update is marshalled to that
		/// control by method name.
		/// </summary>
		public void Status(string status, double perc) {
            if (Platform.Instance.RunningInServer)
                owner.QueuedItemStatusUpdate(this, status, perc);
            else
                SafeInvokeHelper.Invoke((Control)owner, "QueuedItemStatusUpdate", this, status, perc);
		}

		public event FailedEventHandler Failed;
		public event EventHandler Finished;
		public event EventHandler CancelRequest;

		public void FireCancelRequest() {
			if (CancelRequest != null)
				CancelRequest(this, new EventArgs());
		}

		public void FireFinishedOnUIThread() {
			if (Finished != null) 
				Finished(this, new EventArgs());
		}

		/// <summary>
		/// With no Failed subscriber, the exception is thrown on the calling thread instead of
		/// being dropped.
		/// </summary>
		public void FireFailedOnUIThread(Exception ex, string status) {
			if (Failed != null) {
				Failed(this, new FailedEventArgs(ex, status));
			} else
				throw ex;
		}

		public void FireFailedOnUIThread(Exception ex) {
			FireFailedOnUIThread(ex, null);
		}

		public void FireFinished() {
			Status("Ready", 100);
            if (Platform.Instance.RunningInServer)
                owner.QueuedItemFireFinishedOnUIThread(this);
            else
                SafeInvokeHelper.Invoke((Control)owner, "QueuedItemFireFinishedOnUIThread", this);
		}

		string lastStatus = null;
		public void FireFailed(Exception ex) {
            // Reflection wraps the invoked method's exception in TargetInvocationException;
            // unwrapping it shows the real message and type, e.g. "Operation failed: Not found
            // (FileNotFoundException)".
            if (ex.GetType() == typeof(System.Reflection.TargetInvocationException)) ex = ex.InnerException;
			Status("Operation failed: " + ex.Message + " (" + ex.GetType().Name + ")", 100);
            if (Platform.Instance.RunningInServer)
                owner.QueuedItemFireFailedOnUIThread(this, ex, lastStatus);
            else
                SafeInvokeHelper.Invoke((Control)owner, "QueuedItemFireFailedOnUIThread", this, ex, lastStatus);
		}

		void threadStatus_Error(Exception ex) {
			FireFailed(ex);
		}

		public object StartOnThisThread() {
			SafeInvokeHelper.ThreadStatus status = new SafeInvokeHelper.ThreadStatus();
			return SafeInvokeHelper.InvokeMethodOnThisThread(status, Target, MethodName, Parameters);
		}
	}
}
