/*
 * Builds paths for the Archive node below _Test/ReportSubscriptions, created by
 * _TestReportSubscriptionsPath.Archive. It has no child steps: Where adds filters to copies and
 * ParentPath returns the ReportSubscriptions step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptionsArchive")]
        public class _TestReportSubscriptionsArchivePath : BasePath, ICeliumPathWrapper
        {
            public _TestReportSubscriptionsArchivePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestReportSubscriptionsArchivePath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test/ReportSubscriptions", "Archive", "A=1") gives
            /// "/Database/_Test/ReportSubscriptions/Archive[A=1]".
            /// </summary>
            public _TestReportSubscriptionsArchivePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestReportSubscriptionsArchivePath Clone()
            {
                // The copy is built blank and then given this path, so the two objects change
                // independently.
                return new _TestReportSubscriptionsArchivePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Takes the invocation XPath, schema URI and complex type name of the current
            /// transaction, resolves schema and type, and lets ExtractPath produce the instance.
            /// </summary>
            public static _TestReportSubscriptionsArchivePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestReportSubscriptionsArchivePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Everything before the last slash is the parent; with no slash past index 0
                    // the result is null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestReportSubscriptionsArchivePath Where(Schema._TestReportSubscriptionsArchive.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Clones, then either reopens a trailing bracket with ", " or starts one with "[".
            /// </summary>
            public _TestReportSubscriptionsArchivePath Where(Schema._TestReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                _TestReportSubscriptionsArchivePath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime, CPathExpression and ICeliumPathWrapper values and
                // leaves others bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Escapes inner double quotes so a"b becomes a\"b; a null val gives an empty
                // string here.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // Assembles field, operator and value, then closes with "]"; a null val appears as
                // null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
