/*
 * Builds paths for the WorkflowMessages node under StandingData/UserGroup and steps one level down
 * to FileAttachments. Where and ParentPath act on this object's string; the FileAttachments
 * overloads pass that string, with any filters, as previousPath to
 * StandingDataUserGroupWorkflowMessagesFileAttachmentsPath.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessages")]
        [CeliumGenerated]
        public class StandingDataUserGroupWorkflowMessagesPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the path on this object and returns it.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupWorkflowMessagesPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData/UserGroup", "WorkflowMessages", null) yields
            /// "/StandingData/UserGroup/WorkflowMessages".
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupWorkflowMessagesPath Clone()
            {
                // The copy holds the same immutable string but is a separate object, so a later
                // reassignment of either path leaves the other alone.
                return new StandingDataUserGroupWorkflowMessagesPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles Utility.TransactionContext.InvocationXPath, finds the schema by URI through
            /// app.Host and the complex type by name, then asks ExtractPath for an instance of this
            /// class.
            /// </summary>
            public static StandingDataUserGroupWorkflowMessagesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupWorkflowMessagesPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // IndexOf starts at 1 so a leading slash alone does not count as a parent
                    // boundary.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataUserGroupWorkflowMessagesPath Where(Schema.StandingDataUserGroupWorkflowMessages.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupWorkflowMessagesPath Where(Schema.StandingDataUserGroupWorkflowMessages.BaseField field, string comp, object val)
            {
                // Each call works on a copy and closes the bracket again, so chained calls give
                // "/StandingData/UserGroup/WorkflowMessages[A=1, B=2]".
                StandingDataUserGroupWorkflowMessagesPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val appears as unquoted null, e.g. [A=null].
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// "/StandingData/UserGroup/WorkflowMessages" becomes
            /// "/StandingData/UserGroup/WorkflowMessages/FileAttachments".
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FileAttachments()
            {
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(this.path, "FileAttachments", "");
            }

            /// <summary>
            /// Takes the predicate text verbatim; it is not quoted or escaped.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FileAttachments(string predicate)
            {
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(this.path, "FileAttachments", predicate);
            }
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FileAttachments(Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field, object val)
            {
                return FileAttachments(field, "=", val);
            }

            /// <summary>
            /// The field, operator and value form one predicate on the child step. val.ToString()
            /// is called directly, so val cannot be null here, unlike in Where.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FileAttachments(Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(this.path, "FileAttachments", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// With Predicate texts A=1 and B=2 the result ends in FileAttachments[A=1, B=2]; a
            /// single Predicate is used as is, and an empty array gives no brackets.
            /// </summary>
            public StandingDataUserGroupWorkflowMessagesFileAttachmentsPath FileAttachments(params Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(this.path, "FileAttachments", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsPath(this.path, "FileAttachments", pred2);
            }
#endregion
        }
    }
}
