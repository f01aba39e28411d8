namespace ZenriNex
{
	/// <summary>
	/// Details of particular changes to a node
	/// </summary>
	public interface INodeChanges : IChanges
	{
		/// <summary>
		/// Settable, so a change record can be marked as a new node after it is created.
		/// </summary>
		bool IsNewNode { get; set; }
		string[] ChangedFields { get; }
	}
}
