/*
 * Edits an update or insert at a path, and closes pop-ups with a bool result.
 */
namespace ZenriNex
{
	public interface IVisualNodeEditor
	{
		void EditUpdate(string path);
		void EditInsert(string path);
		bool ClosePopUps();
	}
}
