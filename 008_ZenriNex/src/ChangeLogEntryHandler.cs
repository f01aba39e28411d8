namespace ZenriNex
{
	/// <summary>
	/// 	public void OnChangeLogEntry(object sender, CrudActionTypes action, CPathExpression compiledPath, string path, IDataSourceNode changes)
	/// </summary>
	public delegate void ChangeLogEntryHandler(object sender, CrudActionTypes action, CPathExpression compiledPath, string path, IDataSourceNode changes);
}
