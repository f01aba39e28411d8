/*
 * Runs a dialog where the user picks a property path of one object in the left tree and then a
 * workspace object in the right tree to link it to. Init wraps the object in a one-element array
 * and builds the properties tree from it. Selecting a property node resolves that node's Tag path
 * against the array and, if the result is not a primitive, rebuilds the workspace tree using the
 * result's type. OK copies the chosen node Tags into CurrProperty and CurrVal, so callers call
 * Init, then ShowDialog, and read both fields only after DialogResult.OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using calrora;
using ZenriNex;
using AppSharp.XAML;
using System.Windows.Forms;

namespace ObleRen
{
	public class PropLinkEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label TypeLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TreeView WorkspaceTree;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TreeView PropertiesTree;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private object selectedObject;
		private IQueryEngineHost host;
		/// <summary>
		/// Holds the starting workspace path passed in by Init and, after OK, the Tag of the
		/// selected workspace node; it keeps the Init value when no workspace node is selected.
		/// </summary>
		public string CurrVal;
		public string CurrProperty;
		/// <summary>
		/// Search root for property node Tags: always the single object given to Init.
		/// </summary>
		private System.Collections.ICollection controlCollection;

		public PropLinkEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Must run before the dialog is shown, because PropertiesTree_AfterSelect reads host,
        /// controlCollection and CurrVal. The properties tree is built from obj with typeof(Object)
        /// as the type argument, and currProperty goes where AfterSelect later passes CurrVal.
        /// </summary>
        public void Init(IQueryEngineHost host, string currProperty, object obj, string currVal)
        {
            this.host = host;
            this.controlCollection = new object[] { obj };
            this.CurrVal = currVal;
            this.CurrProperty = currProperty;
            GenericNavigator gn = new GenericNavigator(this.PropertiesTree);
			gn.Init(new object[] { obj },
                null, 
                currProperty,
                null, 
                host.GetPictureLibrary(), typeof(Object), null);
            selectedObject = obj;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.WorkspaceTree = new System.Windows.Forms.TreeView();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.PropertiesTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type:";
            // 
            // TypeLabel
            // 
            this.TypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TypeLabel.Location = new System.Drawing.Point(56, 10);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(342, 16);
            this.TypeLabel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Object Properties:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(328, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Workspace Objects";
            // 
            // WorkspaceTree
            // 
            this.WorkspaceTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.WorkspaceTree.HideSelection = false;
            this.WorkspaceTree.ImageIndex = -1;
            this.WorkspaceTree.Location = new System.Drawing.Point(327, 61);
            this.WorkspaceTree.Name = "WorkspaceTree";
            this.WorkspaceTree.SelectedImageIndex = -1;
            this.WorkspaceTree.Size = new System.Drawing.Size(334, 371);
            this.WorkspaceTree.TabIndex = 2;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(581, 441);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(82, 28);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(484, 441);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(82, 28);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // PropertiesTree
            // 
            this.PropertiesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertiesTree.HideSelection = false;
            this.PropertiesTree.ImageIndex = -1;
            this.PropertiesTree.Location = new System.Drawing.Point(16, 62);
            this.PropertiesTree.Name = "PropertiesTree";
            this.PropertiesTree.SelectedImageIndex = -1;
            this.PropertiesTree.Size = new System.Drawing.Size(304, 371);
            this.PropertiesTree.TabIndex = 4;
            this.PropertiesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.PropertiesTree_AfterSelect);
            // 
            // PropLinkEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(671, 474);
            this.Controls.Add(this.PropertiesTree);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.WorkspaceTree);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OKButton);
            this.Name = "PropLinkEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Link Editor";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Looks up a public field first and then a public property of that name, returning null
		/// when neither exists; a member whose value is null gives the same result.
		/// </summary>
		private object GetObjVal(string propName)
		{
			Type t = this.selectedObject.GetType();
			FieldInfo fi = t.GetField(propName);
			if (fi == null)
			{
				PropertyInfo pi = t.GetProperty(propName);
				if (pi == null)
				{
					return null;
				}
				return pi.GetValue(
					this.selectedObject, new object[0]);
			}
			return fi.GetValue(
				this.selectedObject);
		}

		/// <summary>
		/// Requires a selected node in the properties tree, since CurrProperty is always taken from
		/// its Tag.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			if (this.WorkspaceTree.SelectedNode!=null)
				this.CurrVal = this.WorkspaceTree.SelectedNode.Tag.ToString();
			this.CurrProperty = this.PropertiesTree.SelectedNode.Tag.ToString();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}


		/// <summary>
		/// The workspace tree is cleared before the check, so a null or primitive value leaves it
		/// empty while TypeLabel keeps the previous type name.
		/// </summary>
		private void PropertiesTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string tag = this.PropertiesTree.SelectedNode.Tag.ToString();
            object o = ObjNavigatorMgr.GwsFind(this.controlCollection, tag);
            this.WorkspaceTree.Nodes.Clear();
            if (o == null || SaveHelper.IsReallyPrimitive(o.GetType())) // primitive 
            {
                return;
            }
			Type tp = o.GetType();
			this.TypeLabel.Text = tp.Name;
			GenericNavigator gn = new GenericNavigator(this.WorkspaceTree);
			gn.Init(this.host.TopLevelControls,
				null, this.CurrVal,
				null, host.GetPictureLibrary(), tp, null);
			
		}
    }
}
