using System;
using System.Collections;

namespace Radeo.Utilities
{
	/// <summary>A hashtable that keeps every value added under a key, in the order added.</summary>
	[Serializable]
	public class DupHashtable : IEnumerable
	{
		Hashtable items = new Hashtable();

		public void Add(object key, object value)
		{
			ArrayList list = items[key] as ArrayList;
			if (list == null)
			{
				list = new ArrayList();
				items[key] = list;
			}
			list.Add(value);
		}

		public bool Contains(object key)
		{
			return items.ContainsKey(key);
		}

		public bool ContainsKey(object key)
		{
			return items.ContainsKey(key);
		}

		/// <summary>The values under the key, or an empty list.</summary>
		public ArrayList GetList(object key)
		{
			ArrayList list = items[key] as ArrayList;
			return list ?? new ArrayList();
		}

		/// <summary>Every value under every key.</summary>
		public ArrayList GetAllList()
		{
			ArrayList all = new ArrayList();
			foreach (ArrayList list in items.Values)
				all.AddRange(list);
			return all;
		}

		/// <summary>The values under the key, or null when there are none.</summary>
		public ArrayList this[object key]
		{
			get { return items[key] as ArrayList; }
		}

		public void Remove(object key)
		{
			items.Remove(key);
		}

		/// <summary>Removes one value from under the key; the key goes when its last value does.</summary>
		public void Remove(object key, object value)
		{
			ArrayList list = items[key] as ArrayList;
			if (list == null)
				return;
			list.Remove(value);
			if (list.Count == 0)
				items.Remove(key);
		}

		public void Clear()
		{
			items.Clear();
		}

		public ICollection Keys
		{
			get { return items.Keys; }
		}

		public ICollection Values
		{
			get { return items.Values; }
		}

		/// <summary>The number of keys.</summary>
		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>Enumerates DictionaryEntry items, each key with its list of values.</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
