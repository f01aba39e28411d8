/*
 * Holds an ordered list of data nodes (rows) that callers address by one-based position, search by
 * field value, filter, sort by compound keys and track for changes. Add can make this sequence the
 * parent of each node and, while tracking is on, flag the node as new. Removals record each
 * removed node's key, which DeletedKeys, HasChanges and GetChanges then report. Schema and element
 * name pass on to derived sequences such as filter results and child projections, and sorting,
 * importing and child lookup rely on them. Static helpers write nodes and sequences as indented
 * JSON, parse JSON back into XmlInfoSet records and XmlSequence lists (optionally typed by a
 * schema type), and stamp ID-keyed path expressions on nodes.
 */
using System;
using System.IO;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Radeo.Utilities;
using System.Text;
namespace ZenriNex
{
	/// <summary>
	/// This class implements the result of a browse using XML. The class is a subclass of an ArrayList, but provides capabilities (through interfaces)
	/// which enable it to behave as if it were SQL data. More specifically, the following features are provided:
	/// <OL>
	/// <LI>Positional addressing - ItemAt etc. (SQL like)
	/// <LI>Multi-orthogonal - you can view the content as being many different data sets"
	/// 	<UL>
	/// 	<LI>fields - column names with uniqueness constraints as in SQL
	/// 	<LI>Sequence of XmlInfoSets representing rows
	/// 	</UL>
	/// <LI>Sorting by compoudn keys. (field names and uniqueness constraints as in SQL)
	/// <LI>Of course other features as well.
	/// </OL>
    ///
	/// </summary>
    public class XmlSequence : ArrayList, IDataSourceSequence, IChanges, ISequenceChanges {
        /// <summary>
        /// Exposed through Parent and copied to derived sequences by SetUpSequence; Add never sets
        /// it.
        /// </summary>
        private IDataSource parent = null;
        private bool hasPositions = false;

        /// <summary>
        /// Add reparents a node only when takeOwnership is true and this public flag is false, so
        /// callers can turn off reparenting after construction.
        /// </summary>
        public bool DoNotTakeOwnership = false;
        internal bool takeOwnership = true;
        /// <summary>
        /// Set to true by GetEnumerator; nothing in this class resets it.
        /// </summary>
        internal bool inIteration = false;

        /// <summary>
        /// Read through Schema; InferSequenceSchema writes it directly.
        /// </summary>
        private Schema documentSchema = null;
        private string docName = null;
        /// <summary>
        /// Created on the first read of SyncRoot and reused after that.
        /// </summary>
        private CeliumReaderWriterLock writeLock = null;

        /// <summary>
        /// ApplyFilter raises this before filtering, and a non-null Result replaces the local
        /// filter entirely.
        /// </summary>
        public event RequestHookDelegate RequestHook;

        private string path = null;

		public XmlSequence(bool takeOwner) {
            takeOwnership = takeOwner;
		}

		public XmlSequence() {
            takeOwnership = true;
        }

        public string Path { get { return this.path; } set { this.path = value; } }

        /// <summary>
        /// Yields one value per element, in order, exactly as GetChildData returns it, so the array
        /// length equals Count. The typed foreach casts each element, so an element that is not an
        /// IDataSourceNode throws InvalidCastException.
        /// </summary>
        public object[] Collect(string field) {
            ArrayList vals = new ArrayList();
            foreach (IDataSourceNode node in this) {
                vals.Add(node.GetChildData(field));
            }
            return vals.ToArray();
        }
        /// <summary>
        /// Declares a new SyncRoot of a different type, hiding ArrayList.SyncRoot when accessed
        /// through an XmlSequence reference.
        /// </summary>
        public CeliumReaderWriterLock SyncRoot {
            get {
                if (writeLock == null)
                    writeLock = new CeliumReaderWriterLock();
                return writeLock;
            }
        }

