/*
 * Outcome of saving a file: succeeded, failed or MustSaveAs; Success aliases SaveSucceeded.
 */
namespace ZenriNex
{
	public enum FileSaveResult
	{
		SaveSucceeded,
		SaveFailed,
		MustSaveAs,
		Success = SaveSucceeded
	}
}
