using System;

namespace ZenriNex
{
	/// <summary>
	/// Thrown to end a script at once; error handlers pass it on (Utility.CheckForAbortException)
	/// rather than treating it as a script error.
	/// </summary>
	public class CeliumAbortRequest : Exception
	{
		public CeliumAbortRequest() : base("The operation was ended")
		{
		}
	}
}