        public IDataSource Find(string field, object val) {
            return FindNode(field, val);
        }
        /// <summary>
        /// Linear scan that returns the first node whose field value Equals val. An enum value is
        /// first turned into its name (SortDirection.Ascending becomes "Ascending") so it can match
        /// stored text. A null val matches nothing, because null field values are skipped.
        /// </summary>
        public IDataSourceNode FindNode(string field, object val) {
            if (val is Enum) {
                val = val.ToString();
            }

            foreach (IDataSourceNode node in this) {
                object ret = node.GetChildData(field);
                if ((ret != null) && ret.Equals(val)) return node;
            }
            return null;
        }
        /// <summary>
        /// The node is removed before its key is recorded, and keys are kept only while tracking is
        /// on; the key list is created on first use.
        /// </summary>
        public void Remove(IDataSourceNode item) {
            base.Remove(item);
            if (trackChanges) {
                if (trackChangesDeletedRows == null)
                    trackChangesDeletedRows = new ArrayList();
                trackChangesDeletedRows.Add(XmlInfoSet.GetNodeKey(item));
            }
        }
        /// <summary>
        /// One-based: RemoveAtOneBase(1) removes this[0]. It goes through the tracking RemoveAt
        /// below.
        /// </summary>
        public void RemoveAtOneBase(int index) {
            this.RemoveAt(index - 1);
        }
        public void InsertOneBase(int index, IDataSourceNode node) {
            this.Insert(index - 1, node);
        }
        /// <summary>
        /// Same as InsertOneBase with the arguments swapped; the index is one-based.
        /// </summary>
        public void InsertAt(IDataSourceNode node, int index) {
            InsertOneBase(index, node);
        }
        /// <summary>
        /// Zero-based, unlike ItemAt. The node is read before removal so its key can be recorded
        /// afterwards. It is declared without override, so the tracking runs only when called
        /// through an XmlSequence-typed reference.
        /// </summary>
        public void RemoveAt(int index) {
            IDataSourceNode n = (IDataSourceNode)this[index];
            base.RemoveAt(index);
            if (trackChanges) {
                if (trackChangesDeletedRows == null)
                    trackChangesDeletedRows = new ArrayList();
                trackChangesDeletedRows.Add(XmlInfoSet.GetNodeKey(n));
            }
        }
        /// <summary>
        /// Builds a sequence holding only changed nodes, each reduced by its own GetChanges. The
        /// result carries this sequence's schema and ownership flag but no deleted keys.
        /// </summary>
        public IDataSource GetChanges(bool reset) {
            XmlSequence rval = new XmlSequence(takeOwnership);
            rval.Schema = this.Schema;
            rval.SchemaElementName = this.SchemaElementName;
            foreach (IChanges node in this) {
                if (node.HasChanges)
                    rval.Add(node.GetChanges(reset));
            }
            // Turning tracking off and then on clears the recorded deleted keys and resets every
            // node's tracking, so DeletedKeys must be read before calling with reset true.
            if (reset) {
                SetTrackChangesDeep(false);
                SetTrackChangesDeep(true);
            }
            return rval;
        }

