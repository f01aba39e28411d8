namespace ZenriNex
{
	/// <summary>
	/// Marks an exception the host raised on purpose, as opposed to a fault.
	/// </summary>
	public interface ICeliumException
	{
	}
}
