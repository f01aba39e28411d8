/*
 * Builds path strings that start at Database and step down to its Applications and Documents
 * children. Each navigation method passes the current path, a fixed node name and a predicate to
 * the constructor of the child path type. That object can be extended further, so a chain of calls
 * grows one string step by step. Where narrows a clone of the current path, and
 * FromTransactionContext rebuilds a path from the current invocation.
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
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Database")]
        public partial class DatabasePath : BasePath, ICeliumPathWrapper
        {
            public DatabasePath SetPath(string newPath) { path = newPath; return this; }
            public DatabasePath() { }
            /// <summary>
            /// Appends "/" and the node name to previousPath and brackets any non-empty predicate.
            /// An empty newNode discards previousPath.
            /// </summary>
            public DatabasePath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    path = path + "[" + predicate + "]";
            }

            public DatabasePath Clone()
            {
                // Builds an empty instance and copies this path into it, so Where never changes
                // the receiver.
                return (new DatabasePath("", "", null)).SetPath(this.path);
            }

            static public DatabasePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression iPath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

                return BasePath.ExtractPath<DatabasePath>(iPath, schema, schema.Root, ct);
            }

            /// <summary>
            /// The slash search starts at index 1. "/A/B" gives "/A", and a single-step path such
            /// as "/A" gives null.
            /// </summary>
            public string ParentPath { get { return (path.IndexOf("/", 1) > -1) ? path.Substring(0, path.LastIndexOf("/")) : null; } }
            public DatabasePath Where(Database.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public DatabasePath Where(Database.BaseField field, string comp, object val)
            {
                DatabasePath newPath = this.Clone();

                // When the path ends in "]", the new condition is added inside that bracket after
                // ", ". Otherwise a new bracket is opened.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted with
                // inner quotes escaped. Other values are written bare, and null becomes the word
                // null.
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                newPath.path += ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)) + "]";

                return newPath;
            }
            /// <summary>
            /// With the empty predicate no brackets are added, so the path "/A" yields
            /// "/A/Applications".
            /// </summary>
            public PathBuilder.ApplicationPath Applications()
            {
                return new PathBuilder.ApplicationPath(path, "Applications", "");
            }

            /// <summary>
            /// The predicate is inserted as raw text. A null or empty predicate gives the same
            /// result as Applications().
            /// </summary>
            public PathBuilder.ApplicationPath Applications(string predicate)
            {
                return new PathBuilder.ApplicationPath(path, "Applications", predicate);
            }

            public PathBuilder.ApplicationPath Applications(Application.BaseField field, object val)
            {
                return Applications(field, "=", val);
            }

            /// <summary>
            /// Builds the same condition text as Where but without brackets, because the
            /// ApplicationPath constructor adds them. A field converting to "Name", "=" and the
            /// value "x" give "/A/Applications[Name=\"x\"]".
            /// </summary>
            public PathBuilder.ApplicationPath Applications(Application.BaseField field, string comp, object val)
            {
                string quoteChar = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string normalizedVal = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");

                return new PathBuilder.ApplicationPath(path, "Applications", ((string)field) + comp + ((val == null) ? "null" : (quoteChar + normalizedVal + quoteChar)));
            }

            /// <summary>
            /// One predicate supplies its Text directly, and several are joined with ", " in one
            /// bracket. An empty array gives an empty predicate and therefore no brackets.
            /// </summary>
            public PathBuilder.ApplicationPath Applications(params Application.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PathBuilder.ApplicationPath(path, "Applications", pred[0].Text);

                string finalPred = "";
                foreach (Application.Predicate p in pred)
                    finalPred += (finalPred != "" ? ", " : "") + p.Text;
                return new PathBuilder.ApplicationPath(path, "Applications", finalPred);
            }
            public PathBuilder.DocumentsPath Documents()
            {
                return new PathBuilder.DocumentsPath(path, "Documents", "");
            }

            /// <summary>
            /// The raw predicate text goes inside the brackets. A null or empty string leaves the
            /// step unbracketed, as Documents() does.
            /// </summary>
            public PathBuilder.DocumentsPath Documents(string predicate)
            {
                return new PathBuilder.DocumentsPath(path, "Documents", predicate);
            }
        }
    }
}
