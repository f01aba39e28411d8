/*
 * A record node that can also be enumerated as a dictionary, sets or unsets fields directly,
 * carries a sort key and renders itself, with or without file data.
 */
using System.Collections;
using Radeo.Utilities;

namespace ZenriNex
{
	public interface IDictionaryEnumerable
	{
		IEnumerable GetDictionaryEnumerable();
	}

	public interface IDataSourceNode : IDataSource, IDictionaryEnumerable
	{
		string ElementName { get;}
		string Name { get; }
		IDataSourceSequence SortKey { get; set; }
		void InternalSet(string field, object val);
		void Unset(string field);		
		string Render(bool includeFileData);
	}
}
