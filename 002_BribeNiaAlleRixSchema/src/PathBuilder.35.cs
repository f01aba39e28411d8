/*
 * Builds paths for BL__ImportXML nodes. It offers no navigation methods, so instances start from a
 * constructor or FromTransactionContext, then Where filters copies and ParentPath trims the last
 * step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__ImportXML")]
        public class BL__ImportXMLPath : BasePath, ICeliumPathWrapper
        {
            public BL__ImportXMLPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BL__ImportXMLPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BL__ImportXML", null) yields "P/BL__ImportXML"; an empty newNode yields "".
            /// </summary>
            public BL__ImportXMLPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BL__ImportXMLPath Clone()
            {
                // Copies this path into a blank instance through SetPath.
                return new BL__ImportXMLPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Uses the transaction context's XPath, schema URI and complex type name; the schema
            /// is found through app.Host before the type is looked up in it, and ExtractPath builds
            /// the result.
            /// </summary>
            public static BL__ImportXMLPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BL__ImportXMLPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Everything before the last slash is returned; no slash past index 0 gives
                    // null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BL__ImportXMLPath Where(Schema.BL__ImportXML.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__ImportXMLPath Where(Schema.BL__ImportXML.BaseField field, string comp, object val)
            {
                BL__ImportXMLPath newPath = Clone();
                // A trailing "]" becomes ", " so the next comparison joins the open filter.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes are used only for string-like and path values, so an int 4 is written as
                // 4.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // Null val is written as null, unquoted.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
