/*
 * Shows a lazily loaded tree of query sources and the fields of their result schemas. It reports
 * the picked field as an object path, a slash-separated field path and a type name. Each node's
 * Tag says what the node stands for: a resolvable path string, a SelectedField for an object root
 * or complex field, a bare ElementField for a primitive field, or a PendingSchemaRequest on a
 * placeholder child. Init builds the top level and gives every leaf a placeholder.
 * SchemaTree_BeforeExpand replaces placeholders by resolving through the host and calling one of
 * the two PopulateNode overloads. Selection and dragging both run
 * GenerateSelectionChangeEventArgs, which walks from the node up to the root.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppSharp.XAML;
using Radeo.Utilities;

using calrora;
using ZenriNex;
using GenericComparer = Radeo.Utilities.GenericComparer;

using ElementField = ZenriNex.Schema.ElementField;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
    /// <summary>
    /// Expause the schema of a source query tree
    /// </summary>
    public class ObjectSchemaNavigator : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised with the inner tree view as sender, not this control.
        /// </summary>
        public event MouseEventHandler ItemMouseDown;

        #region Properties and Fields

        public delegate void SelectionChangeEventHandler(object sender, SelectionChangeEventArgs args);
        /// <summary>
        /// Raised after each tree selection; the same arguments are also kept in Selection.
        /// </summary>
        public event SelectionChangeEventHandler SelectionChange;
        public event SelectionChangeEventHandler ItemDrag;

        /// <summary>
        /// Holds the arguments from the latest selection or drag, and stays null until one happens.
        /// </summary>
        public SelectionChangeEventArgs Selection;

        /// <summary>
        /// When false, picking a primitive field reports its parent complex field instead.
        /// </summary>
        public bool AllowFieldSelection;
        /// <summary>
        /// Read only in Init, so it must be set before Init runs. When set, the tree shows just
        /// this one object path as its root.
        /// </summary>
        public string RootAtObject = null;

        private System.Windows.Forms.TreeView SchemaTree;

        /// <summary>
        /// Keys have the form "ComplexTypeName.FieldName", and fields with a matching key are left
        /// out when a node is populated.
        /// </summary>
        Hashtable hiddenItems = new Hashtable();
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Resolves the path strings held in node tags; it is set by Init and needed before any
        /// node expands.
        /// </summary>
        IQueryEngineHost host;

        /// <summary>
        /// Stub for selection tree node info pass
        /// </summary>
        private class PendingSchemaRequest
        {
            
        }

        /// <summary>
        /// Stub for transmitting selected field info
        /// 
        /// </summary>
        private class SelectedField
        {
            /// <summary>
            /// Field is null on the node for a root object, and ObjectName is set only on such
            /// roots, where it carries the resolved path.
            /// </summary>
            public ElementField Field;
            public Schema OwnerSchema;
            public string ObjectName;

            public SelectedField(ElementField field, Schema ownerSchema, string objName)
            {
                Field = field;
                OwnerSchema = ownerSchema;
                ObjectName = objName;
            }
        }

        #endregion

        #region Load and init

        public ObjectSchemaNavigator()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Gives every leaf a "(loading)" child so the tree shows an expand marker, and collapses
        /// that leaf so BeforeExpand fires when the user opens it. Nodes that already have children
        /// are searched recursively.
        /// </summary>
        void FindTerminalNodes(TreeNodeCollection coll)
        {
            foreach (TreeNode n in coll)
            {
                if (n.Nodes.Count == 0)
                {
                    TreeNode emptyNode = n.Nodes.Add(
                        "(loading)"
                        );
                    emptyNode.Tag = new PendingSchemaRequest();

                    emptyNode.Parent.Collapse();
                }
                else
                {
                    FindTerminalNodes(n.Nodes);
                }
            }
        }

        /// <summary>
        /// Replaces the whole table by reference. Nodes that are already populated keep their
        /// fields until they are loaded again.
        /// </summary>
        public void HideItems(Hashtable items)
        {
            hiddenItems = items;
        }

        /// <summary>
        /// Removes the selected node and its children from the tree, and does nothing if no node is
        /// selected.
        /// </summary>
        public void RemoveSelection()
        {
            if (SchemaTree.SelectedNode != null)
            {
                TreeNode node = SchemaTree.SelectedNode;
                node.Remove();
            }
        }

        /// <summary>
        /// Without RootAtObject, the top level comes from GenericNavigator over the host's
        /// top-level controls, with the query session type passed in. With it, a single node is
        /// added and tagged with the path so BeforeExpand can resolve it. In both cases every leaf
        /// then gets a placeholder.
        /// </summary>
        public void Init(IQueryEngineHost host, calrora.ImageLookup pics)
        {

            this.host = host;
            
            if (RootAtObject == null)
            {
                GenericNavigator gn = new GenericNavigator(SchemaTree);

                gn.Init(
                    host.TopLevelControls,
                    null,
                    null,
                    null,
                    pics,
                    typeof(IQuerySourceSession),
                    null
                    );
            }
            else
            {
                SchemaTree.ImageList = pics.GetImageListForSize(false);

                // The cast requires the path to resolve to a Control.
                Control ctl = (Control)host.Resolve(RootAtObject);
                
                // objectname(highest parent)
                string objName = SaveHelper.GetObjectName(ctl, true, true);

                TreeNode node = SchemaTree.Nodes.Add(
                    objName
                    );

                node.Tag = RootAtObject;
                node.Expand();

            }


            FindTerminalNodes(SchemaTree.Nodes);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SchemaTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // SchemaTree
            // 
            this.SchemaTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SchemaTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SchemaTree.ImageIndex = -1;
            this.SchemaTree.Location = new System.Drawing.Point(0, 0);
            this.SchemaTree.Name = "SchemaTree";
            this.SchemaTree.SelectedImageIndex = -1;
            this.SchemaTree.Size = new System.Drawing.Size(249, 259);
            this.SchemaTree.TabIndex = 0;
            this.SchemaTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SchemaTree_MouseDown);
            this.SchemaTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SchemaTree_AfterSelect);
            this.SchemaTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.SchemaTree_BeforeExpand);
            this.SchemaTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SchemaTree_ItemDrag);

            // 
            // ObjectSchemaNavigator
            // 
            this.Controls.Add(this.SchemaTree);
            this.Name = "ObjectSchemaNavigator";
            this.Size = new System.Drawing.Size(249, 259);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lists only children that are containers or query sessions. Each one is tagged with its
        /// dotted path (the parent's tag, ".", then its name) and given a placeholder so it loads
        /// on demand. The node's Tag must already be a path string, and every contained object must
        /// be a Control, or the foreach cast throws.
        /// </summary>
        private void PopulateNode(TreeNode node, IObjectContainer cont)
        {
            node.Nodes.Clear();
            {
                object[] children = cont.ContainedObjects;
                foreach (Control childCtl in children)
                {
                    // if the object is a UI element, don't include it. this is not
                    // available here
                    if (childCtl is IObjectContainer || childCtl is IQuerySourceSession)
                    {
                        TreeNode emptyNode = node.Nodes.Add(
                            childCtl.Name
                            );
                        emptyNode.Tag = node.Tag.ToString() + "." + childCtl.Name; // name info as path

                        // add temporary node
                        TreeNode tempNode = emptyNode.Nodes.Add(
                            "(loading)"
                            );
                        tempNode.Tag = new PendingSchemaRequest();                         
                    }
                }
            }
        }

        /// <summary>
        /// Tags the node as a SelectedField so later selections can find its schema, then lists the
        /// type's visible fields sorted by name. A null type leaves the node as it was, placeholder
        /// included.
        /// </summary>
        private void PopulateNode(TreeNode node, ElementField fieldName, ComplexType ctype, string objectName)
        {
            if (ctype == null) return;

            node.Tag = new SelectedField(
                fieldName, ctype.OwnerSchema,
                objectName
                );

            node.Nodes.Clear();

            ArrayList fields = new ArrayList();
            string prefix = ctype.Name;
            foreach (ElementField fld in ctype.Fields.Values)
            {
                // For example, for type Order with field Id the key checked is "Order.Id".
                string check = prefix + "." + fld.Name;

                if (!hiddenItems.Contains(check))
                {
                    fields.Add(fld);
                }
            }
            fields.Sort(new GenericComparer(typeof(ElementField), "Name", true));
            
            foreach (ElementField fld in fields)
            {
                // Each label is the field name, three spaces, then the type in brackets.
                string name = fld.Name;

                // for complex types, attach type link info
                if (!fld.IsTypePrimitive)
                {
                    name += "   [" + fld.ComplexType + "]";
                }
                else
                {
                    name += "   [" + fld.PrimitiveDataType.Name + "]";
                }
                
                TreeNode fieldNode = node.Nodes.Add(
                    name
                    );

                // Only complex fields can expand: they carry their own schema link and a
                // placeholder. Primitive fields keep the bare ElementField, which the selection
                // code treats as a leaf.
                if (!fld.IsTypePrimitive)
                {
                    // include link to source field for expandable
                    // elements
                    fieldNode.Tag = new SelectedField(
                        fld, ctype.OwnerSchema, 
                        null
                        );

                    // add place holder to enable expansion
                    TreeNode emptyNode = fieldNode.Nodes.Add(
                        "(loading)"
                        );
                    emptyNode.Tag = new PendingSchemaRequest();
                        
                } else
                {
                    // simple field, save objectname association
                    fieldNode.Tag = fld;

                    // do not add placeholder node,
                    // and do not include complex type link
                }
                
            }
        }

        public void Clear()
        {
            SchemaTree.Nodes.Clear(); // clears all info at past selection, such as selected path, old tree_node ref
        }
        
        /// <summary>
        /// Expand the item of the tree
        /// </summary>
        private void SchemaTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // if already populated, return immediately
            TreeNode childNode = e.Node.Nodes[0];
            object childTag = childNode.Tag;
            // Loading is needed only while the first child is a placeholder, so expanding a
            // populated node again does nothing.
            if (childTag is PendingSchemaRequest)
            {
                if (e.Node.Tag is string)
                {
                    // if populating from a root object
                    string path = e.Node.Tag.ToString();
                    // The Tag is a dotted path built by Init or by the container overload of
                    // PopulateNode, for example "Root.Child".
                    object res = host.Resolve(path);

                
                    if (res is IObjectContainer)
                    {
                        PopulateNode(e.Node, res as IObjectContainer);
                    } 
                    else
                    {
                        
                        // for objects with no hierarchy, attempt to resolve
                        // into query objects
                        IQuerySourceSession ss = (IQuerySourceSession)res;
                        Schema qSchema;
                        string cType;
                        ss.GetQueryResultSchema( out qSchema, out cType);
                    
                        // With no type name the placeholder stays in place, so the next expansion
                        // tries again.
                        if (cType == null)
                            return; // short-circuit on invalid type
                    
                        e.Node.Nodes.Clear();
                    
                        ComplexType cTypeDef =
                            qSchema.FindElement(cType);
                    
                        PopulateNode(e.Node, null, cTypeDef, path);
                    }

                } else if (e.Node.Tag is ObjectSchemaNavigator.SelectedField)
                {
                    ObjectSchemaNavigator.SelectedField sel = (ObjectSchemaNavigator.SelectedField)e.Node.Tag;
               
                    // A complex field's type is looked up in the schema that owned the parent
                    // type. The new tag drops the object name, which stays only on the root.
                    if (!sel.Field.IsTypePrimitive)
                    {
                        ComplexType cTypeDef =
                            sel.OwnerSchema.FindElement(sel.Field.ComplexType);
                    
                        PopulateNode(e.Node, sel.Field, cTypeDef, null);
                    }
                }
                
            }
        }

        /// <summary>
        /// Generate the name and type of new selection from the selected tree
        /// node.
        /// </summary>
        /// <param name="node">a selected node from the schema tree</param>
        /// <returns></returns>
        private SelectionChangeEventArgs GenerateSelectionChangeEventArgs(TreeNode node)
        {
            // Walks from the node towards the root, adding each field name to the front of the
            // path and keeping the nearest complex type and the root object name. The walk stops
            // at the top or at a tag that is neither SelectedField nor ElementField. Example:
            // selecting primitive Id under complex field Order under root "Src" gives ObjectPath
            // "Src", Path "/Order/Id" and TypeName set to Order's type name.
            TreeNode workNode = node;
            object tag = node.Tag;


            // Primitive field nodes are only ever added as children by PopulateNode, so a parent
            // exists here.
            if (!this.AllowFieldSelection && tag is ElementField)
            {
                tag = node.Parent.Tag;
                workNode = workNode.Parent;
            }


            string rootObjectName = null;

            string relativePath = "";
            ComplexType csType = null;

            while (tag != null)
            {
                if (tag is SelectedField)
                {
                    SelectedField f = (SelectedField)tag;

                    // capture root object name
                    if (f.ObjectName != null)
                        rootObjectName = f.ObjectName;

                    // get the owner schema, and get the complex type for 
                    // the next iteration

                    if (f.Field != null && !f.Field.IsTypePrimitive)
                    {
                        // This lookup is used only to capture csType; the next tag comes from the
                        // parent node.
                        tag = f.OwnerSchema.FindElement(f.Field.ComplexType);

                        // capture the actual object definition
                        if (csType == null) csType = (ComplexType)tag;

                        relativePath = (f.Field == null ? "" : f.Field.Name) + "/" + relativePath;
                    }
                }
                else if (tag is ElementField)
                {
                    ElementField f = (ElementField)tag;

                    relativePath = f.Name + "/" + relativePath;
                }
                else
                    break;

                if (workNode == null) break;
                // A root SelectedField whose Field is null adds nothing to the path but still
                // supplies the object name.
                workNode = workNode.Parent;
                if (workNode == null) break;
                tag = workNode.Tag;
                
            }

            SelectionChangeEventArgs args = new SelectionChangeEventArgs();

            args.ObjectPath = rootObjectName;
            // Trimming slashes and adding one in front gives "/Order/Id". With no field names on
            // the way up, Path is just "/".
            args.Path = "/" + relativePath.Trim(new char[] { '/' });

            // TypeName stays null when no complex field lies on the path.
            if (csType != null)
                args.TypeName = csType.Name;

            Selection = args;

            return args;
        }

        /// <summary>
        /// Expose tree client events, by formulating appropriate events
        /// for path changes
        /// </summary>
        private void SchemaTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (SelectionChange != null)
            {
                SelectionChange(this, GenerateSelectionChangeEventArgs(e.Node));
            }
        }

        private void SchemaTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (ItemDrag != null)
            {
                // A drag reports the same arguments as a selection and also updates Selection.
                ItemDrag(this, GenerateSelectionChangeEventArgs(e.Item as TreeNode));
            }
        }

        /// <summary>
        /// ObjectPath is the root object's path, Path the slash-separated field path, and TypeName
        /// the nearest complex type's name.
        /// </summary>
        public class SelectionChangeEventArgs : EventArgs
        {
            public string ObjectPath;
            public string Path;
            public string TypeName;
        }

        #region Event Handlers

        private void SchemaTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (ItemMouseDown != null)
            {
                ItemMouseDown(sender, e);
            }
        }

        #endregion


        #endregion

        #endregion
    }
}