        /// <summary>
        /// Always false while tracking is off, even if nodes changed. Otherwise any deleted key or
        /// any node reporting changes makes it true.
        /// </summary>
        public bool HasChanges { 
            get {
                if (! trackChanges)
                    return false;
                if (trackChangesDeletedRows != null && trackChangesDeletedRows.Count > 0)
                    return true;

                foreach (IChanges node in this)
                    if (node.HasChanges)
                        return true;
                return false;
            } 
        }
        /// <summary>
        /// Clears deleted keys whichever way track goes, and only elements implementing
        /// INodeChanges are switched.
        /// </summary>
        public void SetTrackChangesDeep(bool track) {
            if (trackChangesDeletedRows == null)
                trackChangesDeletedRows = new ArrayList();
            trackChangesDeletedRows.Clear();
            trackChanges = track;
            foreach (object node in this) {
                if (node is INodeChanges) {
                    INodeChanges change = (INodeChanges)node;
                    change.SetTrackChangesDeep(track);
                }
            }
        }
        /// <summary>
        /// Unlike SetTrackChangesDeep, the setter below changes only this flag and leaves nodes and
        /// deleted keys alone.
        /// </summary>
        bool trackChanges = false;
        public bool TrackChanges {
            get { 
                return trackChanges;
            }
            set {
                trackChanges = value;
            }
        }
        /// <summary>
        /// Infers a schema when none is set. If one still cannot be found (empty sequence, or a
        /// first element that is not an XmlInfoSet), the call returns without sorting. The fields
        /// go straight to NodeCompoundKeyComparer; the SortColumn overload shows the layout of
        /// alternating ascending flag and column ID.
        /// </summary>
        public void Sort(params object[] fields) {
            if (this.Schema == null || this.SchemaElementName == null)
                InferSchema("Inferred");
            
            if (this.Schema != null && this.SchemaElementName != null)
                base.Sort(new NodeCompoundKeyComparer(this.Schema.FindElement(this.SchemaElementName), fields));
        }
        /// <summary>
        /// A null array is a no-op. Example: {Ascending, "Name"}, {Descending, "Date"} becomes
        /// [true, "Name", false, "Date"]. No schema is inferred here, so Schema and
        /// SchemaElementName must already be set.
        /// </summary>
        public void Sort(SortColumn[] sortColumns) {
            if (sortColumns == null)
                return;
            ArrayList fields = new ArrayList();
            foreach (SortColumn sc in sortColumns) {
                fields.Add(sc.Direction == SortDirection.Ascending);
                fields.Add(sc.ColumnID);
            }
            base.Sort(new NodeCompoundKeyComparer(this.Schema.FindElement(this.SchemaElementName), fields.ToArray()));
        }
        /// <summary>
        /// Holds keys from XmlInfoSet.GetNodeKey; null until the first tracked removal or
        /// SetTrackChangesDeep.
        /// </summary>
        ArrayList trackChangesDeletedRows = null;
        /// <summary>
        /// This import data methods copies the structure and schema, and then copies the data from a sequence.
        /// </summary>
        /// <param name="seq"></param>
        public void ImportData(IDataSourceSequence seq, bool copyNodes) {
            // Clears this sequence first. An existing schema is always kept. Without one, a
            // non-empty source lends the schema of its first item, which must implement
            // IProvidesSchema, and an empty source lends its own sequence schema.
            this.Clear();
            if (seq.Count > 0 && documentSchema == null) {
                this.Schema = (((IDataSourceSequence)seq).ItemAt(1) as IProvidesSchema).Schema;
                this.SchemaElementName = (((IDataSourceSequence)seq).ItemAt(1) as IProvidesSchema).SchemaElementName;
            }
            else if (this.documentSchema == null && seq.Schema != null) {
                this.Schema = seq.Schema;
                this.SchemaElementName = seq.SchemaElementName;
            }
            // Without copyNodes the same node objects are shared, and Add may make this sequence
            // their parent. With copyNodes each node is converted against this schema's element
            // when a schema exists.
            foreach (object node in (seq as IDataSourceSequence)) {
                if (!copyNodes)
                    this.Add(node);
                else {
                    if (this.Schema != null)
                        this.Add(XmlInfoSet.ConvertOnImport(node, this.Schema, this.Schema.FindElement(this.SchemaElementName)));
                    else
                        this.Add(node);

                }
            }
        }
        public void ImportData(IDataSourceSequence seq) {
            ImportData(seq, true);
        }
        /// <summary>
        /// The Schema test sees a new object, so it depends only on col being a sequence.
        /// takeOwnership is assigned before the Add loop so each added node is reparented according
        /// to the flag given; a null col gives an empty sequence.
        /// </summary>
        public XmlSequence(bool takeOwner, ICollection col) {
            if (this.Schema == null && col is IDataSourceSequence) {
                this.Schema = (col as IDataSourceSequence).Schema;
                this.SchemaElementName = (col as IDataSourceSequence).SchemaElementName;
            }
            takeOwnership = takeOwner;
            
            if (col != null) {
                foreach (object o in col) {
                    Add(o);
                }
            }
        }
        public XmlSequence(ICollection col)
            : this(true, col) {
        }
        #region IDataSourceSequence Implemented
		public bool HasPositions {
			get { 
				return this.hasPositions;
			}
			set {
				this.hasPositions = value;
			}
		}
		/// <summary>
		/// Always null.
		/// </summary>
		public object  Text
		{
			get { 
				return null; 
			}
		}

