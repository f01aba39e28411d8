using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Docuemnts the specific insert,delete,and update changes to a sequence
	/// </summary>
	public interface ISequenceChanges : IChanges
	{
		/// <summary>
		/// Deleted nodes are identified only by key, since the nodes themselves no longer exist.
		/// </summary>
		object[] DeletedKeys { get; }
	}
}
