/*
 * Creates path strings for BL__FieldRefBulkSet elements, held in the inherited path field. The
 * constructor appends a node and an optional bracketed predicate to a parent path, and
 * FromTransactionContext derives a path from the running invocation. Where returns a clone with
 * one more condition, merging it into an existing bracket when the path already ends in one.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldRefBulkSet")]
        public class BL__FieldRefBulkSetPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the stored string and returns the same instance, which lets Clone chain it
            /// onto a freshly built object.
            /// </summary>
            public BL__FieldRefBulkSetPath SetPath(string newPath) { path = newPath; return this; }
            public BL__FieldRefBulkSetPath() { }
            public BL__FieldRefBulkSetPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__FieldRefBulkSetPath Clone()
            {
                return (new BL__FieldRefBulkSetPath("", "", null)).SetPath(this.path);
            }

            static public BL__FieldRefBulkSetPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__FieldRefBulkSetPath>(iPath, schema, schema.Root, ct);
            }

            /// <summary>
            /// The search for "/" starts at index 1, so a path of one leading-slash step such as
            /// "/A" has no parent and yields null. "/A/B" yields "/A".
            /// </summary>
            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__FieldRefBulkSetPath Where(BL__FieldRefBulkSet.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__FieldRefBulkSetPath Where(BL__FieldRefBulkSet.BaseField field, string comp, object val)
            {
                BL__FieldRefBulkSetPath newPath = this.Clone();

                // Drops a trailing "]" and adds ", " so the new condition joins the last
                // predicate. Otherwise it opens a new bracket, and the line below always closes
                // it.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // DateTime values are written with their ToString() result and quoted like
                // strings. Integers, booleans and other non-listed types go in unquoted.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
