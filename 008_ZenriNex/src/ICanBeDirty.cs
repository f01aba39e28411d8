/*
 * Object whose pending edits can be committed with CommitChanges.
 */
namespace ZenriNex
{
	public interface ICanBeDirty
	{
		void CommitChanges();
	}
}
