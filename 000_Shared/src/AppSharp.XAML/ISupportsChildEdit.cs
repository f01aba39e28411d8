using System.Collections;

namespace AppSharp.XAML
{
	/// <summary>An object whose children SaveHelper writes as child elements.</summary>
	public interface ISupportsChildEdit
	{
		object FindObject(string id);
		IEnumerator[] GetChildrenEnumerator();
	}
}
