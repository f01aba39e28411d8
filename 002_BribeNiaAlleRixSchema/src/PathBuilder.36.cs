/*
 * Builds paths for BLUsersUpdatePassword nodes. The class has no navigation methods; a path comes
 * from a constructor or FromTransactionContext, Where returns filtered copies, and ParentPath
 * reads back one step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLUsersUpdatePassword")]
        [CeliumGenerated]
        public class BLUsersUpdatePasswordPath : BasePath, ICeliumPathWrapper
        {
            public BLUsersUpdatePasswordPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BLUsersUpdatePasswordPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BLUsersUpdatePassword", "A=1") yields "P/BLUsersUpdatePassword[A=1]"; newNode
            /// "" yields an empty path.
            /// </summary>
            public BLUsersUpdatePasswordPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BLUsersUpdatePasswordPath Clone()
            {
                // Blank construction plus SetPath gives a separate object with the same text.
                return new BLUsersUpdatePasswordPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the current transaction's XPath and resolves its schema and complex type
            /// before handing all four values to ExtractPath.
            /// </summary>
            public static BLUsersUpdatePasswordPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BLUsersUpdatePasswordPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // A path whose only slash is its first character has no parent and gives null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BLUsersUpdatePasswordPath Where(Schema.BLUsersUpdatePassword.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BLUsersUpdatePasswordPath Where(Schema.BLUsersUpdatePassword.BaseField field, string comp, object val)
            {
                // Cloning keeps this path unchanged; the copy's trailing bracket, if any, is
                // reopened so tests combine as "[A=1, B=2]".
                BLUsersUpdatePasswordPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime, CPathExpression and ICeliumPathWrapper values; numbers
                // and booleans go in bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Backslash-escapes embedded quotes; a null val skips ToString.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
