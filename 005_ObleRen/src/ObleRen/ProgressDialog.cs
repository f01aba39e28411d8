/*
 * Builds a fixed-size dialog with a bold title line, a status line and a 0 to 100 bar. SetStatus
 * takes a sender, a queued item, a message and a percentage, and refreshes all three at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Shows the title, status text and percentage of a running queued operation.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		private Label titleLabel;
		private Label statusLabel;
		private ProgressBar progressBar;

		public ProgressDialog()
		{
			titleLabel = new Label();
			statusLabel = new Label();
			progressBar = new ProgressBar();
			titleLabel.SetBounds(10, 10, 360, 18);
			titleLabel.Font = new Font("Tahoma", 8.5f, FontStyle.Bold);
			statusLabel.SetBounds(10, 32, 360, 18);
			progressBar.SetBounds(10, 56, 360, 18);
			progressBar.Minimum = 0;
			progressBar.Maximum = 100;
			Controls.Add(titleLabel);
			Controls.Add(statusLabel);
			Controls.Add(progressBar);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			// With no control box the title bar offers no close button.
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 84);
			Text = "Working";
		}

		/// <summary>The percentage is kept within 0 to 100.</summary>
		public void SetStatus(object sender, QueuedItem item, string text, double perc)
		{
			// A null item or text blanks its label.
			titleLabel.Text = item == null ? "" : item.Title;
			statusLabel.Text = text == null ? "" : text;
			// The percentage is clamped and then truncated: 137.5 gives 100, -3 gives 0, and 42.9
			// gives 42.
			progressBar.Value = (int)Math.Max(0, Math.Min(100, perc));
		}
	}
}
