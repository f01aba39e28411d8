/*
 * Shows the system schema in an ObjectSchemaNavigator tree, offers that schema to other components
 * as a schema source, and lets the user hide fields. The host hands itself over through
 * OnLoadComplete, which only stores it and starts a one-second timer. The first tick then
 * initialises the tree, loads the schema once and sets up SelectedItem, an XML file database.
 * SelectedItem's data store receives the path of whatever node is selected or dragged. Selection
 * and drag events also keep their arguments in currSelection, which the Hide Field menu reads
 * later. Hidden fields live in userSettings. Assigning UserSettings pushes them to the tree and
 * reloads it through the refresh path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calrora;
using Radeo.Utilities;
using ZenriNex;
using XmlDbAdapter;

namespace ObleRen
{
    [Serializable()]
    public class SchemaNavigator : UserControl, ICeliumClient, IProvidesSchema, ISchemaSource, ISupportsUserSettings
    {
        /// <summary>
        /// Stays null until OnLoadComplete runs. The tick handler and RetrieveSchema check it, but
        /// the drag and menu handlers call through it directly.
        /// </summary>
        private IQueryEngineHost host;
        private ObjectSchemaNavigator schemaSel;
        private Button refreshButton;
        private IContainer components;
        /// <summary>
        /// SetUpSelection writes SourceObject and SourcePath entries into its data store. The timer
        /// tick gives it the schema and the root type SchemaItem.
        /// </summary>
        public XmlFileDb SelectedItem = new XmlFileDb();

        /// <summary>
        /// Copied to the tree only in OnLoadComplete, so a change shows after the next load or
        /// refresh.
        /// </summary>
        [Description("The path to the object that should be the root of the navigator")]
        public String RootAtObject;

        private Timer delayedStartupTimer;
        /// <summary>
        /// Arguments of the last selection or drag. It is null until the user picks a node, which
        /// menuHideField_Click checks before using it.
        /// </summary>
        private ObjectSchemaNavigator.SelectionChangeEventArgs currSelection;
        ContextMenu popupMenu;
        private MenuItem menuHideField;
        private MenuItem menuShowHiddenFields;
        private Schema schema;
        /// <summary>
        /// Set as soon as RetrieveSchema gets past its host check, even if GetSystemSchema returned
        /// null. The schema is therefore fetched at most once, and a refresh reuses it.
        /// </summary>
        private Boolean loadedSchema = false;
        SchemaNavigatorUserSettings userSettings = new SchemaNavigatorUserSettings();

        public SchemaNavigator()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.schemaSel = new ObleRen.ObjectSchemaNavigator();
            this.refreshButton = new System.Windows.Forms.Button();
            this.delayedStartupTimer = new System.Windows.Forms.Timer(this.components);
            this.popupMenu = new System.Windows.Forms.ContextMenu();
            this.menuHideField = new System.Windows.Forms.MenuItem();
            this.menuShowHiddenFields = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // schemaSel
            // 
            this.schemaSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaSel.Location = new System.Drawing.Point(3, 2);
            this.schemaSel.Name = "schemaSel";
            this.schemaSel.Size = new System.Drawing.Size(213, 285);
            this.schemaSel.TabIndex = 0;
            this.schemaSel.ItemMouseDown += new System.Windows.Forms.MouseEventHandler(this.schemaSel_ItemMouseDown);
            this.schemaSel.ItemDrag += new ObleRen.ObjectSchemaNavigator.SelectionChangeEventHandler(this.schemaSel_ItemDrag);
            this.schemaSel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.schemaSel_MouseDown);
            this.schemaSel.SelectionChange += new ObleRen.ObjectSchemaNavigator.SelectionChangeEventHandler(this.schemaSel_SelectionChange);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.refreshButton.Location = new System.Drawing.Point(4, 290);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(73, 19);
            this.refreshButton.TabIndex = 6;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // delayedStartupTimer
            // 
            this.delayedStartupTimer.Interval = 1000;
            this.delayedStartupTimer.Tick += new System.EventHandler(this.delayedStartupTimer_Tick);
            // 
            // popupMenu
            // 
            this.popupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHideField,
            this.menuShowHiddenFields});
            // 
            // menuHideField
            // 
            this.menuHideField.Index = 0;
            this.menuHideField.Text = "Hide Field";
            this.menuHideField.Click += new System.EventHandler(this.menuHideField_Click);
            // 
            // menuShowHiddenFields
            // 
            this.menuShowHiddenFields.Index = 1;
            this.menuShowHiddenFields.Text = "Show Hidden Fields...";
            this.menuShowHiddenFields.Click += new System.EventHandler(this.menuShowHiddenFields_Click);
            // 
            // SchemaNavigator
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.schemaSel);
            this.Name = "SchemaNavigator";
            this.Size = new System.Drawing.Size(216, 315);
            this.Load += new System.EventHandler(this.SchemaNavigator_Load);
            this.ResumeLayout(false);

        }

        private void SchemaNavigator_Load(object sender, EventArgs e)
        {
        }

        #region ICeliumClient Members

        /// <summary>
        /// Real setup is deferred to the timer tick a second later. refreshButton_Click calls this
        /// again with the stored host to rebuild the tree.
        /// </summary>
        public void OnLoadComplete(IQueryEngineHost ws)
        {
            host = ws;
            delayedStartupTimer.Enabled = true;
            schemaSel.RootAtObject = RootAtObject;
        }

        #endregion

        void schemaSel_SelectionChange(object sender, ObjectSchemaNavigator.SelectionChangeEventArgs args)
        {
            currSelection = args;
            SetUpSelection();
        }

        /// <summary>
        /// currSelection must already be set, as both callers do just before calling this. It
        /// stores the selected object path and the path inside that object.
        /// </summary>
        void SetUpSelection()
        {
            XmlInfoSet set = (XmlInfoSet)SelectedItem.GetDataStore();
            set["SourceObject"] = currSelection.ObjectPath;
            set["SourcePath"] = currSelection.Path;
        }

        #region Node Management

        void addButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the tree and replays the load, so the timer rebuilds it. The cached schema and
        /// loadedSchema are kept.
        /// </summary>
        void refreshButton_Click(object sender, EventArgs e)
        {
            schemaSel.Clear();
            OnLoadComplete(host);
        }

        /// <summary>
        /// With no host it returns without setting loadedSchema, so a later read of Schema or
        /// SchemaElementName tries again.
        /// </summary>
        void RetrieveSchema()
        {
            if (host == null)
            {
                return;
            }
            
            schema = Schema.GetSystemSchema();
            loadedSchema = true;
        }

        #endregion

        /// <summary>
        /// The selection is updated first so SelectedItem carries the dragged path. The drag then
        /// offers a clipboard source for the root ("/") of SelectedItem, typed by its schema root
        /// and located through the host's object path for SelectedItem.
        /// </summary>
        void schemaSel_ItemDrag(object sender, ObjectSchemaNavigator.SelectionChangeEventArgs args)
        {
            currSelection = args;
            SetUpSelection();

            ClipboardNodeSource source = new ClipboardNodeSource();
            source.Path = "/";
            source.TypeName = SelectedItem.DatabaseSchema.Root.Name;
            source.SchemaUri = SelectedItem.DatabaseSchema.Root.OwnerSchema.Uri;
            source.DataSource = host.GetObjectPath(SelectedItem);

            CeliumClipboardData data = new CeliumClipboardData();
            data.Add(source);

            schemaSel.DoDragDrop(data, DragDropEffects.All);
        }

        void delayedStartupTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first, so each OnLoadComplete leads to exactly one pass through this
            // handler.
            delayedStartupTimer.Enabled = false;
            if (host == null)
            {
                return;
            }

            schemaSel.Init(host, host.GetPictureLibrary());
            schemaSel.AllowFieldSelection = true;

            if (!loadedSchema)
            {
                RetrieveSchema();
            }


            // Runs on every tick that has a schema, so each refresh sets up the same SelectedItem
            // again and starts a new file in it.
            if (schema != null)
            {
                SelectedItem.FireUpdates = false;
                SelectedItem.DatabaseSchema = schema;
                SelectedItem.RootType = "SchemaItem";
                SelectedItem.FinishedSetup((IServiceProvider)host);
                SelectedItem.OnLoadComplete(host);
                SelectedItem.NewFile(false);
            }
        }

        #region IProvidesSchema Members
      
        /// <summary>
        /// Loaded lazily on first read and null while no host is set. Writing always throws, so the
        /// schema cannot be replaced from outside.
        /// </summary>
        [AppSharp.XAML.PropertyNonSerialized()]
        public Schema Schema
        {
            get
            {
                if (!loadedSchema)
                {
                    RetrieveSchema();
                }
                return schema;
            }
                    
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Root type name of the loaded schema, or null when no schema could be loaded.
        /// </summary>
        [AppSharp.XAML.PropertyNonSerialized()]
        public string SchemaElementName
        {
            get
            {
                if (!loadedSchema)
                {
                    RetrieveSchema();
                }
                if (schema != null)
                {
                    return schema.Root.Name;
                }
                return null;
            }
            
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region IProvidesSchema Members


        /// <summary>
        /// Reads through the interface so both values come from the lazy properties above and
        /// trigger loading if needed.
        /// </summary>
        public void GetQueryResultSchema(out Schema schema, out string rootType)
        {
            IProvidesSchema prov = this;
            schema = prov.Schema;
            rootType = prov.SchemaElementName;
        }

        #endregion

        private void schemaSel_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds a hide request from the current selection. The schema URI is filled only when the
        /// host resolves the selected object to an ISchemaSource. The complex type comes from the
        /// selection. The field is the last segment of the path.
        /// </summary>
        private void menuHideField_Click(object sender, EventArgs e)
        {
            if (currSelection != null)
            {
                SchemaNavigatorUserSettings.HideRequest request = new SchemaNavigatorUserSettings.HideRequest();
                ISchemaSource src = host.Resolve(currSelection.ObjectPath) as ISchemaSource;
                if (src != null)
                {
                    Schema schema;
                    string root;
                    src.GetQueryResultSchema(out schema, out root);
                    request.SchemaUri = schema.Uri;
                }
                request.ComplexType = currSelection.TypeName;
                // Example: a path Orders/Order/Total gives Field "Total"; a path without '/' is
                // used whole.
                request.Field = currSelection.Path.Split('/')[currSelection.Path.Split('/').Length - 1];

                // Covers settings set to null through the UserSettings property.
                if (this.userSettings == null)
                {
                    this.userSettings = new SchemaNavigatorUserSettings();
                }
                // HideRequests is a fixed-size array, so it is copied into an ArrayList, extended,
                // and turned back into a new typed array.
                ArrayList r = new ArrayList(this.userSettings.HideRequests);
                r.Add(request);
                this.userSettings.HideRequests = (SchemaNavigatorUserSettings.HideRequest[])r.ToArray(typeof(SchemaNavigatorUserSettings.HideRequest));

                // Only the tree item is removed here. The hide table given to HideItems is rebuilt
                // only when UserSettings is assigned.
                schemaSel.RemoveSelection();
            }
        }

        private void schemaSel_ItemMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The point is taken from the mouse event, so the menu opens where the tree was
                // clicked.
                popupMenu.Show(schemaSel, new System.Drawing.Point(e.X, e.Y)); 
            }
        }

        private void menuShowHiddenFields_Click(object sender, EventArgs e)
        {
            // Wraps the settings object and passes the host the name of the container's
            // UserSettings field to edit.
            UserSettingsContainer cont = new UserSettingsContainer();
            cont.UserSettings = userSettings;
            host.EditObject(cont, "UserSettings");
        }

        #region ISupportsUserSettings Members

        [AppSharp.XAML.PropertyNonSerialized()]
        public Type UserSettingsType
        {
            get
            {
                return typeof(SchemaNavigatorUserSettings);
            }
        }

        /// <summary>
        /// Assigning settings builds a hide table keyed by "ComplexType.Field", e.g. "Order.Total".
        /// Duplicate requests collapse to one key, and SchemaUri plays no part in it. A null value
        /// passes an empty table. Every assignment clears and reloads the tree.
        /// </summary>
        [AppSharp.XAML.PropertyNonSerialized()]
        public object UserSettings
        {
            get
            {
                return this.userSettings;
            }
            set
            {
                // A value of any other type throws InvalidCastException here.
                this.userSettings = (SchemaNavigatorUserSettings)value;
                Hashtable hideList = new Hashtable();
                if (this.userSettings != null)
                {
                    foreach (SchemaNavigatorUserSettings.HideRequest request in this.userSettings.HideRequests)
                    {
                        String hash = request.ComplexType + "." + request.Field;
                        hideList[hash] = hash;
                    }
                }

                this.schemaSel.HideItems(hideList);
                this.refreshButton_Click(null, null);
            }
        }

        #endregion

        public class UserSettingsContainer
        {
            public SchemaNavigatorUserSettings UserSettings;
        }
    }

    [Serializable()]
    public class SchemaNavigatorUserSettings
    {
        [AppSharp.XAML.ContainsType(typeof(HideRequest), "ID")]
        public HideRequest[] HideRequests = new HideRequest[] { };

        [Serializable()]
        public class HideRequest
        {
            public String ID;
            public String SchemaUri;
            public String ComplexType;
            public String Field;
        }
    }
}
