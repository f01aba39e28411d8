/*
 * Builds paths for FileAttachments nodes under a user group's WorkflowMessages, created by
 * StandingDataUserGroupWorkflowMessagesPath.FileAttachments. Where returns filtered copies and
 * ParentPath trims back to the WorkflowMessages step; there is no deeper navigation.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessagesFileAttachments")]
        public class StandingDataUserGroupWorkflowMessagesFileAttachmentsPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// In-place setter that returns this, used by Clone to load the copied string.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath()
                : base()
            {
            }

            /// <summary>
            /// The predicate is wrapped in brackets only when non-null and non-empty; newNode ""
            /// gives an empty path whatever previousPath holds.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath Clone()
            {
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the invocation XPath, schema URI and complex type name held by
            /// Utility.TransactionContext for this call; those feed ExtractPath together with the
            /// schema root.
            /// </summary>
            public static StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupWorkflowMessagesFileAttachmentsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/StandingData/UserGroup/WorkflowMessages/FileAttachments" gives
                    // "/StandingData/UserGroup/WorkflowMessages".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            /// <summary>
            /// Equality shortcut that forwards with comp "=".
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath Where(Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath Where(Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field, string comp, object val)
            {
                StandingDataUserGroupWorkflowMessagesFileAttachmentsPath newPath = Clone();
                // If the path already ends in "]", that bracket is reopened with ", " so the new
                // test joins the existing filter; otherwise a new "[" starts one.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoting follows the runtime type: a string a is written as "a" in the path,
                // while an int 5 is written as 5.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
