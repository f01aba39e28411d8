/*
 * Builds a TreeView of dotted paths leading to objects whose type matches a target type, by
 * walking a collection of components with reflection over their public properties and fields,
 * nested containers and collection-valued members. Branches with no match are pruned as they are
 * built, so every kept node lies on a path to a match. Init stores the target type and rebuilds
 * the tree. FillUpHashtable then resolves each node's path back to an object and collects the
 * paths that match. FindSchema searches the same kind of object graph for a schema source by URI,
 * and HelpDatabase stores help topic texts by id with an XML load/save form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using AppSharp.XAML;
using Radeo.Utilities;
using ZenriNex;
using calrora;

namespace ObleRen
{
    /// <summary>
    /// Holds the settings passed to Init and reads them during the walk, so Init must run before
    /// any method that builds or tests nodes.
    /// </summary>
    public class ObjectFinder
    {
        ICollection coll;
        System.Windows.Forms.Design.IWindowsFormsEditorService serv;
        MemberInfo member;
        ImageLookup picLookup;
        /// <summary>
        /// Drives every type test; while it is null, IsValidObject returns false and no node is
        /// kept for matching itself.
        /// </summary>
        Type typeToFind;
        /// <summary>
        /// Optional extra attribute that marks a member as worth descending into, besides the fixed
        /// rules in ContainsValidObjects.
        /// </summary>
        Type attributeForContent;
        
        private TreeView tree;
        public ObjectFinder(TreeView tree)
        {            
            this.tree = tree;
        }

        /// <summary>
        /// Walks the nodes depth-first and looks up the object behind each tagged node's path. With
        /// objToFind set, only paths resolving to that same reference are kept. Otherwise every
        /// path whose object type matches is kept once. Recursion happens only beneath tagged
        /// nodes.
        /// </summary>
        internal void FillUpHashtable(ICollection controls, Type type, Hashtable table, TreeNodeCollection coll, object objToFind)
        {
            foreach (TreeNode node in coll)
            {
                if (node.Tag != null)
                {
                    object obj = ObjNavigatorMgr.GwsFind(controls, node.Tag.ToString());
                    if (objToFind != null)
                    {
                        if (obj == objToFind)
                            table.Add(node.Tag.ToString(), node.Tag.ToString());
                    }
                    else
                        if (IsValidObject(obj.GetType()))                        
	                        if (!table.Contains(node.Tag.ToString()))
		                        table.Add(node.Tag.ToString(), node.Tag.ToString());

                    FillUpHashtable(controls, type, table, node.Nodes, objToFind);
                }
            }
        }
        

        /// <summary>
        /// Collects the path of every matching object, since no particular object is requested.
        /// </summary>
        public static Hashtable GetObjectsList(ICollection list, Type type)
        {
            return GetObjectsList(list, type, null);
        }

        

        /// <summary>
        /// Depth-first search for the first ISchemaSource whose query result schema has the given
        /// Uri, or null. Each object is tested itself, then its contained objects, then every
        /// public property or field marked ContainsActions whose value is a collection.
        /// </summary>
        public static ISchemaSource FindSchema(ICollection list, string uri)
        {
            foreach (object obj in list)
            {
                if (obj is ISchemaSource)
                    {
                        ISchemaSource isource = obj as ISchemaSource;
                        Schema schema; string dummy;
                        // Only the schema is compared; the second out value is discarded.
                        isource.GetQueryResultSchema(out schema, out dummy);
                        if (schema != null && schema.Uri == uri)
                        {
                            return isource;
                        }
                    }
                    if (obj is IObjectContainer)
                    {
                        ISchemaSource source = FindSchema(((IObjectContainer)obj).ContainedObjects, uri);
                        if (source != null)
                            return source;
                    }

                    ArrayList controlMembers = new ArrayList();
                    
                    controlMembers.AddRange(obj.GetType().GetProperties());
                    controlMembers.AddRange(obj.GetType().GetFields());
                    foreach (MemberInfo mi in controlMembers)
                    {
                        ContainsActions[] actions = (ContainsActions[])mi.GetCustomAttributes(typeof(ContainsActions), true);
                        if (actions.Length != 0)
                        {
                            // Reads the property or field value; a value that is not an
                            // ICollection becomes null through the 'as' cast.
                            ICollection child = (mi is PropertyInfo ?
                                ((PropertyInfo)mi).GetValue(obj, null) :
                                ((FieldInfo)mi).GetValue(obj)) as ICollection;

                            ISchemaSource source = FindSchema(child, uri);
                            if (source != null)
                                return source;
                        }                    
                    }
                } 
            

            return null;
	}

        /// <summary>
        /// Runs a full Init on a hidden TreeView that is never shown, passing only the list and the
        /// type. It then turns the node paths into a table whose keys and values are both the path
        /// string.
        /// </summary>
        public static Hashtable GetObjectsList(ICollection list, Type type, object objToFind)
        {
            try
            {
                TreeView tree = new TreeView();
                ObjectFinder ofinder = new ObjectFinder(tree);
                ofinder.Init(list, null, null, null, null, type, null);
                TreeNodeCollection nodes = tree.Nodes;

                Hashtable table = new Hashtable();
                ofinder.FillUpHashtable(list, type, table, nodes, objToFind);
                return table;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Stores the settings and rebuilds the tree from scratch, starting at the root with an
        /// empty path, so earlier nodes are discarded.
        /// </summary>
        public void Init(ICollection coll, System.Windows.Forms.Design.IWindowsFormsEditorService serv, 
            object currVal,  MemberInfo member, ImageLookup picLookup, Type typeToFind, Type attributeForContent)
        {
            this.coll = coll;
            this.serv = serv;
            this.member = member;
            this.picLookup = picLookup;
            this.typeToFind = typeToFind;
            this.attributeForContent = attributeForContent;
            
            // With no image lookup the tree gets no image list, and the node image indexes set
            // later stay unused.
            tree.ImageList = (picLookup == null ? null : picLookup.FindImage("Organization Chart Popup:Coworker",false).ImageList);
            tree.Nodes.Clear();
            GwsFindControls("", coll, tree.Nodes);
        }

        /// <summary>
        /// Pre-order search that selects the first node whose Tag string equals val and stops
        /// there. It returns false when no node in the subtree matches.
        /// </summary>
        public bool FindValue(TreeNodeCollection coll, string val)
        {
            foreach (TreeNode node in coll)
            {
                if ((string)node.Tag == val)
                {
                    node.TreeView.SelectedNode = node;
                    return true;
                }

                if (FindValue(node.Nodes, val))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Falls back to "(noname)" so tree labels and path segments are never null.
        /// </summary>
        string GetName(object obj)
        {
            string name = Compiler.GetObjectName(obj);
            if (name == null)
                name = "(noname)";
            
            return name;
        }

        /// <summary>
        /// Helper for IsValidObject when the target is an interface; it looks for tp2 among the
        /// interfaces reported for tp1.
        /// </summary>
        private static bool IsInterfaceSubclass(Type tp1, Type tp2)
        {
            Type[] types = tp1.GetInterfaces();
            foreach (Type t in types)
            {
                if (t == tp2) return true;
                if (t.IsInterface)
                    return IsInterfaceSubclass(t, tp2);
            }
            return false;
        }

        /// <summary>
        /// With an interface target, tp matches when it implements that interface. A declared type
        /// that is the interface itself does not match, because GetInterfaces does not list the
        /// type itself. With a class target, tp must equal it or derive from it; for example,
        /// target Control and tp Button gives true.
        /// </summary>
        public static bool IsValidObject(Type tp, Type typeToFind)
        {
            if (typeToFind != null) {
                if (typeToFind.IsInterface)
                {
                    Type[] types = tp.GetInterfaces();
                    foreach (Type t in types)
                    {
                        if (t == typeToFind || 
                            t.IsSubclassOf(typeToFind) ||
                            IsInterfaceSubclass(t, typeToFind))
                            return true;
                    }
                    return false;
                }

                if (tp.IsSubclassOf(typeToFind) ||
                    tp == typeToFind)
                    return true;

                return false;
            }
            
            return false;
        }

        /// <summary>
        /// Uses the type stored by Init.
        /// </summary>
        public bool IsValidObject(Type tp)
        {
			return IsValidObject(tp, typeToFind);           
        }

        /// <summary>
        /// Decides whether the walk descends into a member's value. The names Parent and
        /// OwnerSchema are refused before any other rule. Otherwise a member qualifies if its
        /// declared type is Schema or SelectedMethod, or if it carries ContainsTypeAttribute or the
        /// configured content attribute.
        /// </summary>
        private bool ContainsValidObjects(MemberInfo mi)
        {
            if (mi.Name == "Parent" || mi.Name == "OwnerSchema")
                return false;

            // Since && binds tighter than ||, this reads as (field of type Schema) or (property of
            // type Schema).
            if (mi is System.Reflection.FieldInfo &&
            ((System.Reflection.FieldInfo)mi).FieldType == typeof(ZenriNex.Schema) ||
            mi is System.Reflection.PropertyInfo &&
            ((System.Reflection.PropertyInfo)mi).PropertyType == typeof(ZenriNex.Schema))
                return true;

            if (mi is System.Reflection.FieldInfo &&
                ((System.Reflection.FieldInfo)mi).FieldType == typeof(SelectedMethod) ||
                mi is System.Reflection.PropertyInfo &&
                ((System.Reflection.PropertyInfo)mi).PropertyType == typeof(SelectedMethod))
                return true;

            if (mi.GetCustomAttributes(typeof(ContainsTypeAttribute), true).Length != 0)
                return true;

            if (attributeForContent != null &&
                mi.GetCustomAttributes(attributeForContent, true).Length != 0)
                return true;
            

            return false;
        }    

        /// <summary>
        /// Decides whether a member value is listed element by element. Arrays are listed only when
        /// the member also qualifies for descent. A Hashtable or HybridDictionary is listed only on
        /// a Schema owner, and an ArrayList only on a CodeAdapter owner.
        /// </summary>
        private bool IsValidArraySource(object ctl, bool doesContainValidObjects, Type tp)
        {
            if (tp.IsArray)
                return doesContainValidObjects;

            if (ctl is ZenriNex.Schema)
                 if (tp == typeof(Hashtable) || tp == typeof(System.Collections.Specialized.HybridDictionary))
                    return true;

            if (ctl is CodeAdapter)
                if (tp == typeof(ArrayList))
                    return true;

            return false;
        }

        /// <summary>
        /// Joins path segments with dots; an empty path yields the item alone, so "" and "Form1"
        /// give "Form1", and "Form1" and "Text" give "Form1.Text".
        /// </summary>
        private string Combine(string path, string item)
        {
            if (path != null && path != "")
                path = path + "." + item;
            else
                path = item;

            return path;
        }

        /// <summary>
        /// Adds a header node labelled with the member name, with no Tag, and one tagged child per
        /// element. It keeps only the elements that match or have matching descendants, removes the
        /// header when none survive, and returns whether any element was kept.
        /// </summary>
        private bool GwsFindInArray(string parent, string path, ICollection arr, TreeNodeCollection nodes)
        {
            TreeNode node = nodes.Add(parent);

            if (picLookup != null)
            {
                node.ImageIndex = picLookup.FindImage("Reviewing:Comments", false).ImageIndex;
                node.SelectedImageIndex = node.ImageIndex;
            }
            bool hasItem = false;

            bool IsDictionary = false;
            if (arr is IDictionary)
            {
                // Dictionaries are walked through their values; each element's name comes from the
                // value, not the key.
                arr = ((IDictionary)arr).Values;
                IsDictionary = true;
            }

            foreach (object obj in arr)
            {
                string name = GetName(obj);
                TreeNode child = node.Nodes.Add(name);

                if (picLookup != null)
                {
                    child.ImageIndex = picLookup.FindImage("Project:Category", false).ImageIndex;
                    child.SelectedImageIndex = child.ImageIndex;
                }

                string newpath = path;
                if (IsDictionary)
                {
                    // Dictionary elements use "!" instead of a dot, so path "S.Items" and element
                    // "Order" give "S.Items!Order", while a list gives "S.Items.Order".
                    newpath = path + "!" + name;
                }
                else
                {
                    newpath = Combine(path, name);
                }
                child.Tag = newpath;
                
                // GwsFindProperties runs first, so an element's descendants are always built even
                // when the element itself also matches.
                if (GwsFindProperties(newpath, obj, child.Nodes) ||
                    IsValidObject(obj.GetType()))
                {
                    hasItem = true;
                }
                else
                {
                    child.Remove();
                }
            }

            if (!hasItem)
            {
                node.Remove();
            }
            else
                return true;

            return false;
        }
        

        /// <summary>
        /// Lists matching members of one object and returns whether anything was added. Collections
        /// passed in directly are refused, because they are handled by GwsFindInArray.
        /// </summary>
        private bool GwsFindProperties(string path, object ctl, TreeNodeCollection nodes)
        {
            if (ctl is IDictionary || 
                ctl is ICollection)
                return false;
            bool hasItem = false;

            if (ctl == null)
                return false;

            string name = GetName(ctl);
            string s = name;
            int k = 0;
            k++;
            // DeclaredOnly limits this to public instance properties declared on the runtime type
            // itself; inherited properties are not examined.
            foreach (PropertyInfo pi in ctl.GetType().GetProperties(
                BindingFlags.Public |
                BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (pi.CanRead)
                {
                    
                    object value = null;                
                    try
                    {
                        // A getter that throws is treated as returning null, so one failing
                        // property does not stop the walk.
                        value = pi.GetValue(ctl, null);
                    }
                    catch (Exception)
                    {
                        value = null;
                        // ignore                    
                    }
                    bool doesContainValidObjects = ContainsValidObjects(pi);
                    // The match uses the declared property type, so a node is added even when the
                    // current value is null.
                    if (IsValidObject(pi.PropertyType))
                    {
                        hasItem = true;                       

                        TreeNode node = nodes.Add(pi.Name);
                        if (picLookup != null)
                        {
                            node.ImageIndex = picLookup.FindImage("Project:Category", false).ImageIndex;                            
	                    }
                        node.SelectedImageIndex = node.ImageIndex;
                        node.Tag = Combine(path, pi.Name);
                    }
                    if (IsValidArraySource(ctl, doesContainValidObjects, pi.PropertyType))
                        if (GwsFindInArray(pi.Name, Combine(path, pi.Name), (ICollection)value, nodes))
                            hasItem = true;

                    // Nodes for nested members are added to this same collection rather than under
                    // a node for the property; their Tag still carries the full dotted path.
                    if (doesContainValidObjects &&
                        GwsFindProperties(Combine(path, pi.Name), value, nodes))
                        hasItem = true;
                    
                }
            }

            // GetFields with no flags returns public instance and static fields, inherited ones
            // included. Unlike properties, a field read that throws is not caught here.
            foreach (FieldInfo fi in ctl.GetType().GetFields())
            {
                object value = fi.GetValue(ctl);                
                bool doesContainValidObjects = ContainsValidObjects(fi);
                if (IsValidObject(fi.FieldType))
                {
                    hasItem = true;

                    TreeNode node = nodes.Add(fi.Name);
                    if (picLookup != null)
                    {
                        node.ImageIndex = picLookup.FindImage("Project:Category", false).ImageIndex;
                        node.SelectedImageIndex = node.ImageIndex;
                    }

                    node.Tag = Combine(path, fi.Name);

                    // A matching field whose value holds contained objects gets those objects
                    // listed beneath its own node.
                    if (value is IObjectContainer)
                    {
                        GwsFindControls(Combine(path, fi.Name), ((IObjectContainer)value).ContainedObjects, node.Nodes);
                    }
                }
                    if (IsValidArraySource(ctl, doesContainValidObjects, fi.FieldType))
                        if (GwsFindInArray(fi.Name, Combine(path, fi.Name), (ICollection)value, nodes))
                            hasItem = true;

                    if (doesContainValidObjects &&
                        GwsFindProperties(Combine(path, fi.Name), value, nodes))
                        hasItem = true;
                
            }

            return hasItem;
        }

        /// <summary>
        /// Adds one node per component, named by Control.Name for controls and by the compiler's
        /// object name otherwise. A node is kept if the component's members match, the component
        /// itself matches, or its contained objects match. Kept nodes are expanded, and the method
        /// returns whether any node was kept.
        /// </summary>
        private bool GwsFindControls(string path, ICollection ctls, TreeNodeCollection nodes)
        {
            bool hasItem = false;

            if (ctls == null)
                return false;
            
            foreach (object comp in ctls)
            {
                string name = null;

                if (comp is System.Windows.Forms.Control)
                {
                    name = ((System.Windows.Forms.Control)comp).Name;
                }
                else
                    name = Compiler.GetObjectName(comp);
                    

                    TreeNode node = nodes.Add(name);

                    node.ImageIndex =
                        picLookup == null ? -1 :
                        picLookup.FindImage("Organization Chart Popup:Coworker", false).ImageIndex;
                    node.SelectedImageIndex = node.ImageIndex;

                    node.Tag = Combine(path, name);
                    bool addNode = GwsFindProperties(node.Tag.ToString(), comp, node.Nodes);

                    if (IsValidObject(comp.GetType()))
                    {
                        addNode = true;
                    }

                    if (comp is IObjectContainer)
                    {
                        // |= keeps an earlier positive result while still building the contained
                        // objects' nodes.
                        addNode |= GwsFindControls(node.Tag.ToString(), ((IObjectContainer)comp).ContainedObjects, node.Nodes);
                    }

                    if (!addNode)
                    {
                        node.Remove();
                    }
                    else
                    {
                        hasItem = true;
                        node.Expand();
                    }
                
            }

            return hasItem;
        }

        /// <summary>
        /// Builds into a caller-supplied collection without clearing it first, using the target
        /// type stored by Init.
        /// </summary>
        public void GetWorksheetTree(ICollection ctls, TreeNodeCollection nodes)
        {
            string path = "";
            GwsFindControls(path, ctls, nodes);
        }
    }

    /// <summary>
    /// Maps topic ids to help text in memory, and uses the query engine host only to resolve topic
    /// titles.
    /// </summary>
    public class HelpDatabase
    {
        private IQueryEngineHost host;
        private Hashtable topicDatabase = new Hashtable();
        
        /// <summary>
        /// Replaces the whole table. A repeated ID overwrites the earlier text, because the indexer
        /// is used rather than Add.
        /// </summary>
        public void Load(XmlInfoSet iset)
        {
            topicDatabase = new Hashtable();            
            foreach(XmlInfoSet helpNode in iset["Topic"] as ICollection)
            {
                topicDatabase[helpNode["ID"].ToString()] = helpNode["Text"].ToString();
            }
        }

        /// <summary>
        /// Writes a "Help" element containing a sequence of Topic elements, each with ID and Text.
        /// Their order follows Hashtable enumeration, not insertion.
        /// </summary>
        public XmlInfoSet Save()
        {
            XmlSequence seq = new XmlSequence();
            foreach(DictionaryEntry pair in topicDatabase)
            {
                XmlInfoSet topic = new XmlInfoSet();
                topic["ID"] = pair.Key.ToString();
                topic["Text"] = pair.Value.ToString();
                seq.Add(topic);
            }

            XmlInfoSet iset = new XmlInfoSet();
            iset["Topic"] = seq;
            iset.Name = "Help";

            return iset;
        }

        /// <summary>
        /// Builds a fresh schema on each read that describes the shape Load reads and Save writes.
        /// Topic has string ID and Text fields, and the root Help holds Topic as a sequence.
        /// </summary>
        public Schema Schema
        {
            get
            {
                Schema schema = Schema.CreateSimpleSchema("Topic", "ID", typeof(string), "Text", typeof(string));

                Schema.CreateSimpleSchema(schema, "Help", "Topic", "Topic");
                
                Schema.ComplexType help = schema.FindElement("Help");
                help.FindField("Topic").Sequence = true;
                schema.Root = schema.FindElement("Help");

                return schema;
            }
        }
		

        public HelpDatabase(IQueryEngineHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The Hashtable indexer gives null for an unknown id.
        /// </summary>
        public string GetTopic(string id)
        {
            return (string)topicDatabase[id];
        }

        /// <summary>
        /// Slashes become dots before resolving, so "Form1/Button1" is looked up as
        /// "Form1.Button1". The href result is discarded.
        /// </summary>
        public string GetTopicTitle(string id)
        {
            string title, href;
            host.ResolveObjectProperties(id.Replace("/", "."), out title, out href);
            return title;
        }

        /// <summary>
        /// Adds a new topic or overwrites an existing one with the same id.
        /// </summary>
        public void SetTopic(string id, string text)
        {
            topicDatabase[id] = text;
        }
    }
}
