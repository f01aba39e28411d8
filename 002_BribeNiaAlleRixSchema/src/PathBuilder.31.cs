/*
 * Builds paths for PendingReminders nodes, reached through StandingDataPath.PendingReminders.
 * There are no child steps; Where adds bracketed tests to copies and ParentPath returns the
 * StandingData step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "PendingReminders")]
        [CeliumGenerated]
        public class PendingRemindersPath : BasePath, ICeliumPathWrapper
        {
            public PendingRemindersPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public PendingRemindersPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData", "PendingReminders", null) yields "/StandingData/PendingReminders";
            /// a null predicate is skipped like an empty one.
            /// </summary>
            public PendingRemindersPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public PendingRemindersPath Clone()
            {
                // The copy is filled by SetPath after blank construction, so it can be edited
                // separately.
                return new PendingRemindersPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the current transaction's invocation XPath, schema URI and complex type name,
            /// resolves schema and type through app.Host, and lets ExtractPath create the instance.
            /// </summary>
            public static PendingRemindersPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PendingRemindersPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/StandingData/PendingReminders" gives "/StandingData".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public PendingRemindersPath Where(Schema.PendingReminders.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public PendingRemindersPath Where(Schema.PendingReminders.BaseField field, string comp, object val)
            {
                PendingRemindersPath newPath = Clone();
                // An open filter "[A=1]" is reopened as "[A=1, " so the next test joins it.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Values of type string, DateTime, CPathExpression or ICeliumPathWrapper are
                // quoted; others are not.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Escapes quotes inside the value; null produces "" here and null in the path.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
