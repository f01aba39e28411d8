using System.Collections.Generic;

namespace ZenriNex
{
	/// <summary>
	/// One change a store made: its kind, the path it was made at (text and compiled), and the
	/// record before and after. A delete has no Value, an insert no OldValue.
	/// </summary>
	public class Change
	{
		public ChangeType ChangeType;
		public string Path;
		public CPathExpression CompiledPath;
		public IDataSourceNode OldValue;
		public IDataSourceNode Value;
	}

	/// <summary>
	/// The changes a store hands to its host in one go, in the order they were made.
	/// </summary>
	public class ChangeSet
	{
		public List<Change> Changes = new List<Change>();

		public Change AddChange(ChangeType changeType, string path, CPathExpression compiledPath, IDataSourceNode oldValue, IDataSourceNode value)
		{
			Change change = new Change();
			change.ChangeType = changeType;
			change.Path = path;
			change.CompiledPath = compiledPath;
			change.OldValue = oldValue;
			change.Value = value;
			Changes.Add(change);
			return change;
		}
	}
}
