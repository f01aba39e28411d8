/*
 * Action variant that inserts a data source under a parent path.
 */
namespace ZenriNex
{
	public interface IDataInsertAction : IAction
	{
		ActionReturn ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config);
	}
}
