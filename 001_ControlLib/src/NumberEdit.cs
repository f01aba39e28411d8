using System;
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
/// Summary description for NumberEdit.
/// </summary>

	[Serializable]
	public class NumberEdit : System.Windows.Forms.TextBox, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public bool WholeNumbersOnly = true;

		public NumberEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.KeyDown +=new KeyEventHandler(NumberEdit_KeyDown);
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region IControlWithValue Members

		bool dirty = false;

		[PropertyNonSerialized]
		public bool Dirty { get { return dirty;} set { dirty = value;}}

		[PropertyNonSerialized]
		public System.Type DataType { get { return typeof(double);}}

		IEditControlHost host;
		string thisID;

		public void Init( string fieldID, ZenriNex.Schema.ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			this.host = host;
			thisID = fieldID;
		}

		[PropertyNonSerialized]
		public object Value
		{
			get
			{
				// Blank or unparsable text reads as 0 (a boxed int); otherwise it is a double
				// parsed with the current culture.
				try
				{
					if(Text.Trim() == "")
						return 0;
					return double.Parse(this.Text);
				}
				catch
				{
					return 0;
				}
			}
			set
			{
				if(value == null)
				{
					this.Text = "";
					return;
				}
				object objTemp = value;
				// Numbers get group separators and at most two decimals. For example, 1234567.891
				// shows as "1,234,567.89", 0.5 as ".5", and 0 as an empty box. Other types, such
				// as decimal or float, fall through to plain ToString.
				if(objTemp is double || objTemp is long || objTemp is int)
				{
					if(objTemp != null && objTemp.ToString() != "")
					{
						objTemp = double.Parse(objTemp.ToString());
						this.Text = ((double)objTemp).ToString("###,###,###,###.##");
						return;
					}
				}
				this.Text = value.ToString();
			}
		}

		[PropertyNonSerialized]
		public bool Enabled { get { return base.Enabled;} set { base.Enabled = value;}}
		[PropertyNonSerialized]
		public bool DisplayCaption { get { return true;}}

		//if user changes set dirty flag
		private void NumberEdit_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key press, navigation keys included, marks the field dirty. Nothing is reported
			// until Init supplies a host.
			if(host != null)
				host.DirtyChanged(thisID,true);
		}

		public DataRow ParentContextRow { set { } }

		public string Path { set{} }

		#endregion


	}
}
