using System;
using System.Collections;

namespace ZenriNex
{
	/// <summary>
	/// Used to enumerate the XmlSequence
	/// </summary>
	public class XmlSequenceIterator : IEnumerator
	{

		XmlSequence list;
		/// <summary>
		/// -1 means before the first item; MoveNext must be called before Current returns data.
		/// </summary>
		int pos = -1;

		public XmlSequenceIterator(XmlSequence l)
		{
			list = l;
		}

		public override string ToString() 
		{
			// Before the first MoveNext or past the end Current is null, so the text is empty.
			if (Current == null) return "";

			string ret;
			if (pos != -1 && pos < list.Count) ret = "Looper:" + Current.ToString() + "<" + (pos + 1) + "/" + list.Count + ">";
			else ret = "Looper";
        
			return ret;
		}

		/// <summary>
		/// Resets the iterator. This is the same as
		/// some type of cursor. When Current is called, it will
		/// return the item at position 0.
		/// </summary>
		public void Reset()
		{
			pos = -1;
		}

		/// <summary>
		/// Gets the current node in the sequence
		/// </summary>
		public Object Current
		{
			get 
			{
				// Out of range positions give null instead of throwing.
				if (pos < 0 || pos >= this.list.Count) return null;
				return this.list[pos];
			}
		}

		/// <summary>
		/// Moves to the next node in the sequence.
		/// Be sure to call this before using Current
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			pos++;  
			return (pos < this.list.Count);
		}
	}

}
