/*
 * Holds one serializable permission rule that targets a path pattern and, when a requested path
 * matches, grants or revokes view, create, edit, delete and workflow-exclusion flags for a user.
 * Evaluate first calls ComparePaths, which lazily compiles the rule's Path into CompiledPath and
 * compares it item by item with the requested CPathExpression. On a match, and when not inserting,
 * an optional filter either checks a predicate already present in the request or appends new
 * predicates built from a fixed value, the user name, the date, the user's roles or fields of the
 * user record. Both path and flags are passed by reference and changed in place, so callers see
 * each rule's effect in the order they evaluate the rules.
 */
using System;
using System.Windows.Forms;
using ZenriNex;
using static Radeo.Utilities.UserManager;
using System.Timers;
using Radeo.Utilities;
using System.Security.Principal;

namespace ObleRen
{
    /// <summary>
    /// The rule settings are public fields; only CompiledPath is internal, and ComparePaths fills
    /// it from Path whenever it is null.
    /// </summary>
    [Serializable]
    public class GroupCommand
    {
        /// <summary>
        /// Used in this code only to name the rule's type in the exception that Evaluate wraps
        /// around any failure.
        /// </summary>
        public string CType;
        public string OptionalSchemaURI;
        /// <summary>
        /// Path pattern the rule applies to; "/" matches every request, a "*" item ends the
        /// comparison with a match and a "!" item rejects, as worked out in ComparePaths.
        /// </summary>
        public string Path;
        /// <summary>
        /// True makes each selected flag below be set on a match; false makes each selected flag be
        /// cleared, and unselected flags are left untouched either way.
        /// </summary>
        public bool Allow;
        public bool Read;
        public bool Edit;
        public bool Create;
        public bool Delete;
        public bool WorkflowExclusion;
        /// <summary>
        /// Name of the predicate field the filter tests or appends; a ":" anywhere in it sets
        /// continueFilter in Evaluate, and a "/" selects a field of a nested type.
        /// </summary>
        public string FilterField;
        /// <summary>
        /// Literal filter value; a leading "!" turns the test into not-equal, so "!Closed" appends
        /// FilterField != "Closed". It is checked before FilterExpression and wins over it.
        /// </summary>
        public string FilterValue;
        public string FilterExpression;
        public string DisableIfPresent;
        /// <summary>
        /// Cache of Path compiled on first use by ComparePaths; Clone copies it separately so a
        /// clone and its source never share one instance.
        /// </summary>
        internal CPathExpression CompiledPath;
        public bool Recent;
        public bool OnlyOwner;
        public bool ApplyDescendents;

        internal GroupCommand Clone()
        {
            // MemberwiseClone copies every field shallowly, strings and booleans included.
            GroupCommand c = this.MemberwiseClone() as GroupCommand;
            // Gives the clone its own compiled copy, or keeps null so the clone compiles Path
            // itself when it is first compared.
            c.CompiledPath = CompiledPath == null ? null : CompiledPath.Clone();
            return c;
        }

