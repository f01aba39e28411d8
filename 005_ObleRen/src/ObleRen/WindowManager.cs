/*
 * A Windows Forms dialog that lists workspace windows in a tree and acts on the one selected. Init
 * must run before any button is used: it stores the workspace, an optional path prefix and the
 * ApplicationManager, and has a GenericNavigator fill the tree. Each button turns the selected
 * node's tag into a control through GetSel, then activates, deletes or edits that control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using ControlLib;
using ZenriNex;
using Radeo.Utilities;

namespace ObleRen
{
	public class WindowManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.Button ActivateButton;
		private System.ComponentModel.Container components = null;
		private Workspace wspace;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button PropsButton;
		ApplicationManager form;
		/// <summary>
		/// When set, this is joined to each node's tag with a dot to form the workspace name.
		/// </summary>
		string pathPrefix;

		public WindowManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void Init (ApplicationManager form, Workspace space, ICollection topLevelControls, string pathPrefix, ImageLookup pics)
		{
			wspace = space;
			this.pathPrefix = pathPrefix;
			GenericNavigator navigator = new GenericNavigator(tree);
			this.form = form;
			navigator.Init(topLevelControls, null, null, null, pics, typeof (ZenriNex.ICeliumClient), null);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tree = new System.Windows.Forms.TreeView();
			this.ActivateButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.PropsButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tree
			// 
			this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tree.ImageIndex = -1;
			this.tree.Location = new System.Drawing.Point(2, 3);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.Size = new System.Drawing.Size(350, 267);
			this.tree.TabIndex = 0;
			// 
			// ActivateButton
			// 
			this.ActivateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ActivateButton.Location = new System.Drawing.Point(359, 9);
			this.ActivateButton.Name = "ActivateButton";
			this.ActivateButton.Size = new System.Drawing.Size(77, 27);
			this.ActivateButton.TabIndex = 1;
			this.ActivateButton.Text = "Activate";
			this.ActivateButton.Click += new System.EventHandler(this.ActivateButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteButton.Location = new System.Drawing.Point(358, 52);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(77, 27);
			this.DeleteButton.TabIndex = 1;
			this.DeleteButton.Text = "Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// PropsButton
			// 
			this.PropsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.PropsButton.Location = new System.Drawing.Point(359, 246);
			this.PropsButton.Name = "PropsButton";
			this.PropsButton.Size = new System.Drawing.Size(77, 27);
			this.PropsButton.TabIndex = 1;
			this.PropsButton.Text = "Properties...";
			this.PropsButton.Click += new System.EventHandler(this.PropsButton_Click);
			// 
			// WindowManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(443, 320);
			this.Controls.Add(this.ActivateButton);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.PropsButton);
			this.Name = "WindowManager";
			this.Text = "Window Manager";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs a selected node, which callers check first. For example, tag "Main" with prefix
		/// "App" resolves "App.Main". The result is null when the name resolves to something that
		/// is not a Control.
		/// </summary>
		Control GetSel ()
		{
			string winName = tree.SelectedNode.Tag.ToString();
			if (pathPrefix != null)
				winName = pathPrefix + "." + winName;
			Control ctlToRemove = wspace.Resolve(winName) as Control;
			return ctlToRemove;
		}
	
		private void ActivateButton_Click(object sender, System.EventArgs e)
		{
			if (tree.SelectedNode == null) 
				return;
		
			// the selection is read before Close: under Mono a closed form's tree has forgotten it
			Control ctlToRemove = GetSel();
			Close();
			
			// Focus is set both in the workspace and in the owning ApplicationManager.
			if (ctlToRemove != null)
			{
			    wspace.SetFocusToControl(ctlToRemove);
				form.SetFocusToControl(ctlToRemove);
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// Confirmation comes before the selection check, so choosing OK with nothing selected
			// does nothing.
			if (MessageBox.Show(wspace.GetMainWindow(), "Are you sure you want to permanently delete this control?", "Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				if (tree.SelectedNode == null)
					return;

				Control ctlToRemove = GetSel();
				Close();
				if (ctlToRemove != null)
				{
					// Removal goes through the parent. The two checks are independent, and if the
					// parent is neither type, nothing is removed.
					if (ctlToRemove.Parent is IObjectContainer)
					{
						IObjectContainer objectContainer = ctlToRemove.Parent as IObjectContainer;
						objectContainer.RemoveCtl(ctlToRemove);
					}
					if (ctlToRemove.Parent is calrora.Splitter.SplitterCtl)
					{
						calrora.Splitter.SplitterCtl splitter = ctlToRemove.Parent as calrora.Splitter.SplitterCtl;
						splitter.DeleteControl(ctlToRemove);
					}
				}
			}
		}

		private void PropsButton_Click(object sender, System.EventArgs e)
		{
			if (tree.SelectedNode == null)
				return;
		
			Control ctl = GetSel();
			if (ctl != null)
			{
				// This dialog owns the editor and, unlike with the other buttons, stays open.
				PropertyEditor.PopupEditor(this, "Edit Window", ctl, wspace, wspace);
			}
		}
	}
}
