/*
 * Shows a read-only text box whose ellipsis button opens a modal dialog hosting a DataNavigator
 * tree over DataSource, starting at RootPath. Init must run first, because the dialog needs the
 * query host that Init stores. A double-click in the tree closes the dialog, keeps the navigator's
 * query path in actualPath and shows its display path in the text box, then reports the field
 * dirty to the edit host. Value packs both as "path|label" and unpacks the same form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZenriNex;
using static ZenriNex.Schema;
using calrora;
using AppSharp.XAML;

namespace ControlLib
{
	/// <summary>
	/// Summary description for DataLocationSelector.
	/// </summary>
	[Serializable]
	public class DataLocationSelector : System.Windows.Forms.UserControl, IEditControl, IControlWithValue
	{
		private TextBoxEllipsesCtl textBoxCtl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IQueryEngineHost	host;
		private IEditControlHost	chost;
		private string				fieldID;
		public string				DataSource;
		public string				RootPath;
		private bool				dirty=false;
		/// <summary>
		/// Query path of the chosen record, kept apart from the label shown in the text box; it is
		/// the part before '|' in Value.
		/// </summary>
		private string				actualPath;

		private System.Windows.Forms.Form	form1;
 
		public DataLocationSelector()
		{
			InitializeComponent();

			this.textBoxCtl.EllipsesClicked +=new EventHandler(textBoxCtl_EllipsesClicked);
			// Read-only so the value can only change through the navigator dialog.
			this.textBoxCtl.ReadOnly=true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxCtl = new TextBoxEllipsesCtl();
			this.SuspendLayout();
			// 
			// textBoxCtl
			// 
			this.textBoxCtl.Anchor = ((AnchorStyles)AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxCtl.Location = new System.Drawing.Point(2, 2);
			this.textBoxCtl.Name = "textBoxCtl";
			this.textBoxCtl.Size = new System.Drawing.Size(319, 21);
			this.textBoxCtl.TabIndex = 0;
			// 
			// DataLocationSelector
			// 
			this.Controls.Add(this.textBoxCtl);
			this.Name = "DataLocationSelector";
			this.Size = new System.Drawing.Size(323, 29);
			this.ResumeLayout(false);

		}
		#endregion

		#region IEditControl Members

		[PropertyNonSerialized]
		public bool Dirty
		{
			get
			{
				return this.dirty;
			}
			set
			{
				this.dirty=value;
			}
		}

		[PropertyNonSerialized]
		public System.Type DataType
		{
			get
			{
				return typeof(string);
			}
		}

		public void Init(string fieldID, ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			// Both hosts are kept: the query host feeds the navigator, and the edit host receives
			// dirty notifications.
			this.host = host.QueryHost;
			this.chost = host;
			this.fieldID = fieldID;
		}

		[PropertyNonSerialized]
		public string Path{set{}}


		[PropertyNonSerialized]
		public System.Data.DataRow ParentContextRow{set{}}

		[PropertyNonSerialized]
		public bool Enabled
		{
			get
			{
				return this.textBoxCtl.Enabled;
			}
			set
			{
				this.textBoxCtl.Enabled=value;
			}
		}

		[PropertyNonSerialized]
		public bool DisplayCaption
		{
			get
			{
				return true;
			}
		}

		public object Value
		{
			get
			{
				// For example, actualPath "p" with text "/A/B/" gives "p|/A/B/".
				return this.actualPath+"|"+this.textBoxCtl.Text;
			}
			set
			{
				string	s=(string)value;
				// A null value becomes "|", which splits into two empty strings and so clears both
				// path and label.
				if (s==null)
					s="|";
				String label=s.Split('|')[1];
				String path=s.Split('|')[0];

				this.textBoxCtl.Text = label;
				this.actualPath	= path;
			}
		}

		#endregion

		private void textBoxCtl_EllipsesClicked(object sender, EventArgs e)
		{
			DataNavigator d = new DataNavigator();
			d.Init(this.host, this.DataSource,this.RootPath,"Root");
			form1 = new Form();
			form1.Text = "Select Path";
			form1.Icon = ((Form)host.GetMainWindow()).Icon;
			form1.Width = 400;
			form1.Height = 400;
			form1.Controls.Add(d);
			form1.StartPosition = FormStartPosition.CenterScreen;
			d.Visible = true;
			d.Dock=DockStyle.Fill;
			d.ItemDoubleClick +=new EventHandler(nav_DoubleClick);
			// The current label is a display path, so the navigator can reopen at the matching
			// node.
			d.SetInitialValue(textBoxCtl.Text);
			form1.ShowDialog(this);
		}

		private void nav_DoubleClick(object sender, EventArgs e)
		{
			DataNavigator n = (DataNavigator)sender;
			form1.Close();

			// Save the actual path for the label component, 
			// And then save the display path for the user
			actualPath = n.Selection;
			textBoxCtl.Text = n.DisplayPath;

			if (this.chost != null)
				this.chost.DirtyChanged(this.fieldID,true);
		}
	}
}
