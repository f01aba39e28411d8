/*
 * Builds paths for BL__ImportSpreadsheet nodes. It has no child steps; instances come from a
 * constructor or FromTransactionContext, Where returns filtered copies, and ParentPath trims the
 * final step from the path string.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__ImportSpreadsheet")]
        public class BL__ImportSpreadsheetPath : BasePath, ICeliumPathWrapper
        {
            public BL__ImportSpreadsheetPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BL__ImportSpreadsheetPath()
                : base()
            {
            }

            /// <summary>
            /// An empty newNode gives "", dropping previousPath; a non-empty predicate is wrapped
            /// in brackets after the node, e.g. "P/BL__ImportSpreadsheet[A=1]".
            /// </summary>
            public BL__ImportSpreadsheetPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BL__ImportSpreadsheetPath Clone()
            {
                // The three-argument constructor with empty node gives a blank object, which
                // SetPath then fills.
                return new BL__ImportSpreadsheetPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds the instance from the running transaction: its XPath is compiled, its schema
            /// found by URI, its complex type found by name, and ExtractPath does the construction.
            /// </summary>
            public static BL__ImportSpreadsheetPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BL__ImportSpreadsheetPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Ignores a slash at index 0 when deciding whether a parent exists.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BL__ImportSpreadsheetPath Where(Schema.BL__ImportSpreadsheet.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__ImportSpreadsheetPath Where(Schema.BL__ImportSpreadsheet.BaseField field, string comp, object val)
            {
                BL__ImportSpreadsheetPath newPath = Clone();
                // Merges into a trailing bracket by replacing "]" with ", ".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted;
                // others are bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Embedded quotes are escaped as \"; a null val yields "" here.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
