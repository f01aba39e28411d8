namespace ZenriNex
{
	/// <summary>
	/// Incoherent or asynchronous calls to engine methods can expect a handle type return
	/// that provides operation level feedback
	/// </summary>
	public enum OperationType
	{
		Silent,
		Modal,
		// The names callers use: work the user waits for shows its status, the rest runs quietly.
		AbortiveWithStatus = Modal,
		ForegroundSave = Modal,
		Action = Modal,
		atAction = Modal,
		BackgroundSave = Silent,
		BackgroundData = Silent,
		DatabaseQuery = Silent,
		Realtime = Silent,
		Read = Silent,
		Wait = Silent
	}
}
