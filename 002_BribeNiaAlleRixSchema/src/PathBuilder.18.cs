/*
 * Builds paths for ReportSubscriptions nodes under StandingData/UserGroup, plus steps to their
 * Archive child. This Archive leads to StandingDataUserGroupReportSubscriptionsArchivePath, a
 * different class from the Archive reached under StandingData's own ReportSubscriptions, so the
 * field type used for filters depends on which parent the path came through.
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
        /// <summary>
        /// XmlType gives the class the serialized type name
        /// StandingDataUserGroupReportSubscriptions in the same fixed namespace as its sibling path
        /// classes.
        /// </summary>
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupReportSubscriptions")]
        [CeliumGenerated]
        public class StandingDataUserGroupReportSubscriptionsPath : BasePath, ICeliumPathWrapper
        {
            public StandingDataUserGroupReportSubscriptionsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupReportSubscriptionsPath()
                : base()
            {
            }

            /// <summary>
            /// Example: ("/StandingData/UserGroup", "ReportSubscriptions", "") becomes
            /// "/StandingData/UserGroup/ReportSubscriptions"; the empty predicate adds nothing.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupReportSubscriptionsPath Clone()
            {
                // Builds a blank instance, then SetPath copies this path into it.
                return new StandingDataUserGroupReportSubscriptionsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Uses no state from any existing path; all input comes from
            /// Utility.TransactionContext and the schema found through app.Host.
            /// </summary>
            public static StandingDataUserGroupReportSubscriptionsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupReportSubscriptionsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Returns everything before the last slash, or null when no slash appears
                    // after the first character.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataUserGroupReportSubscriptionsPath Where(Schema.StandingDataUserGroupReportSubscriptions.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupReportSubscriptionsPath Where(Schema.StandingDataUserGroupReportSubscriptions.BaseField field, string comp, object val)
            {
                // The clone is edited, so this object keeps its original path.
                StandingDataUserGroupReportSubscriptionsPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted; an
                // int 7 would appear as 7.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Quotes inside the value are turned into \" so they cannot end the literal early.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Appends "/Archive" with no filter, keeping any bracket already on this path before
            /// the new step.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsArchivePath Archive()
            {
                return new StandingDataUserGroupReportSubscriptionsArchivePath(this.path, "Archive", "");
            }

            public StandingDataUserGroupReportSubscriptionsArchivePath Archive(string predicate)
            {
                // Predicate text goes between brackets unchanged; null or "" adds none.
                return new StandingDataUserGroupReportSubscriptionsArchivePath(this.path, "Archive", predicate);
            }
            public StandingDataUserGroupReportSubscriptionsArchivePath Archive(Schema.StandingDataUserGroupReportSubscriptionsArchive.BaseField field, object val)
            {
                return Archive(field, "=", val);
            }

            /// <summary>
            /// Builds a single new predicate for the Archive step; val is dereferenced for
            /// ToString, so it must be non-null.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsArchivePath Archive(Schema.StandingDataUserGroupReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupReportSubscriptionsArchivePath(this.path, "Archive", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Joins several Predicate texts with ", " into one bracket; a lone Predicate is used
            /// unchanged and an empty array leaves the step unfiltered.
            /// </summary>
            public StandingDataUserGroupReportSubscriptionsArchivePath Archive(params Schema.StandingDataUserGroupReportSubscriptionsArchive.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupReportSubscriptionsArchivePath(this.path, "Archive", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroupReportSubscriptionsArchive.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupReportSubscriptionsArchivePath(this.path, "Archive", pred2);
            }
#endregion
        }
    }
}
