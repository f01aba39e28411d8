/*
 * Dialog for choosing an object from a tree that ObjectFinder fills. Init hands the collection,
 * editor service, current value and lookup types to ObjectFinder, then selects the node matching
 * the current value or, failing that, the first root node. SelectedObject returns a typed custom
 * path if one was entered, otherwise the selected node's Tag, otherwise null. The Clear and Custom
 * buttons both close the form with OK.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Principal;

using calrora;

namespace ObleRen
{
	public class GenericNavigator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button ClearButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button CustomButton;

		ObjectFinder finder;

		private string overrideVal = null;

		public GenericNavigator()
		{
			InitializeComponent();

			finder = new ObjectFinder(tree);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tree = new System.Windows.Forms.TreeView();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.ClearButton = new System.Windows.Forms.Button();
			this.CustomButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tree
			// 
			this.tree.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tree.ImageIndex = -1;
			this.tree.Location = new System.Drawing.Point(3, 4);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.Size = new System.Drawing.Size(450, 342);
			this.tree.TabIndex = 0;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(259, 353);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(90, 29);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(357, 352);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(90, 29);
			this.CancelButton.TabIndex = 1;
			this.CancelButton.Text = "Cancel";
			// 
			// ClearButton
			// 
			this.ClearButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.ClearButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ClearButton.Location = new System.Drawing.Point(5, 354);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(90, 29);
			this.ClearButton.TabIndex = 1;
			this.ClearButton.Text = "Clear";
			this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// CustomButton
			// 
			this.CustomButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.CustomButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CustomButton.Location = new System.Drawing.Point(106, 354);
			this.CustomButton.Name = "CustomButton";
			this.CustomButton.Size = new System.Drawing.Size(76, 29);
			this.CustomButton.TabIndex = 1;
			this.CustomButton.Text = "Custom...";
			this.CustomButton.Click += new System.EventHandler(this.CustomButton_Click);
			// 
			// GenericNavigator
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(454, 387);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.ClearButton);
			this.Controls.Add(this.CustomButton);
			this.Name = "GenericNavigator";
			this.ShowInTaskbar = false;
			this.Text = "Find Object...";
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Wraps an existing TreeView without calling InitializeComponent, so none of the form's
		/// buttons are created.
		/// </summary>
		public GenericNavigator(TreeView tree)
		{
			this.tree = tree;
			
			finder = new ObjectFinder(tree);
		}

		public void Init(ICollection coll, IWindowsFormsEditorService serv, object currVal, MemberInfo member, ImageLookup picLookup, Type typeToFind, Type attributeForContent)
		{
			finder.Init(coll, serv, currVal, member, picLookup, typeToFind, attributeForContent);

			// currVal is cast to string, so it must be a string or null.
			if (!finder.FindValue(this.tree.Nodes, (string)currVal))
			{
				if (tree.Nodes.Count > 0)
				{
					tree.SelectedNode = tree.Nodes[0];
				}
			}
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


		public object SelectedObject
		{
			get
			{
				// A custom path from the Custom button takes precedence over any tree selection.
				if (this.overrideVal != null)
				{
					return this.overrideVal;
				}
				if (tree.SelectedNode == null)
				{
					return null;
				}
				return tree.SelectedNode.Tag;
				
			}
		}

		/// <summary>
		/// ClearButton's DialogResult is OK, so after clearing, the form closes and SelectedObject
		/// returns null unless a custom path was set.
		/// </summary>
		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			tree.SelectedNode = null;
		}

		private void CustomButton_Click(object sender, System.EventArgs e)
		{
			GenericInput gi = new GenericInput();
			gi.Init("Custom Object Path", "Enter the custom object path", "");
			// Only an OK from the prompt stores the typed text as the override.
			if (gi.ShowDialog(this) == DialogResult.OK)
			{
				this.overrideVal = gi.Result;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
