using System;

namespace Radeo.Utilities
{
	/// <summary>A cached query result and when it was stored.</summary>
	public class CacheItem
	{
		public object Data;
		public DateTime Time;
	}
}
