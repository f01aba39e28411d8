namespace ZenriNex
{
	/// <summary>
	/// Incoherent or asynchronous calls to engine methods can expect a handle type return
	/// that provides operation level feedback
	/// </summary>
	public enum OperationType { Silent, Modal }
}
