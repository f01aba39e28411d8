/*
 * Produces path strings for BL__UsersResetPassword elements, stored in the path field inherited
 * from BasePath. The constructor joins a parent path, a node and an optional predicate, and
 * FromTransactionContext reconstructs a path from the invocation context. Where adds a field
 * condition to a clone, so the original path stays as it was.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersResetPassword")]
        public class BL__UsersResetPasswordPath : BasePath, ICeliumPathWrapper
        {
            public BL__UsersResetPasswordPath SetPath(string newPath) { path = newPath; return this; }
            public BL__UsersResetPasswordPath() { }
            /// <summary>
            /// An empty newNode yields an empty path. An empty newNode with the predicate "x=1"
            /// yields "[x=1]".
            /// </summary>
            public BL__UsersResetPasswordPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__UsersResetPasswordPath Clone()
            {
                // Strings are immutable, so sharing the path string between the original and the
                // copy is enough to keep later edits to the copy separate.
                return (new BL__UsersResetPasswordPath("", "", null)).SetPath(this.path);
            }

            static public BL__UsersResetPasswordPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__UsersResetPasswordPath>(iPath, schema, schema.Root, ct);
            }

            /// <summary>
            /// Returns everything before the last "/". "/A/B" gives "/A", and "/A" gives null
            /// because the search starts after the leading slash.
            /// </summary>
            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__UsersResetPasswordPath Where(BL__UsersResetPassword.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__UsersResetPasswordPath Where(BL__UsersResetPassword.BaseField field, string comp, object val)
            {
                BL__UsersResetPasswordPath newPath = this.Clone();

                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                // The field is converted to its name by a string cast and placed before comp. The
                // quoted or bare value and the closing bracket follow.
                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
