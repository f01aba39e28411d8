/*
 * Builds paths for Roles nodes under a user area, created by UserAreaPath.Roles. There are no
 * child steps: Where adds filters to copies and ParentPath returns the Users step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "UserAreaRoles")]
        public class UserAreaRolesPath : BasePath, ICeliumPathWrapper
        {
            public UserAreaRolesPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public UserAreaRolesPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/Users", "Roles", "A=1") gives "/Database/Users/Roles[A=1]"; an empty
            /// newNode gives "".
            /// </summary>
            public UserAreaRolesPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public UserAreaRolesPath Clone()
            {
                // The copy starts blank and receives this path through SetPath.
                return new UserAreaRolesPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds the instance from the running transaction: XPath compiled, schema found by
            /// URI through app.Host, complex type found by name, all passed to ExtractPath.
            /// </summary>
            public static UserAreaRolesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<UserAreaRolesPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/Users/Roles" gives "/Database/Users".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public UserAreaRolesPath Where(Schema.UserAreaRoles.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public UserAreaRolesPath Where(Schema.UserAreaRoles.BaseField field, string comp, object val)
            {
                // Cloning first means this path keeps its text and a new object is returned.
                UserAreaRolesPath newPath = Clone();
                // A trailing "]" becomes ", " so a second test joins the first, as in "[A=1,
                // B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only strings, DateTime, CPathExpression and ICeliumPathWrapper values are
                // quoted.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Inner quotes become \"; a null val produces no text here and is written as null.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
