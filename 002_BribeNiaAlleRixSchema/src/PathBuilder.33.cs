/*
 * Builds paths for BL__NewUserSignUp nodes. With no navigation methods, an instance starts from a
 * constructor or FromTransactionContext; Where then adds filters to copies and ParentPath reads
 * back one step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__NewUserSignUp")]
        [CeliumGenerated]
        public class BL__NewUserSignUpPath : BasePath, ICeliumPathWrapper
        {
            public BL__NewUserSignUpPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BL__NewUserSignUpPath()
                : base()
            {
            }

            /// <summary>
            /// ("P", "BL__NewUserSignUp", "") gives "P/BL__NewUserSignUp"; newNode "" gives ""
            /// regardless of P.
            /// </summary>
            public BL__NewUserSignUpPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BL__NewUserSignUpPath Clone()
            {
                // Blank construction followed by SetPath yields a copy that Where can modify
                // alone.
                return new BL__NewUserSignUpPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// All data comes from Utility.TransactionContext: compiled XPath, the schema from
            /// app.Host, and its complex type, handed to ExtractPath.
            /// </summary>
            public static BL__NewUserSignUpPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BL__NewUserSignUpPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // For "P/BL__NewUserSignUp" the parent is "P" when P is non-empty; a path
                    // whose only slash is at index 0 yields null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BL__NewUserSignUpPath Where(Schema.BL__NewUserSignUp.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public BL__NewUserSignUpPath Where(Schema.BL__NewUserSignUp.BaseField field, string comp, object val)
            {
                // Clones first so this path keeps its text; repeated calls build one bracket such
                // as "[A=1, B=2]".
                BL__NewUserSignUpPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime, CPathExpression and ICeliumPathWrapper values only.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val appears as bare null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
