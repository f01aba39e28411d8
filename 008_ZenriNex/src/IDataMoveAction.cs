/*
 * Action variant that moves data from one path to another.
 */
namespace ZenriNex
{
	public interface IDataMoveAction : IAction
	{
		ActionReturn ExecuteMove(string oldPath, string newPath, string[] ignoreWarnings, bool validateOnly);
	}
}
