/*
 * A print job configured through write-only settings for orientation, header, footer and page
 * range. It is run by PrintNow, PrintDialog or Preview, which returns a Windows Forms control.
 */
using System.Windows.Forms;

namespace ZenriNex
{
	public interface IPrintingSession
	{
		bool PortraitOrientation { set; }
		string Header { set; }
		string Footer { set; }
		int PageRangeMin { set; }
		int PageRangeMax { set; }
		bool IsRootUserSelectable { get; }
		Schema.ComplexType UserSelRootType { get; }
		string UserSelRootDefault { get; }
		string SelectedRoot { set; }
		string DataSource { get; }

		void PrintNow();
		void PrintDialog();
		Control Preview();
	}
}
