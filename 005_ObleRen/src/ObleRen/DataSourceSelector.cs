/*
 * Lets the user point a QueryClient's connection at a data source and adjust its settings. Init
 * takes the current value, creating a new QueryClient and QueryView when either is missing, and
 * shows the connection in the property editor. Selections in the schema navigator are cached and
 * copied onto the connection's Path, Source and TypeName only when Set is clicked. Auto-Setup
 * resolves that Source, reads its result schema and generates the view's columns. The reflection
 * helpers build a tree of objects, properties and fields whose types implement source interfaces,
 * tagging each node with a dotted path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ZenriNex;
using System.Collections.Generic;
using Radeo.Utilities;

namespace ObleRen
{
	public class DataSourceSelector : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private Workspace owner;
		private System.Windows.Forms.Label label1;
		private PropertyEditor MainProps;
		private System.Windows.Forms.CheckBox SubscribeCheckbox;
		private IPropertyEditor ownerPropertyEditor;
		private ObjectSchemaNavigator SchemaNav;
		private Button SetDataSourceButton;
		private Button AutoSetupButton;

        public object SelectedDataSource
        {
            get
            {
                return client;
            }
            set
            {
                // The value must be a QueryClient; the property editor is repointed at its
                // connection so the panel shows the new client's settings.
                client = (QueryClient)value;
                MainProps.SelectedObject = client.Connection;
            }
        }
        public DataSourceSelector()
        {
            InitializeComponent();
        }
        public DataSourceSelector(Workspace owner, System.Windows.Forms.Design.IWindowsFormsEditorService serv, object val, PropertyEditor propEd)
            : this()
		{
			// Both fields are stored before Init runs, because Init reads owner.PicLookup and
			// ownerPropertyEditor.
			ownerPropertyEditor = propEd;
			this.owner = owner;
			Init(owner.Root, val);
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        string GetName(object obj)
        {
            string name = AppSharp.XAML.Compiler.GetObjectName(obj);
            if (name == null)
            {
                name = "(noname)";
            }
            return name;
        }
        bool IsDataSource(Type tp)
        {
            // GetInterfaces includes interfaces inherited from base types, so a type matches
            // through any of the three.
            foreach (Type it in tp.GetInterfaces())
            {
                if (it == typeof(IQuerySourceSession) || it == typeof(IAction) || it == typeof(ICalcQuerySource))
                    return true;
            }
            return false;
        }
        
		/// <summary>
		/// Joins with a dot unless the path is null or empty: Combine("", "Grid1") gives "Grid1",
		/// and Combine("Sheet1", "Grid1") gives "Sheet1.Grid1".
		/// </summary>
		string Combine(string path, string item)
		{
			if (path != null && path != "")
			{
				path = path + "." + item;
			}
			else
			{
				path = item;
			}
			return path;
		}
		/// <summary>
		/// Adds a node for the object itself when it is a query session, then one for each public
		/// property or field whose type is a data source. It returns whether any node was added so
		/// the caller can drop empty branches.
		/// </summary>
		bool GwsFindProperties(string path, object ctl, TreeNodeCollection nodes)
		{
			bool any = false;
            string name = GetName(ctl);
            if (ctl is IQuerySourceSession)
            {
                any = true;
                TreeNode aux = nodes.Add(name);
                aux.Tag = Combine(path, name);
            }

            foreach (System.Reflection.PropertyInfo prop in ctl.GetType().GetProperties())
			{
				if (IsDataSource(prop.PropertyType))
				{
					any = true;
					TreeNode aux = nodes.Add(prop.Name);
					aux.Tag = Combine(path, prop.Name);
				}
			}
			foreach(System.Reflection.FieldInfo field in ctl.GetType().GetFields())
			{
				if (IsDataSource(field.FieldType))
				{
					any = true;
					TreeNode aux = nodes.Add(field.Name);
					aux.Tag = Combine(path, field.Name);
				}
			}
			return any;
		}
		void GwsFindControls(string path, ICollection ctls, TreeNodeCollection nodes)
		{
			foreach (object ctl in ctls)
			{
				string name = null;
				if (ctl is Control)
				{
					// Controls are labelled by their Name; other objects fall back to their type
					// name, so sibling objects of the same type get identical labels and paths.
					name = ((Control)ctl).Name;
				}
				else
				{
					name = ctl.GetType().Name;
				}
				TreeNode aux = nodes.Add(name);
				aux.Tag = Combine(path, name);
				bool any = GwsFindProperties(aux.Tag.ToString(), ctl, aux.Nodes);
				// Containers are always kept and expanded, even when no descendant turns out to
				// hold a data source.
				if (ctl is IObjectContainer)
				{
					any = true;
					GwsFindControls(aux.Tag.ToString(), (object[])((IObjectContainer)ctl).ContainedObjects, aux.Nodes);
				}
				if (!any)
				{
					aux.Remove();
				}
				else
				{
					aux.Expand();
				}
			}			
		}
        public void GetWorksheetTree(ICollection ctls, TreeNodeCollection nodes)
        {
            string path = "";
            GwsFindControls(path, ctls, nodes);
        }

        private Hashtable pathLookup = new Hashtable();
        QueryClient client;
        /// <summary>
        /// Holds the most recent navigator selection; it stays null until the user picks something,
        /// and nothing is applied until Set is clicked.
        /// </summary>
        ObjectSchemaNavigator.SelectionChangeEventArgs lastDataSourceSelArgs;
        
        public void Init(object root, object currentVal)
        {
            client = (QueryClient)currentVal;
            MainProps.Init(owner.PicLookup, owner);
            SchemaNav.Init(owner, owner.PicLookup);
            MainProps.ParentPropertyEditor = ownerPropertyEditor;
            if (client == null)
            {
                client = new ZenriNex.QueryClient(owner);
            }
            if (client.Connection == null)
            {
                client.Connection = new ZenriNex.QueryView();
            }
            // The client and connection are created first, so the editor is never handed a null
            // connection.
            MainProps.SelectedObject = client.Connection;
			// Assigning Checked raises CheckedChanged only when the value changes, and the handler
			// then writes the same value back to the client.
			SubscribeCheckbox.Checked = client.RealtimeQuery;
  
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
            this.label1 = new System.Windows.Forms.Label();
            this.MainProps = new ObleRen.PropertyEditor();
            this.SubscribeCheckbox = new System.Windows.Forms.CheckBox();
            this.SchemaNav = new ObleRen.ObjectSchemaNavigator();
            this.SetDataSourceButton = new System.Windows.Forms.Button();
            this.AutoSetupButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelButton.Location = new System.Drawing.Point(371, 366);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(85, 25);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(275, 366);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(85, 25);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select the data source:";
            // 
            // MainProps
            // 
            this.MainProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainProps.Location = new System.Drawing.Point(250, 24);
            this.MainProps.Name = "MainProps";
            this.MainProps.ParentPropertyEditor = null;
            this.MainProps.SelectedObject = null;
            this.MainProps.SelectedObjectExtended1 = null;
            this.MainProps.Size = new System.Drawing.Size(204, 334);
            this.MainProps.TabIndex = 5;
            // 
            // SubscribeCheckbox
            // 
            this.SubscribeCheckbox.Location = new System.Drawing.Point(11, 366);
            this.SubscribeCheckbox.Name = "SubscribeCheckbox";
            this.SubscribeCheckbox.Size = new System.Drawing.Size(86, 14);
            this.SubscribeCheckbox.TabIndex = 6;
            this.SubscribeCheckbox.Text = "Updates";
            this.SubscribeCheckbox.CheckedChanged += new System.EventHandler(this.SubscribeCheckbox_CheckedChanged);
            // 
            // SchemaNav
            // 
            this.SchemaNav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.SchemaNav.Location = new System.Drawing.Point(11, 29);
            this.SchemaNav.Name = "SchemaNav";
            this.SchemaNav.Size = new System.Drawing.Size(231, 325);
            this.SchemaNav.TabIndex = 7;
            this.SchemaNav.SelectionChange += new ObleRen.ObjectSchemaNavigator.SelectionChangeEventHandler(this.SchemaNav_SelectionChange);
            // 
            // SetDataSourceButton
            // 
            this.SetDataSourceButton.Location = new System.Drawing.Point(195, 365);
            this.SetDataSourceButton.Name = "SetDataSourceButton";
            this.SetDataSourceButton.Size = new System.Drawing.Size(49, 24);
            this.SetDataSourceButton.TabIndex = 8;
            this.SetDataSourceButton.Text = "Set >>";
            this.SetDataSourceButton.Click += new System.EventHandler(this.SetDataSourceButton_Click);
            // 
            // AutoSetupButton
            // 
            this.AutoSetupButton.Location = new System.Drawing.Point(99, 365);
            this.AutoSetupButton.Name = "AutoSetupButton";
            this.AutoSetupButton.Size = new System.Drawing.Size(86, 24);
            this.AutoSetupButton.TabIndex = 8;
            this.AutoSetupButton.Text = "Auto-Setup";
            this.AutoSetupButton.Click += new System.EventHandler(this.AutoSetupButton_Click);
            // 
            // DataSourceSelector
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(465, 400);
            this.ControlBox = false;
            this.Controls.Add(this.SetDataSourceButton);
            this.Controls.Add(this.SchemaNav);
            this.Controls.Add(this.SubscribeCheckbox);
            this.Controls.Add(this.MainProps);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.AutoSetupButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSourceSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Source Selector";
            this.Load += new System.EventHandler(this.DataSourceSelector_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OK and Cancel both only hide the form. Edits were already written to the client, so the
		/// client keeps them either way.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void DataSourceSelector_Load(object sender, System.EventArgs e)
		{
		}

        private void SchemaNav_SelectionChange(object sender, ObjectSchemaNavigator.SelectionChangeEventArgs args)
        {
            lastDataSourceSelArgs = args;
        }

        private void SetDataSourceButton_Click(object sender, EventArgs e)
        {
            if (lastDataSourceSelArgs == null)
            {
                return;
            }
            // The connection's Path, Source and TypeName are copied from the same cached
            // selection.
            client.Connection.Path = lastDataSourceSelArgs.Path;
            client.Connection.Source = lastDataSourceSelArgs.ObjectPath;
            client.Connection.TypeName = lastDataSourceSelArgs.TypeName;
            // Refresh is needed because the connection was changed directly rather than through
            // the editor.
            MainProps.Refresh();
        }

        private void SubscribeCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            client.RealtimeQuery = SubscribeCheckbox.Checked;
        }

        private void AutoSetupButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Automatically setup this view's children?", "Auto-Setup", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                QueryView v = client.Connection;
                // The Source set by the Set button is resolved through the workspace, and the
                // result must implement IQuerySourceSession.
                IQuerySourceSession ds = (IQuerySourceSession)owner.Resolve(v.Source);
                QuerySource qs = ds.StartSession();
                string msg;
                Schema def;
                ((ISchemaSource)ds).GetQueryResultSchema(out def, out msg);
                // Columns are generated from the schema before AutoSetup runs.
                QueryView.GenerateSelectedColsForView(v, def);

                v.AutoSetup(owner);

                MessageBox.Show(this, "Setup complete.");
            }
        }
	}
}
