/*
 * A modal dialog for choosing what new object to create from a tree of templates. Callers run Init
 * to load and prepare the tree, show the form, and after OK call CreateSelectedObject, which
 * builds the object from the chosen template and returns that template. The OK and Cancel buttons
 * set the dialog result, and Enter and Escape map to them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObleRen
{
	public class NewObjSelector : System.Windows.Forms.Form
	{
		#region Properties and Fields
		private ServiceTemplateTree objectSelector;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.ComponentModel.Container components = null;
		#endregion
        #region Initialization
        public NewObjSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	
		}

		/// <summary>
		/// Loads the tree from the workspace, image lookup and template file, then initialises it.
		/// This must happen before the dialog is shown, or the tree is empty.
		/// </summary>
		public void Init(Workspace wspace, calrora.ImageLookup picLookup, string templateFile)
		{
            objectSelector.Load(wspace, picLookup, templateFile, null);
			objectSelector.Init(wspace, true);
        }
        #endregion
        #region Template Selection
        public object CreateSelectedObject(out ServiceTemplateTree.Templates.Group.Template template)
        {
            // The result comes from whatever node is selected in the tree at the time of the call.
            return objectSelector.CreateSelectedObject(out template);
		}
        #endregion
        #region Cleanup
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
			this.objectSelector = new ServiceTemplateTree();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// objectSelector
			// 
			this.objectSelector.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.objectSelector.BackColor = System.Drawing.SystemColors.ControlDark;
			this.objectSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.objectSelector.Location = new System.Drawing.Point(9, 30);
			this.objectSelector.Name = "objectSelector";
			this.objectSelector.Size = new System.Drawing.Size(374, 273);
			this.objectSelector.TabIndex = 0;
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(296, 317);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(81, 30);
			this.CancelButton.TabIndex = 1;
			this.CancelButton.Text = "Cancel";
			// 
			// OKButton
			// 
			this.OKButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(200, 317);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(81, 30);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			// 
			// NewObjSelector
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.CancelButton = this.CancelButton;
			this.ClientSize = new System.Drawing.Size(397, 358);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.objectSelector);
			this.Controls.Add(this.OKButton);
			this.Name = "NewObjSelector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Object Selector...";
			this.ResumeLayout(false);

		}
		#endregion
        #endregion
    }
}
