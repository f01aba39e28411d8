/*
 * Parses, edits and resolves slash-separated record paths such as /A[ID="5"]/B, where each step
 * names a field and may carry a bracketed filter. Compile tries two hand-written parsers first and
 * falls back to the attribute-driven Parser. Clone and CloneExpanded copy an expression by
 * rendering it with ToString and compiling the text again, so the text form must round-trip. Other
 * methods walk the steps against a Schema from its Root to find the complex type a path reaches,
 * rewrite filters to key values, or look up record IDs with snapshot queries. Adding or removing
 * steps always replaces Path with a new array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GenParser;
using Radeo.Utilities;
using static ZenriNex.Schema;
using static Radeo.Utilities.Utility;
using GenParser.ExpressionEngine;

namespace ZenriNex
{
    public class CPathExpression : ICustomRender
    {
        /// <summary>
        /// Rebuilds the last step's filter from a row, taking values from rowValues by field name.
        /// The primary key field and every subscription-key field replace whatever filter the step
        /// had, and the result is rendered with evaluated right-hand sides. For example,
        /// /Orders/Line with key ID and subscription key Site comes back with its last step
        /// filtered on both. A null or empty rowValues returns the path untouched, and a
        /// subscription key absent from the row throws.
        /// </summary>
        public static string AddKeyPredicates(string path, Schema.ComplexType ctype, System.Collections.Hashtable rowValues)
        {
            if (rowValues == null || rowValues.Count == 0) return path;
            
            CPathExpression ret = CPathExpression.Compile(path);
            CPathItem CPLast = ret.GetLastPathItem();
            CPLast.ClearPredicates();
            CPLast.Predicate = new CPathPredicate();
            CPLast.Predicate.AddPredicate(ctype.PrimaryKey.Field1, rowValues[ctype.PrimaryKey.Field1]);
            object tmp;

            foreach(Schema.ElementField ef in ctype.Fields.Values)
            {
                if (ef.IsSubscriptionKey && ef.Name!= ctype.PrimaryKey.Field1)
                {
                    tmp = rowValues[ef.Name];
                    if (tmp == null)
                        throw new System.ApplicationException("A required field " + ef.Name + " is missing from the row. This field is required because it is marked as being a subscription-key.");

                    CPLast.Predicate.AddPredicate(ef.Name, tmp);                  
                }
            }

            return ret.ToString(true); //use RHS
        }
		
		/// <summary>
		/// Marked non-serialized and absent from the text form, so Clone copies it by hand;
		/// CloneExpanded does not copy it.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized]
		public bool DescendentsQuery
		{
			get
			{
				return this.pvDescendentsQuery;
			}
			set
			{
				this.pvDescendentsQuery = value;
			}
		}
		
		private bool pvDescendentsQuery=false;
        
        /// <summary>
        /// Turns each step into an ID lookup. For every step lacking an ID filter, it queries the
        /// path cut after that step for the ID field and sets the step's filter to the ID found.
        /// Returns true when every needed step was found. When a step finds no record, it throws if
        /// throwError is set and otherwise returns false.
        /// </summary>
        public bool EnsurePathHasKeys(IQueryEngineHost host, IQuerySourceSession queryObj, bool forInsert, bool throwError)
        {
            int num = 0;

            {
                string mb = null;
                Schema sch = null;

                // The query's result schema gives the type of the first step, and prefct then
                // follows each step's field type so that ef describes the current step. Without a
                // schema, ef stays null and only the ID lookups run.
                if (queryObj != null)
                    queryObj.GetQueryResultSchema(out sch, out mb);

                Schema.ComplexType prefct = sch == null ? null : sch.FindElement(mb);
                foreach (CPathItem pathItem in Path)
                {
                    {
                        Schema.ElementField ef = prefct == null ? null : prefct.FindField(pathItem.Name);

                        if (ef != null && prefct != null)
                            prefct = sch.FindElement(ef.ComplexType);
                                                                        
                        // Every step is resolved except the last one when forInsert is set: with
                        // forInsert, /A/B resolves only A, and without it both A and B are
                        // resolved.
                        if (pathItem.GetIDPredicate() == null && (forInsert && num != Path.Length - 1 || !forInsert))
                        {
                            // Permission checks are switched off only for a first, unfiltered,
                            // single-occurrence step that is not the last. The finally block
                            // restores the earlier setting even when the query or the throw fails.
                            bool priorState = ActionSender.PermissioningEnabled;

                            try
                            {
                                if (ef != null )
                                {
                                    if (ef.MaxOccurs == 1 && num != Path.Length - 1 && num == 0)
                                        if (!pathItem.HasPredicate())
                                            ActionSender.PermissioningEnabled = false;
                                }

                                // The query runs on a copy cut after the current step, so for
                                // /A/B/C at step B it asks for /A/B. Earlier steps already carry
                                // the IDs set in previous passes, because the copy is taken from
                                // this expression after they were written.
                                CPathExpression temp = this.Clone();

                                List<CPathItem> lstcpi = new List<CPathItem>(temp.Path);
                                lstcpi.RemoveRange(num + 1, this.Path.Length - (num + 1));
                                temp.Path = lstcpi.ToArray();
                                
                                IDataSource tmpcds = host.RunSnapshotQuery(queryObj.StartSession(), temp, new FieldReference[] { new FieldReference("ID") });

                                IDataSourceNode tmpcn = null;

                                // A non-empty sequence result yields its item at position 1; any
                                // other result is used directly as a node.
                                if (tmpcds is IDataSourceSequence && ((IDataSourceSequence)tmpcds).Count > 0)
                                    tmpcn = ((IDataSourceSequence)tmpcds).ItemAt(1) as IDataSourceNode;
                                else
                                    tmpcn = tmpcds as IDataSourceNode;

                                if (tmpcn == null)
                                {
                                    if (throwError)
                                        throw new System.ApplicationException("No record found at " + temp.ToString());
                                    else
                                        return false;
                                }

                                // The ID found replaces the step's whole filter, so any other
                                // conditions on that step are dropped.
                                Path[num].Predicate = new CPathPredicate("ID", tmpcn.GetChildData("ID").ToString());
                            }
                            finally
                            {
                                ActionSender.PermissioningEnabled = priorState;
                            }
                        }
                        
                        num++;
                    }
                }
            }

            return true;
        }

        public static bool Compare(string path1, string path2)
        {
            CPathExpression cp1 = CPathExpression.Compile(path1);
            CPathExpression cp2 = CPathExpression.Compile(path2);

            return Compare(cp1, cp2);
        }

        /// <summary>
        /// True when xpath1's step names are a prefix of xpath2's and, wherever both steps carry
        /// filters, each filter value in xpath1 equals the value xpath2 has for the same field. A
        /// step with no filter on either side matches any filter. For example, /A/B against
        /// /A[ID=1]/B/C is true, while /A/B/C against /A/B is false because the first is longer.
        /// </summary>
        public static bool Compare(CPathExpression xpath1, CPathExpression xpath2)
        {
            int x = 0;

            if (xpath1.Path.Length > xpath2.Path.Length)
                return false;

            foreach (CPathItem cp1 in xpath1.Path)
            {
                if (x + 1 > xpath2.Path.Length)
                    return false;

                CPathItem cp2 = xpath2.Path[x++];

                if (cp1.Name != cp2.Name) //i.e. "Event" != "Communication" 
                    return false;

                if (cp1.Predicate == null || cp1.Predicate.Items == null || cp1.Predicate.Items.Length == 0)
                    continue;

                if (cp2.Predicate == null || cp2.Predicate.Items == null || cp2.Predicate.Items.Length == 0)
                    continue;
                
                foreach (CPathPredicateItem p1Item in cp1.Predicate.Items)
                {
                    if (!p1Item.RHS.Equals(cp2.GetPredicate().GetValue(p1Item.LHS)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Joins the two parts with exactly one slash between them: "/A" with "/B" gives "/A/B",
        /// and so does "/A/" with "B". A null path2 throws.
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            if (path2 == null) throw new System.NullReferenceException();

            if (!path1.EndsWith("/"))
                path1 += "/";

            if (path2.StartsWith("/"))
                path2 = path2.Substring(1);

            path1 += path2;

            return path1;
        }
        
        /// <summary>
        /// Works on a clone, so path1 itself is unchanged. A leading filter on path2 (its Pred) is
        /// merged into the last step of the copy, and then path2's step objects are appended as
        /// they are.
        /// </summary>
        public static CPathExpression Combine(CPathExpression path1, CPathExpression path2)
        {
            path1 = path1.Clone();

            if (path2.Pred != null)
            {
                foreach (CPathPredicateItem it in path2.Pred.GetItems())
                    path1.GetLastPathItem().GetPredicate().AddPredicate(it);
            }

            List<CPathItem> lstcpi = new List<CPathItem>(path1.Path);

            if (path2.Path != null)
            {
                foreach (CPathItem item in path2.Path)
                    lstcpi.Add(item);
            }

            path1.Path = lstcpi.ToArray();

            return path1;
        }

        /// <summary>
        /// Determines if a path is a Global Root Divider Path
        /// </summary>
        public static bool IsRoot(string path)
        {
            return path == "/";
        }
        
        /// <summary>
        /// Returns null for the root path, whose Path is empty.
        /// </summary>
        public CPathItem GetLastPathItem()
        {
            return Path.Length == 0 ? null : Path[Path.Length - 1];
        }
        
        /// <summary>
        /// Rebuilds Path without its last element; on an empty Path, ArrayList.RemoveAt throws.
        /// </summary>
        public void RemoveLastPathItem()
        {
            ArrayList nl = new ArrayList(Path);
            nl.RemoveAt(nl.Count - 1);
            this.Path = (CPathItem[])nl.ToArray(typeof(CPathItem));
        }

        /// <summary>
        /// A null Path is first treated as empty, and the new unfiltered step is appended by
        /// copying into a new array.
        /// </summary>
        public void AddPath(string pathItemName)
        {
            if (Path == null) Path = new CPathItem[] { };

            ArrayList al = new ArrayList(Path);
            CPathItem cpi = new CPathItem();

            cpi.Name = pathItemName;

            al.Add(cpi);

            this.Path = (CPathItem[])al.ToArray(typeof(CPathItem));
        }

        /// <summary>
        /// Same as the name-based overload, but appends a ready-made step with its filter as given.
        /// </summary>
        public void AddPath(CPathItem pathItem)
        {
            if (Path == null) Path = new CPathItem[] { };
            ArrayList al = new ArrayList(Path);
            
            al.Add(pathItem);
            
            this.Path = (CPathItem[])al.ToArray(typeof(CPathItem));
        }

        /// <summary>
        /// Named form of the allowDuplicates flag of AppendPredicate; Allow maps to true.
        /// </summary>
        public enum DupType
        {
            Allow,
            Disallow
        }

        public void AppendPredicate(string field, string op, object val, DupType duplicates)
        {
            AppendPredicate(field, op, val, duplicates == DupType.Allow);
        }

        /// <summary>
        /// Drops every filter but the ID filters from every step.
        /// </summary>
        public void LeaveOnlyIDPredicates()
        {
            foreach (CPathItem item in Path)
                item.LeaveOnlyIDPredicates();
        }

        /// <summary>
        /// Shorthand for an equality filter that refuses a second filter on the same field.
        /// </summary>
        public void AppendPredicate(string field, object val)
        {
            AppendPredicate(field, "=", val);
        }

        public void AppendPredicate(string field, string op, object val)
        {
            this.AppendPredicate(field, op, val, false);
        }

        /// <summary>
        /// Filters always go on the last step; the root path has no steps and throws. Unless
        /// duplicates are allowed, a field already used on the left of any filter item of that step
        /// throws before anything is added.
        /// </summary>
        public void AppendPredicate(string field, string op, object val, bool allowDuplicates)
        {
            if (Path.Length == 0)
                throw new System.ApplicationException("Internal error: Predicate not allowed on root");

            CPathItem lastit = Path[Path.Length - 1];

            if (lastit.Predicate == null)
                lastit.Predicate = new CPathPredicate();

            if (lastit.Predicate.Items != null && !allowDuplicates)
            {
                foreach (CPathPredicateItem pi in lastit.Predicate.Items)
                    if (pi.LHS == field)
                        throw new System.ApplicationException("Duplicate predicate");
            }

            lastit.Predicate.AddPredicate(field, op, val, allowDuplicates);
        }

        /// <summary>
        /// Writes the path out as text with each step's filter expanded against the context list
        /// pidl. It walks the schema from Root to resolve each step's type and primary key. Filter
        /// definitions, when given, are added to the last step's own filter, so they change this
        /// expression and not only the text. The result has no trailing slash, except that a path
        /// with no steps stays "/".
        /// </summary>
        public void Expand(Schema schema, ContextPathItem[] pidl, ref string path, ref System.Collections.ArrayList fieldsInPath, FilterDef[] filter)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(Slash);
            Schema.ComplexType ctype = null;

            ctype = schema.Root;
            string PKField;

            foreach (CPathItem pi in this.Path)
            {
                Schema.ElementField ef = ctype.FindField(pi.Name);

                if (ef == null)
                    throw new System.ApplicationException("Could not resolve " + pi + " of path.");

                ctype = schema.FindElement(ef.ComplexType);

                if (ctype == null)
                    throw new System.ApplicationException("The field " + pi + " is of type " + ef.ComplexType + " which is not defined");

                // A filter needs the target type's primary key, which is passed to the filter's
                // Expand; a filtered step whose type has no primary key throws.
                PKField = ctype.PrimaryKey.Field1;

                if (pi.Predicate != null && PKField == null)
                {
                    throw new System.ApplicationException("There is no primary key defined for " + ctype.Name);
                }

                if (filter != null && pi == this.Path[this.Path.Length - 1])
                {
                    if (pi.Predicate == null) pi.Predicate = new CPathPredicate();

                    foreach (FilterDef fd in filter)
                    {
                        pi.Predicate.AddPredicate(fd.Field, fd.Operator, fd.Value);
                    }
                }

                if (pi.Predicate != null)
                    pi.Predicate.Expand(PKField, pidl, fieldsInPath);

                sb.Append(pi.Name);
                if (pi.Predicate != null)
                    sb.Append("[" + pi.Predicate.ToString(pidl) + "]");

                sb.Append(Slash);
            }

            path = sb.ToString();

            if (path != Slash) //don't chop off a root
                path = path.Substring(0, path.Length - 1);
        }

        public override string ToString()
        {
            return ToString(false);
        }

        public string ToString(bool useEvaluatedRHS)
        {
            return ToString(useEvaluatedRHS, true);
        }

        /// <summary>
        /// useEvaluatedRHS chooses evaluated values over values as written in each step, and
        /// withDot chooses whether the leading specifier is written. For example, Dot "" with steps
        /// A and B gives "/A/B", and no steps give "/". A null Path writes only the specifier and
        /// the leading filter.
        /// </summary>
        string ToString(bool useEvaluatedRHS, bool withDot)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (Dot != null && withDot)
                sb.Append(Dot.ToString());

            if (Pred != null)
                sb.Append(Pred.ToString());

            if (Path != null)
            {
                sb.Append("/");
            	foreach(CPathItem CPI in Path)
            	{
            		sb.Append(CPI.ToString(useEvaluatedRHS));
            		sb.Append(Slash);
            	}
            }

            string str = sb.ToString();

            if (str == "/")  
                return str;

            if (str.EndsWith(Slash)) //remove ending slash
                str = str.Substring(0, str.Length - 1);

            return str;
        }

        /// <summary>
        /// Reads a bracketed, comma-separated list of items, each made of a field, an operator and
        /// a value. A quoted value keeps its text, with \" turned into a quote. An unquoted value
        /// that parses as a double is stored as that number and otherwise as its text, so [ID=5]
        /// holds the number 5 while [ID="5"] holds the string "5".
        /// </summary>
        internal static CPathPredicate QPGetNextPredicate(AppSharp.XAML.Tokenizer tokens)
        {
            tokens.MustBe("[");

            CPathPredicate Predicate = new CPathPredicate();

            ArrayList alst = null;

            do
            {
                // The comma after the previous item is consumed here, at the start of the next
                // pass.
                if (tokens.NextIs(","))
                    tokens.Skip();

                CPathPredicateItem cppi = new CPathPredicateItem();
                cppi.LHS = tokens.GetNext();
                cppi.Comparator = tokens.GetNext();

                if (tokens.Peek().StartsWith("\""))
                    cppi.RHS = tokens.GetNextRemoveQuotes().Replace("\\\"", "\"");
                else
                {
                    string nval = tokens.GetNext();
                    double dval = 0.0;

                    if (double.TryParse(nval, out dval))
                        cppi.RHS = dval;
                    else
                        cppi.RHS = nval.ToString();
                }


                // A single item returns at once without building the list.
                if (tokens.NextIs("]"))
                {
                    if (alst == null)
                    {
                        Predicate.Items = new CPathPredicateItem[] { cppi };
                        tokens.MustBe("]");
                        return Predicate;
                    }
                }

                if (alst == null)
                {
                    alst = new System.Collections.ArrayList();
                }

                alst.Add(cppi);

            } while (tokens.NextIs(","));

            tokens.MustBe("]");
            Predicate.Items = (CPathPredicateItem[])alst.ToArray(typeof(CPathPredicateItem));
            return Predicate;
        }

        /// <summary>
        /// A step is a name, optionally followed by a filter.
        /// </summary>
        internal static CPathItem QPGetNextPathItem(AppSharp.XAML.Tokenizer tokens)
        {
            CPathItem cpi = new CPathItem();
            
            cpi.Name = tokens.GetNext();

            if (tokens.NextIs("["))
            {
                cpi.Predicate = QPGetNextPredicate(tokens);
            }

            return cpi;
        }

        /// <summary>
        /// Scans by character positions rather than tokens, and only handles plain names and
        /// filters of the form [ID="value"]. Any other filter field returns null so Compile falls
        /// back. Trace for /A[ID="5"]/B: the name A ends at index 2, the equals sign is at 5, the
        /// value starts at 7 and its closing quote is at 8, giving ID = "5". Start then jumps to
        /// 11, and B is read to the end.
        /// </summary>
        internal static CPathExpression SuperQuickParse(string path)
        {
            CPathExpression ret = new CPathExpression();
            List<CPathItem> arr = new List<CPathItem>();

            int start = 1; int p = -1;

            do 
            { 
                string lamespec = path;
                p = lamespec.IndexOfAny(new char[] { '/', '[' }, start);

                if (p == -1)
                    p = path.Length;

                if (start < path.Length)
                {
                    CPathItem cpi = new CPathItem();
                    cpi.Name = path.Substring(start, (p - start));
                    arr.Add(cpi);

                    if (p < path.Length)
                    {
                        if (path[p] == '[')
                        {
                            p++;
                            CPathPredicate cpp = new CPathPredicate();
                            int p1, p2;
                            p1 = path.IndexOf('=', p); //equals sign
                            p2 = p1 + 2; //beginning of value following equals + double-quote
                            int p3 = path.IndexOf('\"', p2); //double-quote following value

                            string lhs = path.Substring(p, p1 - p);

                            if (lhs != "ID")
                                return null;

                            cpp.AddPredicate(lhs, path.Substring(p2, (p3 - p2)));
                            // Skips the closing quote, the bracket and the following slash.
                            start = p3 + 3;
                            cpi.Predicate = cpp;
                        }
                        else if (path[p] == '/')
                            start = p + 1;
                    }
                    else
                        start = p;
                }
            } 
            while (start < path.Length);

            ret.Path = arr.ToArray();

            return ret;
        }

        /// <summary>
        /// Token-based parser for the common forms. It reads an optional leading specifier (".",
        /// "..", a token starting with # or &amp;, context(TypeName) or *), then repeating groups
        /// of an optional filter, a slash and a step. A filter may also close the path, and a lone
        /// "/" yields an empty Path. Compile catches any exception thrown from here and falls back
        /// to the full parser.
        /// </summary>
        internal static CPathExpression QuickParse(string path)
        {
            AppSharp.XAML.Tokenizer tokens = new AppSharp.XAML.Tokenizer();
            tokens.constAlwaysSeparate += "/*"; //add slash to punctuation

            tokens.QuickParse(path);
            CPathExpression p = new CPathExpression();

            if (tokens.NextIs("."))
                p.Dot = tokens.GetNext();
            else if (tokens.NextIs(".."))
            {
                p.Dot = tokens.GetNext();
            }
            else if (tokens.Peek().StartsWith("#") || tokens.Peek().StartsWith("&"))
                p.Dot = tokens.GetNext();
            else if (tokens.NextIs("context"))
            {
                ContextSpecifier cs = new ContextSpecifier();
                tokens.Skip();
                tokens.MustBe("(");
                cs.ComplexTypeName = tokens.GetNext();
                tokens.MustBe(")");
                p.Dot = cs;
            }
            else if (tokens.NextIs("*"))
            {
                tokens.Skip();
                p.Dot = new SplatSpecifier();
            }

            ArrayList alst = new ArrayList();

            do
            {
                if (tokens.NextIs("["))
                {
                    p.Pred = QPGetNextPredicate(tokens);

                    if (tokens.EOF()) //predicates optionally can be at the end of a path
                        break;
                }

                tokens.MustBe("/");

                if (!tokens.EOF())
                {
                    CPathItem cpi = QPGetNextPathItem(tokens);
                    alst.Add(cpi);
                }

            } while (!tokens.EOF());

            p.Path = (CPathItem[])alst.ToArray(typeof(CPathItem));
            return p;
        }

        /// <summary>
        /// Paths containing $ or // always go to the full Parser. Other paths try the fast parsers
        /// first, SuperQuickParse only for rooted paths free of commas, !, &lt;, &gt; and spaces,
        /// then QuickParse. Any exception from the fast parsers is swallowed and the full Parser
        /// takes over. A null or empty path throws.
        /// </summary>
        public static CPathExpression Compile(string path)
        {
            if (string.IsNullOrEmpty(path))
                throw new ApplicationException("Empty path is invalid");

            if (path.IndexOf("$") == -1 && path.IndexOf("//") == -1)
            {
                try
                {
                    if (path.StartsWith("/") && path.IndexOfAny(new char[] { ',', '!', '>', '<', ' ' }) == -1)
                    {
                        CPathExpression SecRes = SuperQuickParse(path);
                        if (SecRes == null) SecRes = QuickParse(path);
                        if (SecRes != null)
                            return SecRes;
                    }
                    else
                    {
                        CPathExpression res = QuickParse(path);
                        if (res != null) return res;
                    }
                }
                catch { } //it doesn't matter why, we can't quickparse it apparently.
            }

            Parser pp = new Parser(typeof(CPathExpression), path, true);
            CPathExpression ret = (CPathExpression)pp.Root;
            // A path without a leading specifier has the empty Dot the fast parsers give it.
            if (ret.Dot == null)
                ret.Dot = "";
            return ret;
        }

        /// <summary>
        /// Deep copy made by writing the expression out and parsing it again. This keeps the RHS as
        /// written and carries the leading specifier (Dot) and DescendentsQuery over by hand.
        /// </summary>
        public CPathExpression Clone()
        {
            string path = this.ToString(false, false);

            CPathExpression ret = CPathExpression.Compile(path);
            ret.Dot = this.Dot;
            ret.DescendentsQuery = this.DescendentsQuery;
            return ret;
        }

        /// <summary>
        /// Bakes evaluated values into the copy. The text includes the leading specifier, but
        /// DescendentsQuery is not carried over.
        /// </summary>
        public CPathExpression CloneExpanded()
        {
            string path = this.ToString(true);

            return CPathExpression.Compile(path);
        }

        public Schema.ComplexType GetCType(Schema schema)
        {
            Schema.ElementField ef = null;
            return GetCType(schema, out ef);
        }

        /// <summary>
        /// Reports as efield the last entry of the field list, even when that field is not
        /// primitive. The entry is null when a step did not resolve.
        /// </summary>
        public Schema.ComplexType GetCType(Schema schema, out Schema.ElementField efield)
        {
            if (schema == null) throw new System.ApplicationException("There is no schema set on this record");
            List<Schema.ElementField> dummy = new List<ElementField>();
            Schema.ComplexType ret = this.GetCType(schema, out efield, dummy);
            if (dummy.Count > 0) efield = dummy[dummy.Count - 1];
            return ret;
        }

        public Schema.ComplexType GetCType(Schema schema, out Schema.ElementField efield, List<Schema.ElementField> allFields)
        {
            return GetCType(schema, out efield, allFields, schema.Root);
        }

        public Schema.ComplexType GetCType(Schema schema, out Schema.ElementField efield, List<Schema.ElementField> allFields, Schema.ComplexType root)
        {
            bool passedFLink = false;
            return GetCType(schema, out efield, allFields, root, out passedFLink, null);
        }

        /// <summary>
        /// Walks the steps from root, following each field to its complex type and setting
        /// ParentType on each type reached, which GetParentCType reads afterwards. A * specifier
        /// starts at the element named by the first step and skips that step. A primitive last step
        /// is returned in efield together with the type holding it, and any unresolved step returns
        /// null. At a foreign-linked field without parameters, the walk stops and returns the
        /// current type with passedFLink set. With parameters, the link supplies the next type and
        /// ParentType is no longer set.
        /// </summary>
        public Schema.ComplexType GetCType(Schema schema, out Schema.ElementField efield, List<Schema.ElementField> allFields, Schema.ComplexType root, out bool passedFLink, Hashtable parameters)
        {
            efield = null;
            passedFLink = false;

            Schema.ComplexType ctype = root;

            bool skip = false;
            
            if (Dot is SplatSpecifier)
            {
                ctype = schema.FindElement(this.Path[0].Name);
                skip = true;
            }
            else ctype = root;

            Schema.ElementField curf = null;

            foreach (CPathItem pi in this.Path)
            {
                if (skip){ skip = false; continue; }

                if (ctype == null)
                    return null;

                curf = ctype.FindField(pi.Name);

                // The field is recorded before the null check, so a failed lookup leaves null as
                // the last entry.
                allFields.Add(curf);

                if (curf == null) 
                    return null;

                if (curf.IsTypePrimitive && pi == Path[Path.Length - 1])
                    efield = curf;
                else
                {
                    Schema.ComplexType lastct = ctype;

                    if (!string.IsNullOrEmpty(curf.ForeignLink))
                    {
                        Dictionary<string, IDataSourceNode> left = new Dictionary<string, IDataSourceNode>();

                        if (parameters == null)
                        {
                            passedFLink = true;
                            return ctype;
                        }

                        CPathExpression cpout = null;
                        curf.GetForeignLinkTable(null, null, null, parameters, null, ctype.Name, out cpout, out ctype, ctype.OwnerSchema, ctype.OwnerSchema.Root.Name, null, true, null);
                        passedFLink = true;
                    }
                    else
                        ctype = ctype.OwnerSchema.FindElement(curf.ComplexType);

                    if (ctype == null) return null;

                    if (!passedFLink)
                        ctype.ParentType = lastct;
                }
            }

            return ctype;
        }

        /// <summary>
        /// Always sets op to "=". Returns false for the root path; otherwise returns true when the
        /// last step's filter gives null for predField.
        /// </summary>
        public bool FindPredicateField(string predField, ref string op)
        {
            CPathItem cpi = this.GetLastPathItem();
            op = "=";

            if (cpi == null) return false;

            return cpi.GetPredicate().GetValue(predField) == null;
        }

        /// <summary>
        /// Relies on the ParentType that the GetCType walk sets, and throws when the path does not
        /// resolve.
        /// </summary>
        public Schema.ComplexType GetParentCType(Schema schema)
        {
            return GetCType(schema).ParentType;
        }
        
        /// <summary>
        /// Renders the path text and ignores both arguments.
        /// </summary>
        public object Render(object dataSourceNode, object context)
        {
            return ToString();
        }
        
        #region Literal path format

        /// <summary>
        /// The fields in this region, in their Order, are the grammar that the full Parser in
        /// Compile reads: an optional leading specifier of one of the listed kinds, an optional
        /// filter, a slash, then steps separated by '/'.
        /// </summary>
        [OneOf(new object[] { ".", typeof(ContextSpecifier), typeof(DbStoreSpecifier), typeof(RowSpecifier), typeof(SplatSpecifier), typeof(CSourcePath), typeof(VarRef) })]
        [Optional]
        [Order(1)]
        public object Dot = "";

        [Optional]
        [Order(2)]
        public CPathPredicate Pred;

        [Order(3)]
        public string Slash = "/";

        [Literal]
        [ListSeparator("/")]
        [Order(4)]
        public CPathItem[] Path;
        #endregion
    }

    /// <summary>
    /// Optional tail of a $row reference: a comma followed by a dot-separated schema name, as in
    /// ,Person.Name.
    /// </summary>
    public class CSourcePathAltSource
    {
        [Order(1)]
        public string Comma = ",";

        [Literal(true)]
        [ListSeparator(".")]
        [Order(2)]
        public string[] SchemaSource;
    }

    /// <summary>
    /// A reference to a field of the current row, written $row/Field with an optional alternate
    /// source.
    /// </summary>
    public class CSourcePath
    {
        [Order(1)]
        public string Dollar = "$";

        [Order(2)]
        public string Row = "row";

        [Order(3)]
        public string Slash = "/";

        [Literal]
        [Order(4)]
        public string Field;

        [Optional]
        [Order(5)]
        public CSourcePathAltSource Source;

        public override string ToString()
        {
            return Dollar + Row + Slash + Field + (Source == null ? "" : Source.Comma + string.Join(".", Source.SchemaSource));
        }

        /// <summary>
        /// Resolves $row text against the last entry of the context list, which is cast to
        /// DataRowContextPathItem. With no list, or with a row-less entry when an alternate source
        /// is given, it returns the joined schema source, so "$row/Name,Person.Name" gives
        /// "Person.Name". Otherwise it returns the row's value for Field as text. Text not starting
        /// with $ is returned as it is, and any failure also returns the input unchanged.
        /// </summary>
        public static string Compile(string str, ContextPathItem[] pidl)
        {
            if (str != null && str.StartsWith("$"))
            {
                try
                {
                    Parser p = new Parser(typeof(CSourcePath), str, true);
                    CSourcePath res = (CSourcePath)p.Root;
                    DataRowContextPathItem drp = pidl == null ? null : (DataRowContextPathItem)pidl[pidl.Length - 1];
                    if (pidl == null || (drp.Row == null && res.Source != null))
                    {
                        return string.Join(".", res.Source.SchemaSource);
                    }
                    else
                        return drp[res.Field].ToString();
                }
                catch { return str; }
            }

            return str;
        }
    }
}
