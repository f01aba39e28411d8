/*
 * Builds path strings for BL__DocumentsAssign elements and steps from them to their More children.
 * Each instance wraps one string in the inherited path field. The More overloads hand that string,
 * the node name "More" and a predicate to a new BL__DocumentsAssignMorePath. Where works on a
 * clone, so every call returns a new object and earlier paths stay usable for other branches.
 * FromTransactionContext is the second entry point and rebuilds a path from the context of the
 * current invocation.
 */
using System;
using System.Xml;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    public partial class PathBuilder
    {
        [CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsAssign")]
        public class BL__DocumentsAssignPath : BasePath, ICeliumPathWrapper
        {
            public BL__DocumentsAssignPath SetPath(string newPath) { path = newPath; return this; }
            public BL__DocumentsAssignPath() { }
            public BL__DocumentsAssignPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__DocumentsAssignPath Clone()
            {
                // The empty node gives the new instance an empty path, and SetPath then copies
                // this path's string into it. Because the result is a separate object, later edits
                // to the clone leave this one unchanged.
                return (new BL__DocumentsAssignPath("", "", null)).SetPath(this.path);
            }

            static public BL__DocumentsAssignPath FromTransactionContext(IApplicationRepository app)
            {
                // Compiles the invocation XPath, finds the schema by URI through app.Host and the
                // complex type by name, and then lets BasePath.ExtractPath build the typed path,
                // starting from the schema root.
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__DocumentsAssignPath>(iPath, schema, schema.Root, ct);
            }

            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__DocumentsAssignPath Where(BL__DocumentsAssign.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__DocumentsAssignPath Where(BL__DocumentsAssign.BaseField field, string comp, object val)
            {
                BL__DocumentsAssignPath newPath = this.Clone();

                // When the path already ends in a predicate, its closing bracket is replaced by ",
                // " so the conditions share one bracket. For example, "/A[x=1]" plus y=2 becomes
                // "/A[x=1, y=2]", not "/A[x=1][y=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime values, compiled expressions and other path wrappers are
                // quoted, while numbers and other values go in bare. Embedded double quotes are
                // escaped with a backslash, and a null value writes the bare word null.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
            public PathBuilder.BL__DocumentsAssignMorePath More()
            {
                return new PathBuilder.BL__DocumentsAssignMorePath(path, "More", "");
            }

            public PathBuilder.BL__DocumentsAssignMorePath More(string predicate)
            {
                return new PathBuilder.BL__DocumentsAssignMorePath(path, "More", predicate);
            }

            public PathBuilder.BL__DocumentsAssignMorePath More(BL__DocumentsAssignMore.BaseField field, object val)
            {
                return More(field, "=", val);
            }

            /// <summary>
            /// Builds the same condition text as Where but without brackets, because the
            /// constructor adds them. For a field converting to "Id", "=" and the value 5, path
            /// "/A" gives "/A/More[Id=5]".
            /// </summary>
            public PathBuilder.BL__DocumentsAssignMorePath More(BL__DocumentsAssignMore.BaseField field, string comp, object val)
            {
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                return new PathBuilder.BL__DocumentsAssignMorePath(path, "More", ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)));
            }

            /// <summary>
            /// A single predicate is used as its Text, and several are joined with ", " inside one
            /// bracket. An empty array leaves finalPred empty, so no brackets are added and the
            /// result equals More().
            /// </summary>
            public PathBuilder.BL__DocumentsAssignMorePath More(params BL__DocumentsAssignMore.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PathBuilder.BL__DocumentsAssignMorePath(path, "More", pred[0].Text);

                string finalPred = "";
                foreach (BL__DocumentsAssignMore.Predicate p in pred)
                    finalPred += (finalPred != "" ? ", " : "") + p.Text;
                return new PathBuilder.BL__DocumentsAssignMorePath(path, "More", finalPred);
            }
        }
    }
}