		/// <summary>
		/// One-based: ItemAt(1) is this[0], and ItemAt(0) reads this[-1] and throws.
		/// </summary>
		public object ItemAt(int index)
		{
			return this[index-1]; 
		}
		/// <summary>
		/// One-based, so a missing object returns 0 (base -1 plus 1), and the first element returns
		/// 1.
		/// </summary>
		public int IndexOf(object obj) {
			return base.IndexOf(obj)+1;
		}
		public IDataSource Parent {
			get { 
				return this.parent; 
			}
		    set {
		        this.parent = value;
		    }
		}
        public string SchemaElementName {get{return this.docName;} set {this.docName = value;}}
		/// <summary>
		/// A null result means no schema has been given or inferred.
		/// </summary>
		public Schema Schema {
			get { 
				if (documentSchema == null) {
					return null; // null means not specified
				}
				return documentSchema;
			}
            set { this.documentSchema = value; }
		}

        public override string ToString() {
            // A single element prints as its own text, or "null", with no wrapping. An empty
            // sequence gives "". Larger sequences are written by XmlInfoSet.WriteNode under the
            // first node's Name, or its SchemaElementName when Name is null.
            if (this.Count == 1) {
                return this[0] == null ? "null" : this[0].ToString();
            }
            else {
                StringBuilder sb = new StringBuilder();
                StringWriter sr = new StringWriter();
                if (this.Count == 0)
                    return "";
                string name = "";
                if (this.ItemAt(1) is IDataSourceNode) {
                    name = ((IDataSourceNode)this.ItemAt(1)).Name;
                    if (name == null)
                        name = ((IDataSourceNode)this.ItemAt(1)).SchemaElementName;
                }
                XmlInfoSet.WriteNode(sr, -1, name, this);
                return sr.ToString();
            }
        }
        /// <summary>
        /// A collection argument, including another XmlSequence, is flattened through AddRange, so
        /// its elements are not reparented or flagged new here. A node is flagged new only while
        /// tracking is on, and gets this sequence as parent only under the ownership flags.
        /// </summary>
        public void Add(object obj)
        {
            if (obj is ICollection)
                this.AddRange((ICollection)obj);
            else if (obj is IDataSourceNode) {
                IDataSourceNode node = obj as IDataSourceNode;
                if (trackChanges) {
                    if (obj is INodeChanges) {
                        ((INodeChanges)obj).IsNewNode = true;
                    }
                }
                if (this.takeOwnership && !DoNotTakeOwnership) {
                    node.Parent = this;
                }
					
                base.Add(obj);
            } else
                base.Add(obj);
        }

