/*
 * Outcome of opening a file; the other four names are aliases of the two values.
 */
namespace ZenriNex
{
	public enum FileOpenResult
	{
		OpenSucceeded,
		OpenFailed,
		Success = OpenSucceeded,
		Failed = OpenFailed,
		Fail = OpenFailed,
		couldNotOpenFile = OpenFailed
	}
}
