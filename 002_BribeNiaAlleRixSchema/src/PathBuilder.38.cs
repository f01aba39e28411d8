/*
 * Builds paths for BLWorkflowMessagesReject nodes. It has no navigation methods: a path starts
 * from a constructor or FromTransactionContext, Where returns filtered copies, and ParentPath
 * trims back one step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesReject")]
        [CeliumGenerated]
        public class BLWorkflowMessagesRejectPath : BasePath, ICeliumPathWrapper
        {
            public BLWorkflowMessagesRejectPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BLWorkflowMessagesRejectPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BLWorkflowMessagesReject", "A=1") gives "P/BLWorkflowMessagesReject[A=1]";
            /// newNode "" gives "".
            /// </summary>
            public BLWorkflowMessagesRejectPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BLWorkflowMessagesRejectPath Clone()
            {
                // Blank instance plus SetPath yields a separate copy holding the same path text.
                return new BLWorkflowMessagesRejectPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the current transaction's XPath, schema and complex type through
            /// Utility.TransactionContext and app.Host, then lets ExtractPath construct the
            /// instance.
            /// </summary>
            public static BLWorkflowMessagesRejectPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BLWorkflowMessagesRejectPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // A slash at index 0 alone does not count as a parent boundary, so such a path
                    // gives null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BLWorkflowMessagesRejectPath Where(Schema.BLWorkflowMessagesReject.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BLWorkflowMessagesRejectPath Where(Schema.BLWorkflowMessagesReject.BaseField field, string comp, object val)
            {
                BLWorkflowMessagesRejectPath newPath = Clone();
                // An existing filter is reopened: "[A=1]" becomes "[A=1, " before the new
                // comparison is appended.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes only strings, DateTime, CPathExpression and ICeliumPathWrapper values.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Escapes quotes inside the value as \"; null yields "" and the word null is used
                // below.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
