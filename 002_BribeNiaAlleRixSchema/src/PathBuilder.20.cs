/*
 * Builds paths for UserGroup nodes under StandingData and navigates to five kinds of child:
 * UserList, Bookmarks, WorkflowMessages, WorkflowGovernance and ReportSubscriptions. Each child
 * has five overloads, from an unfiltered step to a step filtered by an array of Predicate objects,
 * and each passes this path as previousPath so the child string extends the parent's, filters
 * included. Where and ParentPath act only on this class's own string.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.AlleRix.Schema
{
    public partial class PathBuilder
    {
        [CeliumGenerated]
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroup")]
        public class StandingDataUserGroupPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Assigns path directly and returns this, so a chained call sees the new value.
            /// </summary>
            public StandingDataUserGroupPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupPath()
                : base()
            {
            }

            /// <summary>
            /// For ("/StandingData", "UserGroup", "A=1") the path is
            /// "/StandingData/UserGroup[A=1]"; newNode "" empties it regardless of previousPath.
            /// </summary>
            public StandingDataUserGroupPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupPath Clone()
            {
                // Clone relies on SetPath returning the same object it just changed.
                return new StandingDataUserGroupPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Takes the XPath, schema URI and complex type name from the current transaction
            /// context; the schema found through app.Host is then searched for the type, and both
            /// go to ExtractPath with the compiled XPath.
            /// </summary>
            public static StandingDataUserGroupPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // The last slash is located anywhere in the string, so
                    // "/StandingData/UserGroup[A=1]" returns "/StandingData".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataUserGroupPath Where(Schema.StandingDataUserGroup.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupPath Where(Schema.StandingDataUserGroup.BaseField field, string comp, object val)
            {
                // Cloning keeps this object's path intact while the copy gets the new filter.
                StandingDataUserGroupPath newPath = Clone();
                // Reopening a trailing bracket lets several Where calls share one predicate list:
                // "/StandingData/UserGroup[A=1]" then B=2 gives "/StandingData/UserGroup[A=1,
                // B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // The field's string form, the operator and the value are written with no spaces
                // between them, e.g. A>=5 for comp ">=".
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Appends "/UserList" with no filter.
            /// </summary>
            public StandingDataUserGroupUserListPath UserList()
            {
                return new StandingDataUserGroupUserListPath(this.path, "UserList", "");
            }

            /// <summary>
            /// The predicate text is not escaped or quoted; null or "" gives an unfiltered step.
            /// </summary>
            public StandingDataUserGroupUserListPath UserList(string predicate)
            {
                return new StandingDataUserGroupUserListPath(this.path, "UserList", predicate);
            }
            /// <summary>
            /// Shorthand for UserList(field, "=", val).
            /// </summary>
            public StandingDataUserGroupUserListPath UserList(Schema.StandingDataUserGroupUserList.BaseField field, object val)
            {
                return UserList(field, "=", val);
            }

            /// <summary>
            /// One predicate from field, comp and val; val.ToString() is called without a null
            /// test, so val must be non-null here.
            /// </summary>
            public StandingDataUserGroupUserListPath UserList(Schema.StandingDataUserGroupUserList.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupUserListPath(this.path, "UserList", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Texts of several Predicates are joined with ", "; one Predicate is used as is; an
            /// empty array gives a plain /UserList step.
            /// </summary>
            public StandingDataUserGroupUserListPath UserList(params Schema.StandingDataUserGroupUserList.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupUserListPath(this.path, "UserList", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroupUserList.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupUserListPath(this.path, "UserList", pred2);
            }
            /// <summary>
            /// Leads to BookmarkPath, the same class that UserArea.Bookmarks and
            /// StandingData.GlobalBookmarks return, so Bookmark fields filter all three.
            /// </summary>
            public BookmarkPath Bookmarks()
            {
                return new BookmarkPath(this.path, "Bookmarks", "");
            }

            /// <summary>
            /// The predicate string is placed between brackets unchanged.
            /// </summary>
            public BookmarkPath Bookmarks(string predicate)
            {
                return new BookmarkPath(this.path, "Bookmarks", predicate);
            }
            /// <summary>
            /// Equality form of Bookmarks; forwards comp "=".
            /// </summary>
            public BookmarkPath Bookmarks(Schema.Bookmark.BaseField field, object val)
            {
                return Bookmarks(field, "=", val);
            }

            /// <summary>
            /// A string value is quoted and its inner quotes escaped, giving
            /// Bookmarks[field="a\"b"] for a"b.
            /// </summary>
            public BookmarkPath Bookmarks(Schema.Bookmark.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new BookmarkPath(this.path, "Bookmarks", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Same joining rule as the other array overloads: ", " between texts and no brackets
            /// for an empty array.
            /// </summary>
            public BookmarkPath Bookmarks(params Schema.Bookmark.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new BookmarkPath(this.path, "Bookmarks", pred[0].Text);
                string pred2 = "";
                foreach (Schema.Bookmark.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new BookmarkPath(this.path, "Bookmarks", pred2);
            }
            /// <summary>
            /// Leads to StandingDataUserGroupWorkflowMessagesPath, which can step further to
            /// FileAttachments.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath WorkflowMessages()
            {
                return new StandingDataUserGroupWorkflowMessagesPath(this.path, "WorkflowMessages", "");
            }

            /// <summary>
            /// A null or empty predicate gives an unfiltered WorkflowMessages step.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath WorkflowMessages(string predicate)
            {
                return new StandingDataUserGroupWorkflowMessagesPath(this.path, "WorkflowMessages", predicate);
            }
            public StandingDataUserGroupWorkflowMessagesPath WorkflowMessages(Schema.StandingDataUserGroupWorkflowMessages.BaseField field, object val)
            {
                return WorkflowMessages(field, "=", val);
            }

            /// <summary>
            /// A DateTime val is quoted using its ToString text, which depends on the current
            /// culture.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath WorkflowMessages(Schema.StandingDataUserGroupWorkflowMessages.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupWorkflowMessagesPath(this.path, "WorkflowMessages", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Combines several Predicate texts into one bracket on the WorkflowMessages step.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath WorkflowMessages(params Schema.StandingDataUserGroupWorkflowMessages.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupWorkflowMessagesPath(this.path, "WorkflowMessages", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroupWorkflowMessages.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupWorkflowMessagesPath(this.path, "WorkflowMessages", pred2);
            }
            /// <summary>
            /// WorkflowGovernancePath has no navigation methods, so paths through here end at this
            /// step or are filtered with its Where.
            /// </summary>
            public WorkflowGovernancePath WorkflowGovernance()
            {
                return new WorkflowGovernancePath(this.path, "WorkflowGovernance", "");
            }

            public WorkflowGovernancePath WorkflowGovernance(string predicate)
            {
                return new WorkflowGovernancePath(this.path, "WorkflowGovernance", predicate);
            }
            /// <summary>
            /// Forwards to the three-argument overload with "=".
            /// </summary>
            public WorkflowGovernancePath WorkflowGovernance(Schema.WorkflowGovernance.BaseField field, object val)
            {
                return this.WorkflowGovernance(field, "=", val);
            }

            /// <summary>
            /// Does not merge with any bracket already on this path; the new predicate belongs to
            /// the WorkflowGovernance step.
            /// </summary>
            public WorkflowGovernancePath WorkflowGovernance(Schema.WorkflowGovernance.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new WorkflowGovernancePath(this.path, "WorkflowGovernance", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// A single Predicate is used as its Text; several are joined by ", ".
            /// </summary>
            public WorkflowGovernancePath WorkflowGovernance(params Schema.WorkflowGovernance.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new WorkflowGovernancePath(this.path, "WorkflowGovernance", pred[0].Text);
                string pred2 = "";
                foreach (Schema.WorkflowGovernance.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new WorkflowGovernancePath(this.path, "WorkflowGovernance", pred2);
            }
            /// <summary>
            /// Returns StandingDataUserGroupReportSubscriptionsPath, whose Archive child is a
            /// different class from the one under StandingData.ReportSubscriptions.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsPath ReportSubscriptions()
            {
                return new StandingDataUserGroupReportSubscriptionsPath(this.path, "ReportSubscriptions", "");
            }

            /// <summary>
            /// Raw predicate text, used verbatim between brackets.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsPath ReportSubscriptions(string predicate)
            {
                return new StandingDataUserGroupReportSubscriptionsPath(this.path, "ReportSubscriptions", predicate);
            }
            public StandingDataUserGroupReportSubscriptionsPath ReportSubscriptions(Schema.StandingDataUserGroupReportSubscriptions.BaseField field, object val)
            {
                return ReportSubscriptions(field, "=", val);
            }

            /// <summary>
            /// val is used through ToString directly and must not be null; quoting and escaping
            /// follow the same type test as Where.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsPath ReportSubscriptions(Schema.StandingDataUserGroupReportSubscriptions.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupReportSubscriptionsPath(this.path, "ReportSubscriptions", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// An empty array yields pred2 "", which the constructor treats as no predicate.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsPath ReportSubscriptions(params Schema.StandingDataUserGroupReportSubscriptions.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupReportSubscriptionsPath(this.path, "ReportSubscriptions", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroupReportSubscriptions.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupReportSubscriptionsPath(this.path, "ReportSubscriptions", pred2);
            }
#endregion
        }
    }
}
