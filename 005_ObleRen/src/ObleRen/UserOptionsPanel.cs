/*
 * Builds a scrolling list of option rows from the workspace's project user options, each row a
 * title label on the left and that item's editing control on the right. Each control starts from
 * the saved user setting if present, else the item's default, else a default for the control's
 * data type. Save walks the same items, turns each control's value into a string and writes it
 * back into the workspace user settings. Init must run before Save, because it stores the host
 * that both read.
 */
using System;
using System.Windows.Forms;


using calrora;
using ZenriNex;
using Radeo.Utilities;


namespace ObleRen
{
	/// <summary>
	/// User interface for user-specifiable options
	/// </summary>
	public class UserOptionsPanel : System.Windows.Forms.UserControl, IEditControlHost
	{
		private System.Windows.Forms.Panel mainPanel;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by Init; SetUpDialog and Save cast it to Workspace, so Init must run first.
		/// </summary>
		IQueryEngineHost host;

		public UserOptionsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets up the dialog according to the user options specified in the workspace
		/// </summary>
		/// <param name="items"></param>
		void SetUpDialog(Workspace.ProjectConfig.UserOptionItem []items)
		{
			// Clearing first lets the dialog be rebuilt without stacking duplicate rows.
			mainPanel.Controls.Clear();
			// Y position of the next row; each row moves it down by its control's height plus
			// spacing, e.g. a 20-pixel control moves the next row 22 pixels down.
			int curTop = 0;
			int spacing = 2;

			foreach (Workspace.ProjectConfig.UserOptionItem item in items)
			{
				// The label starts at full panel width and is narrowed at the end of the loop to
				// leave room for the control.
				Label measureLabel = new Label();
				measureLabel.Width = mainPanel.Width;
				measureLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				measureLabel.Text = item.Title;
				measureLabel.Top = curTop;
				mainPanel.Controls.Add(measureLabel);
				measureLabel.Show();

				measureLabel.AutoSize = false;

				measureLabel.Text = item.Title;

				// DisplayControl must be a Control and also implement IControlWithValue, or these
				// casts throw.
				Control ctl = (Control) item.DisplayControl;

				// Initialise the editing control
				item.DisplayControl.Init(item.ID, null, host.GetPictureLibrary(), this);
				
				// Put it in the layout
				mainPanel.Controls.Add(ctl);

				// Get the width measured off text by the label
				ctl.Width = Radeo.Utilities.Utility.GetTextWidth("X",this) * (item.Width == 0 ? 6 : item.Width);

				// Get the default from the user options and use that to set the value
				object val = null;
				// A saved value that converts to null also falls through to the defaults below.
				Workspace.UserOptionsConfig.UserOption uo = (Workspace.UserOptionsConfig.UserOption) ((Workspace)host).UserSettings.UserOptions[item.ID];
				if (uo != null)
				{
					val = ZenriNex.Utility.ChangeType(uo.Value, item.DisplayControl.DataType);
				}
				if (val == null)
				{
					if (item.DefaultValue == null)
						val = AppSharp.XAML.Compiler.GetDefaultForType(item.DisplayControl.DataType);
					else val = ZenriNex.Utility.ChangeType(item.DefaultValue, item.DisplayControl.DataType);
				}
				((IControlWithValue)item.DisplayControl).Value = val;

				// Assign left and top position
				ctl.Top = curTop;
				// Right-aligns the control and anchors it right so it stays at the edge on resize,
				// e.g. panel width 304 and control width 60 give Left 244.
				ctl.Left = mainPanel.Width - ctl.Width;
				ctl.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				// Matching heights with middle-left alignment centres the title against its
				// control.
				measureLabel.Height = ctl.Height;
				measureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

				curTop += ctl.Height + spacing;

				ctl.Show();

				// Now expand out the width so it uses up all available space.
				measureLabel.Width = measureLabel.Width - ctl.Width - spacing;
			}
		}

		/// <summary>
		/// Returns false, leaving the panel empty, when the project defines no user options.
		/// </summary>
		public bool Init(Workspace host)
		{
			this.host = host;
			Workspace.ProjectConfig.UserOptionItem [] items = host.ProjConfig.UserOptions;
			if (items != null)
			{
				SetUpDialog(items);
			}
			else return false;
			return true;
		}

		public IDataSourceNode GetEditingNode()
		{
			return null;
		}

		/// <summary>
		/// A null control value is stored as an empty string. On a per-item error the user chooses
		/// OK to go on or Cancel to return false, which leaves later items unsaved. Returns true
		/// when there are no items.
		/// </summary>
		public bool Save()
		{
			Workspace ws = (Workspace) host;

			Workspace.ProjectConfig.UserOptionItem [] items = ((Workspace)host).ProjConfig.UserOptions;

			if (items != null)
			{
				foreach (Workspace.ProjectConfig.UserOptionItem item in items)
				{
					try
					{
						object val = ((IControlWithValue)item.DisplayControl).Value;
						if (val == null)
							val = "";
						Workspace.UserOptionsConfig.UserOption uo = (Workspace.UserOptionsConfig.UserOption) ws.UserSettings.UserOptions[item.ID];
						if (uo == null)
						{
							// Missing entries are created, then read back by ID so the value and
							// ID are set on the stored object.
							ws.UserSettings.UserOptions[item.ID] = new Workspace.UserOptionsConfig.UserOption();
							uo = (Workspace.UserOptionsConfig.UserOption) ws.UserSettings.UserOptions[item.ID];
						}
						uo.Value = val.ToString();
						uo.ID = item.ID;
					}
					catch (Exception ex)
					{
						if (MessageBox.Show(this, "Error saving option '" + item.Title + "': " + ex.Message + ". Continue saving?", "Error Saving", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Location = new System.Drawing.Point(4, 2);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(304, 276);
			this.mainPanel.TabIndex = 0;
			// 
			// UserOptionsPanel
			// 
			this.Controls.Add(this.mainPanel);
			this.Name = "UserOptionsPanel";
			this.Size = new System.Drawing.Size(312, 279);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The remaining IEditControlHost members are no-ops or constants; both fonts are the
		/// panel's own font.
		/// </summary>
		public void DirtyChanged(string id, bool dirty)
		{
		}

		public IQueryEngineHost QueryHost { get { return host; } }

		public string GetFieldCaption(string fieldID)
		{
			return "";
		}

		public System.Drawing.Font BoldFont { get { return this.Font; } }
		public System.Drawing.Font RegularFont { get { return this.Font; } }

		public void CommitChanges()
		{
		}
	}
}
