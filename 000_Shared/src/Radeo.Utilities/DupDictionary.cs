/*
 * Groups values by key, keeping one List per key in a private Dictionary. Add creates a key's list
 * on its first value and appends after that, so repeated values stay in the order they were added.
 * Reads hand back the stored lists themselves, and enumeration gives each key with its live list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Radeo.Utilities
{
	/// <summary>A dictionary that keeps every value added under a key, in the order added.</summary>
	public class DupDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, List<TValue>>>
	{
		Dictionary<TKey, List<TValue>> items = new Dictionary<TKey, List<TValue>>();

		public void Add(TKey key, TValue value)
		{
			List<TValue> list;
			// A key's list is created only when its first value arrives, so a key that is present
			// starts with at least one value.
			if (!items.TryGetValue(key, out list))
			{
				list = new List<TValue>();
				items.Add(key, list);
			}
			list.Add(value);
		}

		public bool Contains(TKey key)
		{
			return items.ContainsKey(key);
		}

		public bool ContainsKey(TKey key)
		{
			return items.ContainsKey(key);
		}

		/// <summary>The values under the key, or an empty list.</summary>
		public List<TValue> GetList(TKey key)
		{
			List<TValue> list;
			if (items.TryGetValue(key, out list))
				return list;
			// A missing key gets a new list that is not stored, so adding to it changes nothing
			// here, while a found key returns the stored list, whose changes do show.
			return new List<TValue>();
		}

		public List<TValue> this[TKey key]
		{
			get { return GetList(key); }
		}

		public bool Remove(TKey key)
		{
			return items.Remove(key);
		}

		public void Clear()
		{
			items.Clear();
		}

		public ICollection<TKey> Keys
		{
			get { return items.Keys; }
		}

		/// <summary>The number of keys.</summary>
		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
