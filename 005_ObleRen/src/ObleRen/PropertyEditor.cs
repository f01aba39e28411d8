/*
 * Provides a property-editing control with three tabs: a PropertyGrid page, a Links page that the
 * constructor removes from view, and an Xml page. Setting SelectedObject wraps the object in a
 * PropAdapter for the grid and reloads the links list from the extended-properties host's
 * LinkManager. Grid edits are written through ExtPropertiesMgr.Set on the object that owns the
 * changed item, and then PropertyValueChanged is raised. Links are created and edited through a
 * PropLinkEditor dialog, whose dotted property path is split into SourcePath and PropertyName.
 * QueueRestart defers one restart call to a 20 ms timer tick. The static PopupEditor and EditField
 * host the editor in a modal form or run a type editor for a single property.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ObleRen;
using calrora;
using Radeo.Utilities;
using ZenriNex;
using AppSharp.XAML;

namespace ObleRen
{
    public class PropertyEditor : System.Windows.Forms.UserControl, IPropertyEditorChild, IPropertyEditor
    {
        private object parentObject;
        /// <summary>
        /// Source of the LinkManager for the links list; while it is null, SetSelectedObject loads
        /// no links.
        /// </summary>
        private Radeo.Utilities.IExtendedProperties selectedObjectExtended1;
        /// <summary>
        /// Handed to every PropAdapter created here; Init also pushes it into the adapter already
        /// shown in the grid.
        /// </summary>
        internal ImageLookup imageLookup;
        public Workspace Workspace;
        private System.Windows.Forms.TabPage xmlPage;
        private System.Windows.Forms.TextBox xmlTextBox;
        private IPropertyEditor parentPropertyEditor;
        private System.Windows.Forms.PropertyGrid properties;
        public event EventHandler PropertyValueChanged;
        private System.Windows.Forms.Timer QueueRestartTimer;
        private System.Windows.Forms.TabControl tabCtl;
        private System.Windows.Forms.TabPage propPage;
        private System.Windows.Forms.TabPage linkPage;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.ListBox linksListBox;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Static list, so it is shared by every PropertyEditor instance.
        /// </summary>
        static internal ArrayList TypeCache = new ArrayList();

        public IPropertyEditor ParentPropertyEditor
        {
            get { return parentPropertyEditor; }
            set { parentPropertyEditor = value; }
        }

        /// <summary>
        /// Needs a selected grid item. A top-level item belongs to SelectedObject; a nested item
        /// belongs to its parent's value, unwrapped from a PropAdapter when it is one.
        /// </summary>
        public object GetObjectOfSelectedGridItem()
        {
            if (this.properties.SelectedGridItem.Parent == null)
                return this.SelectedObject;
            object owner = this.properties.SelectedGridItem.Parent.Value;
            if (owner is PropAdapter)
                owner = ((PropAdapter)owner).Owner;
            return owner;
        }

        public IExtendedProperties SelectedObjectExtended1
        {
            get { return selectedObjectExtended1; }
            set { selectedObjectExtended1 = value; }
        }

        public PropertyEditor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Only the tab is hidden: linkPage, its list box and its button handlers still exist,
            // and the list is still filled by SetSelectedObject.
            tabCtl.TabPages.Remove(this.linkPage);
        }

        /// <summary>
        /// Can be called before or after an object is selected; when an adapter is already in the
        /// grid, it receives the new image lookup.
        /// </summary>
        public void Init(ImageLookup imageLookup, Workspace space)
        {
            this.imageLookup = imageLookup;
            this.Workspace = space;
            if (this.properties != null &&
                this.properties.SelectedObject is PropAdapter)
            {
                PropAdapter pa = (PropAdapter)this.properties.SelectedObject;
                pa.imageLookup = imageLookup;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.properties = new System.Windows.Forms.PropertyGrid();
            this.QueueRestartTimer = new System.Windows.Forms.Timer(this.components);
            this.tabCtl = new System.Windows.Forms.TabControl();
            this.propPage = new System.Windows.Forms.TabPage();
            this.linkPage = new System.Windows.Forms.TabPage();
            this.AddButton = new System.Windows.Forms.Button();
            this.linksListBox = new System.Windows.Forms.ListBox();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.xmlPage = new System.Windows.Forms.TabPage();
            this.xmlTextBox = new System.Windows.Forms.TextBox();
            this.tabCtl.SuspendLayout();
            this.propPage.SuspendLayout();
            this.linkPage.SuspendLayout();
            this.xmlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // properties
            // 
            this.properties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.properties.CommandsVisibleIfAvailable = true;
            this.properties.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.properties.HelpVisible = false;
            this.properties.LargeButtons = false;
            this.properties.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.properties.Location = new System.Drawing.Point(0, 2);
            this.properties.Name = "properties";
            this.properties.Size = new System.Drawing.Size(428, 271);
            this.properties.TabIndex = 0;
            this.properties.Text = "propertyGrid1";
            this.properties.ToolbarVisible = false;
            this.properties.ViewBackColor = System.Drawing.SystemColors.Window;
            this.properties.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.properties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.properties_PropertyValueChanged);
            // 
            // QueueRestartTimer
            // 
            this.QueueRestartTimer.Interval = 20;
            this.QueueRestartTimer.Tick += new System.EventHandler(this.QueueRestartTimer_Tick);
            // 
            // tabCtl
            // 
            this.tabCtl.Controls.Add(this.propPage);
            this.tabCtl.Controls.Add(this.linkPage);
            this.tabCtl.Controls.Add(this.xmlPage);
            this.tabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtl.Location = new System.Drawing.Point(0, 0);
            this.tabCtl.Name = "tabCtl";
            this.tabCtl.SelectedIndex = 0;
            this.tabCtl.Size = new System.Drawing.Size(437, 303);
            this.tabCtl.TabIndex = 1;
            this.tabCtl.SelectedIndexChanged += new System.EventHandler(this.tabCtl_SelectedIndexChanged);
            // 
            // propPage
            // 
            this.propPage.Controls.Add(this.properties);
            this.propPage.Location = new System.Drawing.Point(4, 22);
            this.propPage.Name = "propPage";
            this.propPage.Size = new System.Drawing.Size(429, 277);
            this.propPage.TabIndex = 0;
            this.propPage.Text = "Properties";
            // 
            // linkPage
            // 
            this.linkPage.Controls.Add(this.AddButton);
            this.linkPage.Controls.Add(this.linksListBox);
            this.linkPage.Controls.Add(this.RemoveButton);
            this.linkPage.Location = new System.Drawing.Point(4, 22);
            this.linkPage.Name = "linkPage";
            this.linkPage.Size = new System.Drawing.Size(429, 277);
            this.linkPage.TabIndex = 1;
            this.linkPage.Text = "Links";
            // 
            // AddButton
            // 
            this.AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AddButton.Location = new System.Drawing.Point(5, 4);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(55, 21);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // linksListBox
            // 
            this.linksListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linksListBox.IntegralHeight = false;
            this.linksListBox.Location = new System.Drawing.Point(4, 29);
            this.linksListBox.Name = "linksListBox";
            this.linksListBox.Size = new System.Drawing.Size(420, 246);
            this.linksListBox.TabIndex = 0;
            this.linksListBox.DoubleClick += new System.EventHandler(this.linksListBox_DoubleClick);
            // 
            // RemoveButton
            // 
            this.RemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RemoveButton.Location = new System.Drawing.Point(65, 4);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(70, 21);
            this.RemoveButton.TabIndex = 1;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // xmlPage
            // 
            this.xmlPage.Controls.Add(this.xmlTextBox);
            this.xmlPage.Location = new System.Drawing.Point(4, 22);
            this.xmlPage.Name = "xmlPage";
            this.xmlPage.Size = new System.Drawing.Size(429, 277);
            this.xmlPage.TabIndex = 2;
            this.xmlPage.Text = "Xml";
            // 
            // xmlTextBox
            // 
            this.xmlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xmlTextBox.Location = new System.Drawing.Point(9, 5);
            this.xmlTextBox.Multiline = true;
            this.xmlTextBox.Name = "xmlTextBox";
            this.xmlTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.xmlTextBox.Size = new System.Drawing.Size(412, 265);
            this.xmlTextBox.TabIndex = 0;
            this.xmlTextBox.Text = "";
            // 
            // PropertyEditor
            // 
            this.Controls.Add(this.tabCtl);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(437, 303);
            this.tabCtl.ResumeLayout(false);
            this.propPage.ResumeLayout(false);
            this.linkPage.ResumeLayout(false);
            this.xmlPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
        }

        // assign new value to prop: sprite.Image.ScopeImage = "green.gif"
        private void properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Nested items are written to their parent's value rather than to the root. In the
            // example above, Set receives the Image object and the name ScopeImage. A PropAdapter
            // is replaced by its Owner so that Set gets the real object.
            object obj = null;
            if (e.ChangedItem.Parent != null && e.ChangedItem.Parent.Value != null)
                obj = e.ChangedItem.Parent.Value;
            else
                obj = this.properties.SelectedObject;
            if (obj is PropAdapter)
            {
                PropAdapter pa = (PropAdapter)obj;
                obj = pa.Owner;
            }
            // A new manager is built on each change; SelectedObject becomes null here unless it is
            // a Control.
            ExtPropertiesMgr xam = new ExtPropertiesMgr(
                this.SelectedObjectExtended1, this.SelectedObject as System.Windows.Forms.Control);
            xam.Set(obj, e.ChangedItem.PropertyDescriptor.Name,
                e.ChangedItem.Value);

            // Raised only after the value has been stored, so listeners see the updated object.
            if (PropertyValueChanged!=null)
                PropertyValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Scans from the end, so the most recently added instance of exactly tp wins; instances of
        /// subclasses do not match, and null means no entry.
        /// </summary>
        public object LookupObjectInTypeCache(Type tp)
        {
            for (int i = TypeCache.Count - 1; i >= 0; i--)
            {
                if (TypeCache[i].GetType() == tp)
                {
                    return TypeCache[i];
                }
            }
            return null;
        }
        
        public void Refresh()
        {
            this.properties.Refresh();
        }

        #region IPropertyEditor Members

        /// <summary>
        /// Value of the grid's selected item; requires a selection.
        /// </summary>
        public object SelectedPropertyObject
        {
            get 
			{ 
				return properties.SelectedGridItem.Value; 
			}
        }
        /// <summary>
        /// Returns the value of a public SelectedObject property on the selected object when it has
        /// one, the object itself when it does not, and null when nothing is selected.
        /// </summary>
        public object SelectedObjectForContainer
        {
            get
            {
                if (SelectedObject == null)
                    return null;
                else
                {
                    string prop = "SelectedObject"; 
                    // do not force it because using the
                    // root of the structure may incorrectly
                    // refer to Form.SelectedObject.
                    // For example:
                    // TextBox.Control.SelectedObject
                    //
                    // its a hack, need to find the (static) 
                    // property that serves us.
                    if (SelectedObject.GetType().GetProperty(prop) != null)
                    {
                        return SelectedObject.GetType().GetProperty(prop).GetValue(
                            SelectedObject, new object[0]);
                    }
                    else
                    {
                        return SelectedObject;
                    }
                }
            }
        }

        /// <summary>
        /// Minimal service provider for UITypeEditor.EditValue. It answers only the
        /// IWindowsFormsEditorService request, returning itself, and its ShowDialog shows the
        /// dialog modally over owner. DropDownControl and CloseDropDown do nothing.
        /// </summary>
        public class ServiceProv : IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
        {
            public IWin32Window owner;
            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
                    return this;
                return null;
            }
            public void DropDownControl(Control control)
            {
            }

            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form dialog)
            {
                return dialog.ShowDialog(this.owner);
            }
        }


        /// <summary>
        /// A temporary PropertyEditor exists only to build the PropAdapter that lists obj's
        /// property descriptors. For a descriptor named fieldName that has no UITypeEditor, a form
        /// hosting the editor opens on the owner of the field's value, which must be a PropAdapter.
        /// Otherwise the type editor's result is written back through the descriptor. The method
        /// returns null on every path.
        /// </summary>
        public static object EditField(Workspace wspace, ImageLookup images, Control owner, 
			object obj, string fieldName)
        {
            ServiceProv prov = new ServiceProv();
            // Dialogs opened by type editors are parented to the workspace.
            prov.owner = wspace;
        
            PropertyEditor pe = new PropertyEditor();
            pe.Init(images, wspace);
            PropAdapter pa = new PropAdapter(pe, null, obj, images);
            foreach (PropertyDescriptor pd in pa.GetProperties())
            {
                if (pd.Name == fieldName)
                {
                    UITypeEditor ed = pd.GetEditor(typeof(UITypeEditor))
                        as UITypeEditor;
                    if (ed == null)
                    {
                        System.Windows.Forms.Form f = new Form();
                        f.Controls.Add(pe);
                        pe.Dock = DockStyle.Fill;
                        pe.SelectedObject = (pd.GetValue(obj) as PropAdapter).Owner; 
                        f.ShowDialog(wspace);
                    }
                    else
                    {
                        pd.SetValue(obj, ed.EditValue(null, prov, pd.GetValue(obj)));
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Returns early when the grid already shows this same instance, keeping the grid state and
        /// the links list. Otherwise it creates a new adapter bound to an ExtPropertiesMgr for val.
        /// It then refills the links from the LinkManager, keyed by the name that
        /// SaveHelper.GetObjectName gives val.
        /// </summary>
        private void SetSelectedObject(object val)
        {
            PropAdapter pa = properties.SelectedObject as PropAdapter;
            if (pa != null && pa.Owner == val)
                return;
            ExtPropertiesMgr xam = new ExtPropertiesMgr(
                this.SelectedObjectExtended1, val as System.Windows.Forms.Control);
            properties.SelectedObject = new PropAdapter(this, xam, val, imageLookup);
            linksListBox.Items.Clear();
            if (this.SelectedObjectExtended1 != null)
            {
                PropertyLinkManager m = this.SelectedObjectExtended1.LinkManager;
                foreach (PropertyLink link in m.GetLinks(SaveHelper.GetObjectName(val, true, true)))
                {
                    linksListBox.Items.Add(link);
                }
            }
        }

        /// <summary>
        /// The getter returns null whenever the grid does not hold a PropAdapter.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                PropAdapter pa = this.properties.SelectedObject as PropAdapter;
                if (pa == null) return null;
                return pa.Owner;
            }
            set
            {
                SetSelectedObject(value);
            }
        }

        public void PropertyEditorInit(object parentObject)
        {
            this.parentObject = parentObject;
        }

        #endregion

        #region IPropertyEditor Members


        /// <summary>
        /// Only one restart can be pending: a second QueueRestart before the tick replaces the
        /// first one's object and tag.
        /// </summary>
        public IRestartable PendingRestartObject;
        public object PendingRestartObjectTag;
        public void QueueRestart(IRestartable res, object tag)
        {
            PendingRestartObject = res;
            PendingRestartObjectTag = tag;
            QueueRestartTimer.Enabled = true;
        }

        #endregion

        /// <summary>
        /// The timer is disabled first, so each queue fires once. The pending fields are cleared
        /// only after a successful restart. On an exception the message is shown and the fields
        /// stay set with the timer off, so the call runs again only after a new QueueRestart.
        /// </summary>
        private void QueueRestartTimer_Tick(object sender, EventArgs e)
        {
            try 
            {
                this.QueueRestartTimer.Enabled = false;
                IRestartable res = this.PendingRestartObject;
                res.RestartOnPropertyChange(this.PendingRestartObjectTag);
                this.PendingRestartObject = null;
                this.PendingRestartObjectTag = null;
            } 
            catch (Exception exc) 
            {
                MessageBox.Show(this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The link is removed from the manager and from the list together, and only when a
        /// LinkManager is present.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (this.linksListBox.SelectedItem != null)
            {
                PropertyLink link = (PropertyLink)this.linksListBox.SelectedItem;
                Radeo.Utilities.PropertyLinkManager m = this.SelectedObjectExtended1.LinkManager;
                if (m != null)
                {
                    m.RemoveLink(link);
                    this.linksListBox.Items.Remove(link);
                }
            }
        }

        /// <summary>
        /// Collects the names of public instance fields, then public instance properties, declared
        /// directly on the owner's type; inherited members are excluded.
        /// </summary>
        private string[] GetPropertyNameList()
        {
            PropLinkEditor ed = new PropLinkEditor();
            PropAdapter pa = (PropAdapter)this.properties.SelectedObject;
            ArrayList result = new ArrayList();
            foreach (FieldInfo fi in pa.Owner.GetType().GetFields(
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                result.Add(fi.Name);
            }
            foreach (PropertyInfo pi in pa.Owner.GetType().GetProperties(
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                result.Add(pi.Name);
            }
            return (string[])result.ToArray(typeof(string));
        }
        /// <summary>
        /// Opens the link dialog on the grid's owner, starting at the selected grid item's property
        /// name with no target.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            Radeo.Utilities.PropertyLinkManager m = this.SelectedObjectExtended1.LinkManager;
            if (m != null)
            {
                PropLinkEditor ed = new PropLinkEditor();
                PropAdapter pa = (PropAdapter)this.properties.SelectedObject;

                ed.Init(this.Workspace, 
                    this.properties.SelectedGridItem.PropertyDescriptor.Name,
                    pa.Owner, 
                    null);
                if (ed.ShowDialog(this) == DialogResult.OK)
                {
                    PropertyLink link = new PropertyLink();
                    // Example: CurrProperty "Image.ScopeImage" gives PropertyName "ScopeImage" and
                    // SourcePath "Image". A single segment such as "Text" gives SourcePath "",
                    // because Join with a count of 0 returns an empty string. TargetPath stays
                    // null unless a workspace node was chosen.
                    string[] stringLink = ed.CurrProperty.Split('.');
                    link.PropertyName = stringLink[stringLink.Length - 1];
                    link.SourcePath = System.String.Join(".", stringLink, 0, stringLink.Length - 1);
                    link.TargetPath = ed.CurrVal; 
                    m.AddLink(link);
                    this.linksListBox.Items.Add(link);
                }
            }
        }

        /// <summary>
        /// host must also be a Workspace because of the cast. Init and the extended host are set
        /// before SelectedObject, so the first adapter gets the image lookup and the links list is
        /// loaded; the call then blocks until the form closes.
        /// </summary>
        public static void PopupEditor(System.Windows.Forms.IWin32Window owner,
			string title, object obj, IQueryEngineHost host, Radeo.Utilities.IExtendedProperties extPropHost)
        {

            Form f = new Form();
            f.Text = title;
            PropertyEditor p = new PropertyEditor();
            p.CreateControl();
            p.Dock = DockStyle.Fill;
            p.Init(host.GetPictureLibrary(), (Workspace)host);
            p.SelectedObjectExtended1 = extPropHost;
            p.SelectedObject = obj;
            f.Controls.Add(p);
            p.Show();

            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog(owner);
        }



        /// <summary>
        /// Without an extended-properties host, the links list stays empty.
        /// </summary>
        public static void PopupEditor(System.Windows.Forms.IWin32Window owner, string title,
			object obj, IQueryEngineHost host)
        {
            PopupEditor(owner, title, obj, host, null);
        }


        private void linksListBox_DoubleClick(object sender, EventArgs e)
        {
            if (this.linksListBox.SelectedItem != null)
            {
                PropertyLink link = (PropertyLink)this.linksListBox.SelectedItem;
                // The old key is captured first because the same link object is changed in place,
                // and UpdateLink needs the key it was stored under.
                string oldSource = link.SourcePath;
                string oldProp = link.PropertyName;
                Radeo.Utilities.PropertyLinkManager m = this.SelectedObjectExtended1.LinkManager;
                if (m != null)
                {PropLinkEditor ed = new PropLinkEditor();
                    PropAdapter pa = (PropAdapter)this.properties.SelectedObject;
                    // The dialog starts at SourcePath joined to PropertyName; an empty SourcePath
                    // gives a leading dot.
                    ed.Init(this.Workspace, link.SourcePath + "." + link.PropertyName, pa.Owner, link.TargetPath);
                    if (ed.ShowDialog(this) == DialogResult.OK)
                    {
                        string[] stringLink = ed.CurrProperty.Split('.');
                        link.PropertyName = stringLink[stringLink.Length - 1];
                        link.SourcePath = System.String.Join(".", stringLink, 0, stringLink.Length - 1);
                        link.TargetPath = ed.CurrVal;
                        m.UpdateLink(oldSource, oldProp, link);
                        // Removing and re-adding the link moves it to the end of the list and
                        // redraws its text.
                        this.linksListBox.Items.Remove(link);
                        this.linksListBox.Items.Add(link);
                        this.linksListBox.SelectedItem = link;
                    }
                }
            }
        }

        /// <summary>
        /// The XML is rebuilt each time the Xml tab is selected. The box is cleared first so no
        /// stale text remains, and a failed save shows the exception message in parentheses
        /// instead.
        /// </summary>
        private void tabCtl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabCtl.SelectedTab == this.xmlPage)
            {
                this.xmlTextBox.Text = "";
                object selObject = this.SelectedObject;
                StringWriter sw = new System.IO.StringWriter();
                try
                {
                    ObleRen.Workspace.SaveObject(sw, selObject, false);
                    this.xmlTextBox.Text = sw.ToString();
                }
                catch (Exception ex)
                {
                    this.xmlTextBox.Text = "(" + ex.Message + ")";
                }

            }
        }

    }
}
