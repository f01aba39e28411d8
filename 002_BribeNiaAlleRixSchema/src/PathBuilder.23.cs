/*
 * Builds paths for ReportSubscriptions directly under StandingData and steps into their Archive
 * child. Where and ParentPath edit or read this string, while the Archive overloads create
 * StandingDataReportSubscriptionsArchivePath objects that start from it. A user group has its own
 * ReportSubscriptions class with a different Archive type.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataReportSubscriptions")]
        [CeliumGenerated]
        public class StandingDataReportSubscriptionsPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Sets path on this very object and returns it.
            /// </summary>
            public StandingDataReportSubscriptionsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataReportSubscriptionsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData", "ReportSubscriptions", "A=1") gives
            /// "/StandingData/ReportSubscriptions[A=1]".
            /// </summary>
            public StandingDataReportSubscriptionsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataReportSubscriptionsPath Clone()
            {
                // Builds the copy through the constructor with empty arguments, then SetPath.
                return new StandingDataReportSubscriptionsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Input comes entirely from Utility.TransactionContext and the schema that app.Host
            /// finds for its URI.
            /// </summary>
            public static StandingDataReportSubscriptionsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataReportSubscriptionsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Finds the last slash after index 0 and returns what precedes it, or null if
                    // there is none.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataReportSubscriptionsPath Where(Schema.StandingDataReportSubscriptions.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataReportSubscriptionsPath Where(Schema.StandingDataReportSubscriptions.BaseField field, string comp, object val)
            {
                // The returned object is a clone, so this path is left unchanged.
                StandingDataReportSubscriptionsPath newPath = Clone();
                // An open filter is extended with ", " instead of starting a second bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoting by type: strings and DateTime values get double quotes, ints and other
                // plain values do not.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// "/StandingData/ReportSubscriptions[A=1]" becomes
            /// "/StandingData/ReportSubscriptions[A=1]/Archive", keeping the parent filter.
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath Archive()
            {
                return new StandingDataReportSubscriptionsArchivePath(this.path, "Archive", "");
            }

            /// <summary>
            /// The predicate string is inserted verbatim; null or "" adds no brackets.
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath Archive(string predicate)
            {
                return new StandingDataReportSubscriptionsArchivePath(this.path, "Archive", predicate);
            }
            /// <summary>
            /// Equality form; forwards with comp "=".
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath Archive(Schema.StandingDataReportSubscriptionsArchive.BaseField field, object val)
            {
                return Archive(field, "=", val);
            }

            /// <summary>
            /// val must be non-null because ToString is called on it with no check; the result is a
            /// new bracket on the Archive step, never merged with one on this path.
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath Archive(Schema.StandingDataReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataReportSubscriptionsArchivePath(this.path, "Archive", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Predicate texts are joined by ", "; a single one is used as is, and an empty array
            /// gives an Archive step with no brackets.
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath Archive(params Schema.StandingDataReportSubscriptionsArchive.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataReportSubscriptionsArchivePath(this.path, "Archive", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataReportSubscriptionsArchive.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataReportSubscriptionsArchivePath(this.path, "Archive", pred2);
            }
#endregion
        }
    }
}
