/*
 * Produces path strings for BL__DocumentsRemindMeLater elements and stores them in the path field
 * inherited from BasePath. Paths come either from the three-argument constructor, which extends a
 * parent path by one node and an optional predicate, or from FromTransactionContext. Where adds a
 * field condition to a clone, and ParentPath removes the last step.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsRemindMeLater")]
        public class BL__DocumentsRemindMeLaterPath : BasePath, ICeliumPathWrapper
        {
            public BL__DocumentsRemindMeLaterPath SetPath(string newPath) { path = newPath; return this; }
            public BL__DocumentsRemindMeLaterPath() { }
            public BL__DocumentsRemindMeLaterPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__DocumentsRemindMeLaterPath Clone()
            {
                // Builds the copy with an empty node and then overwrites its path through SetPath,
                // so Where can change the copy without touching this instance.
                return (new BL__DocumentsRemindMeLaterPath("", "", null)).SetPath(this.path);
            }

            static public BL__DocumentsRemindMeLaterPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__DocumentsRemindMeLaterPath>(iPath, schema, schema.Root, ct);
            }

            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__DocumentsRemindMeLaterPath Where(BL__DocumentsRemindMeLater.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Where(field, val) passes "=" here, and this overload puts comp verbatim between the
            /// field name and the value. For a field converting to "Name", comp "!=" and the value
            /// 3, path "/A" becomes "/A[Name!=3]".
            /// </summary>
            public BL__DocumentsRemindMeLaterPath Where(BL__DocumentsRemindMeLater.BaseField field, string comp, object val)
            {
                BL__DocumentsRemindMeLaterPath newPath = this.Clone();

                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // A null value produces the unquoted word null, as in "[Name=null]". A string
                // value such as a"b is quoted with its inner quote escaped, giving "a\"b".
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
