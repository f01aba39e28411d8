/*
 * Wraps an arbitrary object so a property grid (PropertyEditor) sees a hand-built set of
 * properties through ICustomTypeDescriptor. GetProperties reflects over the public instance
 * properties and fields declared directly on the wrapped object's type, filters them by
 * attributes, and AddProp picks a descriptor class for each one from its attributes or its type.
 * Most of those descriptors return a UITypeEditor wrapper that opens a modal dialog or a drop-down
 * and writes the chosen value back through SetValue. Other nested objects are shown through
 * EmbeddedObjectProperty, which wraps the value in a new PropAdapter so the grid can expand it
 * with the same rules. Edits can queue a restart of an IRestartable owner when the member carries
 * RestartOnChangeAttribute, and the adapter refreshes the grid when the owner raises a matching
 * "...Changed" event.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using GenParser;
using Radeo.Utilities;
using ControlLib;
using AppSharp.XAML;
using calrora;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Stands between the grid and the edited object: the grid asks this adapter for properties,
	/// and GetPropertyOwner hands the wrapped owner back as the component that the descriptors read
	/// and write.
	/// </summary>
	public class PropAdapter : ICustomTypeDescriptor
	{
		#region Private

		/// <summary>
		/// The wrapped object; every reflected descriptor reads and writes its members, and its
		/// runtime type drives all member lookups.
		/// </summary>
		private object owner;
		/// <summary>
		/// The grid that shows this adapter; it is refreshed on owner change events, supplies the
		/// Workspace to descriptors and receives queued restarts.
		/// </summary>
		private PropertyEditor grid;
		/// <summary>
		/// When set, GetConverter returns it; EmbeddedObjectProperty sets an
		/// ExpandableObjectConverter here so nested adapters can be expanded in the grid.
		/// </summary>
		public TypeConverter CustomConverter = null;
		/// <summary>
		/// Names of owner events already subscribed, keyed and valued by the event name, so
		/// repeated GetProperties calls do not attach the handler twice.
		/// </summary>
		private Hashtable handledEvents = new Hashtable();
		/// <summary>
		/// A single delegate instance shared by every event subscription this adapter makes on its
		/// owner.
		/// </summary>
		private EventHandler changedHandler;
		/// <summary>
		/// Store for the synthetic Control properties (Name, Title, CaptionBar, Icon); passed to
		/// every descriptor created here.
		/// </summary>
		private ExtPropertiesMgr extMgr;

		/// <summary>
		/// Image source handed to image editors and nested descriptors so icons can be looked up
		/// and drawn.
		/// </summary>
		internal calrora.ImageLookup imageLookup;

		/// <summary>
		/// Creates a property adapter.
		/// </summary>
        public PropAdapter(PropertyEditor grid, ExtPropertiesMgr extMgr, object owner, calrora.ImageLookup imageLookup)
        {
            this.owner = owner;
            this.grid = grid;
            // Built once so that every AddPropEvents call attaches the same delegate to the owner.
            this.changedHandler = new EventHandler(Changed);
            this.extMgr = extMgr;
            this.imageLookup = imageLookup;
        }

        public object Owner
        {
            get { return owner; }
        }


        /// <summary>
        /// Falls back to the converter registered for PropAdapter itself, not for the owner's type.
        /// </summary>
        public TypeConverter GetConverter()
        {
            if (CustomConverter != null)
                return CustomConverter;
            return TypeDescriptor.GetConverter(this.GetType());
        }

		/// <summary>
		/// The attribute filter is ignored; the same empty set is returned either way.
		/// </summary>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return GetEvents();
		}

		/// <summary>
		/// Always empty, so the grid lists no events for the wrapped object.
		/// </summary>
		public EventDescriptorCollection GetEvents()
		{
			EventDescriptorCollection cols = new EventDescriptorCollection(
				new EventDescriptor[] {});
			return cols;
		}

		public string GetComponentName()
		{
			// Asks the TypeDescriptor about this adapter, not about the wrapped owner.
			return TypeDescriptor.GetComponentName(this);
		}

		/// <summary>
		/// With no descriptor the adapter itself is the owner; for any descriptor the grid gets the
		/// wrapped object, which is what GetValue and SetValue then receive as their component.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			if (pd == null)
				return this;
			return owner;
		}


		public AttributeCollection GetAttributes()
		{
			// No class-level attributes are reported for the wrapped object.
			AttributeCollection attCol = new AttributeCollection(new Attribute[]{});
			return attCol;
		}

		/// <summary>
		/// The filter is ignored, so every caller gets the full list built by GetProperties.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetProperties();
		}

		/// <summary>
		/// Any subscribed "...Changed" event on the owner repaints the whole grid so it shows
		/// current values.
		/// </summary>
		private void Changed(object sender, EventArgs args)
		{
			grid.Refresh();
		}

		/// <summary>
		/// Registers to a property changed event.
		/// </summary>
		private void AddPropEvents(string name)
		{
			// Looks for an event named after the member plus "Changed"; for a member "Caption"
			// that is "CaptionChanged". Members with no such event are skipped silently.
			EventInfo evi = owner.GetType().GetEvent(name + "Changed");
			if (evi != null)
			{
				// The subscription is made at most once per event name for this adapter.
				if (handledEvents.Contains(evi.Name))
					return;
				
				//AddEventHandler.
				evi.AddEventHandler(owner, changedHandler);
				// Records the name so later GetProperties calls do not subscribe again.
				handledEvents.Add(evi.Name, evi.Name);
			}
		}

		/// <summary>
		/// Plain pass-through; reflected properties arrive with a descriptor from TypeDescriptor,
		/// which may be null.
		/// </summary>
		private void AddToPropCol(PropertyDescriptor prop, PropertyDescriptorCollection col, MemberInfo member)
		{
			AddProp(prop, col, member);
		}

		/// <summary>
		/// Fields have no TypeDescriptor entry, so a reflection-based Property is built from the
		/// field name and type before the same AddProp rules run.
		/// </summary>
		private void AddFieldToCol(FieldInfo field, PropertyDescriptorCollection col, MemberInfo member)
		{
			Property prop = new Property(this, field.Name, field.FieldType, owner.GetType());
			AddProp(prop, col, member);
		}

		/// <summary>
		/// A member is hidden when it has BrowsableAttribute set to false, or when it has
		/// PropertyNonSerializedAttribute whose StillBrowse is false; if both are present, both
		/// must allow it.
		/// </summary>
		private bool CheckBrowsable(MemberInfo prop)
		{
			if (prop.GetCustomAttributes(typeof(BrowsableAttribute), true).Length != 0)
			{
				BrowsableAttribute brAtt = (BrowsableAttribute)prop.GetCustomAttributes(typeof(BrowsableAttribute), true)[0];
				if (! brAtt.Browsable)
					return false;
			}
			if (prop.GetCustomAttributes(typeof(PropertyNonSerializedAttribute), true).Length != 0)
			{
				PropertyNonSerializedAttribute brAtt = (PropertyNonSerializedAttribute)prop.GetCustomAttributes(typeof(PropertyNonSerializedAttribute), true)[0];
				if (!brAtt.StillBrowse)
					return false;
			}
			return true;
		}

        /// <summary>
        /// Matches on the exact runtime type only; an item whose type derives from the given type
        /// does not count.
        /// </summary>
        private bool Contains(ICollection coll, Type type)
        {
            foreach (object item in coll)
                if (item.GetType() == type)
                    return true;
            
            return false;
        }

		/// <summary>
		/// Chooses the descriptor for one member. The attribute checks run in order and the first
		/// match wins, so a member with both SchemaReference and Memo attributes gets a
		/// SchemaRefProperty. Only when no special attribute is present does the member's type
		/// decide.
		/// </summary>
		private void AddProp(PropertyDescriptor prop, PropertyDescriptorCollection col, MemberInfo member)
		{
			// Null arrives when TypeDescriptor has no descriptor under the reflected property's
			// name; the member is then left out.
			if (prop == null)
				return;
			
			// Read-only members are dropped entirely rather than shown greyed out. Field-based
			// Property descriptors inherit IsReadOnly false from BaseDescriptor, so they always
			// pass this check.
			if (prop.IsReadOnly)
				return;


			// Schema references get a modal SchemaSelector restricted to the attribute's RefType.
			if (member.GetCustomAttributes(typeof(SchemaReferenceAttribute), true).Length != 0)
			{
				SchemaReferenceAttribute attr = 
                    (SchemaReferenceAttribute)member.GetCustomAttributes(typeof(SchemaReferenceAttribute), true)[0];

				col.Add(new SchemaRefProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, attr.ReferenceType));
			}
            else if (member.GetCustomAttributes(typeof(Radeo.Utilities.XamlLocalizableAttribute), true).Length != 0)
            {
                // Localized members are edited as plain strings; LocalizedFieldProperty maps them
                // to and from a LocalString's default text.
                col.Add(new LocalizedFieldProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));
            }
            else if (member.GetCustomAttributes(typeof(InstanceReferenceAttribute), true).Length != 0)
            {
                // The attribute's propertyPath drives the drop-down list, and editable decides
                // whether a "(custom)" entry is offered.
                InstanceReferenceAttribute attr =
                    (InstanceReferenceAttribute)((member.GetCustomAttributes(typeof(InstanceReferenceAttribute), true)[0]));
                col.Add(new InstanceRefProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, attr.propertyPath, attr.editable));
            }
            else if (member.GetCustomAttributes(typeof(MemoAttribute), true).Length != 0)
            {
                // Multiline text members get MemoEditor; the attribute carries nothing that is
                // used here.
                MemoAttribute attr =
                    (MemoAttribute)((member.GetCustomAttributes(typeof(MemoAttribute), true)[0]));
                col.Add(new MemoProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));
            }
            else if (member.GetCustomAttributes(typeof(ObjectSourceAttribute), true).Length != 0)
            {
                // The object type and content hint restrict what GenericNavigator lets the user
                // choose.
                ObjectSourceAttribute attr =
                    (ObjectSourceAttribute)((member.GetCustomAttributes(typeof(ObjectSourceAttribute), true)[0]));

                col.Add(new ObjectSourceProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, attr.ObjType, attr.ContentHintAttribute));
            }
            else if (member.GetCustomAttributes(typeof(EditorMethodAttribute), true).Length != 0)
            {
                // The named method on the owner is called with the attribute's Tag in place of a
                // dialog.
                EditorMethodAttribute attr =
                    (EditorMethodAttribute)((member.GetCustomAttributes(typeof(EditorMethodAttribute), true)[0]));

                col.Add(new EditorMethodProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, attr.MethodName, attr.Tag));
            }
			else if (!(AppSharp.XAML.SaveHelper.IsReallyPrimitive(prop.PropertyType)))
			{
                // Among types that SaveHelper does not count as primitive, only serializable types
                // and interfaces are shown; any other complex member is left out of the grid.
                if (! (prop.PropertyType.IsSerializable || prop.PropertyType.IsInterface))
					return;

                // Exact types or subclasses are matched first (Schema, Hashtable,
                // HybridDictionary, Type, image references, arrays, ActionConfig, QueryClient),
                // then the polymorphism attribute; anything left becomes an expandable
                // EmbeddedObjectProperty. Primitive-like members keep the descriptor they came
                // with.
                if (prop.PropertyType == typeof(ZenriNex.Schema))
                    col.Add(new SchemaProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));

                else if (prop.PropertyType == typeof(System.Collections.Hashtable) || prop.PropertyType.IsSubclassOf(typeof(System.Collections.Hashtable)))
                    col.Add(new HashtableProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, false));
                else if (prop.PropertyType == typeof(System.Collections.Specialized.HybridDictionary) || prop.PropertyType.IsSubclassOf(typeof(System.Collections.Specialized.HybridDictionary)))
                    col.Add(new HashtableProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, true));

                else if (prop.PropertyType == typeof(System.Type) || prop.PropertyType.IsSubclassOf(typeof(System.Type)))
					col.Add(new TypeProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));

				else if (prop.PropertyType == typeof(ImageReference) || prop.PropertyType == typeof(SmallImageReference))
					col.Add(new ImageRefProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, false));

                else if (prop.PropertyType.IsArray)
                    col.Add(new ArrayProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));
				
                else if (prop.PropertyType == typeof(LargeImageReference))
					col.Add(new ImageRefProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup, true));

				else if (prop.PropertyType == typeof(ActionConfig))
                    col.Add(new ActionConfigProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));

                else if (prop.PropertyType == typeof(ZenriNex.QueryClient))
                    col.Add(new DataSourceProperty(this, owner, prop, owner.GetType(), grid, extMgr, DataSourceProperty.SourceType.ListSource));

                else if (member.GetCustomAttributes(typeof(SupportsPolymorphismAttribute), true).Length != 0)
                {
                    // AssToSearch is the assembly from which candidate concrete types are offered.
                    SupportsPolymorphismAttribute attr =
                        (SupportsPolymorphismAttribute)((member.GetCustomAttributes(typeof(SupportsPolymorphismAttribute), true)[0]));
                    col.Add(new PolymorphicProperty(this, owner, prop, owner.GetType(), grid, extMgr, attr.AssToSearch));
                }
				
                else
					col.Add(new EmbeddedObjectProperty(this, owner, prop, owner.GetType(), grid, extMgr, imageLookup));
			}
			else
				col.Add(prop);
		}

		/// <summary>
		/// Returns the properties that are shown for the owner object.
		/// </summary>
		public PropertyDescriptorCollection GetProperties()
		{
			// Builds the full descriptor list on each call; nothing is cached between calls.
			PropertyDescriptorCollection props = new PropertyDescriptorCollection(new PropertyDescriptor[] {});

			// Build custom properties.
			if (owner is System.Windows.Forms.Control)
			{
				// For Controls, four synthetic properties come first; their values live in extMgr
				// keyed by the control, not on the control itself.
				CustomDescriptor des = new CustomDescriptor(owner, typeof(string), "Name", extMgr);
				props.Add(des);
				des = new CustomDescriptor(owner, typeof(string), "Title", extMgr);
				props.Add(des);
				des = new CustomDescriptor(owner, typeof(bool), "CaptionBar", extMgr);
				props.Add(des);
			    // The Icon entry uses the small icon width as its image size.
			    ImageFieldCustomDescriptor picDes = new ImageFieldCustomDescriptor(owner, typeof(string), 
			        "Icon", extMgr, imageLookup, GxUtils.Instance.SmallIconSize.Width, this.grid);
			    props.Add(picDes);
			}


			// Add native properties.
			if (owner != null)
			{
				// TypeDescriptor descriptors for the owner, indexed by name below to match each
				// reflected property.
				PropertyDescriptorCollection curProps = TypeDescriptor.GetProperties(owner);
				// DeclaredOnly limits the list to members declared on the owner's own type, so
				// inherited members (for example those of Control on a Control subclass) do not
				// appear.
				foreach (PropertyInfo prop in owner.GetType().GetProperties(
					System.Reflection.BindingFlags.Public | 
					System.Reflection.BindingFlags.Instance | 
					System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (CheckBrowsable(prop))
					{
						// The reflected PropertyInfo is passed as the member so AddProp can read
						// its custom attributes.
						AddToPropCol(curProps[prop.Name], props, prop);
						// The change event is subscribed even if AddProp dropped the property, for
						// example because it is read-only.
						AddPropEvents(prop.Name);
					}
				}

				// Public instance fields declared on the owner's type are handled the same way as
				// properties.
				foreach (FieldInfo field in owner.GetType().GetFields(
					System.Reflection.BindingFlags.Public | 
					System.Reflection.BindingFlags.Instance | 
					System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (CheckBrowsable(field))
					{
						AddFieldToCol(field, props, field);
						AddPropEvents(field.Name);
					}
				}				
			}
			// Empty when owner is null and it is not a Control.
			return props;
		}

		/// <summary>
		/// Looks up an editor registered for PropAdapter's own type, not for the owner.
		/// </summary>
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this.GetType(), editorBaseType);
		}

		/// <summary>
		/// Queues a restart of the edited object when the edited property requests it.
		/// </summary>
		public static void CheckRestart(ITypeDescriptorContext context)
		{
			if (context == null)
				return;

			if (context.PropertyDescriptor is EmbeddedObjectProperty)
			{
				EmbeddedObjectProperty prop = context.PropertyDescriptor as EmbeddedObjectProperty;
				// GetAttribute reads the first RestartOnChangeAttribute on the underlying property
				// or field, or null if there is none.
				RestartOnChangeAttribute attr = (RestartOnChangeAttribute)prop.GetAttribute(typeof(RestartOnChangeAttribute));
				if (attr != null && context.Instance is PropAdapter)
				{
					PropAdapter adapter = context.Instance as PropAdapter;
					if (adapter.Owner is IRestartable)
					{
						IRestartable res = (IRestartable)adapter.Owner;
						// The attribute's Tag goes to the grid together with the object to
						// restart.
						adapter.QueueRestart(res, attr.Tag);
					}
				}
			}
		}

		/// <summary>
		/// No default property, so the grid does not preselect a row.
		/// </summary>
		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		public string GetClassName()
		{
			// Reports PropAdapter (or a subclass) as the class name, not the wrapped type.
			return this.GetType().Name;
		}

		/// <summary>
		/// Has no effect when the adapter has no grid.
		/// </summary>
		public void QueueRestart(IRestartable res, object tag)
		{
			if (grid != null)
				grid.QueueRestart(res, tag);
		}

		/// <summary>
		/// Shown in the grid next to an expandable nested object; an owner of type Schema is
		/// displayed as "(Schema)".
		/// </summary>
		public override string ToString()
		{
			return "(" + owner.GetType().Name + ")";
		}

		#endregion
		#region DataSource editing

		/// <summary>
		/// Modal editor that lets the user pick a data source from the workspace.
		/// </summary>
		public class DataSourceEditor : UITypeEditor
		{
			private PropertyEditor grid;
			private Workspace space;

			public DataSourceEditor(Workspace wspace, PropertyEditor grid) 
			{
                this.grid = grid;
				this.space = wspace;
			}


			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// The grid's editor service shows the dialog; the selector also gets it.
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				DataSourceSelector selector = new DataSourceSelector(this.space, svc, value, this.grid);
				// Only OK changes the value and may queue a restart; any other result returns the
				// original value unchanged.
				if (svc.ShowDialog(selector) == System.Windows.Forms.DialogResult.OK)
				{
					CheckRestart(context);
                    return selector.SelectedDataSource;
				}
				return value;
			}


            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}
        }


        /// <summary>
        /// Used for QueryClient members, created with SourceType.ListSource and no image lookup.
        /// </summary>
        public class DataSourceProperty : EmbeddedObjectProperty
        {
            public enum SourceType
            {
                List,
                ListSource
            }

            private PropertyEditor grid;
            private Workspace space;
            /// <summary>
            /// Kept on the descriptor as given by the constructor.
            /// </summary>
            public SourceType DataSourcePropertyType;

            public DataSourceProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType, PropertyEditor grid, ExtPropertiesMgr mgr, SourceType type)
                : base(props, owner, prop, parentType, grid, mgr, null) 
            {
                // Needs a non-null grid, since its Workspace is read here.
                this.space = grid.Workspace;
                this.grid = grid;
                this.DataSourcePropertyType = type;
            }

            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.DataSourceEditor(space, grid);
            }

            /// <summary>
            /// Returns the raw member value instead of a nested PropAdapter, so the grid shows the
            /// value itself and hands it to DataSourceEditor. If neither member was found the
            /// result is null.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Writes the member directly; the restart check is done by the editor through
            /// CheckRestart rather than here.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);



            }
        }

        #endregion

        #region Polymorphic properties

        /// <summary>
        /// Modal editor that lets the user choose a concrete type for a member and returns the
        /// object the dialog produces.
        /// </summary>
        public class PolymorphicPropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private MemberInfo member;
            private Type type;
            private Assembly assToSearch;

            public PolymorphicPropertyEditorWrapper(Workspace wspace, MemberInfo mem, Type type, 
                Assembly assembly, PropertyEditor grid) 
			{
                this.grid = grid;
				this.space = wspace;
                this.member = mem;
                this.type = type;
                this.assToSearch = assembly;
			}
			
			
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{  
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// The dialog receives the member, its declared type and the assembly to search for
				// candidate types.
				PolymorphicPropEditor editor = new PolymorphicPropEditor(this.space, svc, value, member, type, this.assToSearch, this.grid);
				if (svc.ShowDialog(editor) == DialogResult.OK)
				{
                    CheckRestart(context);
					// The dialog's SelectedObject becomes the new member value.
					return editor.SelectedObject;
				}
				return value;
			}
			
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}
        }

        /// <summary>
        /// Used for non-primitive members marked with SupportsPolymorphismAttribute.
        /// </summary>
        public class PolymorphicProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private Assembly assToSearch;

            public PolymorphicProperty(PropAdapter props, object owner, PropertyDescriptor prop, 
                Type parentType, PropertyEditor grid, ExtPropertiesMgr mgr, Assembly assToSearch) 
                : base(props, owner, prop, parentType, grid, mgr, null) 
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.assToSearch = assToSearch;
            }

            /// <summary>
            /// Uses the property's type when a property was found, otherwise the field's type, and
            /// passes the matching MemberInfo to the editor.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                System.Type tp = null;

                if (propInfo != null)
                    tp = propInfo.PropertyType;
                else
                    tp = fieldInfo.FieldType;

                return new PolymorphicPropertyEditorWrapper(space, propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    tp, this.assToSearch, grid);
            }

            /// <summary>
            /// Returns the raw member value so the polymorphic editor sees the current object
            /// instead of a wrapper.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Writes the edited object back to whichever member was found.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);



            }
        }

        #endregion

        #region Array properties
        
        /// <summary>
        /// Modal editor that opens PropertyCollEditor on the current array.
        /// </summary>
        public class ArrayPropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;

            public ArrayPropertyEditorWrapper(Workspace wspace, MemberInfo mem, 
                ImageLookup images, PropertyEditor grid)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                // The current array, the member and the image lookup are handed to the collection
                // editor.
                PropertyCollEditor editor = new PropertyCollEditor(space, svc, value, member, images, grid);
                if (svc.ShowDialog(editor) == DialogResult.OK)
                {
                    CheckRestart(context);
                    // The collection editor's result replaces the whole array value.
                    return editor.SelectedObject;
                }
                return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
        }
        
        
        /// <summary>
        /// Used for any member whose type is an array, unless an attribute matched first.
        /// </summary>
        public class ArrayProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;

            public ArrayProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType, 
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
            }

            /// <summary>
            /// A new editor wrapper is built on each call, bound to the property or, if none, the
            /// field.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.ArrayPropertyEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, grid);
            }

            /// <summary>
            /// Returns the array itself rather than a nested adapter.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Replaces the member's array with the edited one.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }

        }
        #endregion
        #region Editor Method properties

        /// <summary>
        /// Editor that shows no dialog of its own: clicking the button calls a named method on the
        /// owner, and that method's return value becomes the member's new value.
        /// </summary>
        public class EditorMethodPropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;
            private object owner;
            private string tag;
            private string method;

            /// <summary>
            /// The method name and tag come from EditorMethodAttribute on the member.
            /// </summary>
            public EditorMethodPropertyEditorWrapper(Workspace wspace, MemberInfo mem, ImageLookup images, 
                 PropertyEditor grid, object owner, string method, string tag)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
                this.owner = owner;
                this.tag = tag;
                this.method = method;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Finds a public method with that name on the owner's runtime type.
                MethodInfo inf = owner.GetType().GetMethod(this.method);
                if (inf == null)
                    throw new ApplicationException("The method " + method + " no longer exists");

                // The tag is the only argument; whatever the method returns is stored, and the
                // current value is not passed in.
                return inf.Invoke(owner, new object[] {tag});
            }

            /// <summary>
            /// Modal style makes the grid show a button for the member.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
        }


        /// <summary>
        /// Used for members marked with EditorMethodAttribute.
        /// </summary>
        public class EditorMethodProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private object owner;
            private string method;
            private string tag;

            public EditorMethodProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images, string method, string tag)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
                this.owner = owner;
                this.method = method;
                this.tag = tag;
            }

            /// <summary>
            /// Passes the owner so the wrapper can call the method on it.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.EditorMethodPropertyEditorWrapper(this.space,
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo,
                    images, grid, owner, method, tag);
            }

            /// <summary>
            /// Returns the raw member value.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the value returned by the editor method.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion
        #region Hashtable properties

        /// <summary>
        /// Modal editor for Hashtable or HybridDictionary members: the values are edited as a list
        /// and the dictionary is rebuilt from a key member of each item.
        /// </summary>
        public class HashtablePropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;
            /// <summary>
            /// True for HybridDictionary, false for Hashtable; decides how the current value is
            /// read and what is returned.
            /// </summary>
            private bool hybrid;

            public HashtablePropertyEditorWrapper(Workspace wspace, MemberInfo mem, ImageLookup images,
                PropertyEditor grid, bool hybrid)
            {
                this.grid = grid;
                this.hybrid = hybrid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
            }
            
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // Built with the default constructor, configured via itemType, then initialised
                // with Init below.
                PropertyCollEditor editor = new PropertyCollEditor();
                string keyProp = null;

                // EditableHashtableAttribute is checked before ContainsTypeAttribute; both supply
                // the item type and the name of the key member.
                if (member.GetCustomAttributes(typeof(EditableHashtableAttribute), true).Length != 0)
                {
                    EditableHashtableAttribute attr =
                        (EditableHashtableAttribute)(member.GetCustomAttributes(typeof(EditableHashtableAttribute), true)[0]);
                    editor.itemType = attr.ContainsType;
                    keyProp = attr.KeyField;
                }
                else if (member.GetCustomAttributes(typeof(ContainsTypeAttribute), true).Length != 0)
                {
                    ContainsTypeAttribute attr =
                        (ContainsTypeAttribute)(member.GetCustomAttributes(typeof(ContainsTypeAttribute), true)[0]);
                    editor.itemType = attr.ContainsType;
                    keyProp = attr.KeyField;
                }
                else
                    return value;

                
                // Only the dictionary's values go to the editor; the old keys are dropped and
                // rebuilt afterwards.
                object valsVal = null;
                if (hybrid)
                    valsVal = (value as HybridDictionary).Values;
                else
                    valsVal = (value as Hashtable).Values;

                // The member argument is null here, unlike the array editor, which receives the
                // member.
                editor.Init(space, svc, valsVal, null, images, grid);
                
                if (svc.ShowDialog(editor) == DialogResult.OK)
                {
                    // The edited items come back as an enumerable.
                    System.Collections.IEnumerable res = editor.SelectedObject as IEnumerable;
                    // Both result containers are built, but only the one that matches hybrid is
                    // filled and returned.
                    Hashtable resVal = new Hashtable();
                    HybridDictionary resHybVal = new HybridDictionary();
                    
                    foreach (object item in res)
                    {
                        object key = null;
                        // The key member is looked up by name on each item's runtime type, so
                        // items of different types can each supply their own key.
                        MemberInfo inf = ((MemberInfo[])(item.GetType().GetMember(keyProp)))[0];

                        if (inf is PropertyInfo)
                            key = (inf as PropertyInfo).GetValue(item, new object[] { });
                        if (inf is FieldInfo)
                            key = (inf as FieldInfo).GetValue(item);

                        // If no key is supplied, generate a unique one.
                        if (key == null)
                            key = System.Guid.NewGuid();

                        // A duplicate key overwrites the earlier item: two items whose key member
                        // is 5 leave one entry, holding the later item.
                        if (hybrid)
                            resHybVal[key] = item;
                        else
                            resVal[key] = item;
                    }
                    // A restart may be queued only after OK; cancelling returns the original
                    // dictionary.
                    CheckRestart(context);
                    
                    // The result is always a new dictionary, never the one passed in.
                    if (!hybrid) return resVal; else return resHybVal;
                }
                return value;
            }
            
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
        }
        

        /// <summary>
        /// Used for Hashtable, HybridDictionary and their subclasses; hybrid selects which one.
        /// </summary>
        public class HashtableProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private bool hybrid;

            public HashtableProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images, bool hybrid)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.hybrid = hybrid;
                this.grid = grid;
                this.images = images;
            }
            
            /// <summary>
            /// Passes the hybrid flag on so the wrapper reads and rebuilds the right dictionary
            /// type.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.HashtablePropertyEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, grid, hybrid);
            }
            
            /// <summary>
            /// Returns the dictionary itself rather than a nested adapter.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }
            
            /// <summary>
            /// Replaces the member with the rebuilt dictionary from the editor.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
 
        #endregion

        #region Type properties

        /// <summary>
        /// List box used inside grid drop-downs; a click closes the drop-down so one click picks an
        /// item.
        /// </summary>
        public class PropertyDropdownListBox : ListBox
        {
            private IWindowsFormsEditorService serv;

            public PropertyDropdownListBox(IWindowsFormsEditorService serv)
            {
                this.serv = serv;
                this.Click += new EventHandler(PropertyDropdownListBox_Click);
            }

            private void PropertyDropdownListBox_Click(object sender, EventArgs e)
            {
                // Closing the drop-down returns control to the editor waiting in DropDownControl.
                serv.CloseDropDown();
            }
        }


        /// <summary>
        /// Drop-down editor that offers a fixed list of six .NET types.
        /// </summary>
        public class TypePropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;

            public TypePropertyEditorWrapper(Workspace wspace, MemberInfo mem, 
                ImageLookup images, PropertyEditor grid)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                PropertyDropdownListBox box = new PropertyDropdownListBox(svc);
                // Forces the list box's handle to be created before items are added and it is
                // shown.
                box.CreateControl();
                
                // The only choices are Int32, String, Double, DateTime, Int64 and Boolean.
                System.Type[] types = new System.Type[] {typeof(System.Int32), typeof(System.String), typeof(System.Double), 
                    typeof(System.DateTime), typeof(System.Int64), typeof(System.Boolean) };

                foreach (System.Type tp in types)
                    box.Items.Add(tp);

                // If the current Type is not among the six, nothing is preselected.
                box.SelectedItem = value;
                // Blocks until the drop-down closes, either by a click in the list or by the grid.
                svc.DropDownControl(box);
                // Runs whenever the drop-down closes, whether or not the selection changed.
                CheckRestart(context);
                // Null when no item is selected.
                return box.SelectedItem;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }
        }


        /// <summary>
        /// Used for members of type System.Type or a subclass.
        /// </summary>
        public class TypeProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            
            public TypeProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
            }

            /// <summary>
            /// A new drop-down editor is created for each request.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.TypePropertyEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, grid);
            }

            /// <summary>
            /// Returns the Type value itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the Type picked in the drop-down.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion
        #region Instance reference properties

        /// <summary>
        /// Drop-down editor whose items come from evaluating a property reference path against the
        /// objects currently shown in the grid hierarchy.
        /// </summary>
        public class InstanceRefPropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;
            private PropertyEditor ed;
            /// <summary>
            /// The reference expression from InstanceReferenceAttribute; it is parsed again on
            /// every edit.
            /// </summary>
            private string path;
            /// <summary>
            /// When true a "(custom)" entry lets the user type a value.
            /// </summary>
            private bool editable;
            

            public InstanceRefPropertyEditorWrapper(Workspace wspace, MemberInfo mem, ImageLookup images,
                string path, bool editable, PropertyEditor ed, PropertyEditor grid)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
                this.path = path;
                this.ed = ed;
                this.editable = editable;
            }

            /// <summary>
            /// Parses the path text with PropertyReferenceExpression as the root type and evaluates
            /// the parsed tree.
            /// </summary>
            private object Resolve(IPropertyEditor editor, string path)
            {
                Parser pprs = new Parser(typeof(PropertyReferenceExpression), path, true);
                PropertyReferenceExpression pref = (PropertyReferenceExpression)pprs.Root;
                return Resolve(editor, pref);
            }



            /// <summary>
            /// Resolves a property reference expression into an array of possible values,
            /// relative to the specified IPropertyEditor.
            /// </summary>
            private object Resolve(IPropertyEditor editor, PropertyReferenceExpression pref)
            {
                
                Type type = member.DeclaringType;
                // Evaluation starts at the object the editor currently shows.
                object rootObject = editor.SelectedPropertyObject;

                // If the root property object is null, grab the current selected
                // object and use that as the search root instead.
                if (rootObject == null && editor is PropertyEditor)
                    rootObject = ((PropertyEditor)editor).GetObjectOfSelectedGridItem();

                // A bare object stands in for a missing root so type-name checks can run; member
                // lookups on it fail by name.
                if (rootObject == null)
                    rootObject = new object();


                IPropertyEditor curEditor = editor;
                // Kept only for the error message if resolution ends with null.
                string curPath = path;

                // Results always start with "(none)"; EditValue maps that entry to null.
                ArrayList strColl = new ArrayList();
                strColl.Add("(none)");

                // Each item is one path; their collection results are appended to the same list,
                // so a path with two items yields "(none)" plus both collections.
                foreach (PropertyReferenceExpressionItem refItem in pref.Items)
                {
                    foreach (PRefPathItem pathItem in refItem.PathItems)
                    {
                        // An axis step moves to the parent editor and takes its selected object as
                        // the new root.
                        if (pathItem.Item is PRefAxis)
                        {
                            curEditor = curEditor.ParentPropertyEditor;
                            rootObject = curEditor.SelectedPropertyObject;
                        }
                        else if (pathItem.Prefix == "?")
                        {
                            string itemName = ((PRefIdentifier)pathItem.Item).Item;
                            int state = 0;
                            int level = 0;
                            // Each pass tries one source in a cycle: the editor's container
                            // object, then its selected object, then the parent editor's object.
                            // The search stops on a match, when the editor becomes null, or after
                            // 50 passes, keeping whatever object it reached.
                            while (rootObject.GetType().Name.ToUpper() != itemName.ToUpper() && curEditor != null && level < 50)
                            {
                                level++;
                                if (state == 0)
                                {
                                    if (curEditor is PropertyEditor)
                                        rootObject = ((PropertyEditor)curEditor).SelectedObjectForContainer;

                                    // When searching for "Schema" from a ComplexType, its owning
                                    // Schema is taken directly.
                                    if (rootObject is ZenriNex.Schema.ComplexType && itemName == typeof(ZenriNex.Schema).Name)
                                        rootObject = ((ZenriNex.Schema.ComplexType)rootObject).OwnerSchema;

                                    state = 1;
                                }
                                else if (state == 1)
                                {
                                    if (curEditor is PropertyEditor)
                                        rootObject = ((PropertyEditor)curEditor).SelectedObject;
                                    state = 2;
                                }
                                else if (state == 2)
                                {
                                    // Moves to the parent editor; when there is none, curEditor
                                    // stays the same and the cycle repeats until the pass limit.
                                    object newObj = curEditor.ParentPropertyEditor;
                                    if (newObj != null)
                                    {
                                        if (newObj is IPropertyEditor)
                                        {
                                            rootObject = ((IPropertyEditor)newObj).SelectedPropertyObject;
                                            curEditor = (IPropertyEditor)newObj;
                                        }
                                    }
                                    state = 0;
                                }

                                // Keeps the loop condition's GetType call from failing when a
                                // source returned null.
                                if (rootObject == null)
                                    rootObject = new object();
                            }
                                
                                


                        }
                        else if (pathItem.Prefix == "$")
                        {
                            string cmd = ((PRefIdentifier)pathItem.Item).Item;
                            if (cmd == "workspace")
                            {
                                // $workspace treats the root's text as a workspace name, compiles
                                // it into a source path and resolves that path through the
                                // Workspace.
                                string wpName = rootObject.ToString();
                                string pathStr = CSourcePath.Compile(wpName, (ContextPathItem[])null);
                                rootObject = space.Resolve(pathStr);

                            }
                            else if (cmd == "commands")
                            {
                                // $commands resolves the root's text in the workspace and lists
                                // the command names the handler accepts.
                                rootObject = space.Resolve(rootObject.ToString());
                                ICommandHandler handler = rootObject as ICommandHandler;
                                if (handler == null)
                                    return new ArrayList();
                                rootObject = new ArrayList(handler.AcceptedCommands.Keys);
                            }
                            else if (cmd == "defcolumns")
                            {
                                // $defcolumns needs a ComplexType and produces its default column
                                // names; any other root throws InvalidCastException.
                                if (rootObject is ZenriNex.Schema.ComplexType)
                                    rootObject = QueryView.GetDefaultColumnNames(rootObject as ZenriNex.Schema.ComplexType);
                                else
                                    throw new InvalidCastException();
                            }
                            else if (cmd == "schema")
                            {
                                // $schema takes the query result schema from a session, otherwise
                                // it casts the root to IProvidesSchema.
                                if (rootObject is IQuerySourceSession)
                                {
                                    IQuerySourceSession session = (IQuerySourceSession)rootObject;
                                    ZenriNex.Schema schema = null;
                                    string curTable;
                                    ((ISchemaSource)session).GetQueryResultSchema(out schema, out curTable);
                                    rootObject = schema;
                                }
                                else
                                    rootObject = ((IProvidesSchema)rootObject).Schema;
                            }
                            else
                                throw new ApplicationException("Expected $workspace or $schema commands");
                        }
                        else
                        {
                            // A plain identifier reads that public property or field of the
                            // current root.
                            rootObject = GetVal(rootObject, ((PRefIdentifier)pathItem.Item).Item);
                            if (rootObject == null)
                                return new ArrayList();

                            // A predicate on a collection step picks the single element matching
                            // it, or null.
                            if (rootObject is ICollection && pathItem.Predicate != null)
                                rootObject = FindMatch((ICollection)rootObject, pathItem.Predicate, editor);
                        }
                    }
                    // Reached when the path steps leave no object.
                    if (rootObject == null)
                        throw new ApplicationException("The path could not be resolved: " + curPath);


                    // Only collection results are added to the list; a single object is returned
                    // at once, and EditValue then shows no items because it is not an ICollection.
                    if (rootObject is ICollection)
                    {
                        // A field selector turns each element into the value of that field.
                        if (refItem.FieldSelector != null)
                            rootObject = CreateCollForField(rootObject as ICollection, refItem.FieldSelector);
                    }
                    else
                        return rootObject;


                    // Dictionary results without a field selector are added as DictionaryEntry
                    // items, which EditValue unpacks.
                    strColl.AddRange(rootObject as ICollection);
                }
                return strColl;
            }

            /// <summary>
            /// Dictionaries are projected through their values; every element must have the named
            /// property or field, or GetVal throws.
            /// </summary>
            private ICollection CreateCollForField(ICollection coll, PRefFieldSelector field)
            {
                if (coll is IDictionary)
                    coll = ((IDictionary)coll).Values;

                ArrayList newColl = new ArrayList();

                foreach (object obj in coll)
                    newColl.Add(GetVal(obj, field.FieldName));
                
                return newColl;
            }



            /// <summary>
            /// The right-hand side is evaluated as a full path from the top-level editor; the first
            /// element whose left-hand member compares equal under Comparer.Default is returned,
            /// otherwise null.
            /// </summary>
            private object FindMatch(ICollection coll, PRefPredicate pred, IPropertyEditor topLevelEditor)
            {
                object val = Resolve(topLevelEditor, pred.RHS);
                if (val == null)
                    throw new ApplicationException("Unable to resolve value in predicate");

                foreach (object obj in coll)
                {

                    object objCheck = obj;
                    // Dictionary entries are matched and returned by their value, not the entry.
                    if (objCheck is DictionaryEntry)
                        objCheck = ((DictionaryEntry)objCheck).Value;

                    object curValue = GetVal(objCheck, pred.LHS);

                    if (Comparer.Default.Compare(curValue, val) == 0)
                        return objCheck;
                }
                return null;
            }

            /// <summary>
            /// Public properties are tried before public fields; a name that is neither throws an
            /// ApplicationException naming it.
            /// </summary>
            private object GetVal(object obj, string prop)
            {
                Type type = obj.GetType();

                PropertyInfo curVal = type.GetProperty(prop);
                FieldInfo fi = null;
                if (curVal == null)
                {
                    fi = type.GetField(prop);
                    if (fi == null)
                        throw new ApplicationException("The path could not be resolved: " + prop);

                    obj = fi.GetValue(obj);
                }
                else
                    obj = curVal.GetValue(obj, new object[] {});

                return obj;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                // The member's type is used only to decide whether items are shown as strings.
                System.Type type = null;
                if (member is PropertyInfo)
                    type = (member as PropertyInfo).PropertyType;
                else
                    type = (member as FieldInfo).FieldType;

                PropertyDropdownListBox box = new PropertyDropdownListBox(svc);
                box.CreateControl();
                

                System.Collections.ICollection items = null;
                // Resolution errors do not stop the editor: the message appears as an item, and
                // "(custom)" is added so a value can still be typed.
                try
                {
                    items = this.Resolve((IPropertyEditor)grid, path) as System.Collections.ICollection;
                }
                catch (Exception ex)
                {
                    box.Items.Add("(error: " + ex.Message + ")");
                    box.Items.Add("(custom)");
                }
                // For string members every item is converted with ToString, so the stored value is
                // text rather than the object.
                bool str = type == typeof(string);

                if (editable)
                    box.Items.Add("(custom)");

                if (items != null)
                    foreach (object item in items)
                    {
                        object add = null;

                        // Dictionary entries contribute only their value.
                        if (item is DictionaryEntry)
                            add = ((DictionaryEntry)item).Value;
                        else
                            add = item;

                        if (str)
                            add = add.ToString();

                        box.Items.Add(add);
                    }

                // Preselects the current value when an equal item is in the list.
                box.SelectedItem = value;
                svc.DropDownControl(box);
                // Runs once the drop-down closes, before the selection is examined.
                CheckRestart(context);

                // Closing without a selection clears the member.
                if (box.SelectedItem == null)
                    return null;

                // Comparison is by text, so "(none)" clears the member to null.
                if (box.SelectedItem.ToString() == "(none)")
                    return null;

                // "(custom)" opens a text prompt; OK returns the typed text, and cancelling clears
                // the member to null rather than keeping the old value.
                if (box.SelectedItem.ToString() == "(custom)")
                {
                    GenericInput inps = new GenericInput();
                    inps.Init("Custom Value", "Enter a value for " + member.Name, "");
                    if (svc.ShowDialog(inps) == DialogResult.OK)
                        return inps.Result;

                    return null;
                }

                // The selected object, or its string form for string members, becomes the new
                // value.
                return box.SelectedItem;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }
        }


        /// <summary>
        /// Used for members marked with InstanceReferenceAttribute.
        /// </summary>
        public class InstanceRefProperty : EmbeddedObjectProperty
        {
            private Workspace space;
            private calrora.ImageLookup images;
            private string path;
            private PropertyEditor grid;
            private bool editable;

            public InstanceRefProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images, string path, bool editable)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.grid = grid;
                this.space = grid.Workspace;
                this.images = images;
                this.path = path;
                this.editable = editable;
            }
            
            public override object GetEditor(Type editorBaseType)
            {
                // The grid is passed both as the editor the path starts from and as the grid.
                return new PropAdapter.InstanceRefPropertyEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, path, editable, grid, grid);
            }
            
            /// <summary>
            /// Returns the referenced value itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }
            
            /// <summary>
            /// Stores the value chosen from the drop-down or typed in.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }

        }


        #endregion

        #region Schema property
        /// <summary>
        /// Modal editor that opens SchemaDesigner on the current schema.
        /// </summary>
        public class SchemaPropertyEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;

            public SchemaPropertyEditorWrapper(Workspace wspace, MemberInfo mem, 
                ImageLookup images, PropertyEditor grid) 
			{
                this.grid = grid;
				this.space = wspace;
				this.images = images;
                this.member = mem;
			}
			
			
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{  
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// The designer receives the workspace, current schema, member, image lookup and
				// grid.
				SchemaDesigner schemaDes = new SchemaDesigner(this.space, svc, value, member, images, grid);
				if (svc.ShowDialog(schemaDes) == DialogResult.OK)
				{
                    CheckRestart(context);
					// The designer's SelectedObject replaces the schema.
					return schemaDes.SelectedObject;
				}
				return value;
			}
			
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}
        }


        /// <summary>
        /// Used only for members whose type is exactly ZenriNex.Schema.
        /// </summary>
        public class SchemaProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;

            public SchemaProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
            }

            /// <summary>
            /// A new designer wrapper is created per request.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.SchemaPropertyEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, grid);
            }

            /// <summary>
            /// Returns the schema object itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Writes the designed schema back to the member.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion

        #region Action configurations
        /// <summary>
        /// Modal editor for ActionConfig members; ActionSinkAttribute on the member supplies a
        /// method name and tag for the selector.
        /// </summary>
        public class ActionConfigEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;
            private string methodName;
            private object tag;
            private object instance;

            public ActionConfigEditorWrapper(Workspace wspace, MemberInfo mem,
                ImageLookup images, PropertyEditor grid)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.member = mem;
                // Read once at construction; without the attribute, methodName, tag and instance
                // stay null.
                object[] attrs = member.GetCustomAttributes(typeof(ActionSinkAttribute), true);

                if (attrs.Length != 0)
                {
                    ActionSinkAttribute sinkAttr = (ActionSinkAttribute)attrs[0];
                    methodName = sinkAttr.MethodName;
                    tag = sinkAttr.Tag;
                    // Takes the grid's selection at the time the wrapper is built, which happens
                    // on each GetEditor call.
                    instance = grid.SelectedObject;
                }
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                // The selector receives the current value together with the sink method, tag and
                // instance.
                ActionSourceSelector selector = new ActionSourceSelector(this.space, svc, value, this.grid, 
                    this.methodName, this.tag, this.instance);

                if (svc.ShowDialog(selector) == DialogResult.OK)
                {
                    CheckRestart(context);
                    // The selector's SelectedDataSource becomes the new configuration.
                    return selector.SelectedDataSource;
                }
                return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
        }


        /// <summary>
        /// Used for members whose type is exactly ActionConfig.
        /// </summary>
        public class ActionConfigProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;

            public ActionConfigProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
            }

            public override object GetEditor(Type editorBaseType)
            {
                // A new wrapper is made per call, so the captured grid selection is current.
                return new PropAdapter.ActionConfigEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, grid);
            }

            /// <summary>
            /// Returns the configuration object itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the configuration returned by the selector.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion

        #region SchemaRef
        /// <summary>
        /// Modal editor that opens SchemaSelector for the kind of schema reference set on the
        /// member.
        /// </summary>
        public class SchemaRefEditorWrapper : UITypeEditor
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private MemberInfo member;
            private SchemaReferenceAttribute.RefType refType;

            public SchemaRefEditorWrapper(Workspace wspace, MemberInfo mem, 
                ImageLookup images, SchemaReferenceAttribute.RefType refType, PropertyEditor grid) 
			{
                this.grid = grid;
				this.space = wspace;
				this.images = images;
                this.member = mem;
                this.refType = refType;
			}
			
			
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{  
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// The selector is not given the grid.
				SchemaSelector selector = new SchemaSelector(space, svc, value, member, images, this.refType);
				if (svc.ShowDialog(selector) == DialogResult.OK)
				{
                    CheckRestart(context);
					// The selected schema object replaces the value.
					return selector.SelectedObject;
				}
				return value;
			}
			
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}
        }


        /// <summary>
        /// Used for members marked with SchemaReferenceAttribute.
        /// </summary>
        public class SchemaRefProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            private SchemaReferenceAttribute.RefType refType;

            public SchemaRefProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images, SchemaReferenceAttribute.RefType refType)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
                this.refType = refType;
            }

            /// <summary>
            /// Passes the RefType taken from the attribute on to the editor.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.SchemaRefEditorWrapper(this.space,
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo,
                    images, this.refType, grid);
            }

            /// <summary>
            /// Returns the referenced value itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the selection from SchemaSelector.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion

        #region Localized Fields
       
        /// <summary>
		/// A string property that edits the default text of a localized value.
		/// </summary>
		public class LocalizedFieldProperty : Property
		{
			private PropertyEditor grid;
            private Workspace space;
			private calrora.ImageLookup images;
            private SchemaReferenceAttribute.RefType refType;
			
			/// <summary>
			/// The base is told the type is string, so the grid edits it as text whatever the
			/// member's declared type.
			/// </summary>
			public LocalizedFieldProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
				PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
				: base (props, prop.Name, typeof(string), parentType) 
			{
                this.space = grid.Workspace;
				this.grid = grid;
				this.images = images;
			}

            /// <summary>
            /// Strings are returned as they are and null as null; any other value is cast to
            /// LocalString and shown by its Default text.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);
                
                if (res is string)
                    return res;
                
                if (res == null)
                    return null;

                LocalString resLoc = (LocalString)res;
                return resLoc.Default;
            }

            /// <summary>
            /// When the member already holds a LocalString, only its Default is changed in place
            /// and the same object is kept, so its other contents stay. With "OK" stored, typing
            /// "Cancel" leaves one LocalString whose Default is "Cancel".
            /// </summary>
            public override void SetValue(object component, object value)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                if (res is LocalString)
                {
                    LocalString resLoc = (LocalString)res;
                    resLoc.Default = (string)value;
                    return;
                }

                // Otherwise the string is assigned directly to the member.
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion
        #region Object source
        /// <summary>
        /// Provides a UITypeEditor for selecting objects from the workspace.
        /// </summary>
        public class ObjectSourceEditorWrapper : UITypeEditor
        {
            /// <summary>
            /// The grid is kept but not handed to GenericNavigator.
            /// </summary>
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;
            /// <summary>
            /// Type of object the navigator is limited to, from ObjectSourceAttribute.
            /// </summary>
            private System.Type objType;
            private Type contentHintType;
            private MemberInfo member;


            public ObjectSourceEditorWrapper(Workspace wspace, MemberInfo mem, 
                ImageLookup images, System.Type objType, Type contentHint, PropertyEditor grid)
            {
                this.grid = grid;
                this.space = wspace;
                this.images = images;
                this.objType = objType;
                this.contentHintType = contentHint;
                this.member = mem;
            }


            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                GenericNavigator editor = new GenericNavigator();
                // Browses from the workspace's top-level controls, filtered by the object type and
                // content hint.
                editor.Init(space.TopLevelControls, svc, value, member, images, this.objType, this.contentHintType);

                if (svc.ShowDialog(editor) == DialogResult.OK)
                {
                    // Restart is checked only when the user confirms.
                    CheckRestart(context);
					return editor.SelectedObject;
				}
				return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
        }
        
        /// <summary>
        /// Used for members marked with ObjectSourceAttribute.
        /// </summary>
        public class ObjectSourceProperty : EmbeddedObjectProperty
        {
			private PropertyEditor grid;
            private Workspace space;
			private calrora.ImageLookup images;
            private System.Type objType;
            private Type contentHintType;

            public ObjectSourceProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
				PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images, System.Type objType, Type contentHint)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
				this.grid = grid;
				this.images = images;
                this.objType = objType;
                this.contentHintType = contentHint;
            }

            public override object GetEditor(Type editorBaseType)
            {
                // Passes the object type and content hint to the navigator wrapper.
                return new PropAdapter.ObjectSourceEditorWrapper(this.space, 
                    propInfo == null ? fieldInfo as MemberInfo : propInfo as MemberInfo, 
                    images, objType, contentHintType, grid);
            }

            /// <summary>
            /// Returns the referenced object itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the object picked in the navigator.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion
        #region Memo editor
        /// <summary>
        /// Provides a UITypeEditor for editing multiline text.
        /// </summary>
        public class MemoEditor : UITypeEditor
        {
            private PropertyEditor grid;

            public MemoEditor(PropertyEditor grid) {this.grid = grid;}

            /// <summary>
            /// The dialog result is not checked, so closing the form in any way returns the text
            /// box contents. A null value comes back as an empty string, because TextBox.Text turns
            /// null into "".
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                Form frm = new Form();
                TextBox box = new TextBox();
                box.Multiline = true;
                box.ScrollBars = ScrollBars.Both;
                // The value is cast to string, so the member must hold a string or null.
                box.Text = (string)value;
                frm.Controls.Add(box);
                // Docking after adding makes the text box fill the form.
                box.Dock = DockStyle.Fill;
                svc.ShowDialog(frm);
                return box.Text;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

        }

        /// <summary>
        /// Used for members marked with MemoAttribute.
        /// </summary>
        public class MemoProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private Workspace space;
            private calrora.ImageLookup images;

            public MemoProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup images)
                : base(props, owner, prop, parentType, grid, mgr, null)
            {
                this.space = grid.Workspace;
                this.grid = grid;
                this.images = images;
            }

            /// <summary>
            /// Every request gets a fresh MemoEditor.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new MemoEditor(grid);
            }
            
            /// <summary>
            /// Returns the text itself.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the text from the memo form.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
        #endregion
        #region ImageRef

        /// <summary>
        /// Modal editor for image references that also draws a thumbnail of the current image in
        /// the grid cell.
        /// </summary>
        public class ImageRefEditor : UITypeEditor
        {
            private PropertyEditor grid;
            private calrora.ImageLookup lookup;
            /// <summary>
            /// Image size in pixels passed to the selector.
            /// </summary>
            private int size;

            public ImageRefEditor(calrora.ImageLookup lookup, int size, PropertyEditor grid) 
            {
                this.grid = grid;
                this.lookup = lookup;
                this.size = size;
            }


            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                // The current value is cast to ImageReference.
                ImageSelector selector = new ImageSelector(svc, (ImageReference)value);
                selector.Init(lookup, size);
                if (svc.ShowDialog(selector) == DialogResult.OK)
                {
                    CheckRestart(context);
                    // The chosen image replaces the value only on OK.
                    return selector.SelectedImage;
                }
                return value;
            }


            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Tells the grid to call PaintValue for the thumbnail.
            /// </summary>
            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override void PaintValue(PaintValueEventArgs e)
            {
                ImageReference imRef = e.Value as ImageReference;
                if (imRef != null)
                {
                    // The reference is given this editor's lookup before drawing, so it can find
                    // the image; this sets the lookup on the value object itself.
                    imRef.PicLookup = lookup;
                    // Draws into the small box the grid provides.
                    imRef.Draw(e.Graphics, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }
            }

        }


        /// <summary>
        /// Used for ImageReference, SmallImageReference and LargeImageReference members.
        /// </summary>
        public class ImageRefProperty : EmbeddedObjectProperty
        {
            private PropertyEditor grid;
            private int size;

            public ImageRefProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType,
                PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup lookup, bool bigSmall)
                : base(props, owner, prop, parentType, grid, mgr, lookup)
            {
                this.grid = grid;
                // The large flag (set for LargeImageReference) uses the system icon width;
                // otherwise the small icon width.
                if (bigSmall)
                    this.size = System.Windows.Forms.SystemInformation.IconSize.Width;
                else
                    this.size = GxUtils.Instance.SmallIconSize.Width;
            }

            /// <summary>
            /// Reads the lookup stored by the base class constructor.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return new PropAdapter.ImageRefEditor(imageLookup, size, this.grid);
            }

            /// <summary>
            /// Returns the image reference itself instead of a nested adapter.
            /// </summary>
            public override object GetValue(object component)
            {
                object res = null;
                if (propInfo != null)
                    res = propInfo.GetValue(component, new object[] { });
                if (fieldInfo != null)
                    res = fieldInfo.GetValue(component);

                return res;
            }

            /// <summary>
            /// Stores the image chosen in the selector.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                if (propInfo != null)
                    propInfo.SetValue(component, value, new object[] { });
                if (fieldInfo != null)
                    fieldInfo.SetValue(component, value);
            }
        }
		#endregion
		#region Embedded Objects

		/// <summary>
		/// A property that supports nested properties.
		/// </summary>
		public class EmbeddedObjectProperty : Property
		{
			/// <summary>
			/// Passed on to nested adapters built in GetValue.
			/// </summary>
			private PropertyEditor grid;
			private ExtPropertiesMgr mgr;
			private object owner;
			/// <summary>
			/// Protected so subclasses such as ImageRefProperty can use the lookup given to the
			/// base constructor.
			/// </summary>
			protected calrora.ImageLookup imageLookup;
			
			public EmbeddedObjectProperty(PropAdapter props, object owner, PropertyDescriptor prop, Type parentType, 
				PropertyEditor grid, ExtPropertiesMgr mgr, ImageLookup lookup) 
				: base(props, prop.Name, prop.PropertyType, parentType)
			{
				this.grid = grid;
				// Marks the property as expandable, so the grid shows nested rows built from the
				// PropAdapter returned by GetValue.
				base.AttributeArray = new Attribute[]{new TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))};
				this.mgr = mgr;
				this.owner = owner;
				this.imageLookup = lookup;
			}

			/// <summary>
			/// Wraps the member's value in a new PropAdapter on each call, which then lists that
			/// object's own properties by the same rules. Subclasses above override this to return
			/// the raw value so their editors work on it.
			/// </summary>
			public override object GetValue(object component)
			{
				// A null component or member value gives null, and the row is not expanded.
				if (component == null)
					return null;
				
				object obj = null;
				if (propInfo != null)
					obj = propInfo.GetValue(component, new object[]{});
				if (fieldInfo != null)
					obj = fieldInfo.GetValue(component);

				if (obj == null)
					return null;

				PropAdapter adapter = new PropAdapter(this.grid, mgr, obj, imageLookup);
				// Makes the nested adapter report an ExpandableObjectConverter.
				adapter.CustomConverter = new System.ComponentModel.ExpandableObjectConverter();
				return adapter;
			}
		}
		#endregion

		#region Property
		/// <summary>
		/// Reflection-based descriptor that reads and writes a public property or field of the
		/// given name on the parent type.
		/// </summary>
		public class Property : BaseDescriptor
		{
			/// <summary>
			/// The type reported to the grid, which can differ from the member's type, as with
			/// LocalizedFieldProperty.
			/// </summary>
			protected System.Type propType;
			protected System.Type parentType;
			protected PropertyInfo propInfo;
			protected FieldInfo fieldInfo;
			/// <summary>
			/// The adapter through which SetValue queues restarts.
			/// </summary>
			internal PropAdapter Owner;

			/// <summary>
			/// Returns the first attribute of the given type on the property, or on the field when
			/// there is no property, including inherited ones; null if there is none.
			/// </summary>
			public System.Attribute GetAttribute(System.Type attrType)
			{
				MemberInfo mem;
				if (propInfo != null)
					mem = propInfo;
				else
					mem = fieldInfo;

                Attribute[] att = (Attribute[])mem.GetCustomAttributes(attrType, true);
				if (att.Length == 0)
					return null;

				return att[0];
			}

			/// <summary>
			/// Both lookups use only the name with default binding, so only public members are
			/// found; one of them is normally null.
			/// </summary>
			public Property(PropAdapter owner, string prop, System.Type propType, System.Type parentType) : base(prop)
			{
                this.Owner = owner;
				this.propType = propType;
				this.parentType = parentType;

				this.propInfo = parentType.GetProperty(prop);
				this.fieldInfo = parentType.GetField(prop);
			}


			/// <summary>
			/// Returns null when neither a public property nor a public field with this name
			/// exists.
			/// </summary>
			public override object GetValue(object component)
			{    
				if (propInfo != null)
					return propInfo.GetValue(component, new object[] {});
				if (fieldInfo != null)
					return fieldInfo.GetValue(component);
				
				return null;
			} 


			/// <summary>
			/// Resetting leaves the value as it is.
			/// </summary>
			public override void ResetValue(object component)
			{
			}


			/// <summary>
			/// Writes the value first, and then, if the member has RestartOnChangeAttribute and the
			/// component is IRestartable, queues a restart with the attribute's Tag through the
			/// owning adapter.
			/// </summary>
			public override void SetValue(object component, object value)
			{   
				if (propInfo != null)
					propInfo.SetValue(component, value, new object[] {});
				if (fieldInfo != null)
					fieldInfo.SetValue(component, value);

                MemberInfo mem;
                if (propInfo != null)
                    mem = propInfo;
                else
                    mem = fieldInfo;

                Attribute[] att = (Attribute[])mem.GetCustomAttributes(typeof(RestartOnChangeAttribute), true);
                if (att.Length != 0 && component is IRestartable)
                {
                    IRestartable res = (IRestartable)component;
                    this.Owner.QueueRestart(res, ((RestartOnChangeAttribute)att[0]).Tag);
                }
			}


			/// <summary>
			/// Reports the type given to the constructor, not the member's reflected type.
			/// </summary>
			public override Type PropertyType
			{
				get { return propType; }
			}


			/// <summary>
			/// Shows the plain member name.
			/// </summary>
			public override string DisplayName
			{
				get {return Name;}
			}


			/// <summary>
			/// All reflected members share one category in the grid.
			/// </summary>
			public override string Category
			{
				get { return "Object Properties"; }
			}

		}
		#endregion
		#region Icon lookup

		/// <summary>
		/// A descriptor for an icon or any other image.
		/// </summary>
		public class ImageFieldCustomDescriptor : CustomDescriptor
		{
			/// <summary>
			/// The lookup passed to ImageRefEditor for the Icon entry.
			/// </summary>
			calrora.ImageLookup picLookup;
            PropertyEditor grid;
			
			/// <summary>
			/// Replaced by the constructor argument; GetProperties passes the small icon width.
			/// </summary>
			int size = -1;

			public ImageFieldCustomDescriptor(object owner, Type tp, string name, ExtPropertiesMgr mgr, ImageLookup pics
                , int size, PropertyEditor grid) : base (owner, tp, name, mgr)
			{
                this.grid = grid;
				this.picLookup = pics;
				this.size = size;
			}


			/// <summary>
			/// Uses the image editor and thumbnail painting for this descriptor regardless of the
			/// editor type requested.
			/// </summary>
			public override object GetEditor(Type editorBaseType)
			{
				return new PropAdapter.ImageRefEditor(picLookup, size, grid);
			}
		}
		#endregion

		#region Custom Descriptor
		/// <summary>
		/// A property descriptor that uses a property defined in the extended properties manager.
		/// </summary>
		public class CustomDescriptor : BaseDescriptor
		{
			/// <summary>
			/// The declared value type, such as string for Title or bool for CaptionBar.
			/// </summary>
			private Type type;
			private ExtPropertiesMgr mgr;
			/// <summary>
			/// The object these values belong to; it is the key used with the store.
			/// </summary>
			private object owner;

			public CustomDescriptor(object owner, Type tp, string name, ExtPropertiesMgr mgr)
				: base (name)
			{
				type = tp;
				this.mgr = mgr;
				this.owner = owner;
			}

			/// <summary>
			/// Ignores the component passed in and reads the value stored for the owner under this
			/// descriptor's name.
			/// </summary>
			public override object GetValue(object component)
			{
				return mgr.Get(owner, Name);
			}


			public override void ResetValue(object component)
			{
			}


			/// <summary>
			/// Writes to the store under the owner and name; the owner object itself is not changed
			/// here.
			/// </summary>
			public override void SetValue(object component, object value)
			{
				mgr.Set(owner, Name, value);
			}


			/// <summary>
			/// Shown in parentheses, so "Title" appears as "(Title)", setting it apart from
			/// reflected members.
			/// </summary>
			public override string DisplayName
			{
				get { return "(" + Name + ")"; }
			}


			public override Type PropertyType
			{
				get { return type; }
			}


			/// <summary>
			/// Groups the synthetic properties apart from "Object Properties".
			/// </summary>
			public override string Category
			{
				get { return "Celium Properties"; }
			}
		}
		#endregion

        #region Base Descriptor
        /// <summary>
        /// Common base giving every descriptor here writable, always-serialized behaviour with no
        /// component type and no editor.
        /// </summary>
        public abstract class BaseDescriptor : PropertyDescriptor
        {
            /// <summary>
            /// Starts with no attributes; EmbeddedObjectProperty replaces them afterwards.
            /// </summary>
            public BaseDescriptor(string name) : base(name, new Attribute[] { }) { }

            /// <summary>
            /// Reports that the value can be reset, although the reset methods here leave it
            /// unchanged.
            /// </summary>
            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override Type ComponentType
            {
                get { return null; }
            }

            /// <summary>
            /// Always writable, so AddProp's read-only filter never drops a descriptor derived from
            /// this.
            /// </summary>
            public override bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Always reports the value as changed from its default.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return true;
            }

            /// <summary>
            /// No editor by default; the editor subclasses override this to return their
            /// UITypeEditor.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                return null;
            }
        }
        #endregion

        
	}
}
