/*
 * Edits an enumerated field as a drop-down list. Init turns the field's enumeration restrictions
 * into entries, and Value reads and selects entries by ID. A selection the user makes marks the
 * control dirty and tells the host. Before a programmatic selection, inProgrammaticChange is set,
 * so the change handler swallows the one event it raises instead of reporting it as a user edit.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using ZenriNex;
using static ZenriNex.Schema;
using System.Data;
using AppSharp.XAML;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace ControlLib
{
/// <summary>
/// Summary description for DropDown.
/// </summary>


	[Serializable]
	public class DropDown : System.Windows.Forms.UserControl, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		private calrora.EnumCombo MainCombo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ZenriNex.IEditControlHost host;
		string thisID;
		/// <summary>
		/// Set just before code changes the selection; the next SelectedValueChanged clears it and
		/// skips the dirty report.
		/// </summary>
		bool inProgrammaticChange	= false;

		public DropDown()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			MainCombo.SelectedValueChanged +=new EventHandler(MainCombo_SelectedValueChanged);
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
			this.MainCombo = new calrora.EnumCombo();
			this.SuspendLayout();
			// 
			// MainCombo
			// 
			this.MainCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MainCombo.Location = new System.Drawing.Point(0, 0);
			this.MainCombo.Name = "MainCombo";
			this.MainCombo.Size = new System.Drawing.Size(167, 21);
			this.MainCombo.TabIndex = 0;
			// 
			// DropDown
			// 
			this.Controls.Add(this.MainCombo);
			this.Name = "DropDown";
			this.Size = new System.Drawing.Size(167, 22);
			this.ResumeLayout(false);

		}
		#endregion

		bool dirty = false;

		[PropertyNonSerialized]
		public bool Dirty { get { return dirty;} set { dirty = value;}}

		[PropertyNonSerialized]
		public System.Type DataType { get { return typeof(string);}}

		public void Init( string fieldID, ZenriNex.Schema.ElementField field, ImageLookup picLookup, IEditControlHost host)
		{
			// The host must be stored before any user selection, since the change handler reports
			// to it.
			this.host = host;
			thisID = fieldID;

			// With no restrictions, the list is left as it was and no entries are added.
			if(field.Restrictions == null)return;

			ArrayList arr = new ArrayList();
			foreach(EnumeratorDef def in field.Restrictions.Enumeration)
			{
				// Each entry carries the enumerator's ID, which Value returns and matches against.
				EnumEntry entry = new EnumEntry(Utility.ToString(def.Title),def.Image == null? null:def.Image.ComID);
				entry.ID = def.ID;
				arr.Add(entry);
			}
			this.MainCombo.Items.Clear();
			this.MainCombo.Init(picLookup,(EnumEntry[])arr.ToArray(typeof(EnumEntry)));


		}

		#region IControlWithValue Members

		[PropertyNonSerialized]
		public object Value
		{
			get
			{
				return this.MainCombo.SelectedItem == null? null : ((EnumEntry)this.MainCombo.SelectedItem).ID;
			}
			set
			{
				if(value == null)
				{
					// The flag is set only when a selection exists: clearing an empty selection
					// raises no event, so the flag would stay set and swallow the next real user
					// change.
					if(this.MainCombo.SelectedItem != null)
					{
						inProgrammaticChange = true;
						this.MainCombo.SelectedItem = null;
					}
					return;
				}

				foreach(EnumEntry entry in MainCombo.Items)
				{
					// IDs are compared as strings, so a value of 3 matches ID "3". When that entry
					// is already selected or none matches, nothing changes and no flag is set.
					if(entry.ID == value.ToString() && this.MainCombo.SelectedItem != (object)entry)
					{
						inProgrammaticChange = true;
						this.MainCombo.SelectedItem = entry;
						break;
					}
				}
			}
		}

		[PropertyNonSerialized]
		public bool Enabled { get { return MainCombo.Enabled;} set { MainCombo.Enabled = value;}}
		[PropertyNonSerialized]
		public bool DisplayCaption { get { return true;}}

		#endregion

		private void MainCombo_SelectedValueChanged(object sender, EventArgs e)
		{
			if(inProgrammaticChange)
			{
				inProgrammaticChange = false;
				return;
			}
			dirty = true;
			host.DirtyChanged(thisID,true);
		}


		#region IControlWithValue Members

		[PropertyNonSerialized]
		public DataRow ParentContextRow
		{
			set
			{
			}
		}

		#endregion

		#region IControlWithValue Members
		[PropertyNonSerialized]
		public string Path
		{
			set
			{}
		}

		#endregion
	}
}
