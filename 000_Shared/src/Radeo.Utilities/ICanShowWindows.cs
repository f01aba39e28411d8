using System.Windows.Forms;

namespace Radeo.Utilities
{
	/// <summary>A container that can bring one of its windows into view, showing itself as needed.</summary>
	public interface ICanShowWindows
	{
		bool CascadeShowWindow(Control ctl);
	}
}
