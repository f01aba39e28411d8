namespace ZenriNex
{
	/// <summary>
	/// The changes one source sent within a transaction, with the thread that made them.
	/// </summary>
	public class MessageBatch
	{
		public IQuerySourceSession Sender;
		public ChangeSet Changes;
		public int ThreadID;
	}
}
