/*
 * A modal dialog that offers the schemas of the workspace's controls as a tree and returns the
 * chosen node as a SchemaRef. Each control that is both a Control and an ISchemaSource gets a
 * node, with its schema URI below it, then complex types, then fields. refType decides both how
 * deep the tree goes and which parts SelectedObject fills in. Each node's Tag is a Hashtable of
 * the schema objects on its path, from which SelectedObject picks values by exact type. The
 * constructor pre-selects the node matching the value being edited, and the Close button ends the
 * dialog with an OK result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using calrora;
using ZenriNex;

namespace ObleRen
{
	public class SchemaSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView SchemaTree;
		private System.Windows.Forms.Button CloseButton;
		private System.ComponentModel.Container components;

        Workspace workspace;
        IWindowsFormsEditorService service;
        MemberInfo member;
        /// <summary>
        /// Controls both how far SetUpTree descends and which SchemaRef parts SelectedObject
        /// returns.
        /// </summary>
        SchemaReferenceAttribute.RefType refType;

		public SchemaSelector()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Kept in step by the AfterSelect handler added in the constructor. It is read only when
        /// the tree itself reports no selection.
        /// </summary>
        TreeNode selectedNode;

        /// <summary>
        /// val is the value being edited. Anything that is not a SchemaRef is treated as an empty
        /// reference, so nothing is pre-selected.
        /// </summary>
        public SchemaSelector(Workspace space, IWindowsFormsEditorService serv, object val, MemberInfo mem, ImageLookup images, SchemaReferenceAttribute.RefType refType)
        {
            this.workspace = space;
            this.service = serv;
            this.member = mem;
            this.refType = refType;

            InitializeComponent();
            // Under Mono a closed dialog's tree no longer reports its selection, so it is kept.
            SchemaTree.AfterSelect += delegate { selectedNode = SchemaTree.SelectedNode; };

            SetUpTree(val);
        }

        /// <summary>
        /// Each value is both key and value. Hashtable.Add throws on a duplicate key, so one object
        /// must not be passed twice; callers pass objects of distinct types.
        /// </summary>
        Hashtable Combine(params Object[] vals)
        {
            Hashtable table = new Hashtable();
            foreach (Object val in vals)
            {
                table.Add(val, val);
            }
            return table;
        }

        /// <summary>
        /// The deepest match wins the selection. Example: for a previous reference with URI U, type
        /// Order and field Total, the U node is selected first, then Order under it replaces it,
        /// then Total under Order replaces that. When several controls expose the same URI, the
        /// later one in the list takes the selection.
        /// </summary>
        void SetUpTree(object val)
        {
            SchemaRef schemaRef = val as SchemaRef;
            if (schemaRef == null)
            {
                schemaRef = new SchemaRef();
            }
            string prevSchemaName = schemaRef.Uri;
            string prevComplexTypeName = schemaRef.ComplexType;
            string prevFieldName = schemaRef.Field;
            bool selected = false;
            bool complexTypeSelected = false;

            TreeNodeCollection nodes = SchemaTree.Nodes;
            foreach (object control in workspace.GetControlList())
            {
                if (control is ISchemaSource && control is Control)
                {
                    // Control nodes get no Tag, so selecting one makes SelectedObject return null.
                    TreeNode first = nodes.Add((control as Control).Name);
                    ISchemaSource providesSchema = control as ISchemaSource;
                    Schema schema;
                    string rootType;
                    providesSchema.GetQueryResultSchema(out schema, out rootType);
                    TreeNode schemaNode = first.Nodes.Add(schema.Uri);
                    if (schema.Uri == prevSchemaName)
                    {
                        SchemaTree.SelectedNode = schemaNode;
                        schemaNode.Parent.Expand();
                        selected = true;
                    }
                    schemaNode.Tag = Combine(schema);

                    // SchemaOnly stops at schema nodes, SchemaComplexType stops at types, and any
                    // other mode adds fields as well.
                    if (refType != SchemaReferenceAttribute.RefType.SchemaOnly)
                    {
                        foreach (Schema.ComplexType complexType in schema.ElementDefinitions.Values)
                        {
                            TreeNode complexTypeNode = schemaNode.Nodes.Add(complexType.Name);
                            if (selected && complexType.Name == prevComplexTypeName)
                            {
                                SchemaTree.SelectedNode = complexTypeNode;
                                complexTypeNode.Parent.Expand();
                                complexTypeSelected = true;
                            }
                            complexTypeNode.Tag = Combine(schema, complexType);

                            if (refType != SchemaReferenceAttribute.RefType.SchemaComplexType)
                            {
                                foreach (Schema.ElementField field in complexType.Fields.Values)
                                {
                                    TreeNode fieldNode = complexTypeNode.Nodes.Add(field.ID);
                                    if (complexTypeSelected && field.ID == prevFieldName)
                                    {
                                        SchemaTree.SelectedNode = fieldNode;
                                        fieldNode.Parent.Expand();
                                    }
                                    fieldNode.Tag = Combine(schema, complexType, field);
                                }
                            }
                        }
                    }
                    // Reset per control so a type name only counts under the schema node just
                    // matched.
                    selected = false;
                }
            }
        }

        /// <summary>
        /// Matches exact runtime types only, so subclasses are not found. Each tag holds at most
        /// one object of each type, so the Hashtable's unordered walk cannot return the wrong one.
        /// </summary>
        object Extract(Hashtable list, Type type)
        {
            foreach (object val in list.Values)
            {
                if (val.GetType() == type)
                {
                    return val;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when nothing is selected, when a control node is selected, or when the node
        /// is too shallow for refType. Example: a schema node chosen in SchemaField mode has no
        /// type or field in its tag, so the result is null. A deeper node than needed still works,
        /// since its tag also holds the outer objects.
        /// </summary>
        public object SelectedObject
        {
            get {
                SchemaRef result = new SchemaRef();
                TreeNode node = SchemaTree.SelectedNode ?? selectedNode;
                if (node == null)
                {
                    return null;
                }
                Hashtable hash = node.Tag as Hashtable;
                if (hash == null)
                {
                    return null;
                }
                if (refType == SchemaReferenceAttribute.RefType.SchemaOnly)
                {
                    Schema schema = Extract(hash, typeof(Schema)) as Schema;
                    if (schema != null)
                    {
                        result.Uri = schema.Uri;
                        return result;
                    }
                    return null;
                }
                if (refType == SchemaReferenceAttribute.RefType.SchemaComplexType)
                {
                    Schema schema = Extract(hash, typeof(Schema)) as Schema;
                    Schema.ComplexType complexType = Extract(hash, typeof(Schema.ComplexType)) as Schema.ComplexType;
                    if (schema == null || complexType == null)
                    {
                        return null;
                    }
                    result.Uri = schema.Uri;
                    result.ComplexType = complexType.Name;
                    return result;
                }
                if (refType == SchemaReferenceAttribute.RefType.SchemaField)
                {
                    Schema schema = Extract(hash, typeof(Schema)) as Schema;
                    Schema.ComplexType complexType = Extract(hash, typeof(Schema.ComplexType)) as Schema.ComplexType;
                    Schema.ElementField field = Extract(hash, typeof(Schema.ElementField)) as Schema.ElementField;
                    if (schema == null || complexType == null || field == null)
                    {
                        return null;
                    }
                    result.Uri = schema.Uri;
                    result.ComplexType = complexType.Name;
                    result.Field = field.ID;
                    return result;
                }
                // Reached only for a refType value none of the three branches handles.
                return null;
            }
        }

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
            this.SchemaTree = new System.Windows.Forms.TreeView();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SchemaTree
            // 
            this.SchemaTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SchemaTree.ImageIndex = -1;
            this.SchemaTree.Location = new System.Drawing.Point(3, 6);
            this.SchemaTree.Name = "SchemaTree";
            this.SchemaTree.SelectedImageIndex = -1;
            this.SchemaTree.Size = new System.Drawing.Size(385, 308);
            this.SchemaTree.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.Location = new System.Drawing.Point(305, 329);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(84, 30);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SchemaSelector
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 365);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SchemaTree);
            this.Name = "SchemaSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SchemaSelector";
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The button's DialogResult is OK, so a modal caller sees OK whether or not a node is
        /// selected. The caller then reads SelectedObject, which may be null.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
