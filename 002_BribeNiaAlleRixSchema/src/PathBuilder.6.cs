/*
 * Builds paths for the node DatabasePath.Users reaches and steps into two children, Roles and
 * Bookmarks. Each child has five overloads, from no filter to an array of Predicate objects, and
 * each starts from this path, so filters on the user area stay in the child path. Bookmarks
 * returns BookmarkPath, the class shared with the user group and StandingData bookmark steps.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "UserArea")]
        public class UserAreaPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the path on this instance and returns it.
            /// </summary>
            public UserAreaPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public UserAreaPath()
                : base()
            {
            }

            /// <summary>
            /// ("/Database", "Users", "A=1") gives "/Database/Users[A=1]"; newNode "" empties the
            /// path.
            /// </summary>
            public UserAreaPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public UserAreaPath Clone()
            {
                // A blank instance filled by SetPath gives a copy Where can edit alone.
                return new UserAreaPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// The context supplies the invocation XPath, schema URI and complex type name;
            /// app.Host resolves the schema, the schema resolves the type, and ExtractPath builds
            /// the instance.
            /// </summary>
            public static UserAreaPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<UserAreaPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/Users" gives "/Database"; "/Users" alone gives null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public UserAreaPath Where(Schema.UserArea.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public UserAreaPath Where(Schema.UserArea.BaseField field, string comp, object val)
            {
                // Works on a clone, leaving this path unchanged.
                UserAreaPath newPath = Clone();
                // Reopens a trailing "]" with ", " so tests accumulate in one bracket.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quoting follows the runtime type; a bool or int is written without quotes.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as null, unquoted.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// "/Database/Users" becomes "/Database/Users/Roles".
            /// </summary>
            public UserAreaRolesPath Roles()
            {
                return new UserAreaRolesPath(this.path, "Roles", "");
            }

            /// <summary>
            /// Predicate text is inserted as given; null or "" adds no brackets.
            /// </summary>
            public UserAreaRolesPath Roles(string predicate)
            {
                return new UserAreaRolesPath(this.path, "Roles", predicate);
            }
            public UserAreaRolesPath Roles(Schema.UserAreaRoles.BaseField field, object val)
            {
                return Roles(field, "=", val);
            }

            /// <summary>
            /// val.ToString() is called directly, so val must be non-null; the predicate forms a
            /// fresh bracket on the Roles step.
            /// </summary>
            public UserAreaRolesPath Roles(Schema.UserAreaRoles.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new UserAreaRolesPath(this.path, "Roles", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// One Predicate is used as is; several are joined with ", "; an empty array gives an
            /// unfiltered Roles step.
            /// </summary>
            public UserAreaRolesPath Roles(params Schema.UserAreaRoles.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new UserAreaRolesPath(this.path, "Roles", pred[0].Text);
                string pred2 = "";
                foreach (Schema.UserAreaRoles.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new UserAreaRolesPath(this.path, "Roles", pred2);
            }
            /// <summary>
            /// Returns BookmarkPath, so filters use Bookmark fields as they do under UserGroup and
            /// StandingData.
            /// </summary>
            public BookmarkPath Bookmarks()
            {
                return new BookmarkPath(this.path, "Bookmarks", "");
            }

            /// <summary>
            /// Raw predicate text between brackets.
            /// </summary>
            public BookmarkPath Bookmarks(string predicate)
            {
                return new BookmarkPath(this.path, "Bookmarks", predicate);
            }
            public BookmarkPath Bookmarks(Schema.Bookmark.BaseField field, object val)
            {
                return Bookmarks(field, "=", val);
            }

            /// <summary>
            /// A string val x gives Bookmarks[field="x"]; a DateTime is quoted using its
            /// culture-dependent ToString text.
            /// </summary>
            public BookmarkPath Bookmarks(Schema.Bookmark.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new BookmarkPath(this.path, "Bookmarks", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Joins Predicate texts with ", "; an empty first text gets no comma after it.
            /// </summary>
            public BookmarkPath Bookmarks(params Schema.Bookmark.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new BookmarkPath(this.path, "Bookmarks", pred[0].Text);
                string pred2 = "";
                foreach (Schema.Bookmark.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new BookmarkPath(this.path, "Bookmarks", pred2);
            }
#endregion
        }
    }
}
