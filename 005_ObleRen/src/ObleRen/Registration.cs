using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using static ObleRen.Workspace;
using ZenriNex;

using Radeo.Utilities;

using calrora;

using ControlLib;

namespace ObleRen
{
	public class Registration
	{
		/// <summary>
		/// Holds the machine ID; it is not placed on any wizard page, but link_Click reads its Text
		/// to build the order URL.
		/// </summary>
		private TextBoxCtl serial = new TextBoxCtl();

		public void Init(IQueryEngineHost host, ApplicationManager appMgr, ProjectConfig config)
		{	
			this.appMgr = appMgr;
			this.code = appMgr.GetMachineID();
			this.config = config;
			this.host = host;
		}

		ProjectConfig config;
		ApplicationManager appMgr;
		string code;
		IQueryEngineHost host;

		public bool ShowWizard()
		{
			WizardCtl wizard = new WizardCtl();
			wizard.Init("Registration Wizard", appMgr.GetHost().GetPictureLibrary(), "Standard:New");

			
			wizard.AddPage("Welcome", "Registration Wizard", "Thank you for choosing to register " + config.ShortName + 
				"!\r\n\r\nThis registration wizard will guide you through the process of purchasing a license for " + config.ShortName + ". Click Next to continue.");

		
			// Link Control
			LinkLabel link1 = new LinkLabel();
			link1.Text = config.ShortName + " Order Form...";
			link1.Size = new System.Drawing.Size(444, 17);
			link1.AutoSize = true;
			link1.FlatStyle = FlatStyle.System;
			link1.LinkBehavior = LinkBehavior.AlwaysUnderline;
			link1.Visible = true;
			wizard.Controls.Add(link1);
			link1.Click += new EventHandler(link_Click);

			wizard.AddPage("OrderLink", "1)  Launch Order Form", "The first step is to view the product order form. By clicking the link below a browser window will launch and take you to the order form page.\r\n" +
				"\r\nThe order form should be automatically filled-out with the product serial number.", link1, new WizardCtl.ValueWrapper(link1, "Text"));

			serial.ReadOnly = true;
			serial.Text = code;

			wizard.AddPage("WaitForReceipt", "2)  Wait for Confirmation E-Mails...", "Once your order is submitted you will receive two emails: an order receipt and product information e-mail." +
				"\r\n\r\nThis product information e-mail will include the registration key that is used to unlock the trial version of this application."
+
				"\r\n\r\nOnce you have received those emails click Next to continue.");
			

			TextBoxCtl userName = new TextBoxCtl();
			wizard.AddPage("UserID", "3)  User Information...", "Please enter the name of the person to whom this product will be registered. This should match the UserID field in the product information email.", 
				userName, userName, true, "");
			
			TextBoxCtl regKey = new TextBoxCtl();
			wizard.AddPage("RegCode", "4)  Registration Key...", "Please enter the registration key that was sent to you in the Product Information email.\r\n\r\nIt may be easier (and more accurate) to use the clipboard to copy and paste the key into the box below.", 
				regKey, regKey, true, "");

			wizard.AddPage("Finished", "Code Validation", "Thank you for completing the registration process. The registration code will now be validated. Click Finish to continue.");
			
			// Cancel ends the wizard with no key check; any other result goes on to validation.
			if (wizard.Start(appMgr.GetHost().GetMainWindow()) == DialogResult.Cancel)
				return false;
			
			string key = regKey.Text;
			string name = userName.Text;
			// The key is checked against the host's app name and version; the two calls with true
			// run only after that check passes.
			bool success = appMgr.CheckRegistrationKey(key, appMgr.GetHost().VersionInfo.AppName, appMgr.GetHost().VersionInfo.AppVersion);

			if (success)
			{
				appMgr.CheckRegistrationKey(key, true);
				appMgr.CheckRegistrationUserName(true, name);
				MessageBox.Show(appMgr.GetHost().GetMainWindow(), "Registration was successful. The application has been unlocked, and is now registered to '" + name + "'. Thank you for your order!", "Registered", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}
			else
			{
				MessageBox.Show(appMgr.GetHost().GetMainWindow(), "The registration key '" + key + "' is not valid. Please verify the code to make sure it is correct and try registering again. If you continue to have problems registering, please contact support by visiting " + config.SupportPage, 
					"Invalid Receipt", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return false;
		}

		private void Registration_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// StartIE is started by name on a new thread, so renaming it breaks this call; parent is
		/// not used.
		/// </summary>
		private void ShowUrl(object parent, string url)
		{
			SafeInvokeHelper.StartThread(this, "StartIE", new object [] { url }); 
		}

		public void StartIE(string url)
		{
			string defaultBrowserPath = DbfAppMon.GetDefaultBrowserPath();

			try
			{
				// A missing browser path is turned into an exception, logged under "Ordering" and
				// rethrown.
				if (defaultBrowserPath == null) throw new ApplicationException("No browser path found");

				System.Diagnostics.Process.Start(defaultBrowserPath, url);
			}
			catch(Exception exc)
			{
				host.DebugTrace("Ordering", exc.ToString());
				throw;
			}
		}

		private void link_Click(object sender, EventArgs e)
		{
			string link;

			// The serial is appended with "&", so PurchaseUrl is expected to carry a query string
			// already: "order?item=5" becomes "order?item=5&ITEMINFO_INPUT=ABC".
			link = config.RegInfo.PurchaseUrl;
			
			link += "&ITEMINFO_INPUT=" + serial.Text;

			try
			{
				ShowUrl(this, link);
			}
			catch
			{
				// The full link, serial included, goes to the clipboard, while the message shows
				// only the bare PurchaseUrl.
				Clipboard.SetDataObject(link, true);
				MessageBox.Show(appMgr.GetHost().GetMainWindow(), "The application was unable to launch the web browser.\r\n" +
					"Please visit the following web site to enter your order information:\r\n" + config.RegInfo.PurchaseUrl + 
					"\r\n\r\nThe URL has been placed on the clipboard. You can now paste the URL into your browser to continue.", 
					"Browse", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
