/*
 * Builds paths for BLWorkflowMessagesCancel nodes. Without navigation methods, a path begins at a
 * constructor or FromTransactionContext, Where adds filters to copies, and ParentPath strips the
 * last step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesCancel")]
        [CeliumGenerated]
        public class BLWorkflowMessagesCancelPath : BasePath, ICeliumPathWrapper
        {
            public BLWorkflowMessagesCancelPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BLWorkflowMessagesCancelPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BLWorkflowMessagesCancel", null) gives "P/BLWorkflowMessagesCancel"; an empty
            /// newNode gives "" and drops P.
            /// </summary>
            public BLWorkflowMessagesCancelPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BLWorkflowMessagesCancelPath Clone()
            {
                // Creates a blank instance and copies this path into it with SetPath.
                return new BLWorkflowMessagesCancelPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the context's invocation XPath, finds the schema named by its URI through
            /// app.Host and the complex type named in the context, and passes them with the schema
            /// root to ExtractPath.
            /// </summary>
            public static BLWorkflowMessagesCancelPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BLWorkflowMessagesCancelPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // The text before the last slash is the parent; no slash after index 0 gives
                    // null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BLWorkflowMessagesCancelPath Where(Schema.BLWorkflowMessagesCancel.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BLWorkflowMessagesCancelPath Where(Schema.BLWorkflowMessagesCancel.BaseField field, string comp, object val)
            {
                BLWorkflowMessagesCancelPath newPath = Clone();
                // A trailing "]" is swapped for ", " so several Where calls share one bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Double quotes are used for string-like and path values; an int 9 is written as
                // 9.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val appears as unquoted null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
