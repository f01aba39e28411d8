/*
 * A startup dialog that lets the user either pick an application template loaded from
 * apptemplates.xml or reopen a file from a recent-files list. Init fills both lists and must run
 * before the form is shown. After OK, the choice is exposed through SelectedTemplate or
 * SelectedFile. EditTemplates reuses Init to load the templates, opens them in a property editor
 * and writes them back to apptemplates.xml.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenriNex;
using calrora;
using AppSharp.XAML;

namespace ObleRen
{
    /// <summary>
    /// The "New application from Template" dialog
    /// </summary>
    public class NewFromTemplate : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ListView mainList;
        private System.ComponentModel.Container components = null;
        private IQueryEngineHost host;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView existingFilesList;
        /// <summary>
        /// The template set loaded by Init; EditTemplates saves this object after editing.
        /// </summary>
        internal AppTemplates Templates;

        public string SelectedTemplate;
        public string SelectedFile;

        public NewFromTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts from an empty template set, which Init replaces with the loaded file when loading
        /// succeeds. Whatever the editor leaves is then saved back to apptemplates.xml.
        /// </summary>
        public void EditTemplates(IQueryEngineHost host, System.Collections.ArrayList mruList)
        {
            Templates = new AppTemplates();
            Init(host, mruList);
            PropertyEditor.PopupEditor(this, "Application Templates",
                                       Templates, host);
            Compiler.Save(Templates, null, null, "AppTemplates", null, "apptemplates.xml", null, null);
        }

        /// <summary>
        /// Sets up image lists and fills both lists. If the templates cannot be instantiated, it
        /// reports the error through host and returns false, by which point the recent-files list
        /// is already filled. Each template item's Tag holds its Filename, which OK returns as
        /// SelectedTemplate.
        /// </summary>
        public bool Init(IQueryEngineHost host, System.Collections.ArrayList existingFilesMru)
        {
            this.host = host;
            mainList.LargeImageList = host.GetPictureLibrary().GetImageListForSize(SystemInformation.IconSize.Width);
            existingFilesList.SmallImageList = host.GetPictureLibrary().GetImageListForSize(GxUtils.Instance.SmallIconSize.Width);

            foreach (string s in existingFilesMru)
            {
                existingFilesList.Items.Add(s, host.GetPictureLibrary().FindImage("Standard", "New", false).ImageIndex);
            }

            try
            {
                Compiler c = new Compiler();

                // The picture library and the host are registered as services before the file is
                // instantiated, so they are available to the objects the compiler builds.
                c.AddService(typeof(ImageLookup), host.GetPictureLibrary());
                c.AddService(typeof(IQueryEngineHost), host);

                this.Templates = (AppTemplates)c.Instantiate("apptemplates.xml", ServiceTemplateTree.CompilerModules, ServiceTemplateTree.CompilerNamespaces).Object;

                // A null result is turned into an exception so that the catch below reports it
                // like any other load failure.
                if (this.Templates == null)
                {
                    throw new ApplicationException("Templates file (apptemplates.xml) not found");
                }

                foreach (AppTemplates.AppTemplate t in this.Templates.Templates)
                {
                    ListViewItem li = mainList.Items.Add(t.Title, t.Icon.ImageIndex);
                    li.Tag = t.Filename;
                }
            }
            catch (Exception ex)
            {
                host.ReportError(this, "New From Template", "Error Loading Application Templates", ex.Message,
                    true, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.mainList = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.existingFilesList = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(391, 219);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(88, 29);
            this.CancelButton.TabIndex = 0;
            this.CancelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(293, 219);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(88, 29);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // mainList
            // 
            this.mainList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left))));
            this.mainList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainList.Location = new System.Drawing.Point(8, 23);
            this.mainList.Name = "mainList";
            this.mainList.Size = new System.Drawing.Size(227, 191);
            this.mainList.TabIndex = 1;
            this.mainList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainList_MouseUp);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "New From Template";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(246, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Load Existing File";
            // 
            // existingFilesList
            // 
            this.existingFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.existingFilesList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.existingFilesList.Location = new System.Drawing.Point(249, 23);
            this.existingFilesList.Name = "existingFilesList";
            this.existingFilesList.Size = new System.Drawing.Size(229, 192);
            this.existingFilesList.TabIndex = 4;
            this.existingFilesList.View = System.Windows.Forms.View.List;
            this.existingFilesList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.existingFilesList_MouseUp);
            // 
            // NewFromTemplate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(488, 253);
            this.Controls.Add(this.existingFilesList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mainList);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Name = "NewFromTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Celium Startup";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Both lists are read here, but the MouseUp handlers clear one list whenever the other is
        /// clicked, so usually only one of SelectedFile or SelectedTemplate is set. With nothing
        /// selected, both keep their previous values.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            if (existingFilesList.SelectedItems.Count > 0)
            {
                SelectedFile = existingFilesList.SelectedItems[0].Text;
            }
            if (mainList.SelectedItems.Count > 0)
            {
                SelectedTemplate = mainList.SelectedItems[0].Tag.ToString();
            }

            this.Close();
        }

        /// <summary>
        /// Clicking in either list clears the other list's selection, which keeps the two choices
        /// exclusive for OKButton_Click.
        /// </summary>
        private void existingFilesList_MouseUp(object sender, MouseEventArgs e)
        {
            mainList.SelectedItems.Clear();
        }

        private void mainList_MouseUp(object sender, MouseEventArgs e)
        {
            existingFilesList.SelectedItems.Clear();
        }
    }

    /// <summary>
    /// Holds the template entries that Init lists and EditTemplates edits and saves.
    /// </summary>
    [Serializable]
    public class AppTemplates
    {
        public AppTemplate[] Templates;

        [Serializable]
        public class AppTemplate
        {
            public string Title;
            /// <summary>
            /// Icon supplies the ImageIndex used for the template's item in the main list.
            /// </summary>
            public LargeImageReference Icon;
            public string Filename;
            public string Description;
        }
    }

}
