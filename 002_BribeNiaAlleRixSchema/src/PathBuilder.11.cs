/*
 * Builds paths for TagNavigator nodes and the steps below them. Besides the Where filters and
 * ParentPath found in every path class here, it has navigation methods in groups of five
 * overloads: no filter, a raw predicate string, field and value, field with operator and value,
 * and an array of Predicate objects. SubTags returns another TagNavigatorPath, so tag levels can
 * nest to any depth, while AssociatedTags, _Test and Test2 lead to their own path classes. Every
 * navigation call feeds this path in as the child's previousPath.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigator")]
        [CeliumGenerated]
        public class TagNavigatorPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Mutates and returns this same object; Where and the navigation methods instead
            /// return new objects.
            /// </summary>
            public TagNavigatorPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public TagNavigatorPath()
                : base()
            {
            }

            /// <summary>
            /// For ("/Database", "TagNavigator", null) the path becomes "/Database/TagNavigator";
            /// an empty newNode would give "" and discard "/Database".
            /// </summary>
            public TagNavigatorPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public TagNavigatorPath Clone()
            {
                // The blank instance comes from the three-argument constructor with an empty node,
                // then takes over this path string.
                return new TagNavigatorPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// The schema is looked up by the context's URI before its complex type can be found by
            /// name; the compiled XPath, schema, schema root and type then go to ExtractPath.
            /// </summary>
            public static TagNavigatorPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<TagNavigatorPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Any slash after the first character counts, including one inside a bracketed
                    // value, and everything from the last slash on is dropped.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public TagNavigatorPath Where(Schema.TagNavigator.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public TagNavigatorPath Where(Schema.TagNavigator.BaseField field, string comp, object val)
            {
                TagNavigatorPath newPath = Clone();
                // Reuses an open filter: "/Database/TagNavigator[A=1]" becomes
                // "/Database/TagNavigator[A=1, " before the new test is appended, while a path
                // with no trailing bracket gets a fresh "[".
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                // A null val is written as bare null; otherwise the escaped text appears, quoted
                // or not as chosen above.
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Because SubTags returns the same class, chaining works: SubTags().SubTags() on
            /// "/Database/TagNavigator" gives "/Database/TagNavigator/SubTags/SubTags".
            /// </summary>
            public TagNavigatorPath SubTags()
            {
                return new TagNavigatorPath(this.path, "SubTags", "");
            }

            /// <summary>
            /// The predicate goes between the brackets exactly as given, with no quoting or
            /// escaping; null or "" gives an unfiltered step.
            /// </summary>
            public TagNavigatorPath SubTags(string predicate)
            {
                return new TagNavigatorPath(this.path, "SubTags", predicate);
            }
            public TagNavigatorPath SubTags(Schema.TagNavigator.BaseField field, object val)
            {
                return SubTags(field, "=", val);
            }

            /// <summary>
            /// Unlike Where, this always starts a new bracket on the child step and calls
            /// val.ToString() directly, so val must not be null. A string x with comp "=" produces
            /// SubTags[field="x"], an int 3 produces SubTags[field=3].
            /// </summary>
            public TagNavigatorPath SubTags(Schema.TagNavigator.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new TagNavigatorPath(this.path, "SubTags", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// One Predicate is used as its Text; several are joined with ", ", so texts A=1 and
            /// B=2 give SubTags[A=1, B=2]. An empty array leaves pred2 empty and the step gets no
            /// brackets; an empty first Text gets no comma after it.
            /// </summary>
            public TagNavigatorPath SubTags(params Schema.TagNavigator.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new TagNavigatorPath(this.path, "SubTags", pred[0].Text);
                string pred2 = "";
                foreach (Schema.TagNavigator.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new TagNavigatorPath(this.path, "SubTags", pred2);
            }
            /// <summary>
            /// Leads to TagNavigatorAssociatedTagsPath, whose Where and overloads take
            /// TagNavigatorAssociatedTags fields instead of TagNavigator ones.
            /// </summary>
            public TagNavigatorAssociatedTagsPath AssociatedTags()
            {
                return new TagNavigatorAssociatedTagsPath(this.path, "AssociatedTags", "");
            }

            public TagNavigatorAssociatedTagsPath AssociatedTags(string predicate)
            {
                return new TagNavigatorAssociatedTagsPath(this.path, "AssociatedTags", predicate);
            }
            public TagNavigatorAssociatedTagsPath AssociatedTags(Schema.TagNavigatorAssociatedTags.BaseField field, object val)
            {
                return AssociatedTags(field, "=", val);
            }

            public TagNavigatorAssociatedTagsPath AssociatedTags(Schema.TagNavigatorAssociatedTags.BaseField field, string comp, object val)
            {
                // DateTime and other quoted values are written with their ToString text, so a
                // DateTime follows the current culture's format.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new TagNavigatorAssociatedTagsPath(this.path, "AssociatedTags", field + comp + literal + safestring + literal);
            }

            public TagNavigatorAssociatedTagsPath AssociatedTags(params Schema.TagNavigatorAssociatedTags.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new TagNavigatorAssociatedTagsPath(this.path, "AssociatedTags", pred[0].Text);
                string pred2 = "";
                foreach (Schema.TagNavigatorAssociatedTags.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new TagNavigatorAssociatedTagsPath(this.path, "AssociatedTags", pred2);
            }
            /// <summary>
            /// The node name "_Test" leads to TagNavigator_TestPath, a class separate from the
            /// _TestPath reached from DatabasePath.
            /// </summary>
            public TagNavigator_TestPath _Test()
            {
                return new TagNavigator_TestPath(this.path, "_Test", "");
            }

            public TagNavigator_TestPath _Test(string predicate)
            {
                return new TagNavigator_TestPath(this.path, "_Test", predicate);
            }
            public TagNavigator_TestPath _Test(Schema.TagNavigator_Test.BaseField field, object val)
            {
                return _Test(field, "=", val);
            }

            public TagNavigator_TestPath _Test(Schema.TagNavigator_Test.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new TagNavigator_TestPath(this.path, "_Test", field + comp + literal + safestring + literal);
            }

            public TagNavigator_TestPath _Test(params Schema.TagNavigator_Test.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new TagNavigator_TestPath(this.path, "_Test", pred[0].Text);
                string pred2 = "";
                foreach (Schema.TagNavigator_Test.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new TagNavigator_TestPath(this.path, "_Test", pred2);
            }
            /// <summary>
            /// Test2 steps end here: TagNavigatorTest2Path offers Where and ParentPath but no
            /// further navigation.
            /// </summary>
            public TagNavigatorTest2Path Test2()
            {
                return new TagNavigatorTest2Path(this.path, "Test2", "");
            }

            public TagNavigatorTest2Path Test2(string predicate)
            {
                return new TagNavigatorTest2Path(this.path, "Test2", predicate);
            }
            public TagNavigatorTest2Path Test2(Schema.TagNavigatorTest2.BaseField field, object val)
            {
                return Test2(field, "=", val);
            }

            public TagNavigatorTest2Path Test2(Schema.TagNavigatorTest2.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new TagNavigatorTest2Path(this.path, "Test2", field + comp + literal + safestring + literal);
            }

            public TagNavigatorTest2Path Test2(params Schema.TagNavigatorTest2.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new TagNavigatorTest2Path(this.path, "Test2", pred[0].Text);
                string pred2 = "";
                foreach (Schema.TagNavigatorTest2.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new TagNavigatorTest2Path(this.path, "Test2", pred2);
            }
#endregion
        }
    }
}
