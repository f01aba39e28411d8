namespace AppSharp.XAML
{
	/// <summary>An object that takes its element's content as XAML text rather than having it read.</summary>
	public interface IRawConfig
	{
		void RawConfig(object config);
	}
}
