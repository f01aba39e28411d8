/*
 * Builds paths for the Tags nodes below _Test/Test2, which _TestTest2Path.Tags creates. Like the
 * other path classes without navigation methods, it offers Where filters and ParentPath but no
 * further steps.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTest2Tags")]
        public class _TestTest2TagsPath : BasePath, ICeliumPathWrapper
        {
            public _TestTest2TagsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestTest2TagsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test/Test2", "Tags", null) gives "/Database/_Test/Test2/Tags"; newNode
            /// "" would empty the path.
            /// </summary>
            public _TestTest2TagsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestTest2TagsPath Clone()
            {
                // A blank object from the constructor takes this path through SetPath, so the copy
                // can be changed on its own.
                return new _TestTest2TagsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the invocation XPath, schema URI and complex type name of the running
            /// transaction and passes the compiled XPath, schema, root and type to ExtractPath.
            /// </summary>
            public static _TestTest2TagsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestTest2TagsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/_Test/Test2/Tags" has its parent at "/Database/_Test/Test2";
                    // "/Tags" alone has none and returns null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestTest2TagsPath Where(Schema._TestTest2Tags.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public _TestTest2TagsPath Where(Schema._TestTest2Tags.BaseField field, string comp, object val)
            {
                _TestTest2TagsPath newPath = Clone();
                // Merges with an existing filter: "[A=1]" turns into "[A=1, B=2]" instead of
                // gaining a second bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes strings, DateTime, CPathExpression and ICeliumPathWrapper values; other
                // values, numbers included, go in unquoted.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Escapes embedded quotes as \"; a null val skips ToString and yields "".
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
