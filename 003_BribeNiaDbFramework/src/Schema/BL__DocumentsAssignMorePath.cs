/*
 * Builds path strings that address BL__DocumentsAssignMore elements and keeps them in the path
 * field inherited from BasePath. A path comes from one of two places: the three-argument
 * constructor, which adds a node and an optional predicate to a parent path, or the current
 * transaction context. Where returns a copy with one more bracketed condition and leaves the
 * receiver unchanged. ParentPath cuts off the last step.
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
        /// <summary>
        /// These attributes map the class to the XML type BL__DocumentsAssignMore in the given
        /// namespace for XmlSerializer.
        /// </summary>
        [CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsAssignMore")]
        public class BL__DocumentsAssignMorePath : BasePath, ICeliumPathWrapper
        {
            public BL__DocumentsAssignMorePath SetPath(string newPath) { path = newPath; return this; }
            public BL__DocumentsAssignMorePath() { }
            /// <summary>
            /// Joins the parts with "/" and wraps a non-empty predicate in brackets. For example,
            /// previousPath "/A", newNode "More" and predicate "Id=5" give "/A/More[Id=5]". An
            /// empty newNode leaves the path empty, but a predicate is still added as "[...]".
            /// </summary>
            public BL__DocumentsAssignMorePath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__DocumentsAssignMorePath Clone()
            {
                return (new BL__DocumentsAssignMorePath("", "", null)).SetPath(this.path);
            }

            static public BL__DocumentsAssignMorePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__DocumentsAssignMorePath>(iPath, schema, schema.Root, ct);
            }

            /// <summary>
            /// The search for "/" starts at index 1, so a leading slash alone does not count.
            /// "/A/More[Id=5]" yields "/A", while "/A" yields null.
            /// </summary>
            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__DocumentsAssignMorePath Where(BL__DocumentsAssignMore.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__DocumentsAssignMorePath Where(BL__DocumentsAssignMore.BaseField field, string comp, object val)
            {
                BL__DocumentsAssignMorePath newPath = this.Clone();

                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
