/*
 * Action variant that updates the node at a path.
 */
namespace ZenriNex
{
	public interface IDataUpdateAction : IAction
	{
		ActionReturn ExecuteUpdate(string nodePath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config);
	}
}
