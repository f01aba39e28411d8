/*
 * Turns change tracking on or off, shallow or deep, and returns the changes with an optional
 * reset.
 */
namespace ZenriNex
{
	public interface IChanges
	{
		bool TrackChanges					{ get; set; }
		bool HasChanges						{ get; }

		void SetTrackChangesDeep(bool track);
		IDataSource GetChanges(bool reset);
	}
}
