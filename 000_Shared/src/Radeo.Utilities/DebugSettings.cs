namespace Radeo.Utilities
{
	/// <summary>Switches for finding faults.</summary>
	public class DebugSettings
	{
		public static readonly DebugSettings Instance = new DebugSettings();

		/// <summary>When false, work that would run in the background runs in the caller.</summary>
		public bool AllowBackgroundProcessing = true;
	}
}