		#endregion
        /// <summary>
        /// Puts the sequence into an encapsulating object as there root. By convention I use "root".
        /// </summary>
        /// <returns>The new object.</returns>
        public XmlInfoSet Encapsulate()
        {
            // Wraps the sequence under the single key "root".
            XmlInfoSet info = new XmlInfoSet();
            info.Add("root", this);
            return info;
        }
		#region IDataSource Implemented
		/// <summary>
		/// Same as Count.
		/// </summary>
		public int ChildCount {
			get {
				return base.Count; 
			}
		}
        /// <summary>
        /// With no hook result, builds a non-owning sequence so matching nodes keep their current
        /// parent. Elements that are not nodes are skipped, and the result shares this schema,
        /// element name, hook and parent.
        /// </summary>
        public object ApplyFilter(TestList testList) {
            if (RequestHook != null) {
                RequestHookEventArgs results = new RequestHookEventArgs(testList, this.SchemaElementName);
                RequestHook(this, results);
                if (results.Result != null)
                    return results.Result;
            }
            XmlSequence result = new XmlSequence(false); // no ownership change!
            SetUpSequence(result, this.SchemaElementName);
            foreach (object node in this) {
                if (node is IDataSourceNode) {
                    IDataSourceNode rootNode = node as IDataSourceNode;
                    if (testList.Evaluate(rootNode))
                        result.Add(node);
                }
            }
            return result;
        }
        /// <summary>
        /// Copying the hook lets later filters on the derived sequence also go through it.
        /// </summary>
        private void SetUpSequence(XmlSequence seq, string elemName) {
            seq.SchemaElementName = elemName;
            seq.Schema = this.Schema;
            seq.RequestHook = this.RequestHook;
            seq.Parent = this.Parent;
        }
		/// <summary>
		/// Returns data only for a one-element sequence holding an XmlInfoSet; in every other case
		/// it returns null.
		/// </summary>
		public object GetChildData(string name) {
			if (this.Count == 1 && this[0] is XmlInfoSet) {
				return  ((XmlInfoSet)this[0]).GetChildData(name);
			}
			return null;
		}
		/// <summary>
		/// Projects the named child of every XmlInfoSet element into a new owning sequence typed by
		/// the field's complex type. Schema and SchemaElementName must be set, and an unknown field
		/// throws ApplicationException.
		/// </summary>
		public object GetChild(string name, bool allInstances) {
            XmlSequence result = new XmlSequence();

			Schema.ComplexType ctype = this.Schema.FindElement(this.SchemaElementName);
			if (ctype.FindField(name) == null) throw new ApplicationException("The path cannot be resolved at "+name);
            Schema.ElementField field = ctype.FindField(name);
            SetUpSequence(result, field.ComplexType);
            result.SchemaElementName = field.ComplexType;
			foreach (object obj in this) {
				if (obj is XmlInfoSet) {
					XmlInfoSet baseNode = (XmlInfoSet)obj;
					object ret = baseNode.GetChild(name, false);
					if (ret != null) {
				        // Keeps non-sequence children and non-empty sequences. Add flattens a
				        // sequence child into the result.
				        if (ret is IDataSourceSequence && ((IDataSourceSequence)ret).Count > 0 || !(ret is IDataSourceSequence))
                            result.Add(ret);
					}
				}
			}
            return result;
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Every foreach in this class goes through this iterator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			inIteration = true;
			return new XmlSequenceIterator(this);
		}

		#endregion

        /// <summary>
        /// Returns an array of the keys, empty when none were recorded.
        /// </summary>
        public object[] DeletedKeys { get { return this.trackChangesDeletedRows == null ? new object[0] : this.trackChangesDeletedRows.ToArray(); } }

