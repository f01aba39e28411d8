/*
 * Shows an object in an embedded PropertyEditor and lets the user swap it for a new instance of a
 * compatible type. The constructor stores the workspace, member type and search assembly, then
 * displays the given value. The New Instance button lists matching, non-obsolete types in a
 * context menu, and picking one constructs that type and displays it. SelectedObject returns
 * whatever the editor currently holds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.CodeDom;
using System.Reflection.Emit;
using System.Web;

namespace ObleRen
{
	public class PolymorphicPropEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the values are read here; each is a Type whose whole assembly is scanned alongside
		/// assemblyToSearch.
		/// </summary>
		public static readonly Hashtable AdditionalModules = new Hashtable();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button CloseButton;
		private PropertyEditor Props;
		private System.Windows.Forms.Button NewInstanceButton;
		private ContextMenu InstanceMenu;
		private System.ComponentModel.Container components;
		private PropertyEditor editor;
		private Workspace workspace;
		private IWindowsFormsEditorService service;
		private MemberInfo member;
		private Type memberType;
		private System.Windows.Forms.Label ObjectTypeLabel;
		private Assembly assemblyToSearch;
		private Type typeToFind;
		/// <summary>
		/// Maps a type's simple name to its Type; rebuilt each time the menu opens, and menu_Click
		/// looks up the clicked item's text here.
		/// </summary>
		private System.Collections.Hashtable list = new System.Collections.Hashtable();

		public PolymorphicPropEditor(Workspace space, IWindowsFormsEditorService serv, object val, MemberInfo mem, Type type, Assembly assemblyToSearch, PropertyEditor editor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.editor = editor;
			typeToFind = typeToFind;

			Props.ParentPropertyEditor = editor;
			Props.Workspace = space;
			workspace = space;
			service = serv;
			member = mem;
			memberType = type;
			this.assemblyToSearch = assemblyToSearch;

			// Runs last because SetInstance reads workspace, which must already be assigned.
			SetInstance(val);
		}

		public PolymorphicPropEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public object SelectedObject
		{
			get
			{
				return Props.SelectedObject;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if( disposing && components != null ) {
                components.Dispose();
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
			this.Props = new ObleRen.PropertyEditor();
			this.CloseButton = new System.Windows.Forms.Button();
			this.NewInstanceButton = new System.Windows.Forms.Button();
			this.InstanceMenu = new System.Windows.Forms.ContextMenu();
			this.ObjectTypeLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Props
			// 
			this.Props.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Props.Location = new System.Drawing.Point(7, 25);
			this.Props.Name = "Props";
			this.Props.SelectedObject = null;
			this.Props.Size = new System.Drawing.Size(366, 323);
			this.Props.TabIndex = 0;
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CloseButton.Location = new System.Drawing.Point(273, 355);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(91, 32);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// NewInstanceButton
			// 
			this.NewInstanceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.NewInstanceButton.Location = new System.Drawing.Point(13, 357);
			this.NewInstanceButton.Name = "NewInstanceButton";
			this.NewInstanceButton.Size = new System.Drawing.Size(91, 32);
			this.NewInstanceButton.TabIndex = 1;
			this.NewInstanceButton.Text = "New Instance...";
			this.NewInstanceButton.Click += new System.EventHandler(this.NewInstanceButton_Click);
			// 
			// ObjectTypeLabel
			// 
			this.ObjectTypeLabel.Location = new System.Drawing.Point(11, 8);
			this.ObjectTypeLabel.Name = "ObjectTypeLabel";
			this.ObjectTypeLabel.Size = new System.Drawing.Size(358, 16);
			this.ObjectTypeLabel.TabIndex = 2;
			// 
			// PolymorphicPropEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(378, 399);
			this.Controls.Add(this.ObjectTypeLabel);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.Props);
			this.Controls.Add(this.NewInstanceButton);
			this.Name = "PolymorphicPropEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Property Editor";
			this.ResumeLayout(false);
		}
		#endregion

		private void NewInstanceButton_Click(object sender, System.EventArgs e)
		{
			this.list.Clear();

			InstanceMenu.MenuItems.Clear();

			ArrayList l = new ArrayList();
			// Several registered types from one assembly add that assembly's types more than once;
			// the name check below drops the repeats.
			foreach (Type t in PolymorphicPropEditor.AdditionalModules.Values)
			{
				l.AddRange(t.Assembly.GetTypes());
			}

			// Additional-module types come first, so when two types share a simple name, the
			// module's type wins the menu entry.
			Type[][] typeGroups = new Type[][] {
				(Type[])l.ToArray(typeof(Type)),
				assemblyToSearch.GetTypes()
			};

			foreach (Type[] types in typeGroups)
			{
				foreach (Type type in types)
				{
					bool match = false;
					if (type.IsClass)
					{
						// A class matches when it is the member type itself or derives from it.
						if (type.IsSubclassOf (this.memberType) || type == this.memberType)
						{
							match = true;
						}
					}
					// For an interface member type, any type with an interface of the same simple
					// name matches, whatever its namespace.
					if (this.memberType.IsInterface)
					{
						foreach (Type iface in type.GetInterfaces())
						{
							if (iface.Name == this.memberType.Name)
							{
								match = true;
								break;
							}
						}
					}
					if (match)
					{
						object[] attrs = type.GetCustomAttributes(typeof (System.ObsoleteAttribute), true);
						// Only the first type seen with a given name is listed, so two types named
						// Foo in different namespaces give one entry.
						if (attrs.Length == 0 && !list.Contains (type.Name))
						{
							MenuItem item = new MenuItem (type.Name);
							item.Click += new EventHandler (menu_Click);
							this.list.Add (type.Name, type);
							InstanceMenu.MenuItems.Add (item);
						}
					}
				}
			}

			// Opens just below the button, using the button's form-relative location.
			InstanceMenu.Show (this, new Point(NewInstanceButton.Location.X, NewInstanceButton.Location.Y + NewInstanceButton.Height));
		}

		

		private void SetInstance (object val)
		{
			// A null value leaves both the label and the editor as they were.
			if (val == null) return;

			this.ObjectTypeLabel.Text = val.GetType().Name;
			Props.imageLookup = workspace.PicLookup;
			Props.SelectedObject = val;

		}

		private void menu_Click(object sender, System.EventArgs e)
		{
			Type t = (this.list[((MenuItem)sender).Text] as Type);
			// Needs a public parameterless constructor; a type without one makes this call throw.
			object o = Activator.CreateInstance(t);
			SetInstance (o);
        }

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
