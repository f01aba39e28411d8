using System;
using System.Data;
using System.Windows.Forms;
using calrora;
using ZenriNex;
using AppSharp.XAML;

namespace ControlLib
{
	/// <summary>
	/// Text editor for a string field; the value is the text, and a null value clears it.
	/// </summary>
	[Serializable]
	public class TextBoxCtl : System.Windows.Forms.TextBox, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		bool dirty = false;
		IEditControlHost host;
		string thisID;

		public TextBoxCtl()
		{
			this.KeyDown += new KeyEventHandler(TextBoxCtl_KeyDown);
		}

		public void Init(string fieldID, ZenriNex.Schema.ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			this.host = host;
			thisID = fieldID;
		}

		[PropertyNonSerialized]
		public bool Dirty { get { return dirty;} set { dirty = value;}}

		[PropertyNonSerialized]
		public System.Type DataType { get { return typeof(string);}}

		[PropertyNonSerialized]
		public object Value
		{
			get { return this.Text; }
			set { this.Text = value == null ? "" : value.ToString(); }
		}

		[PropertyNonSerialized]
		public bool Enabled { get { return base.Enabled;} set { base.Enabled = value;}}

		[PropertyNonSerialized]
		public bool DisplayCaption { get { return true;}}

		public DataRow ParentContextRow { set { } }

		public string Path { set{} }

		private void TextBoxCtl_KeyDown(object sender, KeyEventArgs e)
		{
			// Nothing is reported until Init supplies a host.
			if(host != null)
				host.DirtyChanged(thisID,true);
		}
	}
}
