/*
 * Builds paths for BLWorkflowMessagesAccept nodes. With no navigation methods, instances start
 * from a constructor or FromTransactionContext; Where then adds bracketed tests to copies and
 * ParentPath strips the final step.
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
        [CeliumGenerated]
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesAccept")]
        public class BLWorkflowMessagesAcceptPath : BasePath, ICeliumPathWrapper
        {
            public BLWorkflowMessagesAcceptPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BLWorkflowMessagesAcceptPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BLWorkflowMessagesAccept", "") yields "P/BLWorkflowMessagesAccept"; an empty
            /// or null predicate adds nothing.
            /// </summary>
            public BLWorkflowMessagesAcceptPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BLWorkflowMessagesAcceptPath Clone()
            {
                // Copies via a blank instance filled by SetPath, so the copy can be edited without
                // affecting this one.
                return new BLWorkflowMessagesAcceptPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Takes the invocation XPath, schema URI and complex type name from
            /// Utility.TransactionContext, finds schema and type, and calls ExtractPath with the
            /// compiled expression and schema root.
            /// </summary>
            public static BLWorkflowMessagesAcceptPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BLWorkflowMessagesAcceptPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Returns the part before the last slash, or null when the only slash is at
                    // index 0.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BLWorkflowMessagesAcceptPath Where(Schema.BLWorkflowMessagesAccept.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BLWorkflowMessagesAcceptPath Where(Schema.BLWorkflowMessagesAccept.BaseField field, string comp, object val)
            {
                BLWorkflowMessagesAcceptPath newPath = Clone();
                // Reopens a trailing "]" with ", " so the new test shares the existing bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only string-like and path values receive double quotes.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as the bare word null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
