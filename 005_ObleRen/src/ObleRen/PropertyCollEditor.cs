/*
 * A form for editing an array held by a property or field. Init takes the element type from the
 * member's array type, fills the list box from the current collection and links the embedded
 * PropertyEditor so it shows whichever item is selected. Add creates one item of that element
 * type. The "..." button offers a menu of concrete, non-obsolete types from the same assembly that
 * derive from or implement the element type. Remove, Up and Dn change only the list. The caller
 * reads the edited result back through SelectedObject, which builds a typed array in list order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using calrora;

using AppSharp.XAML;

namespace ObleRen
{

	public class PropertyCollEditor : System.Windows.Forms.Form, IPropertyEditor
	{
        private calrora.Splitter.SplitterCtl MainSplitter;
        private System.Windows.Forms.ListBox ItemList;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RemoveButton;
        private PropertyEditor Props;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;
        private Workspace workspace;
        private IWindowsFormsEditorService service;
        private MemberInfo member;
        private System.Windows.Forms.Button CloseButton;
        /// <summary>
        /// Element type of the edited array. Item creation, the "..." type search and the array
        /// built by SelectedObject all depend on it.
        /// </summary>
        internal Type itemType;
        private System.Windows.Forms.Button UpButton;
        private System.Windows.Forms.Button DownButton;
        private System.Windows.Forms.Button AddPolyButton;
        private System.Windows.Forms.ContextMenu PolyMenu;
        private IPropertyEditor parentPropertyEditor;
        /// <summary>
        /// Maps each menu entry's text (a Type.Name) to its Type. It is rebuilt on every "..."
        /// click and read by menu_Click.
        /// </summary>
        Hashtable list = new Hashtable();

		public PropertyCollEditor(Workspace space, IWindowsFormsEditorService serv, object val, MemberInfo mem, 
                ImageLookup images, PropertyEditor editor)
		{
            // Both setup paths go through Init. The parameterless constructor skips it, so Init
            // must run before that form is used, because Init is what builds the controls.
            Init(space, serv, val, mem, images, editor);
		}

        public void Init(Workspace space, IWindowsFormsEditorService serv, object val, MemberInfo mem, ImageLookup images, PropertyEditor editor)
        {
            workspace = space;
            service = serv;
            member = mem;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            MainSplitter.LayoutMode = false;
            MainSplitter.InitializeFromContent(true);

            Props.Init(images, space);

            parentPropertyEditor = editor;
            // The nested editor reports to this form, and this form passes the outer editor upward
            // through ParentPropertyEditor.
            Props.ParentPropertyEditor = this;
            Props.SelectedObject = val;

            if (mem != null)
            {
                // GetElementType yields the array's element type. For example, a member of type
                // Shape[] gives Shape.
                if (mem is System.Reflection.PropertyInfo)
                    itemType = (mem as System.Reflection.PropertyInfo).PropertyType.GetElementType();
                if (mem is System.Reflection.FieldInfo)
                    itemType = (mem as System.Reflection.FieldInfo).FieldType.GetElementType();
            }
            // Activator cannot create abstract or interface types, so plain Add is turned off. The
            // "..." button can still pick a concrete type.
            if (itemType.IsAbstract || itemType.IsInterface)
                AddButton.Enabled = false;

            // The value must implement ICollection. Adds, removals and moves change only the list
            // box until SelectedObject is read.
            if (val != null)
                foreach (object obj in (ICollection)val)
                    ItemList.Items.Add(obj);
        }

        public PropertyCollEditor()
        {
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
            this.MainSplitter = new calrora.Splitter.SplitterCtl();
            this.Props = new PropertyEditor();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.AddButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.UpButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.ItemList = new System.Windows.Forms.ListBox();
            this.AddPolyButton = new System.Windows.Forms.Button();
            this.PolyMenu = new System.Windows.Forms.ContextMenu();
            this.MainSplitter.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplitter
            // 
            this.MainSplitter.AllowDrop = true;
            this.MainSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.MainSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainSplitter.Controls.Add(this.Props);
            this.MainSplitter.Controls.Add(this.ButtonPanel);
            this.MainSplitter.Controls.Add(this.ItemList);
            this.MainSplitter.Location = new System.Drawing.Point(4, 5);
            this.MainSplitter.Name = "MainSplitter";
            this.MainSplitter.Size = new System.Drawing.Size(480, 371);
            this.MainSplitter.TabIndex = 0;
            // 
            // Props
            // 
            this.Props.Location = new System.Drawing.Point(217, 47);
            this.Props.Name = "Props";
            this.Props.ParentPropertyEditor = null;
            this.Props.SelectedObject = null;
            this.Props.Size = new System.Drawing.Size(255, 313);
            this.Props.TabIndex = 2;
            this.Props.PropertyValueChanged += new System.EventHandler(this.Props_PropertyValueChanged);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ButtonPanel.Controls.Add(this.AddButton);
            this.ButtonPanel.Controls.Add(this.RemoveButton);
            this.ButtonPanel.Controls.Add(this.CloseButton);
            this.ButtonPanel.Controls.Add(this.UpButton);
            this.ButtonPanel.Controls.Add(this.DownButton);
            this.ButtonPanel.Controls.Add(this.AddPolyButton);
            this.ButtonPanel.Location = new System.Drawing.Point(3, 5);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(471, 35);
            this.ButtonPanel.TabIndex = 1;
            // 
            // AddButton
            // 
            this.AddButton.BackColor = System.Drawing.SystemColors.Control;
            this.AddButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddButton.Location = new System.Drawing.Point(9, 6);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(69, 23);
            this.AddButton.TabIndex = 0;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.BackColor = System.Drawing.SystemColors.Control;
            this.RemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RemoveButton.Location = new System.Drawing.Point(161, 6);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(69, 23);
            this.RemoveButton.TabIndex = 0;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.BackColor = System.Drawing.SystemColors.Control;
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.Location = new System.Drawing.Point(393, 7);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(69, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UpButton
            // 
            this.UpButton.BackColor = System.Drawing.SystemColors.Control;
            this.UpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpButton.Location = new System.Drawing.Point(243, 6);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(39, 23);
            this.UpButton.TabIndex = 0;
            this.UpButton.Text = "Up";
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.BackColor = System.Drawing.SystemColors.Control;
            this.DownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DownButton.Location = new System.Drawing.Point(288, 6);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(43, 23);
            this.DownButton.TabIndex = 0;
            this.DownButton.Text = "Dn";
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // ItemList
            // 
            this.ItemList.Location = new System.Drawing.Point(4, 44);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(200, 316);
            this.ItemList.TabIndex = 0;
            this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            // 
            // AddPolyButton
            // 
            this.AddPolyButton.BackColor = System.Drawing.SystemColors.Control;
            this.AddPolyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddPolyButton.Location = new System.Drawing.Point(83, 6);
            this.AddPolyButton.Name = "AddPolyButton";
            this.AddPolyButton.Size = new System.Drawing.Size(30, 23);
            this.AddPolyButton.TabIndex = 0;
            this.AddPolyButton.Text = "...";
            this.AddPolyButton.Click += new System.EventHandler(this.AddPolyButton_Click);
            // 
            // PropertyCollEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(485, 378);
            this.Controls.Add(this.MainSplitter);
            this.Name = "PropertyCollEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Collection Editor";
            this.MainSplitter.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // Needs a public parameterless constructor. Items that implement IXAMLItem also get
            // FinishedSetup with the workspace.
            object o = Activator.CreateInstance(itemType);
            if (o is IXAMLItem)
                ((IXAMLItem)o).FinishedSetup(workspace);
            int index = ItemList.Items.Add(o);
            // Selecting the new item raises SelectedIndexChanged, which loads it into Props.
            ItemList.SelectedIndex = index;
        }

        private void ItemList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Props.SelectedObject = ItemList.SelectedItem;  
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void RemoveButton_Click(object sender, System.EventArgs e)
        {
            if (ItemList.SelectedIndex < 0) return;
            ItemList.Items.RemoveAt(ItemList.SelectedIndex);
        }

        private void Props_PropertyValueChanged(object sender, System.EventArgs e)
        {
            // Removes the item and reinserts it at the same index, then reselects it. The ListBox
            // then shows the item's text again after its properties changed.
            int saveIndex = ItemList.SelectedIndex;
            object save = ItemList.SelectedItem;
            ItemList.Items.RemoveAt(ItemList.SelectedIndex);
            ItemList.Items.Insert(saveIndex, save);
            ItemList.SelectedIndex=saveIndex;
        }

        private void UpButton_Click(object sender, System.EventArgs e)
        {
            object save = ItemList.SelectedItem;
            int index = ItemList.SelectedIndex;
            // With no selection (-1) or the first item selected, nothing moves. Otherwise, for
            // example, index 3 moves to 2 and stays selected.
            if (index <= 0) return;
            ItemList.Items.RemoveAt(index);
            ItemList.Items.Insert(index - 1, save);
            ItemList.SelectedIndex = index - 1;
        }

        private void DownButton_Click(object sender, System.EventArgs e)
        {
            object save = ItemList.SelectedItem;
            int index = ItemList.SelectedIndex;
            // Does nothing when no item is selected or the last item is selected.
            if (index < 0 || index == ItemList.Items.Count - 1) return;
            ItemList.Items.RemoveAt(index);
            ItemList.Items.Insert(index + 1, save);
            ItemList.SelectedIndex = index + 1;
        }

        private void AddPolyButton_Click(object sender, System.EventArgs e)
        {
            // Clearing first keeps repeated clicks from adding duplicate menu entries and
            // duplicate table keys.
            list.Clear();
            PolyMenu.MenuItems.Clear();

            // Only the element type's own assembly is searched.
            Assembly asm = itemType.Assembly;
            foreach (Type type in asm.GetTypes())
            {
                bool matched = false;
                if (type.IsClass)
                {
                    if (type.IsSubclassOf(itemType) || type == itemType)
                        matched = true;
                }
                if (itemType.IsInterface)
                {
                    // Interfaces are matched by simple name only, so a same-named interface from
                    // another namespace also counts.
                    foreach (Type inter in type.GetInterfaces())
                        if (inter.Name == itemType.Name)
                        {
                            matched = true;
                            break;
                        }
                }
                if (matched)
                {
                    // Types marked Obsolete, directly or through inheritance, are left out.
                    // Abstract types and interfaces are also skipped because they cannot be
                    // created.
                    object[] attrs = type.GetCustomAttributes(typeof(ObsoleteAttribute), true);
                    if (attrs.Length == 0)
                    {
                        if (!type.IsAbstract && !type.IsInterface)
                        {
                            MenuItem menuItem = new MenuItem(type.Name);
                            menuItem.Click += new EventHandler(menu_Click);
                            list.Add(type.Name, type);
                            PolyMenu.MenuItems.Add(menuItem);
                        }
                    }
                }
            }

            // Opens the menu at the button's location, offset down by the button's height.
            PolyMenu.Show(this, new Point(AddPolyButton.Location.X, AddPolyButton.Location.Y + AddPolyButton.Height));
        }

        void menu_Click(object sender, System.EventArgs e)
        {
            // The menu text is the Type.Name key stored by AddPolyButton_Click.
            Type type = list[((MenuItem)sender).Text] as System.Type;
            object o = Activator.CreateInstance(type);
            int index = ItemList.Items.Add(o);
            ItemList.SelectedIndex = index;
        }

        #region IPropertyEditor Members

        public object SelectedObject
        {
            get
            {
                // Copies the items in their current list order into an array of itemType. For
                // example, two Shape items give a Shape[2].
                ArrayList list = new ArrayList(ItemList.Items);
                return list.ToArray(itemType);

            }
        }

        public object SelectedPropertyObject
        {
            get
            {
                // The item currently shown in Props.
                return ItemList.SelectedItem;
            }
        }

        public IPropertyEditor ParentPropertyEditor
        {
            get
            {
                // The editor passed to Init, so nested editors can reach the outer one.
                return parentPropertyEditor;
            }
        }

        #endregion
    }
}
