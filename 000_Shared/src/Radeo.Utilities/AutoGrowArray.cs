using System.Collections;

namespace Radeo.Utilities
{
	/// <summary>A list that grows when an index past its end is set; reading past the end gives null.</summary>
	public class AutoGrowArray : ArrayList
	{
		public override object this[int index]
		{
			get { return index < Count ? base[index] : null; }
			set
			{
				while (Count <= index)
					Add(null);
				base[index] = value;
			}
		}
	}
}
