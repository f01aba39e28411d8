/*
 * Builds paths for ReportSubscriptions under _Test and steps on to their Archive child, which is
 * _TestReportSubscriptionsArchivePath. Where and ParentPath work on this string, and each Archive
 * overload passes it as the child's previousPath so filters here stay in the child path.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptions")]
        public class _TestReportSubscriptionsPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Sets path in place and returns this.
            /// </summary>
            public _TestReportSubscriptionsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestReportSubscriptionsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test", "ReportSubscriptions", null) gives
            /// "/Database/_Test/ReportSubscriptions".
            /// </summary>
            public _TestReportSubscriptionsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestReportSubscriptionsPath Clone()
            {
                // Copies through a blank instance and SetPath.
                return new _TestReportSubscriptionsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Takes the XPath, schema URI and complex type name from the transaction context; the
            /// schema from app.Host is searched for the type and both go to ExtractPath with the
            /// compiled XPath and schema root.
            /// </summary>
            public static _TestReportSubscriptionsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestReportSubscriptionsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/_Test/ReportSubscriptions" gives "/Database/_Test".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestReportSubscriptionsPath Where(Schema._TestReportSubscriptions.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public _TestReportSubscriptionsPath Where(Schema._TestReportSubscriptions.BaseField field, string comp, object val)
            {
                // Clones first, so this object keeps its path.
                _TestReportSubscriptionsPath newPath = Clone();
                // An existing filter "[A=1]" is reopened to "[A=1, " and completed with the new
                // test.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only string-like and path values are quoted; an int 2 appears as 2.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Appends "/Archive" with no filter.
            /// </summary>
            public _TestReportSubscriptionsArchivePath Archive()
            {
                return new _TestReportSubscriptionsArchivePath(this.path, "Archive", "");
            }

            /// <summary>
            /// Raw predicate text between brackets; null or empty adds none.
            /// </summary>
            public _TestReportSubscriptionsArchivePath Archive(string predicate)
            {
                return new _TestReportSubscriptionsArchivePath(this.path, "Archive", predicate);
            }
            /// <summary>
            /// Equality form; forwards with "=".
            /// </summary>
            public _TestReportSubscriptionsArchivePath Archive(Schema._TestReportSubscriptionsArchive.BaseField field, object val)
            {
                return Archive(field, "=", val);
            }

            /// <summary>
            /// val.ToString() is called without a null check, so val must be non-null; the
            /// predicate becomes a new bracket on the Archive step.
            /// </summary>
            public _TestReportSubscriptionsArchivePath Archive(Schema._TestReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestReportSubscriptionsArchivePath(this.path, "Archive", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Predicate texts are joined with ", "; one is used as is, and an empty array leaves
            /// Archive unfiltered.
            /// </summary>
            public _TestReportSubscriptionsArchivePath Archive(params Schema._TestReportSubscriptionsArchive.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestReportSubscriptionsArchivePath(this.path, "Archive", pred[0].Text);
                string pred2 = "";
                foreach (Schema._TestReportSubscriptionsArchive.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestReportSubscriptionsArchivePath(this.path, "Archive", pred2);
            }
#endregion
        }
    }
}
