using System;
using System.Windows.Forms;

namespace ObleRen
{
	/// <summary>
	/// The grid's in-place quick entry box: Return and Tab reach its KeyDown handler instead of
	/// moving the focus.
	/// </summary>
	public class SpecialQETextBox : System.Windows.Forms.TextBox
	{
		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			if (key == Keys.Return || key == Keys.Tab)
				return true;
			return base.IsInputKey(keyData);
		}
	}
}
