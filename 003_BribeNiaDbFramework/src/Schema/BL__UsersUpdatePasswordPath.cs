/*
 * Builds path strings for BL__UsersUpdatePassword elements in the inherited path field. Paths are
 * made by the three-argument constructor or recovered from the transaction context. Where returns
 * a narrowed clone, and ParentPath returns the path without its last step.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersUpdatePassword")]
        public class BL__UsersUpdatePasswordPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites the stored path and returns the same instance so calls can be chained, as
            /// Clone does.
            /// </summary>
            public BL__UsersUpdatePasswordPath SetPath(string newPath) { path = newPath; return this; }
            public BL__UsersUpdatePasswordPath() { }
            public BL__UsersUpdatePasswordPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__UsersUpdatePasswordPath Clone()
            {
                return (new BL__UsersUpdatePasswordPath("", "", null)).SetPath(this.path);
            }

            /// <summary>
            /// Builds the path from the schema and complex type named by the current transaction
            /// context, starting at the schema root.
            /// </summary>
            static public BL__UsersUpdatePasswordPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__UsersUpdatePasswordPath>(iPath, schema, schema.Root, ct);
            }

            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__UsersUpdatePasswordPath Where(BL__UsersUpdatePassword.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__UsersUpdatePasswordPath Where(BL__UsersUpdatePassword.BaseField field, string comp, object val)
            {
                BL__UsersUpdatePasswordPath newPath = this.Clone();

                // An existing predicate is reopened and extended with ", " so all conditions end
                // up inside one bracket pair.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // A double quote in a value is escaped with a backslash. For example, the value
                // ab"c is written as "ab\"c".
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                // Appends the field name, the operator, the formatted value and a closing "]". A
                // null value is written as null without quotes.
                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
