/*
 * Builds paths for WorkflowGovernance nodes, reached from
 * StandingDataUserGroupPath.WorkflowGovernance. It has no navigation methods: Where returns
 * filtered copies and ParentPath gives the user group step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "WorkflowGovernance")]
        [CeliumGenerated]
        public class WorkflowGovernancePath : BasePath, ICeliumPathWrapper
        {
            public WorkflowGovernancePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public WorkflowGovernancePath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData/UserGroup", "WorkflowGovernance", "") gives
            /// "/StandingData/UserGroup/WorkflowGovernance".
            /// </summary>
            public WorkflowGovernancePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public WorkflowGovernancePath Clone()
            {
                // Makes a separate object holding the same path text.
                return new WorkflowGovernancePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// All input comes from Utility.TransactionContext: the XPath is compiled, the schema
            /// found through app.Host by URI, the complex type by name, and ExtractPath returns the
            /// instance.
            /// </summary>
            public static WorkflowGovernancePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<WorkflowGovernancePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // For the example above the parent is "/StandingData/UserGroup"; a path whose
                    // only slash is at index 0 yields null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public WorkflowGovernancePath Where(Schema.WorkflowGovernance.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Returns a clone with the test added, reopening a trailing "]" with ", " so tests
            /// share one bracket.
            /// </summary>
            public WorkflowGovernancePath Where(Schema.WorkflowGovernance.BaseField field, string comp, object val)
            {
                WorkflowGovernancePath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoted only for string-like and path values.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Embedded quotes are escaped with a backslash before quoting.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as null with no quotes.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
