/*
 * Edits the column, sort, row-formatting and display options that an XmlGrid keeps per layout and
 * per query view, plus the grid's default font. Init must be called after construction: it stores
 * the host, grid and settings, fills the layout combo, fills the view combo by walking the grid's
 * QueryView tree, and then selects the first layout. That selection cascades: the layout handler
 * picks the first view, the view handler finds or creates that view's ConfigForView in
 * currentLayout, and SetUpFromType loads it into the controls. After that, each control's handler
 * writes straight into currentType or settings, so changes land in the settings object as they are
 * made and OK only closes the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;

using ZenriNex;


namespace ObleRen {

	public class XmlGridProps : Form
	{
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TabControl mainTabs;
		private System.Windows.Forms.TabPage pageLayouts;
		private System.Windows.Forms.ComboBox layoutsComboBox;
        private System.Windows.Forms.TabControl layoutPropsTab;
        private System.Windows.Forms.TabPage colsTab;
        private System.Windows.Forms.Label availColsLabel;
        private System.Windows.Forms.ListBox availColsList;
        private System.Windows.Forms.ListBox selectedColsList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button addColButton;
        private System.Windows.Forms.Button remColButton;
        private System.Windows.Forms.ComboBox typesComboBox;
        private System.Windows.Forms.Button newLayoutButton;
        private System.Windows.Forms.Button delLayoutButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox autoSizeCheckbox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox colWidthTextBox;
        private System.Windows.Forms.Button moveColUpButton;
        private System.Windows.Forms.Button moveColDownButton;
        private System.Windows.Forms.Button CustomizeFieldButton;
        private System.Windows.Forms.TabPage genTab;
        private System.Windows.Forms.Button CustomizeRowFormatterButton;
        private System.Windows.Forms.CheckedListBox rowFormattersList;
        private System.Windows.Forms.CheckBox SortCheckBox;
        private System.Windows.Forms.ComboBox SortColACombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox SortColBCombo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox SortColCCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox showAbstractCheckBox;
        private System.Windows.Forms.CheckBox enableQECheckBox;
        private System.Windows.Forms.CheckBox enableHeaderCheckBox;
        private System.Windows.Forms.Button DefaultFontButton;
        private System.Windows.Forms.FontDialog fontChooser;



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; Init must run before the form is shown, because every handler
		/// reads settings, grid, currentLayout or currentType.
		/// </summary>
		public XmlGridProps()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }

        private XmlGridSettings settings;
        private XmlGrid grid;
        /// <summary>
        /// Maps each view ID shown in typesComboBox to its QueryView; SetUp replaces it with a new
        /// table.
        /// </summary>
        private Hashtable viewLookup = new Hashtable();
        /// <summary>
        /// Returns the same object passed to Init, which the form has edited in place.
        /// </summary>
        public XmlGridSettings Settings {
            get {
                return settings;
            }
        }
        /// <summary>
        /// The layout picked in layoutsComboBox; the view handler looks up and stores its per-view
        /// configs here.
        /// </summary>
        private XmlGridSettings.Layout currentLayout;
        /// <summary>
        /// Config for the view picked in typesComboBox; all column, sort, formatter and checkbox
        /// handlers write into this object.
        /// </summary>
        private XmlGridSettings.Layout.ConfigForView currentType;
        /// <summary>
        /// Used to resolve a view's data source into a schema session, and handed to PropertyEditor
        /// when it is a Workspace.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        private QueryView mainView;
        private calrora.ImageLookup picLookup;
        /// <summary>
        /// True while SetUpFromType refills the sort combos and checkboxes, so the change events
        /// this raises do not make SaveSort rebuild SortSpec from half-filled controls.
        /// </summary>
        private bool saveDisabled;

        /// <summary>
        /// ID given to any view in the tree that has none, so it can still be listed and looked up.
        /// </summary>
        private const string MainViewName = "Main";

        public void Init(IQueryEngineHost host, XmlGrid grid, XmlGridSettings settings) {
            this.host = host;
            this.picLookup = grid.PicLookup;
            this.settings = settings;
            this.grid = grid;
            this.mainView = grid.DataSource.Connection;
            SetUp();
            // Selecting index 0 raises layoutsComboBox_SelectedIndexChanged, which loads the first
            // layout and view; with no layouts nothing is loaded.
            if (layoutsComboBox.Items.Count > 0) {
                layoutsComboBox.SelectedIndex = 0;
            }
                
        }

        /// <summary>
        /// Rebuilds both combos from settings and the grid's view tree; it does not set a
        /// selection.
        /// </summary>
        private void SetUp() {
            layoutsComboBox.Items.Clear();
            foreach (XmlGridSettings.Layout lay in settings.Layouts.Values) {
                layoutsComboBox.Items.Add(lay.ID);
            }

            typesComboBox.Items.Clear();
            QueryView view = grid.DataSource.Connection;
            Hashtable viewList = new Hashtable();
            ArrayList sortedList = new ArrayList();
            FillUpViews(viewList, view, sortedList);
            // Both the combo entries and later lookups come from the same walk, so every listed
            // name resolves in viewLookup.
            viewLookup = viewList;
            foreach (string viewName in sortedList) {
                typesComboBox.Items.Add(viewName);
            }
        }
        
        /// <summary>
        /// Depth-first walk that adds each view before its children, so sortedList keeps tree order
        /// rather than alphabetical order. For views A &gt; (B, C), the list is A, B, C. If two
        /// views share an ID, the table keeps the later one while the list holds the ID twice.
        /// </summary>
        private void FillUpViews(Hashtable list, QueryView view, ArrayList sortedList) {
            // Assigns the ID on the view object itself, not only in this table.
            if (view.ID == null)
                view.ID = MainViewName;
            // Returning here also skips the whole subtree below a view marked SameAsParent.
            if (view.SameAsParent)
                return;
            list[view.ID] = view;
            sortedList.Add(view.ID);
            if (view.Children != null) {
                foreach (QueryView child in view.Children) {
                    FillUpViews(list, child, sortedList);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.pageLayouts = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.newLayoutButton = new System.Windows.Forms.Button();
            this.typesComboBox = new System.Windows.Forms.ComboBox();
            this.layoutPropsTab = new System.Windows.Forms.TabControl();
            this.colsTab = new System.Windows.Forms.TabPage();
            this.CustomizeFieldButton = new System.Windows.Forms.Button();
            this.colWidthTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.autoSizeCheckbox = new System.Windows.Forms.CheckBox();
            this.addColButton = new System.Windows.Forms.Button();
            this.availColsLabel = new System.Windows.Forms.Label();
            this.availColsList = new System.Windows.Forms.ListBox();
            this.selectedColsList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.remColButton = new System.Windows.Forms.Button();
            this.moveColUpButton = new System.Windows.Forms.Button();
            this.moveColDownButton = new System.Windows.Forms.Button();
            this.genTab = new System.Windows.Forms.TabPage();
            this.DefaultFontButton = new System.Windows.Forms.Button();
            this.showAbstractCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SortColACombo = new System.Windows.Forms.ComboBox();
            this.SortCheckBox = new System.Windows.Forms.CheckBox();
            this.CustomizeRowFormatterButton = new System.Windows.Forms.Button();
            this.rowFormattersList = new System.Windows.Forms.CheckedListBox();
            this.SortColBCombo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SortColCCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.enableQECheckBox = new System.Windows.Forms.CheckBox();
            this.enableHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.layoutsComboBox = new System.Windows.Forms.ComboBox();
            this.delLayoutButton = new System.Windows.Forms.Button();
            this.fontChooser = new System.Windows.Forms.FontDialog();
            this.mainTabs.SuspendLayout();
            this.pageLayouts.SuspendLayout();
            this.layoutPropsTab.SuspendLayout();
            this.colsTab.SuspendLayout();
            this.genTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelButton.Location = new System.Drawing.Point(405, 410);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(84, 26);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(311, 410);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(84, 26);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // mainTabs
            // 
            this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabs.Controls.Add(this.pageLayouts);
            this.mainTabs.Location = new System.Drawing.Point(8, 13);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(489, 395);
            this.mainTabs.TabIndex = 2;
            // 
            // pageLayouts
            // 
            this.pageLayouts.Controls.Add(this.label2);
            this.pageLayouts.Controls.Add(this.newLayoutButton);
            this.pageLayouts.Controls.Add(this.typesComboBox);
            this.pageLayouts.Controls.Add(this.layoutPropsTab);
            this.pageLayouts.Controls.Add(this.layoutsComboBox);
            this.pageLayouts.Controls.Add(this.delLayoutButton);
            this.pageLayouts.Location = new System.Drawing.Point(4, 22);
            this.pageLayouts.Name = "pageLayouts";
            this.pageLayouts.Size = new System.Drawing.Size(481, 369);
            this.pageLayouts.TabIndex = 0;
            this.pageLayouts.Text = "Layout";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(227, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Level in Tree:";
            // 
            // newLayoutButton
            // 
            this.newLayoutButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.newLayoutButton.Location = new System.Drawing.Point(163, -17);
            this.newLayoutButton.Name = "newLayoutButton";
            this.newLayoutButton.Size = new System.Drawing.Size(79, 25);
            this.newLayoutButton.TabIndex = 2;
            this.newLayoutButton.Text = "New Layout";
            this.newLayoutButton.Visible = false;
            this.newLayoutButton.Click += new System.EventHandler(this.newLayoutButton_Click);
            // 
            // typesComboBox
            // 
            this.typesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.typesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typesComboBox.Location = new System.Drawing.Point(322, 8);
            this.typesComboBox.Name = "typesComboBox";
            this.typesComboBox.Size = new System.Drawing.Size(145, 21);
            this.typesComboBox.TabIndex = 0;
            this.typesComboBox.SelectedIndexChanged += new System.EventHandler(this.typesComboBox_SelectedIndexChanged);
            // 
            // layoutPropsTab
            // 
            this.layoutPropsTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutPropsTab.Controls.Add(this.colsTab);
            this.layoutPropsTab.Controls.Add(this.genTab);
            this.layoutPropsTab.Location = new System.Drawing.Point(10, 15);
            this.layoutPropsTab.Name = "layoutPropsTab";
            this.layoutPropsTab.SelectedIndex = 0;
            this.layoutPropsTab.Size = new System.Drawing.Size(460, 344);
            this.layoutPropsTab.TabIndex = 1;
            // 
            // colsTab
            // 
            this.colsTab.Controls.Add(this.CustomizeFieldButton);
            this.colsTab.Controls.Add(this.colWidthTextBox);
            this.colsTab.Controls.Add(this.label3);
            this.colsTab.Controls.Add(this.autoSizeCheckbox);
            this.colsTab.Controls.Add(this.addColButton);
            this.colsTab.Controls.Add(this.availColsLabel);
            this.colsTab.Controls.Add(this.availColsList);
            this.colsTab.Controls.Add(this.selectedColsList);
            this.colsTab.Controls.Add(this.label1);
            this.colsTab.Controls.Add(this.remColButton);
            this.colsTab.Controls.Add(this.moveColUpButton);
            this.colsTab.Controls.Add(this.moveColDownButton);
            this.colsTab.Location = new System.Drawing.Point(4, 22);
            this.colsTab.Name = "colsTab";
            this.colsTab.Size = new System.Drawing.Size(452, 318);
            this.colsTab.TabIndex = 0;
            this.colsTab.Text = "Columns";
            // 
            // CustomizeFieldButton
            // 
            this.CustomizeFieldButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CustomizeFieldButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CustomizeFieldButton.Location = new System.Drawing.Point(354, 255);
            this.CustomizeFieldButton.Name = "CustomizeFieldButton";
            this.CustomizeFieldButton.Size = new System.Drawing.Size(77, 26);
            this.CustomizeFieldButton.TabIndex = 12;
            this.CustomizeFieldButton.Text = "Customize...";
            this.CustomizeFieldButton.Click += new System.EventHandler(this.CustomizeFieldButton_Click);
            // 
            // colWidthTextBox
            // 
            this.colWidthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colWidthTextBox.Location = new System.Drawing.Point(318, 256);
            this.colWidthTextBox.Name = "colWidthTextBox";
            this.colWidthTextBox.Size = new System.Drawing.Size(29, 20);
            this.colWidthTextBox.TabIndex = 11;
            this.colWidthTextBox.Text = "";
            this.colWidthTextBox.TextChanged += new System.EventHandler(this.colWidthTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Location = new System.Drawing.Point(236, 260);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Column Width:";
            // 
            // autoSizeCheckbox
            // 
            this.autoSizeCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.autoSizeCheckbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoSizeCheckbox.Location = new System.Drawing.Point(239, 237);
            this.autoSizeCheckbox.Name = "autoSizeCheckbox";
            this.autoSizeCheckbox.Size = new System.Drawing.Size(126, 15);
            this.autoSizeCheckbox.TabIndex = 9;
            this.autoSizeCheckbox.Text = "Automatically Sizes";
            this.autoSizeCheckbox.CheckedChanged += new System.EventHandler(this.autoSizeCheckbox_CheckedChanged);
            // 
            // addColButton
            // 
            this.addColButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addColButton.Location = new System.Drawing.Point(188, 54);
            this.addColButton.Name = "addColButton";
            this.addColButton.Size = new System.Drawing.Size(47, 29);
            this.addColButton.TabIndex = 7;
            this.addColButton.Text = ">";
            this.addColButton.Click += new System.EventHandler(this.addColButton_Click);
            // 
            // availColsLabel
            // 
            this.availColsLabel.Location = new System.Drawing.Point(7, 13);
            this.availColsLabel.Name = "availColsLabel";
            this.availColsLabel.Size = new System.Drawing.Size(104, 15);
            this.availColsLabel.TabIndex = 6;
            this.availColsLabel.Text = "Available Columns";
            // 
            // availColsList
            // 
            this.availColsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.availColsList.Location = new System.Drawing.Point(8, 31);
            this.availColsList.Name = "availColsList";
            this.availColsList.Size = new System.Drawing.Size(174, 264);
            this.availColsList.TabIndex = 4;
            // 
            // selectedColsList
            // 
            this.selectedColsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedColsList.Location = new System.Drawing.Point(239, 31);
            this.selectedColsList.Name = "selectedColsList";
            this.selectedColsList.Size = new System.Drawing.Size(196, 199);
            this.selectedColsList.TabIndex = 3;
            this.selectedColsList.SelectedIndexChanged += new System.EventHandler(this.selectedColsList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(238, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Selected Columns";
            // 
            // remColButton
            // 
            this.remColButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.remColButton.Location = new System.Drawing.Point(189, 94);
            this.remColButton.Name = "remColButton";
            this.remColButton.Size = new System.Drawing.Size(47, 29);
            this.remColButton.TabIndex = 7;
            this.remColButton.Text = "<";
            this.remColButton.Click += new System.EventHandler(this.remColButton_Click);
            // 
            // moveColUpButton
            // 
            this.moveColUpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.moveColUpButton.Location = new System.Drawing.Point(188, 139);
            this.moveColUpButton.Name = "moveColUpButton";
            this.moveColUpButton.Size = new System.Drawing.Size(47, 29);
            this.moveColUpButton.TabIndex = 7;
            this.moveColUpButton.Text = "Up";
            this.moveColUpButton.Click += new System.EventHandler(this.moveColUpButton_Click);
            // 
            // moveColDownButton
            // 
            this.moveColDownButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.moveColDownButton.Location = new System.Drawing.Point(187, 176);
            this.moveColDownButton.Name = "moveColDownButton";
            this.moveColDownButton.Size = new System.Drawing.Size(47, 29);
            this.moveColDownButton.TabIndex = 7;
            this.moveColDownButton.Text = "Down";
            this.moveColDownButton.Click += new System.EventHandler(this.moveColDownButton_Click);
            // 
            // genTab
            // 
            this.genTab.Controls.Add(this.DefaultFontButton);
            this.genTab.Controls.Add(this.showAbstractCheckBox);
            this.genTab.Controls.Add(this.label4);
            this.genTab.Controls.Add(this.SortColACombo);
            this.genTab.Controls.Add(this.SortCheckBox);
            this.genTab.Controls.Add(this.CustomizeRowFormatterButton);
            this.genTab.Controls.Add(this.rowFormattersList);
            this.genTab.Controls.Add(this.SortColBCombo);
            this.genTab.Controls.Add(this.label5);
            this.genTab.Controls.Add(this.SortColCCombo);
            this.genTab.Controls.Add(this.label6);
            this.genTab.Controls.Add(this.enableQECheckBox);
            this.genTab.Controls.Add(this.enableHeaderCheckBox);
            this.genTab.Location = new System.Drawing.Point(4, 22);
            this.genTab.Name = "genTab";
            this.genTab.Size = new System.Drawing.Size(452, 318);
            this.genTab.TabIndex = 1;
            this.genTab.Text = "Other";
            // 
            // DefaultFontButton
            // 
            this.DefaultFontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DefaultFontButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DefaultFontButton.Location = new System.Drawing.Point(312, 236);
            this.DefaultFontButton.Name = "DefaultFontButton";
            this.DefaultFontButton.Size = new System.Drawing.Size(125, 25);
            this.DefaultFontButton.TabIndex = 6;
            this.DefaultFontButton.Text = "Set Default Font";
            this.DefaultFontButton.Click += new System.EventHandler(this.DefaultFontButton_Click);
            // 
            // showAbstractCheckBox
            // 
            this.showAbstractCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showAbstractCheckBox.Location = new System.Drawing.Point(16, 238);
            this.showAbstractCheckBox.Name = "showAbstractCheckBox";
            this.showAbstractCheckBox.Size = new System.Drawing.Size(282, 17);
            this.showAbstractCheckBox.TabIndex = 5;
            this.showAbstractCheckBox.Text = "Show preview of list item (if available)";
            this.showAbstractCheckBox.CheckedChanged += new System.EventHandler(this.showAbstractCheckBox_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(18, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "Column A";
            // 
            // SortColACombo
            // 
            this.SortColACombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortColACombo.Enabled = false;
            this.SortColACombo.Location = new System.Drawing.Point(18, 195);
            this.SortColACombo.Name = "SortColACombo";
            this.SortColACombo.Size = new System.Drawing.Size(134, 21);
            this.SortColACombo.TabIndex = 3;
            this.SortColACombo.SelectedIndexChanged += new System.EventHandler(this.SortColACombo_SelectedIndexChanged);
            // 
            // SortCheckBox
            // 
            this.SortCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SortCheckBox.Location = new System.Drawing.Point(16, 155);
            this.SortCheckBox.Name = "SortCheckBox";
            this.SortCheckBox.Size = new System.Drawing.Size(137, 16);
            this.SortCheckBox.TabIndex = 2;
            this.SortCheckBox.Text = "Apply Custom Sort:";
            this.SortCheckBox.CheckedChanged += new System.EventHandler(this.SortCheckBox_CheckedChanged);
            // 
            // CustomizeRowFormatterButton
            // 
            this.CustomizeRowFormatterButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CustomizeRowFormatterButton.Location = new System.Drawing.Point(333, 28);
            this.CustomizeRowFormatterButton.Name = "CustomizeRowFormatterButton";
            this.CustomizeRowFormatterButton.Size = new System.Drawing.Size(87, 29);
            this.CustomizeRowFormatterButton.TabIndex = 1;
            this.CustomizeRowFormatterButton.Text = "Customize...";
            this.CustomizeRowFormatterButton.Click += new System.EventHandler(this.CustomizeRowFormatterButton_Click);
            // 
            // rowFormattersList
            // 
            this.rowFormattersList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rowFormattersList.Items.AddRange(new object[] {
                                                                   "Display the indicator",
                                                                   "Cross out when complete"});
            this.rowFormattersList.Location = new System.Drawing.Point(15, 26);
            this.rowFormattersList.Name = "rowFormattersList";
            this.rowFormattersList.Size = new System.Drawing.Size(308, 107);
            this.rowFormattersList.TabIndex = 0;
            this.rowFormattersList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.rowFormattersList_ItemCheck);
            // 
            // SortColBCombo
            // 
            this.SortColBCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortColBCombo.Enabled = false;
            this.SortColBCombo.Location = new System.Drawing.Point(161, 196);
            this.SortColBCombo.Name = "SortColBCombo";
            this.SortColBCombo.Size = new System.Drawing.Size(134, 21);
            this.SortColBCombo.TabIndex = 3;
            this.SortColBCombo.SelectedIndexChanged += new System.EventHandler(this.SortColACombo_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(161, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "Column B";
            // 
            // SortColCCombo
            // 
            this.SortColCCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortColCCombo.Enabled = false;
            this.SortColCCombo.Location = new System.Drawing.Point(304, 196);
            this.SortColCCombo.Name = "SortColCCombo";
            this.SortColCCombo.Size = new System.Drawing.Size(134, 21);
            this.SortColCCombo.TabIndex = 3;
            this.SortColCCombo.SelectedIndexChanged += new System.EventHandler(this.SortColACombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(304, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "Column C";
            // 
            // enableQECheckBox
            // 
            this.enableQECheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enableQECheckBox.Location = new System.Drawing.Point(16, 264);
            this.enableQECheckBox.Name = "enableQECheckBox";
            this.enableQECheckBox.Size = new System.Drawing.Size(284, 17);
            this.enableQECheckBox.TabIndex = 5;
            this.enableQECheckBox.Text = "Show Quick Entry line (if available)";
            this.enableQECheckBox.CheckedChanged += new System.EventHandler(this.enableQECheckBox_CheckedChanged);
            // 
            // enableHeaderCheckBox
            // 
            this.enableHeaderCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enableHeaderCheckBox.Location = new System.Drawing.Point(16, 288);
            this.enableHeaderCheckBox.Name = "enableHeaderCheckBox";
            this.enableHeaderCheckBox.Size = new System.Drawing.Size(423, 17);
            this.enableHeaderCheckBox.TabIndex = 5;
            this.enableHeaderCheckBox.Text = "Show column headers in sub-item lists (if available)";
            this.enableHeaderCheckBox.CheckedChanged += new System.EventHandler(this.enableHeaderCheckBox_CheckedChanged);
            // 
            // layoutsComboBox
            // 
            this.layoutsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layoutsComboBox.Location = new System.Drawing.Point(10, -15);
            this.layoutsComboBox.Name = "layoutsComboBox";
            this.layoutsComboBox.Size = new System.Drawing.Size(145, 21);
            this.layoutsComboBox.TabIndex = 0;
            this.layoutsComboBox.Visible = false;
            this.layoutsComboBox.SelectedIndexChanged += new System.EventHandler(this.layoutsComboBox_SelectedIndexChanged);
            this.layoutsComboBox.SelectionChangeCommitted += new System.EventHandler(this.layoutsComboBox_SelectionChangeCommitted);
            // 
            // delLayoutButton
            // 
            this.delLayoutButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.delLayoutButton.Location = new System.Drawing.Point(251, -17);
            this.delLayoutButton.Name = "delLayoutButton";
            this.delLayoutButton.Size = new System.Drawing.Size(88, 25);
            this.delLayoutButton.TabIndex = 2;
            this.delLayoutButton.Text = "Delete Layout";
            this.delLayoutButton.Visible = false;
            // 
            // XmlGridProps
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(509, 444);
            this.ControlBox = false;
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Name = "XmlGridProps";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Properties";
            this.mainTabs.ResumeLayout(false);
            this.pageLayouts.ResumeLayout(false);
            this.layoutPropsTab.ResumeLayout(false);
            this.colsTab.ResumeLayout(false);
            this.genTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// OKButton has DialogResult.OK, so a modal caller sees OK; the edits are already in
        /// settings by this point.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            Close();            
        }

        /// <summary>
        /// Asks for a title, uses it as the new layout's ID and key in settings.Layouts, then
        /// rebuilds the combos.
        /// </summary>
        private void newLayoutButton_Click(object sender, System.EventArgs e)
        {
            XmlGridSettings.Layout lay = new XmlGridSettings.Layout();
            GenericInput input = new GenericInput();
            input.Init("New Layout", "Enter the title of the layout", "");
            input.ShowDialog(this);
            // A null Result means the input dialog gave no title, so no layout is added.
            if (input.Result == null) return;
            lay.ID = input.Result;

            settings.Layouts.Add(lay.ID, lay);
            SetUp();
            return;
        }

        private void layoutsComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Selecting the first view raises typesComboBox_SelectedIndexChanged, which loads that
        /// view's config for the current layout.
        /// </summary>
        private void SetUpFromLayout() {
            typesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Decides whether a column is offered for the view. The first of the column's field
        /// dependencies that exists in the view's CType decides the answer. Columns with no
        /// matching field, and views with no CType, are always offered.
        /// </summary>
        private bool CheckCol(QueryView view, ColumnDef cdef) {
            if (view.CType != null) {
                // Columns that depend on a cell phone field are not offered.
                string[] fieldsSource = cdef.GetFieldDependencies();
                foreach (string fieldName in fieldsSource) {
                    Schema.ElementField field = view.CType.FindField(fieldName);
                    // Once a dependency is found, the loop ends here either way; later
                    // dependencies are never examined.
                    if (field != null) {
                        if(field.SpecialField != Schema.ElementField.SpecialFieldOptions.CellularPhonePresenceProvider && 
                            field.SpecialField != Schema.ElementField.SpecialFieldOptions.CellularPhone)
                                return true;

                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Loads the config of the selected view into every control on both tabs: row formatters,
        /// available and selected columns, sort combos and checkboxes. It also appends any row
        /// formatter the view defines but currentType lacks.
        /// </summary>
        private void SetUpFromType() {
            QueryView view = (QueryView)viewLookup[typesComboBox.SelectedItem.ToString()];

            IQuerySourceSession adap = (IQuerySourceSession)host.Resolve(view.Source);
            // When the source cannot be resolved, the method returns early and leaves the lists
            // showing whatever they held before.
            if (adap == null) return;
            Schema schema = null;
            string recordType = null;
            ((ISchemaSource)adap).GetQueryResultSchema(out schema, out recordType);
            Schema.ComplexType recStruct = schema.FindElement(view.TypeName);
            rowFormattersList.Items.Clear();
            // Entries follow the order of view.RowFormatters. Saved settings whose ID the view no
            // longer defines are kept in the array but not listed.
            if (view.RowFormatters != null) {
                foreach (QueryView.RowFormatter rowFormat in view.RowFormatters) {
                    bool found = false;
                    // A saved entry reuses its own object, so checking or customizing it edits the
                    // saved settings directly.
                    if (currentType.SelectedRowFormatters != null) {
                        foreach (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings xmlGridRow in currentType.SelectedRowFormatters) {
                            if (xmlGridRow.ID == rowFormat.ID) {
                                int rfi = rowFormattersList.Items.Add(xmlGridRow);
                                rowFormattersList.SetItemChecked(rfi, xmlGridRow.Enabled);
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found) {
                        // Didn't find this row in the list of designed rows; add it.
                        XmlGridSettings.Layout.ConfigForView.RowFormatterSettings newRow = new XmlGridSettings.Layout.ConfigForView.RowFormatterSettings();
                        newRow.Description = rowFormat.Description;
                        newRow.Enabled = true;
                        newRow.ID = rowFormat.ID;
                        int rfi = rowFormattersList.Items.Add(newRow);
                        rowFormattersList.SetItemChecked(rfi, true);
                        ArrayList temp = new ArrayList();
                        // Copying and re-creating the array appends the new entry while keeping
                        // the saved ones in order.
                        if (currentType.SelectedRowFormatters != null)
                            temp = new ArrayList(currentType.SelectedRowFormatters);
                        temp.Add(newRow);
                        currentType.SelectedRowFormatters = (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings[])temp.ToArray(typeof(XmlGridSettings.Layout.ConfigForView.RowFormatterSettings));
                    }
                }
            }

            // Sorted display means list order here does not follow ColumnSources order.
            availColsList.Items.Clear();
            availColsList.Sorted = true;
            // Records the IDs already listed so that default columns only add IDs that the sources
            // lack.
            Hashtable shadowList = new Hashtable();
            foreach (ColumnDef c in view.ColumnSources) {
                if (CheckCol(view, c)) {
                    availColsList.Items.Add(c.ID);
                    shadowList[c.ID] = true;
                }
            }
            foreach (ColumnDef c in view.GetDefaultColumns().Values) {
                if (!shadowList.Contains(c.ID)) {
                    if (CheckCol(view, c))
                        availColsList.Items.Add(c.ID);
                }
            }

            // Keeps the list in the same order as currentType.SelectedColumns; the add, remove and
            // move handlers rely on this match.
            selectedColsList.Items.Clear();
            if (currentType.SelectedColumns != null) {
                foreach (SelectedColumn c in currentType.SelectedColumns) {
                    selectedColsList.Items.Add(c);
                }
            }

            // The sort combos and the four checkboxes below raise change events while they are
            // filled, and SaveSort ignores these while this flag is set.
            saveDisabled = true;
            SortColACombo.Items.Clear();
            SortColBCombo.Items.Clear();
            SortColCCombo.Items.Clear();
            SortColACombo.Items.Add("(none)");
            SortColBCombo.Items.Add("(none)");
            SortColCCombo.Items.Add("(none)");
            // Each combo gets "(none)", then every column ID with " Asc", then every ID with "
            // Desc". For columns Title and Due this gives (none), Title Asc, Due Asc, Title Desc,
            // Due Desc. Default columns are appended without checking for IDs already in the
            // sources.
            string[] suffs = new string[] { " Asc", " Desc"};
            foreach(string sort in suffs) {
                foreach (ColumnDef c in view.ColumnSources) {
                    SortColACombo.Items.Add(c.ID + sort);
                    SortColBCombo.Items.Add(c.ID + sort);
                    SortColCCombo.Items.Add(c.ID + sort);
                }
                foreach (ColumnDef c in view.GetDefaultColumns().Values) {
                    SortColACombo.Items.Add(c.ID + sort);
                    SortColBCombo.Items.Add(c.ID + sort);
                    SortColCCombo.Items.Add(c.ID + sort);
                }
            }
            // Sort combos in priority order; the saved sort columns fill them in turn.
            System.Windows.Forms.ComboBox [] cols = new System.Windows.Forms.ComboBox[] { SortColACombo, SortColBCombo, SortColCCombo };
            int curCol = 0;
            SortCheckBox.Checked = currentType.OverrideSort;
            showAbstractCheckBox.Checked = currentType.ShowPreview;
            enableQECheckBox.Checked = currentType.QEEnabled;
            enableHeaderCheckBox.Checked = currentType.HeaderEnabled;
            foreach(SortColumn spec in currentType.SortSpec) {
                string str = spec.ColumnID + " " + (spec.Direction == SortDirection.Ascending ? "Asc" : "Desc");
                // Builds the same "ID Asc" or "ID Desc" text used when filling the combos, so the
                // saved sort selects the matching entry.
                cols[curCol++].SelectedItem = String.Intern(str);
                // Only three combos exist, so sort entries after the third are not shown.
                if (curCol >= 3) break;
            }
            saveDisabled = false;
        }

        /// <summary>
        /// The combo shows each layout's ID, which is also its key in settings.Layouts.
        /// </summary>
        private void layoutsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentLayout = (XmlGridSettings.Layout)settings.Layouts[layoutsComboBox.Text];
            SetUpFromLayout();
        }

        /// <summary>
        /// Relies on currentLayout having been set by a layout selection first.
        /// </summary>
        private void typesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentType = (XmlGridSettings.Layout.ConfigForView)currentLayout.ConfigsByType[typesComboBox.SelectedItem.ToString()];
            // A view with no config yet gets a fresh one stored under its ID, so merely selecting
            // a view adds an entry to the layout.
            if (currentType == null) {
                currentType = new XmlGridSettings.Layout.ConfigForView();
                currentType.QueryViewID = typesComboBox.SelectedItem.ToString();
                currentLayout.ConfigsByType[typesComboBox.SelectedItem.ToString()] = currentType;
            }
            SetUpFromType();
        }

        /// <summary>
        /// Returns a new array of obj's runtime type with obj appended; a null array yields a
        /// one-element array.
        /// </summary>
        private Array AddToArray(Array arr, object obj) {
            ArrayList temp = arr == null ? new ArrayList() : new ArrayList(arr);
            temp.Add(obj);
            arr = temp.ToArray(obj.GetType());
            return arr;
        }
        /// <summary>
        /// Swaps two neighbouring items. It removes both, then inserts new1 and then new2 at
        /// index-1, so new2 ends up first. Moving up C in [A,B,C] (index 2, new1=B, new2=C) gives
        /// [A] → [A,B] → [A,C,B].
        /// </summary>
        private Array MoveItemsInArray(Array arr, object obj1, object obj2, int index, object new1, object new2) {
            ArrayList temp = arr == null ? new ArrayList() : new ArrayList(arr);
            temp.Remove(obj1);
            temp.Remove(obj2);
            temp.Insert(index - 1, new1);
            temp.Insert(index - 1, new2);
            arr = temp.ToArray(obj1.GetType());
            return arr;
        }

        /// <summary>
        /// Drops the first item equal to obj; an absent obj leaves the contents unchanged.
        /// </summary>
        private Array RemFromArray(Array arr, object obj) {
            ArrayList temp = arr == null ? new ArrayList() : new ArrayList(arr);
            temp.Remove(obj);
            arr = temp.ToArray(obj.GetType());
            return arr; 
        }
        /// <summary>
        /// Appends the chosen available column with a default width of 100. The column stays in the
        /// available list, and adding it again creates a second entry.
        /// </summary>
        private void addColButton_Click(object sender, System.EventArgs e)
        {
            SelectedColumn col = new SelectedColumn();
            if (availColsList.SelectedItem == null) return;
            col.ColumnName = availColsList.SelectedItem.ToString();
            col.Width = 100;

            // The Adapter/ToArray step turns the array built from obj's type into a
            // SelectedColumn[].
            currentType.SelectedColumns = (SelectedColumn[])ArrayList.Adapter(AddToArray(currentType.SelectedColumns, col)).ToArray(typeof(SelectedColumn));

            selectedColsList.Items.Add(col);

        }

        /// <summary>
        /// Setting the checkbox and text box below raises their change handlers, which write the
        /// same values back into this column.
        /// </summary>
        private void selectedColsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SelectedColumn col = (SelectedColumn)selectedColsList.SelectedItem;
            if (col == null) return;
            // IsCenter is the flag shown by the checkbox labelled "Automatically Sizes".
            autoSizeCheckbox.Checked = col.IsCenter;
            colWidthTextBox.Text = col.Width.ToString();
        }

        private void autoSizeCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectedColumn col = (SelectedColumn)selectedColsList.SelectedItem;
            if (col == null) return;
            col.IsCenter = autoSizeCheckbox.Checked;
        }

        /// <summary>
        /// Parses on every keystroke into the selected column's Width. Empty text leaves the width
        /// unchanged. Text that is not a whole number in int range, such as "12a", shows a message
        /// and keeps the last good width.
        /// </summary>
        private void colWidthTextBox_TextChanged(object sender, System.EventArgs e)
        {
            SelectedColumn column = (SelectedColumn)selectedColsList.SelectedItem;
            if (column == null) return;
            try {
                if (colWidthTextBox.Text != "")
                    column.Width = int.Parse(colWidthTextBox.Text);
            } catch {
                MessageBox.Show("Invalid width");
                return;
            }
        }

        /// <summary>
        /// Removes the column from both the list and the config array so the two stay in the same
        /// order.
        /// </summary>
        private void remColButton_Click(object sender, System.EventArgs e)
        {
            SelectedColumn col = (SelectedColumn)selectedColsList.SelectedItem;
            if (col == null) return;
            currentType.SelectedColumns = (SelectedColumn[])ArrayList.Adapter(RemFromArray(currentType.SelectedColumns, col)).ToArray(typeof(SelectedColumn));
            selectedColsList.Items.Remove(col);
        }

        /// <summary>
        /// Index 0 or no selection cannot move up. For the selected item at i, the list ends with
        /// it at i-1 and its neighbour at i, and the array gets the same swap.
        /// </summary>
        private void moveColUpButton_Click(object sender, System.EventArgs e)
        {
            if (selectedColsList.SelectedIndex <= 0)
                return;

            int index = selectedColsList.SelectedIndex;

            SelectedColumn obj1 = (SelectedColumn)selectedColsList.SelectedItem;
            SelectedColumn obj2 = (SelectedColumn)selectedColsList.Items[selectedColsList.SelectedIndex - 1];
            selectedColsList.Items.Remove(obj1);
            selectedColsList.Items.Remove(obj2);
            // Inserting the neighbour and then the selected item at the same slot places the
            // selected item first.
            selectedColsList.Items.Insert(index - 1, obj2);
            selectedColsList.Items.Insert(index - 1, obj1);
            // Passing index i makes MoveItemsInArray insert at i-1, matching the list edit above.
            currentType.SelectedColumns = (SelectedColumn [])ArrayList.Adapter(MoveItemsInArray(currentType.SelectedColumns, obj1, obj2, index, obj2, obj1)).ToArray(typeof(SelectedColumn));
            selectedColsList.SelectedIndex = index - 1;
        }

        /// <summary>
        /// The last item or no selection cannot move down. Inserting obj1 and then obj2 at i puts
        /// the neighbour at i and the selected item at i+1.
        /// </summary>
        private void moveColDownButton_Click(object sender, System.EventArgs e)
        {
            if (selectedColsList.SelectedIndex < 0 || selectedColsList.SelectedIndex >= selectedColsList.Items.Count - 1)
                return;

            int index = selectedColsList.SelectedIndex;

            SelectedColumn obj1 = (SelectedColumn)selectedColsList.SelectedItem;
            SelectedColumn obj2 = (SelectedColumn)selectedColsList.Items[selectedColsList.SelectedIndex + 1];
            selectedColsList.Items.Remove(obj1);
            selectedColsList.Items.Remove(obj2);
            selectedColsList.Items.Insert(index, obj1);
            selectedColsList.Items.Insert(index, obj2);
            // index+1 is passed because MoveItemsInArray inserts at one less, which is i here.
            currentType.SelectedColumns = (SelectedColumn [])ArrayList.Adapter(MoveItemsInArray(currentType.SelectedColumns, obj1, obj2, index + 1, obj1, obj2)).ToArray(typeof(SelectedColumn));
            selectedColsList.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Shows obj in a PropertyEditor on a plain modal form; the object passed is the one stored
        /// on the column or row setting.
        /// </summary>
        private void ShowProps(object obj) {
            Form popup = new Form();

            PropertyEditor editor = new PropertyEditor();
            editor.CreateControl();
            editor.Dock = DockStyle.Fill;
            // The cast yields null when the host is not a Workspace.
            editor.Init(picLookup, host as Workspace);
            editor.SelectedObject = obj;
            popup.Controls.Add(editor);
            editor.Show();
            popup.Text = "Formatting Options";
            popup.StartPosition = FormStartPosition.CenterParent;
            popup.ShowDialog(this);
        }

        /// <summary>
        /// Prepares the selected column's formatter settings before editing. When none are stored,
        /// it seeds them from the column formatter's UserSettings. Then it runs UpgradeSettings and
        /// stores the result back, so the editor always works on the object held by the column.
        /// </summary>
        private void CustomizeFieldButton_Click(object sender, System.EventArgs e)
        {
            SelectedColumn col = (SelectedColumn)selectedColsList.SelectedItem;
            if (col == null) return;

            object with = col.FormatterSettings;
            QueryView view = (QueryView)viewLookup[typesComboBox.SelectedItem.ToString()];
            ColumnDef def = col.GetColumn(view);
            if (with == null && def.Formatter != null) {
                with = def.Formatter.UserSettings;
                col.FormatterSettings = with;
            }
            // With no formatter, the stored settings (possibly null) are shown as they are.
            if (def.Formatter != null) {
                with = def.Formatter.UpgradeSettings(with);
                col.FormatterSettings = with;
            }
            ShowProps(with);
        }

        /// <summary>
        /// Does the same seed, upgrade and store steps as the column button, for the selected row
        /// formatter. It finds the view's formatter with the same ID and uses the formatter of the
        /// column that formatter names, so it expects that ID and column to exist with a formatter.
        /// </summary>
        private void CustomizeRowFormatterButton_Click(object sender, System.EventArgs e)
        {
            if (rowFormattersList.SelectedItem != null) {
                XmlGridSettings.Layout.ConfigForView.RowFormatterSettings src = (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings)rowFormattersList.SelectedItem;
                QueryView view = (QueryView)viewLookup[typesComboBox.SelectedItem.ToString()];

                QueryView.RowFormatter def = null;
                foreach (QueryView.RowFormatter fi in view.RowFormatters) {
                    if (fi.ID == src.ID) {
                        def = fi;
                        break;
                    }

                }

                ColumnDef column = view.LookupColumn(def.ColumnName);

                object with = src.FormatterSettings;

                if (with == null) {
                    with = column.Formatter.UserSettings;
                    src.FormatterSettings = with;
                }
                with = column.Formatter.UpgradeSettings(with);
                src.FormatterSettings = with;
                ShowProps(with);
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state comes from NewValue.
        /// The calls to SetItemChecked in SetUpFromType raise it too, writing back the same Enabled
        /// value.
        /// </summary>
        private void rowFormattersList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            XmlGridSettings.Layout.ConfigForView.RowFormatterSettings obj = (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings)rowFormattersList.Items[e.Index];
            obj.Enabled = e.NewValue == CheckState.Checked;
        }

        /// <summary>
        /// The three combos can only be used while the custom sort box is checked.
        /// </summary>
        private void SortCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enabled = SortCheckBox.Checked;
            SortColACombo.Enabled = enabled;
            SortColBCombo.Enabled = enabled;
            SortColCCombo.Enabled = enabled;
            SaveSort();
        }

        /// <summary>
        /// Copies the four checkboxes into currentType and rebuilds SortSpec from combos A, B and C
        /// in that order. Empty or "(none)" combos are skipped, so a sort set only in B becomes the
        /// first entry.
        /// </summary>
        private void SaveSort() {
            if (saveDisabled) return;
            currentType.OverrideSort = SortCheckBox.Checked;
            currentType.ShowPreview = showAbstractCheckBox.Checked;
            currentType.QEEnabled = enableQECheckBox.Checked;
            currentType.HeaderEnabled = enableHeaderCheckBox.Checked;
            ArrayList sets = new ArrayList();
            sets.Add(SortColACombo.SelectedItem);
            sets.Add(SortColBCombo.SelectedItem);
            sets.Add(SortColCCombo.SelectedItem);

            ArrayList sortset = new ArrayList();
            // SelectedItem is null for a combo with no selection, and such a combo is skipped.
            foreach (string sori in sets) {
                if (sori != null) {
                    string tme = sori;
                    SortColumn y = new SortColumn();
                    string aasc = " Asc";
                    string adesc = " Desc";
                    if (tme != null && tme != "(none)" ) {
                        
                        // Strips the suffix added when the combos were filled: "Due Desc" becomes
                        // ColumnID "Due" with Descending.
                        if (tme.EndsWith(aasc)) {
                            tme = tme.Substring(0, tme.Length - aasc.Length);
                            y.ColumnID = tme;
                            y.Direction = SortDirection.Ascending;
                        }
                        if (tme.EndsWith(adesc)) {
                            tme = tme.Substring(0, tme.Length - adesc.Length);
                            y.ColumnID = tme;
                            y.Direction = SortDirection.Descending;
                        }
                        sortset.Add(y);
                    }
                }
            }
            // Replaces the whole sort spec on every change rather than editing entries.
            currentType.SortSpec = (SortColumn[])sortset.ToArray(typeof(SortColumn));
        }

        /// <summary>
        /// All three sort combos share this handler.
        /// </summary>
        private void SortColACombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SaveSort();
        }

        /// <summary>
        /// These three checkbox handlers write directly, without the saveDisabled check; during
        /// loading they store the value just read from currentType.
        /// </summary>
        private void showAbstractCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            currentType.ShowPreview = showAbstractCheckBox.Checked;
        }

        private void enableQECheckBox_CheckedChanged(object sender, System.EventArgs e) {
            currentType.QEEnabled = enableQECheckBox.Checked;
        }

        private void enableHeaderCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            currentType.HeaderEnabled = enableHeaderCheckBox.Checked;

        }

        /// <summary>
        /// Opens a font dialog seeded with the saved default font and saves the choice into
        /// settings.
        /// </summary>
        private void DefaultFontButton_Click(object sender, System.EventArgs e) {
            // With no saved font, the grid's current font name and size are taken as the starting
            // point, not bold.
            if (settings.DefaultFontName == null) {
                settings.DefaultFontName = grid.Font.Name;
                settings.DefaultFontSize = grid.Font.Size;
                settings.DefaultFontBold = false;
            }
            fontChooser.Font = new Font(settings.DefaultFontName, settings.DefaultFontSize, settings.DefaultFontBold ? FontStyle.Bold : FontStyle.Regular);
            if (fontChooser.ShowDialog(this) == DialogResult.OK) {
                settings.DefaultFontName = fontChooser.Font.Name;
                settings.DefaultFontSize = fontChooser.Font.Size;
                // Only the Bold flag is kept, so Bold|Italic is saved as bold and the italic is
                // dropped.
                settings.DefaultFontBold = (int)(fontChooser.Font.Style & FontStyle.Bold) > 0;
            }
                
        }
    }
}
