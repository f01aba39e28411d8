/*
 * Builds paths for the Archive node below a user group's ReportSubscriptions, created by
 * StandingDataUserGroupReportSubscriptionsPath.Archive. It has no child steps: filters come from
 * Where, the way up from ParentPath, and all of it is string work on the inherited path.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupReportSubscriptionsArchive")]
        [CeliumGenerated]
        public class StandingDataUserGroupReportSubscriptionsArchivePath : BasePath, ICeliumPathWrapper
        {
            public StandingDataUserGroupReportSubscriptionsArchivePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupReportSubscriptionsArchivePath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData/UserGroup/ReportSubscriptions", "Archive", "A=1") gives
            /// "/StandingData/UserGroup/ReportSubscriptions/Archive[A=1]".
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsArchivePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupReportSubscriptionsArchivePath Clone()
            {
                // Gives a separate object with the same path text, which is the object Where
                // modifies.
                return new StandingDataUserGroupReportSubscriptionsArchivePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the schema through app.Host from the context's URI, finds the complex type
            /// by name in it, and passes those with the compiled invocation XPath to ExtractPath.
            /// </summary>
            public static StandingDataUserGroupReportSubscriptionsArchivePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupReportSubscriptionsArchivePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // For the example path above the parent is
                    // "/StandingData/UserGroup/ReportSubscriptions".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataUserGroupReportSubscriptionsArchivePath Where(Schema.StandingDataUserGroupReportSubscriptionsArchive.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupReportSubscriptionsArchivePath Where(Schema.StandingDataUserGroupReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                StandingDataUserGroupReportSubscriptionsArchivePath newPath = Clone();
                // A trailing "]" is reopened with ", " so the new comparison joins the existing
                // bracket rather than adding a second one.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Picks double quotes for string-like and path values and none for others such as
                // numbers or booleans.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as the bare word null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