        public static void SetPaths(CPathExpression cpath, IDataSource src) {
                SetPaths(cpath, src, false);
        }
        /// <summary>
        /// Builds a template ending in an ID predicate whose value is the placeholder "@@@", then
        /// replaces it with each node's ID. Example: "Orders" becomes Orders[ID="@@@"], and a node
        /// with ID 42 gets Path Orders[ID="42"]. Nodes without an ID keep their current Path.
        /// </summary>
        public static void SetPaths(CPathExpression cpath, IDataSource src, bool deep) {
            if (src == null)
                return;
            string str = cpath.ToString();
            if (!str.EndsWith("]"))
                str += "[ID=\"@@@\"]";
            else {
                // An ending predicate other than ID is replaced on a clone, so the caller's
                // expression is left unchanged.
                if (cpath.GetLastPathItem().GetIDPredicate() == null) {
                    cpath = cpath.Clone();
                    cpath.GetLastPathItem().ClearPredicates();
                    cpath.AppendPredicate("ID", "@@@");
                    str = cpath.ToString();
                }
            }
            if (src is IDataSourceNode) {
                object temp = ((IDataSourceNode)src).GetChildData("ID");
                if (temp != null)
                    ((IDataSourceNode)src).Path = str.Replace("@@@", temp.ToString());
                // Deep mode recurses into every dictionary value that is an IDataSource, extending
                // the node's Path with the entry key.
                if (deep) {
                    foreach (object oo in ((IDataSourceNode)src).GetDictionaryEnumerable()) {
                            DictionaryEntry de = (DictionaryEntry) oo;
                        if (de.Value is IDataSource) {
                            CPathExpression ec = CPathExpression.Compile(((IDataSourceNode)src).Path);
                            ec.AddPath(de.Key.ToString());
                            SetPaths(ec, (IDataSource)de.Value, true);
                        }
                    }
                }
            }
            else if (src is IDataSourceSequence) {
                (src as IDataSourceSequence).Path = cpath.ToString();
                foreach (IDataSourceNode s in src as IDataSourceSequence) {
                    object temp = s.GetChildData("ID");
                    if (temp != null)
                        s.Path = str.Replace("@@@", temp.ToString());
                    if (deep) {
                        foreach (object oo in s.GetDictionaryEnumerable()) {
                            DictionaryEntry de = (DictionaryEntry)oo;
                            if (de.Value is IDataSource) {
                                CPathExpression ec = CPathExpression.Compile(s.Path);
                                ec.AddPath(de.Key.ToString());
                                SetPaths(ec, (IDataSource)de.Value, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A non-null sequence becomes a JSON array at indent 1. A null sequence becomes an empty
        /// array wrapped in braces, a form GetJSONNode reads back as a sequence.
        /// </summary>
        public static string ToJSON(IDataSourceSequence seq, Dictionary<string, string> subst)
        {
            StringBuilder sb = new StringBuilder();
            if (seq != null)
            {
                ToJSONSequence(1, seq, sb, subst);
                return sb.ToString();
            }
            else
            {
                sb.Append("{\r\n");
                ToJSONSequence(1, seq, sb, subst);
                sb.Append("}\r\n");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Escapes only double quotes and CRLF pairs: He said "hi" becomes He said \"hi\".
        /// </summary>
        private static string JSONSafe(string str) {
            return str.Replace("\"", "\\\"").Replace("\r\n", "\\r\\n");
        }
        /// <summary>
        /// Each entry is written one indent deeper, and null values are skipped entirely. Keys
        /// found in subst are renamed. Strings are quoted and escaped, bools become true or false,
        /// DateTime uses yyyy-MM-ddTHH:mm:ss in quotes, nested nodes and sequences recurse, and
        /// other values are written unquoted via ToString.
        /// </summary>
        public static void ToJSONNode(int indent, IDataSourceNode node, StringBuilder str, Dictionary<string, string> subst) {
            str.Append("".PadLeft(indent * 4) + "{\r\n");
            foreach (DictionaryEntry entry in node.GetDictionaryEnumerable()) {
                indent++;
                if (entry.Value != null) {
                    object o = entry.Value;
                    string key = entry.Key.ToString();
                    if (o == null)
                        o = "";
                    if (subst != null && subst.ContainsKey(key))
                        key = subst[key];
                    str.Append("".PadLeft(indent * 4) + "\"" + key + "\": ");
                    if (!(o is IDataSourceNode) && !(o is IDataSourceSequence)) {
                        Type t = o.GetType();
                        if (t == typeof(string)) {
                            str.Append("\"" + JSONSafe(o.ToString()) + "\"");
                        }
                        else if (t == typeof(bool)) {
                            if ((bool)o)
                                str.Append("true");
                            else
                                str.Append("false");
                        }
                        else if (t == typeof(DateTime))
                            str.Append("\"" + ((DateTime)o).ToString("yyyy-MM-ddTHH:mm:ss") + "\"");
                        else
                            str.Append(JSONSafe(o.ToString()));
                    }
                    else if (o is IDataSourceSequence) {
                        ToJSONSequence(indent, (o as IDataSourceSequence), str, subst);
                    }
                    else {
                        ToJSONNode(indent, (o as IDataSourceNode), str, subst);
                    }
                    // A comma follows every written entry; the check after the loop trims the last
                    // one.
                    str.Append(",\r\n");
                }
                indent--;
            }
            // The check looks only at the end of the whole builder, so an empty object, which ends
            // in "{\r\n", is left as is.
            if (str.ToString().EndsWith(",\r\n"))
                str.Remove(str.Length - 3, 3);
            str.Append("\r\n" + "".PadLeft(indent * 4) + "}");
        }
        /// <summary>
        /// Each node is written one indent deeper and followed by a comma, and the final comma is
        /// trimmed. A null sequence yields an empty array.
        /// </summary>
        public static void ToJSONSequence(int indent, IDataSourceSequence seq, StringBuilder str, Dictionary<string, string> subst) {
            str.Append("".PadLeft(indent * 4) + "[\r\n");
            if (seq != null) {
                foreach (IDataSourceNode node in seq) {
                    ToJSONNode(indent + 1, node, str, subst);
                    str.Append(",\r\n");
                }
            }
            if (str.ToString().EndsWith(",\r\n"))
                str.Remove(str.Length - 3, 3);
            str.Append("\r\n" + "".PadLeft(indent * 4) + "]");
        }

        /// <summary>
        /// The text must start with "{"; an array inside braces comes back as an XmlSequence.
        /// </summary>
        public static object FromJSON(string json) {
            AppSharp.XAML.Tokenizer tokens = new AppSharp.XAML.Tokenizer(json);
            return GetJSONNode(tokens);
        }
        /// <summary>
        /// As FromJSON; with a type, the record (or each record of a sequence) is typed by it, its
        /// values converted to the field types.
        /// </summary>
        public static object FromJSON(string json, Schema.ComplexType type) {
            object ret = FromJSON(json);
            ApplyJSONType(ret, type);
            return ret;
        }
        public static object FromJSONSequence(string json, Schema.ComplexType type) {
            object ret = FromJSONSequence(json);
            ApplyJSONType(ret, type);
            return ret;
        }
        /// <summary>
        /// A null type leaves data untouched. A sequence has each XmlInfoSet element typed, then
        /// takes the type's owner schema and name; other data is left as is.
        /// </summary>
        private static void ApplyJSONType(object data, Schema.ComplexType type) {
            if (type == null)
                return;
            if (data is XmlInfoSet)
                ((XmlInfoSet)data).ApplySchema(type, true, true, true);
            else if (data is XmlSequence) {
                XmlSequence seq = (XmlSequence)data;
                foreach (object o in seq)
                    if (o is XmlInfoSet)
                        ((XmlInfoSet)o).ApplySchema(type, true, true, true);
                seq.Schema = type.OwnerSchema;
                seq.SchemaElementName = type.Name;
            }
        }
        /// <summary>
        /// The text must start with "[".
        /// </summary>
        public static object FromJSONSequence(string json) {
            AppSharp.XAML.Tokenizer tokens = new AppSharp.XAML.Tokenizer(json);
            XmlSequence output = new XmlSequence();
            return GetJSONSequence(tokens, output);
        }
        /// <summary>
        /// "{}" yields an empty XmlInfoSet, and "{" followed by "[" yields a sequence. Otherwise
        /// key/value pairs are read until no comma follows.
        /// </summary>
        private static object GetJSONNode(AppSharp.XAML.Tokenizer tokens) {
            tokens.MustBe("{");
            if (tokens.NextIsAndEat("}"))
                return new XmlInfoSet();
            else {
                bool more = true;
                object output = null;
                if (tokens.NextIs("[")) {
                    output = GetJSONSequence(tokens, output);
                }
                else {
                    XmlInfoSet xis = new XmlInfoSet();
                    while (more) {
                        object value = null;
                        string key = tokens.GetNext();
                        tokens.MustBe(":");
                        if (tokens.NextIs("{"))
                            value = GetJSONNode(tokens);
                        else if (tokens.NextIs("["))
                            value = GetJSONSequence(tokens, output);
                        else
                            value = tokens.GetNext();

                        // Literal true, false and null become bool and null before the other
                        // conversions below.
                        if (value.ToString() == "true") value = true;
                        if (value.ToString() == "false") value = false;
                        if (value.ToString() == "null") value = null;

                        if (value is IDataSourceNode) {
                            IDataSourceNode node = value as IDataSourceNode;
                            // A nested object carrying both fileName and fileData becomes a
                            // FileData whose bytes are decoded from base64.
                            if (node.GetChildData("fileName") != null && node.GetChildData("fileData") != null ) {
                                FileData fd = new FileData((Stream)null);
                                fd.FileName = node.GetChildData("fileName").ToString();
                                fd.ContentType = (string) node.GetChildData("contentType");
                                fd.Bytes = Convert.FromBase64String(node.GetChildData("fileData").ToString());
                                value = fd;
                            }
                        }

                        
                        if (value is string) value = Radeo.Utilities.Utility.RemoveDoubleQuotes(value.ToString());
                        more = tokens.NextIsAndEat(",");

                        key = Radeo.Utilities.Utility.RemoveDoubleQuotes(key);
                        double boo = -1;
                        // Any value whose text, after quote removal, parses as a double is stored
                        // as a double, so 42 becomes 42.0.
                        if (value != null && double.TryParse(value.ToString(), out boo)) value = boo;
                        xis[key] = value;
                    }
                    output = xis;
                }
                tokens.MustBe("}");
                return output;
            }
        }
        /// <summary>
        /// A value that is not an object is wrapped in an XmlInfoSet under the key "Value", with
        /// quotes removed but no bool or number conversion. "[]" yields an empty sequence, and a
        /// trailing comma before "]" is accepted.
        /// </summary>
        private static object GetJSONSequence(AppSharp.XAML.Tokenizer tokens, object output) {
            XmlSequence seq = new XmlSequence();
            tokens.MustBe("[");
            bool more = true;
            while (more) {
                if (tokens.NextIs("]"))
                    more = false;
                else {
                    if (!tokens.NextIs("{")) {
                        XmlInfoSet xset = new XmlInfoSet();
                        xset["Value"] = tokens.GetNextRemoveQuotes();
                        seq.Add(xset);
                    }
                    else
                        seq.Add(GetJSONNode(tokens));
                    more = tokens.NextIsAndEat(",");
                }
            }
            tokens.MustBe("]");
            output = seq;
            return output;
        }

        /// <summary>
        /// Does nothing when empty or when the first element is not an XmlInfoSet. The typed
        /// foreach then expects every element to be an XmlInfoSet, and the sequence adopts the
        /// first element's schema and name.
        /// </summary>
        public void InferSchema(string defaultType) {
            if (Count == 0)
                return;
            if (ItemAt(1) is XmlInfoSet) {
                foreach (XmlInfoSet xset in this) {
                    xset.InferSchema(defaultType);
                }
                this.Schema = (ItemAt(1) as XmlInfoSet).Schema;
                this.SchemaElementName = (ItemAt(1) as XmlInfoSet).SchemaElementName;
            }
        }

        /// <summary>
        /// Builds every XmlInfoSet element's structure into the supplied schema and points each
        /// element at it. Returns the last such element's Name, or null when there is none; this
        /// sequence's SchemaElementName is left unchanged.
        /// </summary>
        internal String InferSequenceSchema(Schema schema) {
            // OK. We need to create the schema
            string schemaName = null;
            string schemaUri = null;
            foreach (Object obj in this) {
                if (obj is XmlInfoSet) {
                    XmlInfoSet xset = obj as XmlInfoSet;
                    // The Uri is read before the element's schema is replaced, so it comes from
                    // the element's previous schema.
                    if (xset.Schema != null)
                        schemaUri = xset.Schema.Uri;
                    schemaName = xset.Name;
                    (obj as XmlInfoSet).CreateSchema(xset, xset.Name, schema);
                    xset.Schema = schema;
                    xset.SchemaElementName = xset.Name;
                }
            }
            this.documentSchema = schema;
            // The last Uri found is applied to the shared schema after all elements are processed.
            if (schemaUri != null)
                schema.Uri = schemaUri;
            return schemaName;
        }
    }
}
