/*
 * Builds paths for the StandingData node and leads to six child kinds: HolidaySchedules,
 * UserGroup, GlobalBookmarks, PendingReminders, ScheduledReports and ReportSubscriptions. Each
 * child offers five overloads: no filter, raw predicate text, field and value, field with operator
 * and value, or an array of Predicate objects. Children are built from this path as previousPath,
 * so any filter here appears in every child path. Where clones before adding a filter, and
 * ParentPath reads the string without changing it.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingData")]
        [CeliumGenerated]
        public class StandingDataPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// The one member that alters an existing instance; the others return new objects.
            /// </summary>
            public StandingDataPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database", "StandingData", "") gives "/Database/StandingData"; an empty newNode
            /// would give "" instead.
            /// </summary>
            public StandingDataPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataPath Clone()
            {
                // Copies the path into a blank instance, which is what lets Where leave this
                // object alone.
                return new StandingDataPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the context's invocation XPath into a CPathExpression, finds the schema by
            /// URI through app.Host and the complex type by name, and passes them with the schema
            /// root to ExtractPath.
            /// </summary>
            public static StandingDataPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/StandingData" gives "/Database"; "/StandingData" gives null
                    // because its only slash is at index 0.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataPath Where(Schema.StandingData.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataPath Where(Schema.StandingData.BaseField field, string comp, object val)
            {
                // Works on a clone so the same base path can feed several different filters.
                StandingDataPath newPath = Clone();
                // A trailing "]" is reopened: "/Database/StandingData[A=1]" plus B=2 becomes
                // "/Database/StandingData[A=1, B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted;
                // others, such as numbers and booleans, are written bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as the bare word null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Unfiltered step to HolidaySchedules, whose path class can step further to Schedule.
            /// </summary>
            public StandingDataHolidaySchedulesPath HolidaySchedules()
            {
                return new StandingDataHolidaySchedulesPath(this.path, "HolidaySchedules", "");
            }

            /// <summary>
            /// A null or "" predicate gives the same result as HolidaySchedules().
            /// </summary>
            public StandingDataHolidaySchedulesPath HolidaySchedules(string predicate)
            {
                return new StandingDataHolidaySchedulesPath(this.path, "HolidaySchedules", predicate);
            }
            /// <summary>
            /// Forwards with "=" as the operator.
            /// </summary>
            public StandingDataHolidaySchedulesPath HolidaySchedules(Schema.StandingDataHolidaySchedules.BaseField field, object val)
            {
                return HolidaySchedules(field, "=", val);
            }

            /// <summary>
            /// One new bracket for the child; val.ToString() is called directly, so a null val is
            /// not accepted here, unlike in Where.
            /// </summary>
            public StandingDataHolidaySchedulesPath HolidaySchedules(Schema.StandingDataHolidaySchedules.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataHolidaySchedulesPath(this.path, "HolidaySchedules", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// A single Predicate is used as is; several are joined by ", "; an empty array gives
            /// no brackets.
            /// </summary>
            public StandingDataHolidaySchedulesPath HolidaySchedules(params Schema.StandingDataHolidaySchedules.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataHolidaySchedulesPath(this.path, "HolidaySchedules", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataHolidaySchedules.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataHolidaySchedulesPath(this.path, "HolidaySchedules", pred2);
            }
            /// <summary>
            /// Leads to StandingDataUserGroupPath, which branches further into UserList, Bookmarks,
            /// WorkflowMessages, WorkflowGovernance and ReportSubscriptions.
            /// </summary>
            public StandingDataUserGroupPath UserGroup()
            {
                return new StandingDataUserGroupPath(this.path, "UserGroup", "");
            }

            /// <summary>
            /// The predicate text is placed between brackets exactly as passed.
            /// </summary>
            public StandingDataUserGroupPath UserGroup(string predicate)
            {
                return new StandingDataUserGroupPath(this.path, "UserGroup", predicate);
            }
            public StandingDataUserGroupPath UserGroup(Schema.StandingDataUserGroup.BaseField field, object val)
            {
                return UserGroup(field, "=", val);
            }

            /// <summary>
            /// A string x with comp "=" gives UserGroup[field="x"], with any inner quotes escaped
            /// as \".
            /// </summary>
            public StandingDataUserGroupPath UserGroup(Schema.StandingDataUserGroup.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupPath(this.path, "UserGroup", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Same joining as the other array overloads: texts separated by ", ", no brackets when
            /// the array is empty.
            /// </summary>
            public StandingDataUserGroupPath UserGroup(params Schema.StandingDataUserGroup.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupPath(this.path, "UserGroup", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroup.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupPath(this.path, "UserGroup", pred2);
            }
            /// <summary>
            /// Uses node name "GlobalBookmarks" but returns BookmarkPath, the class also returned
            /// by the Bookmarks steps of UserArea and UserGroup, so the same Bookmark fields apply.
            /// </summary>
            public BookmarkPath GlobalBookmarks()
            {
                return new BookmarkPath(this.path, "GlobalBookmarks", "");
            }

            /// <summary>
            /// Raw predicate text, not escaped.
            /// </summary>
            public BookmarkPath GlobalBookmarks(string predicate)
            {
                return new BookmarkPath(this.path, "GlobalBookmarks", predicate);
            }
            public BookmarkPath GlobalBookmarks(Schema.Bookmark.BaseField field, object val)
            {
                return GlobalBookmarks(field, "=", val);
            }

            /// <summary>
            /// DateTime values are quoted using their ToString text, which follows the current
            /// culture.
            /// </summary>
            public BookmarkPath GlobalBookmarks(Schema.Bookmark.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new BookmarkPath(this.path, "GlobalBookmarks", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Joins Predicate texts with ", "; if the first text is empty, no comma precedes the
            /// second.
            /// </summary>
            public BookmarkPath GlobalBookmarks(params Schema.Bookmark.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new BookmarkPath(this.path, "GlobalBookmarks", pred[0].Text);
                string pred2 = "";
                foreach (Schema.Bookmark.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new BookmarkPath(this.path, "GlobalBookmarks", pred2);
            }
            /// <summary>
            /// Leads to PendingRemindersPath, which has no navigation methods of its own.
            /// </summary>
            public PendingRemindersPath PendingReminders()
            {
                return new PendingRemindersPath(this.path, "PendingReminders", "");
            }

            /// <summary>
            /// Predicate text used verbatim; null or empty gives no filter.
            /// </summary>
            public PendingRemindersPath PendingReminders(string predicate)
            {
                return new PendingRemindersPath(this.path, "PendingReminders", predicate);
            }
            public PendingRemindersPath PendingReminders(Schema.PendingReminders.BaseField field, object val)
            {
                return this.PendingReminders(field, "=", val);
            }

            /// <summary>
            /// Builds the predicate from field, comp and escaped val; val must be non-null.
            /// </summary>
            public PendingRemindersPath PendingReminders(Schema.PendingReminders.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new PendingRemindersPath(this.path, "PendingReminders", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// An empty array leaves pred2 "", which the constructor treats as no filter.
            /// </summary>
            public PendingRemindersPath PendingReminders(params Schema.PendingReminders.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PendingRemindersPath(this.path, "PendingReminders", pred[0].Text);
                string pred2 = "";
                foreach (Schema.PendingReminders.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new PendingRemindersPath(this.path, "PendingReminders", pred2);
            }
            /// <summary>
            /// Unfiltered step to ScheduledReports.
            /// </summary>
            public StandingDataScheduledReportsPath ScheduledReports()
            {
                return new StandingDataScheduledReportsPath(this.path, "ScheduledReports", "");
            }

            /// <summary>
            /// Verbatim predicate text between brackets.
            /// </summary>
            public StandingDataScheduledReportsPath ScheduledReports(string predicate)
            {
                return new StandingDataScheduledReportsPath(this.path, "ScheduledReports", predicate);
            }
            public StandingDataScheduledReportsPath ScheduledReports(Schema.StandingDataScheduledReports.BaseField field, object val)
            {
                return ScheduledReports(field, "=", val);
            }

            /// <summary>
            /// Quoting follows the same type test as Where; an int 5 with comp "&gt;" gives
            /// ScheduledReports[field&gt;5].
            /// </summary>
            public StandingDataScheduledReportsPath ScheduledReports(Schema.StandingDataScheduledReports.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataScheduledReportsPath(this.path, "ScheduledReports", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// One Predicate gives its Text alone; more are joined with ", ".
            /// </summary>
            public StandingDataScheduledReportsPath ScheduledReports(params Schema.StandingDataScheduledReports.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataScheduledReportsPath(this.path, "ScheduledReports", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataScheduledReports.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataScheduledReportsPath(this.path, "ScheduledReports", pred2);
            }
            /// <summary>
            /// Returns StandingDataReportSubscriptionsPath, not the user group's class of the same
            /// node name, so its Archive step uses StandingDataReportSubscriptionsArchive fields.
            /// </summary>
            public StandingDataReportSubscriptionsPath ReportSubscriptions()
            {
                return new StandingDataReportSubscriptionsPath(this.path, "ReportSubscriptions", "");
            }

            /// <summary>
            /// Predicate placed between brackets unchanged.
            /// </summary>
            public StandingDataReportSubscriptionsPath ReportSubscriptions(string predicate)
            {
                return new StandingDataReportSubscriptionsPath(this.path, "ReportSubscriptions", predicate);
            }
            public StandingDataReportSubscriptionsPath ReportSubscriptions(Schema.StandingDataReportSubscriptions.BaseField field, object val)
            {
                return ReportSubscriptions(field, "=", val);
            }

            /// <summary>
            /// val is converted with ToString without a null check, so it must be supplied.
            /// </summary>
            public StandingDataReportSubscriptionsPath ReportSubscriptions(Schema.StandingDataReportSubscriptions.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataReportSubscriptionsPath(this.path, "ReportSubscriptions", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Several Predicates share one bracket joined by ", ".
            /// </summary>
            public StandingDataReportSubscriptionsPath ReportSubscriptions(params Schema.StandingDataReportSubscriptions.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataReportSubscriptionsPath(this.path, "ReportSubscriptions", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataReportSubscriptions.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataReportSubscriptionsPath(this.path, "ReportSubscriptions", pred2);
            }
#endregion
        }
    }
}
