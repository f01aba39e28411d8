/*
 * Builds path strings that address TagNavigatorTest2 nodes, the steps that TagNavigatorPath.Test2
 * appends. The constructor joins a parent path and a node name, Where returns copies with an added
 * bracket filter, and ParentPath cuts off the last step. All of them work only on the inherited
 * path string.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigatorTest2")]
        [CeliumGenerated]
        public class TagNavigatorTest2Path : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Changes this instance rather than a copy and returns it, which is how Clone finishes
            /// in one expression.
            /// </summary>
            public TagNavigatorTest2Path SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public TagNavigatorTest2Path()
                : base()
            {
            }

            /// <summary>
            /// An empty newNode makes the path empty and ignores previousPath; a null or empty
            /// predicate adds no brackets. E.g. ("/Database/TagNavigator", "Test2", "A=1") gives
            /// "/Database/TagNavigator/Test2[A=1]".
            /// </summary>
            public TagNavigatorTest2Path(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public TagNavigatorTest2Path Clone()
            {
                return new TagNavigatorTest2Path("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the current transaction's XPath, schema and complex type through
            /// Utility.TransactionContext and app.Host, then lets the generic ExtractPath build an
            /// instance of this class from them.
            /// </summary>
            public static TagNavigatorTest2Path FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<TagNavigatorTest2Path>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Searching from index 1 skips a leading slash, so "/Test2" yields null while
                    // "/TagNavigator/Test2" yields "/TagNavigator".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public TagNavigatorTest2Path Where(Schema.TagNavigatorTest2.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public TagNavigatorTest2Path Where(Schema.TagNavigatorTest2.BaseField field, string comp, object val)
            {
                TagNavigatorTest2Path newPath = Clone();
                // An existing trailing "]" becomes ", " so filters merge into one bracket:
                // "/X[A=1]" plus a field printing as B with value 2 becomes "/X[A=1, B=2]".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
