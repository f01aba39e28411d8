/*
 * Edits a text field as a combo whose list is fetched from DataSource each time it opens. The
 * value is simply the combo's text, whether typed or picked. Text and selection changes report the
 * field as dirty to the edit host, except while ignoreSets is on during programmatic sets and list
 * refills. Init must run before the user edits, since the change handlers report to the host it
 * stores.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using ZenriNex;
using static ZenriNex.Schema;
using System.Data;
using AppSharp.XAML;


namespace ControlLib
{
/// <summary>
/// Summary description for LookupDropdown.
/// </summary>


	[Serializable]
	public partial class LookupDropdown : System.Windows.Forms.UserControl, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		/// <summary>
		/// When true, repeated display texts are listed once.
		/// </summary>
		public bool ShowUnique		= false;
		/// <summary>
		/// Set through ParentContextRow; together with Path it gives the query a context when the
		/// list opens.
		/// </summary>
		private System.Data.DataRow parentRow		= null;
		string path;

		public ZenriNex.QueryClient DataSource 
									= new QueryClient();
		
		ZenriNex.IQueryEngineHost queryHost;
		/// <summary>
		/// Changed only through Dirty; the change handlers report to the host and leave this as it
		/// is.
		/// </summary>
		bool isDirty				= false;
		private System.Windows.Forms.ComboBox mainCombo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LookupDropdown()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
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
		private void InitializeComponent() {
			this.mainCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mainCombo
			// 
			this.mainCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainCombo.Location = new System.Drawing.Point(0, 0);
			this.mainCombo.Name = "mainCombo";
			this.mainCombo.Size = new System.Drawing.Size(161, 21);
			this.mainCombo.TabIndex = 0;
			this.mainCombo.DropDown += new System.EventHandler(this.mainCombo_DropDown);
			this.mainCombo.TextChanged += new System.EventHandler(this.mainCombo_TextChanged);
			this.mainCombo.SelectedValueChanged += new System.EventHandler(this.mainCombo_SelectedValueChanged);
			this.mainCombo.SelectedIndexChanged += new System.EventHandler(this.mainCombo_SelectedIndexChanged);
			// 
			// LookupDropdown
			// 
			this.Controls.Add(this.mainCombo);
			this.Name = "LookupDropdown";
			this.Size = new System.Drawing.Size(161, 22);
			this.ResumeLayout(false);

		}
		#endregion

		#region IControlWithValue Members
		public bool Dirty { 
			get { return isDirty;} 
			set { isDirty = value;}
		}

		public System.Type DataType { get { return typeof(string);} }

		IEditControlHost editHost;
		string fieldID;



		public void Init(string fieldID, ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			
			queryHost = host.QueryHost;
			editHost = host;
			this.fieldID = fieldID;

		}

		#endregion

		/// <summary>
		/// True while code sets Text or refills the list, so those changes are not reported as user
		/// edits.
		/// </summary>
		bool ignoreSets;
		private void mainCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void mainCombo_SelectedValueChanged(object sender, EventArgs e)
		{
			if(!this.ignoreSets)
			{
				editHost.DirtyChanged(fieldID,true);
			}
			
		}

		private void mainCombo_TextChanged(object sender, EventArgs e)
		{
			if(!this.ignoreSets)
			{
				editHost.DirtyChanged(fieldID,true);
			}
		}

		/// <summary>
		/// Fills the list from DataSource each time it opens, in the context of the parent row
		/// when one is set: one entry per record, showing its display expression (or primary key)
		/// field; with ShowUnique each text appears once. The typed text is kept.
		/// </summary>
		private void mainCombo_DropDown(object sender, EventArgs e)
		{
			// Without Init, a data source or a connection, the list simply stays as it was.
			if(queryHost == null || DataSource == null || DataSource.Connection == null)
				return;
			ContextPathItem[] context = null;
			if(parentRow != null)
				context = new ContextPathItem[] { new DataRowContextPathItem(parentRow, path, null) };
			IDataSource result = DataSource.Start(queryHost, context, null) as IDataSource;
			IDataSourceSequence list;
			// A single node is wrapped in a one-item sequence; anything else is treated as a
			// collection of nodes.
			if(result is IDataSourceNode)
			{
				list = new XmlSequence();
				((XmlSequence)list).Add(result);
			}
			else
				list = new XmlSequence(result as System.Collections.ICollection);

			ignoreSets = true;
			// Saved because clearing the items can change the combo's text; it is restored after
			// the refill.
			string text = mainCombo.Text;
			mainCombo.Items.Clear();
			System.Collections.Hashtable seen = new System.Collections.Hashtable();
			string displayField = null;
			foreach(IDataSourceNode node in list)
			{
				// Resolved once from the first node's schema element, so every node is read
				// through the same field.
				if(displayField == null)
				{
					ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
					displayField = ct.DisplayExpression != null ? ct.DisplayExpression : ct.PrimaryKey.Field1;
				}
				object disp = node.GetChildData(displayField);
				string s = disp == null ? "" : disp.ToString();
				// Example: records showing A, B, A are listed as A, B with ShowUnique and as A, B,
				// A without it.
				if(ShowUnique && seen.Contains(s))
					continue;
				seen[s] = s;
				mainCombo.Items.Add(s);
			}
			mainCombo.Text = text;
			ignoreSets = false;
		}
		#region IImageCombo Members

		[PropertyNonSerialized]
		public object Value 
		{
			get
			{
				return this.mainCombo.Text;
			}
			set
			{
				ignoreSets = true;
				// DBNull shows as an empty box; any other value must be a string, since it is cast
				// directly.
				if(value == System.DBNull.Value )
				{
					this.mainCombo.Text	= "";
				}
				else
				{
					this.mainCombo.Text = (string)value;
				}
				ignoreSets = false;
			}
		}

		[PropertyNonSerialized]
		public bool Enabled { get { return mainCombo.Enabled;} set { mainCombo.Enabled = value;}}
		[PropertyNonSerialized]
		public bool DisplayCaption { get { return true;}}

		#endregion

		#region IControlWithValue Members

		[PropertyNonSerialized]
		public DataRow ParentContextRow
		{
			set
			{
				this.parentRow = value;
			}
		}

		#endregion

		#region IControlWithValue Members

		[PropertyNonSerialized]
		public string Path { set {path = value;} }

		#endregion
	}


}
