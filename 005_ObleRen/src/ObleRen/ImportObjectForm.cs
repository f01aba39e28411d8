/*
 * Lets the user drag the object described by the text in the text box onto a workspace. Init
 * supplies the text, the host and the image lookup, so it has to be called before any drag begins.
 * Pressing the title label records the press point and captures the mouse. Once the pointer moves
 * past the system drag threshold, the text is turned into an item through a Template, and the item
 * is passed with an Icon descriptor to ServiceTemplateTree.DragDrop. Releasing the button ends the
 * capture.
 */
using ZenriNex;
using static ObleRen.ServiceTemplateTree;
using static ObleRen.ServiceTemplateTree.Templates.Group;
using ControlLib;
using calrora.Splitter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Radeo.Utilities;
using static ObleRen.BizScript.QueryExpressions;

namespace ObleRen
{
	public class ImportObjectForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.TextBox XamlTextBox;
        private System.Windows.Forms.Label DragLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private calrora.ImageLookup pics;
        /// <summary>
        /// The host is cast to IServiceProvider for template setup and to Workspace for the drop,
        /// so it has to be both; otherwise the cast throws InvalidCastException.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// The press position in the label's client coordinates, which MouseMove measures against
        /// to decide when a drag starts.
        /// </summary>
        private Point pt;
		public ImportObjectForm ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
		}

        public void Init(IQueryEngineHost host, calrora.ImageLookup pics, string text)
        {
            XamlTextBox.Text = text;
            this.pics = pics;
            this.host = host;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.XamlTextBox = new System.Windows.Forms.TextBox();
            this.DragLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // XamlTextBox
            // 
            this.XamlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.XamlTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.XamlTextBox.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XamlTextBox.Location = new System.Drawing.Point(8, 33);
            this.XamlTextBox.Multiline = true;
            this.XamlTextBox.Name = "XamlTextBox";
            this.XamlTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.XamlTextBox.Size = new System.Drawing.Size(414, 278);
            this.XamlTextBox.TabIndex = 0;
            this.XamlTextBox.Text = "";
            this.XamlTextBox.WordWrap = false;
            // 
            // DragLabel
            // 
            this.DragLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DragLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.DragLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DragLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DragLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.DragLabel.Location = new System.Drawing.Point(8, 6);
            this.DragLabel.Name = "DragLabel";
            this.DragLabel.Size = new System.Drawing.Size(413, 23);
            this.DragLabel.TabIndex = 1;
            this.DragLabel.Text = "<< Drag This On To Workspace >>";
            this.DragLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DragLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DragLabel_MouseUp);
            this.DragLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragLabel_MouseMove);
            this.DragLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DragLabel_MouseDown);
            // 
            // ImportObjectForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(430, 320);
            this.Controls.Add(this.DragLabel);
            this.Controls.Add(this.XamlTextBox);
            this.Name = "ImportObjectForm";
            this.Text = "Importing Object";
            this.ResumeLayout(false);

        }
		#endregion

        private void DragLabel_MouseDown(object sender, MouseEventArgs e)
        {
            pt = new Point(e.X, e.Y);
            // Capture keeps mouse events coming to the label after the pointer leaves it.
            // MouseMove also reads it as the "button is held" flag.
            DragLabel.Capture = true;
        }

        private void DragLabel_MouseUp(object sender, MouseEventArgs e)
        {
            DragLabel.Capture = false;
        }

        private void DragLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (DragLabel.Capture)
            {
                Point newPt = new Point ( e.X, e.Y );

                // With a 4x4 drag size and a press at (10,10), a move to (15,11) starts the drag
                // (dx 5 > 4), but a move to (13,13) does not.
                if (Math.Abs(newPt.X - pt.X) > SystemInformation.DragSize.Width ||
                    Math.Abs(newPt.Y - pt.Y) > SystemInformation.DragSize.Height)
                {
                    Template template = new Template();
                    template.Constructor = new Template.ConstructionInfo();
                    template.Constructor.Content = XamlTextBox.Text;
                    // The template has to be set up with the host's services before ConstructItem
                    // can build the item; pics goes to construction.
                    template.FinishedSetup((IServiceProvider)host);
                    object item = template.ConstructItem(null, pics);
                    
                    Icon icon = new Icon();
                    // The built item's runtime type name serves as both its name and its title in
                    // the drop.
                    icon.IntName = item.GetType().Name;
                    icon.IntTitle = item.GetType().Name;
                    ServiceTemplateTree.DragDrop((Workspace)host, item, null, icon );
                }
            }
        }

        /// <summary>
        /// A minimal icon descriptor for the dropped item: name and title come from the public
        /// fields, there is no large icon, and the small icon is always the "Standard:New" key.
        /// </summary>
        public class Icon : IHasIcon
        {
            public string IntTitle;
            public string IntName;
            #region IHasOjectName Members

            public string ObjectName
            {
                get { return IntName; }
            }

            #endregion

            #region IHasTitle Members

            public string Title
            {
                get { return IntTitle; }
            }

            #endregion

            #region IHasIcon Members

            public string LargeIcon
            {
                get { return null; }
            }

            public string SmallIcon
            {
                get { return "Standard:New"; }
            }
            #endregion
        }
	}
}
