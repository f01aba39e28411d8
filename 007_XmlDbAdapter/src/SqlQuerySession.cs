/*
 * Turns a query source's step-by-step path navigation into SQL Server style SELECT text, runs it
 * through the owning adapter's ADO.NET connection and transaction, and returns rows as XML info
 * sets of the schema type reached. The constructor hooks this session to the request events of a
 * new QuerySourceImpl. Each navigate call appends a step to PathSoFar, moves currentType one level
 * down the schema and gives the step's table an alias. A later realize call builds the final
 * statement from that state and the request details, and a reset call clears the state. Paths
 * through tag lists fill a TagConfig that collapses the path and adds an intersect filter.
 * DeepQueryProcessor serves whole-subtree reads and deletes by walking the schema, running one
 * select per reachable type and hanging child records on their parents by record number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZenriNex;
using System.Data.SqlClient;
using Radeo.Utilities;
using System.Globalization;
using static ZenriNex.Synchronizer;
using System.Data.Common;
using ComplexType = ZenriNex.Schema.ComplexType;
using ElementField = ZenriNex.Schema.ElementField;
using RestrictionDef = ZenriNex.Schema.RestrictionDef;
using QueryRequestDetails = ZenriNex.QuerySource.QueryRequestDetails;
using QueryResponse = ZenriNex.QuerySource.QueryResponse;
using IDeepQueryProvider = ZenriNex.QuerySource.IDeepQueryProvider;

namespace XmlDbAdapter
{
    /// <summary>
    /// Acts as the insert, update and delete action of the source it creates. It acts as the deep
    /// query provider only when the owner reports deep query support.
    /// </summary>
    public class SqlQuerySession : IDataInsertAction, IDataUpdateAction, IDataDeleteAction, IAction, IDeepQueryProvider
    {
        /// <summary>
        /// Holds the state of a path that passes through a tag-list field: where the tag segment
        /// starts and ends, the tag database type, its associated-tags type, and the single
        /// drilldown allowed out of the tag root. Source_NavigateRequest fills it;
        /// PrepareRealizeProcessTagOptions and AddWhereTagProcessing read it.
        /// </summary>
        internal class TagConfig
        {
            public bool HasTagList = false;
            /// <summary>
            /// PathStartPos is PathSoFar.Path.Length at the first tag step, so index PathStartPos -
            /// 1 is that step. PathEndPos is the length after the latest tag step. Example:
            /// /A/Tags/Tags gives 2 and 3.
            /// </summary>
            public int PathStartPos = -1;
            public int PathEndPos = -1;
            /// <summary>
            /// Counts steps from the tag root into a non-tag type; navigation throws as soon as
            /// this would pass one.
            /// </summary>
            public int NonTagListFieldCount = 0;
            /// <summary>
            /// Name of the TagReference field in the associated-tags type; it is the column that
            /// points back at a tag record.
            /// </summary>
            public string AssociatedTagsFieldRefField = null;
            public string AssociatedTagsField = null;
            public string NonTagListFieldRef = null;
            public ComplexType NonTagListFieldType = null;
            public bool TagProcessing = true;
            /// <summary>
            /// The ID taken from the last path step when a drilldown item is addressed by ID;
            /// AddWhereTagProcessing turns it into a bound parameter.
            /// </summary>
            public string NonTagListFieldPredValue = null;
            public bool AssociatedTagProcessing = false;
            public ZenriNex.Schema.ComplexType AssociatedTagsType;
            public ComplexType TagDbCType;
            public bool IsSequence = false;
            /// <summary>
            /// Set when a second tag step follows the first; it triggers the path collapse in
            /// PrepareRealizeProcessTagOptions.
            /// </summary>
            public bool NeedsTagPathCollapse = false;
            public bool NeedsIntersect = false;
        }
        /// <summary>
        /// Stays null until navigation reaches a tag-list field; Source_ResetRequest sets it back
        /// to null.
        /// </summary>
        private TagConfig tagOptions = null;

        private class StructuredSQLStatement
        {
            public string Select;
            public System.Collections.Generic.Dictionary<string, StructuredSQLStatement> Parameters = new System.Collections.Generic.Dictionary<string, StructuredSQLStatement>();
            public StructuredSQLStatement(string select, params object[] subqueries)
            {
                this.Select = select;
                int parmNum = 1;
                foreach (object oo in subqueries)
                {
                    if (oo is string)
                        this.Parameters.Add("@" + parmNum.ToString(), new StructuredSQLStatement(oo.ToString()));
                    if (oo is StructuredSQLStatement)
                        this.Parameters.Add("@" + parmNum.ToString(), (StructuredSQLStatement)oo);
                    parmNum++;
                }
            }
        }

        /// <summary>
        /// WHERE fragment built by AddWhere. PrepareRealize appends it with a leading " and " after
        /// the path-index inner join, and GetSqlForDeepNoFilterQuery appends it with " AND ".
        /// </summary>
        private StringBuilder where = new StringBuilder();

        /// <summary>
        /// The query source whose navigate, realize and reset events drive this session.
        /// </summary>
        public QuerySourceImpl Source;

        public BaseSqlAdapter.Settings Config;

        private const string GroupBySubKey = "^^^^GROUPBY^^^^";
        private bool doneRoot = false;
        /// <summary>
        /// The statement under construction. The "***" marker in it stands for the column list
        /// until PrepareRealize replaces it.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Counter appended to alias prefixes so that every table given a new alias in this session
        /// gets a distinct one. Reset sets it back to zero.
        /// </summary>
        private int tableIndex = 0;
        /// <summary>
        /// The schema type reached by the steps navigated so far. It starts at the root after a
        /// reset and moves down one field type per step.
        /// </summary>
        internal Schema.ComplexType currentType;
        private bool isOutputSequence;
        private BaseSqlAdapter owner;
        private int pathIndex;
        private ElementField currentField;
        /// <summary>
        /// The steps navigated so far, each with the predicate given for it. The tag logic measures
        /// positions against its length.
        /// </summary>
        internal CPathExpression PathSoFar;
        private Schema.ComplexType old_currentType;
        private string old_field;
        /// <summary>
        /// Maps a physical table name to its alias. A table has one alias per session, so a table
        /// reached twice in a path shares its alias.
        /// </summary>
        private Hashtable tableAliases = new Hashtable();
        /// <summary>
        /// Subscribes to every request event of the new source and registers this session as that
        /// source's insert, update and delete action, so all work the source requests arrives here.
        /// Config is read from the owner once, at construction.
        /// </summary>
        public SqlQuerySession(BaseSqlAdapter owner)
        {
            this.owner = owner;
            Source = new QuerySourceImpl();
            Source.Owner = owner;
            Source.NavigateRequest += new QuerySourceImpl.NavigateHandler(Source_NavigateRequest);
            Source.RealizeRequest += new QuerySourceImpl.RealizeHandler(Source_RealizeRequest);
            Source.GetDeepQueryProcessorRequest += new QuerySourceImpl.GetDeepQueryProcessorHandler(Source_GetDeepQueryProcessorRequest);
            Source.ResetRequest += new QuerySourceImpl.ResetHandler(Source_ResetRequest);
            Source.ResolveRecordNumberRequest += new QuerySourceImpl.ResolveRecordNumberHandler(Source_ResolveRecordNumberRequest);
            Source.SetCounterSeedRequest += new QuerySourceImpl.SetCounterSeedHandler(Source_SetCounterSeedRequest);

            Source.InsertAction = this;
            Source.UpdateAction = this;
            Source.DeleteAction = this;
            Config = owner.Config;
        }

        /// <summary>
        /// Asks the owner for the reseed statement of the table mapped to ctype, so the next record
        /// number becomes nextRecNum, and runs it. Returns null in every case.
        /// </summary>
        string Source_SetCounterSeedRequest(QuerySource source, string ctype, int nextRecNum)
        {
            var tname = owner.GetTableName(ctype);
            var command = owner.GetReseedSql(tname, nextRecNum);
            owner.RunSql(command);
            return null;
        }

        /// <summary>
        /// Record-number resolution is handed straight to the owner.
        /// </summary>
        string Source_ResolveRecordNumberRequest(QuerySource source, string ctype, int recNum)
        {
            return owner.ResolveRecordNumber(source, ctype, recNum);
        }

        /// <summary>
        /// Returns this session only when the owner reports SupportsDeepQuery; otherwise it returns
        /// null.
        /// </summary>
        IDeepQueryProvider Source_GetDeepQueryProcessorRequest(QuerySource source)
        {
            if (owner.GetSupportedFeatures().SupportsDeepQuery)
                return this;
            return null;
        }



        /// <summary>
        /// Exposes the statement as last built, for callers that need the raw SQL.
        /// </summary>
        internal string CurrentSql { get { return sql; } }

        /// <summary>
        /// Returns null for a table with no alias yet. Callers that format the result into "[{0}]"
        /// then get "[]".
        /// </summary>
        public string GetAlias(string table)
        {
            object o = tableAliases[table];
            if (o != null)
                return (string)o;
            return null;
        }

        /// <summary>
        /// Forces a fixed alias, replacing any earlier one. DeepQueryProcessor pins "MT" and "PI"
        /// this way so that its hand-written SQL can refer to them.
        /// </summary>
        string NewAlias(string table, string id)
        {
            tableAliases[table] = id;
            return id;
        }

        /// <summary>
        /// Reuses the table's alias if it has one. Otherwise it joins the first three characters of
        /// the name, or the whole name if shorter, with the incremented counter. Example:
        /// "Customer" as the first new table gives "Cus1", and then "Ab" gives "Ab2".
        /// </summary>
        string NewAlias(string table)
        {
            if (tableAliases.Contains(table))
                return tableAliases[table].ToString();

            tableIndex++;
            int dlen = 3;
            if (table.Length < dlen)
                dlen = table.Length;
            string inc = table.Substring(0, dlen) + tableIndex.ToString();
            tableAliases[table] = inc;
            return inc;
        }

        /// <summary>
        /// Bracket-delimits an identifier and doubles any closing bracket inside it, as T-SQL
        /// requires. Example: a]b becomes [a]]b].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Maps a predicate operator to SQL text and may rewrite the value through ref. The literal
        /// value "NULL" turns = or == into IS and != or &lt;&gt; into IS NOT, since = NULL never
        /// matches in SQL; any other operator on NULL throws. LIKE and NOTLIKE, in any case and
        /// trimmed, also convert the wildcards * to % and ? to _. Example: LIKE with 'ab*' becomes
        /// LIKE 'ab%'. Any other operator is returned unchanged.
        /// </summary>
        internal static string SqlGetComparator(string comparator, ref string val)
        {
            if (val == "NULL")
            {
                if (comparator == "=" || comparator == "==")
                    return " IS ";
                else if (comparator == "!=" || comparator == "<>")
                    return " IS NOT ";
                else
                    throw new ApplicationException("Invalid operator on NULL value");
            }
            // The comparison is made after upper-casing and trimming, so " LIKE " as set by the CS
            // branch of GenerateWhereClause also lands here.
            if (comparator.ToUpper().Trim() == "LIKE")
            {
                if (val != null)
                    val = val.Replace("*", "%").Replace("?", "_");
                return " LIKE ";
            }
            if (comparator.ToUpper().Trim() == "NOTLIKE")
            {
                if (val != null)
                    val = val.Replace("*", "%").Replace("?", "_");
                return " NOT LIKE ";
            }
            return comparator;
        }

        /// <summary>
        /// Converts the value to the field's primitive type with Convert.ChangeType and renders it
        /// as a SQL literal. Booleans become 1 or 0, strings and DateTime values are single-quoted
        /// with inner quotes doubled, and other values appear bare. A literal constant is unwrapped
        /// first. Example: O'Neil gives 'O''Neil'. A failed conversion raises the exception thrown
        /// by ChangeType.
        /// </summary>
        internal static string GetSqlValue(Type type, object val)
        {
            if (val is CPathLiteralConstant)
                val = ((CPathLiteralConstant)val).Lit;
            object oo = Convert.ChangeType(val, type);
            if (oo is bool)
            {
                if ((bool)oo)
                    return "1";
                return "0";
            }
            string delim = "";
            if (oo is string || oo is System.DateTime)
                delim = @"'";
            // Invariant culture keeps the decimal point and date layout independent of the
            // thread's culture. For example, 2.5 renders as 2.5 even where the local separator is
            // a comma.
            string str = delim + string.Format(CultureInfo.InvariantCulture, "{0}", oo).Replace("'", "''") + delim;
            return str;
        }

        /// <summary>
        /// Builds the clause against currentType with ID predicates left out, because allowID is
        /// false. It then replaces the session's where builder with the new clause.
        /// </summary>
        internal void AddWhere(CPathExpression origPath, CPathExpression currPath, CPathPredicate predicate, string tableAlias, QueryRequestDetails req, List<IDbDataParameter> sqlParams)
        {
            StringBuilder where;
            GenerateWhereClause(currentType, origPath, currPath, predicate, tableAlias, req, sqlParams, out where,false);
            this.where = where;
        }


        /// <summary>
        /// Groups predicates by field name plus operator, ORs the items within a group and ANDs the
        /// groups. Example: a=1, a=2, b&gt;3 gives (a=1 OR a=2) AND (b&gt;3). Fields are resolved
        /// on whereType, and an unknown field throws after a debug trace. Foreign-link fields
        /// compare their __RecID column with a subselect from the owner. CS fields become prefix
        /// LIKE tests. Values equal to a type's empty value also match NULL columns; these are the
        /// enumeration default, an empty string, false and the utility null date.
        /// </summary>
        private void GenerateWhereClause(Schema.ComplexType whereType, CPathExpression origPath, CPathExpression currPath, CPathPredicate predicate, string tableAlias, QueryRequestDetails req, List<IDbDataParameter> sqlParams, out StringBuilder whereClause, bool allowID)
        {
            whereClause = new StringBuilder();
            // The key joins LHS and operator, so field "a" with "=" keys as "a=". Hashtable order
            // is unspecified, so the order of the AND groups may vary, but the logic does not.
            Hashtable byField = new Hashtable();
            if (predicate != null && predicate.Items != null)
            {
                ArrayList preds;
                foreach (CPathPredicateItem predItem in predicate.Items)
                {
                    // When allowID is false, ID predicates are skipped. GetBackLinks passes true
                    // so that its ID predicate reaches the SQL.
                    if (!allowID && predItem.LHS == "ID")
                        continue;
                    preds = new ArrayList();
                    string key = predItem.LHS + predItem.Comparator;
                    if (byField.Contains(key))
                        preds = (ArrayList)byField[key];
                    else
                        byField[key] = preds;
                    preds.Add(predItem);
                }

                foreach (ArrayList preds2 in byField.Values)
                {
                    if (whereClause.Length > 0)
                        whereClause.Append(" AND ");
                    string allPredicates = "";
                    bool isForeignLink2 = false;

                    if (preds2 != null)
                    {
                        foreach (CPathPredicateItem predItem in preds2)
                        {
                            if (allPredicates != "")
                                allPredicates += " OR ";

                            ElementField field = whereType.FindField(predItem.LHS);
                            if (field == null)
                            {
                                owner.host.DebugTrace("GenerateWhereClause", "Bad where clause for " + predicate.ToString() + " in " + whereType.Name);
                                throw new ApplicationException(string.Format("The field {0} of the where clause cannot be resolved", predItem.LHS));
                            }
                            // The field's primitive type decides how the value is quoted and which
                            // empty-value rules apply below.
                            Type predType = field.PrimitiveDataType;
                            string lhsname = predItem.LHS;
                            // The ID special field is stored in the _RecID column.
                            if (field.SpecialField == ElementField.SpecialFieldOptions.ID)
                                lhsname = "_RecID";
                            string rhs = null;
                            // A foreign link compares the <field>__RecID column with the record
                            // numbers returned by GenerateForeignLinkSelect. Without scalar
                            // subquery support, the operator becomes " in " so that the subselect
                            // may return several rows. A value of null or NULL compares with NULL
                            // instead and cancels the in rewrite, so SqlGetComparator turns the
                            // operator into IS or IS NOT.
                            if (!string.IsNullOrEmpty(field.ForeignLink) && (predItem.RHS is string || predItem.RHS is ICeliumPathWrapper || predItem.RHS is CPathLiteralConstant))
                            {
                                lhsname += "__RecID";
                                string val = null;
                                if (predItem.RHS is CPathLiteralConstant)
                                    val = ((CPathLiteralConstant)predItem.RHS).Lit;
                                else
                                    val = predItem.RHS.ToString();
                                if (!owner.GetSupportedFeatures().SupportsScalarSubQueries)
                                    isForeignLink2 = true;
                                if (val == "null" || val == "NULL")
                                {
                                    isForeignLink2 = false;
                                    rhs = "NULL";
                                }
                                else
                                {
                                    // Escaped double quotes in the value are unescaped before the
                                    // foreign link field is built from it.
                                    val = val.Replace(@"\""", "\"");
                                    rhs = "(" + owner.GenerateForeignLinkSelect(field, Schema.MakeForeignLinkField("", val), req) + ")";
                                }
                            }
                            else if (field.SpecialField == ElementField.SpecialFieldOptions.CS)
                            {
                                // The predicate item is changed in place. A non-empty value
                                // becomes a starts-with match, for example "AB" gives LIKE 'AB%'.
                                // An empty or null value becomes NOT LIKE '%', which no non-null
                                // column satisfies.
                                predItem.Comparator = " LIKE ";
                                if (string.IsNullOrEmpty((string)predItem.RHS))
                                    predItem.Comparator = " NOT LIKE ";
                                predItem.RHS = string.IsNullOrEmpty((string)predItem.RHS) ? "%" : predItem.RHS.ToString() + "%";
                                rhs = GetSqlValue(predType, predItem.RHS);
                            }
                            else
                                rhs = GetSqlValue(predType, predItem.RHS);

                            // These flags add an OR IS NULL or an AND IS NOT NULL term, for values
                            // that stand for an empty field.
                            bool addNull = false;
                            bool addNotNull = false;
                            // The leading space matters. Once "(" is prefixed, f.Substring(1)
                            // strips only that parenthesis and leaves " alias.[col]" for the added
                            // NULL test.
                            string f = " " + tableAlias + "." + QuoteIdentifier(lhsname);
                            // For an enumerated field, asking for the default value also matches
                            // rows where the column is NULL, and != on it also requires a non-null
                            // column.
                            if (field.Restrictions != null && field.Restrictions.Enumeration != null && field.Restrictions.Enumeration.Length > 0 && rhs == GetSqlValue(predType, field.DefaultValue))
                            {
                                if (predItem.Comparator == "!=")
                                    addNotNull = true;
                                else
                                    addNull = true;
                                f = "(" + f;
                            }

                            //adjust for default values for quick killer queries
                            if (predType == typeof(string))
                            {
                                // Example: Name = '' becomes "( t.[Name]=''OR  t.[Name] IS NULL)".
                                // Name != '' becomes the same shape with AND ... IS NOT NULL.
                                if (rhs == "''" || rhs == null)
                                {
                                    if (predItem.Comparator == "!=")
                                        addNotNull = true;
                                    else
                                        addNull = true;
                                    f = "(" + f;
                                }
                            }
                            // For booleans, false, rendered as "0", also matches NULL, and != 0
                            // also requires a non-null column.
                            if (predType == typeof(bool) && rhs == "0")
                            {
                                if (predItem.Comparator == "!=")
                                    addNotNull = true;
                                else
                                    addNull = true;
                                f = "(" + f;
                            }

                            //date.minvalue adjust
                            if (predType == typeof(DateTime) && rhs != null)
                            {
                                if (DateTime.Parse(rhs.ToString().Trim('\''), CultureInfo.InvariantCulture).Equals(Radeo.Utilities.Utility.NullDate))
                                {
                                    if (predItem.Comparator == "!=")
                                        addNotNull = true;
                                    else
                                        addNull = true;
                                    f = "(" + f;
                                }
                            }
                            // The foreign-link case without scalar subqueries uses " in " in place
                            // of the operator, so several record numbers can match.
                            allPredicates += f + (isForeignLink2 ? " in " : SqlGetComparator(predItem.Comparator, ref rhs)) + rhs;
                            if (addNull)
                                allPredicates = allPredicates + "OR " + f.Substring(1) + " IS NULL)";
                            if (addNotNull)
                                allPredicates = allPredicates + "AND " + f.Substring(1) + " IS NOT NULL)";
                        }
                    }
                    // Each group is parenthesised so that its OR terms bind before the AND between
                    // groups.
                    whereClause.Append("(" + allPredicates + ")");
                }
            }
            // The tag intersect is added only when navigation marked the tag segment as needing
            // one and no step switched tag processing off.
            if (tagOptions != null && tagOptions.NeedsIntersect && tagOptions.TagProcessing)
            {
                AddWhereTagProcessing(origPath, currPath, tableAlias, sqlParams);
            }
        }

        /// <summary>
        /// Limits the current table's record numbers to those linked to every tag named in the tag
        /// segment of the original path. For each tag step, a clone of the current path is pinned
        /// to that step's ID, and the referencing record numbers are selected from the
        /// associated-tags table, or from the drilldown type's table when one drilldown exists. The
        /// selects are joined with intersect so that only records carrying all those tags remain.
        /// </summary>
        internal void AddWhereTagProcessing(CPathExpression origPath, CPathExpression currPath, string tableAlias, List<IDbDataParameter> sqlParams)
        {
            string alias = null;
            // With no drilldown, the filtered column is the tag database table's _RecID. With a
            // drilldown, it is <NonTagListFieldRef>__RecID, since "_" joined to "_RecID" yields a
            // double underscore.
            if (tagOptions.NonTagListFieldCount == 0)
                alias = string.Format("[{0}]",GetAlias(owner.GetTableName(tagOptions.TagDbCType.Name)));
            else
                alias = "[" + tableAlias + "]";

            if (where.Length > 0)
                where.Append(" AND ");

            if (tagOptions.NonTagListFieldCount > 0)
                where.Append(string.Format("{0}.{1}_{2} in (", alias, tagOptions.NonTagListFieldRef, "_RecID"));
            else
                where.Append(string.Format("{0}.{1} in (", alias, "_RecID"));
            StringBuilder sb = new StringBuilder();
            CPathExpression curr = currPath.Clone();
            Schema.ComplexType associatedType = null;
            // With no drilldown, the clone also gets the associated tags field step, and the inner
            // select runs against the tag database type.
            if (tagOptions.NonTagListFieldCount == 0)
            {
                curr.AddPath(tagOptions.AssociatedTagsField);
                associatedType = tagOptions.TagDbCType;
            }
            else
                associatedType = this.currentType;
            // Runs over original path indexes PathStartPos-1 to PathEndPos-2. Example: start 2 and
            // end 4 give i = 1 and 2, which means two selects and one intersect.
            for (int i = tagOptions.PathStartPos - 1; i < tagOptions.PathEndPos - 1; i++)
            {
                CPathItem pi = origPath.Path[i];
                // Every pass overwrites the same step of the clone, so that step carries only the
                // current tag's ID predicate.
                curr.Path[tagOptions.PathStartPos - 1].ClearPredicates();
                curr.Path[tagOptions.PathStartPos - 1].GetPredicate().AddPredicate("ID", pi.GetPredicate().GetValue("ID"));
                string select = null;

                if (tagOptions.NonTagListFieldCount == 0)
                {
                    string newAlias = NewAlias(owner.GetTableName(this.tagOptions.AssociatedTagsType.Name));
                    // Produces "select [Ref__RecID] from [table] AS [alias] where [_RecID] in
                    // (<owner select along curr>)". NewAlias hands back the existing alias on
                    // later passes, so all passes share one alias.
                    select = string.Format("select [{0}_{1}] from [{2}] AS [{3}] where [{1}] in ({4})", tagOptions.AssociatedTagsFieldRefField, "_RecID", owner.GetTableName(this.tagOptions.AssociatedTagsType.Name), newAlias, owner.GetSelect(null, associatedType, curr, true));
                }
                else
                {
                    string newAlias = NewAlias(owner.GetTableName(this.tagOptions.NonTagListFieldType.Name));
                    select = string.Format("select [{0}_{1}] from [{2}] AS [{3}] where [{1}] in ({4})", tagOptions.NonTagListFieldRef, "_RecID", owner.GetTableName(this.tagOptions.NonTagListFieldType.Name), newAlias, owner.GetSelect(null, associatedType, curr, true));
                }
                sb.Append(select);
                // The intersect goes only between selects, never after the last one.
                if (i + 1 < tagOptions.PathEndPos - 1)
                {
                    sb.Append(" intersect ");
                }
            }
            this.where.Append(sb.ToString() + ")");

            // When a single drilldown item was addressed by ID, that ID is bound as a parameter
            // and compared with the ID column of the drilldown table's alias.
            if (tagOptions != null && tagOptions.TagProcessing && tagOptions.NonTagListFieldPredValue != null)
            {
                string lastAlias = GetAlias(owner.GetTableName(tagOptions.NonTagListFieldType.Name));
                where.Append(string.Format(" and [{0}].ID = {1}", lastAlias, owner.AddParam(sqlParams, tagOptions.NonTagListFieldPredValue)));
            }

        }

        /// <summary>
        /// Maps a stored column name back to its user-facing field name through the table's
        /// translation entries. The input comes back unchanged when the table or the field has no
        /// entry.
        /// </summary>
        private string TranslateToUserName(string table, string childName)
        {
            BaseSqlAdapter.TranslationSettings.TableTranslation tt = (BaseSqlAdapter.TranslationSettings.TableTranslation)owner.TranslationConfig.TableTranslations[table];
            if (tt == null)
                return childName;
            BaseSqlAdapter.TranslationSettings.TableTranslation.FieldTranslation ft = (BaseSqlAdapter.TranslationSettings.TableTranslation.FieldTranslation)tt.FieldTranslations[childName];
            if (ft == null)
                return childName;
            return ft.NewField;
        }



        /// <summary>
        /// Handles one path step and expects the steps in order. It records the step and its
        /// predicate in PathSoFar and maps the user name to the SQL column name. On the first call
        /// it starts a root select. It then moves currentType to the field's complex type and gives
        /// its table an alias. An unknown or primitive field throws. Tag-list steps create or
        /// extend TagConfig, and an ordinary step after them records the single allowed drilldown.
        /// </summary>
        void Source_NavigateRequest(QuerySource source, string childname, CPathPredicate predicate, QueryRequestDetails req)
        {
            try
            {
                if (PathSoFar == null)
                    PathSoFar = new CPathExpression();
                PathSoFar.AddPath(childname);
                PathSoFar.Path[PathSoFar.Path.Length - 1].Predicate = predicate;
                // Before any step, the parent is the schema root; after that it is the type
                // reached so far.
                string parentType = owner.Config.GetDatabaseSchema(owner.host).Root.Name;
                if (currentType != null)
                    parentType = currentType.Name;
                string sqlChildName = TranslateToSqlName(new FieldReference(parentType, childname), parentType, childname);
                childname = sqlChildName;

                if (!doneRoot)
                {
                    doneRoot = true;
                    string rootAlias = NewAlias(owner.GetTableName(parentType));
                    // PrepareRealize later rebuilds sql from scratch for the final type, so this
                    // root text matters only to readers of CurrentSql before realize.
                    sql = "select *** from [" + owner.GetTableName(parentType) + "] " + rootAlias + GetLocks(req,currentType) +" ";
                    currentType = owner.Config.GetDatabaseSchema(owner.host).Root;
                }
                // A null currentType leaves the field null, and the next check throws.
                var f = (currentType != null) ? currentType.FindField(childname) : null;
                currentField = f;
                if (f == null)
                    throw new ApplicationException(string.Format("The child {0} could not be resolved in {1}", childname, currentType.Name));
                if (f.IsTypePrimitive)
                    throw new NotImplementedException("Resolved to primitive type which is not supported");

                string parentTypeName = currentType.Name;
                currentType = currentType.OwnerSchema.FindElement(f.ComplexType);
                if (currentType == null)
                    throw new ApplicationException(string.Format("Unable to resolve type {0} of {1}", f.ComplexType, parentTypeName));
                NewAlias(owner.GetTableName(currentType.Name));

                // A step counts as a tag step when its field is a tag list or, once tag state
                // exists, when its type is the tag database type. A repeat sets
                // NeedsTagPathCollapse. PathEndPos always moves to the current length, and
                // NeedsIntersect is set once the segment spans more than one step.
                if (f.IsTagList || (tagOptions != null && f.ComplexType == this.tagOptions.TagDbCType.Name))
                {
                    if (tagOptions == null)
                    {
                        tagOptions = new TagConfig();
                        tagOptions.HasTagList = true;
                        tagOptions.PathStartPos = PathSoFar.Path.Length;
                        tagOptions.TagDbCType = currentType;
                        tagOptions.AssociatedTagsField = f.AssociatedTagsField;
                        // The associated-tags type is the type of the tag type's
                        // AssociatedTagsField. Its first TagReference field is the column that
                        // points back at a tag, and a type without one throws.
                        tagOptions.AssociatedTagsType = currentType.OwnerSchema.FindElement(currentType.FindField(f.AssociatedTagsField).ComplexType);
                        foreach (ElementField field in tagOptions.AssociatedTagsType)
                        {
                            if (field.SpecialField == ElementField.SpecialFieldOptions.TagReference)
                            {
                                tagOptions.AssociatedTagsFieldRefField = field.Name;
                                break;
                            }
                        }
                        if (tagOptions.AssociatedTagsFieldRefField == null)
                            throw new ApplicationException("Invalid tag database configuration. The associated tag drilldown must have a tag reference field.");
                        tagOptions.AssociatedTagProcessing = false;
                    }
                    else
                        tagOptions.NeedsTagPathCollapse = true;
                    tagOptions.PathEndPos = this.PathSoFar.Path.Length;
                    if (tagOptions.PathStartPos != tagOptions.PathEndPos)
                        tagOptions.NeedsIntersect = true;
                    // IsSequence records whether the latest step came without predicates, that is,
                    // whether it asks for a list and not for one item.
                    if (predicate == null || predicate.Items == null || predicate.Items.Length == 0)
                        tagOptions.IsSequence = true;
                    else
                        tagOptions.IsSequence = false;
                }
                else if (tagOptions != null)
                {
                    // Stepping into the associated tags field itself turns tag processing off.
                    // Realize then neither collapses the path nor adds the intersect filter.
                    if (childname == tagOptions.AssociatedTagsField)
                        tagOptions.TagProcessing = false;
                    if (tagOptions.PathStartPos != tagOptions.PathEndPos)
                        tagOptions.NeedsIntersect = true;

                    if (predicate == null || predicate.Items == null || predicate.Items.Length == 0)
                        tagOptions.IsSequence = true;
                    else
                        tagOptions.IsSequence = false;

                    // Only one non-tag step may follow the tag root, and the second throws. The
                    // drilldown type must have a TagReference field, and it becomes
                    // NonTagListFieldRef.
                    tagOptions.NonTagListFieldCount++;
                    tagOptions.AssociatedTagProcessing = true;
                    if (tagOptions.NonTagListFieldCount > 1)
                        throw new ApplicationException("Invalid query path. Drilldowns from tag database root currently cannot exceed one");
                    foreach (ElementField field in this.currentType.Fields.Values)
                    {
                        if (field.SpecialField == ElementField.SpecialFieldOptions.TagReference)
                        {
                            tagOptions.NonTagListFieldRef = field.Name;
                            tagOptions.NonTagListFieldType = this.currentType;
                            break;
                        }
                    }
                    if (tagOptions.NonTagListFieldRef == null)
                        throw new ApplicationException("Invalid query path. The drilldown from the tag database must have a foreign link field with a special type of 'TagReference'");
                }

                // The last resolved type and SQL field name are kept alongside the path state;
                // reset clears them.
                old_currentType = currentType;
                old_field = childname;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a T-SQL table hint. While the action sender's ReadLocks switch is off, every
        /// table gets " with (nolock) " whatever the request says. Otherwise a null request gives
        /// an empty string. A LockHintsByType entry for ctype wins over DefaultLock. Example:
        /// DefaultLock ROWLOCK with UPDLOCK set for ctype gives " with (updlock) ".
        /// </summary>
        internal string GetLocks(QueryRequestDetails req, Schema.ComplexType ctype)
        {
            if (!Radeo.Utilities.Utility.ActionSender.ReadLocks)
                return " with (nolock) ";
            string locks = (req == null) ? "" : " with (" + LockHintName(req.DefaultLock) +") ";
            if (req == null)
                return locks;
            if (req.LockHintsByType == null)
                return locks;
            if (!req.LockHintsByType.ContainsKey(ctype))
                return locks;
            QueryRequestDetails.LockHint typeHint = req.LockHintsByType[ctype];
            string lh = " with (";
            string t = LockHintName(typeHint);
            lh = lh + t + ") ";
            return lh;

        }

        /// <summary>
        /// Maps each hint to its T-SQL keyword; XLOCK expands to "rowlock,xlock" so that exclusive
        /// locks are taken per row. A value not listed yields null.
        /// </summary>
        private static string LockHintName(QueryRequestDetails.LockHint hint)
        {
            string t = null;
            switch (hint)
            {
                case QueryRequestDetails.LockHint.XLOCK:
                    t = "rowlock,xlock";
                    break;
                case QueryRequestDetails.LockHint.FASTFIRSTROW:
                    t = "fastfirstrow";
                    break;
                case QueryRequestDetails.LockHint.NOLOCK:
                    t = "nolock";
                    break;
                case QueryRequestDetails.LockHint.PAGELOCK:
                    t = "pagelock";
                    break;
                case QueryRequestDetails.LockHint.READCOMMITTED:
                    t = "readcommitted";
                    break;
                case QueryRequestDetails.LockHint.READUNCOMMITTED:
                    t = "readuncommitted";
                    break;
                case QueryRequestDetails.LockHint.ROWLOCK:
                    t = "rowlock";
                    break;
                case QueryRequestDetails.LockHint.SERIALIZABLE:
                    t = "serializable";
                    break;
                case QueryRequestDetails.LockHint.UPDLOCK:
                    t = "updlock";
                    break;
            }
            return t;
        }

        #region runquery

        /// <summary>
        /// Opens a new connection from the owner and runs the statement inside the owner's current
        /// transaction with the given parameters. It skips the first skipRows rows and turns each
        /// remaining row into an XmlInfoSet of currentType, keeping only the columns IncludeField
        /// accepts. The owner closes the connection in finally. Any failure is wrapped with its
        /// message and the owner's safe rendering of the connection string. If the owner returns no
        /// connection, an empty sequence comes back.
        /// </summary>
        private IDataSource RunSql(string sql, bool isSequence, int skipRows, List<IDbDataParameter> sqlParams, Hashtable subqueries)
        {
            IDbConnection conn = null;
            XmlSequence data = new XmlSequence();
            try
            {
                data.Schema = owner.Config.GetDatabaseSchema(owner.host);
                data.SchemaElementName = currentType.Name;
                conn = null;

                conn = owner.NewConnection();
                if (conn == null)
                    return data;

                using (IDbCommand command = owner.CreateCommand(sql, conn, owner.GetCurrentTxn()))
                {
                    if (owner.GetSupportedFeatures().SupportsTimeout)
                        command.CommandTimeout = 120;

                    if (sqlParams != null)
                    {
                        foreach (IDataParameter d in sqlParams)
                        {
                            command.Parameters.Add(d);
                        }
                    }
                    owner.LogCommand(command);

                    DbDataReader reader = null;
                    try { reader = (DbDataReader)command.ExecuteReader(); }
                    catch (SqlException)
                    {
                        throw;
                    }
                    // skipRows is decremented before the test. Example: 2 drops the first two rows
                    // and keeps the rest, and 0 keeps every row.
                    while (reader.Read())
                    {
                        skipRows--;
                        if (skipRows >= 0)
                            continue;
                        XmlInfoSet xis = new XmlInfoSet(owner.Config.GetDatabaseSchema(owner.host), currentType.Name, 0);
                        Hashtable byName = new Hashtable();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            object val = reader.GetValue(i);
                            string name = reader.GetName(i);

                            // _RecID is always kept. Pending subqueries also keep the Parent_ and
                            // __RecID link columns.
                            bool leaveRecIDs = false;
                            if (subqueries != null)
                                leaveRecIDs = true;
                            bool inc = IncludeField(val, name, leaveRecIDs);
                            if (inc)
                                byName[name] = val;
                        }
                        // All accepted columns of the row are set on the node at once, by column
                        // name.
                        xis.SetBulk(byName);

                        data.Add(xis);
                    }
                    reader.Close();
                }
                // The owner fills in reference numbers once all rows are read and before the
                // connection closes.
                owner.FillInReferenceNumbers(data);
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format("Unable to retrieve data from the SQL database. {0}\r\n\r\n{1}", e.Message, owner.GetConnectionStringSafe()), e);
            }
            finally
            {
                if (conn != null)
                    owner.CloseConn(conn);
            }

            // Providers without SQL variables get list counts here. Each stored subquery has its
            // "***" replaced with the row's _RecID, for example "... = ***" becomes "... = 17". It
            // is then run on its own, and its Column1 value is parsed as an integer and stored
            // under the field name. The nested RunSql gets null subqueries, so no further level
            // starts. This costs one extra statement per row and per counted field.
            if (subqueries != null && subqueries.Count > 0)
            {
                foreach (IDataSourceNode xis in data)
                {
                    foreach (DictionaryEntry de in subqueries)
                    {
                        string sq = de.Value.ToString();
                        object recid = xis.GetChildData("_RecID");
                        string strRecID = recid == null ? null : recid.ToString();
                        if (recid != null)
                        {
                            IDataSourceNode icount = RunSql(sq.Replace("***", strRecID.ToString()), false, 0, new List<IDbDataParameter>(), null) as IDataSourceNode;
                            if (icount != null)
                                xis.InternalSet((string)de.Key, int.Parse(icount.GetChildData("Column1").ToString()));
                        }
                    }
                }
            }


            // The shape of the result depends on the row count. More than one row, or a requested
            // sequence, returns the sequence. Exactly one row returns that node. No rows return
            // the empty sequence.
            if (data.Count > 1 || isSequence)
                return data;
            else if (data.Count == 1)
                return data[0] as IDataSource;
            return data;
        }

        /// <summary>
        /// Decides whether a column is copied into the node. DBNull values, array (binary) values,
        /// __BLOB columns, and UNQ_Parent_ or _SK_ columns are dropped; _SK_ columns are the sort
        /// keys added by GenerateOrderBySQL. Unless leaveRecIDs is set, Parent_ and __RecID link
        /// columns are dropped too. _RecID is forced back in at the end, even when its value is
        /// DBNull. Example: "Owner__RecID" is dropped when leaveRecIDs is false.
        /// </summary>
        internal static bool IncludeField(object val, string name, bool leaveRecIDs)
        {
            bool inc = true;
            if (val == DBNull.Value)
                inc = false;
            else
                if (val != null && val.GetType().IsArray)
                    inc = false;
                else
                    if (name.EndsWith("__BLOB"))
                        inc = false;
                    else
                        if (name.StartsWith("UNQ_Parent_") || name.StartsWith("_SK_"))
                            inc = false; //for backwards compat
            if (inc && !leaveRecIDs)
            {
                if (name == "_RecID" || name.StartsWith("Parent_") || name.EndsWith("__RecID"))
                    inc = false;
            }
            if (name == "_RecID")
                inc = true;
            return inc;
        }

        #endregion

        /// <summary>
        /// Finds the SQL column for a user field name. It first looks for a configured translation
        /// whose new name equals userName. It then tries the owner's translatedFields entry
        /// "table.userName", whose value has the form "table.column", and returns the part after
        /// the first dot. Example: "Order.Total" stored as "Order.Amt" gives "Amt". Otherwise the
        /// name comes back unchanged.
        /// </summary>
        private string TranslateToSqlName(FieldReference fref, string table, string userName)
        {
            BaseSqlAdapter.TranslationSettings.TableTranslation tt = (BaseSqlAdapter.TranslationSettings.TableTranslation)owner.TranslationConfig.TableTranslations[table];
            if (tt != null)
            {
                foreach (BaseSqlAdapter.TranslationSettings.TableTranslation.FieldTranslation ft in tt.FieldTranslations.Values)
                {
                    if (ft.NewField == userName)
                        return ft.OldField;
                }
            }

            string key = table + "." + userName;
            if (owner.translatedFields.Contains(key))
            {
                string prevSqlName = (string)owner.translatedFields[key];
                return prevSqlName.Split('.')[1];
            }
            return userName;
        }

        /// <summary>
        /// Produces the result for the path navigated so far. A type with an external access script
        /// runs that script once for an unfiltered last step, then realizes again with
        /// AllowExternalData off. A type with an external data source is answered from its cache.
        /// The root "/" without descendants returns an empty root node. Back-link and descendant
        /// requests have their own handlers. All other requests go through PrepareRealize and
        /// RunSql, and then _RecID is stripped and file requests are processed.
        /// </summary>
        private void Source_RealizeRequest(QuerySource source, CPathExpression path, QueryRequestDetails requestDetails, out QueryResponse response)
        {
            if (this.currentType != null && !string.IsNullOrEmpty(currentType.ExternalDataSourceAccessScript))
            {
                if (requestDetails == null || (requestDetails != null && requestDetails.AllowExternalData && Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources))
                {
                    ActionReturn ar = null;
                    try
                    {
                        if (!path.GetLastPathItem().HasPredicate())
                        {
                            // The global flag stays off while the script runs, so queries issued
                            // by the script do not reach external sources; finally turns it back
                            // on even when the script fails.
                            Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources = false;
                            string errs = null;
                            ar = owner.host.RunScript(null, currentType.ExternalDataSourceAccessScript, owner, path.ToString(), null, false, new string[0], ref errs, null);
                            // A failed script result is thrown as the exception itself.
                            if (!ar.Successful)
                                throw ar;
                        }
                    }
                    finally
                    {
                        Radeo.Utilities.Utility.ActionSender.AllowExternalDataSources = true;
                    }
                    if (requestDetails == null)
                        requestDetails = new QueryRequestDetails();
                    // Turning AllowExternalData off keeps the repeated realize from starting the
                    // script a second time.
                    requestDetails.AllowExternalData = false;
                    Source_RealizeRequest(source, path, requestDetails, out response);
                }
            }

            if (this.currentType != null && !string.IsNullOrEmpty(currentType.ExternalDataSource))
            {
                if (requestDetails == null || (requestDetails != null && requestDetails.AllowExternalData))
                {
                    response = ProcessExternalDataSourceQuery(path, requestDetails);
                    return;
                }
            }

            response = new QueryResponse();
            if (path.ToString() == "/")
            {
                if (requestDetails == null || (requestDetails != null && requestDetails.GetDescendents == false))
                {
                    XmlInfoSet xis = new XmlInfoSet();
                    xis.Schema = owner.Config.GetDatabaseSchema(owner.host);
                    xis.SchemaElementName = xis.Schema.Root.Name;
                    response.Result = xis;
                    return;
                }

            }
            if (requestDetails.GetBackLinks)
            {
                GetBackLinks(path, requestDetails.ForeignTable, requestDetails.ForeignField, requestDetails, out response);
                return;
            }
            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();

            Hashtable subqueries = null;

            // Without SQL variable support, list counts are gathered as separate subqueries for
            // RunSql to run per row.
            if (!owner.GetSupportedFeatures().SupportsSqlVariables)
                subqueries = new Hashtable();
            if (requestDetails != null && requestDetails.GetDescendents)
                response.Result = ProcessDeepDescendentsQuery(path, requestDetails);
            else
            {

                PrepareRealize(path, currentType, requestDetails, true, true, sqlParams, subqueries);
                bool isSequence = false;

                // A sequence is forced when the last field is a sequence and the last step has no
                // predicate, so that a single matching row still comes back as a list.
                if (currentField != null && currentField.Sequence && !path.GetLastPathItem().HasPredicate())
                    isSequence = true;

                // StartingAtRow becomes skipRows. Together with the TOP limit set in
                // PrepareRealize, this pages the rows on the client side.
                response.Result = RunSql(sql, isSequence, requestDetails.StartingAtRow, sqlParams, subqueries);
            }
            RemoveRecIDs(response.Result as IDataSource);
            owner.helper.ProcessFileRequests(response.Result as IDataSource, requestDetails);
        }

        /// <summary>
        /// Removes _RecID from a node, or from each node of a sequence by recursing into every
        /// item; children nested inside a node are left as they are.
        /// </summary>
        void RemoveRecIDs(IDataSource node)
        {
            if (node is IDataSourceNode)
                ((IDataSourceNode)node).Unset("_RecID");
            else
                foreach (IDataSourceNode n in (IDataSourceSequence)node)
                    RemoveRecIDs(n);
        }


        /// <summary>
        /// Fetches all descendants of GetDescendentsType below the path in one statement joined to
        /// that type's __PX path index table. A fresh session is used so that its MT and PI aliases
        /// do not touch this session's aliases. Index rows are grouped by NodeRecID. Each group's
        /// F&lt;n&gt; and K&lt;n&gt; columns hold the step name and GUID key of each path step;
        /// they are rebuilt into a path with ID predicates and set on the group's first node, whose
        /// index columns are then removed.
        /// </summary>
        private IDataSourceSequence ProcessDeepDescendentsQuery(CPathExpression path, QueryRequestDetails requestDetails)
        {
            Schema.ComplexType ctype = owner.Config.GetDatabaseSchema(owner.host).FindElement(requestDetails.GetDescendentsType);
            // An unknown type name throws; no result at all gives an empty sequence of that type.
            if (ctype == null)
                throw new ApplicationException("The type specified in the descendents query does not exist");

            DeepQueryProcessor dqp = new DeepQueryProcessor(owner);
            SqlQuerySession sess = new SqlQuerySession(owner);
            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
            string select = dqp.GetSqlForDeepNoFilterQuery(sess, path, ctype, requestDetails.Fields, true,requestDetails.GetDescendentsPredicate, sqlParams,requestDetails);
            List<XmlSequence> list = owner.RunSqlGetList(ctype, select, false, sqlParams, requestDetails.DownloadFileAsSnapshot);
            if (list == null || list.Count == 0)
                return new XmlSequence() { Schema = ctype.OwnerSchema, SchemaElementName = ctype.Name };

            IDataSourceSequence main = list[0];
            XmlSequence newList = new XmlSequence(true);
            DupDictionary<string, IDataSourceNode> byParent = new DupDictionary<string, IDataSourceNode>();
            foreach (IDataSourceNode nn in main)
            {
                // A record whose path needs more steps than one index row holds spans several
                // rows, and the duplicate dictionary keeps them all under one key.
                int parentIndex = (int)nn.GetChildData("NodeRecID");
                byParent.Add(parentIndex.ToString(), nn);
            }

            foreach (string parent in byParent.Keys)
            {
                List<IDataSourceNode> nodes = byParent.GetList(parent);
                CPathExpression pat = new CPathExpression();
                // Size, read from the group's first row, is the total step count, and the loop
                // stops there, so unused slots in the last row are ignored. Example: with
                // PathItemsPerIndexRow at 4 and Size 5, the first row gives four items and the
                // second gives one.
                int size = (int)nodes[0].GetChildData("Size");
                int cur = 0;
                List<CPathItem> items = new List<CPathItem>();
                foreach (IDataSourceNode item in nodes)
                {
                    for (int itemNum = 0; itemNum < SqlDbAdmin.PathItemsPerIndexRow; itemNum++)
                    {
                        if (cur >= size)
                            break;
                        CPathItem pi = new CPathItem();
                        pi.Name = (string)item.GetChildData("F" + itemNum.ToString());
                        Guid tmpid = (Guid)item.GetChildData("K" + itemNum.ToString());
                        pi.Predicate = new CPathPredicate();
                        pi.Predicate.AddPredicate("ID", tmpid.ToString());
                        items.Add(pi);
                        cur++;
                        // Consumed index columns are removed so that they do not appear as data
                        // fields.
                        if (item is XmlInfoSet)
                        {
                            ((XmlInfoSet)item).Remove("F" + itemNum.ToString());
                            ((XmlInfoSet)item).Remove("K" + itemNum.ToString());
                        }
                    }
                }
                pat.Path = items.ToArray();
                // Only the group's first row is kept as the record; the other rows only add path
                // items.
                nodes[0].Path = pat.ToString();
                IDataSourceNode uu = nodes[0];
                if (uu is XmlInfoSet)
                {
                    ((XmlInfoSet)uu).Remove("Parent");
                    ((XmlInfoSet)uu).Remove("NodeRecID");
                    ((XmlInfoSet)uu).Remove("Size");
                }
                newList.Add(uu);
            }

            return newList;
        }

        /// <summary>
        /// Answers the query from the type's external data source cache, creating the cache on
        /// first use.
        /// </summary>
        private QueryResponse ProcessExternalDataSourceQuery(CPathExpression path, QueryRequestDetails requestDetails)
        {
            SetUpExternalDataSourceCache(owner.host, currentType);

       
            QueryResponse response = new QueryResponse();
            response.Result = currentType.ExternalDataSourceCache.Query(path, requestDetails);
            return response;
        }

        /// <summary>
        /// Creates the cache on the first call: it resolves the ExternalDataSource name through the
        /// host, asks the resulting service provider for its service with a null type, and
        /// initialises it. The cache is stored on the ComplexType itself, so every session using
        /// the schema shares it.
        /// </summary>
        public static void SetUpExternalDataSourceCache(IQueryEngineHost host, Schema.ComplexType currentType)
        {
            if (currentType.ExternalDataSourceCache == null)
            {
                ICelExternalDataSource cache = (host.Resolve(currentType.ExternalDataSource) as IServiceProvider).GetService(null) as ICelExternalDataSource;
                cache.InitializeDataSource(host, currentType);
                currentType.ExternalDataSourceCache = cache;
            } 
        }

        /// <summary>
        /// Finds records of complexType whose foreignLinkField points at the record addressed by
        /// path. That record's number comes from a path index select, and records are matched where
        /// &lt;field&gt;__RecID equals it, or is in it without scalar subqueries. The last step's
        /// non-ID predicates and an optional ForeignRecordID narrow the result further. One batch
        /// returns path index rows first and records second, and each record's path is rebuilt from
        /// the index rows by its record number.
        /// </summary>
        private void GetBackLinks(CPathExpression path, Schema.ComplexType complexType, string foreignLinkField, QueryRequestDetails request, out QueryResponse response)
        {
            // A request without a foreign link field throws before any SQL is built.
            if (foreignLinkField == null)
                throw new ApplicationException("The call to 'load links from' does not specify a foreign link field");
            path = path.Clone();
            string origPathSql = owner.CreatePathIndexSelectSql(path, path.GetCType(complexType.OwnerSchema), BaseSqlAdapter.PathIndexQuery.RecID, null, null, false, null);
            string eq = " = ";
            if (!owner.GetSupportedFeatures().SupportsScalarSubQueries)
                eq = " in ";
            string talias = NewAlias(owner.GetTableName(complexType.Name));
            // "%%" marks the column list. It is filled twice: with [_RecID] for the path index
            // subselect, and with the real field list for the record select.
            string selSql = "select %% from " + owner.GetTableName(complexType.Name) + " " + talias + " where " + QuoteIdentifier(foreignLinkField + "__RecID") + " " + eq + " (" + origPathSql+ ")";
            StringBuilder w;

            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
            CPathPredicate pp = path.GetLastPathItem() == null ? path.Pred : path.GetLastPathItem().GetPredicate();
            // The linking record's own ID predicate is removed so that it does not filter the
            // linked records. ForeignRecordID, when given, becomes the ID filter instead.
            pp.LeaveOnlyNonIDPredicates();
            if (request.ForeignRecordID != null)
                pp.AddPredicate("ID", request.ForeignRecordID);
            GenerateWhereClause(complexType, path, path, pp, talias, request, sqlParams, out w, true);
            if (w.Length > 0)
                selSql = selSql + " AND " + w.ToString();

            string px = "select * from " + owner.GetTableName(complexType.Name) + "__PX where [NodeRecID] in (" + selSql.Replace("%%", "[_RecID]") + "); ";


            Hashtable subqueries = new Hashtable();
            List<string> groupBys;
            string strFields;
            bool hasAggregates = false;
            bool hasGroup = false;
            ProcessFieldList(complexType, request, subqueries, talias, out groupBys, out strFields,out hasAggregates, out hasGroup);

            // With aggregates, _RecID is wrapped in MAX so the select stays valid; otherwise it is
            // listed plainly for path reconstruction.
            if (hasAggregates)
                strFields += ", Max(_RecID) as _RecID";
            else
                strFields += ", _RecID";

            px += selSql.Replace("%%", strFields);
            List<XmlSequence> all = owner.RunSqlGetListMultiResult(null, px, false);
            XmlSequence pix = all == null ? null : all[0];
            XmlSequence records = all == null ? null : all[1];
            Hashtable rfound = new Hashtable();
            if (pix != null)
            {
                foreach (IDataSourceNode nn in pix)
                    rfound[nn.GetChildData("NodeRecID")] = true;
            }

            XmlSequence seq = new XmlSequence();
            seq.Schema = complexType.OwnerSchema;
            seq.SchemaElementName = complexType.Name;
            if (records != null)
            {
                foreach (XmlInfoSet nn in records)
                {
                    object recid = nn.GetChildData("_RecID");
                    // A missing _RecID becomes -1, and the node then gets no path. The cast
                    // expects an int column.
                    int rrecid = (recid == null) ? -1 : (int)recid;

                    // The schema type is applied to each node before it joins the returned
                    // sequence.
                    nn.ApplySchema(complexType, true, true);
                    if (rrecid != -1)
                        nn.Path = BaseSqlAdapter.ConstructPathFromPathIndexEntries(rrecid, pix);

                    seq.Add(nn);
                }
            }
            response = new QueryResponse();
            response.Result = seq;
        }

        /// <summary>
        /// Builds the final select for ctype into sql. The parts are the alias and lock hint, the
        /// field list with aggregates, a TOP limit, any sort keys, the path-index inner join for
        /// path, the where text, group by, and order by. ChangesOnly requests throw. With tag
        /// processing, path is collapsed in place and path1 keeps the uncollapsed copy for the tag
        /// intersect.
        /// </summary>
        internal void PrepareRealize(CPathExpression path, Schema.ComplexType ctype, QueryRequestDetails requestDetails, bool allowSort, bool orderByPrefixTables, List<IDbDataParameter> sqlParams, Hashtable subqueries)
        {
            if (requestDetails.ChangesOnly)
                throw new NotSupportedException("This provider does not support requesting only changed records");
            CPathExpression path1 = path;
            if (tagOptions != null && tagOptions.TagProcessing)
            {
                path1 = PrepareRealizeProcessTagOptions(path, path1);
            }
            // The alias was given out during navigation; a type never navigated to has none, and
            // GetAlias returns null.
            string tableAlias = GetAlias(owner.GetTableName(ctype.Name));
            sql = string.Format("select *** from [{0}] {1}{2} ", owner.GetTableName(ctype.Name), tableAlias, GetLocks(requestDetails, ctype));
            List<string> groupBys;
            string strFields;
            bool hasAggregates = false;
            bool hasGroup = false;
            // The returned value is the last select expression built; it is kept in tableAlias,
            // while the later steps look aliases up again through GetAlias.
            tableAlias = ProcessFieldList(ctype, requestDetails, subqueries, tableAlias, out groupBys, out strFields, out hasAggregates, out hasGroup);

            // TOP covers one row beyond the requested page end; with grouping, a flat 20000 cap is
            // used. Example: RowsToReturn 10 and StartingAtRow 20 give TOP 31.
            if (requestDetails.RowsToReturn > 0)
            {
                if (hasGroup == false)
                    sql = sql.Replace("***", owner.SqlTop(requestDetails.RowsToReturn + requestDetails.StartingAtRow + 1) + " ***");
                else
                    sql = sql.Replace("***", owner.SqlTop(20000) + " ***");
            }

            StringBuilder sOrder = new StringBuilder();
            SortColumn[] sortColumns = null;
            // PreferredSort wins over the expected type's default sort. Sorting is skipped
            // entirely when aggregates are present.
            if (requestDetails.PreferredSort != null && requestDetails.PreferredSort.Length > 0)
            {
                sortColumns = requestDetails.PreferredSort;
            }
            else if (requestDetails.ExpectedType != null)
            {
                sortColumns = requestDetails.ExpectedType.DefaultSort;
            }
            StringBuilder os = new StringBuilder();
            if (sortColumns != null && hasAggregates == false)
            {
                // Without scalar subquery support, enumeration sort keys come in through outer
                // apply text collected in os, which is placed right after the FROM clause.
                strFields = GenerateOrderBySQL(ctype, strFields, sOrder, sortColumns, allowSort, orderByPrefixTables, (this.owner.GetSupportedFeatures().SupportsScalarSubQueries ? null : os));
            }
            sql = sql.Replace("***", strFields);

            if (os.Length > 0)
                sql = sql + " " + os.ToString().Trim(',');

            sql += string.Format(" inner join {0}", owner.CreatePathIndexSelectSql(path, ctype, BaseSqlAdapter.PathIndexQuery.InnerJoin, null, GetAlias(owner.GetTableName(ctype.Name)), false, null));

            // A where clause is built when the last step has a predicate, or when tag processing
            // is on.
            if ((path.GetLastPathItem() != null && path.GetLastPathItem().GetPredicate() != null) || (tagOptions != null && tagOptions.TagProcessing == true))
                AddWhere(path1, path, path.GetLastPathItem().GetPredicate(), GetAlias(owner.GetTableName(ctype.Name)), requestDetails, sqlParams);
            if (where.Length > 0)
                sql = sql + " and " + where.ToString();

            // Group by lists the requested group fields as bracketed names, without an alias
            // prefix.
            if (hasGroup)
            {
                string rm = "";
                rm = "";
                foreach (string f in groupBys)
                {
                    rm = rm + QuoteIdentifier(f) + ",";
                }
                sql = sql + " group by " + rm.Trim(',');
            }

            sql += sOrder.ToString();
        }

        /// <summary>
        /// Builds the select list. With no Fields, it is "[alias].*". Otherwise each distinct field
        /// name is used once: qualified by its type's alias, translated to its SQL name, and
        /// aliased back to the user name. When any field groups, every field without an aggregate,
        /// including the group fields, becomes MIN(...), and TagReference or boolean fields are
        /// left out. An unrequested _RecID is added plainly, or as MAX(...) first when aggregates
        /// exist.
        /// </summary>
        private string ProcessFieldList(Schema.ComplexType ctype, QueryRequestDetails requestDetails, Hashtable subqueries, string tableAlias,out List<string> groupBys, out string strFields,out bool hasAggregates,out bool hasGroup)
        {
            groupBys = new List<string>();
            strFields = null;
            hasAggregates = false;
            hasGroup = false;
            if (requestDetails.Fields != null)
            {
                string fields = "";
                bool hasRecID = false;
                foreach (FieldReference f in requestDetails.Fields)
                {
                    if (f.GroupBy)
                    {
                        hasGroup = true;
                        groupBys.Add(f.FieldName);
                    }
                }
                Hashtable ht = new Hashtable();
                int n = 0;
                foreach (FieldReference f in requestDetails.Fields)
                {
                    // n counts every entry, duplicates included, and is passed to the aggregate
                    // step.
                    n++;
                    if (ht.ContainsKey(f.FieldName))
                        continue;
                    ht[f.FieldName] = true;
                    // A field without a type name takes ctype's name, and that name decides its
                    // translation and its alias.
                    if (f.CTypeName == null)
                        f.CTypeName = ctype.Name;
                    string newFName = f.FieldName;
                    if (newFName == "_RecID" || newFName == "*")
                        hasRecID = true;
                    newFName = TranslateToSqlName(f, f.CTypeName, newFName);
                    string qualified = "[" + GetAlias(owner.GetTableName(f.CTypeName)) + "].";

                    if (newFName != "*")
                        qualified = qualified + QuoteIdentifier(newFName);
                    else
                        qualified += newFName;

                    if (f.AggregateType == AggregateType.NONE)
                    {
                        if (hasGroup)
                        {
                            ElementField ef = ctype.FindField(f.FieldName);
                            // TagReference and boolean fields are skipped while grouping, since
                            // MIN does not apply to them.
                            if (ef != null && (ef.SpecialField == ElementField.SpecialFieldOptions.TagReference || ef.PrimitiveDataType == typeof(bool)))
                                continue;

                            f.AggregateType = AggregateType.MIN;
                        }
                    }
                    if (f.AggregateType != AggregateType.NONE)
                    {
                        PrepareRealizeProcessAggregate(ctype, ref hasAggregates, f, newFName, ref qualified, n, subqueries, hasGroup);
                    }
                    tableAlias = qualified;
                    if (f.FieldName != "*")
                        tableAlias = tableAlias + " AS " + QuoteIdentifier(f.FieldName);
                    fields = fields + tableAlias + ", ";

                    // DOWNLOAD_BLOB adds the companion __BLOB column, aliased as <field>__BLOB.
                    if (f.DownloadBLOBData == FieldReference.BlobAction.DOWNLOAD_BLOB)
                    {
                        tableAlias = "[" + GetAlias(owner.GetTableName(f.CTypeName)) + "]." + QuoteIdentifier(newFName + "__BLOB") + " AS " + QuoteIdentifier(f.FieldName + "__BLOB");
                        fields = fields + tableAlias + ", ";
                    }
                }
                // _RecID is added unless the caller asked for it or for "*".
                if (!hasRecID)
                    if (!hasAggregates)
                    {
                        string unqualifiedModField = "[" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_RecID]";
                        fields += unqualifiedModField;
                    }
                    else
                    {
                        string unqualifiedModField = " MAX([" + GetAlias(owner.GetTableName(ctype.Name)) + "].[_RecID]) AS [_RecID] ";
                        fields = unqualifiedModField + "," + fields;
                    }
                // The trailing ", " is trimmed so that the list can be placed straight into the
                // select.
                if (fields.EndsWith(", "))
                    fields = fields.Substring(0, fields.Length - 2) + " ";

                strFields = fields;
            }
            else
            {
                strFields =  "[" + GetAlias(owner.GetTableName(ctype.Name)) + "].*";
            }
            return tableAlias;
        }

        /// <summary>
        /// Returns a clone of path taken before any change, and collapses the tag segment of path
        /// in place; the orig_path argument is overwritten. The steps after PathStartPos-1, up to
        /// PathEndPos-1, are removed, and the first tag step takes the last tag step's predicates.
        /// Example: /A/T[ID=x]/T[ID=y]/B with start 2 and end 3 loses index 2 and becomes
        /// /A/T[ID=y]/B.
        /// </summary>
        private CPathExpression PrepareRealizeProcessTagOptions(CPathExpression path, CPathExpression orig_path)
        {
            orig_path = path.Clone();
            List<CPathItem> allPath = new List<CPathItem>(path.Path);
            if (tagOptions.NeedsTagPathCollapse || tagOptions.NeedsIntersect)
            {
                var pi1 = allPath[tagOptions.PathEndPos - 1];
                var range = tagOptions.PathEndPos - tagOptions.PathStartPos;
                allPath.RemoveRange(tagOptions.PathStartPos, range);
                allPath[tagOptions.PathStartPos - 1].ClearPredicates();
                allPath[tagOptions.PathStartPos - 1].GetPredicate().AddPredicate(pi1.GetPredicate());
                path.Path = allPath.ToArray();
                // When the drilldown is addressed by ID and not as a list, that ID moves from the
                // last step into NonTagListFieldPredValue, and the step's predicates are cleared.
                if (tagOptions.NonTagListFieldCount > 0 && !tagOptions.IsSequence)
                {
                    string id = path.GetLastPathItem().GetIDPredicate();
                    tagOptions.NonTagListFieldPredValue = id;
                    path.GetLastPathItem().ClearPredicates();
                }
            }
            return orig_path;
        }

        /// <summary>
        /// Wraps the column in its aggregate: AVG, SUM or MIN as named, and MAX for LAST, MAX and
        /// MAX2. For COUNT on a primitive or unknown field it gives COUNT(column). For COUNT on a
        /// list field it counts child rows through a correlated subselect on the child table's
        /// Parent_&lt;type&gt;_&lt;field&gt; column. That count is the literal 0 under grouping, or
        /// a stored per-row subquery with a 0 placeholder when subqueries are collected. List
        /// counts do not set hasAggregates.
        /// </summary>
        private void PrepareRealizeProcessAggregate(Schema.ComplexType ctype, ref bool hasAggregates, FieldReference f, string newFName, ref string qualified, int n, Hashtable subqueries, bool hasGroup)
        {
            switch (f.AggregateType)
            {
                case AggregateType.AVG:
                    qualified = "AVG(" + qualified + ")";
                    hasAggregates = true;
                    break;
                case AggregateType.LAST:
                    qualified = "MAX(" + qualified + ")";
                    hasAggregates = true;
                    break;
                case AggregateType.MAX:
                    qualified = "MAX(" + qualified + ")";
                    hasAggregates = true;
                    break;
                case AggregateType.COUNT:
                    ElementField field = owner.Config.GetDatabaseSchema(owner.host).FindElement(ctype.Name).FindField(f.FieldName);
                    bool isList = false;
                    if (field != null && !field.IsTypePrimitive)
                        isList = true;
                    if (isList)
                        qualified = "*";
                    qualified = "COUNT(" + qualified + ")";
                    if (isList)
                    {
                        if (hasGroup)
                        {
                            qualified = "0";
                            break;
                        }
                        // Example: counting Order.Lines gives "(select COUNT(*) from [LineTable]
                        // ftable1 where ftable1.[Parent_Order_Lines] = [Ord1]._RecID)".
                        string exp = string.Format("(select {0} from [{1}] ftable1 where ftable1.[Parent_{2}_{3}] = [{4}]._RecID)", qualified, owner.GetTableName(field.ComplexType), f.CTypeName, newFName, NewAlias(owner.GetTableName(f.CTypeName)));
                        if (subqueries != null)
                        {
                            // "***" in the stored text is replaced with each row's _RecID by
                            // RunSql.
                            exp = string.Format("select {0} from [{1}] ftable1 where ftable1.[Parent_{2}_{3}] = ***", qualified, owner.GetTableName(field.ComplexType), f.CTypeName, newFName);
                            subqueries.Add(field.Name, exp);
                            qualified = "0";
                        }
                        else
                            qualified = exp;
                    }
                    else
                        hasAggregates = true;
                    break;
                case AggregateType.SUM:
                    qualified = "SUM(" + qualified + ")";
                    hasAggregates = true;
                    break;
                case AggregateType.MIN:
                    qualified = "MIN(" + qualified + ")";
                    hasAggregates = true;
                    break;
                case AggregateType.MAX2:
                    qualified = "MAX(" + qualified + ")";
                    hasAggregates = true;
                    break;
            }
        }

        /// <summary>
        /// Translates sort columns into ORDER BY text and returns the field list, extended where
        /// needed. A column name comes from its source column or its ColumnID, and the ID special
        /// field maps to _RecID. Enumerated fields sort by Position in the Enum_&lt;restriction
        /// id&gt; table, exposed as _SK_&lt;n&gt; through a scalar subselect or through an outer
        /// apply named _TB_&lt;n&gt;. Other fields sort by the column itself, with an alias prefix
        /// when prefixTables is set.
        /// </summary>
        internal string GenerateOrderBySQL(Schema.ComplexType ctype, string strFields, StringBuilder sOrder, SortColumn[] so, bool appendSortStatement, bool prefixTables,StringBuilder outerApply)
        {
            if (so != null)
            {
                if (appendSortStatement)
                    sOrder.Append(" order by ");
                bool first = true;
                int counter = 1;
                foreach (var so1 in so)
                {
                    if (!first)
                    {
                        if (appendSortStatement)
                            sOrder.Append(", ");
                    }
                    RestrictionDef r = null;
                    string soname = null;
                    if (so1.GetColumn() == null)
                        soname = so1.ColumnID;
                    else
                        soname = so1.GetColumn().SourceColumn;
                    ElementField ff = ctype.FindField(soname);
                    if (ff != null && ff.SpecialField == ElementField.SpecialFieldOptions.ID)
                        soname = "_RecID";
                    // Only fields with restrictions take the enumeration path; a name not found on
                    // ctype sorts by the raw column.
                    r = (ff == null) ? null : ff.Restrictions;
                    if (r != null)
                    {
                        var enumTable = owner.GetTableName("Enum_" + r.ID);
                        var dctype = GetAlias(owner.GetTableName(ctype.Name));
                        if (outerApply != null)
                        {
                            // Example for the first such column: ",_TB_1.Position AS _SK_1" plus "
                            // outer apply (select Position FROM EnumTbl WHERE
                            // EnumTbl.EntryID=[Ord1].[Status] ) AS _TB_1 ". IncludeField later
                            // drops _SK_ columns from results.
                            strFields += ",_TB_" + counter.ToString() + ".Position AS " + string.Format("_SK_{0}", counter);
                            outerApply.Append(string.Format(" outer apply (select Position FROM {0} WHERE {0}.EntryID=", enumTable, dctype));
                            outerApply.Append(string.Format("[{0}].", GetAlias(owner.GetTableName(ctype.Name))));
                            outerApply.Append(QuoteIdentifier(soname) + " ");
                            outerApply.Append(")" + " AS _TB_" + counter.ToString() + " ");
                        }
                        else
                        {
                            strFields += string.Format(",(SELECT Position FROM {0} WHERE {0}.EntryID=", enumTable);
                            if (dctype != null)
                                strFields += string.Format("[{0}].", GetAlias(owner.GetTableName(ctype.Name)));
                            strFields += string.Format("{0}) AS _SK_{1}", QuoteIdentifier(soname), counter);

                        }
                        // Sorting uses the computed _SK_<n> key, so rows follow each entry's
                        // Position in the enumeration table, not the stored value.
                        sOrder.Append(string.Format("_SK_{0} {1}", counter, so1.Direction == SortDirection.ASCENDING ? "ASC" : "DESC"));
                        counter++;
                    }
                    else
                    {
                        if (appendSortStatement)
                        {
                            if (prefixTables)
                                sOrder.Append("[" + GetAlias(owner.GetTableName(ctype.Name)) + "].");
                            sOrder.Append(QuoteIdentifier(soname) + " " + (so1.Direction == SortDirection.ASCENDING ? "ASC" : "DESC"));
                        }
                    }
                    first = false;
                }
            }
            return strFields;
        }

        /// <summary>
        /// Returns the session to its state before navigation, with currentType at the schema root.
        /// Without a reset, the next navigation would extend the previous path and reuse its
        /// aliases and tag state.
        /// </summary>
        private void Source_ResetRequest(QuerySource source)
        {
            PathSoFar = null;
            doneRoot = false;
            tagOptions = null;
            pathIndex = 0;
            tableAliases.Clear();
            old_currentType = null;
            old_field = null;
            where = new StringBuilder();
            sql = "";
            tableIndex = 0;
            currentType = Config.GetDatabaseSchema(owner.host).Root;
            isOutputSequence = false;
            currentField = null;
        }

        #region IDataExportAction Members

        public bool ExpectsContextPath
        {
            get { return false; }
        }

        public Schema.ComplexType ContextPathType
        {
            get { return null; }
        }

        #endregion

        #region IAction Members

        public Schema.ComplexType Input
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsInputSequence
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string Name
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Direct execution throws; this object takes work through ExecuteInsert, ExecuteUpdate and
        /// ExecuteDelete.
        /// </summary>
        public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly)
        {
            throw new Exception("This action cannot be executed directly");
        }

        public ActionWarning[] GetPossibleWarnings()
        {
            return new ActionWarning[] { };
        }

        #endregion

        #region IDataInsertUpdateDeleteActions

        /// <summary>
        /// Compiles the path and delegates to the owner's Update; events fire unless config turns
        /// them off. A null result becomes an empty ActionReturn.
        /// </summary>
        public ActionReturn ExecuteUpdate(string nodePath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
        {
            ActionReturn dirty = null;
            dirty = owner.Update(CPathExpression.Compile(nodePath), (IDataSourceNode)node, ignoreWarnings, config == null || config.FireEvents);
            if (dirty == null)
                dirty = new ActionReturn();

            return dirty;

        }

        /// <summary>
        /// Has three routes. Deep inserts hand the whole subtree to the helper. Merge inserts first
        /// look up an existing record at parentPath[ID=node ID]. When one exists under a
        /// single-valued field with another ID, it is deleted before the insert. When it has the
        /// same ID, it is updated and NOT_MERGED_MOVED is returned. Plain inserts at "/" change
        /// nothing; elsewhere the node is inserted under the resolved type and marked
        /// NOT_MERGED_NEW.
        /// </summary>
        public ActionReturn ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
        {
            ActionReturn dirty = null;

            if (config != null && config.IsDeep)
            {
                owner.helper.DeepInsert(this, CPathExpression.Compile(parentPath), node as IDataSourceNode, ignoreWarnings, ref dirty, config);

                if (dirty == null)
                    dirty = new ActionReturn();

                return dirty;
            }
            else if (config != null && config.Merge)
            {
                CPathExpression pathToElement = CPathExpression.Compile(parentPath);
                // The record to merge into is addressed by the parent path with the node's own ID
                // as predicate.
                pathToElement.AppendPredicate("ID", node.GetChildData("ID"));
                FieldReference[] requestFields = null;
                ElementField lastPathField = null;
                List<ElementField> pathFields = new List<ElementField>();
                Schema.ComplexType ct = pathToElement.GetCType(node.Schema, out lastPathField, pathFields);
                if (ct == null)
                    throw new ApplicationException("The path for this data was not recognized");
                // The last field along the path decides below whether the slot holds a single
                // element (MaxOccurs 1).
                lastPathField = pathFields[pathFields.Count - 1];
                // _Locked is read as well only when the type defines it.
                if (ct.FindField("_Locked") != null)
                    requestFields = new FieldReference[] { new FieldReference("ID"), new FieldReference("_Locked") };
                else
                    requestFields = new FieldReference[] { new FieldReference("ID") };
                IDataSourceNode existingData = owner.host.RunSnapshotQueryNode(this.Source, pathToElement, requestFields);
                if (existingData != null)
                {
                    if (existingData.GetChildData("_Locked") != null && (bool)existingData.GetChildData("_Locked") == true)
                    {
                        ActionReturn cantUpdate = new ActionReturn();
                        cantUpdate.MergeResult = ActionReturn.MergeResultTypes.NOT_MERGED_LOCKED_RECORD;
                    }
                    else if (lastPathField.MaxOccurs == 1 && existingData.GetChildData("ID").ToString() != node.GetChildData("ID").ToString())
                    {
                        //when its a single element and foreign record that has the same definition exists there, delete the foreign record (as this is an update)
                        owner.Delete(pathToElement, ct, existingData, new string[] { }, config != null && config.DeletingBecauseOfMove);
                    }
                    else
                    {
                        dirty = owner.Update(pathToElement, (IDataSourceNode)node, ignoreWarnings, config == null || config.FireEvents);
                        if (dirty == null)
                            dirty = new ActionReturn();
                        dirty.MergeResult = ActionReturn.MergeResultTypes.NOT_MERGED_MOVED;
                        return dirty;
                    }
                }
            }
            if (parentPath == "/")
            {
                dirty = new ActionReturn();
            }
            else
            {
                CPathExpression pe = CPathExpression.Compile(parentPath);
                Schema.ComplexType ct = pe.GetCType(node.Schema);
                if (ct == null)
                {
                    owner.host.DebugTrace("SqlServer", "Error committing element for " + parentPath + ": Cannot resolve");
                    throw new ApplicationException("A location referenced in the record does not exist");
                }
                // The node's element name is set to the type resolved from the path, so that the
                // owner inserts into that type's table.
                if (node.SchemaElementName != ct.Name)
                    node.SchemaElementName = ct.Name;
                dirty = owner.Insert(pe, (IDataSourceNode)node, false, ignoreWarnings, config == null || config.FireEvents);
                if (dirty == null)
                    dirty = new ActionReturn();
                dirty.MergeResult = ActionReturn.MergeResultTypes.NOT_MERGED_NEW;
            }
            if (dirty == null)
                dirty = new ActionReturn();
            return dirty;
        }

        /// <summary>
        /// A deep delete with a filter collects the leaf records of the filter tree and deletes
        /// each by its own path, without deep config, stopping at the first failure. Otherwise a
        /// stub node holding only the primary key, taken from the last step's predicate (none for
        /// "/"), is handed to the owner's Delete.
        /// </summary>
        public ActionReturn ExecuteDelete(string complexType, string path, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
        {
            if (config != null && config.IsDeep && config.DeleteFilter != null)
            {
                List<DictionaryEntry> paths = new List<DictionaryEntry>();
                CollectTerminalNodesForDelete(CPathExpression.Compile(path), config.DeleteFilter, paths);
                foreach (DictionaryEntry de in paths)
                {
                    ActionReturn aa = ExecuteDelete(de.Key.ToString(), de.Value.ToString(), ignoreWarnings, validateOnly, null);
                    if (!aa.Successful)
                        return aa;
                }
                return new ActionReturn();
            }
            ActionReturn dirty = null;
            Schema.ComplexType ct = owner.Config.GetDatabaseSchema(owner.host).FindElement(complexType);
            XmlInfoSet xis = new XmlInfoSet(ct.OwnerSchema, ct.Name);
            CPathExpression pathToElement = CPathExpression.Compile(path);
            if (path != "/")
                xis[ct.PrimaryKey.Field1] = pathToElement.GetLastPathItem().GetPredicate().GetValue(ct.PrimaryKey.Field1);

            if (config != null && config.DeleteSingleOnly)
            {
                owner.RetrieveSimpleNode(pathToElement, ct);
            }
            dirty = owner.Delete(CPathExpression.Compile(path), ct, xis, ignoreWarnings, config != null && config.DeletingBecauseOfMove);
            if (dirty == null)
                dirty = new ActionReturn();
            return dirty;
        }


        /// <summary>
        /// A record with any non-null complex child is not listed itself. Instead, each such child
        /// is visited with the path extended by the record's ID and the field name, and a single
        /// child node is wrapped in a one-item sequence. A record without complex children is added
        /// as its type name with its path and ID. Example: Order[ID=1] holding Lines yields one
        /// entry per line and none for the order.
        /// </summary>
        private void CollectTerminalNodesForDelete(CPathExpression rootPath, IDataSourceSequence seq, List<DictionaryEntry> paths)
        {
            foreach (IDataSourceNode ids in seq)
            {
                bool hasNavigableItem = false;
                foreach (ElementField field in ids.Schema.FindElement(ids.SchemaElementName).Fields.Values)
                {
                    if (!field.IsTypePrimitive && ids.GetChildData(field.Name) != null)
                    {
                        hasNavigableItem = true;
                        break;
                    }
                }
                if (hasNavigableItem)
                {
                    foreach (ElementField field in ids.Schema.FindElement(ids.SchemaElementName).Fields.Values)
                    {
                        if (!field.IsTypePrimitive && ids.GetChildData(field.Name) != null)
                        {
                            //navigate
                            CPathExpression newPath = rootPath.Clone();
                            newPath.GetLastPathItem().GetPredicate().Replace("ID", ids.GetChildData("ID"));
                            newPath.AddPath(field.Name);
                            IDataSource toNavigate = (IDataSource)ids.GetChildData(field.Name);
                            if (toNavigate is IDataSourceNode)
                            {
                                XmlSequence seqq = new XmlSequence();
                                seqq.Schema = ids.Schema;
                                seqq.SchemaElementName = field.ComplexType;
                                seqq.Add(toNavigate as IDataSourceNode);
                                toNavigate = seqq;
                            }
                            CollectTerminalNodesForDelete(newPath, toNavigate as IDataSourceSequence, paths);
                        }
                    }
                    continue;
                }
                else
                {
                    // rootPath is replaced with a clone, so later siblings start from this clone.
                    // Replace then overwrites the ID, so each entry still carries its own ID.
                    rootPath = rootPath.Clone();
                    rootPath.GetLastPathItem().GetPredicate().Replace("ID", ids.GetChildData("ID"));
                    DictionaryEntry de = new DictionaryEntry(ids.SchemaElementName, rootPath.ToString());
                    paths.Add(de);
                }
            }
        }
        #endregion

        public string ThrottleByPathField
        {
            get { return null; }
        }

        public bool Throttle
        {
            get { return false; }
        }

        /// <summary>
        /// Reads or deletes a whole subtree under a path. CreatePaths walks the schema from the
        /// root type and records one path per reachable type, together with the parent type and
        /// field pairs each type hangs under. Query selects each type's records with their Parent_
        /// columns, files them by parent record number, and PopulateNodes attaches them to their
        /// parents. In delete mode it batches delete statements instead. ctypeParentList and
        /// ctypeLevelsDeep are filled by CreatePaths and read afterwards, so each query needs its
        /// own processor.
        /// </summary>
        public class DeepQueryProcessor
        {
            BaseSqlAdapter owner;
            Dictionary<string, Hashtable> ctypeParentList = new Dictionary<string, Hashtable>();
            Dictionary<string, int> ctypeLevelsDeep = new Dictionary<string, int>();
            public DeepQueryProcessor(BaseSqlAdapter owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// A given field list gets _RecID appended, and no list means "*". The owner builds the
            /// join SQL, and only its return value is used here.
            /// </summary>
            string GetSqlSelect(Schema.ComplexType ctype, CPathExpression path, FieldReference[] fields, bool allowSort)
            {
                string bullshit, fieldstuff, extra;
                Schema.ComplexType dummy;

                QueryRequestDetails qrd = new QueryRequestDetails();
                if (fields != null)
                    fields = new List<FieldReference>(fields) { new FieldReference("_RecID") }.ToArray();
                qrd.Fields = fields == null ? new FieldReference[] { new FieldReference("*") } : fields;
                return owner.GetJoinSqlForPath(ctype, path, out bullshit, out fieldstuff, out extra, qrd, false, allowSort, false, null, out dummy);

            }

            /// <summary>
            /// When actionQueryDelete is true, the records are read, assembled into a tree and
            /// returned; when false, delete statements for every collected type are batched and
            /// run, and the method returns null. With GetPrimaryKeysOnly, only ID and the parent
            /// link columns are requested. Paging by StartAtRow and LimitRows applies to the root
            /// list only.
            /// </summary>
            public IDataSourceSequence Query(SqlQuerySession sess, CPathExpression path, TransferConfig transferConfig, bool actionQueryDelete)
            {
                Schema s = owner.Config.GetDatabaseSchema(owner.host);
                Schema.ComplexType queryRoot = path.GetCType(s);
                if (queryRoot == null)
                    throw new ApplicationException("Cannot resolve path in database: " + path.ToString());
                DupHashtable pathList = new DupHashtable();
                var byCtype = new Dictionary<string, Dictionary<int, List<IDataSourceNode>>>();
                string selCTypePath = "/" + queryRoot.Name;
                FieldReference[] idFields = null;
                if (transferConfig.GetPrimaryKeysOnly)
                    idFields = CreateIDFieldRequest(queryRoot.Name, actionQueryDelete, actionQueryDelete);
                // With no filters and long lists allowed, each type is read by one
                // path-index-based select over the root path, not by one select per recorded path.
                bool doUnlimited = false;
                if (transferConfig.Filters == null || transferConfig.Filters.Count == 0)
                    if (transferConfig.TransferLongListsWithoutFilters)
                        doUnlimited = true;

                // CreatePaths must run before the loop, since CreateIDFieldRequest and the parent
                // filing read the parent links it records.
                CreatePaths(pathList, path, queryRoot, transferConfig, null, null, selCTypePath);
                XmlSequence res = null;
                StringBuilder delete = new StringBuilder();
                if (actionQueryDelete)
                {
                    res = owner.RunSqlGetList(queryRoot, GetSqlSelect(queryRoot, path, idFields, true), transferConfig.DownloadFileDataAsSnapshot);
                    if (res != null)
                    {
                        res.Schema = queryRoot.OwnerSchema;
                        res.SchemaElementName = queryRoot.Name;
                        foreach (XmlInfoSet mm in res)
                        {
                            mm.Schema = queryRoot.OwnerSchema;
                            mm.SchemaElementName = queryRoot.Name;
                        }
                        owner.FillInReferenceNumbers(res);
                    }
                }
                else
                    delete.Append(GetDeleteFromSelect(queryRoot.Name, GetSqlSelect(queryRoot, path, idFields, false)));

                foreach (string ctype in pathList.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    XmlSequence res2 = null;
                    int cur = 0;
                    System.Collections.ArrayList paths = pathList.GetList(ctype);
                    Schema.ComplexType ctyp = s.FindElement(ctype);
                    if (transferConfig.GetPrimaryKeysOnly)
                        idFields = CreateIDFieldRequest(ctype, actionQueryDelete, actionQueryDelete);
                    if (doUnlimited)
                        sb.Append(GetSqlForDeepNoFilterQuery(sess, path, ctyp, idFields, false, null, null, null));
                    else
                        foreach (CPathExpression pat in paths)
                        {
                            cur++;
                            sb.Append(GetSqlSelect(ctyp, pat, idFields, true));
                            // The selects for one type run as one batch separated by semicolons.
                            if (cur < paths.Count)
                                sb.Append(";");
                        }
                    if (actionQueryDelete)
                    {
                        res2 = owner.RunSqlGetList(ctyp, sb.ToString(), transferConfig.DownloadFileDataAsSnapshot);
                        if (res2 != null)
                        {
                            res2.Schema = ctyp.OwnerSchema;
                            res2.SchemaElementName = ctyp.Name;
                            owner.FillInReferenceNumbers(res2);
                            foreach (XmlInfoSet xis in res2)
                            {
                                xis.Schema = ctyp.OwnerSchema;
                                xis.SchemaElementName = ctyp.Name;
                                Hashtable parentsFields = null;
                                if (ctypeParentList.ContainsKey(ctype))
                                {
                                    parentsFields = ctypeParentList[ctype];
                                }
                                if (parentsFields != null)
                                    foreach (string parent in parentsFields.Keys)
                                    {
                                        // Each Parent_ column is read and then removed. The first
                                        // parent link holding a record number other than -1
                                        // receives the node, and the loop then stops, so the node
                                        // is filed under that parent only.
                                        string fieldname = "Parent_" + parent;
                                        object recID = xis.GetChildData(fieldname);
                                        xis.Remove(fieldname);
                                    if (recID != null)
                                    {
                                        int recIDInt = (int)recID;
                                        if (recIDInt != -1)
                                        {
                                            Dictionary<int, List<IDataSourceNode>> byParentField = null;
                                            if (byCtype.ContainsKey(parent))
                                                byParentField = byCtype[parent];
                                            else
                                            {
                                                byParentField = new Dictionary<int, List<IDataSourceNode>>();
                                                byCtype.Add(parent, byParentField);
                                            }
                                            if (byParentField.ContainsKey(recIDInt))
                                            {
                                                byParentField[recIDInt].Add(xis);
                                                break;
                                            }
                                            else
                                            {
                                                List<IDataSourceNode> nodeList = new List<IDataSourceNode>();
                                                nodeList.Add(xis);
                                                byParentField.Add(recIDInt, nodeList);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                        delete.Append(GetDeleteFromSelect(ctype, sb.ToString()));
                }
                if (actionQueryDelete)
                    PopulateNodes(res, byCtype);
                else
                    owner.RunSql(delete.ToString());
                // Keeps rows StartAtRow through StartAtRow+LimitRows-1 of the root list, lowering
                // LimitRows when fewer rows exist. Example: 25 rows with start 20 and limit 10 set
                // LimitRows to 5, remove nothing from the end and then remove the first 20.
                if (res != null && transferConfig != null && transferConfig.StartAtRow != -1 && transferConfig.LimitRows != -1)
                {
                    if (res.Count < transferConfig.StartAtRow + transferConfig.LimitRows)
                        transferConfig.LimitRows = res.Count - transferConfig.StartAtRow;
                    res.RemoveRange(transferConfig.StartAtRow + transferConfig.LimitRows, res.Count - (transferConfig.StartAtRow + transferConfig.LimitRows));
                    res.RemoveRange(0, transferConfig.StartAtRow);
                }
                return res;
            }

            /// <summary>
            /// Builds one select for all ctype records under path through the path index, without
            /// per-path joins. The main table is aliased MT. Each field is listed once: the ID
            /// special field comes from [_RecID], a plain ID column is prefixed with MT., and sort
            /// columns not yet listed are added, followed by _RecID. With getPathFieldsAlso, the
            /// __PX table is joined as PI with PI.* and a Parent sort key. The predicate becomes a
            /// WHERE clause through the session. TOP is the row count plus one.
            /// </summary>
            internal string GetSqlForDeepNoFilterQuery(SqlQuerySession sess, CPathExpression path, Schema.ComplexType ctype, FieldReference[] fields, bool getPathFieldsAlso, CPathPredicate predicate,List<IDbDataParameter> sqlParams,QueryRequestDetails qrd)
            {
                string items = "";
                sess.NewAlias(owner.GetTableName(ctype.Name), "MT");
                SortColumn[] sortColumnz = ctype.DefaultSort;
                if (qrd != null && qrd.PreferredSort != null)
                    sortColumnz = qrd.PreferredSort;
               
                if (fields != null)
                {
                    Hashtable usedAlready = new Hashtable();
                    foreach (FieldReference f in fields)
                    {
                        if (!usedAlready.Contains(f.FieldName))
                        {
                            usedAlready[f.FieldName] = true;
                            if (ctype.FindField(f.FieldName) != null && ctype.FindField(f.FieldName).SpecialField == ElementField.SpecialFieldOptions.ID)
                                items += "[_RecID] as " + QuoteIdentifier(f.FieldName) + ", ";
                            else
                                if (f.FieldName == "ID")
                                    items += "MT." + QuoteIdentifier(f.FieldName) + " as " + QuoteIdentifier(f.FieldName) + ", ";
                                else
                                    items += QuoteIdentifier(f.FieldName) + " as " + QuoteIdentifier(f.FieldName) + ", ";
                            
                        }
                    }
                    if (sortColumnz != null)
                    {
                        foreach (SortColumn sc in sortColumnz)
                        {
                            //test if its already included
                            if (!usedAlready.Contains(sc.ColumnID))
                            {
                                usedAlready[sc.ColumnID] = true;
                                items = items + QuoteIdentifier(sc.ColumnID) + ",";
                            }
                        }
                    }
                    items = items + "_RecID";
                }
                else
                    items = "MT.*";
                StringBuilder sOrder = new StringBuilder();
                if (getPathFieldsAlso)
                {
                    List<SortColumn> scs = sortColumnz == null ? new List<SortColumn>() : new List<SortColumn>(sortColumnz);
                    scs.Add(new SortColumn("Parent", true));
                    sortColumnz = scs.ToArray();
                }
                StringBuilder outerApply = new StringBuilder();
                items = sess.GenerateOrderBySQL(ctype, items, sOrder, sortColumnz, true, false, (this.owner.GetSupportedFeatures().SupportsScalarSubQueries ? null : outerApply));
                string otherFields = "";
                if (getPathFieldsAlso)
                {
                    string otherTable = owner.GetTableName(ctype.Name) + "__PX";
                    sess.NewAlias(otherTable, "PI");
                    otherFields = "inner join " + otherTable + " as PI on MT._RecID = PI.NodeRecID ";
                    items += ", PI.*";
                }
                string outerApplyx = "";
                if (outerApply.Length > 0)
                    outerApplyx =" "+ outerApply.ToString().Trim(',')+" ";
                // AddWhere resolves predicate fields against the session's currentType, so it is
                // set to ctype first.
                sess.currentType = ctype;
                sess.AddWhere(null, null, predicate, "MT",null,sqlParams);
                string row = "";
                if (qrd != null && qrd.RowsToReturn != -1)
                    row = owner.SqlTop(qrd.RowsToReturn + 1) + " ";

                string present = "select " + row+ items + " from [" + owner.GetTableName(ctype.Name) + "] as MT " + otherFields + outerApplyx + " where MT._RecID in (" + owner.CreatePathIndexSelectSql(path, ctype, BaseSqlAdapter.PathIndexQuery.RecID, new List<string>(), null, true, null) + ")  " + (sess.where.Length == 0 ? "" : " AND " + sess.where.ToString()) + " " + sOrder.ToString();
                return present;

            }

            /// <summary>
            /// Emits two statements: one deletes records whose _RecID is in the select, the other
            /// deletes path index rows whose NodeRecID is in the same select.
            /// </summary>
            private string GetDeleteFromSelect(string ctype, string select)
            {
                string delete = "delete from [" + owner.GetTableName(ctype) + "] where _RecID in (" + select.ToString() + "); \r\n";
                delete += "delete from [" + owner.GetTableName(ctype) + "__PX] where NodeRecID in (" + select.ToString() + ");";
                return delete;
            }


            /// <summary>
            /// idOrRecID adds ID, and addParentFields adds one Parent_&lt;type&gt;_&lt;field&gt;
            /// per parent link recorded by CreatePaths. With both flags false the array is empty,
            /// and GetSqlSelect then extends it to _RecID only.
            /// </summary>
            private FieldReference[] CreateIDFieldRequest(string ctype, bool addParentFields, bool idOrRecID)
            {
                List<FieldReference> ffr = new List<FieldReference>();

                if (idOrRecID)
                    ffr.Add(new FieldReference("ID"));
                Hashtable parentsFields = null;
                if (ctypeParentList.ContainsKey(ctype))
                {
                    parentsFields = ctypeParentList[ctype];
                }
                if (addParentFields && parentsFields != null)
                    foreach (string parent in parentsFields.Keys)
                    {
                        ffr.Add(new FieldReference("Parent_" + parent));
                    }
                return ffr.ToArray();
            }

            /// <summary>
            /// For each node and each complex field, finds the bucket "&lt;type&gt;_&lt;field&gt;"
            /// and the node's _RecID in it. The children found are set as a sequence, or as the
            /// first item for a single-valued field. The method then recurses into them so that
            /// grandchildren attach too; nodes without a bucket entry are left without that child.
            /// </summary>
            private void PopulateNodes(IDataSourceSequence mainList, Dictionary<string, Dictionary<int, List<IDataSourceNode>>> byParentField)
            {
                if (mainList != null)
                    foreach (IDataSourceNode xis in mainList)
                    {
                        int recID = (int)xis.GetChildData("_RecID");
                        var c = xis.Schema.FindElement(xis.SchemaElementName);
                        foreach (ElementField field in c.Fields.Values)
                        {
                            if (!field.IsTypePrimitive)
                            {
                                //navigate
                                string cts = c.Name + "_" + field.Name;
                                Dictionary<int, List<IDataSourceNode>> byParentField2 = null;
                                if (byParentField.TryGetValue(cts, out byParentField2))
                                {
                                    List<IDataSourceNode> sn = null;
                                    if (byParentField2.TryGetValue(recID, out sn))
                                    {
                                        XmlSequence seqq = new XmlSequence();
                                        seqq.Schema = c.OwnerSchema;
                                        seqq.SchemaElementName = field.ComplexType;
                                        seqq.AddRange(sn);
                                        if (field.Sequence)
                                            xis.InternalSet(field.Name, seqq);
                                        else
                                            if (seqq.Count > 0)
                                            xis.InternalSet(field.Name, seqq[0]);
                                        PopulateNodes(seqq, byParentField);
                                    }
                                }
                            }
                        }
                    }
            }

            /// <summary>
            /// Records one path per reachable type and recurses through complex fields. A type
            /// first met inside its own chain gets a depth limit equal to its deepest path index
            /// Size; for example ctypePath "/A/B/A" contains "/A/". After that, paths to it longer
            /// than the limit stop. Filters are applied to the step, and non-root types record the
            /// parent key "&lt;parentType&gt;_&lt;field&gt;", which matches the Parent_ column
            /// names. LONGLIST fields are followed only when long lists are allowed or the type has
            /// a filter.
            /// </summary>
            private void CreatePaths(DupHashtable pathList, CPathExpression path, Schema.ComplexType ctype, TransferConfig transferConfig, string parentCType, string parentField, string ctypePath)
            {
                if (ctypeLevelsDeep.ContainsKey(ctype.Name))
                {
                    if (path.Path.Length > ctypeLevelsDeep[ctype.Name])
                        return;
                }
                else
                    if (ctypePath.Contains("/" + ctype.Name + "/"))
                    ctypeLevelsDeep.Add(ctype.Name, FindDeepestLevel(ctype));

                AddPredicates(transferConfig, ctype, path);
                if (parentCType != null)
                {
                    pathList.Add(ctype.Name, path);
                    Hashtable parentRecord = null;
                    if (ctypeParentList.ContainsKey(ctype.Name))
                        parentRecord = ctypeParentList[ctype.Name];
                    else
                    {
                        parentRecord = new Hashtable();
                        ctypeParentList.Add(ctype.Name, parentRecord);
                    }
                    parentRecord[parentCType + "_" + parentField] = true;
                }
                foreach (ElementField field in ctype.Fields.Values)
                {
                    if (!field.IsTypePrimitive)
                    {
                        bool includeField = false;
                        if (field.SpecialField == ElementField.SpecialFieldOptions.LONGLIST)
                        {
                            if (transferConfig.TransferLongListsWithoutFilters)
                                includeField = true;
                            else
                                if (transferConfig.Filters.ContainsKey(field.ComplexType))
                                includeField = true;
                        }
                        else
                        {
                            includeField = true;
                        }
                        if (includeField)
                        {
                            CPathExpression newP = path.Clone();
                            var newCType = ctype.OwnerSchema.FindElement(field.ComplexType);
                            newP.AddPath(field.Name);
                            CreatePaths(pathList, newP, newCType, transferConfig, ctype.Name, field.Name, ctypePath + "/" + newCType.Name);
                        }
                    }
                }
            }

            /// <summary>
            /// Reads the largest Size in the type's __PX table, that is, its deepest stored path;
            /// an empty table gives 0.
            /// </summary>
            private int FindDeepestLevel(Schema.ComplexType ctype)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select max(Size) as Sz from [");
                sb.Append(owner.GetTableName(ctype.Name));
                sb.Append("__PX]");
                object result = owner.RunSqlGet(sb.ToString())["SZ"];
                if (result == null)
                    return 0;
                else
                {
                    int rr = (int)result;
                    return rr;
                }
            }

            /// <summary>
            /// The filter for the type is added to the last step's predicate; the path is changed
            /// in place.
            /// </summary>
            private void AddPredicates(TransferConfig transferConfig, Schema.ComplexType newctype, CPathExpression newpath)
            {
                if (transferConfig.Filters != null)
                    if (transferConfig.Filters.ContainsKey(newctype.Name))
                    {
                        Filter f = transferConfig.Filters[newctype.Name];
                        newpath.GetLastPathItem().GetPredicate().AddPredicate(f.Predicate);
                    }
            }
        }

        #region IDeepQueryProvider members
        /// <summary>
        /// Runs a read-mode Query inside the utility's transaction wrapper and returns the
        /// assembled record tree.
        /// </summary>
        IDataSourceSequence IDeepQueryProvider.PerformTransfer(TransferConfig transferConfig)
        {

            return (IDataSourceSequence)ZenriNex.Utility.TryTransaction(delegate()
            {

                CPathExpression path = transferConfig.SourcePath;
                DeepQueryProcessor qp = new DeepQueryProcessor(owner);
                return qp.Query(this, path, transferConfig, true);
            });
        }
        #endregion
    }
}
