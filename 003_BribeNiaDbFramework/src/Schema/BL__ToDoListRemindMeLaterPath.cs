/*
 * Builds path strings for BL__ToDoListRemindMeLater elements in the path field inherited from
 * BasePath. A path starts from the three-argument constructor or from FromTransactionContext.
 * Where then narrows it by returning a clone with an added condition, and ParentPath gives the
 * string up to the last slash.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ToDoListRemindMeLater")]
        public class BL__ToDoListRemindMeLaterPath : BasePath, ICeliumPathWrapper
        {
            public BL__ToDoListRemindMeLaterPath SetPath(string newPath) { path = newPath; return this; }
            public BL__ToDoListRemindMeLaterPath() { }
            /// <summary>
            /// An empty newNode resets the path to "" and ignores previousPath. An empty or null
            /// predicate adds no brackets, so "/A" with "B" and null gives "/A/B".
            /// </summary>
            public BL__ToDoListRemindMeLaterPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public BL__ToDoListRemindMeLaterPath Clone()
            {
                return (new BL__ToDoListRemindMeLaterPath("", "", null)).SetPath(this.path);
            }

            static public BL__ToDoListRemindMeLaterPath FromTransactionContext(IApplicationRepository app)
            {
                // Reads the invocation XPath, schema URI and complex type name from
                // Utility.TransactionContext. The result therefore depends on what that context
                // holds for the current call.
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<BL__ToDoListRemindMeLaterPath>(iPath, schema, schema.Root, ct);
            }

            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public BL__ToDoListRemindMeLaterPath Where(BL__ToDoListRemindMeLater.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__ToDoListRemindMeLaterPath Where(BL__ToDoListRemindMeLater.BaseField field, string comp, object val)
            {
                BL__ToDoListRemindMeLaterPath newPath = this.Clone();

                // Merging keeps a single predicate. For example, "/A[x=1]" followed by Where(y, 2)
                // gives "/A[x=1, y=2]", and a third call gives "/A[x=1, y=2, z=3]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // The value is quoted only for the listed types, and any double quotes inside it
                // are escaped with a backslash.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
        }
    }
}
