/*
 * Schema-providing node in a data tree, with named child data, a parent link, a path and a
 * reader-writer lock.
 */
using Radeo.Utilities;

namespace ZenriNex
{
	public interface IDataSource : IProvidesSchema
	{
		object GetChildData(string name);
		int ChildCount { get; }
		IDataSource Parent {get; set;}
		CeliumReaderWriterLock SyncRoot {get;}
		string Path {get; set;}
	}
	
}
