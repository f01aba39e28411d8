/*
 * Presents a query source as a lazily loaded tree in which each node's Tag holds a DataRequest
 * naming the source and the query path for its children. Init builds the root and loads its first
 * level; deeper levels are queried only when a node still holding its "(loading...)" placeholder
 * is expanded. Selection returns the selected node's query path, DisplayPath joins node labels
 * below the root, and SetInitialValue walks such a display path back to a node.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenriNex;
using static ZenriNex.Schema;
using calrora;

namespace ControlLib
{
	/// <summary>
	/// Summary description for DataNavigator.
	/// </summary>
	public class DataNavigator : System.Windows.Forms.UserControl
	{
		public bool					AllowSingleItemSelection = false;
		private System.Windows.Forms.TreeView tree;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IQueryEngineHost host;

		private const			string AllItems = "(All Items)";

		public event EventHandler	SelectionChanged;
 
		public DataNavigator()
		{
			InitializeComponent();
		}

		public void Init(IQueryEngineHost host, string source, string rootPath, string rootPathName)
		{
			tree.Nodes.Clear();
			TreeNode root	= tree.Nodes.Add(rootPathName);
			root.Tag		= new DataRequest(source,rootPath);
			// The placeholder child makes the node expandable; tree_BeforeExpand recognises it and
			// replaces it with queried records.
			root.Nodes.Add("(loading...)");

			this.host		= host;

			Expand(root);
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

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tree = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// tree
			// 
			this.tree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.ImageIndex = -1;
			this.tree.Location = new System.Drawing.Point(0, 0);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.Size = new System.Drawing.Size(325, 344);
			this.tree.TabIndex = 0;
			this.tree.DoubleClick += new System.EventHandler(this.tree_DoubleClick);
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			this.tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeExpand);
			// 
			// DataNavigator
			// 
			this.Controls.Add(this.tree);
			this.Name = "DataNavigator";
			this.Size = new System.Drawing.Size(325, 344);
			this.ResumeLayout(false);
		}
		#endregion

		public string NewPath
		{
			get
			{
				if (this.tree.SelectedNode != null)
				{
					DataRequest dr = this.tree.SelectedNode.Tag as DataRequest;					
					return dr.Root;
				}
				return null;
			}
		}

		public string Selection
		{
			get{return NewPath;}
			set{}
		}

		public class DataRequest
		{
			public string Source;
			public string Root;
			public DataRequest(string source, string root)
			{
				this.Source = source;
				this.Root   = root;
			}
		}

		private void BeforeExpand(TreeNode node)
		{
			node.Nodes.Clear();
			DataRequest	dr = node.Tag as DataRequest;
			// Runs the node's path as a snapshot query and wraps a single result node into a
			// one-item sequence, so both result shapes are iterated the same way.
			IQuerySourceSession session = (IQuerySourceSession)this.host.Resolve(dr.Source);
			QuerySource qs = session.StartSession();

			IDataSource qr = host.RunSnapshotQuery(qs, CPathExpression.Compile(dr.Root), null,  true);

			IDataSourceSequence list = null;
			if (qr is IDataSourceNode)
			{
				list = new XmlSequence();
				((XmlSequence)list).Add(qr);
			}
			else
			{
				list	= new XmlSequence(qr as ICollection);
			}
			ComplexType ct=null;
			string displayExpr=null;
			string rootPart=null;
			if (AllowSingleItemSelection)
			{
				TreeNode aNode	 = node.Nodes.Add(AllItems);
				aNode.Tag = new DataRequest(dr.Source,dr.Root + "/*");
			}

			foreach (IDataSourceNode ds in list)
			{
				// Schema type, display expression and root part are taken once from the first
				// record and reused for its siblings.
				if (ct == null)
				{
					ct = ds.Schema.FindElement(ds.SchemaElementName);
					displayExpr = ct.DisplayExpression;
					if (displayExpr == null)
					{
						displayExpr = ct.PrimaryKey.Field1;
					}
					
					// Find our root part. Roots are denoted by a reference to their self: (ct=foo*,f=foo*)
					foreach (ElementField ef in ct.Fields.Values)
					{
						// A field whose type is the record's own type marks the recursion; its
						// name becomes the step appended to reach a record's children.
						if (ef.ComplexType == ct.Name)
						{
							rootPart = ef.Name;
							break;
						}
					}
				}
				Object disp = ds.GetChildData(displayExpr);
				if (disp == null)
					disp = "";

				TreeNode aNode	 = node.Nodes.Add(disp.ToString());

				aNode.Nodes.Add("(loading...)");

				// Compute the path to this record
				string aPath = null;
				if (rootPart != null)
				{
					aPath = dr.Root;

					string pkField = ct.PrimaryKey.Field1;
					CPathExpression p = CPathExpression.Compile(aPath);
					// The last step of the parent path gets a predicate comparing the primary key
					// field with the record's quoted key value, and rootPart is appended after it;
					// without a root part the child's path stays null.
					CPathItem item = p.Path[p.Path.Length-1];
					item.Predicate = new CPathPredicate();
					CPathPredicateItem preItem = new CPathPredicateItem();
					preItem.LHS = pkField;
					preItem.RHS = new CPathLiteralConstant("\"" + ds.GetChildData(pkField).ToString() + "\"");
					preItem.Comparator = "=";
					item.Predicate.Items = new CPathPredicateItem[1]{preItem};
					aPath = p.ToString(true) + "/" + rootPart;
				}

				aNode.Tag = new DataRequest(dr.Source,aPath);
			}
		}

		private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Only a node whose sole child is the placeholder is queried, so already loaded nodes
			// are not queried again.
			if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.StartsWith("(lo"))
				BeforeExpand(e.Node);
		}

		private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this,null);
			}
		}

		public event EventHandler ItemDoubleClick;

		private void tree_DoubleClick(object sender, EventArgs e)
		{
			if (ItemDoubleClick != null)
			{
				ItemDoubleClick(this,null);
			}
		}

		private void GetSelection(TreeNode node, ref string str)
		{
			str = node.Text+"/"+str;
			// Recursion stops at children of the root, so the root's label never enters the path.
			// With Root > A > B and B selected, str becomes "B/", then "A/B/", and DisplayPath
			// returns "/A/B/".
			if ((node.Parent as TreeNode) != null && (node.Parent.Parent as TreeNode)!=null)
			{
				GetSelection(node.Parent,ref str);
			}
		}

		private void Expand(TreeNode node)
		{
			node.Expand();
			// Called directly so the children are rebuilt even if expanding did not raise the
			// tree's event.
			BeforeExpand(node);
		}

		public void SetInitialValue(CPathExpression path)
		{
		}

		public void SetInitialValue(string path)
		{
			TreeNode node = this.tree.Nodes[0];

			// Cut the leading/trailing synthetic slashes, and 
			// stop looking for nodes if the path is empty
			path = path.Trim('/');
			if (path.Length == 0)
				return;

			foreach (string part in path.Split('/'))
			{
				Expand(node);
				// Lets the tree process pending messages after loading, before the children are
				// searched.
				Application.DoEvents();

				bool found = false;
				foreach (TreeNode n in node.Nodes)
				{
					if (n.Text == part)
					{
						this.tree.SelectedNode = n;
						node = n;
						found = true;
						break;
					}
				}
				// The first unmatched part ends the walk, and the deepest matched node stays
				// selected.
				if (!found)
				{
					MessageBox.Show(this, "Unable to locate '" + part + "' part of path");
					break;
				}
			}
			this.tree.SelectedNode = node;			
		}


		public static string GetPath(string combined)
		{
			if (combined == null)
				return null;

			// Everything after the first '|' is returned; with no '|', IndexOf gives -1 and the
			// whole string comes back.
			int srcIndex = combined.IndexOf("|");

			string path = combined.Substring(srcIndex+1);
			
			return path;

		}

		public string CombinedPath
		{
			get
			{
				string src = DisplayPath;
				string root= this.Selection;
				return src + '|' + root;
			}
			set
			{
				if (value == null)
				{
					return;
				}

				int srcIndex = value.IndexOf("|");
				
				// Only the display part before '|' is used to reselect the node.
				string path = value.Substring(0, srcIndex);
				
				this.SetInitialValue(path);
			}

		}

		public string DisplayPath
		{
			get
			{
				string str="";
				if (this.tree.SelectedNode==null)
				{
					return "";
				}

				if (tree.SelectedNode.Parent==null)
				{
					return "";
				}
				this.GetSelection(tree.SelectedNode,ref str);
				return "/"+str;
			}
		}
	}
}
