using System;
using System.Threading;

namespace Radeo.Utilities
{
	/// <summary>
	/// Progress of a long form post, read by the page that polls for it. Update wakes the poller;
	/// setting Result completes the post.
	/// </summary>
	public class FormStatus
	{
		public string ID;
		public string SessionID;
		public DateTime LastUpdated = DateTime.Now;
		/// <summary>Percent done, 0 to 100.</summary>
		public double RemainingInPost;
		public string UserStatus;
		/// <summary>The percent range that the step now running reports into; -1 when none.</summary>
		public double SubTargetStart = -1;
		public double SubTargetEnd = -1;
		/// <summary>Set by the poller to ask the running post to stop.</summary>
		public bool Abort;
		public bool Complete;
		public ManualResetEvent WaitEvent = new ManualResetEvent(false);

		string result;

		/// <summary>The post's output; setting it completes the post and wakes the poller.</summary>
		public string Result
		{
			get { return result; }
			set
			{
				result = value;
				Complete = true;
				LastUpdated = DateTime.Now;
				WaitEvent.Set();
			}
		}

		/// <summary>Starts a new post: no progress, no result, no abort request.</summary>
		public void ResetFormStatus(string userStatus, string initialResult)
		{
			RemainingInPost = 0;
			UserStatus = userStatus;
			result = initialResult;
			SubTargetStart = -1;
			SubTargetEnd = -1;
			Abort = false;
			Complete = false;
			LastUpdated = DateTime.Now;
		}

		public void Update()
		{
			Update(false);
		}

		/// <summary>
		/// Publishes the progress to the poller, marking the post complete when asked. Throws when
		/// the poller has asked the post to stop.
		/// </summary>
		public void Update(bool complete)
		{
			LastUpdated = DateTime.Now;
			if (complete)
			{
				Complete = true;
				RemainingInPost = 100;
			}
			WaitEvent.Set();
			if (Abort)
			{
				Abort = false;
				throw new OperationCanceledException("The operation was stopped by the user");
			}
		}

		public override string ToString()
		{
			return (ID ?? "") + "/" + (SessionID ?? "");
		}
	}
}
