/*
 * Builds path strings for BL__UsersDelegate elements in the path field inherited from BasePath. A
 * path begins either from the three-argument constructor or from the transaction context. Each
 * Where call returns a clone with one more condition, folded into the existing predicate bracket
 * when there is one.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersDelegate")]
        public class BL__UsersDelegatePath : BasePath, ICeliumPathWrapper
        {
            public BL__UsersDelegatePath SetPath(string newPath) { path = newPath; return this; }
            public BL__UsersDelegatePath() { }
            public BL__UsersDelegatePath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__UsersDelegatePath Clone()
            {
                return (new BL__UsersDelegatePath("", "", null)).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the context's invocation XPath, resolves the schema through app.Host and
            /// the complex type by name, and passes these with the schema root to
            /// BasePath.ExtractPath.
            /// </summary>
            static public BL__UsersDelegatePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__UsersDelegatePath>(iPath, schema, schema.Root, ct);
            }

            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            /// <summary>
            /// This overload is shorthand for an equality test: it calls Where(field, "=", val).
            /// </summary>
            public BL__UsersDelegatePath Where(BL__UsersDelegate.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__UsersDelegatePath Where(BL__UsersDelegate.BaseField field, string comp, object val)
            {
                BL__UsersDelegatePath newPath = this.Clone();

                // Checking for a trailing "]" is what keeps repeated Where calls inside one
                // bracket instead of stacking several bracket pairs.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime values, CPathExpression and ICeliumPathWrapper values.
                // A null value becomes the bare word null.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
