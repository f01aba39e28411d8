using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLib
{
	/// <summary>
	/// A small borderless palette that opens at Location: a grid of colour swatches and a
	/// "More Colors..." button for the system colour dialog. Picking a colour sets Color and closes
	/// with OK; Escape, or clicking elsewhere, closes with Cancel.
	/// </summary>
	public class ColorPaletteDialog : Form
	{
		private static readonly Color[] Palette = new Color[] {
			Color.Black, Color.Gray, Color.Maroon, Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple,
			Color.White, Color.Silver, Color.Red, Color.Yellow, Color.Lime, Color.Aqua, Color.Blue, Color.Fuchsia,
			Color.DarkGray, Color.LightGray, Color.Orange, Color.LightYellow, Color.LightGreen, Color.LightCyan, Color.LightBlue, Color.Pink,
			Color.Brown, Color.Tan, Color.Salmon, Color.Khaki, Color.PaleGreen, Color.PaleTurquoise, Color.SkyBlue, Color.Plum };
		private const int Columns = 8;
		private const int Swatch = 18;
		private const int Gap = 4;

		public Color Color = Color.Empty;
		private Button moreButton;
		private int hot = -1;
		private bool choosingMore;

		public ColorPaletteDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			int rows = (Palette.Length + Columns - 1) / Columns;
			moreButton = new Button();
			moreButton.Text = "More Colors...";
			moreButton.SetBounds(Gap, Gap + rows * Swatch + Gap, Columns * Swatch, 23);
			moreButton.Click += new EventHandler(moreButton_Click);
			Controls.Add(moreButton);
			ClientSize = new Size(Columns * Swatch + Gap * 2, moreButton.Bottom + Gap);
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Index of the swatch under the point, or -1.
		/// </summary>
		public int SwatchAt(Point pt)
		{
			for (int i = 0; i < Palette.Length; i++)
			{
				if (SwatchBounds(i).Contains(pt))
					return i;
			}
			return -1;
		}

		private Rectangle SwatchBounds(int index)
		{
			return new Rectangle(Gap + (index % Columns) * Swatch, Gap + (index / Columns) * Swatch, Swatch, Swatch);
		}

		public void Pick(Color color)
		{
			Color = color;
			DialogResult = DialogResult.OK;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < Palette.Length; i++)
			{
				Rectangle r = SwatchBounds(i);
				r.Inflate(-2, -2);
				SolidBrush brush = new SolidBrush(Palette[i]);
				e.Graphics.FillRectangle(brush, r);
				brush.Dispose();
				e.Graphics.DrawRectangle(i == hot ? SystemPens.Highlight : SystemPens.ControlDark, r);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int i = SwatchAt(new Point(e.X, e.Y));
			if (i != hot)
			{
				hot = i;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int i = SwatchAt(new Point(e.X, e.Y));
			if (i != -1)
				Pick(Palette[i]);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape)
				DialogResult = DialogResult.Cancel;
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (Visible && !choosingMore && DialogResult == DialogResult.None)
				DialogResult = DialogResult.Cancel;
		}

		private void moreButton_Click(object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.FullOpen = true;
			if (Color != Color.Empty)
				dlg.Color = Color;
			// The system dialog takes the focus, so this palette must not close on losing it.
			choosingMore = true;
			DialogResult result = dlg.ShowDialog(this);
			choosingMore = false;
			if (result == DialogResult.OK)
				Pick(dlg.Color);
			dlg.Dispose();
		}
	}
}
