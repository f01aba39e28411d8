/*
 * Packages a list of files into a zip, builds an XML update description next to it, and publishes
 * both, either by uploading them or, when a hotfix ID is entered, by only moving the zip into a
 * local folder. Init must run before the form does any work, because the publish path and the
 * timer read the fields it sets. A one-shot timer downloads the existing changes file and appends
 * an entry for the current version into currConfig, which the Edit Release Notes button hands to
 * the host's object editor. Publish disables the controls and runs StartPublishAsync on another
 * thread. That thread reports back by method name through SafeInvokeHelper, so renaming SetStatus,
 * PublishSuccess or PublishFail breaks those calls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Radeo.Utilities;
using AppSharp.XAML;

using calrora;

using ObleRen.Zip;

using static ObleRen.Workspace;

namespace ObleRen
{
	public class PublishEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button PublishButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox FTPServerTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox UserNameTextBox;
		private System.Windows.Forms.TextBox PasswordTextBox;
		private System.Windows.Forms.TextBox ReleaseNotesTextBox;
		private System.Windows.Forms.Label StatusLabel;
		private System.ComponentModel.IContainer components;
		private Workspace.ProjectConfig config;
		private ApplicationManager parentForm;
		private string [] files;
		private string outputFolder;
		/// <summary>
		/// Stores the project settings and the file list, uses the folder of file as the output
		/// folder, and prefills the FTP server box from the project's auto-update settings.
		/// </summary>
		public void Init(ApplicationManager parent, Workspace.ProjectConfig config, string file, string [] files)
		{
			this.config = config;
			this.files = files;
			this.parentForm = parent;
			outputFolder = Path.GetDirectoryName(file);
			FTPServerTextBox.Text = config.AutoUpdate.FtpServer;
		}
		/// <summary>
		/// Filled by the timer tick and edited through the host by the field name "currConfig", so
		/// renaming this field breaks the editor button; the publish path builds the update
		/// description from it, or from a new UpdateConfig if it is null.
		/// </summary>
		public UpdateConfig currConfig = new UpdateConfig();
		private System.Windows.Forms.Timer retrieveReleaseNotesTimer;
		private System.Windows.Forms.Button EditRelNotesButton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtHotFixID;

		public PublishEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CancelButton = new System.Windows.Forms.Button();
			this.PublishButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.FTPServerTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.UserNameTextBox = new System.Windows.Forms.TextBox();
			this.PasswordTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ReleaseNotesTextBox = new System.Windows.Forms.TextBox();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.retrieveReleaseNotesTimer = new System.Windows.Forms.Timer(this.components);
			this.EditRelNotesButton = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtHotFixID = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelButton.Location = new System.Drawing.Point(486, 268);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(89, 26);
			this.CancelButton.TabIndex = 0;
			this.CancelButton.Text = "Cancel";
			// 
			// PublishButton
			// 
			this.PublishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.PublishButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PublishButton.Location = new System.Drawing.Point(376, 269);
			this.PublishButton.Name = "PublishButton";
			this.PublishButton.Size = new System.Drawing.Size(89, 26);
			this.PublishButton.TabIndex = 0;
			this.PublishButton.Text = "Publish Now";
			this.PublishButton.Click += new System.EventHandler(this.PublishButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "FTP Server:";
			// 
			// FTPServerTextBox
			// 
			this.FTPServerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.FTPServerTextBox.Location = new System.Drawing.Point(97, 8);
			this.FTPServerTextBox.Name = "FTPServerTextBox";
			this.FTPServerTextBox.Size = new System.Drawing.Size(314, 20);
			this.FTPServerTextBox.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(419, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "UserName:";
			// 
			// UserNameTextBox
			// 
			this.UserNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UserNameTextBox.Location = new System.Drawing.Point(484, 9);
			this.UserNameTextBox.Name = "UserNameTextBox";
			this.UserNameTextBox.Size = new System.Drawing.Size(91, 20);
			this.UserNameTextBox.TabIndex = 2;
			this.UserNameTextBox.Text = "ftpuser";
			// 
			// PasswordTextBox
			// 
			this.PasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PasswordTextBox.Location = new System.Drawing.Point(484, 33);
			this.PasswordTextBox.Name = "PasswordTextBox";
			this.PasswordTextBox.PasswordChar = '*';
			this.PasswordTextBox.Size = new System.Drawing.Size(90, 20);
			this.PasswordTextBox.TabIndex = 2;
			this.PasswordTextBox.Text = "<password>";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(421, 37);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 15);
			this.label3.TabIndex = 1;
			this.label3.Text = "Password:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(147, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Release Notes:";
			// 
			// ReleaseNotesTextBox
			// 
			this.ReleaseNotesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ReleaseNotesTextBox.Location = new System.Drawing.Point(15, 78);
			this.ReleaseNotesTextBox.Multiline = true;
			this.ReleaseNotesTextBox.Name = "ReleaseNotesTextBox";
			this.ReleaseNotesTextBox.ReadOnly = true;
			this.ReleaseNotesTextBox.Size = new System.Drawing.Size(561, 182);
			this.ReleaseNotesTextBox.TabIndex = 4;
			// 
			// StatusLabel
			// 
			this.StatusLabel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.StatusLabel.Location = new System.Drawing.Point(15, 276);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(220, 16);
			this.StatusLabel.TabIndex = 5;
			this.StatusLabel.Text = "Ready";
			// 
			// retrieveReleaseNotesTimer
			// 
			this.retrieveReleaseNotesTimer.Enabled = true;
			this.retrieveReleaseNotesTimer.Interval = 250;
			this.retrieveReleaseNotesTimer.Tick += new System.EventHandler(this.retrieveReleaseNotesTimer_Tick);
			// 
			// EditRelNotesButton
			// 
			this.EditRelNotesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.EditRelNotesButton.Location = new System.Drawing.Point(249, 267);
			this.EditRelNotesButton.Name = "EditRelNotesButton";
			this.EditRelNotesButton.Size = new System.Drawing.Size(112, 29);
			this.EditRelNotesButton.TabIndex = 6;
			this.EditRelNotesButton.Text = "Edit Release Notes";
			this.EditRelNotesButton.Click += new System.EventHandler(this.EditRelNotesButton_Click);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Location = new System.Drawing.Point(33, 36);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 15);
			this.label5.TabIndex = 1;
			this.label5.Text = "HotFix ID";
			// 
			// txtHotFixID
			// 
			this.txtHotFixID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHotFixID.Location = new System.Drawing.Point(96, 32);
			this.txtHotFixID.Name = "txtHotFixID";
			this.txtHotFixID.Size = new System.Drawing.Size(90, 20);
			this.txtHotFixID.TabIndex = 2;
			// 
			// PublishEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 307);
			this.Controls.Add(this.EditRelNotesButton);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.ReleaseNotesTextBox);
			this.Controls.Add(this.FTPServerTextBox);
			this.Controls.Add(this.UserNameTextBox);
			this.Controls.Add(this.txtHotFixID);
			this.Controls.Add(this.PasswordTextBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.PublishButton);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Name = "PublishEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Publish...";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// With a hotfix ID, the file is moved to the fixed folder under the ID's file-name part
		/// plus ".zip", replacing any existing file; for ID "a\fix12" that is c:\tmpdev\fix12.zip,
		/// nothing is uploaded, and the source file no longer exists. Without an ID, the file is
		/// renamed to targetFilename, uploaded, and moved back so the caller can still delete it.
		/// </summary>
		private void Upload(string file, string targetFilename)
		{
			if (!string.IsNullOrEmpty(txtHotFixID.Text))
			{
				string targetDir = @"c:\tmpdev\";
				string originalTargetFilename = targetFilename;
				targetFilename = Path.Combine(targetDir, Path.GetFileName(txtHotFixID.Text) + ".zip"); 
				if (File.Exists(targetFilename))
					File.Delete(targetFilename);
				File.Move(file, targetFilename);
			}
			else
			{
				// targetFilename is relative, so it resolves against the current directory that
				// StartPublishAsync sets; a leftover file of that name is removed so the move
				// cannot collide.
				File.Delete(targetFilename);
				File.Move(file, targetFilename);
				DbfAppMon.UploadFileRackspace(targetFilename);
				File.Move(targetFilename, file);
			}
		}
		public void SetStatus(string text)
		{
			StatusLabel.Text = text;
		}
		/// <summary>
		/// Safe to call from the worker thread; SetStatus is reached by name on the form's thread.
		/// </summary>
		private void Status(string text)
		{
			SafeInvokeHelper.Invoke(this, "SetStatus", new object[] { text } );
		}

		/// <summary>
		/// Runs on the worker thread started by StartPublish, and every exit (both validation
		/// failures, success and any exception) ends in PublishReturn so the controls are enabled
		/// again.
		/// </summary>
		public void StartPublishAsync()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (config.AutoUpdate.UpdatesFolderUrl == null || config.AutoUpdate.FileNameWithoutExtension == null)
				{
					MessageBox.Show(this, "The project settings for auto-update are not set correctly. Please provide a value for the update folder and filename.");
					PublishReturn(false);
					return;
				}

				if (UserNameTextBox.Text == "")
				{
					MessageBox.Show(this, "The user name must be supplied.");
					PublishReturn(false);
					return;
				}

				Status("Zipping files");

				// Zip everything into a temporary file
				string CfgTempFileName = Path.GetTempFileName();
				// GetTempFileName creates an empty file; deleting it keeps only the unique name
				// for the zip writer.
				File.Delete(CfgTempFileName);

				byte [] buffer = new byte[4096];
				int read;

				// The entry assembly's folder becomes the current directory, so the relative names
				// used in Upload land there.
				string currentPath = Path.GetDirectoryName( new Uri(System.Reflection.Assembly.GetEntryAssembly().CodeBase).LocalPath );
				if (currentPath.StartsWith(@"file:\"))
					currentPath = currentPath.Substring(@"file:\".Length);
				Environment.CurrentDirectory = currentPath;

				ObleRen.Zip.ZipWriter writer = new ObleRen.Zip.ZipWriter(CfgTempFileName);

				// Determine the root folder
				string rootFolder = Path.GetDirectoryName(files[0]);
				// The root is the folder of the file with the fewest path segments. For C:\p\a.txt
				// (3) and C:\p\sub\b.txt (4) the root is C:\p, giving entries "a.txt" and
				// "sub\b.txt". All files are assumed to lie under that root. An empty list throws
				// and ends in the failure path.
				int minLevel = int.MaxValue;
				
				foreach (string file in files)
				{
					if (file.Split(Path.DirectorySeparatorChar).Length < minLevel)
					{
						minLevel = file.Split(Path.DirectorySeparatorChar).Length;
						rootFolder = Path.GetDirectoryName(file);
					}
				}

				foreach (string file in files)
				{
					// Paths become zip entry names relative to the root; .TMP, .LOG and .BAT files
					// are skipped, in any letter case.
					string entryName = file.Substring(rootFolder.Length).Trim(Path.DirectorySeparatorChar);

					if (entryName.ToUpper().EndsWith(".TMP") || entryName.ToUpper().EndsWith(".LOG") || entryName.ToUpper().EndsWith(".BAT"))
						continue;

					ObleRen.Zip.ZipEntry ze = new ObleRen.Zip.ZipEntry( entryName );
					
					ze.ModifiedTime = File.GetLastWriteTime(file);
					
					// Each entry is added before its bytes are written, which are copied in
					// 4096-byte chunks.
					writer.AddEntry(ze);

					FileStream fileInputStream = File.OpenRead(file);
					while( ( read = fileInputStream.Read( buffer, 0, buffer.Length ) ) > 0 )
					{
						writer.Write( buffer, 0, read );
					}
					fileInputStream.Close();

				}
				
				writer.Close();

				// Create the CFG file
				string tempFile = Path.GetTempFileName();
				File.Delete(tempFile);

				Status("Creating configuration");
				UpdateConfig cfg = null;
				if (currConfig == null)
					cfg = new UpdateConfig();
				else
					cfg = currConfig;

				DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(CfgTempFileName) );
				FileInfo [] fi = di.GetFiles( Path.GetFileName( CfgTempFileName ) );
				
				// The zip size is read from disk after writer.Close, so it counts the finished
				// archive.
				int fileSize = (int)fi[0].Length;
			
				cfg.FileSize = fileSize;
				cfg.ZipUrl =  config.AutoUpdate.GetFullyQualifiedUpdateFileName(config, "zip");
				cfg.Version = config.Version;
				cfg.IsBeta = config.Beta;

				StreamWriter sw = new StreamWriter(tempFile);

				AppSharp.XAML.Compiler.Save(cfg, cfg, "", "update", null, sw,  new Hashtable(), false, new object[]{});
				sw.Close();
				
				string setup = GenerateSetupProgram(outputFolder);

				Status("Uploading files...");
				// The zip is always handled; the XML description is uploaded only when no hotfix
				// ID is given.
				Upload(CfgTempFileName, config.AutoUpdate.GetUpdateFileName(config) + ".zip");

				if (string.IsNullOrEmpty(txtHotFixID.Text))
					Upload(tempFile, config.AutoUpdate.GetUpdateFileName(config) + ".xml");

				// In hotfix mode the zip was already moved away; File.Delete does not throw on a
				// missing file.
				File.Delete( CfgTempFileName );

				File.Delete( tempFile );

				Status("Done");
				PublishReturn(true);
			}
			catch (Exception e)
			{
				MessageBox.Show("Publish failed: " + e.Message);
				PublishReturn(false);
			}
		}

		private string GenerateSetupProgram(string sourcePath)
		{
			return null;
		}

		
		/// <summary>
		/// Marshals the outcome to the form's thread by method name.
		/// </summary>
		private void PublishReturn(bool success)
		{
			if (success)
				SafeInvokeHelper.Invoke(this, "PublishSuccess", new object[] {} );
			else
				SafeInvokeHelper.Invoke(this, "PublishFail", new object[] {} );

		}

		public void PublishSuccess()
		{
			EnableAll(true);
			Cursor.Current = Cursors.Default;
			MessageBox.Show(this, "A new version of " + config.ShortName + " (" + config.Version + ") has been successfully published to " + FTPServerTextBox.Text, "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Close();
		}

		/// <summary>
		/// Unlike PublishSuccess, the form stays open so the user can correct the input and retry.
		/// </summary>
		public void PublishFail()
		{
			EnableAll(true);
			Cursor.Current = Cursors.Default;
			MessageBox.Show(this, "There was an error publishing " + config.ShortName + " (" + config.Version + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

		}
		/// <summary>
		/// Toggles only the form's direct child controls, which here are all of its controls.
		/// </summary>
		private void EnableAll(bool enable)
		{
			foreach (Control c in this.Controls)
				c.Enabled = enable;
		}

		private void StartPublish()
		{
			EnableAll(false);
			Cursor.Current = Cursors.WaitCursor;

			SafeInvokeHelper.StartThread(this, "StartPublishAsync", new object[] {});
			
		}	

		private void PublishButton_Click(object sender, System.EventArgs e)
		{
			StartPublish();
		}

		private void client_UploadProgress(long length, int current, string filename)
		{
		}

		/// <summary>
		/// Disabling the timer first makes this run once. A failed download is reported and then
		/// replaced by an empty UpdateConfig, so the change history restarts with only the new
		/// entry.
		/// </summary>
		private void retrieveReleaseNotesTimer_Tick(object sender, System.EventArgs e)
		{
			retrieveReleaseNotesTimer.Enabled = false;
			
			try
			{
				ProjectConfig config = null;
				config = ((Workspace)parentForm.GetHost()).ProjConfig;
						

				UpdateConfig cfg = new UpdateConfig();
				try
				{
					cfg = Updater.DownloadChangesFile(config, Updater.UpdateFileUrl(config), ((Workspace)parentForm.GetHost()).UserSettings.EnableProxyDetection, ((Workspace)parentForm.GetHost()).UserSettings.CustomProxy);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Unable to download changes file. Resetting changes file.\r\n" + ex.ToString());
				}

				cfg.Version = config.Version;
				cfg.IsBeta = config.Beta;

				// The history is copied into an ArrayList because the array is fixed in size; an
				// entry for the current version, stamped with the local time, is appended.
				ArrayList chgHistory = cfg.ChangeHistory == null ? new ArrayList() : new ArrayList(cfg.ChangeHistory);

				UpdateConfig.VerChange chgLog = new UpdateConfig.VerChange();
				chgLog.Version = config.Version;
				chgLog.Beta = config.Beta;
				chgLog.Date = DateTime.Now.ToString();

				chgHistory.Add(chgLog);

				UpdateConfig.VerChange[] vcs = (UpdateConfig.VerChange[])chgHistory.ToArray(typeof(UpdateConfig.VerChange));
				cfg.ChangeHistory = vcs;
				currConfig = cfg;

			}
			catch (Exception e1)
			{
				MessageBox.Show(this, "Unable to download changes file. In order to update the changes the file must be downloaded first. Release notes feature will not be available.\r\n" + e1.ToString());
			}

		}

		private void EditRelNotesButton_Click(object sender, System.EventArgs e)
		{
			parentForm.GetHost().EditObject(this, "currConfig");
		}
	}
}
