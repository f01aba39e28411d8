/*
 * Holds arbitrary objects, including nested Group containers, under names that are unique across
 * the whole tree, and mirrors them in a TreeView. Three hashtables share the state: Content maps
 * top-level names to ContainedObject records (each Group has its own Content), NameLookup maps
 * every name, and ObjectLookup maps each object back to its record. Objects arrive by drag and
 * drop or through InstallExtensibilitySettings, and AddNewItem names and registers them.
 * FinishedSetup resolves the host and rebuilds the tree and ObjectLookup from Content;
 * OnLoadComplete then initializes every stored object recursively. A mouse press on a node
 * rebuilds the context menu from that object's verb methods, plus Delete.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using ZenriNex;
using calrora;
using Radeo.Utilities;
using AppSharp.XAML;


namespace ObleRen
{
	[Serializable]
	public class StowedObjects : System.Windows.Forms.UserControl, IXAMLItem, IObjectContainer, ICeliumClient, IHasPathInterest, IExtendedProperties, ICeliumExtensible
	{
     /// <summary>
     /// Node under the cursor during a drag; timerDragExpand expands it once the cursor has stayed
     /// over it for one interval.
     /// </summary>
     [NonSerialized]
     private System.Windows.Forms.TreeNode DragSelectedNode;
     private IQueryEngineHost host;
			private string objectPath;
			/// <summary>
			/// Press position in the new-group label's coordinates, compared on each move to decide
			/// when a drag starts.
			/// </summary>
			private Point LastMousePos;

			/// <summary> 
			/// Required designer variable.
			/// </summary>
			private System.Windows.Forms.TreeView mainTree;
			private System.ComponentModel.Container components = null;
			private System.Windows.Forms.Label newGroupButton;
			private bool IsMouseDown = false;
			private System.Windows.Forms.Timer timerDragExpand;
			private System.Windows.Forms.ContextMenu ctxMenu;
			private System.Windows.Forms.MenuItem mnuDelete;
			/// <summary>
			/// Raised by the SelectedObject setter on every assignment, even when the value is
			/// unchanged.
			/// </summary>
			public event System.EventHandler SelectedObjectChanged;

			public object GetSelectedObject()
			{
				return SelectedObject;
			}


			/// <summary>
			/// For a non-record argument, searches only the top-level Content for an entry whose
			/// Obj is ctl and uses its key; otherwise ctl.ToString() is the key, so a name string
			/// such as an uninstall cookie is used as it stands. The tree and ObjectLookup are then
			/// rebuilt from scratch.
			/// </summary>
			public void RemoveCtl(object ctl)
			{
				string name = ctl.ToString();

				if (! (ctl is ContainedObject))
				{
					foreach (ContainedObject c in Content.Values)
					{
						if (c.Obj==ctl)
						{
							name = c.Name;
							break;
						}
					}
				}

				this.Content.Remove(name);
				this.NameLookup.Remove(name);
				this.ObjectLookup = new Hashtable();
				this.mainTree.Nodes.Clear();
				this.PopulateFromContent(this.mainTree.Nodes, this.Content);
			}

			/// <summary>
			/// Backing field for SelectedObject, which mainTree_MouseDown sets to the pressed
			/// node's tag.
			/// </summary>
			object selectedObject = null;

			[TypeConverter(typeof(ExpandableObjectConverter))]
			[PropertyNonSerialized(true)]
			public object SelectedObject
			{
				get{return selectedObject;}
				set
				{
					this.selectedObject = value;
					if (this.SelectedObjectChanged!=null)
					this.SelectedObjectChanged(this, new EventArgs());
				}
			}

			public Hashtable Content = new Hashtable();
			public Hashtable NameLookup = new Hashtable();
			/// <summary>
			/// Not serialized; FinishedSetup and RemoveCtl rebuild it from Content through
			/// PopulateFromContent.
			/// </summary>
			[NonSerialized]
			public Hashtable ObjectLookup = new Hashtable();

			public StowedObjects()
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// Drops are accepted only outside the server.
				if (!Platform.Instance.RunningInServer) this.mainTree.AllowDrop = true;
				this.LinkManager.Changed += new EventHandler(LinkManager_Changed);
				this.LinkManager.LinkRemoved += new PropertyLinkManager.LinkRemovedHandler(LinkManager_LinkRemoved);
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


			#region Component Designer generated code
			/// <summary> 
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.mainTree = new System.Windows.Forms.TreeView();
			this.ctxMenu = new System.Windows.Forms.ContextMenu();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.timerDragExpand = new System.Windows.Forms.Timer(this.components);
			this.newGroupButton = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainTree
			// 
			this.mainTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mainTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainTree.ContextMenu = this.ctxMenu;
			this.mainTree.HideSelection = false;
			this.mainTree.ImageIndex = -1;
			this.mainTree.Location = new System.Drawing.Point(1, 30);
			this.mainTree.Name = "mainTree";
			this.mainTree.SelectedImageIndex = -1;
			this.mainTree.Size = new System.Drawing.Size(272, 264);
			this.mainTree.TabIndex = 0;
			this.mainTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainTree_MouseDown);
			this.mainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.mainTree_DragOver);
			this.mainTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mainTree_ItemDrag);
			this.mainTree.DragLeave += new System.EventHandler(this.mainTree_DragLeave);
			this.mainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainTree_DragDrop);
			// 
			// ctxMenu
			// 
			this.ctxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuDelete});
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 0;
			this.mnuDelete.Text = "Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// timerDragExpand
			// 
			this.timerDragExpand.Interval = 1000;
			this.timerDragExpand.Tick += new System.EventHandler(this.timerDragExpand_Tick);
			// 
			// newGroupButton
			// 
			this.newGroupButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.newGroupButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newGroupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newGroupButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.newGroupButton.Location = new System.Drawing.Point(3, 4);
			this.newGroupButton.Name = "NewGroupLabel";
			this.newGroupButton.Size = new System.Drawing.Size(98, 22);
			this.newGroupButton.TabIndex = 2;
			this.newGroupButton.Text = "< New Group >";
			this.newGroupButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.newGroupButton.Click += new System.EventHandler(this.newGroupButton_Click);
			this.newGroupButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.newGroupButton_MouseUp);
			this.newGroupButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.newGroupButton_MouseMove);
			this.newGroupButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newGroupButton_MouseDown);
			// 
			// StowedObjects
			// 
			this.Controls.Add(this.newGroupButton);
			this.Controls.Add(this.mainTree);
			this.Name = "StowedObjects";
			this.Size = new System.Drawing.Size(277, 296);
			this.ResumeLayout(false);
			}
			#endregion

			/// <summary>
			/// Accepts any object, a Group, or a single running pane; a pane holding several
			/// controls is refused.
			/// </summary>
			private void mainTree_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
			{
				object data = e.Data.GetData(typeof(object));
				if (data==null)
					data = e.Data.GetData(typeof(Group));
        if (data==null)
          data = e.Data.GetData(typeof(calrora.Splitter.RunningPane));
        if ((data is calrora.Splitter.RunningPane) && ((calrora.Splitter.RunningPane)data).Multiple)
          data = null;

        if (data!=null)
				{
					e.Effect = DragDropEffects.Move;

					// PointToClient gives coordinates relative to this control; subtracting the
					// tree's offset makes them relative to the tree for GetNodeAt.
					Point p1 = this.PointToClient(new Point(e.X, e.Y));
					p1.X -= this.mainTree.Left;
					p1.Y -= this.mainTree.Top;

					TreeNode node = this.mainTree.GetNodeAt(p1.X, p1.Y);

          // Reset the timer for the treeview node expand when
          // the node is target of the drag
					if (DragSelectedNode!=node)
					{
						// Turning the timer off and on restarts its one-second count, so a node
						// expands only after the cursor has rested on it for that long.
						timerDragExpand.Enabled = false;
						timerDragExpand.Enabled = true;
					}

          DragSelectedNode = node;
          this.mainTree.SelectedNode = node; 
            // Just so we get the little highlight.  It doesn't really
            // matter whether it sticks around when the drag
            // is over, since the mouse coords determine where the
            // new item is dropped.
				}
				else
					e.Effect = DragDropEffects.None;
			}


			/// <summary>
			/// Takes the name from a public Name property, then from a public Name field ("noname"
			/// when null), then from Control.Name, and otherwise from the type name.
			/// </summary>
			private ContainedObject AddNewItem(System.Windows.Forms.TreeNode node, object data, Group group)
			{		
				// Make sure the object has an up-to-date name
				string name = data.GetType().Name;
				if (data.GetType().GetProperty("Name")!=null)
					name = data.GetType().GetProperty("Name").GetValue(data, null).ToString();
				else if (data.GetType().GetField("Name")!=null)
					name = data.GetType().GetField("Name").GetValue(data)==null?"noname":data.GetType().GetField("Name").GetValue(data).ToString();
        else if (data is System.Windows.Forms.Control)
          name = ((System.Windows.Forms.Control)data).Name;

				string basename = name;
				int num=1;
				// Appends a counter until the name is free; for example, with "Chart" and "Chart1"
				// taken the result is "Chart2".
				while (NameLookup.Contains(name))
					name = basename+num++;

				string title = "";
				if (data is System.Windows.Forms.Control)
					title = ((System.Windows.Forms.Control)data).Name;
					

				// The constructor adds the record to NameLookup and ObjectLookup, and
				// Hashtable.Add throws if the same object is already held. The node is left null
				// for the caller to set.
				ContainedObject cobj = new ContainedObject(name, "", node, data, NameLookup, ObjectLookup);
	
				if (group==null)
				{
					Content.Add(cobj.Name, cobj);
					cobj.OwnerContent = Content;
				}
				else
				{
					group.Content.Add(cobj.Name, cobj);
					cobj.OwnerContent = group.Content;
				}

				return cobj;
			}

			/// <summary>
			/// Applies the same payload filter as DragOver. Because DragOver selected the node
			/// under the cursor, or cleared the selection over empty space, the selection decides
			/// the target.
			/// </summary>
			private void mainTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
			{
				this.DragSelectedNode = null;

				object data = e.Data.GetData(typeof(object));
				if (data==null)
					data = e.Data.GetData(typeof(Group));
        if (data==null)
          data = e.Data.GetData(typeof(calrora.Splitter.RunningPane));
        if ((data is calrora.Splitter.RunningPane) && ((calrora.Splitter.RunningPane)data).Multiple)
          data = null;

        if (data==null)
				{
					e.Effect = DragDropEffects.None; 
					return;
				}

        if (data is calrora.Splitter.RunningPane)
        {
          calrora.Splitter.RunningPane rp = (calrora.Splitter.RunningPane) data;
          // A pane is replaced by its active control, which is removed from its splitter before it
          // is stowed here.
          data = rp.ActiveControl;
          calrora.Splitter.SplitterCtl targ = rp.Owner;
          targ.DeleteControl(data as System.Windows.Forms.Control, false);
        }
				if (this.mainTree.SelectedNode==null)
				{
					ContainedObject f = AddNewItem(null, data, null);
					string name = f.Name;
					f.OwnerContent = Content;

					System.Windows.Forms.TreeNode newNode = this.mainTree.Nodes.Add(name);
          f.Node = newNode;
					newNode.Tag = data;
				}
				else
				{
          // Determine group to put thise item
					ContainedObject cont = new ContainedObject();
					// Only group nodes accept drops; dropping onto a plain object's node is
					// refused.
					Group g = FindGroup(this.mainTree.SelectedNode, out cont);

					if (g==null)
					{
						e.Effect = DragDropEffects.None;
						return;
					}

					ContainedObject cobj = AddNewItem(null, data, g);
					string name = cobj.Name;
					System.Windows.Forms.TreeNode newNode = cont.Node.Nodes.Add(name);
					cobj.OwnerContent = g.Content;
          cobj.Node = newNode;
					newNode.Tag = data;
				}

				e.Effect = DragDropEffects.Move;
			}

			// Recursive function to find the owning record
			private ContainedObject LookForNode(Hashtable content, TreeNode node)
			{
				foreach (ContainedObject co in content.Values)
				{
					if (co.Obj is Group)
					{
						if (co.Node==node)
							return co;

						ContainedObject ret = LookForNode(((Group)co.Obj).Content, node);
						if (ret!=null)
							return ret;
					}
				}

				return null;
			}

			private Group FindGroup(TreeNode node, out ContainedObject container)
			{
				ContainedObject cont = LookForNode(Content, node);
				if (cont==null)
				{
					container = null;
					return null;
				}

				container = cont;
				return (Group) cont.Obj;
			}

			private void newGroupButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				LastMousePos = new Point(e.X, e.Y);
				this.IsMouseDown = true;
			}

			private void newGroupButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				this.IsMouseDown = false;
			}

			/// <summary>
			/// A drag starts once the cursor moves further than the system drag size on either
			/// axis. Each drag carries a new Group named "noname", which AddNewItem suffixes if
			/// that name is taken.
			/// </summary>
			private void newGroupButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (this.IsMouseDown)
				{
					// Invoke DoDragDrop if the mouse is moving with the left button still down
					int scaleX = SystemInformation.DragSize.Width;
					int scaleY = SystemInformation.DragSize.Height;
			
					if (Math.Abs (e.X - LastMousePos.X) > scaleX ||
						Math.Abs (e.Y - LastMousePos.Y) > scaleY)
					{
						Group g = new Group();
						g.Name = "noname";
						// Cleared before DoDragDrop so that later moves do not start a second
						// drag.
						this.IsMouseDown = false;
						newGroupButton.DoDragDrop(g, DragDropEffects.Move);
					}
				}
			}

			/// <summary>
			/// Recreates one node per record, tags it with the object and rebinds the record's
			/// Node. Hashtable enumeration order decides sibling order, and ObjectLookup.Add throws
			/// if the same object appears twice.
			/// </summary>
			private void PopulateFromContent(TreeNodeCollection nodes, Hashtable content)
			{
				foreach (DictionaryEntry de in content)
				{
					ContainedObject co = (ContainedObject) de.Value;
					TreeNode tn = nodes.Add(co.Name);
					co.nameLookup = NameLookup;
					co.objectLookup = NameLookup;

          this.ObjectLookup.Add(co.Obj, co);
					tn.Tag = co.Obj;
          co.Node = tn;

					if (co.Obj is Group)
					{
						Group g = (Group) co.Obj;
						PopulateFromContent(tn.Nodes, g.Content);	
					}
				}
			}

			/// <summary>
			/// Reapplies links, then for each object creates the control handle outside the server,
			/// passes it the host and clears its user settings. A failure is reported in a message
			/// box and the loop continues; groups are always recursed into.
			/// </summary>
			private void InitializeObjects(Hashtable content)
			{
				this.LinkManager_Changed(null,null);

				foreach(DictionaryEntry de in content)
				{
					ContainedObject co = (ContainedObject) de.Value;
					try
					{
						if ((co.Obj is System.Windows.Forms.Control) && ! Platform.Instance.RunningInServer)
							((System.Windows.Forms.Control)co.Obj).CreateControl();
						if (co.Obj is ZenriNex.ICeliumClient)
              ((ZenriNex.ICeliumClient)co.Obj).OnLoadComplete(host);
            if (co.Obj is ISupportsUserSettings)
            ((ISupportsUserSettings)co.Obj).UserSettings = null;
					}
					catch (Exception ex)
					{MessageBox.Show(this, "A problem occurred while initializing " + SaveHelper.GetObjectName(co.Obj, true, true) + ": " + ex.Message, "Error Initializing", MessageBoxButtons.OK, MessageBoxIcon.Stop);}

					if (co.Obj is Group)
					{
						Group g = (Group) co.Obj;
						InitializeObjects(g.Content);	
					}
				}
			}


			/// <summary>
			/// Must run before OnLoadComplete, which passes the stored host to every object.
			/// </summary>
			public void FinishedSetup(IServiceProvider provider)
			{
				host = (ZenriNex.IQueryEngineHost) provider.GetService(typeof(ZenriNex.IQueryEngineHost));
			
				this.ObjectLookup = new Hashtable();
				mainTree.Nodes.Clear();
				this.PopulateFromContent(this.mainTree.Nodes, Content);
			}

			private void mainTree_DragLeave(object sender, System.EventArgs e)
			{
				this.DragSelectedNode = null;	
			}

			private void timerDragExpand_Tick(object sender, System.EventArgs e)
			{
				timerDragExpand.Enabled = false;

				if (DragSelectedNode!=null)
					DragSelectedNode.Expand();
			}

			/// <summary>
			/// Matches groups by record name, and plain objects by the text of a node in the
			/// current level's collection, which must equal their key. It returns as soon as one
			/// removal is done.
			/// </summary>
			private bool RemoveItem(TreeNodeCollection nodes, Hashtable content, string item)
			{
				foreach (ContainedObject co in content.Values)
				{
					if (co.Obj is Group)
					{
						if (co.Name == item)
						{
							content.Remove(co.Name);
							NameLookup.Remove(item);
							ObjectLookup.Remove(co.Obj);
							co.Node.Remove();
							return true;
						}
						else
							if (RemoveItem(co.Node.Nodes, ((Group)co.Obj).Content, item))
							return true; // have to terminate iteration to avoid modified collection exception
					}
					else // Object
					{
						TreeNode trn = null;
						foreach (TreeNode tn in nodes)
							if (tn.Text==item)
							{
							  trn = tn;
							  break;
							}

						if (trn!=null)
						{
							trn.Remove();
							content.Remove(item);
							NameLookup.Remove(item);
							ObjectLookup.Remove(co.Obj);
							return true;
						}
					}
				}
				return false; // didn't find it!!
			}

			/// <summary>
			/// Deletes by the node's text, so a renamed node is found through the same name the
			/// Name setter keyed it under.
			/// </summary>
			private void mnuDelete_Click(object sender, System.EventArgs e)
			{
				TreeNode selected = this.mainTree.SelectedNode;
				if (selected==null)
					return;
				string item = selected.Text;

				if (MessageBox.Show(this, "Are you sure you want to permanently delete '"+item+"' from this container?", "Confirmation of Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)==DialogResult.OK)
				{
					this.mainTree.SelectedNode = selected;
					RemoveItem(mainTree.Nodes, Content, item);
				}
			}

      /// <summary>
      /// The menu item's text is the method name, and the method is invoked with no arguments; a
      /// TargetInvocationException is unwrapped so the method's own error message is shown.
      /// </summary>
      private void MethodInvoke(object sender, System.EventArgs args)
      {
        try
        {
          SelectedObject.GetType().GetMethod(((MenuItem)sender).Text).Invoke(this.SelectedObject, new object[0]);
        }
        catch(Exception ex)
        {
          string message = ex.Message;
          if (ex is TargetInvocationException)
            message = ((TargetInvocationException)ex).InnerException.Message;
          MessageBox.Show(this.host.GetMainWindow(), message, "Error Running Verb");
        }
      }

			private void mainTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
        // Uses the current cursor position in screen coordinates and converts it the same way as
        // DragOver.
        Point p1 = this.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
        p1.X -= this.mainTree.Left;
        p1.Y -= this.mainTree.Top;

        TreeNode node = this.mainTree.GetNodeAt(p1.X, p1.Y);

				// Cleared on every press, so pressing on empty space leaves an empty menu.
				ctxMenu.MenuItems.Clear();
				if (node!=null)
				{
          // Add any Celium verbs to the context menu
          object obj = node.Tag;
          ContainedObject cobj = (ContainedObject) this.ObjectLookup[obj];

          if (obj is ZenriNex.IHasPathInterest)
          {
            // For example, objectPath "Sheet1" and name "Chart2" give "Sheet1.Chart2".
            string path = this.objectPath + "." + cobj.Name;
            ((ZenriNex.IHasPathInterest) obj).WorksheetPath = path;
          }
          
          EventHandler evt = new EventHandler(this.MethodInvoke);
          // Public methods carrying the verb attribute, inherited ones included, become menu
          // items.
          foreach(MethodInfo mi in obj.GetType().GetMethods())
            if (mi.GetCustomAttributes(typeof(CeliumDesignerVerbAttribute), true).Length>0)
              ctxMenu.MenuItems.Add(mi.Name, evt);
          ctxMenu.MenuItems.Add(this.mnuDelete);

          mainTree.SelectedNode = node;
          SelectedObject = node.Tag;
        }
			}

			#region IExtendedProperties Members


			/// <summary>
			/// A new Name goes through the ContainedObject.Name setter, which renames the node and
			/// rekeys the lookups; a control's own Name follows. Other property names are ignored.
			/// </summary>
			public void SetExtendedProperty(object obj, string propName, object val)
			{
				ContainedObject cont = (ContainedObject) ObjectLookup[obj];
        switch(propName)
        {
          case "Name":
            cont.Name = val.ToString();
            if (cont.Obj is Control)
              (cont.Obj as Control).Name = val.ToString();
            break;

          case "Title":
            cont.Title = val.ToString();
            break;
        }
			}

			/// <summary>
			/// Returns null for objects not held here and for any property other than Name and
			/// Title.
			/// </summary>
			public object GetExtendedProperty(object obj, string propName)
			{
				ContainedObject cont = (ContainedObject) ObjectLookup[obj];
				
        switch(propName)
        {
          case "Name":
            if (cont==null)
              return null;
            else
              return cont.Name;

          case "Title":
            if (cont==null)
              return null;
            else
              return cont.Title;
        }
        return null;
			}
      public bool ContainsObject(object obj)
      {
        return ObjectLookup.Contains(obj);
      }
      #endregion

      private void newGroupButton_Click(object sender, EventArgs e)
      {
        MessageBox.Show(this, "Please drag this button to create a new group");
      }

      /// <summary>
      /// Treats the dragged node's tag as a control and the host as a Workspace, and removes the
      /// control from this container when the template-tree drop returns true.
      /// </summary>
      private void mainTree_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
      {
        // Get the item being dragged
        Control control = (e.Item as TreeNode).Tag as Control;
        
        ImportObjectForm.Icon ic = new ImportObjectForm.Icon();
        ic.IntTitle = control.Name;
        ic.IntName = control.Name;

        if (ServiceTemplateTree.DragDrop((Workspace) host, control, null, ic))
        {
          RemoveCtl(control);
        }
      }
      /// <summary>
      /// Lists only top-level objects; a group appears as its Group object, not its members.
      /// </summary>
      public object[] ContainedObjects
			{
				get {
					ArrayList names = new ArrayList();
					foreach (ContainedObject o in Content.Values)
						names.Add(o.Obj);
					return names.ToArray();
				}
			}

			public void OnLoadComplete(ZenriNex.IQueryEngineHost ws)
			{
				// Uses the host saved by FinishedSetup.
				InitializeObjects(Content);
			}

			#region IHasPathInterest Members

			public string WorksheetPath
			{set{objectPath = value;}}

			#endregion

			#region IHasLinkManager Members

			public PropertyLinkManager LinkMgr = new PropertyLinkManager();
			public PropertyLinkManager LinkManager
			{
				get{return this.LinkMgr;}
			}

			/// <summary>
			/// Link paths are prefixed with this container's path and a dot; InitializeObjects also
			/// calls this directly.
			/// </summary>
			private void LinkManager_Changed(object sender, EventArgs e)
			{
				Workspace.ApplyLinks(LinkManager, this, host, objectPath+".");
			}

			private void LinkManager_LinkRemoved(string source, string property)
			{
				Workspace.ApplyLinkRemoved(this, host, source, property);
			}
			#endregion

            #region ICeliumExtensible Members

            /// <summary>
            /// Installed settings must be a Control.
            /// </summary>
            public Type ExtensibilitySettingsType
            {get{return typeof(System.Windows.Forms.Control);}}

            /// <summary>
            /// Notifies the control, then stores it at the top level like a drop onto empty space
            /// and returns the control's Name as the cookie.
            /// </summary>
            public object InstallExtensibilitySettings(object val)
            {
                System.Windows.Forms.Control ctl = (System.Windows.Forms.Control) val;
                if (ctl is ICeliumClient)
                    ((ICeliumClient)ctl).OnLoadComplete(host);

                ContainedObject cobj = AddNewItem(null, ctl, null);
                string name = cobj.Name;
                cobj.OwnerContent = this.Content;

                System.Windows.Forms.TreeNode newNode = this.mainTree.Nodes.Add(name);
                cobj.Node = newNode;
                newNode.Tag = ctl;

                // Return a cookie that may be used to uninstall this extension later.
                return ctl.Name;
            }

            public object UpdateExtensibilitySettings(object cookie, object val)
            {
                // The cookie may be a control or a name; that key is removed from the top-level
                // Content before val is installed afresh, and the original cookie is returned.
                string cookieName = cookie is System.Windows.Forms.Control ? ((System.Windows.Forms.Control)cookie).Name : Convert.ToString(cookie);
                this.Content.Remove(cookieName);
                InstallExtensibilitySettings(val);
                return cookie;
            }

            public void UnInstallExtensibilitySettings(object cookie)
            {
                this.RemoveCtl(cookie);
            }
            #endregion
    }

	/// <summary>
	/// Named container whose Content maps names to ContainedObject records; StowedObjects walks it
	/// recursively when it builds, searches and initializes the tree.
	/// </summary>
	[Serializable]
	public class Group:IObjectContainer
	{
		public string Name;
		public Hashtable Content = new Hashtable();

		public object SelectedObject
		{get{return null;}}


		public void RemoveCtl(object ctl)
		{
			object trouble = null;
			// If several entries match, the last one enumerated is removed.
			foreach (DictionaryEntry de in Content)
				if (de.Value==ctl)
					trouble = de.Key;
			Content.Remove(trouble);
		}


		public Group()
		{
		}

		public object[] ContainedObjects
		{
			get {
				ArrayList names = new ArrayList();
				foreach (ContainedObject o in Content.Values)
					names.Add(o.Obj);
				return names.ToArray();
			}
		}

	}

	/// <summary>
	/// Record for one stowed object: its name, title, tree node and the hashtable that owns it.
	/// Node is not serialized and is restored by PopulateFromContent.
	/// </summary>
	[Serializable]
	public class ContainedObject
	{
		[NonSerialized]
		internal Hashtable nameLookup = new Hashtable();

		[NonSerialized]
		internal Hashtable objectLookup= new Hashtable();

		[NonSerialized]
		public TreeNode Node;
		public object Obj;
		private string name;
		public string Title;
		public Hashtable OwnerContent;
		public ContainedObject()
		{}

		/// <summary>
		/// Registers the record in both lookups, so a duplicate name or object throws. Setting Name
		/// here skips the rename branch because the backing field is still null.
		/// </summary>
		public ContainedObject(string name, string title, TreeNode node, object obj, Hashtable names, Hashtable objects)
		{
			this.Name = name;
			this.Node = node;
			this.Obj = obj;
			this.Title = title;
			this.nameLookup = names;
			this.objectLookup = objects;
			names.Add(name, this);
			objects.Add(obj, this);
		}

		public string Name
		{
			get
			{
				return name;
			}
			// On a rename, moves the record from the old key to the new one in nameLookup and
			// OwnerContent and updates the node text; Node and OwnerContent must already be set.
			// For example, renaming "Chart" to "Sales" rekeys both tables to "Sales", and a new
			// name that is already taken throws from Hashtable.Add.
			set
			{
				ContainedObject co = null;
				string name = null;

				if (this.name != null)
				{
					co = (ContainedObject) nameLookup[this.name];
					name = co.Name;

					nameLookup.Remove(name);
					co.Node.Text = value;
					nameLookup.Add(value, co);

					if (!OwnerContent.Contains(name))
						Debug.Assert(false);
					OwnerContent.Remove(name);
					OwnerContent.Add(value, co);
				}

				this.name = value;
			}
		}
	}

	[Serializable]
	public class ContainedObjectExtension
	{
		public System.Windows.Forms.Control Instance;
	}
}
