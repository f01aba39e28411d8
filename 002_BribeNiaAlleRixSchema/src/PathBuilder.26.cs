/*
 * Builds paths for the Tags nodes directly under _Test, created by _TestPath.Tags; this is a
 * different class from the Tags under _Test/Test2. It filters with Where and reads its parent with
 * ParentPath but has no child steps.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTags")]
        [CeliumGenerated]
        public class _TestTagsPath : BasePath, ICeliumPathWrapper
        {
            public _TestTagsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestTagsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test", "Tags", "") gives "/Database/_Test/Tags".
            /// </summary>
            public _TestTagsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestTagsPath Clone()
            {
                // Empty-argument construction yields a blank object; SetPath then copies this
                // path.
                return new _TestTagsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads XPath, schema URI and complex type name from Utility.TransactionContext and
            /// hands the compiled expression, schema, root and type to ExtractPath.
            /// </summary>
            public static _TestTagsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestTagsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/_Test/Tags" gives "/Database/_Test".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestTagsPath Where(Schema._TestTags.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Returns a new object; this path keeps its text.
            /// </summary>
            public _TestTagsPath Where(Schema._TestTags.BaseField field, string comp, object val)
            {
                _TestTagsPath newPath = Clone();
                // Turns a trailing "]" into ", " so the new comparison joins the existing list.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Decides whether the value is quoted; only string-like and path types are.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is rendered as null without quotes, so the test reads like A=null.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
