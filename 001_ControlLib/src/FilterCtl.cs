/*
 * Builds a list of filter conditions for a record type. The user picks a primitive field from a
 * sorted combo, then an operator and a value, and Add appends a FilterDef. Picking a field swaps
 * in an editor from GetControlForFieldType at the placeholder's position. FilterCtl acts as that
 * editor's host and passes its QueryHost through for picture lookup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZenriNex;
using static ZenriNex.Schema;
using Schema = ZenriNex.Schema;

namespace ControlLib
{

/// <summary>
/// Summary description for Filter.
/// </summary>
	public class FilterCtl : System.Windows.Forms.UserControl, ZenriNex.IEditControlHost, ZenriNex.IFilterPage
	{
		private System.Windows.Forms.ComboBox FieldSelectorCombo;
		private System.Windows.Forms.ComboBox OperatorCombo;
		private System.Windows.Forms.CheckBox UserSelCheckbox;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.ListBox FiltersList;
		private System.Windows.Forms.Label PlaceHolder;
		private System.ComponentModel.Container components = null;

		public ZenriNex.IQueryEngineHost Host;
		public System.Windows.Forms.Control CurrentCtl;

		public FilterCtl()
		{
			InitializeComponent();
			// Preselects "=", so Add always finds an operator to read.
			OperatorCombo.SelectedIndex	= 0;
		}

		public void Init(ZenriNex.IQueryEngineHost host, ComplexType ctype, FilterDef[] filters)
		{
			Host	= host;
			FieldSelectorCombo.Items.Clear();
			foreach(ElementField f in ctype.Fields.Values)
			{
				if(f.IsTypePrimitive)
				{	
					FieldDef def	= new FieldDef(f);
					FieldSelectorCombo.Items.Add(def);
				}
			}
			// Needs at least one primitive field. The combo is sorted, so this picks the
			// alphabetically first caption, and the selection change builds its editor; that is
			// why Host is set above.
			FieldSelectorCombo.SelectedItem	= FieldSelectorCombo.Items[0];
			foreach(FilterDef def in filters)
				FiltersList.Items.Add(def);
		}

		public FilterDef[] Filters
		{
			get
			{
				// Copies the list box items into a typed array, in displayed order.
				ArrayList arr	= new ArrayList(FiltersList.Items);
				return (FilterDef[])arr.ToArray(typeof(FilterDef));
			}
			set
			{
				// A null array leaves the current filters in place.
				if(value == null)return;
				FiltersList.Items.Clear();
				foreach(FilterDef def in value)
					FiltersList.Items.Add(def);
			}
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
			this.FieldSelectorCombo = new System.Windows.Forms.ComboBox();
			this.OperatorCombo = new System.Windows.Forms.ComboBox();
			this.UserSelCheckbox = new System.Windows.Forms.CheckBox();
			this.AddButton = new System.Windows.Forms.Button();
			this.FiltersList = new System.Windows.Forms.ListBox();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.PlaceHolder = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// FieldSelectorCombo
			// 
			this.FieldSelectorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FieldSelectorCombo.Location = new System.Drawing.Point(7, 7);
			this.FieldSelectorCombo.Name = "FieldSelectorCombo";
			this.FieldSelectorCombo.Size = new System.Drawing.Size(127, 21);
			this.FieldSelectorCombo.Sorted = true;
			this.FieldSelectorCombo.TabIndex = 0;
			this.FieldSelectorCombo.SelectedIndexChanged += new System.EventHandler(this.FieldSelectorCombo_SelectedIndexChanged);
			// 
			// OperatorCombo
			// 
			this.OperatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OperatorCombo.Items.AddRange(new object[] {
															   "=",
															   "!=",
															   ">",
															   "<",
															   ">=",
															   "<="});
			this.OperatorCombo.Location = new System.Drawing.Point(137, 7);
			this.OperatorCombo.Name = "OperatorCombo";
			this.OperatorCombo.Size = new System.Drawing.Size(62, 21);
			this.OperatorCombo.TabIndex = 0;
			// 
			// UserSelCheckbox
			// 
			this.UserSelCheckbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.UserSelCheckbox.Location = new System.Drawing.Point(209, 32);
			this.UserSelCheckbox.Name = "UserSelCheckbox";
			this.UserSelCheckbox.Size = new System.Drawing.Size(124, 19);
			this.UserSelCheckbox.TabIndex = 1;
			this.UserSelCheckbox.Text = "User Editable";
			// 
			// AddButton
			// 
			this.AddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AddButton.Location = new System.Drawing.Point(356, 5);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(59, 25);
			this.AddButton.TabIndex = 2;
			this.AddButton.Text = "Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// FiltersList
			// 
			this.FiltersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.FiltersList.IntegralHeight = false;
			this.FiltersList.Location = new System.Drawing.Point(10, 60);
			this.FiltersList.Name = "FiltersList";
			this.FiltersList.Size = new System.Drawing.Size(342, 190);
			this.FiltersList.TabIndex = 3;
			// 
			// RemoveButton
			// 
			this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.RemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RemoveButton.Location = new System.Drawing.Point(356, 62);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(59, 25);
			this.RemoveButton.TabIndex = 2;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// PlaceHolder
			// 
			this.PlaceHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PlaceHolder.Location = new System.Drawing.Point(211, 7);
			this.PlaceHolder.Name = "PlaceHolder";
			this.PlaceHolder.Size = new System.Drawing.Size(134, 24);
			this.PlaceHolder.TabIndex = 4;
			// 
			// FilterCtl
			// 
			this.Controls.Add(this.PlaceHolder);
			this.Controls.Add(this.FiltersList);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.UserSelCheckbox);
			this.Controls.Add(this.FieldSelectorCombo);
			this.Controls.Add(this.OperatorCombo);
			this.Controls.Add(this.RemoveButton);
			this.Name = "FilterCtl";
			this.Size = new System.Drawing.Size(418, 270);
			this.ResumeLayout(false);

		}
		#endregion

		private void FieldSelectorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The old editor is removed and disposed before the new one is made, so only one
			// editor sits at the placeholder.
			if(CurrentCtl != null)
			{
				Controls.Remove(CurrentCtl);
				CurrentCtl.Dispose();
			}

			FieldDef def	= (FieldDef)FieldSelectorCombo.SelectedItem;
			if(def == null)return;

			// The editor takes the placeholder's bounds and anchor, so it fills and stretches like
			// the label it covers; the label is then hidden behind it.
			IEditControl ctl= GetControlForFieldType(this,def.Field,this.Controls,PlaceHolder.Bounds);
			((Control)ctl).Anchor		= PlaceHolder.Anchor;
			((Control)ctl).Visible	= true;
			PlaceHolder.Visible
							= false;
			PlaceHolder.SendToBack();

			CurrentCtl		= (Control)ctl;
		}



		#region IEditControlHost Members

		public System.Drawing.Font BoldFont
		{
			get
			{
				return this.Font;
			}
		}

		/// <summary>
		/// Filter editing does not track dirty state, so reports from editors are ignored.
		/// </summary>
		public void DirtyChanged(string id, bool dirty)
		{

		}

		public System.Drawing.Font RegularFont
		{
			get
			{
				return this.Font;
			}
		}

		/// <summary>
		/// No record is being edited here, so there is no node to return.
		/// </summary>
		public ZenriNex.IDataSourceNode GetEditingNode()
		{
			return null;
		}

		public ZenriNex.IQueryEngineHost QueryHost
		{
			get
			{
				return Host;
			}
		}

		#endregion

		#region IEditControlHost Members


		public string GetFieldCaption(string fieldID)
		{
			return "";
		}

		#endregion

		#region IEditControlHost Members


		public void CommitChanges()
		{
		}

		#endregion

		public static IEditControl GetControlForFieldType(IEditControlHost host, ElementField field, System.Windows.Forms.Control.ControlCollection controls, Rectangle bounds)
		{
			Type datatype	= field.PrimitiveDataType;
			IEditControl ctl=null;
			if(datatype == typeof(string))
			{
				TextBoxCtl t	= new TextBoxCtl();
				ctl				= t;
			}
			else if(datatype == typeof(DateTime))
			{
				DateTimeCtl dt	= new DateTimeCtl();
				ctl				= dt;

			}
			else if(datatype == typeof(int) || datatype == typeof(long))
			{
				NumberEdit ne	= new NumberEdit();
				ne.WholeNumbersOnly = true;
				ctl				= ne;

			}
			else if(datatype == typeof(bool))
			{
				CheckBoxCtl cbt	= new CheckBoxCtl();
			
				ctl				= cbt;

			}
			else if(datatype == typeof(double) || datatype == typeof(float) || datatype == typeof(decimal))
			{
				NumberEdit ne	= new NumberEdit();
				ne.WholeNumbersOnly = false;
				ctl				= ne;
			}
			else
			{
				TextBoxCtl t	= new TextBoxCtl();
				ctl				= t;
			}

			// An enumeration overrides the type choice: an int field with enumerated values gets a
			// DropDown, not a NumberEdit.
			if(field.Restrictions != null && field.Restrictions.Enumeration != null && field.Restrictions.Enumeration.Length != 0)
			{
				DropDown cb		= new DropDown();
				ctl				= cb;
			}

			Control c			= (Control)ctl;
			// The editor is added to the collection and sized before Init, so it is already
			// parented when it sets itself up.
			controls.Add(c);
			c.SetBounds(bounds.Left,bounds.Top,bounds.Width,bounds.Height);


			// The picture library comes through the host's QueryHost, which must be non-null by
			// this point.
			ctl.Init(field.ID,field,host.QueryHost.GetPictureLibrary(),host);

			ctl.Enabled			= true;
			return ctl;

		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			FilterDef def	= new FilterDef();
			def.Field		= ((FieldDef)FieldSelectorCombo.SelectedItem).Field.ID;
			def.Operator	= OperatorCombo.SelectedItem.ToString();
			// The value comes in the editor's own form, for example a double from a NumberEdit or
			// an entry ID from a DropDown.
			def.Value		= ((ZenriNex.IEditControl)CurrentCtl).Value;

			FiltersList.Items.Add(def);
			FiltersList.SelectedItem	= def;
		}

		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			if(FiltersList.SelectedItem != null)
				FiltersList.Items.Remove(FiltersList.SelectedItem);
		}

		public class FieldDef
		{
			public Schema.ElementField Field;
			public FieldDef(Schema.ElementField field)
			{
				Field				= field;
			}

			/// <summary>
			/// A title with empty text falls back to the field ID; this text is what the combo
			/// shows and sorts by.
			/// </summary>
			public override string ToString()
			{
				if(this.Field.Title != null && this.Field.Title.ToString() != "")
					return Field.Title.ToString();
				else
					return this.Field.ID;
			}

		}
	}

}
