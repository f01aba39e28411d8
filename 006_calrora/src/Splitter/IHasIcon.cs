/*
 * Contract for objects exposing large and small icon names, a title and an object name.
 */
namespace calrora.Splitter
{
	public interface IHasIcon
	{
		string LargeIcon { get; }
		string SmallIcon { get; }
		string Title { get; }
		string ObjectName { get; }
	}
}
