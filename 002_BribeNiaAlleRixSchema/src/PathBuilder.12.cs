/*
 * Produces paths for Bookmark nodes, which the UserArea, StandingDataUserGroup and StandingData
 * path classes reach under the names Bookmarks or GlobalBookmarks. Instances are filtered with
 * Where and have no child steps of their own.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Bookmark")]
        public class BookmarkPath : BasePath, ICeliumPathWrapper
        {
            public BookmarkPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public BookmarkPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData", "GlobalBookmarks", "") yields "/StandingData/GlobalBookmarks";
            /// passing "" as newNode instead yields "" no matter what previousPath holds.
            /// </summary>
            public BookmarkPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public BookmarkPath Clone()
            {
                // Copies via a blank instance plus SetPath, so Where can edit the copy's path
                // without touching this one.
                return new BookmarkPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads the invocation XPath, schema URI and complex type name from
            /// Utility.TransactionContext; the schema is found through app.Host first, and the type
            /// name is then looked up in it.
            /// </summary>
            public static BookmarkPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BookmarkPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Only a slash after index 0 marks a parent, so a one-step path such as
                    // "/Bookmarks" returns null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public BookmarkPath Where(Schema.Bookmark.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Each call returns a new instance; repeated calls extend one bracket, giving "[A=1,
            /// B=2]" rather than "[A=1][B=2]".
            /// </summary>
            public BookmarkPath Where(Schema.Bookmark.BaseField field, string comp, object val)
            {
                BookmarkPath newPath = Clone();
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
