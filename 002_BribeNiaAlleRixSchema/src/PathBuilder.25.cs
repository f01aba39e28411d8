/*
 * Builds paths for the Database node and leads to five child kinds: _Test, Users,
 * DBF_ReportHistory, TagNavigator and StandingData. Each child has five overloads, from an
 * unfiltered step to one filtered by several Predicate objects, and each builds the child from
 * this path so the child string begins with it. Where returns filtered copies and ParentPath reads
 * back one step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Database")]
        public class DatabasePath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the path on this object and returns it, letting Clone build and fill a copy
            /// in one expression.
            /// </summary>
            public DatabasePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public DatabasePath()
                : base()
            {
            }

            /// <summary>
            /// ("", "Database", "") gives "/Database", since an empty previousPath still gets the
            /// joining slash; an empty newNode instead clears the path.
            /// </summary>
            public DatabasePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public DatabasePath Clone()
            {
                // A fresh blank instance plus SetPath gives an independent copy for Where to
                // change.
                return new DatabasePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the transaction's invocation XPath, schema URI and complex type name from
            /// Utility.TransactionContext; the schema comes from app.Host, the type from the
            /// schema, and ExtractPath builds the result.
            /// </summary>
            public static DatabasePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<DatabasePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database" has its only slash at index 0, so its ParentPath is null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public DatabasePath Where(Schema.Database.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public DatabasePath Where(Schema.Database.BaseField field, string comp, object val)
            {
                DatabasePath newPath = Clone();
                // Extends an open filter with ", " rather than adding a second bracket:
                // "/Database[A=1]" then B=2 gives "/Database[A=1, B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoting depends on runtime type, so an int 1 appears as 1 and a string "1"
                // appears with quotes around it.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods
            /// <summary>
            /// Leads to _TestPath, a different class from the TagNavigator_TestPath that
            /// TagNavigator._Test returns.
            /// </summary>
            public _TestPath _Test()
            {
                return new _TestPath(this.path, "_Test", "");
            }

            /// <summary>
            /// Predicate text goes between brackets unchanged.
            /// </summary>
            public _TestPath _Test(string predicate)
            {
                return new _TestPath(this.path, "_Test", predicate);
            }
            /// <summary>
            /// Equality shortcut; forwards comp "=".
            /// </summary>
            public _TestPath _Test(Schema._Test.BaseField field, object val)
            {
                return _Test(field, "=", val);
            }

            /// <summary>
            /// val goes through ToString with no null check, so it must be non-null; inner quotes
            /// are escaped and string-like values quoted.
            /// </summary>
            public _TestPath _Test(Schema._Test.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestPath(this.path, "_Test", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// A single Predicate's Text is used alone; several are joined with ", "; an empty
            /// array gives a plain _Test step.
            /// </summary>
            public _TestPath _Test(params Schema._Test.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestPath(this.path, "_Test", pred[0].Text);
                string pred2 = "";
                foreach (Schema._Test.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestPath(this.path, "_Test", pred2);
            }
            /// <summary>
            /// The node name is "Users" but the class is UserAreaPath, which steps on to Roles and
            /// Bookmarks.
            /// </summary>
            public UserAreaPath Users()
            {
                return new UserAreaPath(this.path, "Users", "");
            }

            /// <summary>
            /// Predicate text is inserted between brackets unchanged.
            /// </summary>
            public UserAreaPath Users(string predicate)
            {
                return new UserAreaPath(this.path, "Users", predicate);
            }
            /// <summary>
            /// Forwards to the operator overload with "=".
            /// </summary>
            public UserAreaPath Users(Schema.UserArea.BaseField field, object val)
            {
                return Users(field, "=", val);
            }

            /// <summary>
            /// Example: field A, comp "=" and string val x give "/Database/Users[A="x"]".
            /// </summary>
            public UserAreaPath Users(Schema.UserArea.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new UserAreaPath(this.path, "Users", field + comp + literal + safestring + literal);
            }

            public UserAreaPath Users(params Schema.UserArea.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new UserAreaPath(this.path, "Users", pred[0].Text);
                string pred2 = "";
                foreach (Schema.UserArea.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new UserAreaPath(this.path, "Users", pred2);
            }
            /// <summary>
            /// Leads to DBF_ReportHistoryPath, which has no further steps and is distinct from the
            /// Dbf_ReviewHistoryPath under _Test.
            /// </summary>
            public DBF_ReportHistoryPath DBF_ReportHistory()
            {
                return new DBF_ReportHistoryPath(this.path, "DBF_ReportHistory", "");
            }

            /// <summary>
            /// A null or empty predicate yields an unfiltered step.
            /// </summary>
            public DBF_ReportHistoryPath DBF_ReportHistory(string predicate)
            {
                return new DBF_ReportHistoryPath(this.path, "DBF_ReportHistory", predicate);
            }
            /// <summary>
            /// Equality form of the operator overload.
            /// </summary>
            public DBF_ReportHistoryPath DBF_ReportHistory(Schema.DBF_ReportHistory.BaseField field, object val)
            {
                return this.DBF_ReportHistory(field, "=", val);
            }

            /// <summary>
            /// A DateTime val is written using its ToString text, which follows the current
            /// culture.
            /// </summary>
            public DBF_ReportHistoryPath DBF_ReportHistory(Schema.DBF_ReportHistory.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new DBF_ReportHistoryPath(this.path, "DBF_ReportHistory", field + comp + literal + safestring + literal);
            }

            public DBF_ReportHistoryPath DBF_ReportHistory(params Schema.DBF_ReportHistory.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new DBF_ReportHistoryPath(this.path, "DBF_ReportHistory", pred[0].Text);
                string pred2 = "";
                foreach (Schema.DBF_ReportHistory.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new DBF_ReportHistoryPath(this.path, "DBF_ReportHistory", pred2);
            }
            /// <summary>
            /// Leads to TagNavigatorPath, whose SubTags step returns the same class so tag levels
            /// can nest.
            /// </summary>
            public TagNavigatorPath TagNavigator()
            {
                return new TagNavigatorPath(this.path, "TagNavigator", "");
            }

            /// <summary>
            /// Predicate text is used verbatim.
            /// </summary>
            public TagNavigatorPath TagNavigator(string predicate)
            {
                return new TagNavigatorPath(this.path, "TagNavigator", predicate);
            }
            public TagNavigatorPath TagNavigator(Schema.TagNavigator.BaseField field, object val)
            {
                return this.TagNavigator(field, "=", val);
            }

            /// <summary>
            /// Creates a fresh bracket on the TagNavigator step; it never merges with a bracket on
            /// this path.
            /// </summary>
            public TagNavigatorPath TagNavigator(Schema.TagNavigator.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new TagNavigatorPath(this.path, "TagNavigator", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Texts are joined with ", "; an empty first text gets no comma after it.
            /// </summary>
            public TagNavigatorPath TagNavigator(params Schema.TagNavigator.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new TagNavigatorPath(this.path, "TagNavigator", pred[0].Text);
                string pred2 = "";
                foreach (Schema.TagNavigator.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new TagNavigatorPath(this.path, "TagNavigator", pred2);
            }
            /// <summary>
            /// Leads to StandingDataPath, which branches into holiday schedules, user groups,
            /// bookmarks, reminders and reports.
            /// </summary>
            public StandingDataPath StandingData()
            {
                return new StandingDataPath(this.path, "StandingData", "");
            }

            /// <summary>
            /// Raw predicate placed between brackets; null or "" adds none.
            /// </summary>
            public StandingDataPath StandingData(string predicate)
            {
                return new StandingDataPath(this.path, "StandingData", predicate);
            }
            public StandingDataPath StandingData(Schema.StandingData.BaseField field, object val)
            {
                return this.StandingData(field, "=", val);
            }

            /// <summary>
            /// Same construction as the other field overloads: field, operator and escaped,
            /// possibly quoted value with no spaces.
            /// </summary>
            public StandingDataPath StandingData(Schema.StandingData.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataPath(this.path, "StandingData", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// An empty array gives pred2 "", so the StandingData step has no brackets.
            /// </summary>
            public StandingDataPath StandingData(params Schema.StandingData.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataPath(this.path, "StandingData", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingData.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataPath(this.path, "StandingData", pred2);
            }
#endregion
        }
    }
}