        /// <summary>
        /// Applies the rule to one request: path may gain or lose predicates, flags are raised or
        /// lowered, and pathChanged reports that a filter altered the path. forInsert skips all
        /// filtering, so inserts get only the flag changes. When ComparePaths does not match,
        /// nothing changes and pathChanged stays false.
        /// </summary>
        internal void Evaluate(User user, ref CPathExpression path, ref AccessFlags flags, out bool pathChanged, bool forInsert)
        {
            // Every failure below, including the ApplicationExceptions thrown for bad filters, is
            // rewrapped with CType in its message.
            try
            {
                // Assigned first so the out parameter is set on every route through the method,
                // including when the rule does not match.
                pathChanged = false;
                if (ComparePaths(path))
                {
                    bool allowResourceModify = true;
                    // The filter runs in two phases: first it checks any value the request already
                    // gives for FilterField, then it appends the rule's own restriction unless the
                    // first phase suppressed it.
                    if (!forInsert && !String.IsNullOrEmpty(FilterField))
                    {
                        bool suppress = false;
                        bool continueFilter = false;
                        // A colon in FilterField marks a continuing filter: a mismatch with an
                        // existing value does not block the request, and the restriction is still
                        // appended afterwards.
                        if (FilterField.Contains(":"))
                        {
                            continueFilter = true;
                        }
                        // The rule's value is checked against the request only when the request's
                        // last path item already carries a predicate for FilterField.
                        if (path.GetLastPathItem().GetPredicate().GetValue(FilterField)!=null)
                        {
                            string sValue = path.GetLastPathItem().GetPredicate().GetValue(FilterField).ToString();
                            if (!String.IsNullOrEmpty(FilterValue))
                            {
                                string filterValue = FilterValue;
                                // Negated literal: the existing value must differ, so for
                                // FilterValue "!Open" a request that already has Open is blocked.
                                if (filterValue.StartsWith("!"))
                                {
                                    filterValue = filterValue.Substring(1);
                                    if (sValue == filterValue && !continueFilter)
                                    {
                                        allowResourceModify = false;
                                    }
                                }
                                else
                                {
                                    // Plain literal: the existing value must equal FilterValue
                                    // exactly, compared as strings.
                                    if (sValue != filterValue && !continueFilter)
                                    {
                                        allowResourceModify = false;
                                    }
                                }
                            }
                            else if (FilterExpression == "UserID")
                            {
                                // The existing value must be the user's login name.
                                if (sValue != user.UserName && !continueFilter)
                                {
                                    allowResourceModify = false;
                                }

                            }
                            else if (!String.IsNullOrEmpty(FilterExpression))
                            {
                                IDataSourceNode uitm = user.RecordData as IDataSourceNode;
                                // pchg marks special tokens that need no matching field in the
                                // user record; any other expression must name a field of that
                                // record, or the exception below is thrown.
                                bool pchg = (FilterExpression == "*" || FilterExpression == "Today()" || FilterExpression == "Today(12)" || FilterExpression == "Roles" || FilterExpression.StartsWith("*"));
                                ZenriNex.Schema.ElementField fld = uitm.Schema.FindElement(uitm.SchemaElementName).FindField(FilterExpression);
                                if (fld == null && !pchg)
                                {
                                    throw new ApplicationException("Invalid Filter Expression in security role: The field does not exist in the User record");
                                }
                                // Read before the token checks, then replaced for the special
                                // tokens below.
                                object val = uitm.GetChildData(FilterExpression);
                                if (FilterExpression == "*")
                                {
                                    val = uitm.Path;
                                }
                                else if (FilterExpression == "Roles")
                                {
                                    val = "";
                                }
                                else if (FilterExpression == "Today()")
                                {
                                    // Today() is the local date at midnight.
                                    val = DateTime.Now.Date;
                                }
                                else if (FilterExpression == "Today(12)")
                                {
                                    // Today(12) adds twelve hours before taking the date, so it
                                    // yields tomorrow at 14:00 and today at 09:00.
                                    val = DateTime.Now.AddHours(12).Date;
                                }
                                else if (FilterExpression.StartsWith("*"))
                                {
                                    // Any other "*" token becomes a fresh Guid string, which in
                                    // practice never equals the existing value, so the comparison
                                    // below fails unless continueFilter is set.
                                    val = Guid.NewGuid().ToString();
                                }
                                // Missing user data becomes an empty string, which suppresses the
                                // filter below instead of failing.
                                if (val == null)
                                {
                                    val = "";
                                }
                                string uiv = val.ToString();
                                // When the user's field is a foreign link, its stored value
                                // becomes the linked path before the comparison; for an ID filter
                                // it becomes only the ID predicate of that path's last item.
                                if (uiv != "" && fld != null && !string.IsNullOrEmpty(fld.ForeignLink))
                                {
                                    if (FilterField == "ID")
                                    {
                                        uiv = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(uiv)).GetLastPathItem().GetIDPredicate();
                                    }
                                    else
                                    {
                                        uiv = Schema.GetForeignLinkFieldPath(uiv);
                                    }
                                }
                                // An empty user value leaves nothing to compare or append, so
                                // suppress is set and the existing predicate stays as it is.
                                if (uiv == "")
                                {
                                    suppress = true;
                                }
                                else
                                {
                                    // An ID filter driven by a user field removes create
                                    // permission here, although an Allow rule with Create set
                                    // raises it again in the flag section.
                                    if (FilterField == "ID")
                                    {
                                        flags.Create = false;
                                    }
                                    if (sValue != uiv)
                                    {
                                        // Existing values may arrive escaped, so doubled
                                        // backslashes and escaped quotes are undone before a
                                        // second comparison; a stored a\\b then equals a user
                                        // value a\b.
                                        if (sValue!=null && sValue.Contains("\\"))
                                        {
                                            string x = sValue;
                                            x = x.Replace("\\\\", "\\");
                                            x = x.Replace("\\\"", "\"");
                                            if (x != uiv && !continueFilter)
                                            {
                                                allowResourceModify = false;
                                            }
                                        }
                                        else if (!continueFilter)
                                        {
                                            allowResourceModify = false;
                                        }
                                    }
                                }
                            }
                            // A blocked request keeps its path, but every predicate on the last
                            // item is dropped and replaced by a single ID predicate holding a
                            // fixed constant Guid.
                            if (!allowResourceModify)
                            {
                                path.GetLastPathItem().ClearPredicates();
                                path.AppendPredicate("ID", new Guid("dddddddd-dddd-dddd-dddd-dddddddddddd"));
                            }
                            else
                            {
                                // A matching existing value already satisfies a non-continuing
                                // filter, so no further predicate is appended; a continuing filter
                                // goes on to append its own.
                                if (!continueFilter)
                                {
                                    suppress = true;
                                }
                            }
                        }
                        // Second phase: runs when nothing blocked the request and nothing
                        // suppressed it, including the case where the request had no predicate for
                        // FilterField.
                        if (allowResourceModify && !suppress)
                        {
                            if (!String.IsNullOrEmpty(FilterValue))
                            {
                                string filterValue = FilterValue;
                                string fComp = "=";
                                // Same "!" convention as the first phase, used here to choose the
                                // comparator of the appended predicate.
                                if (FilterValue.StartsWith("!"))
                                {
                                    filterValue = filterValue.Substring(1);
                                    fComp = "!=";
                                }
                                path.AppendPredicate(FilterField, fComp, filterValue);
                            }
                            else if (!String.IsNullOrEmpty(FilterExpression))
                            {
                                string filterExpr = FilterExpression;
                                string fComp = "=";
                                // A leading "!" on the expression gives "!=" only for the UserID
                                // and Today tokens; the branches after them always append with "="
                                // or " like ".
                                if (filterExpr.StartsWith("!"))
                                {
                                    fComp = "!=";
                                    filterExpr = filterExpr.Substring(1);
                                }
                                if (filterExpr == "UserID")
                                {
                                    path.AppendPredicate(FilterField, fComp, user.UserName);
                                }
                                else if (filterExpr == "Today()")
                                {
                                    path.AppendPredicate(FilterField, fComp, DateTime.Now.Date);
                                }
                                else if (filterExpr == "Today(12)")
                                {
                                    path.AppendPredicate(FilterField, fComp, DateTime.Now.AddHours(12).Date);
                                }
                                else if (filterExpr == "Roles")
                                {
                                    // Roles appends an empty-value test on the FilterField:_rl
                                    // variant and then one like pattern per role. Roles come from
                                    // WorkerRoles when set, otherwise from GroupNames, split on
                                    // commas with empty entries dropped, so "Admin,,Sales" gives
                                    // *|Admin|* and *|Sales|*.
                                    path.AppendPredicate(FilterField + ":_rl", "=", "");
                                    string[] roles = (user.WorkerRoles == null ? user.GroupNames : user.WorkerRoles).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string r in roles)
                                    {
                                        path.AppendPredicate(FilterField + ":_rl", " like ", "*|" + r + "|*");
                                    }
                                }
                                else if (filterExpr == "@Roles")
                                {
                                    // @Roles appends one equality predicate per role on
                                    // FilterField itself; with no roles nothing is appended, but
                                    // pathChanged still becomes true.
                                    string[] roles = (user.WorkerRoles == null ? user.GroupNames : user.WorkerRoles).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string r in roles)
                                    {
                                        path.AppendPredicate(FilterField, "=", r);
                                    }
                                }
                                else if (filterExpr.StartsWith("*") && filterExpr.Length > 1)
                                {
                                    bool sfl = false;
                                    string userField = filterExpr.Substring(1);
                                    if (userField.StartsWith(">"))
                                    {
                                        sfl = true;
                                        userField = userField.Substring(1);
                                    }
                                    // Without record data no predicate is added here, yet
                                    // pathChanged is still set below.
                                    if (user.RecordData != null)
                                    {
                                        object val = (user.RecordData as IDataSourceNode).GetChildData(userField);
                                        if(val==null)
                                        {
                                            val = "";
                                        }
                                        string sval = val.ToString();
                                        string[] vl = sval.Split(new string[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string v in vl)
                                        {
                                            if (sfl)
                                            {
                                                // With ">", a field value "a^b" appends like *^a^*
                                                // and like *^b^* on FilterField:_fl.
                                                path.AppendPredicate(FilterField + ":_fl", " like ", "*^" + v + "^*");
                                            }
                                            else
                                            {
                                                // Without ">", each part is matched exactly, on
                                                // FilterField as given when it contains "/",
                                                // otherwise on its :_fl variant.
                                                path.AppendPredicate(FilterField.Contains("/")?FilterField:FilterField + ":_fl", "=", v);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other expression names a field of the user record;
                                    // without record data nothing is appended.
                                    IDataSourceNode uitm = user.RecordData as IDataSourceNode;
                                    if (uitm != null)
                                    {
                                        object val = uitm.GetChildData(FilterExpression);
                                        // The "*" expression compares FilterField with the user
                                        // record's own path, compiled to a CPathExpression.
                                        if (FilterExpression == "*")
                                        {
                                            if (uitm.Path == null)
                                            {
                                                throw new ApplicationException("The user record has no internal path set. This is an internal error."); 
                                            }
                                            val = uitm.Path==null?null:CPathExpression.Compile(uitm.Path);
                                            path.AppendPredicate(FilterField, "=", val);
                                            // Returning here leaves pathChanged false and skips
                                            // the flag section below.
                                            return; // append all (no more filters please)
                                        }
                                        // A null user value, or a FilterExpression that is not a
                                        // field of the user's schema element, appends nothing.
                                        if (val != null)
                                        {
                                            ZenriNex.Schema.ElementField fld = uitm.Schema.FindElement(uitm.SchemaElementName).FindField(FilterExpression);
                                            if (fld != null)
                                            {
                                                bool append = true;
                                                // For an ID filter the user's value must be a
                                                // foreign link string; the ID of its linked path's
                                                // last item becomes the value, and create permission
                                                // is removed as in the first phase.
                                                if (FilterField == "ID")
                                                {
                                                    try
                                                    {
                                                        if (val == null)
                                                        {
                                                            val = "";
                                                        }
                                                        if (val.ToString()=="")
                                                        {
                                                            append = false;
                                                        }
                                                        else
                                                        {
                                                            val = (CPathExpression.Compile(Schema.GetForeignLinkFieldPath(val.ToString()))).GetLastPathItem().GetIDPredicate();
                                                            flags.Create = false;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Wraps compile errors so the message names the user
                                                        // field that holds the bad link; the outer catch
                                                        // then wraps it again with CType.
                                                        throw new ApplicationException("The value in this user's "+FilterExpression+" field is not a valid link: " + ex.Message);
                                                    }
                                                }
                                                else if (!String.IsNullOrEmpty(fld.ForeignLink))
                                                {
                                                    // For a foreign link field, the form of the value
                                                    // depends on the target field: display text when the
                                                    // request type's field is not itself a link,
                                                    // otherwise a compiled path.
                                                    bool foreignLinkUsed = false;
                                                    if (user.RecordData != null)
                                                    {
                                                        // The requested type is resolved using the user
                                                        // record's schema.
                                                        Schema.ComplexType ct = path.GetCType((user.RecordData as IDataSourceNode).Schema);
                                                        if (ct != null)
                                                        {
                                                            string tFld = FilterField;
                                                            // Any ":" suffix is dropped to get the schema field
                                                            // name, so Owner:_fl looks up Owner.
                                                            if (tFld.Contains(":"))
                                                            {
                                                                tFld = FilterField.Split(new char[] { ':' })[0];
                                                            }
                                                            Schema.ElementField ff = null;
                                                            ff = ct.FindField(tFld);
                                                            // A "/" path such as Parent/Name looks up Parent's
                                                            // complex type in the owning schema and takes its
                                                            // Name field; only the first two segments are used.
                                                            if (tFld.Contains("/"))
                                                            {
                                                                ff = ct.OwnerSchema.FindElement(ct.FindField(tFld.Split(new char[] { '/' })[0]).ComplexType).FindField(tFld.Split(new char[] { '/' })[1]);
                                                            }
                                                            if (ff == null)
                                                            {
                                                                throw new ApplicationException("The field "+tFld+" does not exist in type "+ct.Name);
                                                            }
                                                            if (ff != null && string.IsNullOrEmpty(ff.ForeignLink))
                                                            {
                                                                if (val == null)
                                                                {
                                                                    val = "";
                                                                }
                                                                if (val.ToString()=="")
                                                                {
                                                                    append = false;
                                                                }
                                                                else
                                                                {
                                                                    // The target stores plain text, so the link is
                                                                    // converted to its display form.
                                                                    val = Schema.GetForeignLinkFieldDisplay(val.ToString());
                                                                }
                                                                foreignLinkUsed = true;
                                                            }
                                                        }
                                                    }
                                                    // When the target type could not be resolved, there
                                                    // was no record data, or the target field is itself
                                                    // a link, the user's value is compiled to a path and
                                                    // compared as a link.
                                                    if (!foreignLinkUsed)
                                                    {
                                                        if (val == null)
                                                        {
                                                            val = "";
                                                        }
                                                        if (val.ToString()=="")
                                                        {
                                                            append = false;
                                                        }
                                                        else
                                                        {
                                                            val = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(val.ToString()));
                                                        }
                                                    }
                                                }
                                                if (append)
                                                {
                                                    // Passes DupType.Disallow, unlike the other appends
                                                    // in this method.
                                                    path.AppendPredicate(FilterField, "=", val, CPathExpression.DupType.Disallow);
                                                }
                                                else
                                                {
                                                    // An empty user value leaves the path unrestricted
                                                    // and returns before pathChanged and the flag
                                                    // section, so this rule changes neither.
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // pathChanged is true whenever the filter was not suppressed, including
                        // when the request was blocked or a branch appended nothing.
                        if (!suppress)
                        {
                            pathChanged = true;
                        }
                    }
                
                    // The flag section runs on every match, filtered or not; with several rules,
                    // each one overrides the flags set by those evaluated before it.
                    if (Allow)
                    {
                        if (Read)
                        {
                            flags.View = true;
                        }
                        if (Create)
                        {
                            flags.Create = true;
                        }
                        if (Edit)
                        {
                            flags.Edit = true;
                        }
                        if (Delete)
                        {
                            flags.Delete = true;
                        }
                        if (WorkflowExclusion)
                        {
                            flags.WorkflowExclusion = true;
                        }
                    }
                    else
                    {
                        // A deny rule clears only the flags it selects; with Allow false and Read
                        // and Edit set, View and Edit become false while Create, Delete and
                        // WorkflowExclusion keep their values.
                        if (Read)
                        {
                            flags.View = false;
                        }
                        if (Create)
                        {
                            flags.Create = false;
                        }
                        if (Edit)
                        {
                            flags.Edit = false;
                        }
                        if (Delete)
                        {
                            flags.Delete = false;
                        }
                        if (WorkflowExclusion)
                        {
                            flags.WorkflowExclusion = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the inner stack trace into the message, and ex is also kept
                // as the inner exception.
                throw new ApplicationException("Error in permission for type: " + CType + ": " + ex.ToString(),ex);
            }
        }

        /// <summary>
        /// Decides whether a requested path falls under this rule. Items are compared by position
        /// from index 0, and only where both paths have an item, so extra levels on either side are
        /// ignored: a rule A/B matches both A/B/C and A.
        /// </summary>
        private bool ComparePaths(CPathExpression path)
        {
            // Compiles Path once and caches it; the cache is filled before the null and "/"
            // checks, so later calls reuse it either way.
            if (CompiledPath==null)
            {
                CompiledPath = CPathExpression.Compile(Path);
            }
            if (path == null)
            {
                return true;
            }
            if (Path == "/")
            {
                return true;
            }
            for (int i = path.Path.Length - 1; i >= 0; i--)
            {
                if (i < CompiledPath.Path.Length)
                {
                    CPathItem pi = path.Path[i];
                    CPathItem pi2 = CompiledPath.Path[i];
                    if (pi2.Name == "*")
                    {
                        break;
                    }
                    else if (pi2.Name == "!")
                    {
                        // A "!" item at a compared position rejects the request outright.
                        return false;
                    }
                    else if (pi2.Name == pi.Name)
                    {
                        // Each predicate on the rule item must appear in the request item as an
                        // "=" predicate with the same left side and an equal right side, taken
                        // with GetRHS(false); extra request predicates are allowed.
                        foreach (CPathPredicateItem tpi in pi2.GetPredicate().GetItems())
                        {
                            bool found = false;
                            foreach (CPathPredicateItem tpi2 in pi.GetPredicate().GetItems())
                            {
                                if (tpi2.LHS == tpi.LHS && tpi2.GetRHS(false).Equals(tpi.GetRHS(false)) && tpi2.Comparator == "=")
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if(!found)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Differing item names at any compared position reject the request.
                        return false;
                    }
                }
            }
            // Reached when every compared position matched or a "*" ended the walk.
            return true;
        }

    }
}
