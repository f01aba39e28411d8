/*
 * Builds slash-separated element paths with bracketed predicates, one class per schema element
 * type, each keeping its text in the inherited path field. Navigation methods append "/Node" plus
 * an optional "[predicate]" to the current text and return an object of the child's path type, so
 * calls chain from parent to child. Where copies the object through Clone and then adds or merges
 * one field comparison, which leaves the original unchanged. FromTransactionContext builds a typed
 * path from the ambient transaction context instead, by compiling its invocation expression and
 * resolving it against the context's schema and element type.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ZenriNex;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;

    /// <summary>
    /// Path builder class.  This class contains all the types of XML paths available
    /// to use.  Each path is defined as a C# class of the same type as the SPART XML
    /// element for which you can use it.
    /// </summary>
    public partial class PathBuilder
    {
		public partial class _AssignedToPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Adds a _OrgUnits step under this path, with caller-written predicate text put inside
			/// brackets as given. For example, path "/r/_AssignedTo" with "x=1" gives
			/// "/r/_AssignedTo/_OrgUnits[x=1]". A null or empty predicate leaves out the brackets.
			/// </summary>
			public _OrgUnitsPath _OrgUnits(string predicate)
			{
				return new _OrgUnitsPath(path, "_OrgUnits", predicate);
			}
			/// <summary>
			/// Shorthand for the three-argument overload with the comparison fixed to "=".
			/// </summary>
			public _OrgUnitsPath _OrgUnits(_OrgUnits.BaseField field, Object val)
			{
				return this._OrgUnits(field, "=", val);
			}
			public _OrgUnitsPath _OrgUnits(_OrgUnits.BaseField field, string comp, Object val)
			{
				// Only strings, DateTime, CPathExpression and ICeliumPathWrapper values are
				// wrapped in double quotes. Numbers, booleans and any other type go in bare, so
				// field F with 5 becomes F=5 but with "5" becomes F="5".
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Each embedded double quote is prefixed with a backslash so it does not end the
				// quoted literal: a"b becomes a\"b.
				string valAsString = val.ToString().Replace("\"", "\\\"");
				// The predicate is built without brackets because the child constructor adds them.
				// For example, field F, comparison ">" and 10 give F>10, and the step becomes
				// _OrgUnits[F>10].
				string pred = field + comp + quote + valAsString + quote;
				return new _OrgUnitsPath(path, "_OrgUnits", pred);
			}
			public _OrgUnitsPath _OrgUnits(params _OrgUnits.Predicate[] pred)
			{
				// With exactly one predicate its Text is used as is, so no joining is needed.
				if (pred.Length == 1)
					return new _OrgUnitsPath(path, "_OrgUnits", pred[0].Text);
				string predTxt = "";
				// Two or more predicates are joined with ", " inside a single bracket pair. A, B
				// and C give "A, B, C". An empty array leaves predTxt as "", so the constructor
				// adds a bare _OrgUnits step with no brackets.
				foreach (_OrgUnits.Predicate p in pred)
					predTxt += (predTxt != "" ? ", " : "") + p.Text;
				return new _OrgUnitsPath(path, "_OrgUnits", predTxt);
			}
		}

		/// <summary>
		/// Path wrapper for _ViewBy elements. The XmlType attribute ties it to that XML type name
		/// for serialization. Its state is only the inherited path string, which the members below
		/// read and rewrite.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_ViewBy")]
		public class _ViewByPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the path of this same instance and returns it so the call can be chained.
			/// Clone depends on this to load the copied text into a fresh object.
			/// </summary>
			public _ViewByPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public _ViewByPath()
				: base()
			{
			}
			/// <summary>
			/// Joins previousPath and newNode with "/" and then appends the predicate in brackets
			/// when it is non-empty. For example, ("/a", "b", "k=2") gives "/a/b[k=2]", and ("/a",
			/// "b", null) gives "/a/b".
			/// </summary>
			public _ViewByPath(string previousPath, string newNode, string predicate)
				: base()
			{
				// An empty newNode discards previousPath and leaves path as "". Clone uses this to
				// start from a blank object.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			/// <summary>
			/// Creates a blank instance and copies the current text into it, so later edits such as
			/// Where never change this object. Strings are immutable, so sharing the text is
			/// enough.
			/// </summary>
			public _ViewByPath Clone()
			{
				return new _ViewByPath("", "", null).SetPath(path);
			}
			/// <summary>
			/// Order matters. The invocation expression is compiled first, then the schema is
			/// looked up by the context's URI, then the complex type by the context's type name.
			/// ExtractPath then resolves the expression from the schema root toward that type and
			/// returns it as this path class. All three inputs come from the shared
			/// Utility.TransactionContext, so it must be set before this call.
			/// </summary>
			public static _ViewByPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<_ViewByPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					// The search for "/" starts at index 1 so that a leading slash alone does not
					// count as having a parent. For example, "/a/b/c" finds "/" at 2 and cuts at
					// the last "/" (index 4), giving "/a/b". "/a" finds none after index 0 and
					// returns null.
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public _ViewByPath Where(_ViewBy.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Adds one comparison to the last step of a copy of this path. If that step already
			/// ends in "]", the closing bracket is replaced with ", " so the new condition joins
			/// the same bracket. Otherwise a new bracket is opened.
			/// </summary>
			public _ViewByPath Where(_ViewBy.BaseField field, string comp, Object val)
			{
				_ViewByPath newP = Clone();
				// Example: "/a/b[x=1]" with field F, "=", 3 becomes "/a/b[x=1, F=3]". "/a/b" with
				// the same arguments becomes "/a/b[F=3]".
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// A null value is written as the bare word null instead of an empty quoted string,
				// so field F with null gives F=null. Non-null values get the same quoting and
				// escaping as the child-step overloads.
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
		}

		/// <summary>
		/// Path wrapper for _Reminders elements. It has the same construction, cloning, parent and
		/// Where behaviour as _ViewByPath, and it can also step down to _OrgUnits children.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_Reminders")]
		public class _RemindersPath : BasePath, ICeliumPathWrapper
		{
			public _RemindersPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public _RemindersPath()
				: base()
			{
			}
			public _RemindersPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public _RemindersPath Clone()
			{
				return new _RemindersPath("", "", null).SetPath(path);
			}
			public static _RemindersPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<_RemindersPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public _RemindersPath Where(_Reminders.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Same merge-or-open bracket logic as the other Where methods, applied to a clone so
			/// the receiver keeps its text.
			/// </summary>
			public _RemindersPath Where(_Reminders.BaseField field, string comp, Object val)
			{
				_RemindersPath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
			/// <summary>
			/// Passes "" as the predicate, so the result is a plain "/_OrgUnits" step with no
			/// brackets.
			/// </summary>
			public _OrgUnitsPath _OrgUnits()
			{
				return new _OrgUnitsPath(path, "_OrgUnits", "");
			}
			public _OrgUnitsPath _OrgUnits(string predicate)
			{
				return new _OrgUnitsPath(path, "_OrgUnits", predicate);
			}
			public _OrgUnitsPath _OrgUnits(_OrgUnits.BaseField field, Object val)
			{
				return this._OrgUnits(field, "=", val);
			}
			/// <summary>
			/// Builds the child predicate the same way as the matching _AssignedToPath overload:
			/// quoting by value type and backslash-escaping embedded quotes.
			/// </summary>
			public _OrgUnitsPath _OrgUnits(_OrgUnits.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val.ToString().Replace("\"", "\\\"");
				string pred = field + comp + quote + valAsString + quote;
				return new _OrgUnitsPath(path, "_OrgUnits", pred);
			}
			/// <summary>
			/// Several predicates are joined with ", " in one bracket pair. Zero predicates produce
			/// a bare step.
			/// </summary>
			public _OrgUnitsPath _OrgUnits(params _OrgUnits.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new _OrgUnitsPath(path, "_OrgUnits", pred[0].Text);
				string predTxt = "";
				foreach (_OrgUnits.Predicate p in pred)
					predTxt += (predTxt != "" ? ", " : "") + p.Text;
				return new _OrgUnitsPath(path, "_OrgUnits", predTxt);
			}
		}

		/// <summary>
		/// Path wrapper for _OrgUnits elements, returned by the child-step methods of
		/// _AssignedToPath and _RemindersPath. Those methods reach it through the three-argument
		/// constructor, and further conditions can then be added with Where.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_OrgUnits")]
		public class _OrgUnitsPath : BasePath, ICeliumPathWrapper
		{
			public _OrgUnitsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public _OrgUnitsPath()
				: base()
			{
			}
			/// <summary>
			/// Called by the parent wrappers with their own path as previousPath. For example,
			/// "/r/_Reminders" with predicate "" gives "/r/_Reminders/_OrgUnits".
			/// </summary>
			public _OrgUnitsPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public _OrgUnitsPath Clone()
			{
				return new _OrgUnitsPath("", "", null).SetPath(path);
			}
			public static _OrgUnitsPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<_OrgUnitsPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public _OrgUnitsPath Where(_OrgUnits.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Because the clone is edited, calling Where twice on the same receiver gives two
			/// independent results, each with one condition added.
			/// </summary>
			public _OrgUnitsPath Where(_OrgUnits.BaseField field, string comp, Object val)
			{
				_OrgUnitsPath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
		}

        /// <summary>
        /// Path wrapper for Bookmark elements. It follows the same rules as the others: the path
        /// text lives in the base class, and Where returns a modified copy.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Bookmark")]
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
            /// An empty newNode gives an empty path whatever previousPath holds. A non-empty
            /// predicate is bracketed after the node.
            /// </summary>
            public BookmarkPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            public BookmarkPath Clone()
            {
                return new BookmarkPath("", "", null).SetPath(path);
            }
            public static BookmarkPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<BookmarkPath>(expr, schema, schema.Root, ct);
            }
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else
                        return null;
                }
            }

            public BookmarkPath Where(Bookmark.BaseField field, Object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Appends one Bookmark field comparison inside the last bracket pair of a copy. For
            /// example, "/x/Bookmark" with F "!=" "q" gives "/x/Bookmark[F!=\"q\"]".
            /// </summary>
            public BookmarkPath Where(Bookmark.BaseField field, string comp, Object val)
            {
                BookmarkPath newP = Clone();
                if (newP.path.EndsWith("]"))
                    newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
                else
                    newP.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
                return newP;
            }
        }	
		
        /// <summary>
        /// Path wrapper for Dbf__RatingInput elements, with the same members and string rules as
        /// the wrappers above.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Dbf__RatingInput")]
        public class Dbf__RatingInputPath : BasePath, ICeliumPathWrapper
        {
            public Dbf__RatingInputPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }
            public Dbf__RatingInputPath()
                : base()
            {
            }
            public Dbf__RatingInputPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            public Dbf__RatingInputPath Clone()
            {
                return new Dbf__RatingInputPath("", "", null).SetPath(path);
            }
            /// <summary>
            /// Reads all of its input from the ambient transaction context, so the result depends
            /// on which invocation is current when it is called.
            /// </summary>
            public static Dbf__RatingInputPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<Dbf__RatingInputPath>(expr, schema, schema.Root, ct);
            }
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else
                        return null;
                }
            }

            public Dbf__RatingInputPath Where(Dbf__RatingInput.BaseField field, Object val)
            {
                return Where(field, "=", val);
            }
            public Dbf__RatingInputPath Where(Dbf__RatingInput.BaseField field, string comp, Object val)
            {
                Dbf__RatingInputPath newP = Clone();
                if (newP.path.EndsWith("]"))
                    newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
                else
                    newP.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
                return newP;
            }
        }

		/// <summary>
		/// Path wrapper for _Dbf_VersionsCheckIn elements, following the same path-building rules.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_Dbf_VersionsCheckIn")]
		public class _Dbf_VersionsCheckInPath : BasePath, ICeliumPathWrapper
		{
			public _Dbf_VersionsCheckInPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public _Dbf_VersionsCheckInPath()
				: base()
			{
			}
			public _Dbf_VersionsCheckInPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public _Dbf_VersionsCheckInPath Clone()
			{
				return new _Dbf_VersionsCheckInPath("", "", null).SetPath(path);
			}
			public static _Dbf_VersionsCheckInPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<_Dbf_VersionsCheckInPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					// A path with no "/" after its first character has no parent, and null is
					// returned instead of an empty string.
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public _Dbf_VersionsCheckInPath Where(_Dbf_VersionsCheckIn.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			public _Dbf_VersionsCheckInPath Where(_Dbf_VersionsCheckIn.BaseField field, string comp, Object val)
			{
				_Dbf_VersionsCheckInPath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
		}

		/// <summary>
		/// Path wrapper for the OptionalServerDetails child element. BL__CreateFormsandWorkflowPath
		/// creates it through its OptionalServerDetails methods.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__CreateFormsandWorkflowOptionalServerDetails")]
		public class BL__CreateFormsandWorkflowOptionalServerDetailsPath : BasePath, ICeliumPathWrapper
		{
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath()
				: base()
			{
			}
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath Clone()
			{
				return new BL__CreateFormsandWorkflowOptionalServerDetailsPath("", "", null).SetPath(path);
			}
			public static BL__CreateFormsandWorkflowOptionalServerDetailsPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__CreateFormsandWorkflowOptionalServerDetailsPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public BL__CreateFormsandWorkflowOptionalServerDetailsPath Where(BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Adds a condition on this element's fields. A trailing "]" means a condition already
			/// exists, and the new one is joined to it with ", ".
			/// </summary>
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath Where(BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field, string comp, Object val)
			{
				BL__CreateFormsandWorkflowOptionalServerDetailsPath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
		}

		/// <summary>
		/// Path wrapper for BL__CreateFormsandWorkflow elements. Beyond the common members, it can
		/// step down to its OptionalServerDetails child.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__CreateFormsandWorkflow")]
		public class BL__CreateFormsandWorkflowPath : BasePath, ICeliumPathWrapper
		{
			public BL__CreateFormsandWorkflowPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public BL__CreateFormsandWorkflowPath()
				: base()
			{
			}
			public BL__CreateFormsandWorkflowPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public BL__CreateFormsandWorkflowPath Clone()
			{
				return new BL__CreateFormsandWorkflowPath("", "", null).SetPath(path);
			}
			public static BL__CreateFormsandWorkflowPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__CreateFormsandWorkflowPath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public BL__CreateFormsandWorkflowPath Where(BL__CreateFormsandWorkflow.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			public BL__CreateFormsandWorkflowPath Where(BL__CreateFormsandWorkflow.BaseField field, string comp, Object val)
			{
				BL__CreateFormsandWorkflowPath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
			/// <summary>
			/// Appends "/OptionalServerDetails" with no brackets, because the predicate passed is
			/// empty.
			/// </summary>
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath OptionalServerDetails()
			{
				return new BL__CreateFormsandWorkflowOptionalServerDetailsPath(path, "OptionalServerDetails", "");
			}
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath OptionalServerDetails(string predicate)
			{
				return new BL__CreateFormsandWorkflowOptionalServerDetailsPath(path, "OptionalServerDetails", predicate);
			}
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath OptionalServerDetails(BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field, Object val)
			{
				return this.OptionalServerDetails(field, "=", val);
			}
			/// <summary>
			/// Builds the bracket text as field, comparison and the quoted or bare value. For
			/// example, F, "=", 7 gives ".../OptionalServerDetails[F=7]".
			/// </summary>
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath OptionalServerDetails(BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val.ToString().Replace("\"", "\\\"");
				string pred = field + comp + quote + valAsString + quote;
				return new BL__CreateFormsandWorkflowOptionalServerDetailsPath(path, "OptionalServerDetails", pred);
			}
			/// <summary>
			/// One predicate is used directly. Several are joined with ", ", and none produces a
			/// step without brackets.
			/// </summary>
			public BL__CreateFormsandWorkflowOptionalServerDetailsPath OptionalServerDetails(params BL__CreateFormsandWorkflowOptionalServerDetails.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new BL__CreateFormsandWorkflowOptionalServerDetailsPath(path, "OptionalServerDetails", pred[0].Text);
				string predTxt = "";
				foreach (BL__CreateFormsandWorkflowOptionalServerDetails.Predicate p in pred)
					predTxt += (predTxt != "" ? ", " : "") + p.Text;
				return new BL__CreateFormsandWorkflowOptionalServerDetailsPath(path, "OptionalServerDetails", predTxt);
			}
		}

		/// <summary>
		/// Path wrapper for BL__InstallApplicationandCustomize elements. It has the common
		/// construction, clone, parent, context and Where members.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__InstallApplicationandCustomize")]
		public class BL__InstallApplicationandCustomizePath : BasePath, ICeliumPathWrapper
		{
			public BL__InstallApplicationandCustomizePath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public BL__InstallApplicationandCustomizePath()
				: base()
			{
			}
			public BL__InstallApplicationandCustomizePath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			public BL__InstallApplicationandCustomizePath Clone()
			{
				return new BL__InstallApplicationandCustomizePath("", "", null).SetPath(path);
			}
			public static BL__InstallApplicationandCustomizePath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__InstallApplicationandCustomizePath>(expr, schema, schema.Root, ct);
			}
			public string ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));
					else
						return null;
				}
			}

			public BL__InstallApplicationandCustomizePath Where(BL__InstallApplicationandCustomize.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Works on a clone, so the receiving path keeps its text after the call.
			/// </summary>
			public BL__InstallApplicationandCustomizePath Where(BL__InstallApplicationandCustomize.BaseField field, string comp, Object val)
			{
				BL__InstallApplicationandCustomizePath newP = Clone();
				if (newP.path.EndsWith("]"))
					newP.path = newP.path.Substring(0, newP.path.Length - 1) + ", ";
				else
					newP.path += "[";
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string valAsString = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newP.path += field + comp + (val == null ? "null" : quote + valAsString + quote) + "]";
				return newP;
			}
		}

		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__SetAdminPassword")]
		public partial class BL__SetAdminPasswordPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Path wrapper for BL__SetAdminPassword elements, declared partial. It provides
			/// SetPath, the two constructors and Clone.
			/// </summary>
			public BL__SetAdminPasswordPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
			public BL__SetAdminPasswordPath()
				: base()
			{
			}
			/// <summary>
			/// Follows the same rule as the other wrappers: "" as newNode yields an empty path, and
			/// a non-empty predicate is added in brackets.
			/// </summary>
			public BL__SetAdminPasswordPath(string previousPath, string newNode, string predicate)
				: base()
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			/// <summary>
			/// Returns an independent object with the same path text, using the blank-then-SetPath
			/// pattern.
			/// </summary>
			public BL__SetAdminPasswordPath Clone()
			{
				return new BL__SetAdminPasswordPath("", "", null).SetPath(path);
			}
		}
    }
}
