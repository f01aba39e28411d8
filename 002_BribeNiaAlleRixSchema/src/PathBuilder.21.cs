/*
 * Builds paths for ScheduledReports nodes, reached through StandingDataPath.ScheduledReports.
 * Filters are added with Where, the parent is found with ParentPath, and there are no child steps.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataScheduledReports")]
        public class StandingDataScheduledReportsPath : BasePath, ICeliumPathWrapper
        {
            public StandingDataScheduledReportsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataScheduledReportsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData", "ScheduledReports", "") gives "/StandingData/ScheduledReports";
            /// the empty predicate adds no brackets.
            /// </summary>
            public StandingDataScheduledReportsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            /// <summary>
            /// The copy gets the same path text; changing the copy through Where does not affect
            /// this object.
            /// </summary>
            public StandingDataScheduledReportsPath Clone()
            {
                return new StandingDataScheduledReportsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Constructs the path from the current transaction instead of a parent:
            /// Utility.TransactionContext supplies XPath, schema URI and type name, and ExtractPath
            /// receives the compiled expression, schema, root and type.
            /// </summary>
            public static StandingDataScheduledReportsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataScheduledReportsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/StandingData/ScheduledReports" gives "/StandingData"; "/ScheduledReports"
                    // gives null since its only slash is at index 0.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            /// <summary>
            /// Fixes the operator to "=".
            /// </summary>
            public StandingDataScheduledReportsPath Where(Schema.StandingDataScheduledReports.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataScheduledReportsPath Where(Schema.StandingDataScheduledReports.BaseField field, string comp, object val)
            {
                StandingDataScheduledReportsPath newPath = Clone();
                // A path already ending in "]" is reopened with ", " so the new comparison is
                // added to the same filter list.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as null without quotes; other values use the escaped text
                // inside the chosen quotes.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
