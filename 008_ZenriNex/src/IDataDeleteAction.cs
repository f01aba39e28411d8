/*
 * Action variant that deletes the data at a path of a named complex type.
 */
namespace ZenriNex
{
	public interface IDataDeleteAction : IAction
	{
		ActionReturn ExecuteDelete(string complexType, string path, string[] ignoreWarnings, bool validateOnly, UpdateDetails config);
	}
}
