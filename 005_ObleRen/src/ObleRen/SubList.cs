/*
 * Groups values into lists by string key and keeps a running total of values added minus values
 * removed. Adding to a key or calling GetList on it creates that key's list if it is missing.
 * Remove drops a key once its list becomes empty, so Contains and Keys follow the keys that still
 * hold values.
 */
using System;
using System.Collections;
using Radeo.Utilities;

namespace ObleRen 
{
	public class SubList
	{
		public class ItemArray
		{
			private CeliumReaderWriterLock writeLock;
			public CeliumReaderWriterLock WriteLock
			{
				get
				{
					if (writeLock == null) writeLock = new CeliumReaderWriterLock();
					return writeLock;
				}
			}

			public ArrayList List = new ArrayList();
		}

		public Hashtable Lookup = new Hashtable();
		private int count = 0;
		private CeliumReaderWriterLock globalLock = new CeliumReaderWriterLock();

		/// <summary>
		/// Count rises by one on every call, even when the same value is already in the key's list.
		/// </summary>
		public void Add(string key, object val)
		{
			ItemArray arr = FindOrCreateArray(key);
			arr.List.Add(val);
			count++;
		}

		public void Remove(string key, object val)
		{
			ArrayList lst = this.GetList(key);
			lst.Remove(val);
			if (lst.Count == 0)
			{
				Lookup.Remove(key);			
			}
			count--;
		}

		public ArrayList GetList(string key)
		{
			ItemArray arr = FindOrCreateArray(key);
			return arr.List;
		}

		public SubList GetDup(string key)
		{
			return (SubList)FirstWithKey(key);
		}

		public string GetStr(string key)
		{
			return (string)FirstWithKey(key);
		}

		/// <summary>
		/// Checks Lookup first, so an absent key returns null instead of creating an empty entry.
		/// GetDup and GetStr cast this first value and throw if it has another type.
		/// </summary>
		public object FirstWithKey(string key)
		{
			if (Lookup.Contains(key))
			{
				ItemArray arr = FindOrCreateArray(key);
				return arr.List[0];
			}
			return null;
		}

		public ICollection Keys
		{
			get
			{
				return Lookup.Keys;
			}
		}

		private ItemArray FindOrCreateArray(string str)
		{
			if (Lookup.Contains(str))
			{
				return (ItemArray)Lookup[str];
			}
			ItemArray arr = new ItemArray();
			Lookup.Add(str, arr);
			return arr;
		}

		public bool Contains(string  str)
		{
			return Lookup.Contains(str);
		}

		public int Count { get { return count; } }
	}
}
