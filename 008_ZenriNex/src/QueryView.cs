/*
 * Describes one node of a tree of query result views as serializable settings, and works out the
 * columns and fields each node needs at run time. FinishedSetup pulls the image lookup and query
 * engine host from a service provider and points each child's Parent at this node. Initialize then
 * resolves the node's complex type from its source schema, builds default columns, binds the
 * selected and sort columns, and recurses into the children. GetFields later turns that column
 * setup into the field references to request. AutoSetup builds a whole child tree from the schema
 * instead of from saved settings. The classes at the end describe a small path grammar for the
 * GenParser parser that CompilePath also uses.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using calrora;
using calrora.Grid;
using calrora.Grid.Cells;
using AppSharp.XAML;
using Radeo.Utilities;
using System.Data;

namespace ZenriNex
{
	/// <summary>
	/// A view node. Settings fields are saved and loaded, while the NonSerialized fields (Parent,
	/// Tag, OriginalPath, DefaultColumns, UserFilters) are rebuilt at run time.
	/// </summary>
	[Serializable]
	public class QueryView : IXAMLItem, IRestartable, IXamlDerivable
	{
		public QueryView()
		{
		}

		public string ID {
			get {
				// An unnamed view reports the ID "Main", and setting ID writes straight through to
				// Name.
				return Name == null ? "Main" : Name;
			}
			set {
				Name = value;
			}
		}

		public string GetTitle()
		{
			// Falls back to the resolved complex type's title only when the converted Title is
			// null. This needs CType to resolve, so the host must already be wired by
			// FinishedSetup or CType must already be set.
			string title = Radeo.Utilities.Utility.ToString(Title);
			if (title == null)
				return CType.GetTitle();
			return title;
		}

        public bool Enabled = true;
        public String Name;
        [XamlLocalizable("Name")]
        public Object Title;
		[ObjectSource(typeof(IQuerySourceSession))]
		public string Source;
		/// <summary>
		/// The path names the schema's element definitions reached through the Source, so the type
		/// name refers to one of those definitions.
		/// </summary>
		[InstanceReference("?QueryView/Source/$workspace/$schema/ElementDefinitions")]
        public string TypeName;
        public ContextMenuEditorItem[] MenuItems = new ContextMenuEditorItem[0];
        public TotalColumn[] Totals = new TotalColumn[0];
        /// <summary>
        /// Only entries with Enabled set add their column's fields in GetFields.
        /// </summary>
        public RowFormatter[] RowFormatters;
        /// <summary>
        /// Not serialized, so it must be assigned again after loading. RestartOnPropertyChange
        /// clears it.
        /// </summary>
        [NonSerialized]
        [Browsable(false)]
        public string OriginalPath;
        public string Path;
        [Description("If true, the path is set from the selected ContextManager")]
        public bool LinkPathToContext;
        [Description("If true, the context is updated when the selection is updated")]
        public bool SetContextFromSelection;
		[Description("Whether to subscribe to only single row context updates"), DefaultValue(true)]
		public bool ContextMgrSingleRow = true;
		[ObjectSource(typeof(ContextManager))]
        public string ContextMgr;
        [DefaultValue(true)]
        public bool ShowHeader = true;
        [Description("Override the text for Delete option")]
        public string TextForDeleteMenu;
		[Description("Enables the 'open item' menu option")]
		public bool AllowOpenItem = true;
		[Description("Enables the 'new item' menu option")]
		public bool AllowNewItem = true;
		[Description("The form or component that can open and edit the selected item"),ObjectSource(typeof(IVisualNodeEditor))]
        public string Editor;

		public NavMenuConfig NavMenu = new NavMenuConfig();
        [Serializable]
        public class RowFormatter
        {
            public String ID;
            public bool Enabled;
            public String Description;
            [InstanceReference("?QueryView/ColumnSources")]
            public String ColumnName;
            public object FormatterSettings;
            public override string ToString()
            {
                if (ID == null)
                    return "?";
                return Description == null? ID : Description;
            }
        }
        [Serializable]
        public class TotalColumn
        {
			[InstanceReference("?QueryView/ColumnSources!ID, ?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/$defcolumns")]
            public String ColumnName;
            public TotalTypes TotalType;
            public enum TotalTypes
            {
                None,
                Sum,
                Average,
                Min,
                Max,
                Count,
                MostCommon
            };
            public String Format = "";
        }
        [Serializable]
        public class NavMenuConfig
        {
            public bool Enabled;
            public String SourceField;
            public String PathField;
            public String CTypeField;
            public bool ShowGoToMenu;
            public String GoToMenuText;
        }
        [Description("Whether to expect a potentially large result list, in which case a 'more' row is displayed")]
        public bool ExpectLargeResultSet;
		[Description("How often, in minutes, the query should re-run. Disabled if 0")]
		public int RefreshQueryMins = 0;

		[Description("The condition that must be true for this view to be visible")]
		public string VisibleCondition = null;
		[Category("Recursive")]
		public bool SameAsParent = false;

		/// <summary>
		/// The attribute ties child edits to RestartOnPropertyChange, which reruns FinishedSetup to
		/// re-link each child's Parent.
		/// </summary>
		[RestartOnChange]
        public QueryView[] Children;
        public SortColumn[] SortSpec; 
        public SelectedColumn[] SelectedColumns;
        public SelectedFilter[] SelectedFilters;
        /// <summary>
        /// Taken from the service provider in FinishedSetup and passed to the icon renderer of
        /// every generated _Image column.
        /// </summary>
        internal ImageLookup PicLookup;

        [NonSerialized]
        [Browsable(false)]
        public QueryView Parent;
		[InstanceReference("?QueryView/ColumnSources")]
		public ColumnDef PreviewColumn;

        /// <summary>
        /// Figure out the ctype of this node from the complex type and the source.
        /// </summary>
        [PropertyNonSerialized]
        [Browsable(false)]
		public Schema.ComplexType CType
		{
			// Lazy resolution happens only while no type is cached and a host exists. It asks the
			// Source session for its result schema and caches the element named by the session's
			// root element. Initialize instead assigns the element named by TypeName through the
			// setter.
			get
			{
				if (ctype == null)
				{
					if (qhost == null)
						return null;

					IQuerySourceSession session = qhost.Resolve(CSourcePath.Compile(Source, null)) as IQuerySourceSession;
					// A missing session or schema returns null without caching anything, so a
					// later read tries again.
					if (session == null)
						return null;
					Schema schema;
					string rootElement;
					session.GetQueryResultSchema(out schema, out rootElement);
					if (schema != null)
						ctype = schema.FindElement(rootElement);
					return ctype;
				}
				else
					return ctype;
			}
			set
			{
				ctype = value;
			}
		}

		/// <summary>
		/// Backing cache for CType. GetSelectedColumns reads it directly, so that method sees only
		/// a type that is already resolved.
		/// </summary>
		private Schema.ComplexType ctype = null;

		/// <summary>
		/// Set only by FinishedSetup. The lazy CType path and GetSelectedColumns both depend on it.
		/// </summary>
		private IQueryEngineHost qhost = null;

        [Description("The field in this node, referring to a sequence, that should be used to indicate whether the row has any children")]
		[InstanceReference("?QueryView/ColumnSources!ID, ?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/$defcolumns")]
        public string ExpansionIndColumn;

        /// <summary>
        /// Default columns keyed by ID, filled by CreateDefaultColumns and never cleared. If an ID
        /// is seen again, the first ColumnDef kept for it stays.
        /// </summary>
        [NonSerialized]
        internal Hashtable DefaultColumns = new Hashtable();

		public ColumnDef[] ColumnSources = new ColumnDef[0];

		public FilterDef[] FilterSources = new FilterDef[0];
	
		public SelectedColumn[] AlwaysRequestColumns = new SelectedColumn[0];

        [NonSerialized]
        public FilterDef[] UserFilters = null;

        public QuickEntryConfig QuickEntry = new QuickEntryConfig();


        /// <summary>
        /// Hand-configured ColumnSources keyed by ID, rebuilt on each CreateDefaultColumns.
        /// LookupColumn checks it before DefaultColumns.
        /// </summary>
        Hashtable columnLookup = new Hashtable();

		/// <summary>
		/// Starts at Parent, so the node itself is never returned. The result is the nearest
		/// ancestor with the given type name, or null.
		/// </summary>
		public QueryView FindParent(string typeName)
		{
			QueryView ptr;

			for(ptr = Parent; ptr != null; ptr = ptr.Parent)
			{
				if (ptr.TypeName == typeName)
				{
					return ptr;
				}
			}
			return null;
		}

		/// <summary>
		/// A recursive node set as SameAsParent stands for its nearest ancestor of the same type.
		/// That lookup can return null when no such ancestor is linked.
		/// </summary>
		public QueryView ResolveSelf()
		{
			if (TypeName == null)
				throw new ApplicationException("The type is not set up in this view");
			if (SameAsParent)
				return FindParent(TypeName);
			return this;
		}

		/// <summary>
		/// These three fields cache the selected columns for 30 seconds. MinValue makes the first
		/// call always refresh.
		/// </summary>
		DateTime lastRetrievedSelColsTime = DateTime.MinValue;
		SelectedColumn[] lastRetrievedSelCols = null;
		bool wereSelColsEventProvided = false;

		public SelectedColumn[] GetSelectedColumns()
		{
			bool bEventProvided;
			// The out flag is discarded because callers of this overload only need the columns.
			return GetSelectedColumns(null, out bEventProvided);
		}

		public SelectedColumn[] GetSelectedColumns(string path, out bool eventOverride)
		{
			eventOverride = false;
			CPathExpression spath = CPathExpression.Compile(path);
			// Refreshes only after 30 seconds have passed, so within that window the cached array
			// and flag are returned unchanged, whatever path is passed.
			if (DateTime.Now - lastRetrievedSelColsTime > TimeSpan.FromSeconds(30))
			{
				// With no resolved type the method returns an empty array and leaves the timestamp
				// alone, so the next call tries again.
				if (ctype == null)
					return new SelectedColumn[0];
				bool gotItFromEvent = false;
				// If the type's field layout event has a handler, it can supply the columns. The
				// result is used only when the event reports not handled and still returns data,
				// which must be a SelectedColumn array or the cast throws.
				if (qhost.IsEventHandled(ctype.FieldLayoutEvent))
				{
					bool bHandled;
					XmlInfoSet args = new XmlInfoSet();
					args.Schema = ctype.OwnerSchema;
					args.SchemaElementName = ctype.Name;
					args.Path = path;
					ActionReturn ret = qhost.FireEvent(ctype.FieldLayoutEvent, spath, args, out bHandled, new string[0]);
					if (!bHandled && ret.UnTypedData != null)
					{
						lastRetrievedSelCols = (SelectedColumn[])ret.UnTypedData;
						// Stays true once set, even when a later refresh falls back to the
						// configured SelectedColumns.
						wereSelColsEventProvided = true;
						gotItFromEvent = true;
					}
				}
				// With no event result the configured SelectedColumns are cached, which may be
				// null.
				if (!gotItFromEvent)
					lastRetrievedSelCols = SelectedColumns;
				lastRetrievedSelColsTime = DateTime.Now;
			}
			eventOverride = wereSelColsEventProvided;
            return lastRetrievedSelCols;
		}
		/// <summary>
		/// Returns the ctype name to be used for subscribing for context updates
		/// </summary>
		public string GetContextSubscriptionTypeName()
		{
			// A saved original path whose context step is a ContextSpecifier names the type to
			// subscribe with, for example a path whose dot step is a context specifier for type
			// Order subscribes as Order. Any other case uses TypeName.
			if (OriginalPath != null) 
			{
				CPathExpression spath = CPathExpression.Compile(OriginalPath);
				if (spath.Dot is ContextSpecifier)
				{
					return ((ContextSpecifier)spath.Dot).ComplexTypeName;
				}
				else
					return TypeName;
			}
			else
				return TypeName;
		}

        /// <summary>
        /// Recursively goes through the child views clearing tag
        /// </summary>
        public void ClearTags()
        {
            // Resets every view in the subtree, depth first.
            Tag = null;
            if (Children != null)
            {
                foreach (QueryView view in Children)
                    view.ClearTags();
            }
        }


        [NonSerialized]
        [Browsable(false)]
        public object Tag;



		public Schema.ComplexType GetSchemaForQE(object tag)
		{
			return QuickEntry.GetSchemaForQE(tag);
		}

        /// <summary>
        /// Lists each field ID of the type, and for each field that has restrictions adds two extra
        /// names. For example, a restricted field "status" yields "status", "status_Image" and
        /// "status_ImageAndText".
        /// </summary>
        public static String[] GetDefaultColumnNames(Schema.ComplexType ctype)
        {
            ArrayList fieldnames = new ArrayList();
            foreach (Schema.ElementField ef in ctype)
            {
                fieldnames.Add(ef.ID);
                if (ef.Restrictions != null)
                {
                    fieldnames.Add(ef.ID + "_Image");
                    fieldnames.Add(ef.ID + "_ImageAndText");
                }
            }
            return (String[])fieldnames.ToArray(typeof(String));
        }

		/// <summary>
		/// Create the default layout of this grid based on its complex type,
		/// excluding any columns that were manually configured
		/// </summary>
		private void CreateDefaultColumns(Font font)
		{
			// Rebuilt from scratch so that removed ColumnSources stop hiding defaults. Entries
			// with a null ID are left out and so never suppress a default.
			columnLookup = new Hashtable();
			if (ColumnSources != null)
			{
				foreach (ColumnDef def in ColumnSources)
				{
					ColumnDef cdef = (ColumnDef)def;
					if (cdef.ID != null)
						columnLookup[cdef.ID] = cdef;
				}
			}
			// Reads CType, so CType must be set (Initialize does this first). Fields that are
			// already configured by hand get no default column.
			foreach (Schema.ElementField ef in CType)
			{
				if (!columnLookup.Contains(ef.ID))
				{
					ColumnDef cdef = new ColumnDef();
					// Capitalizes the first letter of the ID, for example "amount" becomes
					// "Amount". A non-empty schema title overrides this.
					cdef.ColumnTitle = ef.ID.ToUpper().Substring(0, 1) + ef.ID.Substring(1); // default
					if (ef.GetTitle() != null && ef.GetTitle() != "")
						cdef.ColumnTitle = ef.GetTitle();
					cdef.ID = ef.ID;
					if (ef.PrimitiveDataType == typeof(DateTime))
						cdef.Formatter = new DateFormatter(ef.ID, true, true);
					else
						cdef.Formatter = new BasicFormatter(ef.ID);
					// A text renderer is created only outside the server. On the server the column
					// keeps whatever renderer ColumnDef starts with.
					if (!Platform.Instance.RunningInServer)
						cdef.Renderer = new TextRenderer(font, StringFormat.GenericDefault);
					cdef.SourceColumn = ef.ID;
					// A restricted field also gets a companion "_Image" column titled with the
					// first character of the title. It reads the same source column and shows each
					// value's SmallIcon.
					if (ef.Restrictions != null)
					{					
						ColumnDef fdef = new ColumnDef();
						fdef.ColumnTitle = cdef.ColumnTitle[0].ToString();
						fdef.ID = cdef.ID + "_Image";
						fdef.SourceColumn = cdef.SourceColumn;
						fdef.Formatter = new EnumerationFormatter();
						fdef.Renderer = new IconRenderer(PicLookup, false);
						((IconRenderer)fdef.Renderer).Field = "SmallIcon";
						Hashtable lookup = new Hashtable();
						// Maps each enumerator ID to its caption and icon. Hashtable.Add throws if
						// two enumerators share an ID.
						foreach (Schema.EnumeratorDef def in ef.Restrictions.Enumeration)
						{
							EnumerationFormatter.Entry entr = new EnumerationFormatter.Entry();
							entr.Caption = Radeo.Utilities.Utility.ToString(def.Title);
							entr.Icon = def.Image;
							lookup.Add(def.ID, entr);
						}
						
						// The text column shares the same enumeration formatter, so it also shows
						// captions through the lookup.
						cdef.Formatter = fdef.Formatter;
						((EnumerationFormatter)fdef.Formatter).Lookup = lookup;
						// A companion column already present is kept, so repeated initialization
						// does not throw on Add.
						if (!DefaultColumns.Contains(fdef.ID))
							DefaultColumns.Add(fdef.ID, fdef);
					}
					if (!DefaultColumns.Contains(cdef.ID))
						DefaultColumns.Add(cdef.ID, cdef);
				}
			}

        }
        public ColumnDef LookupColumn(string name)
        {
            // Hand-configured columns take precedence over generated defaults. An unknown name
            // yields null.
            if (columnLookup.Contains(name))
                return (ColumnDef)columnLookup[name];
            if (DefaultColumns.Contains(name))
                return (ColumnDef)DefaultColumns[name];
            return null;
        }

        public void AutoSetup(IQueryEngineHost  owner)
        {
            AutoSetup(owner, null);
        }

        /// <summary>
        /// Builds children from the schema rather than from saved settings. This rebuilds Children
        /// and may set ExpansionIndColumn.
        /// </summary>
        private void AutoSetup(IQueryEngineHost owner, QueryView parentView)
        {
            QueryView node = this;
            IQuerySourceSession session = (IQuerySourceSession)owner.Resolve(node.Source);
            // Started before the schema is read. The session is resolved by the raw Source string
            // here, while Initialize compiles Source first.
            session.StartSession(); // just to see if there is a default

            string rootElement;
            Schema schema;
            session.GetQueryResultSchema(out schema, out rootElement);
            Schema.ComplexType defCType = schema.FindElement(node.TypeName);
            ArrayList complexTypeFields = new ArrayList();
            Schema.ElementField pfield = null;
            // Keeps the complex-typed fields that are not internal, each of which becomes a child
            // view. The first one whose type equals this node's own type becomes the expansion
            // indicator, so rows can show whether they have nested items of the same kind.
            foreach (Schema.ElementField ef in defCType.GetSortedFields())
            {
                if (ef.FieldType == Schema.ElementField.ElementFieldType.ComplexType && ef.SpecialField != Schema.ElementField.SpecialFieldOptions.InternalField)
                {
                    complexTypeFields.Add(ef);
                    if (pfield == null && ef.ComplexType == node.TypeName)
                        pfield = ef;
                }
            }
            if (pfield != null)
                node.ExpansionIndColumn = pfield.Name;
            // Children are reset even when no child fields exist, so any previous setup is
            // dropped.
            node.Children = new QueryView[0];
            if (complexTypeFields.Count == 0)
                return;
            node.Children = new QueryView[complexTypeFields.Count];
            // Parent is set before the children are built, because AutoSetUpFromField walks this
            // chain to detect recursive types.
            node.Parent = parentView;
            int i = 0;
            foreach (object obj in complexTypeFields)
            {
                Schema.ElementField field = (Schema.ElementField)obj;
                node.Children[i] = AutoSetUpFromField(owner, schema,defCType, field, node.Source,null,node);
                i++;
            }
        }

        public QueryView AutoSetUpFromField(IQueryEngineHost owner, Schema schema, Schema.ComplexType ctype, Schema.ElementField field,string source, QueryView existingView)
        {
            return AutoSetUpFromField(owner, schema, ctype, field, source, existingView,null);
        }

        /// <summary>
        /// Makes one child view for a complex field of ctype. Recursive types are marked
        /// SameAsParent and are not expanded further, which stops endless nesting.
        /// </summary>
        private QueryView AutoSetUpFromField(IQueryEngineHost owner, Schema schema, Schema.ComplexType ctype, Schema.ElementField field, string source, QueryView existingView, QueryView parentView)
        {
            // determine whether it is the same as the parent or the gparent
            bool isSameAsParent = field.ComplexType == ctype.Name;
            if (!isSameAsParent) //check grandparents
            {
                // Walks the ancestors of the calling node. A node that is its own parent ends the
                // walk instead of looping.
                for (QueryView gparent = Parent; gparent != null; gparent = gparent.Parent)
                {
                    if (gparent.TypeName == field.ComplexType)  // recursive so same as the grandparent
                    {
                        isSameAsParent = true;
                        break;
                    }
                    else if (gparent == gparent.Parent)
                        break;
                }
            }
            // create the view
            QueryView view = new QueryView();
            if (existingView != null)
                view = existingView; // suppords overriding 'SameAsParent' with an actual parent setup

            view.Source = source;
            // Child paths are relative to the parent row, for example "./Lines". A field directly
            // under the schema root gets an absolute path instead, for example "/Orders".
            view.Path = "./" + field.Name;
            if (ctype.Name == schema.Root.Name)
                view.Path = "/" + field.Name;
            view.TypeName = field.ComplexType;
            view.VisibleCondition = field.VisibleCondition;


            if (isSameAsParent)
                view.SameAsParent = true;
            if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.PotentialLongList)
                view.ExpectLargeResultSet = true;
            // A preview field fills the parent's PreviewColumn, and GetFields then requests it.
            if (field.IsPreviewField)
            {
                parentView.PreviewColumn = new ColumnDef();
                parentView.PreviewColumn.SourceColumn = field.Name;
            }

            view.ID = field.Name;
            view.Title = field.Name;
            // The default title is the field name. A non-empty schema title replaces it after
            // surrounding double quotes are trimmed, so "\"Open orders\"" becomes Open orders. A
            // title made only of quotes keeps the field name.
            if (field.Title != null && field.Title.ToString() != "")
			{
				string strval = field.GetTitle();
				string val = strval.Trim(new char[] { '"' });
				if (val != "")
					view.Title = val;
			}
            // now set up selectedcolumns
            GenerateSelectedColsForView(view, schema);


            // Only non-recursive children are expanded further, with this node passed as their
            // parent.
            if (!isSameAsParent)
                view.AutoSetup(owner, this);

            return view;
        }

        public static void GenerateSelectedColsForView(QueryView child, Schema schema)
        {
            Schema.ComplexType childtype = schema.FindElement(child.TypeName);
            bool isLongList = child.ExpectLargeResultSet;
            child.SelectedColumns = ConstructSelectedColumns(childtype, isLongList);

            // Schema default sort entries are cloned rather than shared. Without a default sort,
            // SortSpec is left as it was.
            if (childtype.DefaultSort != null)
            {
                ArrayList newsort = new ArrayList();
                foreach (SortColumn scol in childtype.DefaultSort)
                    newsort.Add(scol.Clone());
                child.SortSpec = (SortColumn[])newsort.ToArray(typeof(SortColumn));
            }
        }

        public static SelectedColumn[] ConstructSelectedColumns(Schema.ComplexType childtype, bool isLongList)
        {
            return ConstructSelectedColumns(childtype, isLongList, false);
        }

        public static SelectedColumn[] ConstructSelectedColumns(Schema.ComplexType childtype, bool isLongList, bool includeDrilldowns)
        {
            List<SelectedColumn> deflt = new List<SelectedColumn>();
            int priority = 0;
            Schema.ElementField[] ef = childtype.GetSortedFields();
            bool foundPreviewField = false;
            // Fields are visited in the schema's sorted order, so the columns come out in that
            // order.
            foreach (Schema.ElementField field in ef)
            {
                // selectivity is removed for long
                if (field.DisplayPriority != 0 && isLongList)
                    continue;
                else if (field.IsTypePrimitive && field.SpecialField != Schema.ElementField.SpecialFieldOptions.InternalField)
                {
                    if (field.IsPreviewField)
                        foundPreviewField = true;
                    SelectedColumn SCol = new SelectedColumn();
                    SCol.ColumnName = field.Name;
                    SCol.Width = 100;
                    if (field.Parent.GetFieldGroup(field) !=null) {
                        SCol.GroupTitle = field.Parent.GetFieldGroup(field).GroupTitle;
                        SCol.GroupID = field.Parent.GetFieldGroup(field).GroupName;
                    }

                    deflt.Add(SCol);
                }
                else if (includeDrilldowns)
                {
                    if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.InternalField)
                        continue;
                    SelectedColumn SCol = new SelectedColumn();
                    SCol.ColumnName = field.Name;
                    SCol.Width = 100;
                    SCol.IsChildView = true;
                    if (field.Parent.GetFieldGroup(field) != null)
                    {
                        SCol.GroupTitle = field.Parent.GetFieldGroup(field).GroupTitle;
                        SCol.GroupID = field.Parent.GetFieldGroup(field).GroupName;
                    }
                    deflt.Add(SCol);
                }
                priority++;
            }
            // For a long list without any preview field selected, every preview field in the
            // sorted list is appended at width 100, without group data.
            if (isLongList && !foundPreviewField)
            {
                // just add the first preview field to the selected cols
                foreach (Schema.ElementField field in ef)
                    if (field.IsPreviewField)
                    {
                        SelectedColumn SCol = new SelectedColumn();
                        SCol.ColumnName = field.Name;
                        SCol.Width = 100;
                        deflt.Add(SCol);
                    }
            }
            return deflt.ToArray();
        }

        /// <summary>
        /// Binds the column objects by name after the defaults exist. Names that match nothing get
        /// a null Column.
        /// </summary>
        void InitializeSelectedColumns()
        {
            if (SelectedColumns != null)
                foreach (SelectedColumn col in SelectedColumns)
                {
                    if (col.ColumnName != null)
                        col.Column = LookupColumn(col.ColumnName);
                }
            if (SortSpec != null)
                foreach (SortColumn scol in SortSpec)
                    scol.Column = LookupColumn(scol.ColumnID);
        }


        public void Initialize(IQueryEngineHost host, Font font)
        {
            // Source is compiled before resolving. A missing session stops initialization of this
            // node and of its children.
            IQuerySourceSession session = (IQuerySourceSession)host.Resolve(CSourcePath.Compile(Source, null));
            if (session == null)
                return;
            Schema schema=null;
            string  root = null;
            session.GetQueryResultSchema(out schema, out root);

            Schema.ComplexType ctype = schema.FindElement(TypeName);
            // Setting CType replaces the lazily resolved value with the element named by TypeName.
            // An unknown type stops here, leaving the default columns and the children
            // uninitialized.
            CType = ctype;
            if (ctype == null)
                return;
            // Default columns must exist before the selected and sort columns are bound, because
            // binding looks names up in them.
            CreateDefaultColumns(font);
            InitializeSelectedColumns();

			if (Children != null)
				foreach (QueryView child in Children)
				child.Initialize(host, font);
        }

        /// <summary>
        /// Returns the live table rather than a copy, so callers see later additions.
        /// </summary>
        public Hashtable GetDefaultColumns()
        {
            return DefaultColumns;
        }

        public static CPathExpression CompilePath(string path)
        {
            // Parses the path with the generic grammar parser rooted at CPathExpression. Its path
            // list needs an item, so the root path "/" is read by Compile.
            if (CPathExpression.IsRoot(path))
                return CPathExpression.Compile(path);
            GenParser.Parser parser = new GenParser.Parser(
                typeof(CPathExpression),
                    path, true);
            CPathExpression p = (CPathExpression)parser.Root;
            return p;
        }

        /// <summary>
        /// Adds a predicate on the type's first primary key field to the last step of the parent
        /// path. For example, with a key field id and a row value of 42, the last step gets id =
        /// "42". The type must be resolved, and the row's table must contain the key column or the
        /// method throws.
        /// </summary>
        public string ConstructRowPath(string parentPath, DataRow row)
        {
            string keyfield = CType.PrimaryKey.Field1;

            string path = parentPath;

            CPathExpression p = CompilePath(path);
            CPathItem itm = p.Path[p.Path.Length - 1];
            CPathPredicateItem pred = new CPathPredicateItem();
            pred.LHS = keyfield;
            if (!row.Table.Columns.Contains(keyfield))
                throw new ApplicationException("The key field defined for complex type " + CType.Name + " does not exist in the schema");
            pred.RHS = new CPathLiteralConstant("\"" + row[keyfield].ToString() + "\"");
            pred.Comparator = "=";
            if (itm.Predicate == null)
                itm.Predicate = new CPathPredicate();
            itm.Predicate.AddPredicate(pred.LHS, pred.RHS);
            path = p.ToString(true);
            return path;
        }

        /// <summary>
        /// Must run before anything that reads qhost or PicLookup. Only the direct children are
        /// linked here, so deeper levels need their own FinishedSetup call.
        /// </summary>
        public void FinishedSetup(IServiceProvider host)
        {
            if (host != null)
            {
                PicLookup = (ImageLookup)host.GetService(typeof(ImageLookup));
                qhost = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
            }
            if (Children != null)
                foreach (QueryView child in Children)
                    child.Parent = this;
        }

        public void RestartOnPropertyChange(object tag)
        {
            OriginalPath = null;
            // Reuses the stored host as the service provider. If the host is not one, the cast
            // gives null, services are kept, and only the child parent links are refreshed.
            FinishedSetup(qhost as IServiceProvider);
        }

        private void AddFields(Hashtable fields, ColumnDef cdef)
        {
            // Each field the column reads is requested; a column that is not found adds nothing.
            if (cdef == null)
                return;
            foreach (string field in cdef.GetFieldDependencies())
                if (field != null)
                    fields[field] = true;
        }
        /// <summary>
        /// Gets the fields that should be requested to completely populate the query source
        /// </summary>
        public FieldReference[] GetFields(FieldReference[] userSelectedColumns, string nodePath)
        {
            // A view with no configured SelectedColumns requests nothing and returns null, even
            // when user columns are passed.
            if (SelectedColumns == null || SelectedColumns.Length == 0)
                return null;
            // Used as a set of field names, so a field read by several columns is requested once.
            Hashtable fields = new Hashtable();

            if (userSelectedColumns == null)
            {
                bool gotItFromEvent;
                // Without user columns, the cached or event-supplied layout for the node path
                // decides the fields.
                SelectedColumn[] columns = GetSelectedColumns(nodePath, out gotItFromEvent);
                if (columns != null) // The columns being/requested by the query engine AS OF NOW
                    foreach (SelectedColumn scol in columns)
                    {
                        AddFields(fields, scol.GetColumn(this));
                    }
            }
            else
            {
                foreach (FieldReference fref in userSelectedColumns)
                {
                    // Only plain, non-aggregated user columns map to column definitions, and names
                    // that are not found are skipped.
                    if (fref.AggregateType == AggregateType.None)
                    {
                        ColumnDef cdef = LookupColumn(fref.FieldName);
                        if (cdef != null)
                            AddFields(fields, cdef);
                    }
                }
            }
            // Every non-null primary key part is always requested, so rows can be identified and
            // row paths built.
            if (CType.PrimaryKey.Field1 != null)
                fields[CType.PrimaryKey.Field1] = true;
            if (CType.PrimaryKey.Field2 != null)
                fields[CType.PrimaryKey.Field2] = true;
            if (CType.PrimaryKey.Field3 != null)
                fields[CType.PrimaryKey.Field3] = true;
            if (CType.PrimaryKey.Field4 != null)
                fields[CType.PrimaryKey.Field4] = true;
            if (CType.PrimaryKey.Field5 != null)
                fields[CType.PrimaryKey.Field5] = true;
            if (PreviewColumn != null)
                AddFields(fields, PreviewColumn);
			if (AlwaysRequestColumns != null)
				foreach (SelectedColumn scol in AlwaysRequestColumns)
					AddFields(fields, scol.GetColumn(this)); 
            if (RowFormatters != null)
                foreach (RowFormatter formatter in RowFormatters)
                    if (formatter.Enabled)
                        AddFields(fields,LookupColumn(formatter.ColumnName));
			ArrayList retVal = new ArrayList();
			// Empty names are dropped. The order of the result follows the hashtable and is not
			// guaranteed.
			foreach(string fieldName in fields.Keys) {
				if (fieldName!="") {
					FieldReference fref = new FieldReference(CType.Name,fieldName);
					retVal.Add(fref);
				}
			}
			// The expansion indicator is asked for as a count aggregate. For example,
			// ExpansionIndColumn "Children" yields a count of Children, which tells whether a row
			// has sub rows.
			if (ExpansionIndColumn != null)
			{
				FieldReference fref = new FieldReference(CType.Name, ExpansionIndColumn);
				fref.AggregateType = AggregateType.Count;
				retVal.Add(fref);
			}
            return (FieldReference[])retVal.ToArray(typeof(FieldReference));
        }

		/// <summary>
		/// Together with FieldOverrides and DerivedFrom, this holds the settings for a view derived
		/// from another. Each is a plain stored value.
		/// </summary>
		private bool isDerived = false;

        [System.ComponentModel.DefaultValue(false)]
        public bool IsDerived
        {
            get { return isDerived; }
            set { isDerived = value; }
        }

        private FieldOverride[] fieldOverrides = null;

        private string derivedFrom = null;
 

        public FieldOverride[] FieldOverrides
        {
            get
            {
                return fieldOverrides;
            }
            set
            {
                fieldOverrides = value;
            }
        }

        [System.ComponentModel.DefaultValue(null)]
        public string DerivedFrom
        {
            get
            {
                return derivedFrom;
            }
            set
            {
                derivedFrom = value;
            }
        }

		/// <summary>
		/// Evaluates the condition to see if this view should show up
		/// </summary>
		public bool EvaluateVisibility(DataRow row)
		{
			// The condition has the form column=value, for example "Status=Open", and is true when
			// the row's Status text is exactly "Open". Text after a second '=' is ignored.
			string[] condition = VisibleCondition.Split(new char[] { '=' });
			string ourColumn = condition[0];
			string ourValue = condition[1];
			if (!row.Table.Columns.Contains(ourColumn))
				throw new ApplicationException("The visible condition for " + Name + " references a field " + ourColumn + " that is not in the selectedcolumns of the parent view");
			string parentValue;
			parentValue = row[ourColumn].ToString();
			// An ordinal, case-sensitive string comparison against the row value's ToString.
			return ourValue == parentValue;
		}
	}
    #region path expressions

    /// <summary>
    /// A colon followed by a literal field name, for example ":Name". In these grammar classes the
    /// GenParser.Order values give the sequence of parts.
    /// </summary>
    public class DataSourcePathFieldReference
    {
        [GenParser.Order(1)]
        public string Colon = ":";

        [GenParser.Order(2), GenParser.Literal]
        public string FieldName;
    }

    /// <summary>
    /// The single keyword "end".
    /// </summary>
    public class DataSourceEndStatement
    {
        [GenParser.Order(1)]
        public string End = "end";
    }

    /// <summary>
    /// "$node" followed by a field reference, for example "$node:Name".
    /// </summary>
    public class DataSourceContextFieldReference
    {
        [GenParser.Order(1)]
        public string Dollar = "$";
        [GenParser.Order(2)]
        public string Node = "node";
        [GenParser.Order(3)]
        public DataSourcePathFieldReference Field;
    }

    /// <summary>
    /// "repeat for" followed by an object path expression.
    /// </summary>
    public class DataSourceRepeatExpression
    {
        [GenParser.Order(1)]
        public string Repeat = "repeat";
        [GenParser.Order(2)]
        public string For = "for";
        [GenParser.Order(3)]
        public DataSourcePathExpression ObjectPath = null;
    }

    /// <summary>
    /// "object(", a dot-separated list of literal names, ")", then a CPathExpression and an
    /// optional field reference, for example object(a.b) with a path and ":Name".
    /// </summary>
    public class DataSourcePathExpression
    {
        [GenParser.Order(1)]
        public string Data = "object";
        [GenParser.Order(2)]
        public string Open = "(";
        [GenParser.Order(3), GenParser.ListSeparator("."), GenParser.Literal]
        public string[] ObjectPath = null;
        [GenParser.Order(4)]
        public string Close = ")";
        [GenParser.Order(5)]
        public CPathExpression Expr;
        [GenParser.Optional]
        [GenParser.Order(6)]
        public DataSourcePathFieldReference FieldRef;
    }

    /// <summary>
    /// Parses to exactly one of the four statement forms listed in OneOf.
    /// </summary>
    public class TildeCommand
    {
        [GenParser.Order(1), GenParser.OneOf(new object[] { typeof(DataSourcePathExpression), typeof(DataSourceRepeatExpression), typeof(DataSourceEndStatement), typeof(DataSourceContextFieldReference) })]
        public object Statement;
    }
    #endregion

}
