/*
 * Builds paths for _Test nodes under Database and steps into four children: Test2, Tags,
 * Dbf_ReviewHistory and ReportSubscriptions. Each child has five overloads ranging from no filter
 * to a list of Predicate objects, and each passes this path as previousPath, so the child string
 * extends it, filters included. Several of these names also appear elsewhere with different
 * classes, such as Tags under _Test/Test2 and ReportSubscriptions under StandingData, so the
 * return type follows the parent.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_Test")]
        [CeliumGenerated]
        public class _TestPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Updates path on this object and returns it.
            /// </summary>
            public _TestPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database", "_Test", "") gives "/Database/_Test"; newNode "" gives "" and drops
            /// previousPath.
            /// </summary>
            public _TestPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestPath Clone()
            {
                // Empty instance plus SetPath makes an independent copy.
                return new _TestPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the current transaction's XPath, schema URI and complex type name from
            /// Utility.TransactionContext; the schema comes from app.Host, the type from the
            /// schema, and ExtractPath builds this class from them.
            /// </summary>
            public static _TestPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/_Test" gives "/Database".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestPath Where(Schema._Test.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public _TestPath Where(Schema._Test.BaseField field, string comp, object val)
            {
                // The clone takes the new filter; this object is unchanged.
                _TestPath newPath = Clone();
                // "/Database/_Test[A=1]" is reopened as "/Database/_Test[A=1, " and completed by
                // the new comparison.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoting by runtime type: string-like and path values get double quotes, anything
                // else is bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is rendered as null, unquoted.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Test2 under _Test returns _TestTest2Path, which steps further to Tags;
            /// TagNavigator's Test2 returns a different class.
            /// </summary>
            public _TestTest2Path Test2()
            {
                return new _TestTest2Path(this.path, "Test2", "");
            }

            /// <summary>
            /// Predicate text is used verbatim; null or "" adds no brackets.
            /// </summary>
            public _TestTest2Path Test2(string predicate)
            {
                return new _TestTest2Path(this.path, "Test2", predicate);
            }
            /// <summary>
            /// Equality shortcut; forwards "=".
            /// </summary>
            public _TestTest2Path Test2(Schema._TestTest2.BaseField field, object val)
            {
                return Test2(field, "=", val);
            }

            /// <summary>
            /// val goes through ToString without a null check, so it must be non-null; the result
            /// is a new bracket on the Test2 step, never merged with one on this path.
            /// </summary>
            public _TestTest2Path Test2(Schema._TestTest2.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestTest2Path(this.path, "Test2", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// One Predicate's Text is used alone; several are joined with ", "; an empty array
            /// leaves Test2 unfiltered.
            /// </summary>
            public _TestTest2Path Test2(params Schema._TestTest2.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestTest2Path(this.path, "Test2", pred[0].Text);
                string pred2 = "";
                foreach (Schema._TestTest2.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestTest2Path(this.path, "Test2", pred2);
            }
            /// <summary>
            /// Returns _TestTagsPath, which has no navigation methods of its own.
            /// </summary>
            public _TestTagsPath Tags()
            {
                return new _TestTagsPath(this.path, "Tags", "");
            }

            /// <summary>
            /// Predicate text goes between brackets unchanged; null or "" adds none.
            /// </summary>
            public _TestTagsPath Tags(string predicate)
            {
                return new _TestTagsPath(this.path, "Tags", predicate);
            }
            /// <summary>
            /// Forwards with comp "=".
            /// </summary>
            public _TestTagsPath Tags(Schema._TestTags.BaseField field, object val)
            {
                return Tags(field, "=", val);
            }

            /// <summary>
            /// A string val a"b becomes Tags[field="a\"b"] once escaped and quoted.
            /// </summary>
            public _TestTagsPath Tags(Schema._TestTags.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestTagsPath(this.path, "Tags", field + comp + literal + safestring + literal);
            }

            public _TestTagsPath Tags(params Schema._TestTags.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestTagsPath(this.path, "Tags", pred[0].Text);
                string pred2 = "";
                foreach (Schema._TestTags.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestTagsPath(this.path, "Tags", pred2);
            }
            /// <summary>
            /// Returns Dbf_ReviewHistoryPath, which has no further steps.
            /// </summary>
            public Dbf_ReviewHistoryPath Dbf_ReviewHistory()
            {
                return new Dbf_ReviewHistoryPath(this.path, "Dbf_ReviewHistory", "");
            }

            /// <summary>
            /// Raw predicate placed between brackets as given.
            /// </summary>
            public Dbf_ReviewHistoryPath Dbf_ReviewHistory(string predicate)
            {
                return new Dbf_ReviewHistoryPath(this.path, "Dbf_ReviewHistory", predicate);
            }
            public Dbf_ReviewHistoryPath Dbf_ReviewHistory(Schema.Dbf_ReviewHistory.BaseField field, object val)
            {
                return Dbf_ReviewHistory(field, "=", val);
            }

            /// <summary>
            /// A DateTime val is quoted using its ToString text, which depends on the current
            /// culture.
            /// </summary>
            public Dbf_ReviewHistoryPath Dbf_ReviewHistory(Schema.Dbf_ReviewHistory.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new Dbf_ReviewHistoryPath(this.path, "Dbf_ReviewHistory", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// If the first Predicate's text is empty, no comma is placed before the second.
            /// </summary>
            public Dbf_ReviewHistoryPath Dbf_ReviewHistory(params Schema.Dbf_ReviewHistory.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new Dbf_ReviewHistoryPath(this.path, "Dbf_ReviewHistory", pred[0].Text);
                string pred2 = "";
                foreach (Schema.Dbf_ReviewHistory.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new Dbf_ReviewHistoryPath(this.path, "Dbf_ReviewHistory", pred2);
            }
            /// <summary>
            /// Returns _TestReportSubscriptionsPath, which steps on to
            /// _TestReportSubscriptionsArchivePath.
            /// </summary>
            public _TestReportSubscriptionsPath ReportSubscriptions()
            {
                return new _TestReportSubscriptionsPath(this.path, "ReportSubscriptions", "");
            }

            /// <summary>
            /// Verbatim predicate; null or "" gives an unfiltered step.
            /// </summary>
            public _TestReportSubscriptionsPath ReportSubscriptions(string predicate)
            {
                return new _TestReportSubscriptionsPath(this.path, "ReportSubscriptions", predicate);
            }
            public _TestReportSubscriptionsPath ReportSubscriptions(Schema._TestReportSubscriptions.BaseField field, object val)
            {
                return ReportSubscriptions(field, "=", val);
            }

            /// <summary>
            /// An int val of 3 with comp "&gt;" gives ReportSubscriptions[field&gt;3], unquoted.
            /// </summary>
            public _TestReportSubscriptionsPath ReportSubscriptions(Schema._TestReportSubscriptions.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestReportSubscriptionsPath(this.path, "ReportSubscriptions", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Joins Predicate texts with ", " into a single bracket.
            /// </summary>
            public _TestReportSubscriptionsPath ReportSubscriptions(params Schema._TestReportSubscriptions.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestReportSubscriptionsPath(this.path, "ReportSubscriptions", pred[0].Text);
                string pred2 = "";
                foreach (Schema._TestReportSubscriptions.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestReportSubscriptionsPath(this.path, "ReportSubscriptions", pred2);
            }
#endregion
        }
    }
}
