/*
 * A user control that lets the user choose objects from a sorted source list into an ordered
 * destination list, and reorder them with the Up and Down buttons. Items are shown through
 * ItemWrapper, which displays one public field, read by reflection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace calrora
{
	public class ListSelector : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// ToString reads the public field named Field from Instance and shows "(null)" when either
		/// the instance or the value is null.
		/// </summary>
		public class ItemWrapper{
			public object Instance;
			public string Field;
			public ItemWrapper(object obj, string field){
				Instance = obj;
				Field = field;
			}
			public override string ToString(){
				if (Instance == null) return "(null)";

				object o = Instance.GetType().GetField(Field).GetValue(Instance);
				if (o == null){
					return "(null)";
				}
				return o.ToString();
			}


		}
		private System.Windows.Forms.ListBox SourceList;
		private System.Windows.Forms.ListBox DestList;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button DelButton;
		private System.Windows.Forms.Button UpButton;
		private System.Windows.Forms.Button DownButton;
		private System.Windows.Forms.Button PropButton;
		private System.ComponentModel.Container components = null;

		public ListSelector()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The source list is sorted once it has been filled, and the destination list keeps the
		/// order it was given. Calling Init again appends to the existing items.
		/// </summary>
		public void Init(object[] source, object[] destination, string field){
			foreach(object o in source){
				this.SourceList.Items.Add(new ItemWrapper(o,field));
			}
			this.SourceList.Sorted = true;
			foreach(object o in destination){
				this.DestList.Items.Add(new ItemWrapper(o,field));
			}
		}//init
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SourceList = new System.Windows.Forms.ListBox();
			this.DestList = new System.Windows.Forms.ListBox();
			this.AddButton = new System.Windows.Forms.Button();
			this.DelButton = new System.Windows.Forms.Button();
			this.UpButton = new System.Windows.Forms.Button();
			this.DownButton = new System.Windows.Forms.Button();
			this.PropButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// SourceList
			// 
			this.SourceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.SourceList.IntegralHeight = false;
			this.SourceList.Location = new System.Drawing.Point(5, 4);
			this.SourceList.Name = "SourceList";
			this.SourceList.Size = new System.Drawing.Size(147, 216);
			this.SourceList.TabIndex = 0;
			// 
			// DestList
			// 
			this.DestList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DestList.IntegralHeight = false;
			this.DestList.Location = new System.Drawing.Point(259, 3);
			this.DestList.Name = "DestList";
			this.DestList.Size = new System.Drawing.Size(155, 212);
			this.DestList.TabIndex = 0;
			// 
			// AddButton
			// 
			this.AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AddButton.Location = new System.Drawing.Point(168, 9);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(78, 24);
			this.AddButton.TabIndex = 1;
			this.AddButton.Text = ">>";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DelButton
			// 
			this.DelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DelButton.Location = new System.Drawing.Point(168, 42);
			this.DelButton.Name = "DelButton";
			this.DelButton.Size = new System.Drawing.Size(78, 24);
			this.DelButton.TabIndex = 1;
			this.DelButton.Text = "<<";
			this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
			// 
			// UpButton
			// 
			this.UpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.UpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.UpButton.Location = new System.Drawing.Point(167, 102);
			this.UpButton.Name = "UpButton";
			this.UpButton.Size = new System.Drawing.Size(78, 23);
			this.UpButton.TabIndex = 1;
			this.UpButton.Text = "Up";
			this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
			// 
			// DownButton
			// 
			this.DownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DownButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DownButton.Location = new System.Drawing.Point(166, 135);
			this.DownButton.Name = "DownButton";
			this.DownButton.Size = new System.Drawing.Size(78, 23);
			this.DownButton.TabIndex = 1;
			this.DownButton.Text = "Down";
			this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
			// 
			// PropButton
			// 
			this.PropButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.PropButton.Enabled = false;
			this.PropButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PropButton.Location = new System.Drawing.Point(166, 187);
			this.PropButton.Name = "PropButton";
			this.PropButton.Size = new System.Drawing.Size(78, 23);
			this.PropButton.TabIndex = 1;
			this.PropButton.Text = "Properties";
			// 
			// ListSelector
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.AddButton,
																		  this.SourceList,
																		  this.DestList,
																		  this.DelButton,
																		  this.UpButton,
																		  this.DownButton,
																		  this.PropButton});
			this.Name = "ListSelector";
			this.Size = new System.Drawing.Size(419, 230);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if (this.SourceList.SelectedIndex == -1){
				return;
			}
			// The same wrapper stays in the source list, so it can be added more than once.
			this.DestList.Items.Add(this.SourceList.SelectedItem);
		}

		private void DelButton_Click(object sender, System.EventArgs e)
		{
			if (this.DestList.SelectedIndex == -1){
				return;
			}
			this.DestList.Items.Remove(this.DestList.SelectedItem);
		}

		private void UpButton_Click(object sender, System.EventArgs e)
		{
			if (this.DestList.SelectedIndex <= 0){
				return;
			}
			// The swap works by removing both items and inserting at idx-1, neighbour first. For
			// idx 2, o ends at index 1 and o2 at index 2.
			int idx = this.DestList.SelectedIndex;
			object o = this.DestList.SelectedItem;
			object o2 = this.DestList.Items[this.DestList.SelectedIndex - 1];
			this.DestList.Items.Remove(o);
			this.DestList.Items.Remove(o2);
			this.DestList.Items.Insert(idx - 1,o2);
			this.DestList.Items.Insert(idx - 1,o);
			this.DestList.SelectedIndex = idx -1;
		}

		private void DownButton_Click(object sender, System.EventArgs e)
		{
			if (this.DestList.SelectedIndex == this.DestList.Items.Count - 1){
				return;
			}
			if (this.DestList.SelectedIndex == -1){
				return;
			}
			int idx = this.DestList.SelectedIndex;
			object o = this.DestList.SelectedItem;
			object o2 = this.DestList.Items[this.DestList.SelectedIndex + 1];
			this.DestList.Items.Remove(o);
			this.DestList.Items.Remove(o2);
			// Inserting o and then o2 at idx swaps them. For idx 2, o2 ends at index 2 and o at
			// index 3.
			this.DestList.Items.Insert(idx,o);
			this.DestList.Items.Insert(idx,o2);
			this.DestList.SelectedIndex = idx + 1;
		}
		public object[] SelectedItems{
			get{
				// Returns the ItemWrapper objects themselves, not the wrapped instances, in the
				// displayed order.
				return System.Collections.ArrayList.Adapter(this.DestList.Items).ToArray();
			}
			set{
			}
		}
	}//ListSelector
}
