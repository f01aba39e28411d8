/*
 * Produces path strings for BL__UsersBulkUpdatePasswords elements and keeps them in the inherited
 * path field. The constructor extends a parent path by one node and an optional predicate.
 * FromTransactionContext builds a path from the schema and XPath of the current invocation. Where
 * narrows a clone with a field condition, and ParentPath strips the last step.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersBulkUpdatePasswords")]
        public class BL__UsersBulkUpdatePasswordsPath : BasePath, ICeliumPathWrapper
        {
            public BL__UsersBulkUpdatePasswordsPath SetPath(string newPath) { path = newPath; return this; }
            public BL__UsersBulkUpdatePasswordsPath() { }
            /// <summary>
            /// The result is the previous path, "/", the new node and, if one is given,
            /// "[predicate]". For example, "/A", "B" and "x=1" give "/A/B[x=1]".
            /// </summary>
            public BL__UsersBulkUpdatePasswordsPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__UsersBulkUpdatePasswordsPath Clone()
            {
                // Returns an independent instance with the same path string, so the caller can
                // extend it without altering this path.
                return (new BL__UsersBulkUpdatePasswordsPath("", "", null)).SetPath(this.path);
            }

            static public BL__UsersBulkUpdatePasswordsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__UsersBulkUpdatePasswordsPath>(iPath, schema, schema.Root, ct);
            }

            /// <summary>
            /// Takes the text before the last "/". For example, "/A/B[x=1]/C" gives "/A/B[x=1]",
            /// and a path with no slash after index 0 gives null.
            /// </summary>
            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__UsersBulkUpdatePasswordsPath Where(BL__UsersBulkUpdatePasswords.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__UsersBulkUpdatePasswordsPath Where(BL__UsersBulkUpdatePasswords.BaseField field, string comp, object val)
            {
                BL__UsersBulkUpdatePasswordsPath newPath = this.Clone();

                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // The quote choice depends on the runtime type of val. A string "5" is written
                // "\"5\"", while the integer 5 is written 5.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
