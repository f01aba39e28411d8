/*
 * A dialog shown when the application's trial has expired. Init fills in the title, message,
 * button text and icon, and shows the trial-extension link when expiration is enabled in the
 * project configuration. Init also suspends the workspace's operations and stores the host used by
 * the paint and link handlers, so it has to be called before the form is shown. The buy button
 * closes the form with OK and the exit button with Cancel. The extension link copies the machine
 * ID to the clipboard, walks the user through a wizard that collects an extension code, and
 * validates that code through the workspace.
 */
#define DATASHOP
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;

using ZenriNex;
using calrora;
using Radeo.Utilities;

using System.Drawing.Imaging;

//
// This is the exiration date for the software
//
namespace ObleRen
{
	/// <summary>
	/// Exiration date for the software
	/// </summary>
	public class XPiration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Button regButton;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.LinkLabel productLink;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.PictureBox iconPic;
		private System.Windows.Forms.LinkLabel linkRequestExt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by Init and cast to Workspace in several handlers, so it must actually be a
		/// Workspace.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Icon key that ImageLookup splits into a group and an item whenever the picture box
		/// paints.
		/// </summary>
		private string icon;

		public XPiration()
		{
			InitializeComponent();
		}

		public void Init( IQueryEngineHost host, String title, String message, String icon, String url, String button )
		{
			this.host = host;
			this.titleLabel.Text = title;
			this.messageLabel.Text = message;
			this.regButton.Text = button;
			this.icon = icon;
			this.productLink.Tag = (object)url;

			if ( ( (Workspace)host ).ProjConfig.ExpireInfo.EnableExpiration == true )
			{
				linkRequestExt.Visible = true;
			}
			( (Workspace)host ).SuspendOperations( "Application Expired" );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.exitButton = new System.Windows.Forms.Button();
			this.regButton = new System.Windows.Forms.Button();
			this.titleLabel = new System.Windows.Forms.Label();
			this.messageLabel = new System.Windows.Forms.Label();
			this.productLink = new System.Windows.Forms.LinkLabel();
			this.iconPic = new System.Windows.Forms.PictureBox();
			this.linkRequestExt = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.iconPic)).BeginInit();
			this.SuspendLayout();
			// 
			// exitButton
			// 
			this.exitButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.exitButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.exitButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exitButton.ForeColor = System.Drawing.Color.MidnightBlue;
			this.exitButton.Location = new System.Drawing.Point(11, 176);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(80, 28);
			this.exitButton.TabIndex = 0;
			this.exitButton.Text = "Exit";
			this.exitButton.UseVisualStyleBackColor = false;
			// 
			// regButton
			// 
			this.regButton.BackColor = System.Drawing.Color.Brown;
			this.regButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.regButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.regButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.regButton.Location = new System.Drawing.Point(104, 176);
			this.regButton.Name = "regButton";
			this.regButton.Size = new System.Drawing.Size(306, 28);
			this.regButton.TabIndex = 0;
			this.regButton.Text = "Buy Now!";
			this.regButton.UseVisualStyleBackColor = false;
			this.regButton.Click += new System.EventHandler(this.regButton_Click_1);
			// 
			// titleLabel
			// 
			this.titleLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleLabel.ForeColor = System.Drawing.Color.Crimson;
			this.titleLabel.Location = new System.Drawing.Point(63, 8);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(339, 18);
			this.titleLabel.TabIndex = 1;
			this.titleLabel.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
			// 
			// messageLabel
			// 
			this.messageLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.messageLabel.ForeColor = System.Drawing.Color.Black;
			this.messageLabel.Location = new System.Drawing.Point(62, 44);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(339, 72);
			this.messageLabel.TabIndex = 1;
			this.messageLabel.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
			// 
			// productLink
			// 
			this.productLink.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.productLink.Location = new System.Drawing.Point(64, 130);
			this.productLink.Name = "productLink";
			this.productLink.Size = new System.Drawing.Size(280, 15);
			this.productLink.TabIndex = 2;
			this.productLink.TabStop = true;
			this.productLink.Text = "Product Home Page";
			this.productLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.productLink_LinkClicked);
			// 
			// iconPic
			// 
			this.iconPic.Location = new System.Drawing.Point(14, 13);
			this.iconPic.Name = "iconPic";
			this.iconPic.Size = new System.Drawing.Size(33, 35);
			this.iconPic.TabIndex = 3;
			this.iconPic.TabStop = false;
			this.iconPic.Paint += new System.Windows.Forms.PaintEventHandler(this.iconPic_Paint);
			// 
			// linkRequestExt
			// 
			this.linkRequestExt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkRequestExt.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.linkRequestExt.Location = new System.Drawing.Point(225, 157);
			this.linkRequestExt.Name = "linkRequestExt";
			this.linkRequestExt.Size = new System.Drawing.Size(184, 15);
			this.linkRequestExt.TabIndex = 2;
			this.linkRequestExt.TabStop = true;
			this.linkRequestExt.Text = "Request Trial Extension...";
			this.linkRequestExt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkRequestExt.Visible = false;
			this.linkRequestExt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRequestExt_LinkClicked);
			// 
			// XPiration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(217)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(416, 211);
			this.ControlBox = false;
			this.Controls.Add(this.iconPic);
			this.Controls.Add(this.productLink);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.regButton);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.linkRequestExt);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Yellow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "XPiration";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please Purchase!";
			((System.ComponentModel.ISupportInitialize)(this.iconPic)).EndInit();
			this.ResumeLayout(false);
		}

		#region Misc Handlers
		void iconPic_Paint(object sender, PaintEventArgs e)
		{
			// Draws the icon at the top-left of the picture box at 32 pixels.
			host.GetPictureLibrary().DrawWithAlphaTransparency( e.Graphics, 0, 0, ImageLookup.GetGroup( icon ), 
				ImageLookup.GetItem( icon ), 32, null );
		}

		private void ShowUrl( object parent, String url )
		{
			// StartIE is named here by string, so renaming it would not be caught by the compiler.
			SafeInvokeHelper.StartThread(this, "StartIE", new object[] { url});
		}

		/// <summary>
		/// Launches the default browser with the URL. If no browser path is found or the launch
		/// throws, it logs the error, puts the URL on the clipboard and tells the user to paste it
		/// into a browser.
		/// </summary>
		public void StartIE(string url)
		{
			string p = DbfAppMon.GetDefaultBrowserPath();

			try
			{
				if (p == null)
					throw new ApplicationException("No browser path found");

				Process.Start(p, url);
			}
			catch (Exception ex)
			{
				host.DebugTrace("Expiration", ex.ToString());
				Clipboard.SetDataObject(url, true);
				MessageBox.Show(host.GetMainWindow(), "The application was unable to launch the web browser.\r\nPlease visit the following web site:\r\n" +
							url + "\r\n\r\nThe URL has been placed on the clipboard. You can now paste the URL into your browser to continue.", "Browse", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void LaunchWeb( String url )
		{
			ShowUrl( this, url );
		}

		private void productLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LaunchWeb( ( (Workspace)host ).ProjConfig.SupportPage );
		}

		private void linkRequestExt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The machine ID goes on the clipboard so the user can paste it into the feedback
			// page.
			string serialNo = ( (ApplicationManager)( (Workspace)host ).Parent ).GetMachineID();
			Clipboard.SetDataObject( serialNo, true );

			WizardCtl wc = new WizardCtl();
			wc.Init( "Trial Extension Request", host.GetPictureLibrary(), "Standard:New", 600, 400 );
			wc.AddPage( "Page1", "Introduction", "Under certain circumstances an extension to the trial will be granted. You will need to provide us with your reason for the request, and the product serial number. We will then respond with an extension code which can be entered in through this wizard to extend your trial. Click Next to begin. ", null, null, true, null );

			LinkLabel ll = new LinkLabel();

			// One way to send a message
			ll.Text = "Contact Page";
			ll.LinkClicked += new LinkLabelLinkClickedEventHandler( link_LinkClicked );

			TextBox tb = new TextBox();
			
			wc.AddPage( "Page2", "Contact Page", "Please click the link below to launch the feedback page. In that page enter your reason and the product serial number ('" + serialNo + "'). The serial number has been copied to the clipboard for your convenience.", ll, null, true, null );
			wc.AddPage( "Page3", "Extension Code", "Once received, enter the extension code below and click Finish.", tb, null, true, null );

			// The code typed on the third page is checked only when the wizard finishes with OK.
			if ( wc.Start( this ) == DialogResult.OK )
			{
				// When the code is accepted, the form tells the user to restart and then closes
				// with Cancel.
				bool valid = ( (Workspace)host ).ValidateAndResetRgs( tb.Text, false );
				if ( valid )
				{
					MessageBox.Show( this, "Please restart the application. The application will now exit.", "Exiting", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning );
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					Close();
				}
				else
				{
					MessageBox.Show( this, "Invalid code.", "Invalid", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning );
				}
			}
		}

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LaunchWeb( ( (Workspace)host ).ProjConfig.SupportPage );
		}

		private void regButton_Click(object sender, EventArgs e)
		{

		}

		private void regButton_Click_1(object sender, EventArgs e)
		{
			// Closing with OK is what distinguishes this button from exitButton, which closes with
			// Cancel through its DialogResult.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		#endregion
	}
}
