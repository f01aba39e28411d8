/*
 * Builds paths for DBF_ReportHistory nodes, reached through DatabasePath.DBF_ReportHistory. It has
 * no child steps; Where adds filters to copies and ParentPath returns the Database step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "DBF_ReportHistory")]
        [CeliumGenerated]
        public class DBF_ReportHistoryPath : BasePath, ICeliumPathWrapper
        {
            public DBF_ReportHistoryPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public DBF_ReportHistoryPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database", "DBF_ReportHistory", "") gives "/Database/DBF_ReportHistory"; newNode
            /// "" gives "".
            /// </summary>
            public DBF_ReportHistoryPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public DBF_ReportHistoryPath Clone()
            {
                // Blank construction plus SetPath yields an independent copy with the same text.
                return new DBF_ReportHistoryPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the transaction context's invocation XPath, finds the schema through
            /// app.Host and its complex type by name, and passes them with the schema root to
            /// ExtractPath.
            /// </summary>
            public static DBF_ReportHistoryPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<DBF_ReportHistoryPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/DBF_ReportHistory" gives "/Database"; a path whose only slash is
                    // at index 0 gives null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public DBF_ReportHistoryPath Where(Schema.DBF_ReportHistory.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public DBF_ReportHistoryPath Where(Schema.DBF_ReportHistory.BaseField field, string comp, object val)
            {
                DBF_ReportHistoryPath newPath = Clone();
                // A trailing "]" is reopened with ", " so the new test joins the existing bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime, CPathExpression and ICeliumPathWrapper values; others
                // are bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val appears as the bare word null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
