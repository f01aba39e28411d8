/*
 * Translates path-style navigation and predicates into SQL SELECT statements over per-type tables,
 * runs them, and returns the rows as XmlInfoSet nodes and sequences. A QuerySourceImpl raises
 * navigate, realize and reset events that land here. Navigation walks the schema one child at a
 * time, moving currentType, handing out table aliases and recording tag-list state. Realize turns
 * the accumulated state into sql and the where text and executes it. Insert, update and delete
 * requests and deep subtree reads or deletes go to the owning BaseSqlAdapter2 or to the nested
 * DeepQueryProcessor. Because the sql, where, aliases, currentType and tagOptions are shared
 * mutable state, one query at a time runs per instance, with a reset between queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ZenriNex;
using static ZenriNex.Synchronizer;
using System.Collections;
using static ZenriNex.QuerySource;
using Radeo.Utilities;
using System.Globalization;
using System.Data.Common;
using static ZenriNex.Schema;
using System.ComponentModel;

namespace XmlDbAdapter {

    /// <summary>
    /// One instance holds the state of one navigate-then-realize sequence. The constructor
    /// registers the instance as the source's insert, update and delete handler. It also offers
    /// itself as deep query provider when the owner supports that. ResetRequest clears everything
    /// that navigation and realize built up.
    /// </summary>
    public class SqlQuerySession2 : IDataInsertAction, IAction, IDataUpdateAction, IDataDeleteAction, IDeepQueryProvider {

        /// <summary>
        /// Passed as the second argument to EncDec by both Encrypt and Decrypt below.
        /// </summary>
        public const string Salt = "SALT_PLACEHOLDER";

        /// <summary>
        /// Created in the constructor with every request event bound to a handler in this class, so
        /// the source drives the session through those handlers.
        /// </summary>
        public QuerySourceImpl Source;
        /// <summary>
        /// The statement under construction. The first navigation step writes a root select with a
        /// *** field placeholder. PrepareRealize then rebuilds it completely, and RunSql executes
        /// it.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Where-clause text. AddWhere replaces it and AddWhereTagProcessing appends to it.
        /// PrepareRealize concatenates it onto sql, and GetSqlForDeepNoFilterQuery reads it
        /// directly.
        /// </summary>
        System.Text.StringBuilder where = new System.Text.StringBuilder();
        /// <summary>
        /// Maps a physical table name to its alias. Each table gets a single alias per session, and
        /// later lookups reuse it until reset clears the map.
        /// </summary>
        System.Collections.Hashtable tableAliases = new System.Collections.Hashtable();
        public BaseSqlAdapter2.Settings Config;
        /// <summary>
        /// False until the first navigation step has emitted the root-table select. Reset sets it
        /// back so the next query starts again from the root.
        /// </summary>
        private bool doneRoot;
        /// <summary>
        /// Suffix counter for generated aliases. It is incremented before use, so after a reset the
        /// first generated alias ends in 1.
        /// </summary>
        private int tableIndex;

        /// <summary>
        /// Type reached by navigation so far. Reset sets it to the schema root, and each navigation
        /// step moves it to the complex type of the child field.
        /// </summary>
        internal ZenriNex.Schema.ComplexType currentType;
        private bool isOutputSequence;
        private BaseSqlAdapter2 owner;
        private int pathIndex;
        private ZenriNex.Schema.ElementField currentField;
        /// <summary>
        /// Path accumulated from navigation steps, each item carrying the predicate that arrived
        /// with it. Tag processing records positions in it as path lengths.
        /// </summary>
        internal CPathExpression PathSoFar;
        private Schema.ComplexType old_currentType;
        private string old_field;

        /// <summary>
        /// Collects what navigation learned about tag-list steps. It records where the run of tag
        /// steps starts and ends as PathSoFar lengths, plus the tag and association types. It also
        /// holds details of the single drilldown allowed out of the tag database. PrepareRealize
        /// uses it to collapse the run, and the where-clause code uses it to add an intersect
        /// filter.
        /// </summary>
        internal class TagConfig {
            public bool HasTagList;
            public int NonTagListFieldCount;
            public string AssociatedTagsFieldRefField;
            public string AssociatedTagsField;
            public string NonTagListFieldRef;
            public Schema.ComplexType NonTagListFieldType;
            public string NonTagListFieldPredValue;
            public bool AssociatedTagProcessing;
            public ZenriNex.Schema.ComplexType AssociatedTagsType;
            public ZenriNex.Schema.ComplexType TagDbCType;
            public bool IsSequence;
            public bool NeedsTagPathCollapse;
            public bool NeedsIntersect;
            /// <summary>
            /// Both are -1 until the first tag step. Afterwards they hold the path length at the
            /// first and at the latest tag step, so equal values mean exactly one tag step was
            /// seen.
            /// </summary>
            public int PathStartPos = -1;
            public int PathEndPos = -1;
            /// <summary>
            /// Cleared when navigation steps into the associated tags field itself. That disables
            /// the path collapse in PrepareRealize and the intersect filter in GenerateWhereClause.
            /// </summary>
            public bool TagProcessing = true;
        }
        private TagConfig tagOptions;
        private const string GroupBySubKey = "^^^^GROUPBY^^^^";


        /// <summary>
        /// Binds every source event to a handler here and copies the owner's settings. All handlers
        /// call back into owner for table names, connections, features and SQL fragments, so owner
        /// must be non-null.
        /// </summary>
        public SqlQuerySession2(BaseSqlAdapter2 owner) {
            this.owner = owner;
            this.Source = new QuerySourceImpl();
            this.Source.Owner = owner;
            this.Source.NavigateRequest += new QuerySourceImpl.NavigateHandler(Source_NavigateRequest);
            this.Source.RealizeRequest += new QuerySourceImpl.RealizeHandler(Source_RealizeRequest);
            this.Source.GetDeepQueryProcessorRequest += new QuerySourceImpl.GetDeepQueryProcessorHandler(Source_GetDeepQueryProcessorRequest);
            this.Source.ResetRequest += new QuerySourceImpl.ResetHandler(Source_ResetRequest);
            this.Source.ResolveRecordNumberRequest += new QuerySourceImpl.ResolveRecordNumberHandler(Source_ResolveRecordNumberRequest);
            this.Source.SetCounterSeedRequest += new QuerySourceImpl.SetCounterSeedHandler(Source_SetCounterSeedRequest);
            this.Source.InsertAction = this;
            this.Source.UpdateAction = this;
            this.Source.DeleteAction = this;
            this.Config = owner.Config;
        }

        /// <summary>
        /// Looks up the table for the complex type and runs the reseed statement the owner builds
        /// from that table and nextRecNum. It returns null in every case.
        /// </summary>
        string Source_SetCounterSeedRequest(QuerySource source, string ctype, int nextRecNum) {
            string itable = owner.GetTableName(ctype);
            string sql = owner.GetReseedSql(itable, nextRecNum);
            owner.RunSql(sql);
            return null;
        }

        string Source_ResolveRecordNumberRequest(QuerySource source, string ctype, int recNum) {
            return owner.ResolveRecordNumber(source, ctype, recNum);
        }

        /// <summary>
        /// Returns this session as the deep query processor only when the owner's features report
        /// SupportsDeepQuery, and null otherwise.
        /// </summary>
        private IDeepQueryProvider Source_GetDeepQueryProcessorRequest(QuerySource source) {
            if (owner.GetSupportedFeatures().SupportsDeepQuery) {
                return this;
            }
            return null;
        }


        /// <summary>
        /// Runs a fresh DeepQueryProcessor over the transfer's source path inside
        /// Utility.TryTransaction. The last argument is true, which makes Query read rows and
        /// attach children rather than build delete statements.
        /// </summary>
        IDataSourceSequence IDeepQueryProvider.PerformTransfer(ZenriNex.Synchronizer.TransferConfig transferConfig) {
            return (IDataSourceSequence) ZenriNex.Utility.TryTransaction(delegate(){
                CPathExpression path = transferConfig.SourcePath;
                DeepQueryProcessor proc = new DeepQueryProcessor(owner);
                return proc.Query(this, path, transferConfig, true);
            });
        }

        internal string CurrentSql {
            get {
                return this.sql;
            }
        }

        /// <summary>
        /// Returns the alias registered for a table, or null if the table has not been aliased in
        /// this session. Callers that wrap the result in brackets then produce [] on a miss.
        /// </summary>
        public string GetAlias(string table) {
            string ret = (string)tableAliases[table];
            if (ret != null)
                return ret;
            else
                return null;
        }

        /// <summary>
        /// Forces a chosen alias for a table, overwriting any earlier one.
        /// GetSqlForDeepNoFilterQuery uses it to bind the table to MT, so later GetAlias calls
        /// return MT.
        /// </summary>
        string NewAlias(string table, string id) {
            tableAliases[table] = id;
            return id;
        }
        /// <summary>
        /// Returns the existing alias when there is one. Otherwise it takes the first three
        /// characters of the table name (all of them if the name is shorter) plus the incremented
        /// counter. Example: after a reset, table Customer gives Cus1, and a later table Ab gives
        /// Ab2.
        /// </summary>
        string NewAlias(string table) {
            if (tableAliases.Contains(table))
                return tableAliases[table].ToString();
            this.tableIndex++;
            int length = 3;
            if (table.Length < length)
                length = table.Length;
            string i = table.Substring(0, length) + tableIndex;
            tableAliases[table] = i;
            return i;
        }
        /// <summary>
        /// Maps a path comparator to SQL and may rewrite the value through ref. When the value is
        /// exactly NULL, = and == become IS, != and &lt;&gt; become IS NOT, and any other operator
        /// throws. LIKE and NOTLIKE, matched regardless of case and surrounding spaces, turn * into
        /// % and ? into _, so Jo*n? becomes Jo%n_. Any other comparator is returned unchanged and
        /// is written into the SQL as given.
        /// </summary>
        internal static string SqlGetComparator(string celComp, ref string val) {
            if (val == "NULL") {
                if (celComp == "=" || celComp == "==" )
                    return " IS ";
                else if (celComp == "!=" || celComp == "<>")
                    return " IS NOT ";
                else
                    throw new ApplicationException("Invalid operator on NULL value");
            } else if (celComp.ToUpper().Trim() == "LIKE") {
                if (val != null) {
                    val = val.Replace("*", "%");
                    val = val.Replace("?", "_");
                }
                return " LIKE ";
            } else if (celComp.ToUpper().Trim() == "NOTLIKE") {
                if (val != null) {
                    val = val.Replace("*", "%");
                    val = val.Replace("?", "_");
                }
                return " NOT LIKE ";
            }
            return celComp;
        }

        /// <summary>
        /// Renders a value as an inline SQL literal. Literal constants are unwrapped first. A Guid
        /// becomes a uniqueidentifier cast whatever the target type. Other values go through
        /// Convert.ChangeType, so a value that cannot convert throws. Booleans become 1 or 0, and
        /// strings and DateTimes are quoted. Formatting uses the invariant culture and every single
        /// quote is doubled. Example: O'Neil as string gives 'O''Neil', and 1.5 as double gives 1.5
        /// under any current culture.
        /// </summary>
        internal static string GetSqlValue(Type type, object val) {
            if (val is CPathLiteralConstant)
                val = ((CPathLiteralConstant)val).Lit;
            if (val is Guid) {
                return " cast('" + val.ToString() + "' as uniqueidentifier)";
            }
            object conval = Convert.ChangeType(val, type);
            if (conval is bool) {
                bool boolval = ((bool)conval);
                if (boolval == true)
                    return "1";
                else
                    return "0";
            }

            string quote = "";
            if (conval is string || conval is DateTime) {
                quote = "'";
            }
            string str = "{0}";
            return quote + String.Format(CultureInfo.InvariantCulture, str, conval).Replace("'", "''") + quote;
        }

        /// <summary>
        /// Replaces the session's where text with the clause generated for predicate rather than
        /// appending to it. addID is passed through as allowID and decides whether ID equality
        /// items are kept.
        /// </summary>
        internal void AddWhere(Schema.ComplexType whereType, CPathExpression origPath, CPathExpression currPath, CPathPredicate predicate, string tableAlias, QuerySourceImpl.QueryRequestDetails req, List<IDbDataParameter> sqlParams, bool addID) {
            StringBuilder sb = new StringBuilder();
            GenerateWhereClause(whereType, origPath, currPath, predicate, tableAlias, req, sqlParams, out sb, addID);
            this.where = sb;
        }

        /// <summary>
        /// Works in two passes. First the predicate items are grouped under a key: the field plus
        /// the comparator, so repeated = tests on one field become alternatives. Each != gets a
        /// fresh Guid in its key and so stands alone. Then each group becomes a parenthesised OR
        /// list, and the groups are joined with AND in hashtable order. Example: Status=A, Status=B
        /// and Type!=X give (Status=A OR Status=B) AND (Type!=X), possibly in the other order.
        /// </summary>
        private void GenerateWhereClause(Schema.ComplexType whereType, CPathExpression origPath, CPathExpression currPath, CPathPredicate predicate, string tableAlias, QuerySourceImpl.QueryRequestDetails req, List<IDbDataParameter> sqlParams, out System.Text.StringBuilder whereClause, bool allowID) {
            whereClause = new StringBuilder();
            System.Collections.Hashtable predGroups = new System.Collections.Hashtable();
            if (predicate != null && predicate.Items != null) {
                foreach (CPathPredicateItem lhs in predicate.Items) {
                    // When IDs are not allowed, only ID items with = are dropped. ID with any
                    // other comparator still filters.
                    if ((!allowID && lhs.LHS == "ID") && lhs.Comparator == "=") continue;
                     System.Collections.ArrayList predGroup = new System.Collections.ArrayList();
                     string iglook = lhs.LHS+lhs.Comparator;
                     if (lhs.Comparator == "!=")
                         iglook += Guid.NewGuid();
                     // Items with a sub-reference are keyed by field/subfield, so tests on the
                     // same child field share one OR group regardless of comparator.
                     if (lhs.SubRef != null) {
                         iglook = lhs.LHS + "/" + lhs.SubRef.LHS;
                     }

                     // An item named field:key is grouped under the text after the colon, which
                     // lets different fields share one OR group. The back-link request's ID:_bl
                     // item, for instance, is keyed _bl. The part before the colon is used as the
                     // field name further down.
                     if (lhs.LHS.Contains(":")) {
                         string[] part = lhs.LHS.Split(':');
                         iglook = part[1];
                     }
                     if (predGroups.Contains(iglook)) {
                         predGroup = (ArrayList)predGroups[iglook];
                     } else {
                         predGroups[iglook] = predGroup;
                     }
                     predGroup.Add(lhs);
                 }
                if (predGroups.Values != null) {
                    foreach (System.Collections.ArrayList predItems in predGroups.Values) {
                        if (whereClause.Length > 0) {
                            whereClause.Append(" AND ");
                        }
                        string complexWhereFilter = "";
                        bool isIn = false;
                        bool addIsNullContext = false;
                        int predStringIdx = 0;
                        if (predItems != null) {
                            string rhsval;
                            foreach (CPathPredicateItem lhs in predItems) {
                                // Each item is handled in turn: resolve its schema field, render
                                // the right-hand side, then append the comparison to the group's
                                // OR list.
                                isIn = false;
                                bool isNot = false;
                                if (complexWhereFilter != "")
                                    complexWhereFilter += " OR ";

                                string elemName = lhs.LHS;
                                if (elemName.Contains(":")) {
                                    string[] parts = lhs.LHS.Split(':');
                                    elemName = parts[0];
                                }

                                ZenriNex.Schema.ElementField field = null;
                                // A name of the form field/subfield is resolved in two steps. The
                                // first part is found on whereType, and the second part is then
                                // found on that field's complex type in the same schema.
                                if (elemName.Contains("/")) {
                                    ZenriNex.Schema.ElementField ff = whereType.FindField(elemName.Split('/')[0]);                                    
                                    field = whereType.OwnerSchema.FindElement(ff.ComplexType).FindField(elemName.Split('/')[1]);
                                }
                                else {
                                    field = whereType.FindField(elemName);
                                }
                                // _RecID is not declared in the schema, so a synthetic int field
                                // stands in, which makes the value render as a number.
                                if (elemName == "_RecID") {
                                    field = new ZenriNex.Schema.ElementField();
                                    field.PrimitiveDataType = typeof(int);
                                }

                                // The predicate and the full path are traced before throwing,
                                // because the exception message names only the unresolved field.
                                if (field == null) {
                                    owner.host.DebugTrace("GenerateWhereClause", "Bad where-clause for " + predicate.ToString() + " in " + whereType.Name);
                                    owner.host.DebugTrace("GenerateWhereClause", "For path: " + origPath.ToString());
                                    throw new ApplicationException(String.Format("The field {0} of the predicate cannot be resolved", elemName));
                                }
                                Type hintType = field.PrimitiveDataType;

                                string fname = elemName;
                                // Fields marked as RecID live in the _RecID column whatever their
                                // schema name.
                                if (field.SpecialField == ElementField.SpecialFieldOptions.RecID) {
                                    fname = "_RecID";
                                }

                                rhsval = null;
                                bool linkResolved = false;
                                // Foreign-link fields are compared on their name__RecID column
                                // against a record reference taken from the value. The value can
                                // be a non-empty string, a wrapper, a path or a literal. Its text
                                // is compiled as a path, and the ID of the last step becomes a
                                // uniqueidentifier cast, or Guid.Empty when that step has no ID.
                                // The text null or NULL, or a path without steps, gives NULL.
                                // Example: Customer=/Customers/Customer[ID=X] compares
                                // [alias].[Customer__RecID] with cast('X' as uniqueidentifier).
                                if (!string.IsNullOrEmpty(field.ForeignLink)) {   //check for null, empty, or not found
                                    if (lhs.RHS is string || lhs.RHS is ICeliumPathWrapper || lhs.RHS is CPathExpression || lhs.RHS is CPathLiteralConstant ) {
                                        if (!(lhs.RHS is string) || (lhs.RHS is string && (String)(object)lhs.RHS != "" )) {
                                            linkResolved = true;
                                            fname = fname + "__RecID";
                                            string trhs = null;
                                            if (lhs.RHS is CPathLiteralConstant)
                                                trhs = ((CPathLiteralConstant)lhs.RHS).Lit;
                                            else
                                                trhs = lhs.RHS.ToString();
                                            // Without scalar subquery support the comparison is
                                            // written with in instead of the item's comparator. A
                                            // NULL value switches back to the comparator, so
                                            // SqlGetComparator can turn it into IS or IS NOT.
                                            if (!owner.GetSupportedFeatures().SupportsScalarSubQueries) {
                                                isIn = true;
                                            }
                                            if (trhs == "null" || trhs == "NULL") {
                                                isIn = false;
                                                rhsval = "NULL";
                                            } else {
                                                trhs = trhs.Replace("\\\"", "\"");
                                                trhs = trhs.Replace("\\\"", "\"");
                                                CPathExpression da2 = CPathExpression.Compile(trhs);
                                                if (da2.GetLastPathItem() == null) {
                                                    rhsval = "NULL";
                                                } else {
                                                    string newrec = da2.GetLastPathItem().GetIDPredicate();
                                                    if (String.IsNullOrEmpty(newrec)) {
                                                        Guid tnull = Guid.Empty;
                                                        newrec = tnull.ToString();
                                                    }
                                                    rhsval = " cast('" + newrec.ToString().Replace("'", "''") + "' as uniqueidentifier)";
                                                }
                                            }
                                        }
                                    }
                                }

                                if (!linkResolved) {
                                    // Tagging-index fields always compare with LIKE, so * and ? in
                                    // the value act as wildcards. An empty or null value becomes
                                    // NOT LIKE '', and the empty-string rule below then adds an OR
                                    // ... IS NULL to that test.
                                    if (field.SpecialField == ElementField.SpecialFieldOptions.TaggingIndex) {
                                            lhs.Comparator = " LIKE ";
                                        if (string.IsNullOrEmpty((string)(object)lhs.RHS))
                                            lhs.Comparator = " NOT LIKE ";
                                        lhs.RHS = !string.IsNullOrEmpty((string)(object)lhs.RHS) ? ((object)lhs.RHS).ToString()??"" : "";
                                        rhsval = GetSqlValue(hintType, (string)(object)lhs.RHS);
                                    } else {
                                        rhsval = GetSqlValue(hintType, lhs.RHS);
                                        // The plain literal is computed first and then, for
                                        // encrypted fields, replaced by the literal of Encrypt
                                        // applied to the value. The LIKE guard matches only the
                                        // exact lowercase comparator text like.
                                        if (field.Encrypt) {
                                            if (lhs.Comparator == "like") {
                                                throw new ApplicationException("Cannot use LIKE operator on encrypted string fields");
                                            }
                                            rhsval = GetSqlValue(hintType, Encrypt((string)(object)lhs.RHS));
                                        }
                                    }
                                }

                                bool incNull = false;
                                bool excNull = false;

                                string wc = null;
                                string header = "";
                                bool subLookup = false;
                                // A sub-reference filters the current row by its children. The
                                // row's ID must appear among the Parent_<type>_<field> values of
                                // child rows whose sub-field satisfies the comparison. The closing
                                // parenthesis of that IN subquery is added after the comparison.
                                if (lhs.SubRef != null) {
                                    complexWhereFilter += " [" + tableAlias + "].[ID] IN (SELECT Parent_" + whereType + "_" + elemName + " FROM [" + owner.GetTableName(field.ComplexType) + "] WHERE ";
                                    wc = "[" + QuoteBracketedName(lhs.SubRef.LHS) + "] ";
                                } else {
                                    wc = " [" + tableAlias + "].[" + fname + "]";
                                }

                                // When an enumeration field is compared with its default value,
                                // NULL counts as that value. An opening parenthesis is added here.
                                // After the comparison, = gets OR ... IS NULL) and != gets AND ...
                                // IS NOT NULL). Empty strings, false booleans and Utility.NullDate
                                // get the same treatment below.
                                if (field.Restrictions != null && field.Restrictions.Enumeration != null && field.Restrictions.Enumeration.Length > 0 && rhsval == GetSqlValue(hintType, field.DefaultValue)) {
                                    if (lhs.Comparator == "!=")
                                        excNull = true;
                                    else
                                        incNull = true;
                                    wc = "(" + wc;
                                }

                                if (hintType == typeof(string)) {
                                    if ((rhsval == "''" || rhsval == null)) {
                                        if (lhs.Comparator == "!=")
                                            excNull = true;
                                        else
                                            incNull = true;
                                        wc = "(" + wc;
                                    }
                                }
                                if (hintType == typeof(bool)) {
                                    if (rhsval == "0") {
                                        if (lhs.Comparator == "!=")
                                            excNull = true;
                                        else
                                            incNull = true;
                                        wc = "(" + wc;
                                    }
                                }
                                // The rendered date literal has its quotes trimmed and is parsed
                                // back with the invariant culture, the same culture GetSqlValue
                                // used to format it, so it can be compared with Utility.NullDate.
                                if (hintType == typeof(DateTime)) {
                                    if (rhsval != null) {
                                        DateTime tdtm = DateTime.Parse(rhsval.ToString().Trim('\''), System.Globalization.CultureInfo.InvariantCulture);
                                        if (tdtm.Equals(Radeo.Utilities.Utility.NullDate)) {
                                            if (lhs.Comparator == "!=")
                                                excNull = true;
                                            else
                                                incNull = true;
                                            wc = "(" + wc;
                                        }
                                    }
                                }

                                // Example: for a string field Name compared with = to an empty
                                // value, wc is "( [Cus1].[Name]". The result is "(
                                // [Cus1].[Name]=''OR  [Cus1].[Name] IS NULL)". wc.Substring(1)
                                // drops the added parenthesis so it is not repeated in the null
                                // test.
                                complexWhereFilter += wc + (isIn?" in ":SqlGetComparator(lhs.Comparator, ref rhsval)) + rhsval;

                                if (incNull) {
                                    complexWhereFilter += "OR " + wc.Substring(1) + " IS NULL)";
                                }

                                if (excNull) {
                                    complexWhereFilter += "AND " + wc.Substring(1) + " IS NOT NULL)";
                                }

                                CPathPredicateItem lastItem = predStringIdx==predItems.Count-1? null : (CPathPredicateItem)predItems[predStringIdx + 1];
                                if (lhs.SubRef != null)
                                    complexWhereFilter += ") ";

                                predStringIdx++;
                            } // each LHS item
                        }
                        // Each group is parenthesised so its ORs bind before the ANDs that join
                        // the groups.
                        whereClause.Append("(" + complexWhereFilter + ")");
                    } // predGroup
                }
            }
            // The tag intersect filter is added only when navigation crossed more than one tag
            // step and tag processing was not switched off.
            if (tagOptions != null && tagOptions.NeedsIntersect && tagOptions.TagProcessing) {
                AddWhereTagProcessing(origPath, currPath, tableAlias, sqlParams);                
            }
        }

        /// <summary>
        /// Appends a condition that the row's record id lies in the intersection of one subquery
        /// per tag step. There is one subquery for each path length from PathStartPos up to
        /// PathEndPos minus one. Each subquery reuses the current path, with the first tag step's
        /// predicate replaced by the ID from the matching original step. It selects through the
        /// owner's GetSelect and maps the results through the association table, or through the
        /// drilldown table, to the referenced record ids. Example: start 2 and end 4 give two
        /// subqueries joined by intersect.
        /// </summary>
        internal void AddWhereTagProcessing(CPathExpression origPath, CPathExpression currPath, string tableAlias, List<IDbDataParameter> sqlParams) {
            string aliasName = null;

            // Without a drilldown, the tested column is _RecID on the tag table's alias. With a
            // drilldown, it is <ref>__RecID on the current table alias, because the format joins
            // the reference name to _RecID with another underscore.
            if (tagOptions.NonTagListFieldCount == 0) {
                aliasName = String.Format("[{0}]", GetAlias(owner.GetTableName(tagOptions.TagDbCType.Name)));
            } else {
                aliasName = "[" + tableAlias + "]";
            }

            if (this.where.Length > 0)
                this.where.Append(" AND ");

            if (tagOptions.NonTagListFieldCount > 0) {
                this.where.Append(string.Format("{0}.{1}_{2} in (", aliasName, tagOptions.NonTagListFieldRef, "_RecID"));                
            } else {
                this.where.Append(string.Format("{0}.{1} in (", aliasName, "_RecID"));
            }

            StringBuilder sb3 = new StringBuilder();

            // The path is cloned so the caller's collapsed path keeps its predicates. Each loop
            // pass overwrites the predicate at the first tag step of the clone.
            CPathExpression newPath = currPath.Clone();

            Schema.ComplexType selectType = null;
            // Without a drilldown, the subquery path continues into the associated tags field and
            // selects from the tag type. Otherwise it selects from the current type.
            if (tagOptions.NonTagListFieldCount == 0) {                
                newPath.AddPath(tagOptions.AssociatedTagsField);
                selectType = tagOptions.TagDbCType;

            }
            else {
                selectType = currentType;
            }

            for (int i = tagOptions.PathStartPos - 1; i < tagOptions.PathEndPos - 1; i++) {
                CPathItem ci = origPath.Path[i];
                newPath.Path[tagOptions.PathStartPos - 1].ClearPredicates();
                newPath.Path[tagOptions.PathStartPos - 1].GetPredicate().AddPredicate("ID", ci.GetPredicate().GetValue("ID"));
                string xg = null;

                if (tagOptions.NonTagListFieldCount == 0) {
                    string tbl = NewAlias(owner.GetTableName(tagOptions.AssociatedTagsType.Name));
                    xg = String.Format("select [{0}_{1}] from [{2}] AS [{3}] where [{1}] in ({4})", tagOptions.AssociatedTagsFieldRefField, "_RecID", owner.GetTableName(tagOptions.AssociatedTagsType.Name), tbl, owner.GetSelect(null, selectType, newPath, true));
                } else {
                    string tbl = NewAlias(owner.GetTableName(tagOptions.NonTagListFieldType.Name));
                    xg = String.Format("select [{0}_{1}] from [{2}] AS [{3}] where [{1}] in ({4})", tagOptions.NonTagListFieldRef, "_RecID", owner.GetTableName(tagOptions.NonTagListFieldType.Name), tbl, owner.GetSelect(null, selectType, newPath, true));
                }
                sb3.Append(xg);

                // The intersect separator is placed only between subqueries, never after the last
                // one.
                if (i + 1 < tagOptions.PathEndPos - 1) {
                    sb3.Append(" intersect ");
                }
            }
            this.where.Append(sb3.ToString() + ")");
            // When the drilldown step carried an ID, PrepareRealizeProcessTagOptions moved that ID
            // into NonTagListFieldPredValue. Here it is applied to the drilldown table's ID
            // through a parameter from owner.AddParam.
            if (tagOptions != null && tagOptions.TagProcessing && tagOptions.NonTagListFieldPredValue != null) {
                string alias = GetAlias(owner.GetTableName(tagOptions.NonTagListFieldType.Name));

                this.where.Append(String.Format(" and [{0}].ID = {1}", alias, owner.AddParam(sqlParams, tagOptions.NonTagListFieldPredValue)));
            }
        }

        /// <summary>
        /// Doubles every closing bracket so a name stays a single identifier inside [...]. For
        /// example, a]b becomes a]]b and is written [a]]b]. Opening brackets need no change.
        /// </summary>
        private static string QuoteBracketedName(string name) {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Maps a stored field name to its configured new name through the table's translation. An
        /// untranslated table or field returns the name unchanged.
        /// </summary>
        private string TranslateToUserName(string table, string childName) {
            BaseSqlAdapter2.TranslationSettings.TableTranslation tt = (BaseSqlAdapter2.TranslationSettings.TableTranslation)owner.TranslationConfig.TableTranslations[table];
            if (tt == null)
                return childName;
            BaseSqlAdapter2.TranslationSettings.TableTranslation.FieldTranslation ft = (BaseSqlAdapter2.TranslationSettings.TableTranslation.FieldTranslation)tt.FieldTranslations[childName];
            if (ft == null)
                return childName;
            return ft.NewField;
        }

        #region Source events

        /// <summary>
        /// Handles one navigation step, and steps must arrive in path order after a reset. It
        /// records the step and its predicate in PathSoFar and translates the child name relative
        /// to the current type. On the first call it emits the root select. It then moves
        /// currentType to the child's complex type and gives that type's table an alias. Unknown
        /// and primitive children throw. Tag-list steps, and the one step allowed after them,
        /// update tagOptions.
        /// </summary>
        private void Source_NavigateRequest(QuerySource source, string childname, CPathPredicate predicate, QuerySourceImpl.QueryRequestDetails req) {
            try {
                if (PathSoFar == null)
                    PathSoFar = new CPathExpression();
                PathSoFar.AddPath(childname);
                PathSoFar.Path[PathSoFar.Path.Length - 1].Predicate = predicate;
                string origName = childname;

                // Before the first step currentType may still be null, in which case the root
                // type's name is used for translation.
                string dbtype = this.Config.GetDatabaseSchema(owner.host).Root.Name;
                if (this.currentType != null)
                    dbtype = this.currentType.Name;
                string newname = TranslateToSqlName(new FieldReference(dbtype, childname), dbtype, childname);
                childname = newname;


                // The first step writes a select over the root table with a *** placeholder and
                // lock hints. It then pins currentType to the root so the child lookup below
                // resolves against it.
                if (!doneRoot) {
                    this.doneRoot = true;
                    string dbname = NewAlias(owner.GetTableName(dbtype));
                    sql = "select *** from [" + owner.GetTableName(dbtype) + "] as "+dbname+ GetLocks(req, currentType) + " ";
                    currentType = this.Config.GetDatabaseSchema(owner.host).Root;
                }

                ZenriNex.Schema.ElementField field = currentType != null? this.currentType.FindField(childname):null;
                this.currentField = field;
                if (field == null) {
                    throw new ApplicationException(String.Format("The child {0} could not be resolved in {1}", childname, this.currentType.Name));
                }
                if (field.IsTypePrimitive) {
                    throw new System.NotImplementedException("Resolved to primitive type which is not supported");
                }

                Schema.ComplexType ct = currentType;
                string origAlias = currentType.Name + "." + newname;
                string srcName = currentType.Name;
                this.currentType = this.currentType.OwnerSchema.FindElement(field.ComplexType);

                if (currentType == null) {
                    throw new ApplicationException(String.Format("Unable to resolve type {0} of {1}", field.ComplexType, srcName));
                }
          
                string tableName = NewAlias(owner.GetTableName(currentType.Name));

                // A step belongs to the tag run when the field is a tag list or points to the same
                // type as the first tag step. The first such step records the start position, the
                // tag type and the association type. It also finds the association field marked
                // TaggingPrimaryKeyReference and throws if there is none. Later steps mark the
                // path for collapsing. Every tag step moves PathEndPos, and the whole path is
                // flagged for intersect once start and end differ.
                if (field.IsTagList || (tagOptions != null && field.ComplexType == tagOptions.TagDbCType.Name)) {
                    if (tagOptions == null) {
                        tagOptions = new TagConfig();
                        tagOptions.HasTagList = true;
                        tagOptions.PathStartPos = PathSoFar.Path.Length;
                        tagOptions.TagDbCType = currentType;
                        tagOptions.AssociatedTagsField = field.AssociatedTagsField;                        
                        tagOptions.AssociatedTagsType = currentType.OwnerSchema.FindElement(currentType.FindField(field.AssociatedTagsField).ComplexType);
                        foreach (Schema.ElementField ef in tagOptions.AssociatedTagsType) {
                            if (ef.SpecialField == Schema.ElementField.SpecialFieldOptions.TaggingPrimaryKeyReference) {
                                tagOptions.AssociatedTagsFieldRefField = ef.Name;
                                break;
                            }
                        }
                        if (tagOptions.AssociatedTagsFieldRefField == null) {
                            throw new ApplicationException("Invalid tag database configuration. The associated tag drilldown must have a tag reference field.");
                        }
                        tagOptions.AssociatedTagProcessing = false;
                    }
                    else {
                        tagOptions.NeedsTagPathCollapse = true;
                    }
                    tagOptions.PathEndPos=PathSoFar.Path.Length;                    
                    if (tagOptions.PathStartPos != tagOptions.PathEndPos) {
                        tagOptions.NeedsIntersect = true;
                    }
                    // IsSequence reflects only the latest step: true when that step has no
                    // predicate items.
                    if (predicate == null || predicate.Items == null || predicate.Items.Length == 0) {
                        tagOptions.IsSequence = true;
                    }
                    else {
                        tagOptions.IsSequence = false;
                    }
                } else if (tagOptions != null) {
                    if (childname == this.tagOptions.AssociatedTagsField) {
                        this.tagOptions.TagProcessing = false;
                    }
                    if (tagOptions.PathStartPos != tagOptions.PathEndPos) {
                        tagOptions.NeedsIntersect = true;
                    }
                    if (predicate == null || predicate.Items == null || predicate.Items.Length == 0) {
                        tagOptions.IsSequence = true;
                    } else {
                        tagOptions.IsSequence = false;
                    }
                    tagOptions.NonTagListFieldCount++;
                    tagOptions.AssociatedTagProcessing = true;
                    if (tagOptions.NonTagListFieldCount > 1)
                        throw new ApplicationException("Invalid query path. Drilldowns from tag database root currently cannot exceed one");
                    foreach (Schema.ElementField ef in currentType.Fields.Values) {
                        if (ef.SpecialField == Schema.ElementField.SpecialFieldOptions.TaggingPrimaryKeyReference) {
                            this.tagOptions.NonTagListFieldRef = ef.Name;
                            this.tagOptions.NonTagListFieldType = currentType;
                            break;
                        }
                    }
                    if (tagOptions.NonTagListFieldRef == null) {
                        throw new ApplicationException("Invalid query path. The drilldown from the tag database must have a foreign link field with a special type of 'TagReference'");
                    }
                }

                    this.old_currentType = this.currentType;
                    this.old_field = childname;
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Returns the table hint text written after a table alias. When the global ActionSender
        /// has ReadLocks off, every read gets with (nolock). Otherwise a null request or a RowLock
        /// default gives no hint, and any other value maps through LockHintName, so Update gives
        /// with (updlock).
        /// </summary>
        internal string GetLocks(QuerySourceImpl.QueryRequestDetails req, Schema.ComplexType ctype ) {
            if (Radeo.Utilities.Utility.ActionSender.ReadLocks == false)
                return " with (nolock) ";
            string ret = req == null || req.DefaultLock == QuerySourceImpl.QueryRequestDetails.LockHint.RowLock ? "" : " with (" + LockHintName(req.DefaultLock) + ") ";
            return ret;
        }

        /// <summary>
        /// Maps each listed lock hint to its SQL Server table hint text, for example
        /// SerializedAccess to serializable. Values not listed return null.
        /// </summary>
        static string LockHintName(QuerySourceImpl.QueryRequestDetails.LockHint hint) {

            string lockS = null;
            switch (hint) {
                case QuerySourceImpl.QueryRequestDetails.LockHint.ReadUncommittedAndFirstRow:
                    lockS = "rowlock,xlock";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.FastFirstRow:
                    lockS = "fastfirstrow";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.Manual:
                    lockS = "nolock";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.PageLock:
                    lockS = "pagelock";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.ReadCommitted:
                    lockS = "readcommitted";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.ReadUncommitted:
                    lockS = "readuncommitted";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.RowLock:
                    lockS = "rowlock";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.SerializedAccess:
                    lockS = "serializable";
                    break;

                case QuerySourceImpl.QueryRequestDetails.LockHint.Update:
                    lockS = "updlock";
                    break;
            }
            return lockS;
        }

        /// <summary>
        /// Executes a select and converts its rows into XmlInfoSet nodes of currentType. Parameters
        /// are attached in list order. A 120-second timeout is set when the owner supports
        /// timeouts. Each kept column is stored by its result name, with Guids turned into strings.
        /// Any failure is traced with the message, connection details and stack, then rethrown
        /// wrapped in an ApplicationException. The connection is closed in every case. Count
        /// subqueries run afterwards, once per row.
        /// </summary>
        private IDataSource RunSql(string sql, bool isSequence, int skipRows, List<IDbDataParameter> sqlParams, System.Collections.Hashtable subqueries, bool getRawResults, bool includeRecIDs) {
            if (Radeo.Utilities.Utility.ActionSender != null && Radeo.Utilities.Utility.ActionSender.LogDatabase)
                owner.host.DebugTrace("SQL-TRACE", sql);
            DateTime t1 = DateTime.Now;

            System.Data.IDbConnection conn = null;
            XmlSequence seq = new XmlSequence();
            try {
                seq.Schema = this.Config.GetDatabaseSchema(owner.host);
                seq.SchemaElementName = this.currentType.Name;
                conn = null;
                conn = owner.NewConnection();
                // When the owner returns no connection, an empty sequence comes back instead of an
                // error.
                if (conn == null) {
                    return seq;
                }
                using (IDbCommand cmd = owner.CreateCommand(sql, conn, owner.GetCurrentTxn())) {
                    if (owner.GetSupportedFeatures().SupportsTimeout) {
                        cmd.CommandTimeout = 120;
                    }
                    if (sqlParams != null) {
                        foreach (IDbDataParameter param in sqlParams) {
                            cmd.Parameters.Add(param);
                        }
                    }
                    owner.LogCommand(cmd);
                    DbDataReader reader = null;
                    int count = 0;
                    try {
                        try {
                            reader = (DbDataReader)cmd.ExecuteReader();
                        } catch (SqlException) {
                            throw;
                        }
                        XmlInfoSet xis;
                        while (reader.Read()) {
                            // skipRows is counted down once per row, and a row is kept once it
                            // goes negative. With skipRows 2, rows one and two are dropped and the
                            // third is the first kept.
                            skipRows--;
                            if (skipRows < 0) {
                                xis = new XmlInfoSet(this.Config.GetDatabaseSchema(owner.host), currentType.Name, 0);
                                System.Collections.Hashtable tmpBulk = new System.Collections.Hashtable(reader.FieldCount);
                                for (int i = 0; i < reader.FieldCount; i++) {
                                    object v = reader.GetValue(i);
                                    string l = reader.GetName(i);
                                    // When subqueries are present, record-id and parent columns
                                    // are kept even if the caller did not ask for record ids.
                                    bool inclRecIDs = includeRecIDs;
                                    if (subqueries != null)
                                        inclRecIDs = true;
                                    if (getRawResults || SqlQuerySession2.IncludeField(v, l, inclRecIDs)) {
                                        if (v is Guid) {
                                            v = v.ToString();
                                        }
                                        tmpBulk[l] = v;
                                    }
                                }
                                xis.SetBulk(tmpBulk);
                                seq.Add(xis);
                            }
                        }
                    } finally {
                        if (reader != null)
                            reader.Close();
                    }
                }
                owner.FillInReferenceNumbers(seq);
                
            } catch (Exception ex) {
                owner.host.DebugTrace("SQLServer", String.Format("Unable to retrieve data from the SQL database. {0}\r\n\r\n{1}", ex.Message, owner.GetConnectionStringSafe() + "\r\n\r\n" + ex.ToString()));
                throw new ApplicationException("Database returned an error: "+ex.Message,ex);
            } finally {
                if (conn != null) {
                    owner.CloseConn(conn);
                }
            }
            // Set when PrepareRealize stored count statements in the subqueries table instead of
            // embedding them. For each row and each stored statement, the row's ID replaces *** as
            // a uniqueidentifier cast. The statement is then run, and its Column1 value is stored
            // as an int under the statement's key. Rows without an ID are skipped.
            if (subqueries != null && subqueries.Count > 0) {
                foreach (XmlInfoSet xis in seq) {
                    foreach (DictionaryEntry i in subqueries) {
                        string nested = i.Value.ToString();
                        object recID = xis.GetChildData("ID");
                        string recIDString = recID == null ? null : recID.ToString();
                        recIDString = "cast ('" + recIDString + "' as uniqueidentifier)";
                        if (recID != null) {
                            IDataSourceNode val = RunSql(nested.Replace("***", recIDString), false, 0, new List<IDbDataParameter>(), null, false, false) as IDataSourceNode;
                            if (val!=null) 
                                xis.InternalSet(i.Key.ToString(), int.Parse(((IDataSource)val).GetChildData("Column1").ToString()));
                        }
                    }
                }
            }
            // Several rows, or isSequence, give the whole sequence. Exactly one row gives that
            // node alone. No rows give the empty sequence.
            if (seq.Count > 1 | isSequence)
                return seq;
            else if (seq.Count == 1)
                return seq[0] as IDataSource;
            return seq;
        }

        /// <summary>
        /// Decides which result columns become node data. DBNull values, array values such as
        /// byte[], __BLOB columns, UNQ_Parent_ columns and _SK_ sort-key columns are dropped.
        /// Unless leaveRecIDs is set, _RecID, Parent_ and __RecID columns are dropped too. _RecID
        /// is then re-included unconditionally, so it is kept in every case, even when its value is
        /// DBNull.
        /// </summary>
        internal static bool IncludeField(object val, string name, bool leaveRecIDs) {
            bool include = true;
            if (val == DBNull.Value)
                include = false;
            else if (val != null && val.GetType().IsArray) {
                include = false;
            } else if (name.EndsWith("__BLOB")) {
                include = false;
            }  else if (name.StartsWith("UNQ_Parent_") || name.StartsWith("_SK_")) {
                include = false;
            }

            if (include && !leaveRecIDs) {
                if (name == "_RecID" || name.StartsWith("Parent_") || name.EndsWith("__RecID")) {
                    include = false;
                }
            }
            if (name == "_RecID") {
                include = true; //Make an exception
            }
            return include;
        }


        /// <summary>
        /// Reverses the configured translation. If any field translation of the table has userName
        /// as its new name, the old name is returned. Failing that, the owner's translatedFields
        /// map, keyed table.name, yields table.original, and the text after the first dot is used.
        /// Any other name is returned unchanged.
        /// </summary>
        private string TranslateToSqlName(FieldReference fref, string table, string userName) {
            BaseSqlAdapter2.TranslationSettings.TableTranslation tt = (BaseSqlAdapter2.TranslationSettings.TableTranslation)owner.TranslationConfig.TableTranslations[table];
            if (tt != null) {
                foreach (BaseSqlAdapter2.TranslationSettings.TableTranslation.FieldTranslation ft in tt.FieldTranslations.Values) {
                    if (ft.NewField == userName)
                        return ft.OldField;
                }
            }

            //Find the "original" field name
            string lookup = table + "." + userName;

            if (owner.translatedFields.Contains(lookup)) {
                string orig = (string)owner.translatedFields[lookup];

                return orig.Split('.')[1];
            }
            return userName;
        }

        /// <summary>
        /// Produces the result for the navigated path. A type with an access script runs it first,
        /// then realizes again with external data disallowed. A type with an external data source
        /// is answered from that source's cache. The root path gives an empty root node unless
        /// descendants are requested. Back-link requests become a descendants snapshot query.
        /// Everything else is prepared and run as SQL, record ids are stripped unless requested,
        /// and types with files have their file requests processed.
        /// </summary>
        private void Source_RealizeRequest(QuerySource source, CPathExpression path, QueryRequestDetails requestDetails, out QueryResponse response) {
            if (currentType != null && !String.IsNullOrEmpty(currentType.ExternalDataSourceAccessScript)) {
                // A null request skips both checks. Otherwise the request and the global
                // AllowExternalDataSources flag must both allow external data.
                if (requestDetails == null || (requestDetails != null && requestDetails.AllowExternalData && Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources)) {
                    ActionReturn ret = null;
                    try {
                        // The script runs only when the last step has no predicate. During the run
                        // the global AllowExternalDataSources flag is false and
                        // PermissioningEnabled is off. Permissioning is restored from its saved
                        // value, while AllowExternalDataSources is set to true afterwards whatever
                        // it was before. Failures, including an unsuccessful ActionReturn thrown
                        // here, are only traced.
                        if (!path.GetLastPathItem().HasPredicate()) {
                            Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources = false;
                            string err = null;
                            // Script runs that lock the same complex type object are serialised.
                            lock (this.currentType) {
                                bool secSetting = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
                                try {
                                    Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false; //turns off
                                    ret = owner.host.RunScript(null, currentType.ExternalDataSourceAccessScript, owner, path.ToString(), null, false, new string[] { }, ref err, null);
                                    if (!ret.Successful) {
                                        throw ret;
                                    }
                                }
                                finally {
                                    Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = secSetting;
                                }
                            }

                        }
                    } catch (Exception ex) {
                        owner.host.DebugTrace("SqlServer2", "Access script failed: " + ex.ToString());
                    } finally {
                        Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources = true;
                    }
                    if (requestDetails == null)
                        requestDetails = new QueryRequestDetails();
                    requestDetails.AllowExternalData = false;
                    this.Source_RealizeRequest(source, path, requestDetails, out response);
                }
            }
            if (currentType != null && !String.IsNullOrEmpty(currentType.ExternalDataSource)) {
                if (requestDetails == null || (requestDetails != null && requestDetails.AllowExternalData)) {
                    response = this.ProcessExternalDataSourceQuery(path, requestDetails);
                    return;
                }
            }

            response = new QueryResponse();
            if (path.ToString() == "/") {
                if (requestDetails == null || (requestDetails != null && !requestDetails.GetDescendents)) {
                    XmlInfoSet res = new XmlInfoSet();
                    res.Schema = this.Config.GetDatabaseSchema(owner.host);
                    res.SchemaElementName = res.Schema.Root.Name;
                    response.Result = res;
                    return;
                }
            }

            // Finds records of ForeignTable whose ForeignField points at this path, as a
            // descendants query from the root. ForeignRecordID narrows the result through an
            // ID:_bl item, which the colon grouping in GenerateWhereClause keeps in its own OR
            // group.
            if (requestDetails.GetBackLinks) {
                if (requestDetails.ForeignField == null) {
                    throw new ApplicationException("The back links path could not be resolved");
                }
                QueryRequestDetails qrd = new QueryRequestDetails();
                qrd.GetDescendentsType = requestDetails.ForeignTable.Name;
                qrd.GetDescendentsPredicate = new CPathPredicate();
                qrd.GetDescendentsPredicate.AddPredicate(requestDetails.ForeignField, path.ToString());
                if (requestDetails.ForeignRecordID != null) {
                    qrd.GetDescendentsPredicate.AddPredicate("ID:_bl", requestDetails.ForeignRecordID);
                }
                qrd.GetDescendents = true;
                qrd.Path = CPathExpression.Compile("/");
                response.Result = owner.host.RunSnapshotQuery(owner.StartSession(), CPathExpression.Compile("/"), qrd) as IDataSourceSequence;
                return;
            }

            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
            System.Collections.Hashtable subqueries = null;
            if (!owner.GetSupportedFeatures().SupportsSqlVariables) {
                subqueries = new System.Collections.Hashtable();
            }
            if (requestDetails != null && requestDetails.GetDescendents) {
                response.Result = ProcessDeepDescendentsQuery(path, requestDetails);
            } else {
                PrepareRealize(path, currentType, requestDetails, true, true, sqlParams, subqueries, false);
                bool realSeq = false;
                // The result is a sequence only when the last field is declared a sequence and the
                // last step has no predicate. Otherwise RunSql returns a lone node when exactly
                // one row comes back.
                if (currentField != null && currentField.Sequence && ! path.GetLastPathItem().HasPredicate()) {
                    realSeq = true;
                }
                response.Result = RunSql(sql, realSeq, requestDetails.StartingAtRow, sqlParams, subqueries, false, requestDetails.IncludeRecIDs);
            }
            if (!requestDetails.IncludeRecIDs) {
                RemoveRecIDs(response.Result as IDataSource);
            }
            if (this.currentType.HasFiles) {
                owner.helper.ProcessFileRequests(response.Result as IDataSource, requestDetails);
            }
		}

        /// <summary>
        /// Removes _RecID from a node, or from each node of a sequence in turn. Only the top level
        /// of each node is touched; nested child data is not visited.
        /// </summary>
        private void RemoveRecIDs(IDataSource node) {
            if (node is IDataSourceNode) {
                ((IDataSourceNode)(object)node).Unset("_RecID");                
            } else {
                foreach (IDataSourceNode child in (node as IDataSourceSequence)) {
                    RemoveRecIDs(child);
                }
            }
        }

        /// <summary>
        /// Fetches every record of GetDescendentsType stored under path by matching the encoded
        /// _Path prefix, which is the deep mode of PrepareRealize. Keys are ensured on the path
        /// first. Types whose name starts with BL_ give an empty sequence without querying. Each
        /// row's _Path and _Path2 are joined and decoded into the node's Path, then removed from
        /// the data. Reference numbers are filled in last.
        /// </summary>
        private IDataSourceSequence ProcessDeepDescendentsQuery(CPathExpression path, QueryRequestDetails requestDetails) {
            path.EnsurePathHasKeys(owner.host, owner, true, true);
            requestDetails.ExpectedType = requestDetails.ExpectedType.OwnerSchema.FindElement(requestDetails.GetDescendentsType);
            if (requestDetails.ExpectedType.Name.StartsWith("BL_")) {
                ZenriNex.XmlSequence bls = new XmlSequence();
                bls.Schema = requestDetails.ExpectedType.OwnerSchema;
                bls.SchemaElementName = requestDetails.ExpectedType.Name;
                return bls;
            }
            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
            System.Collections.Hashtable subqueries = null;
            if (!owner.GetSupportedFeatures().SupportsSqlVariables) {
                subqueries = new System.Collections.Hashtable();
            }
            // Registers an alias for the descendants table, because PrepareRealize only looks
            // aliases up and would otherwise get null.
            string rootAlias = NewAlias(owner.GetTableName(requestDetails.GetDescendentsType));
            PrepareRealize(path, currentType.OwnerSchema.FindElement(requestDetails.GetDescendentsType), requestDetails, true, true, sqlParams, subqueries, true);

            IDataSourceSequence result = RunSql(sql, true, requestDetails.StartingAtRow, sqlParams, subqueries, false, requestDetails.IncludeRecIDs) as IDataSourceSequence;
            
            // Each node is retagged with the descendants type, and the sequence takes the same
            // element name.
            foreach (IDataSourceNode node in (result as IDataSourceSequence)) {
                (node as IProvidesSchema).SchemaElementName = requestDetails.GetDescendentsType;
                (result as IProvidesSchema).SchemaElementName = (node as IProvidesSchema).SchemaElementName;
                object path1 = (object)((IDataSource)node).GetChildData("_Path");
                object path2 = (object)((IDataSource)node).GetChildData("_Path2");
                if (path2 != null) {
                    path1 += ((string)path2);
                }
                if (path1 != null) {
                    ((IDataSource)node).Path = BaseSqlAdapter2.DecodePath(path1.ToString()).ToString();
                }
                node.Unset("_Path");
                node.Unset("_Path2");
            }
            owner.FillInReferenceNumbers(result);
            return result;
        }


        QueryResponse ProcessExternalDataSourceQuery(CPathExpression path, QueryRequestDetails requestDetails) {
            SetUpExternalDataSourceCache(owner.host, currentType);
            QueryResponse response = new QueryResponse();
            response.Result = currentType.ExternalDataSourceCache.Query(path, requestDetails);
            return response;
        }

        /// <summary>
        /// Creates the external data source for a type on first use. It resolves the source through
        /// the host, initialises it with the host and type, and stores it on the complex type, so
        /// later calls for that type reuse it.
        /// </summary>
        public static void SetUpExternalDataSourceCache(IQueryEngineHost host, ZenriNex.Schema.ComplexType currentType) {
            if (currentType.ExternalDataSourceCache == null) {
                ICelExternalDataSource cedc = ((host.Resolve(currentType.ExternalDataSource) as IServiceProvider).GetService(null) as ICelExternalDataSource);
                cedc.InitializeDataSource(host, currentType);
                currentType.ExternalDataSourceCache = cedc;
            }
        }

        /// <summary>
        /// Rebuilds sql for ctype. The tag collapse, when active, rewrites path first. The select
        /// gets lock hints, a field list and an optional TOP, and sort handling adds order-by text
        /// and possibly outer apply joins. The where part is built from the predicate clause, the
        /// _Path prefix in deep mode, or the parent-link column, joined with and. Group by and
        /// order by come last. The order matters because later steps fill the *** placeholder and
        /// append to sql.
        /// </summary>
        internal void PrepareRealize(CPathExpression path, ZenriNex.Schema.ComplexType ctype, QueryRequestDetails requestDetails, bool allowSort, bool orderByPrefixTables, List<IDbDataParameter> sqlParams, System.Collections.Hashtable subqueries, bool deep) {
            if (requestDetails.ChangesOnly) {
                throw new NotSupportedException("This provider does not support requesting only changed records");
            }
            CPathExpression origPath = path;

			if (tagOptions != null && tagOptions.TagProcessing)
                origPath = PrepareRealizeProcessTagOptions(path, origPath);

            // The table must already have an alias from navigation or the caller, because it is
            // only looked up here.
            string tableAlias = GetAlias(owner.GetTableName(ctype.Name));
            this.sql = string.Format("select *** from [{0}] as {1}{2} ", owner.GetTableName(ctype.Name), tableAlias, GetLocks(requestDetails, ctype));

            List<string> groupBys;
			string strFields;
			bool hasAggregates;
			bool hasGroup;
			tableAlias = ProcessFieldList(ctype, requestDetails, subqueries, tableAlias, out groupBys, out strFields, out hasAggregates, out hasGroup);

            // TOP covers the skipped rows plus one more row than requested, since RunSql discards
            // the skipped rows itself. Example: RowsToReturn 10 from StartingAtRow 20 gives TOP
            // 31.
            if (requestDetails.RowsToReturn > 0) {
                this.sql = sql.Replace("***", owner.SqlTop(requestDetails.RowsToReturn + requestDetails.StartingAtRow + 1) + " ***");
            }
            System.Text.StringBuilder sb = new StringBuilder();
			
            SortColumn[] sort = null;
            // A preferred sort from the request wins. Otherwise the expected type's default sort
            // applies.
            if (requestDetails.PreferredSort != null && requestDetails.PreferredSort.Length > 0) {
                sort = requestDetails.PreferredSort;
            } else if (requestDetails.ExpectedType != null) {
                sort = requestDetails.ExpectedType.DefaultSort;
            }

            System.Text.StringBuilder scalarSortSQL = new StringBuilder();
            // Ordering is skipped entirely when aggregates are present. Without scalar subquery
            // support, sort keys for restricted fields come back as outer apply text, which is
            // appended after the table.
            if (sort != null && !hasAggregates)
                strFields = GenerateOrderBySQL(ctype, strFields, sb, sort, allowSort, orderByPrefixTables, owner.GetSupportedFeatures().SupportsScalarSubQueries ? null : scalarSortSQL);

            this.sql = this.sql.Replace("***", strFields);
            if (scalarSortSQL.Length > 0) {
                this.sql = this.sql + " " + scalarSortSQL.ToString().Trim(',');
            }

            
            this.sql += " where ";
            bool tag_processing_needs_to_be_added_to_where_clause = true;
            // In deep mode AddWhere is told to drop ID equality items.
            if (deep)
                tag_processing_needs_to_be_added_to_where_clause = false;

            // For descendants requests, the predicate comes from GetDescendentsPredicate and
            // fields are resolved on GetDescendentsType.
            CPathPredicate thepred = path.GetLastPathItem() == null ? null : path.GetLastPathItem().GetPredicate();
            if (requestDetails.GetDescendents) {
                thepred = requestDetails.GetDescendentsPredicate;
            }
            ZenriNex.Schema.ComplexType preType = this.currentType;
            if (requestDetails.GetDescendentsType != null) {
                preType = this.currentType.OwnerSchema.FindElement(requestDetails.GetDescendentsType);
            }
            if ((path.GetLastPathItem() != null && path.GetLastPathItem().GetPredicate() != null) || (tagOptions != null && tagOptions.TagProcessing || requestDetails.GetDescendentsPredicate != null)) {
                AddWhere(preType, origPath, path, thepred, GetAlias(owner.GetTableName(ctype.Name)), requestDetails, sqlParams, tag_processing_needs_to_be_added_to_where_clause);
            }
            if (deep) {
                // % in the encoded path is bracketed so LIKE treats it literally, and a trailing %
                // matches every deeper row. An encoding of 449 or more characters is split: the
                // first 448 go against _Path with no wildcard, and the rest plus % go against
                // _Path2. Example: 500 characters give _Path like the first 448 and _Path2 like
                // the last 52 followed by %.
                string encodedPath = owner.EncodePath(path, null, false, false).Replace("%","[%]");
                string additionalCriterion = "";
                if (encodedPath.Length >= 449) {
                    additionalCriterion = encodedPath.Substring(448) + "%";
                    encodedPath = encodedPath.Substring(0, 448);
                } else {
                    encodedPath = encodedPath + "%";
                }
                this.sql = this.sql + GetAlias(owner.GetTableName(ctype.Name)) + "._Path like " + GetSqlValue(typeof(string), encodedPath) + " ";
                if (additionalCriterion != "") {
                    this.sql = this.sql + "AND " + GetAlias(owner.GetTableName(ctype.Name)) + "._Path2 like " + GetSqlValue(typeof(string), additionalCriterion) + " ";
                }
                
                if (this.where.Length > 0) {
                    this.sql = this.sql + " and ";
                }
            }
            // A plain child query whose last step has no ID is restricted to children of the
            // parent record. The Parent_<parentType>_<field> column must equal the parent step's
            // ID, and the owner is asked to fill in keys when the path lacks one. Top-level lists
            // compare Parent_Database_<field> with Guid.Empty instead.
            if (path.GetLastPathItem() != null  && path.GetLastPathItem().GetIDPredicate() == null && !deep) {

                List<Schema.ElementField> fromPath = new List<ZenriNex.Schema.ElementField>();
                Schema.ElementField ef = null;
                Schema.ComplexType parentCType = null;
                Schema.ComplexType eType = path.GetCType(ctype.OwnerSchema, out ef, fromPath);
                ef = fromPath[fromPath.Count - 1];

                if (fromPath.Count > 1) {
                    parentCType = fromPath[fromPath.Count - 1].Parent;
                    string id = path.Path[path.Path.Length - 2].GetIDPredicate();
                    if (id == null) {
                        path.EnsurePathHasKeys(owner.host, owner, true, false);
                        id = path.Path[path.Path.Length - 2].GetIDPredicate();
                        if (id == null) {
                            id = Guid.NewGuid().ToString();
                        }
                    }
                    List<Schema.ElementField> parentFields = owner.GetFieldsForType(eType);
                    string fname = fromPath[fromPath.Count - 1].Name;
                    this.sql = this.sql + " Parent_"+parentCType.Name+"_"+fname+" = cast('" + id.Replace("'", "''") + "' as uniqueidentifier)";
                } else {
                    parentCType = ctype.OwnerSchema.Root;
                    this.sql = this.sql + " Parent_Database_"+ef.Name+" = cast('" + Guid.Empty + "' as uniqueidentifier)";
                }
                
                if (this.where.Length > 0) {
                    this.sql = this.sql + " and ";
                }
                
            }
            this.sql = this.sql + where.ToString();

            // Each group-by name is bracket-quoted and the trailing comma is trimmed before group
            // by is appended. This comes after the where text and before the order-by text in sb.
            if (hasGroup) {
                string prevsql = this.sql;

				string groupsql = "";
                groupsql = "";
                foreach(string gbs in groupBys) {
                    groupsql += "["+QuoteBracketedName(gbs)+"],";
                }
                this.sql = this.sql + " group by " + groupsql.Trim(',');
            }
            this.sql += sb.ToString();

        }

        /// <summary>
        /// Builds the select list from the requested fields, or [alias].* when none are requested.
        /// Each name is listed once, translated to its SQL name, qualified with its type's alias
        /// and renamed back with AS. With any group-by, every field without an aggregate, grouped
        /// ones included, becomes MIN(...). Tag indexes and booleans are the exception and are left
        /// out. _RecID is added unless _RecID or * was requested. _Path and _Path2 always follow,
        /// wrapped in MAX when aggregating.
        /// </summary>
        private string ProcessFieldList(ZenriNex.Schema.ComplexType ctype, QueryRequestDetails requestDetails, System.Collections.Hashtable subqueries, string alias, out List<string> groupBys, out string strFields, out bool hasAggregates, out bool hasGroup) {
            groupBys = new List<string>();
            strFields = null;
            hasAggregates = false;
            hasGroup = false;

            if (requestDetails.Fields != null) {
                string strFieldsl = "";
                bool hasRecIDRequest = false;

                foreach (FieldReference fref in requestDetails.Fields) {
                    if (fref.GroupBy) {
                        hasGroup = true;
                        groupBys.Add(fref.FieldName);
                    }
                }

                System.Collections.Hashtable h= new System.Collections.Hashtable();
                int fieldNumber=0;
                foreach (FieldReference fref in requestDetails.Fields) {
                    fieldNumber++;
                    if ( h.ContainsKey(fref.FieldName)) {
                       continue;
                    }
                    h[fref.FieldName] = true;                    
                    if (fref.CTypeName == null) {
                        fref.CTypeName = ctype.Name;
                    }
                    string fieldName = fref.FieldName;
                    // A request for * counts as asking for _RecID, since [alias].* already
                    // includes it.
                    if (fieldName == "_RecID" || fieldName == "*") {
                        hasRecIDRequest = true;
                    }
                    fieldName = TranslateToSqlName(fref, fref.CTypeName, fieldName);
                    string alias2 = "[" + GetAlias(owner.GetTableName(fref.CTypeName)) + "].";
                    if (fieldName != "*") {
                        alias2 = alias2 + "[" + QuoteBracketedName(fieldName) + "]";
                    } else {
                        alias2 = alias2 + fieldName;
                    }
                    if (fref.AggregateType == AggregateType.None && hasGroup) {
                        ZenriNex.Schema.ElementField fielddata = ctype.FindField(fref.FieldName);
                        if (fielddata != null && (fielddata.SpecialField == ElementField.SpecialFieldOptions.TaggingIndex || fielddata.PrimitiveDataType == typeof(bool)))  {
                           continue;
                        } else {
                            fref.AggregateType = AggregateType.Min;
                        }
                    }
                    if (fref.AggregateType != AggregateType.None) {
                        PrepareRealizeProcessAggregate(ctype, ref hasAggregates, fref, fieldName, ref alias2, fieldNumber, subqueries, hasGroup);
                    }
                    alias = alias2;
                    if (fref.FieldName != "*")
                        alias = alias + " AS [" + QuoteBracketedName(fref.FieldName) + "]";
                    strFieldsl = strFieldsl + alias + ", ";
                    // Binary content travels in a parallel column named <field>__BLOB, added right
                    // after the field when the reference asks to include it.
                    if (fref.DownloadBLOBData == FieldReference.BlobAction.Include) {
                        alias = "[" + GetAlias(owner.GetTableName(fref.CTypeName)) + "].[" + QuoteBracketedName(fieldName + "__BLOB") + "] AS [" + QuoteBracketedName(fref.FieldName + "__BLOB") + "]";
                        strFieldsl = strFieldsl + alias + ", ";                        
                    }
                }
                if (!hasRecIDRequest) {
                    if (hasAggregates == false) {
                        alias = "[" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_RecID]";
                        strFieldsl += alias;
                    } else {
                        // With aggregates, _RecID is wrapped in MAX and placed first so it stays
                        // valid under grouping.
                        string s = " MAX([" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_RecID]) AS [_RecID] ";
                        strFieldsl = s + "," + strFieldsl;
                    }
                }
                if (hasAggregates == false) {
                    strFieldsl = strFieldsl + (strFieldsl.EndsWith(", ") ? "" : ",") + "[" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_Path],[" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_Path2]";
                } else {
                    strFieldsl = strFieldsl + (strFieldsl.EndsWith(", ") ? "" : ",") + " MAX([" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_Path]) ";
                }
                if (strFieldsl.EndsWith(", ")) {
                    strFieldsl = strFieldsl.Substring(0, strFieldsl.Length - 2) + " ";
                }
                strFields = strFieldsl;
            } else {
                strFields = "[" + GetAlias(owner.GetTableName(ctype.Name)) + "].*";
            }
			// Returns the last column text built, which PrepareRealize stores back into its
			// tableAlias variable.
			return alias;
        }

        /// <summary>
        /// Returns a clone of the uncollapsed path for the intersect subqueries. When the path must
        /// collapse or intersect, it rewrites path in place. The extra tag steps are removed, and
        /// the first tag step takes the predicate of the last one. Example: /A/T[x]/T[y]/B with tag
        /// steps at lengths 2 and 3 becomes /A/T[y]/B.
        /// </summary>
        private CPathExpression PrepareRealizeProcessTagOptions(CPathExpression path, CPathExpression origPath) {
            origPath = path.Clone();
            List<CPathItem> paths2 = new List<CPathItem>(path.Path);

            if (tagOptions.NeedsTagPathCollapse || tagOptions.NeedsIntersect) {                    
                CPathItem lastPath = paths2[tagOptions.PathEndPos - 1];
                paths2.RemoveRange(tagOptions.PathStartPos, tagOptions.PathEndPos - tagOptions.PathStartPos);
                paths2[tagOptions.PathStartPos - 1].ClearPredicates();
                paths2[tagOptions.PathStartPos - 1].GetPredicate().AddPredicate(lastPath.GetPredicate());
                path.Path = paths2.ToArray();

                // When a drilldown step carried a predicate, its ID is moved into
                // NonTagListFieldPredValue and the step's predicates are cleared.
                // AddWhereTagProcessing applies that ID as a parameter instead.
                if (tagOptions.NonTagListFieldCount > 0 && !tagOptions.IsSequence) {                        
                    string id = path.GetLastPathItem().GetIDPredicate();
                    tagOptions.NonTagListFieldPredValue = id;
                    path.GetLastPathItem().ClearPredicates();
                }
            }
            return origPath;
        }

        /// <summary>
        /// Wraps the qualified column in its aggregate and sets hasAggregates. MIN or MAX of ID
        /// becomes an empty-Guid constant. Count of a primitive field becomes COUNT(*). Count of a
        /// child-list field becomes a correlated count of child rows matched on their
        /// Parent_&lt;type&gt;_&lt;field&gt; column. With a subqueries table, that count is stored
        /// for RunSql and the column is written as 0, and under group-by it is simply 0. Child-list
        /// counts leave hasAggregates unset, so they change neither grouping nor ordering.
        /// </summary>
        private void PrepareRealizeProcessAggregate(ZenriNex.Schema.ComplexType ctype, ref bool hasAggregates, FieldReference fieldRef, string newFieldName, ref string qualified, int fieldNumber, System.Collections.Hashtable subqueries, bool hasGroup) {
            switch (fieldRef.AggregateType) {
                case AggregateType.Average:
                    qualified = "AVG(" + qualified + ")";
                    hasAggregates = true;
                    return;
                case AggregateType.Min:
                    qualified = "MIN(" + qualified + ")";
                    if (fieldRef.FieldName == "ID") {
                        qualified = "cast ('" + Guid.Empty + "' as uniqueidentifier)";
                    }
                    hasAggregates = true;
                    return;
                case AggregateType.Max:
                    qualified = "MAX(" + qualified + ")";
                    if (fieldRef.FieldName == "ID") {
                        qualified = "cast ('" + Guid.Empty + "' as uniqueidentifier)";
                    }
                    hasAggregates=true;
                    return;
                case AggregateType.Count:
                {
                    Schema.ElementField ef = owner.Config.GetDatabaseSchema(owner.host).FindElement(ctype.Name).FindField(fieldRef.FieldName);
                    bool isData = false;
                    if (ef != null) {
                        if (!ef.IsTypePrimitive)
                            isData = true;
                    }
                    qualified = "*";
                    qualified = "COUNT(" + qualified + ")";
                    if (isData) {
                        if (hasGroup) {
                            qualified = "0";
                            return;
                        }
                        // NewAlias returns the existing alias for the parent table here, so the
                        // correlated count refers to the outer row.
                        string sql = String.Format("(select {0} from [{1}] ftable1 where ftable1.[Parent_{2}_{3}] = [{4}].ID)", qualified, owner.GetTableName(ef.ComplexType), fieldRef.CTypeName, newFieldName, NewAlias(owner.GetTableName(fieldRef.CTypeName)));
                        if (subqueries != null) {
                            sql = String.Format("select {0} from [{1}] ftable1 where ftable1.[Parent_{2}_{3}] = ***", qualified, owner.GetTableName(ef.ComplexType), fieldRef.CTypeName, newFieldName);
                            subqueries.Add(ef.Name, sql);
                            qualified = "0";
                        } else {
                            qualified = sql;
                        }
                        return;
                    }
                    else {
                        hasAggregates=true;
                    }
                }
                    return;
                case AggregateType.Sum:
                    qualified = "SUM(" + qualified + ")";
                    hasAggregates=true;
                    return;
                case AggregateType.MinScalar:
                    qualified = "MIN(" + qualified + ")";
                    hasAggregates=true;
                    return;
                case AggregateType.MaxScalar:
                    qualified = "MAX(" + qualified + ")";
                    hasAggregates=true;
                    return;
            }            
        }

        /// <summary>
        /// Appends order-by terms to sOrder and returns strFields extended with any sort-key
        /// columns. The column name is the sort column's source column or, failing that, its ID.
        /// RecID fields sort by _RecID. Fields with restrictions sort by the Position of their
        /// entry in the Enum_&lt;id&gt; table, exposed as _SK_n. That key comes either from an
        /// inline subselect or, when outerApply is given, from an outer apply _TB_n that the caller
        /// appends after the table. Other columns sort by name.
        /// </summary>
        internal string GenerateOrderBySQL(Schema.ComplexType ctype, string strFields, System.Text.StringBuilder sOrder, SortColumn[] sort, bool appendSortStatement, bool prefixTables, System.Text.StringBuilder outerApply) {
            if (sort == null)
                return strFields;

            if (appendSortStatement) sOrder.Append(" order by ");

            bool first = true;
            // Numbering of _SK_n and _TB_n starts at 1 on each call and is independent of the
            // session's alias counter.
            int tableIndex = 1;
            foreach (SortColumn scol in sort) {
                if (!first && appendSortStatement) sOrder.Append(", ");
                RestrictionDef rdefRef = null;
                string colName = null;
                if (scol.GetColumn() == null) {
                    colName = scol.ColumnID;
                } else {
                    colName = scol.GetColumn().SourceColumn;
                }
                Schema.ElementField ef = ctype.FindField(colName);
                if (ef != null && ef.SpecialField == ElementField.SpecialFieldOptions.RecID) {
                    colName = "_RecID";
                }
                rdefRef = ef == null ? null : ef.Restrictions;


                if (rdefRef != null) {
                    string restrictionsTable = owner.GetTableName("Enum_" + rdefRef.ID);
                    string parentAlias = GetAlias(owner.GetTableName(ctype.Name));
                    if (outerApply != null) {
                        strFields += ",_TB_" + tableIndex + ".Position AS " + string.Format("_SK_{0}", tableIndex);
                        outerApply.Append(string.Format(" outer apply (select Position FROM {0} WHERE {0}.EntryID=",restrictionsTable,parentAlias));
                        outerApply.Append(string.Format("[{0}].",GetAlias(owner.GetTableName(ctype.Name))));
                        outerApply.Append(string.Format("[{0}] ", QuoteBracketedName(colName)));
                        outerApply.Append(") AS _TB_" +tableIndex + " ");
                    } else {
                        strFields += string.Format(",(SELECT Position FROM {0} WHERE {0}.EntryID=", restrictionsTable);
                        if (parentAlias != null)
                            strFields += string.Format("[{0}].", GetAlias(owner.GetTableName(ctype.Name)));
                        strFields += string.Format("[{0}]) AS _SK_{1}", QuoteBracketedName(colName), tableIndex);
                    }
                    // Example: the first restricted column in ascending order adds ,(SELECT
                    // Position FROM <enum table> WHERE <enum table>.EntryID=[Cus1].[Status]) AS
                    // _SK_1 to the fields and _SK_1 ASC to the ordering.
                    sOrder.Append(string.Format("_SK_{0} {1}", tableIndex, scol.Direction == SortDirection.Ascending ? "ASC" : "DESC"));
                    tableIndex++;
                } else {
                    if (appendSortStatement) {
                        if (prefixTables)
                            sOrder.Append("[" + GetAlias(owner.GetTableName(ctype.Name)) + "].");
                        sOrder.Append("[" + QuoteBracketedName(colName) + "] " + (scol.Direction == SortDirection.Ascending ? "ASC" : "DESC"));
                    }
                }

                first = false;
            }

            return strFields;
        }


        #endregion

        /// <summary>
        /// Returns the session to its starting state between queries. Path, aliases, tag state and
        /// SQL text are cleared, the counters go back to zero, and currentType returns to the
        /// schema root. Without a reset, doneRoot stays true and aliases from the earlier query are
        /// reused.
        /// </summary>
        private void Source_ResetRequest(QuerySource source) {
            PathSoFar = null;
            doneRoot = false;
            tagOptions = null;
            this.pathIndex = 0;
            tableAliases.Clear();
            old_currentType = null;
            old_field = null;
            where = new System.Text.StringBuilder();
            sql = "";
            tableIndex = 0;
            currentType = this.Config.GetDatabaseSchema(owner.host).Root;
            isOutputSequence = false;
            currentField = null;
        }

        private class StructuredSQLStatement {
            public string Select;
            public Dictionary<string, StructuredSQLStatement> Parameters = new Dictionary<string, StructuredSQLStatement>();
            public StructuredSQLStatement(string select, params object[] subqueries) {
                this.Select = select;
                int i = 1;
                foreach (object obj in subqueries) {
                    if (obj is string) {
                        this.Parameters.Add("@"+i.ToString(), new StructuredSQLStatement(obj.ToString()));
                    }
                    if (obj is StructuredSQLStatement) {
                        this.Parameters.Add("@" + i.ToString(), obj as StructuredSQLStatement);
                    }
                    i++;
                }
            }
        }

        public bool ExpectsContextPath {
            get { return false; }
        }

        public ZenriNex.Schema.ComplexType ContextPathType {
            get { return null; }
        }


        #region IDeepQueryProvider Members


        /// <summary>
        /// Reads or deletes a record together with every descendant reachable through complex
        /// fields. CreatePaths first walks the schema, listing for each child type the paths that
        /// reach it and the parent type and field links that own it. When actionQueryDelete is
        /// true, Query reads each type's rows and reattaches them under their parents using Parent_
        /// columns. When it is false, Query builds one delete-from-select per type and runs them as
        /// one batch. The maps live on the instance, and PerformTransfer creates a new one for each
        /// call.
        /// </summary>
        public class DeepQueryProcessor {
            private BaseSqlAdapter2 owner;

            /// <summary>
            /// Child type name mapped to the set of ParentType_Field keys that name its possible
            /// parent links. CreatePaths fills it, and it is read when requesting Parent_ columns
            /// and when filing rows under parents.
            /// </summary>
            private Dictionary<string, System.Collections.Hashtable> ctypeParentList = new Dictionary<string, System.Collections.Hashtable>();
            private Dictionary<string, int> ctypeLevelsDeep = new Dictionary<string, int>();
            public DeepQueryProcessor(BaseSqlAdapter2 owner) {
                this.owner = owner;
            }

            /// <summary>
            /// Asks the owner for a join select along path. An explicit field list always gains
            /// _RecID, and no list selects *.
            /// </summary>
            string GetSqlSelect(ZenriNex.Schema.ComplexType ctype, CPathExpression path, FieldReference[] fields, bool allowSort) {
                string strFields, alias_, orderBySql;
                ZenriNex.Schema.ComplexType eType2;
                QuerySourceImpl.QueryRequestDetails querydetails = new QuerySourceImpl.QueryRequestDetails();
                if (fields != null) {
                    List<FieldReference> fieldsc = new List<FieldReference>(fields);
                    fieldsc.Add(new FieldReference("_RecID"));
                    fields = fieldsc.ToArray();
                }
                querydetails.Fields = fields == null ? new FieldReference[] { new FieldReference("*") } : fields;
                return owner.GetJoinSqlForPath(ctype, path, out alias_, out orderBySql, out strFields, querydetails, false, allowSort, false, null, out eType2);
            }

            /// <summary>
            /// Resolves the type at path and throws if it is unknown. It then builds the child path
            /// list and handles the root level before looping over child types. In read mode it
            /// finishes by attaching children, narrowing to an exact ID and paging. In delete mode
            /// it runs the concatenated statements and returns null.
            /// </summary>
            public IDataSourceSequence Query(SqlQuerySession2 sess, CPathExpression path, ZenriNex.Synchronizer.TransferConfig transferConfig, bool actionQueryDelete) {
                Schema dbSchema = owner.Config.GetDatabaseSchema(owner.host);
                Schema.ComplexType eType = path.GetCType(dbSchema);
                if (eType == null) {
                    throw new ApplicationException("Cannot resolve path in database: " + path.ToString());
                }

                Radeo.Utilities.DupHashtable pathList = new DupHashtable();
                Dictionary<string, Dictionary<Guid, List<IDataSourceNode>>> byParentField = new Dictionary<string, Dictionary<Guid, List<IDataSourceNode>>>();
                string ctypePath = "//" + eType.Name;

                FieldReference[] fields = null;
                if (transferConfig.GetPrimaryKeysOnly) {
                    fields = CreateIDFieldRequest(eType.Name, actionQueryDelete, actionQueryDelete);
                }

                bool doOne=false;
                // With no filters and TransferLongListsWithoutFilters set, each child type is
                // fetched by one _Path prefix query instead of one join per parent path.
                if (transferConfig.Filters == null || transferConfig.Filters.Count == 0) {
                    if (transferConfig.TransferLongListsWithoutFilters) {
                        doOne = true;
                    }
                }

                // The root is visited with no parent, so it is not itself added to pathList.
                CreatePaths(pathList, path, eType, transferConfig, null, null, ctypePath, true);
                XmlSequence rootLevel = null;
                StringBuilder selectSelect = new StringBuilder();
                if (actionQueryDelete) {
                    rootLevel = owner.RunSqlGetList(eType, GetSqlSelect(eType, path, fields, true), transferConfig.DownloadFileDataAsSnapshot);
                    if (rootLevel != null) {
                        rootLevel.Schema = eType.OwnerSchema;
                        rootLevel.SchemaElementName = eType.Name;
                        foreach (XmlInfoSet xif in rootLevel) {
                            xif.Schema = eType.OwnerSchema;
                            xif.SchemaElementName = eType.Name;
                        }
                        owner.FillInReferenceNumbers(rootLevel);
                    }
                } else {
                    // In delete mode the root's delete statement is placed first in the batch,
                    // ahead of the child types.
                    selectSelect.Append(GetDeleteFromSelect(eType.Name, GetSqlSelect(eType, path, fields, false)));
                }

                foreach (string s in pathList.Keys) {
                    StringBuilder select = new StringBuilder();
                    XmlSequence list = null;
                    int counter = 0;
                    System.Collections.ArrayList cpaths = pathList.GetList(s);
                    ZenriNex.Schema.ComplexType childType = dbSchema.FindElement(s);

                    if (transferConfig.GetPrimaryKeysOnly) {
                        fields = CreateIDFieldRequest(s, actionQueryDelete, actionQueryDelete);
                    }

                    if (doOne) {
                        select.Append(GetSqlForDeepNoFilterQuery(sess, path, childType, fields,false, null, null, null));
                    }
                    else
                    foreach (CPathExpression parentPath in cpaths) {
                        counter++;
                        bool lastInGroup = false;
                        if (counter >= cpaths.Count) lastInGroup = true;


                        // When several paths reach the same type, their selects are separated by
                        // semicolons and sent together.
                        select.Append(GetSqlSelect(childType, parentPath, fields, true));
                        if (counter < cpaths.Count)
                            select.Append(";");
                    }
                    if (actionQueryDelete) {
                        list = owner.RunSqlGetList(childType, select.ToString(), transferConfig.DownloadFileDataAsSnapshot);
                        if (list != null) {
                            list.Schema = childType.OwnerSchema;
                            list.SchemaElementName = childType.Name;
                            owner.FillInReferenceNumbers(list);
                            foreach (XmlInfoSet xif in list) {
                                xif.Schema = childType.OwnerSchema;
                                xif.SchemaElementName = childType.Name;
                                Hashtable parentEntryNames = null;
                                if (ctypeParentList.ContainsKey(s)) {
                                    parentEntryNames = ctypeParentList[s];
                                }
                                // Each row is filed under the first parent link whose Parent_
                                // value is present and not Guid.Empty, keyed by that link and then
                                // by the parent's ID. Parent_ columns examined up to that match
                                // are removed from the row.
                                if (parentEntryNames != null) {
                                    foreach (string pName in parentEntryNames.Keys) {
                                        string recIDName = "Parent_" + pName;
                                        object idval = xif.GetChildData(recIDName);
                                        xif.Remove(recIDName);
                                        if (idval != null) {
                                            Guid recID = (Guid)idval;
                                            if (recID != Guid.Empty) {
                                                Dictionary<Guid, List<IDataSourceNode>> d = null;
                                                if (byParentField.ContainsKey(pName)) {
                                                    d = byParentField[pName];
                                                } else {
                                                    d = new Dictionary<Guid, List<IDataSourceNode>>();
                                                    byParentField.Add(pName, d);
                                                }
                                                if (d.ContainsKey(recID)) {
                                                    d[recID].Add(xif as IDataSourceNode);
                                                } else {
                                                    List<IDataSourceNode> dl = new List<IDataSourceNode>();
                                                    dl.Add(xif as IDataSourceNode);
                                                    d.Add(recID, dl);
                                                }
                                                break; //Only put a parent
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        selectSelect.Append(GetDeleteFromSelect(s, select.ToString()));
                    }
                }

                if (actionQueryDelete) {
                    PopulateNodes(rootLevel, byParentField);

                    // When the path names an exact ID, only the matching root row is kept. If none
                    // matches, all rows stay.
                    if (path.GetLastPathItem().GetIDPredicate() != null) {
                        string exactID = path.GetLastPathItem().GetIDPredicate();
                        if (rootLevel != null) {
                            IDataSourceNode match = null;
                            foreach (IDataSourceNode node in rootLevel) {
                                if (((IDataSource)node).GetChildData("ID").ToString() == exactID) {
                                    match = node;
                                    break;
                                }
                            }

                            if (match != null) {
                                rootLevel.Clear();
                                rootLevel.Add(match);
                            }
                        }
                    }
                } else {
                    owner.RunSql(selectSelect.ToString());
                }
                // Applies StartAtRow and LimitRows to the root rows and shrinks LimitRows in
                // transferConfig when fewer rows remain. Example: 25 rows with start 20 and limit
                // 10 set LimitRows to 5 and keep rows 20 to 24.
                if (rootLevel != null && transferConfig != null && transferConfig.StartAtRow != -1 && transferConfig.LimitRows != -1) {
                    if (rootLevel.Count < transferConfig.StartAtRow + transferConfig.LimitRows) {
                        transferConfig.LimitRows = rootLevel.Count-transferConfig.StartAtRow;
                    }
                    rootLevel.RemoveRange(transferConfig.StartAtRow + transferConfig.LimitRows, rootLevel.Count - (transferConfig.StartAtRow + transferConfig.LimitRows)); //remove off the end
                    rootLevel.RemoveRange(0, transferConfig.StartAtRow); //remove off the beginning
                }

                return rootLevel;
            }


            /// <summary>
            /// Builds one select over ctype's table, aliased MT, for every row whose _Path starts
            /// with path's encoding. Encodings past 448 characters are split over _Path2 exactly as
            /// in PrepareRealize. The session's where text for predicate is ANDed on. Requested
            /// fields are listed once each, sort columns not yet listed are added, and _RecID,
            /// _Path and _Path2 always follow; with no fields, * is used. It overwrites the
            /// session's currentType and where text.
            /// </summary>
            internal string GetSqlForDeepNoFilterQuery(SqlQuerySession2 sess, CPathExpression path, Schema.ComplexType ctype, FieldReference[] fields, bool getPathFieldsAlso, CPathPredicate predicate, List<IDbDataParameter> sqlParams, QuerySourceImpl.QueryRequestDetails qrd) {                

                string strFields = "";
                string alias = sess.NewAlias(owner.GetTableName(ctype.Name), "MT");

                ZenriNex.SortColumn[] sort = ctype.DefaultSort;
                if (qrd != null && qrd.PreferredSort != null) {
                    sort = qrd.PreferredSort;
                }
                if (fields != null) {

                    Hashtable h = new Hashtable();
                    foreach (FieldReference field in fields) {
                        if (h.Contains(field.FieldName)) { continue; }
                        h[field.FieldName] = true;
                        // A field marked RecID is read from the _RecID column under the requested
                        // name.
                        if (ctype.FindField(field.FieldName) != null && ctype.FindField(field.FieldName).SpecialField == ElementField.SpecialFieldOptions.RecID) {
                            strFields += "[_RecID] as "+field.FieldName+", ";
                        } else if (field.FieldName == "ID") {
                            strFields += "[" + field.FieldName + "] as "+field.FieldName+", ";
                        } else {
                            strFields += "[" + field.FieldName + "] as "+field.FieldName+", ";
                        }
                    }
                    if (sort != null) {
                        foreach (SortColumn order in sort) {
                            if ( h.Contains(order.ColumnID) ) { continue; }
                            h[order.ColumnID] = true;
                            strFields += "["+QuoteBracketedName(order.ColumnID)+"],";
                        }
                    }
                    strFields = strFields + "_RecID, _Path, _Path2";
                } else {
                    strFields = "*";
                }
                StringBuilder orderBySql = new StringBuilder();
                // getPathFieldsAlso adds a Parent sort column after any existing sort.
                if (getPathFieldsAlso) {
                    List<SortColumn> addOrder = new List<SortColumn>();
                    if (sort != null) 
                        addOrder.AddRange(sort);
                    addOrder.Add(new SortColumn("Parent", true));
                    sort = addOrder.ToArray();
                }

                StringBuilder scalarSortSQL = new StringBuilder();
                strFields = sess.GenerateOrderBySQL(ctype, strFields, orderBySql, sort, true, false, owner.GetSupportedFeatures().SupportsScalarSubQueries ? null : scalarSortSQL);

                string extraRows = "";
                string itemSortSQL = "";
                if (scalarSortSQL.Length > 0) {
                    itemSortSQL = " " + scalarSortSQL.ToString().Trim(',') + " ";
                }

                sess.currentType = ctype;
                sess.AddWhere(sess.currentType, null, null, predicate, "MT", null, sqlParams, false);

                string addTopRows = "";
                // A RowsToReturn of -1, or a null request, means no TOP. Otherwise one row more
                // than requested is fetched.
                if (qrd != null && qrd.RowsToReturn != -1) {
                    addTopRows = owner.SqlTop(qrd.RowsToReturn + 1) + " ";
                }

                string encodedPath = owner.EncodePath(path, null, false, false).Replace("%", "[%]");
                string additionalCriterion = "";
                if (encodedPath.Length >= 449) {
                    additionalCriterion = encodedPath.Substring(448) + "%";
                    encodedPath = encodedPath.Substring(0, 448);
                } else {
                    encodedPath = encodedPath + "%";
                }
                string pathWhereClause = " WHERE MT.[_Path] like " + SqlQuerySession2.GetSqlValue(typeof(string), encodedPath) + " ";
                if (additionalCriterion != "") {
                    pathWhereClause = pathWhereClause + " AND MT.[_Path2] like " + SqlQuerySession2.GetSqlValue(typeof(string), additionalCriterion) + " ";
                }                                

                string sql = "select " + addTopRows + strFields + " from ["+owner.GetTableName(ctype.Name) + "] AS MT "+ pathWhereClause + (sess.where.Length == 0 ? "" : " AND " + sess.where.ToString()) +" "+orderBySql.ToString() + extraRows;
                return sql;
            }



            /// <summary>
            /// Wraps a select of record ids in a delete of the rows with those _RecIDs from the
            /// type's table. The statement ends with a semicolon and newline so several can be
            /// concatenated into one batch.
            /// </summary>
            private string GetDeleteFromSelect(string ctype, string select) {
                string sql = "delete from [" + owner.GetTableName(ctype) + "] where _RecID in (" + select.ToString() + "); \r\n";
                return sql;
            }


            /// <summary>
            /// Field list for key-only transfers. ID is added when idOrRecID is set.
            /// Parent_&lt;ParentType_Field&gt; is added for every parent link recorded by
            /// CreatePaths when addParentFields is set. Query passes actionQueryDelete for both
            /// flags, so delete runs get an empty list, which GetSqlSelect extends to _RecID alone.
            /// </summary>
            private FieldReference[] CreateIDFieldRequest(string ctype, bool addParentFields, bool idOrRecID) {
                List<FieldReference> fields = new List<FieldReference>();
                if (idOrRecID) {
                    fields.Add(new FieldReference("ID"));
                }
                Hashtable parentEntryNames = null;
                if (ctypeParentList.ContainsKey(ctype)) {
                    parentEntryNames = ctypeParentList[ctype];
                }
                if (addParentFields && parentEntryNames != null) {
                    foreach (string pName in parentEntryNames.Keys) {
                        fields.Add(new FieldReference("Parent_" + pName));
                    }

                }
                return fields.ToArray();
            }


            /// <summary>
            /// Attaches children recursively. For each node and each complex field, the rows filed
            /// under &lt;NodeType&gt;_&lt;Field&gt; with the node's ID become that field's value.
            /// Sequence fields get the whole sequence, and other fields get only the first row. The
            /// attached rows are populated in turn. Each node's ID must parse as a Guid.
            /// </summary>
            private void PopulateNodes(XmlSequence mainList, Dictionary<string, Dictionary<Guid, List<IDataSourceNode>>> byParentField) {
                if (mainList != null) {
                    foreach (IDataSourceNode node in mainList) {
                        Guid nodeID = new Guid(((object)((IDataSource)node).GetChildData("ID")).ToString());
                        Schema.ComplexType nodeCType = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
                        foreach (ElementField ef in nodeCType.Fields.Values) {
                            if (!ef.IsTypePrimitive) {
                                string nodeField = nodeCType.Name + "_" + ef.Name;
                                Dictionary<Guid, List<IDataSourceNode>> d = null; ;
                                if (byParentField.TryGetValue(nodeField, out d)) {
                                    List<IDataSourceNode> dx = null;
                                    if (d.TryGetValue(nodeID, out dx)) {
                                        XmlSequence seq = new XmlSequence();
                                        seq.Schema = nodeCType.OwnerSchema;
                                        seq.SchemaElementName = ef.ComplexType;
                                        seq.AddRange(dx);
                                        if (ef.Sequence) {
                                            node.InternalSet(ef.Name, seq);
                                        } else {
                                            if (seq.Count > 0)
                                                node.InternalSet(ef.Name, seq[0]);
                                        }
                                        PopulateNodes(seq, byParentField);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Depth-first walk of the schema from ctype. Each non-root type visited is recorded
            /// with the path that reaches it and with its parent link, after any filter for that
            /// type is appended to the path's last step. Complex fields are followed unless
            /// QuickFilter excludes them. Tagging lists are followed only when long lists are
            /// allowed without filters or a filter exists for their type.
            /// </summary>
            private void CreatePaths(Radeo.Utilities.DupHashtable pathList, CPathExpression path, Schema.ComplexType ctype, ZenriNex.Synchronizer.TransferConfig transferConfig, string parentCType, string parentField, string ctypePath, bool traverseDeeper) {
                AddPredicates(transferConfig, ctype, path);
                if (parentCType != null) {
                    pathList.Add(ctype.Name, path);


                    Hashtable parentEntryNames = null;
                    if (ctypeParentList.ContainsKey(ctype.Name)) {
                        parentEntryNames = ctypeParentList[ctype.Name];
                    } else {
                        parentEntryNames = new Hashtable();
                        ctypeParentList.Add(ctype.Name, parentEntryNames);
                    }
                    parentEntryNames[parentCType + "_" + parentField] = true;

                }
                if (traverseDeeper) {
                    foreach (ZenriNex.Schema.ElementField ef in ctype.Fields.Values) {
                        if (transferConfig.QuickFilter == null || transferConfig.QuickFilter.Contains(ef.Name)) {
                            if (!ef.IsTypePrimitive) {

                                bool doIt = false;
                                if (ef.SpecialField == ElementField.SpecialFieldOptions.TaggingList) {
                                    if (transferConfig.TransferLongListsWithoutFilters) {
                                        doIt = true;
                                    } else {
                                        if (transferConfig.Filters.ContainsKey(ef.ComplexType)) {
                                            doIt = true;
                                        }
                                    }
                                } else {
                                    doIt = true;
                                }
                                if (doIt) {
                                    bool trvDeeper = true;
                                    // The marker #ParentType@Field! of the link that led to this
                                    // type is checked against the markers already on the branch.
                                    // If the link is already there, the children are not followed,
                                    // which ends recursion through self-referencing schemas. The
                                    // type itself has still been recorded.
                                    string csp = "#" + parentCType + "@" + parentField + "!";
                                    if (!ctypePath.Contains(csp)) {
                                        CPathExpression newpath = path.Clone();
                                        ZenriNex.Schema.ComplexType newctype = ctype.OwnerSchema.FindElement(ef.ComplexType);
                                        newpath.AddPath(ef.Name);
                                        CreatePaths(pathList, newpath, newctype, transferConfig, ctype.Name, ef.Name, ctypePath + csp, trvDeeper);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Appends the filter predicate configured for the type to the last step of the path,
            /// so every select over that step carries it.
            /// </summary>
            private void AddPredicates(ZenriNex.Synchronizer.TransferConfig transferConfig, ZenriNex.Schema.ComplexType newctype, CPathExpression newpath) {

                if (transferConfig.Filters != null && transferConfig.Filters.ContainsKey(newctype.Name)) {
                    ZenriNex.Synchronizer.Filter filter = transferConfig.Filters[newctype.Name];
                    newpath.GetLastPathItem().GetPredicate().AddPredicate(filter.Predicate);
                }
            }
        }
        #endregion

        #region IQuerySourceSession Members


        public string ThrottleByPathField {
            get { return null; }
        }

        public bool Throttle {
            get { return false; }
        }

        #endregion

        #region ActionBase Members

        public Schema.ComplexType Input {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsInputSequence {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string Name {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string Description {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion



        #region IAction Members

        /// <summary>
        /// Generic execution always throws. Only the insert, update and delete entry points below
        /// do work.
        /// </summary>
        public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly) {
            throw new Exception("This action cannot be executed directly");
        }

        public ActionWarning[] GetPossibleWarnings() {
            return new ActionWarning[] { };
        }
        #endregion

        #region IDataUpdateAction Members

        /// <summary>
        /// Compiles nodePath and hands the node to the owner's Update. Events fire unless config
        /// says otherwise, and a null config fires them. A null result becomes an empty
        /// ActionReturn.
        /// </summary>
        public ActionReturn ExecuteUpdate(string nodePath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config) {
            ActionReturn ret = null;
            ret = owner.Update(CPathExpression.Compile(nodePath), node as IDataSourceNode, ignoreWarnings, config == null || config.FireEvents);
            if (ret == null)
                ret = new ActionReturn();
            return ret;
        }

        #endregion

        #region IDataInsertAction Members

        /// <summary>
        /// There are three routes. Deep inserts go to the helper, using the node's schema or, when
        /// the node has none, the owner's query result schema. Merge inserts look up the record at
        /// parentPath with the node's ID. A set _Locked flag returns Locked, and an existing record
        /// is updated with MergeResult Updated. When a single-occurrence field holds a record with
        /// a different ID, that record is deleted and the insert continues. Otherwise the node is
        /// inserted under parentPath with MergeResult Inserted. The root path only returns an empty
        /// result.
        /// </summary>
        public ActionReturn ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config) {
            ActionReturn ret = null;
            ActionReturn.MergeResultTypes mtype = ActionReturn.MergeResultTypes.NotMerged;
            if (config != null && config.IsDeep) {
                Schema schema = ((IProvidesSchema)node).Schema;

                if (((IProvidesSchema)node).Schema == null) {
                    Schema out_s;
                    string out_s2;
                    owner.GetQueryResultSchema(out out_s, out out_s2);                    
                    schema = out_s;
                }

                owner.helper.DeepInsert(schema, this, CPathExpression.Compile(parentPath), node as IDataSourceNode, ignoreWarnings, ref ret, config);
                if (ret == null)
                    ret = new ActionReturn();
                return ret;
            }

            if (config != null && config.Merge) {
                CPathExpression path = CPathExpression.Compile(parentPath);
                path.AppendPredicate("ID", node.GetChildData("ID"));
				FieldReference[] fieldRefs = null;
				Schema.ElementField ft = null;
                System.Collections.Generic.List<ElementField> fromPath = new System.Collections.Generic.List<ElementField>();
                ZenriNex.Schema.ComplexType eType = path.GetCType(((IProvidesSchema)node).Schema, out ft, fromPath);
                if (eType == null) {
                    throw new ApplicationException("The path for this data was not recognized");
                }
				ft = fromPath[fromPath.Count-1];
				// _Locked is requested only when the type declares it, since the lookup would
				// otherwise ask for an unknown field.
				if (eType.FindField("_Locked") != null) {
					fieldRefs = new FieldReference[] {new FieldReference("ID"), new FieldReference("_Locked")};
				} else {
					fieldRefs = new FieldReference[] {new FieldReference("ID")};
				}
                IDataSourceNode check = owner.host.RunSnapshotQueryNode(Source as QuerySource, path,fieldRefs);
                if (check != null) {
                    if (((IDataSource)check).GetChildData("_Locked") != null && ((bool)((IDataSource)check).GetChildData("_Locked"))) {
						ActionReturn lret = new ActionReturn();
						lret.MergeResult = ActionReturn.MergeResultTypes.Locked;
						return lret;
                    } else {
                        if (ft.MaxOccurs == 1 && ((System.Object)((IDataSource)check).GetChildData("ID")).ToString() != (node.GetChildData("ID")).ToString()) {
                           owner.Delete(path, eType, check, new String[] {}, (config == null) ? false : config.DeletingBecauseOfMove, (config == null) ? false : !config.FireEvents );
                        } else {
                            ret = owner.Update(path, node as IDataSourceNode, ignoreWarnings, config == null || config.FireEvents);
                            if (ret == null)
                                ret = new ActionReturn();
							ret.MergeResult = ActionReturn.MergeResultTypes.Updated;
							return ret;
                        }

                    }
                }
            }
             if (parentPath == "/") {
                ret = new ActionReturn();
             } else {
                 CPathExpression path = CPathExpression.Compile(parentPath);
                 ZenriNex.Schema.ComplexType eType = path.GetCType(((IProvidesSchema)node).Schema);
                 if (eType == null) {
                     owner.host.DebugTrace("SqlServer", "Error committing element for " + parentPath + ": Cannot resolve");
                     throw new ApplicationException("A location referenced in the record does not exist");
                 }
                 // The node is retagged with the type resolved from the path before inserting.
                 if (((IProvidesSchema)node).SchemaElementName != eType.Name) {
                     ((IProvidesSchema)node).SchemaElementName = eType.Name;
                 }
                 ret = owner.Insert(path, node as IDataSourceNode, false, ignoreWarnings, config == null || config.FireEvents);
                 if (ret == null)
                     ret = new ActionReturn();
                 ret.MergeResult = ActionReturn.MergeResultTypes.Inserted;
			}
			if (ret == null) {
                ret = new ActionReturn();
            }
            return ret;
        }

        #endregion

        #region IDataDeleteAction Members

        /// <summary>
        /// With a deep config and a delete filter, the filter tree is reduced to its terminal
        /// nodes. Each one is deleted by a plain recursive call, and the first failure is returned.
        /// Otherwise the primary-key field is read from the last step's predicate into a key
        /// record; the root path skips this. With DeleteSingleOnly the owner's RetrieveSimpleNode
        /// is called first, and then the owner deletes the record.
        /// </summary>
        public ActionReturn ExecuteDelete(string complexType, string path, string[] ignoreWarnings, bool validateOnly, UpdateDetails config) {
            if (config != null && config.IsDeep && config.DeleteFilter != null) {
                List<DictionaryEntry> paths = new List<DictionaryEntry>();
                CollectTerminalNodesForDelete(CPathExpression.Compile(path), config.DeleteFilter, paths);
                foreach (DictionaryEntry de in paths) {
                    ActionReturn rr = ExecuteDelete(de.Key.ToString(), de.Value.ToString(), ignoreWarnings, validateOnly, null);
                    if (!rr.Successful){
                        return rr;
                    }
                }
                return new ActionReturn();
            }

            ActionReturn ret = null;
            ZenriNex.Schema.ComplexType eType = this.owner.Config.GetDatabaseSchema(owner.host).FindElement(complexType);
            XmlInfoSet kv = new XmlInfoSet(eType.OwnerSchema, eType.Name);
            CPathExpression p = CPathExpression.Compile(path);
            if (path != "/") {
                kv[eType.PrimaryKey.Field1] = p.GetLastPathItem().GetPredicate().GetValue(eType.PrimaryKey.Field1);  //This is always necessary
            }
            if (config != null && config.DeleteSingleOnly) {
                owner.RetrieveSimpleNode(p,eType);
            }
            ret = owner.Delete(CPathExpression.Compile(path), eType, kv, ignoreWarnings, (config != null && config.DeletingBecauseOfMove), (config!=null && !config.FireEvents));
            if (ret == null)
                ret = new ActionReturn();
            return ret;
        }


        /// <summary>
        /// Walks a filter tree. A node with no complex child data is terminal and yields its type
        /// name and the path with its ID. Otherwise the walk descends into each present complex
        /// child, wrapping a single child node in a one-item sequence. Only terminal nodes are
        /// collected, so a node whose children appear in the filter is not itself listed.
        /// </summary>
        private void CollectTerminalNodesForDelete(CPathExpression rootPath, IDataSourceSequence seq, List<DictionaryEntry> paths) {
            foreach (IDataSourceNode node in seq) {
                bool doTerminal = false;
                foreach (Schema.ElementField ef in ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).Fields.Values) {
                    if (!ef.IsTypePrimitive) {
                        if (((IDataSource)node).GetChildData(ef.Name) != null) {
                            doTerminal = true;
                            break;
                        }
                    }
                }

                if (!doTerminal) {
                    rootPath = rootPath.Clone();
                    rootPath.GetLastPathItem().GetPredicate().Replace("ID", ((IDataSource)node).GetChildData("ID"));
                    DictionaryEntry de = new DictionaryEntry(((IProvidesSchema)node).SchemaElementName, rootPath.ToString());
                    paths.Add(de);
                } else {
                    foreach (Schema.ElementField ef in ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).Fields.Values) {
                        if (!ef.IsTypePrimitive) {
                            if (((IDataSource)node).GetChildData(ef.Name) != null) {
                                CPathExpression newpath = rootPath.Clone();
                                newpath.GetLastPathItem().GetPredicate().Replace("ID", ((IDataSource)node).GetChildData("ID"));
                                newpath.AddPath(ef.Name);
                                object nval = ((IDataSource)node).GetChildData(ef.Name);
                                IDataSource sval = nval as IDataSource;
                                if (sval is IDataSourceNode) {
                                    XmlSequence tval = new XmlSequence();
                                    tval.Schema = ((IProvidesSchema)node).Schema;
                                    tval.SchemaElementName = ef.ComplexType;
                                    tval.Add(sval as IDataSourceNode);
                                    sval = tval;
                                }
                                CollectTerminalNodesForDelete(newpath, sval as IDataSourceSequence, paths);
                            }
                        }

                    }
                }
            }            
        }

        #endregion

        /// <summary>
        /// A value starting with the four-character marker is decrypted after the marker is
        /// stripped. Any other value comes back unchanged, and null stays null.
        /// </summary>
        internal static string Decrypt(string val) {
            if (val == null)
                return null;
            if ( val.StartsWith("&!&@") ) {
                return EncDec.Decrypt(val.Substring(4), Salt);
            } else {
                return val;
            }
        }

        /// <summary>
        /// Prefixes the EncDec output with the marker that Decrypt checks for, so encrypted and
        /// plain values can be told apart. Null stays null. GenerateWhereClause uses this to
        /// compare encrypted fields.
        /// </summary>
        internal static string Encrypt(string val) {
            if (val == null)
                return null;
            return "&!&@" + EncDec.Encrypt(val, Salt);
        }

    }
}
