using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObleRen;
using Xunit;

namespace Tests.Desktop
{
	// The jobs of the desktop program, each from the main window that Designer.Startup builds.
	public class DesktopJobs
	{
		static List<string> Texts(Menu menu)
		{
			List<string> texts = new List<string>();
			foreach (MenuItem item in menu.MenuItems)
				texts.Add(item.Text);
			return texts;
		}

		[Fact]
		public void TheMainWindowShowsTheDesignerAndAsksBeforeItCloses()
		{
			using (DesktopHost host = new DesktopHost(ws => ws.ProjConfig.SysTray.Enabled = true))
			{
				Workspace ws = host.Workspace;

				Assert.Equal("WelriRel Designer", host.Frame.Text);
				Assert.Equal(new[] { "&File", "&View" }, Texts(host.Frame.Menu));
				Assert.Contains("SqlAdapter#", Texts(host.Frame.Menu.MenuItems[1]));
				Assert.Equal(ws.ProjConfig.ApplicationColor, host.Frame.BackColor);
				Assert.NotNull(ws.Resolve("SqlAdapter"));

				string asked = null;
				DesktopHost.WhenShown<ExitPromptForm>(f => { asked = f.Text; f.DialogResult = DialogResult.OK; });
				host.Frame.Close();

				Assert.Equal("Confirm", asked);
				Assert.True(host.Frame.IsDisposed);
				Assert.True(File.Exists(Path.Combine(host.Folder, "default.xml")));
			}
		}

		[Fact]
		public void TheRegistrationWizardRefusesAMadeUpKey()
		{
			using (DesktopHost host = new DesktopHost(ws => ws.ProjConfig.RegInfo.EnableRegistration = true))
			{
				string refused = null;
				DesktopHost.WhenShown<calrora.WizardCtl>(wizard =>
				{
					wizard.GetPage("UserID").Ctl.Text = "Someone";
					wizard.GetPage("RegCode").Ctl.Text = ApplicationManager.FormatRCode(new string('7', 256));
					DesktopHost.WhenShown<Form>(box => { refused = box.Text; box.DialogResult = DialogResult.OK; }, "Invalid Receipt");
					while (wizard.DialogResult == DialogResult.None && wizard.Next())
					{
					}
				});
				MenuItem help = host.Frame.Menu.MenuItems[2];
				help.MenuItems[0].PerformClick();

				Assert.Equal("&Help", help.Text);
				Assert.Equal("Invalid Receipt", refused);
				Assert.False(host.Manager.CheckRegistrationUserName(false, null));
			}
		}

		[Fact]
		public void AnApplicationPastItsExpiryDateShowsTheExpiryFormAndEndsFromIt()
		{
			string shown = null;
			using (DesktopHost host = new DesktopHost(ws =>
			{
				ws.ProjConfig.ExpireInfo.EnableExpiration = true;
				ws.ProjConfig.ExpireInfo.ExpireDate = "2000-01-01";
				DesktopHost.WhenShown<XPiration>(f => { shown = f.Text; f.DialogResult = DialogResult.Cancel; });
			}))
			{
				Assert.Equal("Please Purchase!", shown);
				Assert.True(host.Frame.IsDisposed);
			}
		}
	}
}
