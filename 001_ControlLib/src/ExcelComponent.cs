using System.Windows.Forms;

namespace ControlLib
{
	/// <summary>
	/// Summary description for ExcelComponent.
	/// </summary>
	public class ExcelComponent : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Construction adds nothing beyond what UserControl itself sets up.
		/// </summary>
		public ExcelComponent()
		{
		}
	}
}
