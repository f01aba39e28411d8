namespace Radeo.Utilities
{
	/// <summary>A container whose objects are found through this list rather than its child controls.</summary>
	public interface IObjectContainer
	{
		object[] ContainedObjects { get; }
		void RemoveCtl(object ctl);
	}
}
