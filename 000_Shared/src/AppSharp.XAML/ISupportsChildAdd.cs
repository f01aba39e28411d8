namespace AppSharp.XAML
{
	/// <summary>An object that takes its child elements itself, each with its element name or id.</summary>
	public interface ISupportsChildAdd
	{
		void Add(string id, object child);
		void FinishedChildAdd();
	}
}
