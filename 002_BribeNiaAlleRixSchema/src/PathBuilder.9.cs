/*
 * Builds paths for the _Test nodes under TagNavigator, created by TagNavigatorPath._Test and
 * separate from the _TestPath under Database. It has no child steps; Where filters copies and
 * ParentPath returns the TagNavigator step.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigator_Test")]
        [CeliumGenerated]
        public class TagNavigator_TestPath : BasePath, ICeliumPathWrapper
        {
            public TagNavigator_TestPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public TagNavigator_TestPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/TagNavigator", "_Test", "") gives "/Database/TagNavigator/_Test";
            /// newNode "" gives "".
            /// </summary>
            public TagNavigator_TestPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public TagNavigator_TestPath Clone()
            {
                // A blank instance is filled by SetPath, giving a copy that can change
                // independently.
                return new TagNavigator_TestPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Takes the XPath, schema URI and complex type name from the current transaction,
            /// resolves schema and type, and hands them with the compiled expression to
            /// ExtractPath.
            /// </summary>
            public static TagNavigator_TestPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<TagNavigator_TestPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/TagNavigator/_Test" gives "/Database/TagNavigator".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public TagNavigator_TestPath Where(Schema.TagNavigator_Test.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public TagNavigator_TestPath Where(Schema.TagNavigator_Test.BaseField field, string comp, object val)
            {
                // Clones so this path is untouched; an existing trailing bracket is then reopened
                // to take the new test.
                TagNavigator_TestPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted;
                // numbers are not.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as null without quotes.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
