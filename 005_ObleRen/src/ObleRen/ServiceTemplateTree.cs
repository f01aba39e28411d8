/*
 * A Windows Forms toolbox control with three tabs: a tree of item templates, a property editor for
 * the selected object, and an editor for per-object help text. Load sets the image lookup and
 * workspace, compiles the embedded template XML into a Celium config, registers modules and
 * namespaces from extra DLLs, then either scans DLLs for creatable types or merges an external
 * template file. Init in interactive mode builds the property editor and the tree from that
 * config, so Load must run first, because ProcessObject needs PicLookup. Dragging a tree node
 * builds an object from its template and hands it to the workspace as drag data. Setting
 * SelectedObject rebuilds the help topic list, and typed help text is saved after a timer tick.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;
using Radeo.Utilities;
using calrora;
using calrora.Splitter;
using ZenriNex;
using Microsoft.Win32;
using AppSharp;
using AppSharp.XAML;
 
namespace ObleRen
{
	[Serializable]
	public class TestConnection
	{
		public String ID;
	}

	public class ServiceTemplateTree : System.Windows.Forms.UserControl, ISizeConstraint 
	{
		/// <summary>
		/// Fixed modules, one per library assembly, published statically beside CompilerNamespaces;
		/// LoadTemplates here passes only this control's own module to the compiler.
		/// </summary>
		public static Module[] CompilerModules = new Module[]{
			typeof(ServiceTemplateTree).Module,
			typeof(calrora.Splitter.SplitterCtl).Module,
			typeof(ZenriNex.XmlInfoSet).Module,
			typeof(XmlDbAdapter.DbAdapter).Module,
			typeof(ControlLib.TextBoxCtl).Module,
			typeof(Radeo.Utilities.Utility).Module
		};
		public static String[] CompilerNamespaces = new String[]{
			"ObleRen",
			"ObleRen.Workspace",
			"calrora.Splitter",
			"calrora.Splitter.SplitterCtl",
			"calrora",
			"calrora.Grid.Cells",
			"ZenriNex.Schema",
			"ZenriNex",
			"XmlDbAdapter",
			"ControlLib",
			"Radeo.Utilities",
			"WebViewServer",
		};

		System.ComponentModel.IContainer components;

		/// <summary>
		/// Assigned by Load (cast from the query host) and again by Init; LoadTemplates registers
		/// it as the IQueryEngineHost service, and help lookups and drag-drop go through it.
		/// </summary>
		Workspace Splitter;
		/// <summary>
		/// Set only by Load; ProcessObject calls FindImage on it, so LoadGroups before Load fails.
		/// </summary>
		ImageLookup PicLookup;
		private System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.TabControl tabsControl;
		private System.Windows.Forms.TabPage toolboxPage;
		private System.Windows.Forms.TabPage propertiesPage;
		/// <summary>
		/// Created only by InitializeComponent2, so it stays null when Init runs non-interactively;
		/// SelectedObject and SelectedObjectExtended1 check for that.
		/// </summary>
		private PropertyEditor props;
		private System.Windows.Forms.TabPage helpPage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox HelpTopicDropDown;
		private System.Windows.Forms.Timer helpSaverTimer;
		private System.Windows.Forms.TextBox HelpTextEditor;

		/// <summary>
		/// Static and process-wide: every Load appends modules and namespaces again without
		/// clearing. AdditionalTemplates is read by AddExternalDllItems; nothing here adds to it.
		/// </summary>
		public static ArrayList AdditionalModules = new ArrayList();
		public static ArrayList AdditionalNamespaces = new ArrayList();
		public static ArrayList AdditionalTemplates = new ArrayList();
 
		//
		// ItemCreated Event
		//

		public delegate void ItemCreatedDelegate(object sender, ItemCreatedEventArgs args);
		/// <summary>
		/// Raised by DragDrop only when the drop is accepted and the created object is a Control.
		/// </summary>
		public event ItemCreatedDelegate ItemCreated;
		
		public class ItemCreatedEventArgs
		{
			public Control Ctl;

			public ItemCreatedEventArgs(Control ctl)
			{
				Ctl = ctl;
			}
		}
		#region "Constructor of the Config Object that is serialized/deserialized"
		/// <summary>
		/// Root object the template compiler fills from XML: shared objects, the template tree, and
		/// DLL paths that LoadCustomDlls loads.
		/// </summary>
		[Serializable]
		public class Celium : IHasMandatory
		{
			[ContainsType(typeof(Object))]
			public ArrayList Shared = new ArrayList();

			public Templates Templates = new Templates();

			public class AssemblyFile
			{
				public string Location;
			}

			public AssemblyFile[] LoadedDlls = new AssemblyFile[0];
		}
		#endregion

		/// <summary>
		/// Replaced wholesale by Load with the config compiled from the embedded resource.
		/// </summary>
		public Celium Config = new Celium();
		Font boldFont;
		/// <summary>
		/// Snapshot of every dropdown entry after SetHelpFocus, including the per-topic entries
		/// added after the selection is made.
		/// </summary>
		public string[] HelpTopics;

		public ServiceTemplateTree()
		{
			InitializeComponent();
			boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
		}

		/// <summary>
		/// Top-level template container; Items may mix Group and Template objects, which is what
		/// ProcessObject expects.
		/// </summary>
		[Serializable]
		public class Templates : ISupportsChildAdd, ISupportsChildEdit
		{
			/// <summary>
			/// The id argument is ignored; values are appended in order and duplicates are kept.
			/// </summary>
			public void Add(string id, object val)
			{
				Items.Add(val);
			}

			public void FinishedChildAdd()
			{
			}

			/// <summary>
			/// Used by the DLL scan: setting TypeToCreate makes ConstructItem call the type's
			/// parameterless constructor instead of using constructor content. The item lands at
			/// top level, outside any group.
			/// </summary>
			public void AddTemplateItem(string name, Type type, string icon)
			{
				Group.Template template = new Group.Template();
				template.Icon = icon;
				template.ID = name;
				template.TypeToCreate = type;
				this.Items.Add(template);
			}

			/// <summary>
			/// Linear scan returning the first Group or Template whose ID matches, or null; other
			/// item kinds are never matched.
			/// </summary>
			public object FindObject(string id)
			{
				foreach (Object obj in Items)
				{
					if (obj is Group && ((Group) obj).ID == id) return obj;
					if (obj is Group.Template && ((Group.Template) obj).ID == id) return obj;
				}
				return null;
			}

			public IEnumerator[] GetChildrenEnumerator()
			{
				return new IEnumerator[] {Items.GetEnumerator()} ;
			}

			[Serializable]
			public class Group : ISupportsChildAdd, ISupportsChildEdit
			{
				public string ID;
				public string Icon;

				public void Add(string id, object val)
				{
					Items.Add(val);
				}

				public void FinishedChildAdd()
				{
				}

				public object FindObject(string id)
				{
					foreach (Object obj in Items)
					{
						if (obj is Group && ((Group) obj).ID == id) return obj;
						if (obj is Group.Template && ((Group.Template) obj).ID == id) return obj;
					}
					return null;
				}
			
				public IEnumerator[] GetChildrenEnumerator()
				{
					return new IEnumerator[] {Items.GetEnumerator()} ;
				}

				public ArrayList Items = new ArrayList();

				[Serializable]
				public class Template : IHasMandatory, calrora.Splitter.IHasIcon, IXAMLItem
				{
					[Mandatory]
					public string ID;
					public string Icon;
					public ConstructionInfo Constructor;
					/// <summary>
					/// Set only through AddTemplateItem here; templates compiled from XML leave it
					/// null and build through Constructor.
					/// </summary>
					internal Type TypeToCreate;

					public class ConstructionInfo : IRawConfig
					{
						public object Content;

						public void RawConfig(Object Config)
						{
							Content = Config;
						}
					}

					/// <summary>
					/// Optional nested group; ProcessObject shows its items as child nodes of this
					/// template's node.
					/// </summary>
					public Group Items;

					string calrora.Splitter.IHasIcon.ObjectName
					{
						get
						{
							return ID;
						}
					}

					string calrora.Splitter.IHasIcon.Title
					{
						get
						{
							return ID;
						}
					}
		
					string calrora.Splitter.IHasIcon.LargeIcon
					{
						get
						{
							return null;
						}
					}

					string calrora.Splitter.IHasIcon.SmallIcon
					{
						get
						{
							return Icon;
						}
					}

					/// <summary>
					/// Filled by FinishedSetup; passed to Workspace.ConstructItem on the
					/// constructor path.
					/// </summary>
					internal ZenriNex.IQueryEngineHost host;

					/// <summary>
					/// A set TypeToCreate wins; otherwise the raw constructor content is handed to
					/// Workspace.ConstructItem with the host and image lookup. If Constructor is
					/// null as well, the resulting exception is caught and reported by
					/// CreateSelectedObject.
					/// </summary>
					public Object ConstructItem(Object root, ImageLookup lookup)
					{
						if (TypeToCreate != null)
						{
							return System.Activator.CreateInstance(TypeToCreate);
						}
						return Workspace.ConstructItem(host, lookup, Constructor.Content, root);
					}

					public void FinishedSetup(IServiceProvider host)
					{
						this.host = (ZenriNex.IQueryEngineHost) host.GetService(typeof(ZenriNex.IQueryEngineHost));
					}					
				}

			}

			public ArrayList Items = new ArrayList();
}

		#region "Windows Forms Designer generated code"

		/// <summary>
		/// Forwards to the inner tree, so setting it changes the tree's border, not the
		/// UserControl's.
		/// </summary>
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return tree.BorderStyle;
			}
			set
			{
				tree.BorderStyle = value;
			}
		}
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

		/// <summary>
		/// Run only from Init in interactive mode, after InitializeComponent has created
		/// propertiesPage.
		/// </summary>
		private void InitializeComponent2()
		{
			this.props = new PropertyEditor();

			this.propertiesPage.Controls.Add(props);

			this.props.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// Dock Fill takes over layout, so the location, size and anchor set around it have no
			// visible effect.
			this.props.Dock = DockStyle.Fill;
			this.props.Location = new Point(6, 8);
			this.props.Name = "props";
			this.props.ParentPropertyEditor = null;
			this.props.SelectedObject = null;
			this.props.SelectedObjectExtended1 = null;
			this.props.Size = new Size(244, 304);
			this.props.TabIndex = 0;			
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tree = new System.Windows.Forms.TreeView();
			this.tabsControl = new System.Windows.Forms.TabControl();
			this.toolboxPage = new System.Windows.Forms.TabPage();
			this.propertiesPage = new System.Windows.Forms.TabPage();
			this.helpPage = new System.Windows.Forms.TabPage();
			this.HelpTopicDropDown = new System.Windows.Forms.ComboBox();
			this.HelpTextEditor = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.helpSaverTimer = new System.Windows.Forms.Timer(this.components);
			this.tabsControl.SuspendLayout();
			this.toolboxPage.SuspendLayout();
			this.helpPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tree
			// 
			this.tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tree.BackColor = SystemColors.Window;
			this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tree.HideSelection = false;
			this.tree.ImageIndex = -1;
			this.tree.Indent = 16;
			this.tree.ItemHeight = 16;
			this.tree.Location = new Point(3, 4);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.ShowLines = false;
			this.tree.ShowRootLines = false;
			this.tree.Size = new Size(250, 307);
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			this.tree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tree_ItemDrag);
			// 
			// tabsControl
			// 
			this.tabsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabsControl.Controls.Add(this.toolboxPage);
			this.tabsControl.Controls.Add(this.propertiesPage);
			this.tabsControl.Controls.Add(this.helpPage);
			this.tabsControl.Location = new Point(2, 1);
			this.tabsControl.Name = "tabsControl";
			this.tabsControl.SelectedIndex = 0;
			this.tabsControl.Size = new Size(263, 339);
			this.tabsControl.TabIndex = 1;
			// 
			// toolboxPage
			// 
			this.toolboxPage.Controls.Add(this.tree);
			this.toolboxPage.Location = new Point(4, 22);
			this.toolboxPage.Name = "toolboxPage";
			this.toolboxPage.Size = new Size(255, 313);
			this.toolboxPage.TabIndex = 0;
			this.toolboxPage.Text = "Toolbox";
			// 
			// propertiesPage
			// 
			this.propertiesPage.Location = new Point(4, 22);
			this.propertiesPage.Name = "propertiesPage";
			this.propertiesPage.Size = new Size(255, 313);
			this.propertiesPage.TabIndex = 1;
			this.propertiesPage.Text = "Properties";
			// 
			// helpPage
			// 
			this.helpPage.Controls.Add(this.HelpTopicDropDown);
			this.helpPage.Controls.Add(this.HelpTextEditor);
			this.helpPage.Controls.Add(this.label1);
			this.helpPage.Controls.Add(this.label2);
			this.helpPage.Location = new Point(4, 22);
			this.helpPage.Name = "helpPage";
			this.helpPage.Size = new Size(255, 313);
			this.helpPage.TabIndex = 2;
			this.helpPage.Text = "Help Editor";
			// 
			// HelpTopicDropDown
			// 
			this.HelpTopicDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.HelpTopicDropDown.Location = new Point(11, 30);
			this.HelpTopicDropDown.Name = "HelpTopicDropDown";
			this.HelpTopicDropDown.Size = new Size(235, 21);
			this.HelpTopicDropDown.TabIndex = 3;
			this.HelpTopicDropDown.SelectionChangeCommitted += new System.EventHandler(this.HelpTopicDropDown_SelectionChangeCommitted);
			// 
			// HelpTextEditor
			// 
			this.HelpTextEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.HelpTextEditor.Location = new Point(10, 78);
			this.HelpTextEditor.Multiline = true;
			this.HelpTextEditor.Name = "HelpTextEditor";
			this.HelpTextEditor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.HelpTextEditor.Size = new Size(235, 228);
			this.HelpTextEditor.TabIndex = 2;
			this.HelpTextEditor.Text = "";
			this.HelpTextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.helpTextEditor_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new Point(9, 14);
			this.label1.Name = "label1";
			this.label1.Size = new Size(176, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Selected Object:";
			// 
			// label2
			// 
			this.label2.Location = new Point(9, 62);
			this.label2.Name = "label2";
			this.label2.Size = new Size(176, 14);
			this.label2.TabIndex = 0;
			this.label2.Text = "Help text for item:";
			// 
			// helpSaverTimer
			// 
			this.helpSaverTimer.Tick += new System.EventHandler(this.helpSaverTimer_Tick);
			// 
			// ServiceTemplateTree
			// 
			this.BackColor = SystemColors.Control;
			this.Controls.Add(this.tabsControl);
			this.Name = "ServiceTemplateTree";
			this.Size = new Size(265, 340);
			this.tabsControl.ResumeLayout(false);
			this.toolboxPage.ResumeLayout(false);
			this.helpPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	
		/// <summary>
		/// Mutually recursive with ProcessObject; depth follows the nesting of groups and
		/// templates.
		/// </summary>
		void ProcessGroup(TreeNodeCollection nodes, ICollection group)
		{
			foreach (Object node in group)
			{
				ProcessObject(nodes, node);
			}
		}

		/// <summary>
		/// Groups get bold nodes and an image only when their icon string yields a group part;
		/// templates with a missing group or item part fall back to Standard:Help. Objects of any
		/// other type add no node.
		/// </summary>
		void ProcessObject(TreeNodeCollection nodes, Object obj)
		{
			if (obj is Templates.Group)
			{
				Templates.Group grp = (Templates.Group) obj;
				// The node text is the ID plus five spaces, so it never equals the ID itself.
				TreeNode node = nodes.Add(grp.ID + "     ");
				node.NodeFont = boldFont;
				string group = "";
				string name = "";
				group = ImageLookup.GetGroup(grp.Icon);
				name = ImageLookup.GetItem(grp.Icon);
				if (group != "")
				{
					node.ImageIndex = PicLookup.FindImage(group, name, false).ImageIndex;
					node.SelectedImageIndex = node.ImageIndex;
				}
				node.Expand();
				ProcessGroup(node.Nodes, grp.Items);
			}

			if (obj is Templates.Group.Template)
			{
				Templates.Group.Template template = (Templates.Group.Template) obj;

				TreeNode node = nodes.Add(template.ID);
				string group = "";
				string name = "";
				group = ImageLookup.GetGroup(template.Icon);
				name = ImageLookup.GetItem(template.Icon);

				if (group == "" || name == "")
				{
					group = "Standard";
					name = "Help";
				}
				node.ImageIndex = PicLookup.FindImage(group, name, false).ImageIndex;
				node.SelectedImageIndex = node.ImageIndex;
				// CreateSelectedObject reads the template back from Tag; group nodes have no Tag,
				// so dragging one creates nothing.
				node.Tag = template;
				
				if (template.Items != null)
				{
					ProcessGroup(node.Nodes, template.Items.Items);
				}
			}
		}
		
		/// <summary>
		/// With DLLs empty every *.dll in dir is scanned; otherwise the comma list is resolved
		/// against the current directory, not dir, and entries are not trimmed ("a.dll, b.dll"
		/// gives " b.dll"). Each class that is serializable or derives from UserControl becomes a
		/// top-level template named by its short type name with no icon. The Hashtable collapses
		/// repeated namespaces to one entry.
		/// </summary>
		public void ConstructConfigFromLocalFolder(string dir, string DLLs)
		{
			Hashtable namespaces = new Hashtable();
			string[] files;
			if (DLLs == "")
				files = Directory.GetFiles(dir, "*.dll");
			else
			{
				ArrayList array = new ArrayList();
				foreach (string file in DLLs.Split(','))
				{
					array.Add(Path.Combine(Environment.CurrentDirectory, file));
				}
				files = (string[]) array.ToArray(typeof(string));
			}

			foreach (string file in files)
			{
				Assembly as1 = ApplicationManager.LoadAssembly(file);
			
				foreach (Module mod in as1.GetLoadedModules())
				{
					AdditionalModules.Add(mod);
				}

				Type[] types = as1.GetTypes();
				foreach (Type type in types)
				{
					if (type.Namespace != null)
						namespaces[type.Namespace] = type.Namespace;
				
					if (type.IsClass && ((type.IsSerializable) ||(type.IsSubclassOf(typeof(System.Windows.Forms.UserControl)))))
					{
						Config.Templates.AddTemplateItem(type.Name, type, "");
					}
				}
			}

			foreach (string ns in namespaces.Values)
			{
				AdditionalNamespaces.Add(ns);
			}
		}


		/// <summary>
		/// Same module and namespace registration as the folder scan, but adds no templates.
		/// </summary>
		void LoadCustomDlls()
		{
			Hashtable namespaces = new Hashtable();
			foreach (Celium.AssemblyFile file in Config.LoadedDlls)
			{
				Assembly as1 = ApplicationManager.LoadAssembly(file.Location);
			
				foreach (Module mod in as1.GetLoadedModules())
				{
					AdditionalModules.Add(mod);
				}

				Type[] types = as1.GetTypes();
				foreach (Type type in types)
				{
					if (type.Namespace != null)
						namespaces[type.Namespace] = type.Namespace;
				}
			}

			foreach (string ns in namespaces.Values)
			{
				AdditionalNamespaces.Add(ns);
			}

		}
		
		/// <summary>
		/// A string is taken as a file path; anything else is cast to byte[] and read as a stream,
		/// so other types throw. The Splitter field is registered as a service at this point, so it
		/// must already be set.
		/// </summary>
		Celium LoadTemplates(Object templatefile)
		{
			Compiler compiler = new Compiler();
			compiler.AddService(typeof(ZenriNex.IQueryEngineHost), Splitter);

			ServiceTemplateTree.Celium config = new Celium();

			if (templatefile is string)
				return (Celium) compiler.Instantiate((string) templatefile, 
				new Module[] {GetType().Module},
				config, 
				new string[] {"ObleRen.ServiceTemplateTree", "ObleRen"}).Object; 
			else 
				return (Celium) compiler.InstantiateFromStream((byte[]) templatefile, 
				new Module[] {GetType().Module},
				config, 
				new string[] {"ObleRen.ServiceTemplateTree", "ObleRen"}).Object; 
		}

		public void Load(ZenriNex.IQueryEngineHost host, ImageLookup pics, string templateFile, string loadDLLs)
		{
			PicLookup = pics;
			// The tree's ImageList is taken from the Standard:Open entry, so all node images are
			// expected to index into that same list.
			tree.ImageList = pics.FindImage("Standard", "Open", false).ImageList;

			tree.ShowRootLines = true;

			Stream resStream = this.GetType().Assembly.GetManifestResourceStream("ObleRen.templates.xml");
			BinaryReader binReader = new BinaryReader(resStream);

			// Splitter must be set before LoadTemplates, which registers it as a service.
			Splitter = (Workspace) host;
			Config = LoadTemplates(binReader.ReadBytes((int) resStream.Length));
			LoadCustomDlls();
			
			// An empty path means the DLL scan is used and no template file is merged; a non-empty
			// path to a missing file adds nothing.
			if (templateFile == "")
			{
				ConstructConfigFromLocalFolder(Environment.CurrentDirectory, loadDLLs);
				return;
			}
			if (File.Exists(templateFile))
			{
				try
				{
					Celium newConfig = LoadTemplates(templateFile);
						
					// Merged items are appended after the embedded ones; if compiling throws,
					// nothing is merged and the embedded templates remain.
					foreach (object item in newConfig.Templates.Items)
						Config.Templates.Add("", item);
				}
				catch (Exception e)
				{
					MessageBox.Show(this, "An error occurred while reading " + templateFile + ". The application must be restarted. " + Environment.NewLine + e.Message, "Error Initializing", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}	
		}
		
		void AddExternalDllItems(TreeNodeCollection nodes)
		{
			foreach (String type in AdditionalTemplates)
			{
					// Each type name gets its own XML snippet with an "External" group whose
					// constructor element is named after the type, so every name adds a separate
					// External group node.
					byte[] bytes = Encoding.ASCII.GetBytes("<celium><templates><group id=\"External\"><template id=\"" + type + "\" icon=\"Standard:New\"> <constructor> <" + type + " /></constructor></template></group></templates></celium>");
					Celium newconfig = LoadTemplates(bytes);
					ProcessGroup(nodes, newconfig.Templates.Items);
			}
		}

		public void LoadGroups()
		{
			// Rebuilt from scratch each call; groups expand as they are added and ExpandAll opens
			// the rest.
			tree.Nodes.Clear();
			ProcessGroup(tree.Nodes, Config.Templates.Items);

			AddExternalDllItems(tree.Nodes);

			tree.ExpandAll();
		}
		public void Init(Workspace splitter, bool interactiveMode)
		{
			if (interactiveMode)
			{
				InitializeComponent2();
				Splitter = splitter;
				LoadGroups();
				splitter.AcceptDropOfForeignControls = true;
				props.Init(splitter.PicLookup, splitter);
			}
			else
			{
				Splitter = splitter;
			}
		}
		
		/// <summary>
		/// Walks from the control through container parents, skipping splitter wrappers, prefixing
		/// each container's name and any designer form's dotted PathLocation as slashes, then the
		/// active view. If names come back as "Main", form "f" with PathLocation "a.b", panel "p"
		/// and control "ok", the result is "Main/a/b/f/p/ok" and the dropdown lists Welcome, Main,
		/// Main/a, Main/a/b, Main/a/b/f, Main/a/b/f/p, Main/a/b/f/p/ok.
		/// </summary>
		private void SetHelpFocus(Object obj)
		{
			Object obja = obj;
			if (obj == null) return;
			string name = SaveHelper.GetObjectName(obj, true, true);
			while (obj is Control)
			{
				Control ctl = (Control) obj;
				if (ctl == null) break;
				obj = ctl.Parent;
				if (obj is calrora.Splitter.SplitterCtl) obj = ((calrora.Splitter.SplitterCtl) obj).Parent;
				string path = "";
				// The walk stops at the first parent that is not an object container.
				if (!(obj is IObjectContainer)) break;
				name = SaveHelper.GetObjectName(obj, true, true) + "/" + name;
				if (obj is ICeliumDesignerForm)
				{
					path = ((ICeliumDesignerForm) obj).PathLocation;
					if (path != "" && path != null)
					{
						path = path.Replace(".", "/");
						name = path + "/" + name;
					} 
				}
			}

			if (!name.StartsWith("SysTrayPopUp")) name = Splitter.GetActiveView() + "/" + name;

			ArrayList itemsExt = new ArrayList();
			if (obja is IHelpTopicContainer)
			{
				IHelpTopicContainer obje = obja as IHelpTopicContainer;
				foreach (HelpTopicItem itm in obje.Topics)
				{
					itemsExt.Add(name + "/" + itm.ID);
				}
			}

			HelpTopicDropDown.Items.Clear();
			HelpTopicDropDown.Items.Add("Welcome");
			if (name.IndexOf("/")== -1)
			{
				HelpTopicDropDown.Items.Add(name);
			}
			else
			{
				ArrayList items = new ArrayList(name.Split('/'));
				for (int n = 0; n < items.Count; n ++)
				{
					HelpTopicDropDown.Items.Add( String.Join("/",(string[]) items.ToArray(typeof(string)), 0, n + 1));
				}
			}

			// Welcome guarantees at least one item, so the full path is selected; the handler is
			// called directly because setting SelectedIndex in code does not raise
			// SelectionChangeCommitted.
			if (HelpTopicDropDown.Items.Count > 0) HelpTopicDropDown.SelectedIndex = HelpTopicDropDown.Items.Count - 1;
			HelpTopicDropDown_SelectionChangeCommitted(null, null);

			// Topic entries are added after the selection so the full path stays the default.
			foreach (object itm in itemsExt)
			{
				HelpTopicDropDown.Items.Add(itm);
			}

			HelpTopics = (string[]) new ArrayList(HelpTopicDropDown.Items).ToArray(typeof(string));						
		}

		public Object SelectedObject
		{
			get
			{
				if (props == null) return null;
				return props.SelectedObject;
			}
			set
			{
				if (props != null) props.SelectedObject = value;

				SetHelpFocus(value);
			}
		}

		public IExtendedProperties SelectedObjectExtended1
		{
			get
			{
				if (props == null) return null;
				return props.SelectedObjectExtended1;
			}
			set
			{
				if (props != null) props.SelectedObjectExtended1 = value;
			}
		}

		public object CreateSelectedObject(out ObleRen.ServiceTemplateTree.Templates.Group.Template template)
		{
			// Falls back to the node recorded in tree_AfterSelect when the tree reports no
			// selection.
			return CreateSelectedObject(out template, tree.SelectedNode ?? selectedNode);
		}

		public object CreateSelectedObject(out ObleRen.ServiceTemplateTree.Templates.Group.Template template, TreeNode node)
		{				
			// Group nodes carry no Tag, so this returns null with template set to null.
			template = (ObleRen.ServiceTemplateTree.Templates.Group.Template) node.Tag;
			if (template == null){
				return null;
				}

			Object obj = null;
			try
			{
				// Any construction failure is shown to the user and turned into a null result,
				// which callers treat as nothing to drag.
				obj = template.ConstructItem(Config, PicLookup);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "An error occurred trying to create the selected item '" + node.Text + "'.\r\n\r\n" + ex.ToString(), "Error Creating Item", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}						
			return obj;			
		}
 
		/// <summary>
		/// Stores the object under object, Control (when it is one), its concrete type and
		/// IHasIcon, so drop targets can ask for any of these. IXAMLItem objects get the workspace
		/// as service provider before the drag. Returns true when the drop effect is anything but
		/// None.
		/// </summary>
		public static bool DragDrop(Workspace wspace, object obj, ItemCreatedDelegate itemCreated, IHasIcon icon)
		{
 			DataObject data = new DataObject();
			data.SetData(typeof(object), obj);
			if (obj is Control)
				data.SetData(typeof(Control), obj);
			data.SetData(obj.GetType(), obj);
			data.SetData(typeof(IHasIcon), icon);
			
			if (obj is IXAMLItem) 
  				((IXAMLItem) obj).FinishedSetup(wspace);

			if (wspace.DoDragDrop(data, DragDropEffects.All) != DragDropEffects.None)
			{							
				if (itemCreated != null && obj is Control)
					itemCreated(wspace, new ItemCreatedEventArgs((Control) obj));
				return true;
			}			
			return false;
		}
		


		private void tree_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{		
			Templates.Group.Template template;
			object obj = CreateSelectedObject(out template, e.Item as TreeNode);	
			if (obj == null) return;
			ServiceTemplateTree.DragDrop(Splitter, obj, ItemCreated, template);
		}

		// The node last selected: under Mono a closed dialog's tree no longer reports it.
		TreeNode selectedNode;
		private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			selectedNode = e.Node;
		}

		/// <summary>
		/// Disabling then enabling restarts the timer, so the help text is saved only once typing
		/// pauses for a full interval.
		/// </summary>
		private void helpTextEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			helpSaverTimer.Enabled = false;
			helpSaverTimer.Enabled = true;
		}

		/// <summary>
		/// Also called directly with null arguments from SetHelpFocus; with no selection the editor
		/// is cleared and disabled.
		/// </summary>
		private void HelpTopicDropDown_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if (HelpTopicDropDown.SelectedIndex != -1)
			{
				HelpTextEditor.Enabled = true;
				HelpDatabase helpDatabase = Splitter.GetHelpDatabase();
				HelpTextEditor.Text = helpDatabase.GetTopic(HelpTopicDropDown.SelectedItem.ToString());
			} 
			else
			{
				HelpTextEditor.Text = "";
				HelpTextEditor.Enabled = false;
			}
		}

		private void helpSaverTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes each restart fire once; the text is saved under whatever topic
			// is selected at tick time.
			helpSaverTimer.Enabled = false;
			if (HelpTopicDropDown.SelectedItem == null) return;
			Splitter.GetHelpDatabase().SetTopic(HelpTopicDropDown.SelectedItem.ToString(), HelpTextEditor.Text);
		}
		
		#region ISizeConstraint

		/// <summary>
		/// Minimums are fixed at 150 pixels; the maximum properties return -1 instead of a size.
		/// </summary>
		public int MinimumWidth
		{
			get
			{
				return 150;
			}
		}

		public int MinimumHeight
		{
			get
			{
				return 150;
			}
		}

		public int MaximumWidth
		{
			get
			{
				return -1;
			}
		}

		public int MaximumHeight
		{
			get
			{
				return -1;
			}
		}

		#endregion
	}
}
