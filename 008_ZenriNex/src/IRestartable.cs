namespace ZenriNex
{
	/// <summary>
	/// Provides a restarting notification for modules that create a valid instanace of a property
	/// but cannot constantly monitor for a change and restart notification
	/// </summary>
	public interface IRestartable
	{
		/// <summary>
		/// The tag identifies which property changed, so the module knows what to rebuild.
		/// </summary>
		void RestartOnPropertyChange(object tag);
	}
}
