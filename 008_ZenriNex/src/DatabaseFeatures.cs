namespace ZenriNex
{
	/// <summary>
	/// What a store can do beyond plain queries and updates.
	/// </summary>
	public class DatabaseFeatures
	{
		public bool GeoSpatialIndexing = false;
		public bool LocklessWrites = false;
	}
}
