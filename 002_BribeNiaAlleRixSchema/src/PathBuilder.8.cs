/*
 * Builds paths for AssociatedTags nodes under TagNavigator, created by
 * TagNavigatorPath.AssociatedTags. There are no child steps; Where returns filtered copies and
 * ParentPath returns the TagNavigator step, including any filter it carried.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigatorAssociatedTags")]
        public class TagNavigatorAssociatedTagsPath : BasePath, ICeliumPathWrapper
        {
            public TagNavigatorAssociatedTagsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public TagNavigatorAssociatedTagsPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/TagNavigator", "AssociatedTags", "A=1") gives
            /// "/Database/TagNavigator/AssociatedTags[A=1]"; an empty newNode gives "".
            /// </summary>
            public TagNavigatorAssociatedTagsPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public TagNavigatorAssociatedTagsPath Clone()
            {
                // The copy starts blank and takes this path via SetPath.
                return new TagNavigatorAssociatedTagsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the running transaction's XPath, schema and complex type through
            /// Utility.TransactionContext and app.Host, then lets ExtractPath build the instance.
            /// </summary>
            public static TagNavigatorAssociatedTagsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<TagNavigatorAssociatedTagsPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/TagNavigator[A=1]/AssociatedTags" gives
                    // "/Database/TagNavigator[A=1]".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public TagNavigatorAssociatedTagsPath Where(Schema.TagNavigatorAssociatedTags.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public TagNavigatorAssociatedTagsPath Where(Schema.TagNavigatorAssociatedTags.BaseField field, string comp, object val)
            {
                TagNavigatorAssociatedTagsPath newPath = Clone();
                // Replaces a trailing "]" with ", " so tests combine in one bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Only string-like and path values are wrapped in double quotes.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Inner quotes are escaped as \"; a null val yields "" here and null in the path.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
