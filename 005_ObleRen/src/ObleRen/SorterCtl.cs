/*
 * A control for building an ordered list of sort columns for a complex type. Init fills the field
 * picker with primitive fields, the add and delete buttons edit the list, and Sort reads or
 * replaces the list as SortColumn objects.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZenriNex;

namespace ObleRen
{
	public class SorterCtl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton ascRadio;
		private System.Windows.Forms.RadioButton descRadio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox fieldCombo;
		private System.Windows.Forms.ListBox sortList;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button delButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SorterCtl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.fieldCombo = new System.Windows.Forms.ComboBox();
			this.ascRadio = new System.Windows.Forms.RadioButton();
			this.descRadio = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.addButton = new System.Windows.Forms.Button();
			this.sortList = new System.Windows.Forms.ListBox();
			this.delButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// fieldCombo
			// 
			this.fieldCombo.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.fieldCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fieldCombo.Location = new System.Drawing.Point(10, 26);
			this.fieldCombo.Name = "fieldCombo";
			this.fieldCombo.Size = new System.Drawing.Size(169, 21);
			this.fieldCombo.TabIndex = 0;
			// 
			// ascRadio
			// 
			this.ascRadio.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ascRadio.Checked = true;
			this.ascRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ascRadio.Location = new System.Drawing.Point(9, 55);
			this.ascRadio.Name = "ascRadio";
			this.ascRadio.Size = new System.Drawing.Size(117, 18);
			this.ascRadio.TabIndex = 1;
			this.ascRadio.TabStop = true;
			this.ascRadio.Text = "Ascending (A...Z)";
			// 
			// descRadio
			// 
			this.descRadio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.descRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.descRadio.Location = new System.Drawing.Point(141, 53);
			this.descRadio.Name = "descRadio";
			this.descRadio.Size = new System.Drawing.Size(135, 23);
			this.descRadio.TabIndex = 1;
			this.descRadio.Text = "Descending (Z...A)";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Field:";
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addButton.Location = new System.Drawing.Point(46, 87);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(94, 28);
			this.addButton.TabIndex = 3;
			this.addButton.Text = "Add Sort";
			this.addButton.Click += new System.EventHandler(addButton_Click);
			// 
			// sortList
			// 
			this.sortList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.sortList.IntegralHeight = false;
			this.sortList.Location = new System.Drawing.Point(6, 124);
			this.sortList.Name = "sortList";
			this.sortList.Size = new System.Drawing.Size(264, 176);
			this.sortList.TabIndex = 4;
			// 
			// delButton
			// 
			this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.delButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.delButton.Location = new System.Drawing.Point(153, 88);
			this.delButton.Name = "delButton";
			this.delButton.Size = new System.Drawing.Size(94, 28);
			this.delButton.TabIndex = 3;
			this.delButton.Text = "Delete Sort";
			this.delButton.Click += new System.EventHandler(this.delButton_Click);
			// 
			// SorterCtl
			// 
			this.Controls.Add(this.sortList);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ascRadio);
			this.Controls.Add(this.fieldCombo);
			this.Controls.Add(this.descRadio);
			this.Controls.Add(this.delButton);
			this.Name = "SorterCtl";
			this.Size = new System.Drawing.Size(277, 307);
			this.Load += new System.EventHandler(this.SorterCtl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public void Init(ZenriNex.Schema.ComplexType ctype)
		{
			// Load into field boxes complex type filed names.
			foreach(ZenriNex.Schema.ElementField f in ctype.Fields.Values)
			{
				// Only primitive fields are offered; their IDs are added in the order
				// ctype.Fields.Values enumerates them.
				if(f.IsTypePrimitive)
					fieldCombo.Items.Add(f.ID);
			}
			if(fieldCombo.Items.Count > 0)
				fieldCombo.SelectedIndex = 0;
		}

		private void SorterCtl_Load(object sender, System.EventArgs e)
		{
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// With no field selected, for example when Init found no primitive fields, nothing is
			// added.
			if(fieldCombo.SelectedIndex == -1)
				return;
			SortColumn column = new SortColumn();
			column.ColumnID = fieldCombo.SelectedItem.ToString();
			// The direction comes from the radio pair, which starts on ascending. The same field
			// can be added more than once.
			column.Direction = (ascRadio.Checked ? SortDirection.Ascending : SortDirection.Descending);
			sortList.Items.Add(column);
			sortList.SelectedItem = column;
		}

		private void delButton_Click(object sender, System.EventArgs e)
		{
			if(sortList.SelectedItem == null)
				return;
			sortList.Items.Remove(sortList.SelectedItem);
		}

		public SortColumn[] Sort
		{
			get
			{
				// Copies the list items in display order into a typed array, so the array order is
				// the sort priority.
				ArrayList al = new ArrayList(sortList.Items);
				return (SortColumn[])al.ToArray(typeof(SortColumn));
			}
			set
			{
				sortList.Items.Clear();
				// A null value leaves the list empty rather than failing.
				if(value == null)
					return;
				foreach(SortColumn sort in value)
					sortList.Items.Add(sort);
			}
		}
	}
}
