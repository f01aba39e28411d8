/*
 * Owner-drawn combo box whose string items are color names, each painted as a solid swatch of that
 * named color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// Combo box that displays a list of colors.
	/// </summary>
	public class ColorCombo : System.Windows.Forms.ComboBox
	{
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();

			string s = e.Index == -1 ? "" : (string) this.Items[e.Index];
			SolidBrush br = new SolidBrush(System.Drawing.Color.FromName(s));
			Rectangle rc = e.Bounds;
			// Shrinks the swatch 2 pixels per side so the background drawn around it still shows.
			rc.Inflate(-2, -2);
			e.Graphics.FillRectangle(br, rc);
			br.Dispose();
		}
	}
}
