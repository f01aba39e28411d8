/*
 * Builds query path strings through a fluent API. Each path object wraps one string such as
 * /StandingData/FTUsers[Id=3], and each step returns a new object whose string extends the
 * previous one. Navigation methods add a child node, plus an optional bracketed predicate, through
 * the target type's three-argument constructor. Where clones the current path and adds a condition
 * inside its last bracket. Strings, dates, compiled expressions and other path wrappers are
 * quoted, and embedded double quotes are backslash-escaped. FromTransactionContext starts a path
 * from the current transaction's invocation expression and schema rather than from text.
 */
using System;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using System.Xml.Serialization;
using System.IO;
using System.Net.Mail;

// End Assembly Import Tag

namespace BribeNia.DbFramework.Schema
{
    public partial class PathBuilder
    {
        public partial class StandingDataPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Returns a copy of this path with one more condition, working on the Clone result so
            /// this object's string stays unchanged. Conditions collect in the last bracket: with
            /// field Name, comp "=" and val "x", the path /StandingData[Id=5] becomes
            /// /StandingData[Id=5, Name="x"]. A path with no trailing bracket gets a new one
            /// instead.
            /// </summary>
            public PathBuilder.StandingDataPath Where(StandingData.BaseField field, string comp, object val)
            {
                PathBuilder.StandingDataPath new_path = Clone();
                // Dropping the trailing ']' and adding ', ' reopens the existing predicate, so
                // every condition on this step stays in one bracket instead of chaining a second
                // [..] group.
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                // Only strings, DateTime values, compiled expressions and path wrappers are
                // wrapped in double quotes; numbers, booleans and any other type are written bare.
                // So an int 5 renders as Id=5, while the string "5" renders as Id="5".
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Embedded double quotes get a backslash so they cannot end the quoted literal
                // early: the value say "hi" becomes say \"hi\". A null value gives empty text
                // here, and the next line deals with it.
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // A null value is written as the bare word null, without quotes, whatever type was
                // intended. The field's text comes from its ToString through string concatenation,
                // and comp is inserted verbatim, so whatever operator text the caller passes goes
                // into the path unchanged.
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }
            #region Path Extentions

            /// <summary>
            /// Steps to the FTUsers child with no condition. The empty predicate makes the
            /// constructor add no brackets, so the result is this path followed by /FTUsers.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath FTUsers()
            {
                return new PathBuilder.StandingDataFTUsersPath(path, "FTUsers", "");
            }

            /// <summary>
            /// The caller's predicate text goes inside the brackets as given, with no quoting or
            /// escaping. An empty or null string adds no brackets at all.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath FTUsers(string predicate)
            {
                return new PathBuilder.StandingDataFTUsersPath(path, "FTUsers", predicate);
            }

            /// <summary>
            /// Shorthand for an equality test; it forwards to the four-argument overload with "="
            /// as the comparison.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath FTUsers(StandingDataFTUsers.BaseField field, object val)
            {
                return this.FTUsers(field, "=", val);
            }

            /// <summary>
            /// Builds one condition with the same quoting and quote escaping as Where, then hands
            /// it to the child path's constructor, which wraps it in brackets. For example, field
            /// Id, comp "&gt;" and val 10 give this path followed by /FTUsers[Id&gt;10], if the
            /// field renders as Id.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath FTUsers(StandingDataFTUsers.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataFTUsersPath(path, "FTUsers", field + comp + str + valStr + str);
            }

