/*
 * Builds paths for the Archive node under StandingData's ReportSubscriptions, which
 * StandingDataReportSubscriptionsPath.Archive creates. This class takes its own field type in
 * Where, separate from the Archive classes under a user group or under _Test, and has no further
 * navigation.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataReportSubscriptionsArchive")]
        [CeliumGenerated]
        public class StandingDataReportSubscriptionsArchivePath : BasePath, ICeliumPathWrapper
        {
            public StandingDataReportSubscriptionsArchivePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataReportSubscriptionsArchivePath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData/ReportSubscriptions", "Archive", null) yields
            /// "/StandingData/ReportSubscriptions/Archive".
            /// </summary>
            public StandingDataReportSubscriptionsArchivePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataReportSubscriptionsArchivePath Clone()
            {
                // Creates an empty instance and copies the path into it with SetPath.
                return new StandingDataReportSubscriptionsArchivePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds an instance from the running transaction: the invocation XPath is compiled
            /// and the schema and complex type named by Utility.TransactionContext are found before
            /// ExtractPath is called.
            /// </summary>
            public static StandingDataReportSubscriptionsArchivePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataReportSubscriptionsArchivePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // The parent of the example path above is "/StandingData/ReportSubscriptions".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataReportSubscriptionsArchivePath Where(Schema.StandingDataReportSubscriptionsArchive.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataReportSubscriptionsArchivePath Where(Schema.StandingDataReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                // Cloning first means every call returns a new object and leaves this one as it
                // was.
                StandingDataReportSubscriptionsArchivePath newPath = Clone();
                // Turns "[A=1]" into "[A=1, " so the text appended next completes it to "[A=1,
                // B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only strings, DateTime, CPathExpression and ICeliumPathWrapper values are put in
                // double quotes.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Quotes inside the value are escaped with a backslash; a null val produces no
                // text here.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
