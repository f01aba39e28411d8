/*
 * A data source that is also a collection, whose items can be added, found, filtered with a
 * TestList, indexed and removed. Only InsertAt states its index base.
 */
using System.Collections;

namespace ZenriNex
{
	public interface IDataSourceSequence : IDataSource, ICollection
	{
		void Add(object item);
		object ApplyFilter(TestList filterTests);
		int IndexOf(object obj);
		object ItemAt(int index);
		bool HasPositions {get;}
		IDataSource Find(string field, object val);
		
		void Remove(IDataSourceNode item);
		/// <summary>
		/// Inserts the item at a one-based position.
		/// </summary>
		void InsertAt(IDataSourceNode item, int index);
		void RemoveAt(int index);
	}
}
