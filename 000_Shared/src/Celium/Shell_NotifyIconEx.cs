using System;
using System.Drawing;
using System.Windows.Forms;

namespace Celium
{
	/// <summary>A tray icon that shows a balloon message.</summary>
	public class Shell_NotifyIconEx : IDisposable
	{
		NotifyIcon icon;

		/// <summary>Shows the icon in the tray, titled title, with a balloon of caption and text.</summary>
		public void AddNotifyBox(IntPtr iconHandle, string title, string caption, string text)
		{
			if (icon == null)
				icon = new NotifyIcon();
			icon.Icon = iconHandle == IntPtr.Zero ? SystemIcons.Information : Icon.FromHandle(iconHandle);
			icon.Text = title != null && title.Length > 63 ? title.Substring(0, 63) : title;
			icon.Visible = true;
			icon.ShowBalloonTip(5000, caption, text ?? "", ToolTipIcon.Info);
		}

		public void Dispose()
		{
			if (icon != null)
			{
				icon.Visible = false;
				icon.Dispose();
				icon = null;
			}
		}
	}
}
