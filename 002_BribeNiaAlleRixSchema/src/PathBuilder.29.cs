/*
 * Builds paths for Dbf_ReviewHistory nodes under _Test, created by _TestPath.Dbf_ReviewHistory and
 * distinct from DBF_ReportHistoryPath under Database. Filtering is done with Where and the parent
 * read with ParentPath; there are no child steps.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Dbf_ReviewHistory")]
        public class Dbf_ReviewHistoryPath : BasePath, ICeliumPathWrapper
        {
            public Dbf_ReviewHistoryPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public Dbf_ReviewHistoryPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test", "Dbf_ReviewHistory", "") yields
            /// "/Database/_Test/Dbf_ReviewHistory"; newNode "" would yield "".
            /// </summary>
            public Dbf_ReviewHistoryPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public Dbf_ReviewHistoryPath Clone()
            {
                // A blank instance takes this path through SetPath, so Where can change the copy
                // alone.
                return new Dbf_ReviewHistoryPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds from the current transaction: the compiled invocation XPath, the schema
            /// app.Host finds by URI, its root, and the named complex type all go to ExtractPath.
            /// </summary>
            public static Dbf_ReviewHistoryPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<Dbf_ReviewHistoryPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // The example path above has parent "/Database/_Test".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            /// <summary>
            /// Equality shortcut with comp "=".
            /// </summary>
            public Dbf_ReviewHistoryPath Where(Schema.Dbf_ReviewHistory.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public Dbf_ReviewHistoryPath Where(Schema.Dbf_ReviewHistory.BaseField field, string comp, object val)
            {
                // Works on a clone; chained calls build "[A=1, B=2]" in one bracket.
                Dbf_ReviewHistoryPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Double quotes only for strings, DateTime, CPathExpression and ICeliumPathWrapper
                // values.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Inner quotes become \"; a null val leaves this empty and is written as null
                // below.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
