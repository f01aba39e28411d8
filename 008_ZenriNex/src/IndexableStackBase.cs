/*
 * Array-backed stack with 5000 pre-filled slots. Pointer is the item count. Pop moves it down
 * without clearing the slot, and Peek(n) reads n below the top.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ZenriNex
{
	public class IndexableStackBase
	{
		public ArrayList Store = new ArrayList(5000);
		public int Pointer = 0;

		public IndexableStackBase()
		{
			Store.AddRange(new object[5000]);
		}

		public static object ProcessValue(object val)
		{
			if (val != null && val is string && val.ToString().StartsWith("\""))
				val = val.ToString().Substring(1, val.ToString().Length - 2);
			return val;
		}
		/// <summary>
		/// Pushing a 5001st item throws, because the ArrayList indexer cannot grow the list.
		/// </summary>
		public void Push(object obj)
		{
			Store[Pointer] = obj;
			Pointer++;
		}
		public object Pop()
		{
			Pointer--;
			object retVal = Store[Pointer];
			return retVal;
		}
		public object Peek()
		{
			return Store[Pointer - 1];
		}
		public int Count
		{
			get
			{
				return Pointer;
			}
		}

		public object Peek(int stepsBack)
		{
			return Store[Pointer - (1 + stepsBack)];
		}
	}
}
