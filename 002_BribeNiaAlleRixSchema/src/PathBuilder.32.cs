/*
 * Builds paths for BL__TestAction nodes. The class has no navigation methods; within it, instances
 * start from a constructor or FromTransactionContext, then Where adds filters to copies and
 * ParentPath strips the last step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__TestAction")]
        public class BL__TestActionPath : BasePath, ICeliumPathWrapper
        {
            public BL__TestActionPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BL__TestActionPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BL__TestAction", "A=1") gives "P/BL__TestAction[A=1]"; an empty newNode
            /// discards P and leaves "".
            /// </summary>
            public BL__TestActionPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BL__TestActionPath Clone()
            {
                // A blank instance is given this path with SetPath, making an independent copy.
                return new BL__TestActionPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the context's invocation XPath, looks up the schema by URI through app.Host
            /// and the complex type by name, and passes all of it with the schema root to
            /// ExtractPath.
            /// </summary>
            public static BL__TestActionPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BL__TestActionPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Returns the text before the last slash, or null when the only slash is at
                    // index 0.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BL__TestActionPath Where(Schema.BL__TestAction.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__TestActionPath Where(Schema.BL__TestAction.BaseField field, string comp, object val)
            {
                BL__TestActionPath newPath = Clone();
                // A trailing "]" is reopened with ", " so the new test joins the existing bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only string-like and path values are quoted; numbers go in bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // Null val is written as null without quotes.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
