/*
 * Supplies functions that scripts can call in the query expression engine. They aggregate over
 * data-source sequences (sum, min, max, average, grouping), shape lists (filter, crop, unique
 * values, clone), edit and describe CPath paths, and report a few host and environment values.
 * Each public static function takes the QueryExpressions instance as an untyped first argument and
 * casts it only when it needs the host, workspace or a database session. Many string arguments
 * come straight from scripts and go through Utility.RemoveDoubleQuotes before use. Several
 * functions wrap a single node in a one-item XmlSequence that carries the node's schema, so one
 * loop handles both shapes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security;
using Radeo.Utilities;
using ZenriNex;
using static ZenriNex.QuerySource;
using GenParser;
using System.Runtime.InteropServices;
using GenParser.ExpressionEngine;
using System.Globalization;using System.IO;
using System.Web.Hosting;




namespace ObleRen.BizScript
{
    using ordinate = System.Decimal;
    using Utility = Radeo.Utilities.Utility;

    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        /// <summary>
        /// Holds caches kept per script: pCodeCache with its own reader/writer lock, and a general
        /// Cache dictionary.
        /// </summary>
        public class ScriptCache
        {
            /// <summary>
            /// Dictionary allows only one writer at a time, so code that shares a ScriptCache
            /// across threads has to coordinate pCodeCache access through this lock.
            /// </summary>
            public System.Threading.ReaderWriterLock pCodeCacheLock = new System.Threading.ReaderWriterLock();
            public Dictionary<string, object> pCodeCache = new Dictionary<string, object>();
            public Dictionary<string, object> Cache = new Dictionary<string, object>();
        };

        public partial class Functions
        {
            /// <summary>
            /// Collects the value of one child field from every node in seq into a new XmlSequence.
            /// Nodes whose value is null are skipped, so the result can be shorter than the input.
            /// The result has no schema set.
            /// </summary>
            public static IDataSourceSequence List(object application, IDataSourceSequence seq, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);
                XmlSequence r = new XmlSequence();
                foreach (IDataSourceNode i in seq)
                {
                    object n = i.GetChildData(field);
                    if (n != null)
                        r.Add(n);
                }
                return r;
            }

            /// <summary>
            /// Busy-waits for about half a second on the calling thread, using
            /// Environment.TickCount milliseconds as the clock.
            /// </summary>
            public static void PegCPUHalfSec(object application )
            {
                double t= System.Environment.TickCount;
                // Keeps spinning until 500 ticks have passed since t was captured.
                while(System.Environment.TickCount-t<500 || System.Environment.TickCount-t<0)
                {
                    // The arithmetic in the loop body is thrown away; it only keeps the loop doing
                    // work.
                    int a = 0;
                    a++;
                    a += (t>0)?1:0;
                    a/=2;
                    a--;
                }
            }

            /// <summary>
            /// Sums a field across child records. The last path item names the field, and the one
            /// before it names the child collection under input. For example, with path
            /// Customer/Orders/Amount and an input node, it reads input's "Orders" sequence and
            /// sums each order's "Amount". Any exception is written to the host debug trace and the
            /// result is 0.
            /// </summary>
            public static double GrandTotal(object application, CPathExpression pathToField, IDataSourceNode input)
            {
                QueryExpressions exp = (QueryExpressions)application;
                if (input != null)
                {
                    try
                    {
                        // Reads the path step before the last one as a child of input. The path
                        // therefore needs at least two items; a shorter one throws and goes to the
                        // catch below.
                        IDataSourceSequence childrenI = input.GetChildData(pathToField.Path[pathToField.Path.Length - 2].Name) as IDataSourceSequence;
                        // If that child is not a sequence (missing, or a single node), it falls
                        // back to Sum over the full path.
                        if (childrenI != null)
                            return SumField(application, childrenI, pathToField.Path[pathToField.Path.Length - 1].Name);
                        else
                            return Sum(application, pathToField);
                    }
                    catch (Exception e) { exp.Host.DebugTrace("GrandTotal", e.ToString()); }
                    return 0;
                }
                else
                {
                    try
                    {
                        // With no input node, the full path goes straight to Sum, with the same
                        // trace-and-zero handling of errors.
                        return Sum(application, pathToField);
                    }
                    catch (Exception e) { exp.Host.DebugTrace("GrandTotal", e.ToString()); }
                    return 0;
                }
            }

            /// <summary>
            /// Adds up one field over a sequence, converting each child value to double through
            /// ZenriNex.Utility.ChangeType. An empty sequence yields 0.
            /// </summary>
            public static double SumField(object application, IDataSource seq, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);

                // Wraps a single node in a one-item sequence that copies its schema and element
                // name, so the loop below also covers the single-record case.
                if (seq is IDataSourceNode)
                {
                    XmlSequence seqq = new XmlSequence();
                    seqq.Schema = ((IProvidesSchema)seq).Schema;
                    seqq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                    seqq.Add(seq);
                    seq = seqq;
                }

                double t = 0;
                foreach (IDataSourceNode i in seq as IDataSourceSequence)
                {
                    double k = (double)ZenriNex.Utility.ChangeType(i.GetChildData(field), typeof(double));						
                    t += k;
                }
                return t;
            }


            /// <summary>
            /// Returns the largest value of a field, either as a DateTime when the schema types the
            /// field as DateTime, or otherwise as a boxed double. Returns null when no node has a
            /// non-null value. For example, values 3, null and 7 give 7.0.
            /// </summary>
            public static object MaxField(object application, IDataSource seq, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);

                if (seq is IDataSourceNode)
                {
                    XmlSequence seqq = new XmlSequence();
                    seqq.Schema = ((IProvidesSchema)seq).Schema;
                    seqq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                    seqq.Add(seq);
                    seq = seqq;
                }

                bool hasValue = false;
                // A plain XmlSequence with no schema or element name gets one inferred, so the
                // field's type can be looked up below.
                if (seq is XmlSequence)
                {
                    if (((IProvidesSchema)seq).Schema == null || ((IProvidesSchema)seq).SchemaElementName == null)
                    {
                        ((XmlSequence)seq).InferSchema("Inferred");
                    }
                }
                // Only a field typed DateTime in the schema takes the date branch; every other
                // type, and a sequence with no schema, falls through to the numeric comparison.
                if (((IProvidesSchema)seq).Schema != null)
                {
                    Schema.ElementField ef = ((IProvidesSchema)seq).Schema.FindElement(((IProvidesSchema)seq).SchemaElementName).FindField(field);
                    if (ef.PrimitiveDataType == typeof(DateTime))
                    {
                        // Starts at DateTime.MinValue, and hasValue becomes true only when a value
                        // beats the running maximum, so an empty or all-null set returns null
                        // rather than MinValue.
                        DateTime maxdate = DateTime.MinValue;
                        foreach (IDataSourceNode i in seq as IDataSourceSequence)
                        {
                            if (i != null)
                            {
                                object o = i.GetChildData(field);
                                if (o != null)
                                {
                                    DateTime date = (DateTime)ZenriNex.Utility.ChangeType(o, typeof(DateTime));
                                    if (date > maxdate)
                                    {
                                        maxdate = date;
                                        hasValue = true;
                                    }
                                }
                            }
                        }
                        if (!hasValue)
                            return null;
                        return maxdate;
                    }
                }
                // Starts at double.MinValue so that the first non-null value becomes the maximum;
                // null values are skipped.
                double t = double.MinValue;
                foreach (IDataSourceNode i in seq as IDataSourceSequence)
                {
                    if (i.GetChildData(field) != null)
                    {
                        double k = (double)ZenriNex.Utility.ChangeType(i.GetChildData(field), typeof(double));
                        if (k > t)
                        {
                            t = k;
                            hasValue = true;
                        }
                    }
                }
                if (!hasValue)
                    return null;
                return t;
            }

            /// <summary>
            /// Mirrors MaxField, returning the smallest DateTime or double, or null when no value
            /// is present. Quotes are stripped from field after the schema inference here, but
            /// still before the field is used.
            /// </summary>
            public static object MinField(object application, IDataSource seq, string field)
            {
                if (seq is IDataSourceNode)
                {
                    XmlSequence seqq = new XmlSequence();
                    seqq.Schema = ((IProvidesSchema)seq).Schema;
                    seqq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                    seqq.Add(seq);
                    seq = seqq;
                }
                bool hasValue = false;
                if (seq is XmlSequence)
                {
                    if (((IProvidesSchema)seq).Schema == null || ((IProvidesSchema)seq).SchemaElementName == null)
                    {
                        ((XmlSequence)seq).InferSchema("Inferred");
                    }
                }
                field = Utility.RemoveDoubleQuotes(field);
                if (((IProvidesSchema)seq).Schema != null)
                {
                    Schema.ElementField ef = ((IProvidesSchema)seq).Schema.FindElement(((IProvidesSchema)seq).SchemaElementName).FindField(field);
                    if (ef.PrimitiveDataType == typeof(DateTime))
                    {
                        // Starts at DateTime.MaxValue so that the first non-null date replaces it.
                        DateTime mindate = DateTime.MaxValue;
                        foreach (IDataSourceNode i in seq as IDataSourceSequence)
                        {
                            if (i != null)
                            {
                                object o = i.GetChildData(field);
                                if (o != null)
                                {
                                    DateTime date = (DateTime)ZenriNex.Utility.ChangeType(o, typeof(DateTime));
                                    if (date < mindate)
                                    {
                                        hasValue = true;
                                        mindate = date;
                                    }
                                }
                            }
                        }
                        if (!hasValue)
                            return null;
                        return mindate;
                    }
                }
                // Starts at double.MaxValue; for example, values 4 and 2.5 leave t at 2.5 with
                // hasValue set.
                double t = double.MaxValue;
                foreach (IDataSourceNode i in seq as IDataSourceSequence)
                {
                    if (i.GetChildData(field) != null)
                    {
                        double k = (double)ZenriNex.Utility.ChangeType(i.GetChildData(field), typeof(double));
                        if (k < t)
                        {
                            t = k;
                            hasValue = true;
                        }
                    }
                }
                if (!hasValue)
                    return null;
                return t;
            }

            /// <summary>
            /// Keeps the nodes whose field, converted to string, equals val's string form with
            /// quotes removed. The comparison is the exact, case-sensitive C# string ==, so a
            /// numeric val such as 5 matches only the text "5". The result keeps the source
            /// sequence's schema and element name.
            /// </summary>
            public static IDataSourceSequence Filter(object application, IDataSourceSequence seq, string field, object val)
            {
                field = Utility.RemoveDoubleQuotes(field);
                string cmp = Utility.RemoveDoubleQuotes(val.ToString());
                IDataSourceSequence nseq = new XmlSequence();
                ((IProvidesSchema)nseq).Schema = ((IProvidesSchema)seq).Schema;
                ((IProvidesSchema)nseq).SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                foreach (IDataSourceNode i in seq)
                {
                    string k = (string)ZenriNex.Utility.ChangeType(i.GetChildData(field), typeof(string));
                    if (k == cmp)
                    {
                        nseq.Add(i);
                    }
                }
                return nseq;
            }

            /// <summary>
            /// Groups nodes by the string value of key and, for SUM (or an empty or null function
            /// name), folds each group into one record. Each group's first node is cloned, and the
            /// listed fields of every later node are added into that clone. For example, key
            /// "Region" and fields "Qty/Cost" over rows (North,2,5) and (North,3,1) give one North
            /// record with Qty 5 and Cost 6.
            /// </summary>
            public static IDataSourceSequence Group(object application, IDataSourceSequence seq, string key, string aggregateFunc, string aggregateFields)
            {
                string[] fields;
                key = Utility.RemoveDoubleQuotes(key);
                aggregateFields = Utility.RemoveDoubleQuotes(aggregateFields);
                aggregateFunc = Utility.RemoveDoubleQuotes(aggregateFunc);

                // Aggregate field names are separated by '/'; empty entries from doubled or
                // trailing slashes are skipped in the loop.
                fields = aggregateFields.Split('/');
                IDataSourceSequence nseq = new XmlSequence();
                // DupDictionary keeps every node added under the same key, and GetList later
                // returns them all for that key.
                DupDictionary<string, IDataSourceNode> dupDic = new DupDictionary<string, IDataSourceNode>();
                foreach (IDataSourceNode elem in seq)
                {
                    string adr = elem.GetChildData(key) == null ? null : elem.GetChildData(key).ToString();
                    // When the key holds a foreign link, the group key becomes the link's display
                    // text, so records that point to the same linked record share a group.
                    if (!string.IsNullOrEmpty(Schema.GetForeignLinkFieldDisplay(adr)))
                        adr = Schema.GetForeignLinkFieldDisplay(adr);
                    // Nodes with a null or empty key are left out of the result entirely.
                    if(!string.IsNullOrEmpty(adr))
                        dupDic.Add(adr, elem);
                }
                foreach (string nmap in dupDic.Keys)
                {
                    IDataSourceNode first = null;
                    if (aggregateFunc == null || aggregateFunc == "" || aggregateFunc == "SUM")
                    {
                        foreach (IDataSourceNode i in dupDic.GetList(nmap))
                        {
                            if (first == null)
                            {
                                // Clone gives the group's first node a new ID, so the result
                                // record does not share an identity with any source node.
                                first = (IDataSourceNode)Functions.Clone(application, i);
                            }
                            else
                            {
                                foreach (string f in fields)
                                {
                                    if (!string.IsNullOrEmpty(f))
                                    {
                                        object n = i.GetChildData(f);
                                        if (n != null)
                                        {
                                            // A field whose value is itself a data source cannot
                                            // be summed; the later node's value replaces the
                                            // clone's value instead.
                                            if (n is IDataSource)
                                            {
                                                first.InternalSet(f, n);
                                            }
                                            else
                                            {
                                                double quant = (double)ZenriNex.Utility.ChangeType(n, typeof(double));
                                                object o = first.GetChildData(f);
                                                // A missing value in the accumulating record counts
                                                // as 0, so the first later node's value is added to
                                                // 0.
                                                if (o == null)
                                                {
                                                    o = 0d;
                                                }
                                                first.InternalSet(f, (double)ZenriNex.Utility.ChangeType(o, typeof(double)) + quant);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // One entry is added per distinct key, in the order DupDictionary yields its
                    // keys; the result sequence has no schema set.
                    nseq.Add(first);
                }
                return nseq;
            }

            /// <summary>
            /// Joins the display values of one field across the sequence. Each value is followed by
            /// CRLF, including the last, and null values are skipped.
            /// </summary>
            public static string FieldInSequence(object application, IDataSourceSequence seq, string field)
            {
                field = Utility.RemoveDoubleQuotes(field);
                StringBuilder s = new StringBuilder();
                foreach (IDataSourceNode i in seq)
                {
                    object o = GetDataByNameForDisplay(application, i, field);
                    if(o != null)
                        s.Append(o.ToString() + "\r\n");
                }
                return s.ToString();
            }


            /// <summary>
            /// Returns the distinct non-null display values of a field, in order of first
            /// appearance. Duplicates are found with List.Contains, which compares with Equals.
            /// </summary>
            public static List <object> UniqueList(object application, IDataSourceSequence seq, string field)
            {
                List <object> sitesithave = new List<object>();
                field = Utility.RemoveDoubleQuotes(field);
                foreach (IDataSourceNode i in seq)
                {
                    object s = GetDataByNameForDisplay(application, i, field);
                    if(s != null)
                        if (!(sitesithave.Contains(s)))
                            sitesithave.Add(s);
                }
                return sitesithave;
            }

            /// <summary>
            /// A single node is returned unchanged. Otherwise the sequence is rebuilt as a new
            /// XmlSequence and trailing items are dropped until Count is no larger than num. For
            /// example, five items and num 2.5 leave 2; num 0 or less leaves the sequence empty.
            /// </summary>
            public static IDataSource CropList(object application, object seq, double num)
            {
                if (seq is IDataSourceNode)
                    return seq as IDataSourceNode;
                XmlSequence s = new XmlSequence(false, seq as IDataSourceSequence);
                while (s.Count > num)
                    s.RemoveAt(s.Count - 1);
                return s;
            }


            /// <summary>
            /// Removes an item by a 1-based position from the script: num 1 removes index 0. The
            /// cast truncates fractions, so 2.9 removes index 1. seq must be an XmlSequence.
            /// </summary>
            public static void RemoveAt(object application, object seq, double num)
            {
                XmlSequence s = seq as XmlSequence;
                s.RemoveAt((int)num - 1);
            }

            /// <summary>
            /// Makes a copy according to type. A node becomes a new XmlInfoSet with the same
            /// schema, data and Path but a freshly generated GUID in its "ID" field. A sequence
            /// becomes a new XmlSequence built from it, and a CPathExpression uses its own Clone.
            /// Any other value, including strings and numbers, is returned as is, and null gives
            /// null.
            /// </summary>
            public static object Clone(object application, object obj)
            {
                if (obj == null)
                    return null;
                if (obj is IDataSourceNode)
                {
                    IDataSource n = obj as IDataSource;
                    XmlInfoSet inf = new XmlInfoSet(((IProvidesSchema)n).Schema, ((IProvidesSchema)n).SchemaElementName);
                    inf.ImportData(obj as IDataSourceNode);
                    inf["ID"] = Guid.NewGuid().ToString();
                    inf.Path = n.Path;
                    return inf;
                }
                else
                    if (obj is IDataSourceSequence)
                    {
                        XmlSequence seq = new XmlSequence(false, obj as IDataSourceSequence);
                        return seq;
                    }
                    else
                        if (obj is CPathExpression)
                        {
                            CPathExpression cp = obj as CPathExpression;
                            return cp.Clone();
                        }
                return obj;
            }

            /// <summary>
            /// Averages the field at the end of a path through a database AVG query, converting the
            /// result to double.
            /// </summary>
            public static double Average(object application, object expr)
            {
                return (double)ZenriNex.Utility.ChangeType(PerformAggregateFunction(application, ref expr, AggregateType.AVG), typeof(double));
            }

            /// <summary>
            /// Runs a database-side aggregate for a CPath expression. It resolves the default
            /// database schema, checks that the path ends in a field, queries the parent collection
            /// with that field marked with the aggregate type, and reads the single result.
            /// Anything that is not a CPathExpression yields 0, as do empty or null results.
            /// </summary>
            private static object PerformAggregateFunction(object application, ref object expr, AggregateType type)
            {
                if (expr is CPathExpression)
                {
                    QueryExpressions qe = (QueryExpressions)application;
                    CPathExpression fExpr = (CPathExpression)expr;
                    // The untouched clone is kept so that reference discovery registers the full
                    // path, including the field, before the last item is removed below.
                    CPathExpression bareExpr = fExpr.Clone();


                    Schema.ElementField ef;
                    Workspace w = qe.Host as Workspace;
                    WebViewServer.WebViewServer wvs = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
                    WebViewServer.WebPageInstance wpi = new WebViewServer.WebPageInstance();

                    IQuerySourceSession source = w.Resolve(wvs.GetDefaultDatabase()) as IQuerySourceSession;

                    string rootTypeName;
                    Schema sch;
                    // The field's element is found against the schema of the session that the web
                    // server names as its default database.
                    source.GetQueryResultSchema(out sch, out rootTypeName);
                    fExpr.GetCType(sch, out ef);
                    if (ef == null)
                        throw new ApplicationException("The aggregate function requires a path that leads to a field");

                    // Removes the field step, so the query targets the collection and the field is
                    // carried in the QueryRequestDetails instead.
                    fExpr.RemoveLastPathItem();

                    QueryRequestDetails qrd = new QueryRequestDetails();
                    FieldReference fr = new FieldReference(ef.Name);
                    fr.AggregateType = type;
                    qrd.Fields = new FieldReference[] { fr };
                    // The query itself runs against the project's configured default database,
                    // looked up separately from the schema session above.
                    string defaultDB = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession qss = qe.Host.Resolve(defaultDB) as IQuerySourceSession;
                    IDataSource r = null;
                    // In discovery mode the path is only registered and 0 is returned, so no query
                    // runs; the schema lookup and field check above still run first.
                    if (qe.DiscoverReferencesMode)
                    {
                        qe.RegisterPath(bareExpr);
                        return 0;
                    }
                    r = qe.Host.RunSnapshotQuery(qss.StartSession(), fExpr, qrd);
                    if (r is IDataSourceSequence)
                    {
                        if (((IDataSourceSequence)r).Count == 0)
                            return 0;
                        // A sequence result is narrowed to the item at position 1; an empty
                        // sequence returns 0 first.
                        r = (IDataSourceNode)((IDataSourceSequence)r).ItemAt(1);
                    }
                    if (r == null)
                        return 0;
                    object o = ((IDataSourceNode)r).GetChildData(ef.Name);
                    if (o == null)
                        return 0;

                    return o;
                }
                return 0;
            }

        /// <summary>
        /// Writes back a path that the user can understand from a CPath expression. Uses the driving schema.
        /// </summary>
            public static string DescribePathSimple(object application, CPathExpression cpath, double start, double end)
        {
            // Describes the whole chosen range with no cache, so every step that has a predicate
            // runs its own query.
            return DescribePathSimpleEx(application, cpath, start, end, null);
        }
        /// <summary>
        /// Writes back a path that the user can understand from a CPath expression. Uses the driving schema.
        /// </summary>
            public static string DescribePathSimpleEx(object application, CPathExpression cpath, double start, double end, Dictionary<string, IDataSourceNode> cache)
            {
                // Builds a readable description of a path. It walks the items against the default
                // database schema, and for each item with predicates it queries that record's
                // display expression and appends its title. Only steps whose counter is within
                // start..end, inclusive, are printed. For example, Customers[ID=1]/Orders[ID=7]
                // with start 0 and end 0 gives "Acme / ", trimmed to "Acme". When cache is given,
                // records already looked up under the same partial path and predicate text are
                // reused and new ones are stored.
                QueryExpressions qe = (QueryExpressions)application;
                IQueryEngineHost qeh = qe.Host;
                string defaultDB = ((Workspace)qeh).ProjConfig.DefaultDatabase;
                IQuerySourceSession qss = qeh.Resolve(defaultDB) as IQuerySourceSession;
                Schema s;
                string rootTypeName;
                // Returned as soon as any path item is not a field of the current type, which
                // discards anything already built.
                string name = "[Invalid Path!]";
                qss.GetQueryResultSchema(out s, out rootTypeName);
                Schema.ComplexType root = s.FindElement(rootTypeName);
                StringBuilder sb = new StringBuilder();
                CPathExpression p = new CPathExpression();
                QueryRequestDetails qrd = new QueryRequestDetails();
                qrd.RowsToReturn = 1;
                int counter = 0;
                bool print = true;
                foreach (CPathItem i in cpath.Path)
                {
                    if (counter < start || counter > end)
                        print = false;
                    else
                        print = true;

                    // The current type advances only at the end of the predicate branch, so an
                    // item without predicates is looked up against the same type as the next item,
                    // and the counter does not move for it.
                    Schema.ElementField ef = root.FindField(i.Name);
                    if (ef == null)
                        return name;
                    // p grows one step at a time and carries each item's predicate, so each query
                    // fetches the record selected so far.
                    p.AddPath(i.Name);
                    p.GetLastPathItem().Predicate = i.Predicate;
                    if (i.Predicate != null && i.Predicate.Items != null)
                    {
                        var newroot = root.OwnerSchema.FindElement(ef.ComplexType);
                        IDataSourceNode n1 = null;
                        bool noCache = true;
                        // The cache key is the partial path's text, predicates included, so the
                        // same step with different filters is cached separately.
                        string pathKey = p.ToString();
                        if (cache != null && cache.ContainsKey(pathKey))
                        {
                            n1 = cache[pathKey];
                            noCache = false;
                        }
                       // Permissioning is switched off for the title lookup and restored in the
                       // finally block, even if the query throws.
                       bool permissioning = Utility.ActionSender.PermissioningEnabled;
                                        Utility.ActionSender.PermissioningEnabled=false;
                        try
                        {
                            if (noCache)
                            {
                                // No query is run when the target type has no display expression,
                                // which leads to the field title fallback below.
                                n1 = newroot == null || newroot.DisplayExpression == null
                                                ? null
                                                : qe.Host.RunSnapshotQueryNode(qss.StartSession(), p,
                                                                              newroot == null
                                                                                  ? null
                                                                                  :
                                                                                      new FieldReference[]
                                                                                          {
                                                                                              new FieldReference(
                                                                                                  newroot
                                                                                                      .
                                                                                                      DisplayExpression)
                                                                                          });
                            }
                        }
                        finally
                        {
                             Utility.ActionSender.PermissioningEnabled = permissioning;

                        }
                        if (n1 == null)
                        {
                            // The field's title is appended even when this step is outside the
                            // printed range.
                            sb.Append(ef.GetTitle());
                        }
                        else
                        {
                            string s1 = XmlInfoSet.GetTitle(n1);
                            if (print && s1 != null && s1 != "")
                                sb.Append(s1);
                            // Only newly queried nodes are added, which avoids a duplicate-key
                            // error on a cache hit.
                            if (cache != null & noCache)
                            {
                                cache.Add(pathKey, n1);
                            }
                        }
                        if (print)
                            sb.Append(" / ");
                        root = root.OwnerSchema.FindElement(ef.ComplexType);
                        counter++;
                    }
                }
                string sbmade = sb.ToString();
                // Removes the trailing " / " left by the last printed step.
                if (sbmade.EndsWith(" / "))
                {
                    sbmade = sbmade.Substring(0, sbmade.Length - 3);
                }

                return sbmade;
            }

            /// <summary>
            /// Returns a clone cut down to at most size items from the front; the caller's path is
            /// not modified.
            /// </summary>
            public static CPathExpression path_CropPath(object application, CPathExpression path, double size)
            {
                path = path.Clone();
                while (path.Path.Length > size)
                    path.RemoveLastPathItem();
                return path;
            }

            /// <summary>
            /// Returns a clone of path1 whose last item has path1's predicate items followed by
            /// path2's last-item predicate items; neither input is modified.
            /// </summary>
            public static CPathExpression path_MergePredicates(object application, CPathExpression path1, CPathExpression path2)
            {
                CPathExpression path = path1.Clone();
                List<CPathPredicateItem> lst = new List<CPathPredicateItem>(path.GetLastPathItem().GetPredicate().GetItems());
                lst.AddRange(path2.GetLastPathItem().GetPredicate().GetItems());
                path.GetLastPathItem().GetPredicate().Items = lst.ToArray();
                return path;
            }

            /// <summary>
            /// Returns the number of path items, with 0 for a null path or a null item array.
            /// </summary>
            public static int path_PathLength(object application, CPathExpression path)
            {
                if (path == null)
                    return 0;
                if(path.Path == null) 
                    return 0;
                return path.Path.Length;
            }

            public static CPathItem path_GetLastPathItem(object application, CPathExpression path)
            {
                return path.GetLastPathItem();
            }

            public static string path_GetPathItemName(object application, CPathItem item)
            {
                return item.Name;
            }

            /// <summary>
            /// Adds a predicate to the item in place, creating the predicate container on first
            /// use. Quotes are stripped from field, op and string values; values of other types are
            /// passed through unchanged.
            /// </summary>
            public static void path_AddPredicate(object application, CPathItem item, string field, string op, object val)
            {
                field = Utility.RemoveDoubleQuotes(field);
                op = Utility.RemoveDoubleQuotes(op);
                if (val is string)
                {
                    val = Utility.RemoveDoubleQuotes(val.ToString());
                }
                if (item.Predicate == null)
                    item.Predicate = new CPathPredicate();
                item.Predicate.AddPredicate(field, op, val, true);
            }

            /// <summary>
            /// Lists the item's predicate items as records with LHS, Op and RHS fields, in their
            /// stored order.
            /// </summary>
            public static XmlSequence path_GetPredicates(object application, CPathItem item)
            {
                XmlSequence s = new XmlSequence();
                foreach (CPathPredicateItem it in item.Predicate.GetItems())
                {
                    XmlInfoSet inf = new XmlInfoSet();
                    inf.Add("LHS", it.LHS);
                    inf.Add("Op", it.Comparator);
                    inf.Add("RHS", it.RHS);
                    s.Add(inf);
                }
                return s;
            }

            /// <summary>
            /// A path is a list when its last item has no ID predicate; path_IsRecord is the exact
            /// opposite test.
            /// </summary>
            public static bool path_IsList(object application, CPathExpression cpath)
            {
                return path_GetIDPredicate(application, path_GetLastPathItem(application, cpath)) == null;
            }

            public static bool path_IsRecord(object application, CPathExpression cpath)
            {
                return path_GetIDPredicate(application, path_GetLastPathItem(application, cpath)) != null;
            }

            /// <summary>
            /// Works on a clone, popping items from the end until the last item's name equals
            /// pathItem. The nearest match from the end wins, so A/B/C with "B" gives A/B. Returns
            /// null if no item matches.
            /// </summary>
            public static CPathExpression path_CropToPath(object application, CPathExpression cpath, string pathItem)
            {
                cpath = cpath.Clone();
                pathItem = Utility.RemoveDoubleQuotes(pathItem);
                while (cpath.Path.Length != 0)
                {
                    if (cpath.GetLastPathItem().Name == pathItem)
                    {
                        return cpath;
                    }
                    else
                        cpath.RemoveLastPathItem();
                }
                return null;
            }

            public static string path_GetIDPredicate(object application, CPathItem item)
            {
                return item.GetIDPredicate();
            }

            public static string IPAddress(object application)
            {
                return Utility.ActionSender.IPAddress;
            }

            /// <summary>
            /// Returns the hosting site name, or an empty string when the lookup throws, such as
            /// outside a hosted web application.
            /// </summary>
            public static string SiteName(object application)
            {
                try
                {
                    return HostingEnvironment.ApplicationHost.GetSiteName();
                }
                catch (Exception)
                {
                    return "";
                }
            }

            /// <summary>
            /// Builds the base URL of the internal web front end. Outside hosting it returns a
            /// fixed local address whose port depends on whether the database engine is
            /// SqlCeAdapter. Hosted, it derives the URL from the internal web server name.
            /// </summary>
            public static string InternalGetWFFUrl(object application, string over)
            {
                over = Utility.RemoveDoubleQuotes(over);
                QueryExpressions qe = (QueryExpressions)application;
                qe.Host.DebugTrace("Internal", "Web server: " + GetInternalWebServerName(application));
                if (!IsHosted(application))
                {
                    if (InternalGetDBEngine(application) == "SqlCeAdapter")
                        return "http://localhost:90";
                    else
                        return "http://localhost:88";
                }
                else
                {
                    string url = GetInternalWebServerName(application);
                    url = url.Trim('/');
                    // Names containing the hosted portal marker get "/arhitect" appended instead
                    // of "/wff".
                    if (url.Contains("hostedportal.example"))
                    {
                        return (url.StartsWith("http") ? "" : "http://") + url.Trim('/') + "/arhitect";
                    }
                    else
                    {
                        if (url.Contains("/"))
                        {
                            string[] steppies = url.Split('/');
                            List<string> l = new List<string>(steppies);
                            l.RemoveAt(l.Count - 1);
                            l.Add("wff");
                            return (url.StartsWith("http") ? "" : "http://") + string.Join("/", l.ToArray());
                        }
                        else
                        {
                            return (url.StartsWith("http") ? "" : "http://") + url.Trim('/') + "/wff";
                        }
                    }
                }
            }

            public static string InternalGetPath(object application)
            {
                return null;
            }

            /// <summary>
            /// Both results have already been evaluated by the caller; string results have their
            /// quotes stripped before one is chosen.
            /// </summary>
            public static object IIf(object application, bool condition, object result1, object result2)
            {
                if (result1 is string) result1 = Utility.RemoveDoubleQuotes((string)result1);
                if (result2 is string) result2 = Utility.RemoveDoubleQuotes((string)result2);
                if (condition)
                    return result1;
                else
                    return result2;
            }


            /// <summary>
            /// Computes the distance between two latitude/longitude points given in degrees, using
            /// the spherical law of cosines.
            /// </summary>
            private class ProximityCalc
            {
                public double DistanceMiles(double lat1, double lon1, double lat2, double lon2)
                {
                    double theta = lon1 - lon2;
                    // Acos gives the central angle between the points in radians.
                    double dist = Math.Acos(Math.Sin(this.deg2rad(lat1)) * Math.Sin(this.deg2rad(lat2)) + Math.Cos(this.deg2rad(lat1)) * Math.Cos(this.deg2rad(lat2)) * Math.Cos(this.deg2rad(theta)));
                    dist = this.rad2deg(dist);
                    // After conversion to degrees, multiplying by 60 gives nautical miles (one arc
                    // minute each), and 1.1515 converts to statute miles. For example, one degree
                    // of latitude apart is 60 × 1.1515 = 69.09 miles.
                    dist = dist * 60 * 1.1515;
                    return (dist);
                }

                private double deg2rad(double deg)
                {
                    return (deg * Math.PI / 180.0);
                }
                private double rad2deg(double rad)
                {
                    return (rad / Math.PI * 180.0);
                }
            }

            /// <summary>
            /// Sequential layout keeps these eight 16-bit fields in declaration order, matching the
            /// Win32 SYSTEMTIME structure for interop; reordering them would break marshalling.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct SystemTime
            {
                public UInt16 Year;
                public UInt16 Month;
                public UInt16 DayOfWeek;
                public UInt16 Day;
                public UInt16 Hour;
                public UInt16 Minute;
                public UInt16 Second;
                public UInt16 Millisecond;
            }

            /// <summary>
            /// Orders nodes by the length of their Path, shorter first; a null on either side
            /// compares equal to anything.
            /// </summary>
            public class PathComparer : IComparer
            {
                public PathComparer()
                {
                }

                int IComparer.Compare(object obj1, object obj2)
                {
                    if (obj1 == null)
                        return 0;
                    if (obj2 == null)
                        return 0;
                    // Equal lengths give 0, so nodes at the same depth keep no defined order
                    // between them.
                    if (((IDataSourceNode)obj1).Path.Length == ((IDataSourceNode)obj2).Path.Length) return 0;
                    int i = ((IDataSourceNode)obj1).Path.Length > ((IDataSourceNode)obj2).Path.Length ? 1 : -1;
                    return i;
                }
            }

        }
    }
}
