/*
 * Builds paths for Test2 nodes under _Test and steps to their Tags child, _TestTest2TagsPath.
 * Where and ParentPath work on this string; the Tags overloads build the child from it, so filters
 * here remain in the child path.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTest2")]
        [CeliumGenerated]
        public class _TestTest2Path : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// In-place setter that returns this.
            /// </summary>
            public _TestTest2Path SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public _TestTest2Path()
                : base()
            {
            }

            /// <summary>
            /// ("/Database/_Test", "Test2", "A=1") gives "/Database/_Test/Test2[A=1]"; newNode ""
            /// empties the path.
            /// </summary>
            public _TestTest2Path(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public _TestTest2Path Clone()
            {
                // A blank object from the constructor receives this path through SetPath.
                return new _TestTest2Path("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the running transaction's XPath, schema and complex type and passes them
            /// with the schema root to ExtractPath.
            /// </summary>
            public static _TestTest2Path FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<_TestTest2Path>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/Database/_Test/Test2" gives "/Database/_Test"; a single-step path gives
                    // null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public _TestTest2Path Where(Schema._TestTest2.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public _TestTest2Path Where(Schema._TestTest2.BaseField field, string comp, object val)
            {
                _TestTest2Path newPath = Clone();
                // A trailing "]" becomes ", " so the comparison joins the existing filter list.
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Strings, DateTime, CPathExpression and ICeliumPathWrapper values are quoted;
                // numbers and booleans are not.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as null, unquoted, before the closing bracket.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// "/Database/_Test/Test2" becomes "/Database/_Test/Test2/Tags".
            /// </summary>
            public _TestTest2TagsPath Tags()
            {
                return new _TestTest2TagsPath(this.path, "Tags", "");
            }

            /// <summary>
            /// Predicate text inserted unchanged.
            /// </summary>
            public _TestTest2TagsPath Tags(string predicate)
            {
                return new _TestTest2TagsPath(this.path, "Tags", predicate);
            }
            /// <summary>
            /// Equality form; forwards "=".
            /// </summary>
            public _TestTest2TagsPath Tags(Schema._TestTest2Tags.BaseField field, object val)
            {
                return Tags(field, "=", val);
            }

            /// <summary>
            /// Builds one new bracket for Tags; val must be non-null because ToString is called on
            /// it directly.
            /// </summary>
            public _TestTest2TagsPath Tags(Schema._TestTest2Tags.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new _TestTest2TagsPath(this.path, "Tags", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// Predicate texts are joined with ", " into one bracket; an empty array gives no
            /// brackets, and an empty first text gets no comma after it.
            /// </summary>
            public _TestTest2TagsPath Tags(params Schema._TestTest2Tags.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new _TestTest2TagsPath(this.path, "Tags", pred[0].Text);
                string pred2 = "";
                foreach (Schema._TestTest2Tags.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new _TestTest2TagsPath(this.path, "Tags", pred2);
            }
#endregion
        }
    }
}