            /// <summary>
            /// Joins several typed predicates into one bracket, separated by ", ". Two predicates
            /// whose Text is A=1 and B=2 give /FTUsers[A=1, B=2]. An empty array leaves the
            /// predicate empty, so no brackets are added.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath FTUsers(params StandingDataFTUsers.Predicate[] pred)
            {
                // A single predicate's Text is passed through unchanged and skips the joining
                // loop.
                if (pred.Length == 1) return new PathBuilder.StandingDataFTUsersPath(path, "FTUsers", pred[0].Text);
                string predicate = "";
                // The separator is added only once predicate already holds text, so the joined
                // string never starts with a comma.
                foreach (StandingDataFTUsers.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataFTUsersPath(path, "FTUsers", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same five-overload pattern as FTUsers, producing a StandingDataFTUserGroupsPath
            /// under the FTUserGroups node.
            /// </summary>
            public PathBuilder.StandingDataFTUserGroupsPath FTUserGroups()
            {
                return new PathBuilder.StandingDataFTUserGroupsPath(path, "FTUserGroups", "");
            }

            public PathBuilder.StandingDataFTUserGroupsPath FTUserGroups(string predicate)
            {
                return new PathBuilder.StandingDataFTUserGroupsPath(path, "FTUserGroups", predicate);
            }

            public PathBuilder.StandingDataFTUserGroupsPath FTUserGroups(StandingDataFTUserGroups.BaseField field, object val)
            {
                return this.FTUserGroups(field, "=", val);
            }

            public PathBuilder.StandingDataFTUserGroupsPath FTUserGroups(StandingDataFTUserGroups.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataFTUserGroupsPath(path, "FTUserGroups", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataFTUserGroupsPath FTUserGroups(params StandingDataFTUserGroups.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataFTUserGroupsPath(path, "FTUserGroups", pred[0].Text);
                string predicate = "";
                foreach (StandingDataFTUserGroups.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataFTUserGroupsPath(path, "FTUserGroups", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern again, for the FTEmployeeTitles node and its
            /// StandingDataFTEmployeeTitlesPath type.
            /// </summary>
            public PathBuilder.StandingDataFTEmployeeTitlesPath FTEmployeeTitles()
            {
                return new PathBuilder.StandingDataFTEmployeeTitlesPath(path, "FTEmployeeTitles", "");
            }

            public PathBuilder.StandingDataFTEmployeeTitlesPath FTEmployeeTitles(string predicate)
            {
                return new PathBuilder.StandingDataFTEmployeeTitlesPath(path, "FTEmployeeTitles", predicate);
            }

            public PathBuilder.StandingDataFTEmployeeTitlesPath FTEmployeeTitles(StandingDataFTEmployeeTitles.BaseField field, object val)
            {
                return this.FTEmployeeTitles(field, "=", val);
            }

            public PathBuilder.StandingDataFTEmployeeTitlesPath FTEmployeeTitles(StandingDataFTEmployeeTitles.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataFTEmployeeTitlesPath(path, "FTEmployeeTitles", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataFTEmployeeTitlesPath FTEmployeeTitles(params StandingDataFTEmployeeTitles.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataFTEmployeeTitlesPath(path, "FTEmployeeTitles", pred[0].Text);
                string predicate = "";
                foreach (StandingDataFTEmployeeTitles.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataFTEmployeeTitlesPath(path, "FTEmployeeTitles", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern for HolidaySchedules. Predicates here are typed by
            /// StandingDataHolidaySchedules fields, which keeps a condition from being built with
            /// another table's field.
            /// </summary>
            public PathBuilder.StandingDataHolidaySchedulesPath HolidaySchedules()
            {
                return new PathBuilder.StandingDataHolidaySchedulesPath(path, "HolidaySchedules", "");
            }

            public PathBuilder.StandingDataHolidaySchedulesPath HolidaySchedules(string predicate)
            {
                return new PathBuilder.StandingDataHolidaySchedulesPath(path, "HolidaySchedules", predicate);
            }

            public PathBuilder.StandingDataHolidaySchedulesPath HolidaySchedules(StandingDataHolidaySchedules.BaseField field, object val)
            {
                return this.HolidaySchedules(field, "=", val);
            }

            public PathBuilder.StandingDataHolidaySchedulesPath HolidaySchedules(StandingDataHolidaySchedules.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataHolidaySchedulesPath(path, "HolidaySchedules", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataHolidaySchedulesPath HolidaySchedules(params StandingDataHolidaySchedules.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataHolidaySchedulesPath(path, "HolidaySchedules", pred[0].Text);
                string predicate = "";
                foreach (StandingDataHolidaySchedules.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataHolidaySchedulesPath(path, "HolidaySchedules", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern for the EmailTemplate node. Each overload still returns a fresh path
            /// object and leaves this one as it was.
            /// </summary>
            public PathBuilder.StandingDataEmailTemplatePath EmailTemplate()
            {
                return new PathBuilder.StandingDataEmailTemplatePath(path, "EmailTemplate", "");
            }

            public PathBuilder.StandingDataEmailTemplatePath EmailTemplate(string predicate)
            {
                return new PathBuilder.StandingDataEmailTemplatePath(path, "EmailTemplate", predicate);
            }

            public PathBuilder.StandingDataEmailTemplatePath EmailTemplate(StandingDataEmailTemplate.BaseField field, object val)
            {
                return this.EmailTemplate(field, "=", val);
            }

            public PathBuilder.StandingDataEmailTemplatePath EmailTemplate(StandingDataEmailTemplate.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataEmailTemplatePath(path, "EmailTemplate", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataEmailTemplatePath EmailTemplate(params StandingDataEmailTemplate.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataEmailTemplatePath(path, "EmailTemplate", pred[0].Text);
                string predicate = "";
                foreach (StandingDataEmailTemplate.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataEmailTemplatePath(path, "EmailTemplate", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern for SystemJobSchedule, producing a StandingDataSystemJobSchedulePath.
            /// </summary>
            public PathBuilder.StandingDataSystemJobSchedulePath SystemJobSchedule()
            {
                return new PathBuilder.StandingDataSystemJobSchedulePath(path, "SystemJobSchedule", "");
            }

            public PathBuilder.StandingDataSystemJobSchedulePath SystemJobSchedule(string predicate)
            {
                return new PathBuilder.StandingDataSystemJobSchedulePath(path, "SystemJobSchedule", predicate);
            }

            public PathBuilder.StandingDataSystemJobSchedulePath SystemJobSchedule(StandingDataSystemJobSchedule.BaseField field, object val)
            {
                return this.SystemJobSchedule(field, "=", val);
            }

            public PathBuilder.StandingDataSystemJobSchedulePath SystemJobSchedule(StandingDataSystemJobSchedule.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataSystemJobSchedulePath(path, "SystemJobSchedule", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataSystemJobSchedulePath SystemJobSchedule(params StandingDataSystemJobSchedule.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataSystemJobSchedulePath(path, "SystemJobSchedule", pred[0].Text);
                string predicate = "";
                foreach (StandingDataSystemJobSchedule.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataSystemJobSchedulePath(path, "SystemJobSchedule", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern for the UserGroup node, producing a StandingDataUserGroupPath.
            /// </summary>
            public PathBuilder.StandingDataUserGroupPath UserGroup()
            {
                return new PathBuilder.StandingDataUserGroupPath(path, "UserGroup", "");
            }

            public PathBuilder.StandingDataUserGroupPath UserGroup(string predicate)
            {
                return new PathBuilder.StandingDataUserGroupPath(path, "UserGroup", predicate);
            }

            public PathBuilder.StandingDataUserGroupPath UserGroup(StandingDataUserGroup.BaseField field, object val)
            {
                return this.UserGroup(field, "=", val);
            }

            public PathBuilder.StandingDataUserGroupPath UserGroup(StandingDataUserGroup.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataUserGroupPath(path, "UserGroup", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataUserGroupPath UserGroup(params StandingDataUserGroup.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataUserGroupPath(path, "UserGroup", pred[0].Text);
                string predicate = "";
                foreach (StandingDataUserGroup.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataUserGroupPath(path, "UserGroup", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Returns the shared BookmarkPath type, which UserAreaPath.Bookmarks also returns. A
            /// bookmark path can therefore start under either parent, with a different node name in
            /// the string.
            /// </summary>
            public PathBuilder.BookmarkPath GlobalBookmarks()
            {
                return new PathBuilder.BookmarkPath(path, "GlobalBookmarks", "");
            }

            public PathBuilder.BookmarkPath GlobalBookmarks(string predicate)
            {
                return new PathBuilder.BookmarkPath(path, "GlobalBookmarks", predicate);
            }

            public PathBuilder.BookmarkPath GlobalBookmarks(Bookmark.BaseField field, object val)
            {
                return this.GlobalBookmarks(field, "=", val);
            }

            public PathBuilder.BookmarkPath GlobalBookmarks(Bookmark.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.BookmarkPath(path, "GlobalBookmarks", field + comp + str + valStr + str);
            }

            public PathBuilder.BookmarkPath GlobalBookmarks(params Bookmark.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.BookmarkPath(path, "GlobalBookmarks", pred[0].Text);
                string predicate = "";
                foreach (Bookmark.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.BookmarkPath(path, "GlobalBookmarks", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Same pattern for ScheduledReports, the last navigation target offered from a
            /// standing data path.
            /// </summary>
            public PathBuilder.StandingDataScheduledReportsPath ScheduledReports()
            {
                return new PathBuilder.StandingDataScheduledReportsPath(path, "ScheduledReports", "");
            }

            public PathBuilder.StandingDataScheduledReportsPath ScheduledReports(string predicate)
            {
                return new PathBuilder.StandingDataScheduledReportsPath(path, "ScheduledReports", predicate);
            }

            public PathBuilder.StandingDataScheduledReportsPath ScheduledReports(StandingDataScheduledReports.BaseField field, object val)
            {
                return this.ScheduledReports(field, "=", val);
            }

            public PathBuilder.StandingDataScheduledReportsPath ScheduledReports(StandingDataScheduledReports.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.StandingDataScheduledReportsPath(path, "ScheduledReports", field + comp + str + valStr + str);
            }

            public PathBuilder.StandingDataScheduledReportsPath ScheduledReports(params StandingDataScheduledReports.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.StandingDataScheduledReportsPath(path, "ScheduledReports", pred[0].Text);
                string predicate = "";
                foreach (StandingDataScheduledReports.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.StandingDataScheduledReportsPath(path, "ScheduledReports", predicate);
            }

            #endregion
        }

        /// <summary>
        /// Typed path for the Roles step under a user area. XmlType makes XmlSerializer use the
        /// given namespace and the type name UserAreaRoles. The class adds its own SetPath, Clone
        /// and constructors on top of BasePath's path field, and offers refinement through Where
        /// but no further navigation.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "UserAreaRoles")]
        public class UserAreaRolesPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites the string in place and returns this same object, not a copy. Clone
            /// relies on this to fill a fresh blank instance.
            /// </summary>
            public PathBuilder.UserAreaRolesPath SetPath(string newPath)
            {
                this.path = newPath;
                return (PathBuilder.UserAreaRolesPath)this;
            }

            /// <summary>
            /// Sets nothing itself. A public parameterless constructor is also what XmlSerializer
            /// needs in order to create instances of this type.
            /// </summary>
            public UserAreaRolesPath()
            {
            }

            /// <summary>
            /// Builds a child path: previous /UserArea, node Roles and predicate Id=2 give
            /// /UserArea/Roles[Id=2].
            /// </summary>
            public UserAreaRolesPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name discards previousPath and starts an empty path. This is how
                // Clone gets a blank instance before SetPath fills it.
                if (newNode == "") this.path = "";
                else this.path = previousPath + "/" + newNode;
                // Brackets are added only for a non-null, non-empty predicate, so the navigation
                // overloads that pass "" produce a bare node.
                if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
            }

            /// <summary>
            /// Copies through a blank instance plus SetPath. Strings are immutable in .NET, so
            /// later edits to either object's path do not affect the other, which lets Where extend
            /// the copy safely.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Clone()
            {
                return new PathBuilder.UserAreaRolesPath("", "", (string)null).SetPath(this.path);
            }

            /// <summary>
            /// Builds a path from the current transaction instead of from text. It compiles the
            /// context's InvocationXPath, looks up the schema named by SchemaURI through the
            /// application host, finds the element for ComplexTypeName, and returns what
            /// BasePath.ExtractPath produces from these together with the schema root.
            /// </summary>
            public static PathBuilder.UserAreaRolesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression compile = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                // The generic argument fixes the returned wrapper type; this is the only thing
                // that differs between the path classes' copies of this method.
                return BasePath.ExtractPath<PathBuilder.UserAreaRolesPath>(compile, schema, schema.Root, complexType);
            }

            /// <summary>
            /// Returns the path up to, but not including, its last slash: /UserArea/Roles[Id=2]
            /// gives /UserArea. A path whose only slash is the leading one, such as /UserArea, has
            /// no parent and yields null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    // The search starts at index 1, so the leading slash at index 0 is not counted
                    // as a separator.
                    if (this.path.IndexOf("/", 1) <= -1) return (string)null;
                    return this.path.Substring(0, this.path.LastIndexOf("/"));
                }
            }

            /// <summary>
            /// Equality shorthand that forwards to the three-argument Where with "=" as comp.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Where(UserAreaRoles.BaseField field, object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Builds the condition in the same steps as StandingDataPath.Where: clone, then reopen
            /// or open the last bracket, then quote and escape the value, then close the bracket.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Where(UserAreaRoles.BaseField field, string comp, object val)
            {
                PathBuilder.UserAreaRolesPath new_path = this.Clone();
                // For example, /UserArea/Roles[Id=2] with field Name and val "Admin" becomes
                // /UserArea/Roles[Id=2, Name="Admin"], if the field renders as Name.
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }
        }

        /// <summary>
        /// Typed path for a user area. Besides the members every path class here has, it can step
        /// down to Roles or to Bookmarks.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "UserArea")]
        public class UserAreaPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder.UserAreaPath SetPath(string newPath)
            {
                this.path = newPath;
                return (PathBuilder.UserAreaPath)this;
            }

            public UserAreaPath()
            {
            }

            public UserAreaPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "") this.path = "";
                else this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
            }

            public PathBuilder.UserAreaPath Clone()
            {
                return new PathBuilder.UserAreaPath("", "", (string)null).SetPath(this.path);
            }

            public static PathBuilder.UserAreaPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression compile = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.UserAreaPath>(compile, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Returns a plain string rather than a path object, so the result must go
                    // through SetPath on a matching path type before navigation can continue.
                    if (this.path.IndexOf("/", 1) <= -1) return (string)null;
                    return this.path.Substring(0, this.path.LastIndexOf("/"));
                }
            }

            public PathBuilder.UserAreaPath Where(UserArea.BaseField field, object val)
            {
                return this.Where(field, "=", val);
            }

            public PathBuilder.UserAreaPath Where(UserArea.BaseField field, string comp, object val)
            {
                PathBuilder.UserAreaPath new_path = this.Clone();
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                // A CPathExpression or another path wrapper given as val is turned into text by
                // ToString and then quoted, so a nested path is embedded as a quoted string
                // literal, not as a sub-path.
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }

            #region Path Extentions

            /// <summary>
            /// Steps down into the UserAreaRolesPath type defined above, adding /Roles after this
            /// path.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Roles()
            {
                return new PathBuilder.UserAreaRolesPath(path, "Roles", "");
            }

            public PathBuilder.UserAreaRolesPath Roles(string predicate)
            {
                return new PathBuilder.UserAreaRolesPath(path, "Roles", predicate);
            }

            public PathBuilder.UserAreaRolesPath Roles(UserAreaRoles.BaseField field, object val)
            {
                return this.Roles(field, "=", val);
            }

            /// <summary>
            /// Predicate built from one typed field condition, quoted and escaped as in Where.
            /// Below /UserArea, with field Name, comp "=" and val "Admin", the result is
            /// /UserArea/Roles[Name="Admin"], if the field renders as Name.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Roles(UserAreaRoles.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.UserAreaRolesPath(path, "Roles", field + comp + str + valStr + str);
            }

            /// <summary>
            /// Several predicates are joined with ", " into one bracket; one predicate passes
            /// through unchanged, and none gives a bare /Roles.
            /// </summary>
            public PathBuilder.UserAreaRolesPath Roles(params UserAreaRoles.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.UserAreaRolesPath(path, "Roles", pred[0].Text);
                string predicate = "";
                foreach (UserAreaRoles.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.UserAreaRolesPath(path, "Roles", predicate);
            }

            #endregion

            #region Path Extentions

            /// <summary>
            /// Leads to the same BookmarkPath type as StandingDataPath.GlobalBookmarks, but under
            /// the node name Bookmarks.
            /// </summary>
            public PathBuilder.BookmarkPath Bookmarks()
            {
                return new PathBuilder.BookmarkPath(path, "Bookmarks", "");
            }

            public PathBuilder.BookmarkPath Bookmarks(string predicate)
            {
                return new PathBuilder.BookmarkPath(path, "Bookmarks", predicate);
            }

            public PathBuilder.BookmarkPath Bookmarks(Bookmark.BaseField field, object val)
            {
                return this.Bookmarks(field, "=", val);
            }

            public PathBuilder.BookmarkPath Bookmarks(Bookmark.BaseField field, string comp, object val)
            {
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.BookmarkPath(path, "Bookmarks", field + comp + str + valStr + str);
            }

            public PathBuilder.BookmarkPath Bookmarks(params Bookmark.Predicate[] pred)
            {
                if (pred.Length == 1) return new PathBuilder.BookmarkPath(path, "Bookmarks", pred[0].Text);
                string predicate = "";
                foreach (Bookmark.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;
                return new PathBuilder.BookmarkPath(path, "Bookmarks", predicate);
            }

            #endregion
        }

        /// <summary>
        /// Typed path for conditional formatting entries. It has the shared members but no
        /// navigation methods, so such a path can only be refined with Where or moved up with
        /// ParentPath.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ConditionalFormatting")]
        public class ConditionalFormattingPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder.ConditionalFormattingPath SetPath(string newPath)
            {
                this.path = newPath;
                return (PathBuilder.ConditionalFormattingPath)this;
            }

            public ConditionalFormattingPath()
            {
            }

            public ConditionalFormattingPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "") this.path = "";
                else this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
            }

            public PathBuilder.ConditionalFormattingPath Clone()
            {
                return new PathBuilder.ConditionalFormattingPath("", "", (string)null).SetPath(this.path);
            }

            /// <summary>
            /// Same transaction-based start as in UserAreaRolesPath, returning a
            /// ConditionalFormattingPath.
            /// </summary>
            public static PathBuilder.ConditionalFormattingPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression compile = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.ConditionalFormattingPath>(compile, schema, schema.Root, complexType);
            }

            /// <summary>
            /// Trimming at the last slash also drops any conditions on the last step: /A/B[Id=1]
            /// gives /A.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) <= -1) return (string)null;
                    return this.path.Substring(0, this.path.LastIndexOf("/"));
                }
            }

            public PathBuilder.ConditionalFormattingPath Where(ConditionalFormatting.BaseField field, object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Starting from an empty path, a condition still opens a bracket, giving [Field=value]
            /// with no node name in front of it.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath Where(ConditionalFormatting.BaseField field, string comp, object val)
            {
                PathBuilder.ConditionalFormattingPath new_path = this.Clone();
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }
        }

        /// <summary>
        /// Typed path for workflow history entries. The leading underscore is part of both the
        /// class name and the XmlType name.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_WorkflowHistory")]
        public class _WorkflowHistoryPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder._WorkflowHistoryPath SetPath(string newPath)
            {
                this.path = newPath;
                return (PathBuilder._WorkflowHistoryPath)this;
            }

            public _WorkflowHistoryPath()
            {
            }

            /// <summary>
            /// Child construction as in the other path classes: /X, _WorkflowHistory and Step=1
            /// give /X/_WorkflowHistory[Step=1].
            /// </summary>
            public _WorkflowHistoryPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "") this.path = "";
                else this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
            }

            public PathBuilder._WorkflowHistoryPath Clone()
            {
                return new PathBuilder._WorkflowHistoryPath("", "", (string)null).SetPath(this.path);
            }

            public static PathBuilder._WorkflowHistoryPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression compile = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder._WorkflowHistoryPath>(compile, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) <= -1) return (string)null;
                    return this.path.Substring(0, this.path.LastIndexOf("/"));
                }
            }

            public PathBuilder._WorkflowHistoryPath Where(_WorkflowHistory.BaseField field, object val)
            {
                return this.Where(field, "=", val);
            }

            public PathBuilder._WorkflowHistoryPath Where(_WorkflowHistory.BaseField field, string comp, object val)
            {
                PathBuilder._WorkflowHistoryPath new_path = this.Clone();
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // DateTime values are quoted in their default ToString form, so the text depends
                // on the current culture's date format.
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }
        }

        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_AssignedTo")]
        public partial class _AssignedToPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder._AssignedToPath SetPath(string newPath)
            {
                this.path = newPath;
                return (PathBuilder._AssignedToPath)this;
            }

            public _AssignedToPath()
            {
            }

            /// <summary>
            /// A null predicate, as Clone passes, is treated the same as an empty one and adds no
            /// brackets.
            /// </summary>
            public _AssignedToPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "") this.path = "";
                else this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
            }

            public PathBuilder._AssignedToPath Clone()
            {
                return new PathBuilder._AssignedToPath("", "", (string)null).SetPath(this.path);
            }

            public static PathBuilder._AssignedToPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression compile = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder._AssignedToPath>(compile, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) <= -1) return (string)null;
                    return this.path.Substring(0, this.path.LastIndexOf("/"));
                }
            }

            public PathBuilder._AssignedToPath Where(_AssignedTo.BaseField field, object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Same condition building as the other Where methods. Chained calls all go into the
            /// single last bracket, in call order.
            /// </summary>
            public PathBuilder._AssignedToPath Where(_AssignedTo.BaseField field, string comp, object val)
            {
                PathBuilder._AssignedToPath new_path = this.Clone();
                if (new_path.path.EndsWith("]")) new_path.path = new_path.path.Substring(0, new_path.path.Length - 1) + ", ";
                else new_path.path += "[";
                string str = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valStr = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                new_path.path += field + comp + (val == null ? "null" : str + valStr + str) + "]";
                return new_path;
            }

            #region Path Extentions

            /// <summary>
            /// Appends /_OrgUnits with no predicate and returns an _OrgUnitsPath; for example,
            /// /X/_AssignedTo becomes /X/_AssignedTo/_OrgUnits.
            /// </summary>
            public PathBuilder._OrgUnitsPath _OrgUnits()
            {
                return new PathBuilder._OrgUnitsPath(path, "_OrgUnits", "");
            }

            #endregion
        }
    }
}
