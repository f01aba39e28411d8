    /*
     * Builds path-expression strings for a family of schema element types by chaining typed steps.
     * Each nested path class keeps one string in the path field inherited from BasePath. A child
     * step returns a new object of the child's path class, whose constructor appends "/Node" and
     * an optional "[predicate]" to the parent's string. Where returns a clone with one more
     * condition inside the last bracket. FieldDefinitionFTRoutePath steps to CustomUserGroup,
     * Conditions, ApproverFields and Scripts, and FieldDefinitionEventPath steps to
     * FieldConditions. Steps never change the object they are called on, so one prefix can feed
     * several branches, while SetPath is the one member that overwrites a path in place.
     */
    using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[global::ZenriNex.CeliumGeneratedAttribute]
	public partial class PathBuilder
	{
		/// <summary>
		/// The outer class holds no state of its own; its nested path classes do all the work, and
		/// each can be created directly without an instance of this class.
		/// </summary>
		public PathBuilder() {}

		/// <summary>
		/// Path wrapper for the FieldDefinitionFTRouteCustomUserGroup element, reached from
		/// FieldDefinitionFTRoutePath.CustomUserGroup. It is a leaf here: besides cloning and
		/// parent lookup it only offers Where, which narrows the last step with conditions.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRouteCustomUserGroup")]
		public class FieldDefinitionFTRouteCustomUserGroupPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the path string in place and returns the same object, not a copy, so a
			/// chained call changes the receiver. Clone relies on this to load a fresh object with
			/// an existing path.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Sets no path here. XmlSerializer needs a public parameterless constructor to create
			/// a type, and the XmlType attribute above ties this class to XML serialization.
			/// </summary>
			public FieldDefinitionFTRouteCustomUserGroupPath() {}
			/// <summary>
			/// Builds the path from the parent's path. An empty newNode discards previousPath and
			/// yields "", which Clone uses to get a blank object. Otherwise the node is joined with
			/// a slash. A null or empty predicate adds no brackets. Example: previousPath "/Route",
			/// newNode "CustomUserGroup", predicate "Id=3" gives "/Route/CustomUserGroup[Id=3]".
			/// The predicate is inserted as given, without quoting or escaping.
			/// </summary>
			public FieldDefinitionFTRouteCustomUserGroupPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Passing "" as the node makes the constructor produce an empty path, and SetPath then
			/// copies this object's string. Strings are immutable, so sharing the reference is
			/// enough to keep the copy independent.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath Clone()
			{
				return (new PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Rebuilds a typed path from the ambient transaction context. First it compiles the
			/// invocation path expression. Then it looks up the schema by its URI through the
			/// application host, and only after that can the complex type be found by name inside
			/// that schema. Finally BasePath.ExtractPath receives the expression, the schema, its
			/// root and the type.
			/// </summary>
			public static PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Drops the last "/step" and returns the path of the enclosing element. The search
			/// starts at index 1, so a leading slash alone does not count. "/Route/CustomUserGroup"
			/// gives "/Route", while "/Route" has no slash after index 0 and gives null. The cut is
			/// made at the last slash anywhere in the string.
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// Shorthand for the three-argument Where with "=" as the comparison.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Adds one condition to a copy of this path, leaving the receiver unchanged. If the
			/// path already ends in "]", the closing bracket is replaced by ", " so the new
			/// condition joins the same bracket. Otherwise a new "[" is opened. Example: "/R" with
			/// (Name, "=", "x") gives "/R[Name=\"x\"]", and a further (Count, "&gt;", 5) gives
			/// "/R[Name=\"x\", Count&gt;5]". The comparison string is inserted verbatim.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				// Strings, DateTime values, compiled path expressions and path wrappers are
				// wrapped in double quotes. Any other type, such as a number or bool, goes in bare
				// through its ToString.
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				// Embedded double quotes are escaped with a backslash so they cannot end the
				// quoted literal early: a"b becomes a\"b. A null value skips ToString entirely.
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				// A null value is written as the bare word null, never quoted, whatever quoting lq
				// chose. The field comes in through its explicit string conversion.
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionFTRouteConditions, reached from
		/// FieldDefinitionFTRoutePath.Conditions. Like the other leaf wrappers, it only offers
		/// Where for narrowing.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRouteConditions")]
		public class FieldDefinitionFTRouteConditionsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Mutates and returns this same object; Clone depends on that to fill a blank copy.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteConditionsPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Creates an object without touching path, as XmlSerializer requires for the
			/// serializable type named in XmlType.
			/// </summary>
			public FieldDefinitionFTRouteConditionsPath() {}
			/// <summary>
			/// An empty newNode yields "" and ignores previousPath. Otherwise the result is
			/// previousPath + "/" + newNode, with "[predicate]" added only when the predicate is
			/// neither null nor empty. For example, "/Route" plus "Conditions" and "" gives
			/// "/Route/Conditions".
			/// </summary>
			public FieldDefinitionFTRouteConditionsPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Builds an empty instance and copies this path into it, so a later Where on the copy
			/// cannot alter this object.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteConditionsPath Clone()
			{
				return (new PathBuilder.FieldDefinitionFTRouteConditionsPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Resolves the transaction context in a fixed order: compile the invocation
			/// expression, find the schema by URI, find the complex type within that schema, then
			/// let BasePath.ExtractPath build an instance of this class.
			/// </summary>
			public static PathBuilder.FieldDefinitionFTRouteConditionsPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionFTRouteConditionsPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Returns everything before the last slash, or null when no slash follows the first
			/// character. For example, "/Route/Conditions[Id=1]" gives "/Route".
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// Equality form of Where; it delegates with "=".
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Works on a clone. A trailing "]" is reopened with ", " so conditions accumulate in
			/// one bracket, and otherwise "[" is opened. Quoted types get double quotes and inner
			/// quotes are backslash-escaped. Null becomes the bare word null, and the bracket is
			/// closed again at the end.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionFTRouteScripts, reached from
		/// FieldDefinitionFTRoutePath.Scripts. It offers Where but no further child steps.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRouteScripts")]
		public class FieldDefinitionFTRouteScriptsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Assigns the path in place and returns this object for chaining.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteScriptsPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Parameterless constructor for XmlSerializer; it leaves path as BasePath sets it.
			/// </summary>
			public FieldDefinitionFTRouteScriptsPath() {}
			/// <summary>
			/// Joins previousPath and newNode with "/" and appends "[predicate]" when one is given.
			/// An empty newNode resets the path to "" instead. For example, "/Route", "Scripts",
			/// "Name=\"a\"" gives "/Route/Scripts[Name=\"a\"]".
			/// </summary>
			public FieldDefinitionFTRouteScriptsPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Returns an independent copy carrying the same path string.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRouteScriptsPath Clone()
			{
				return (new PathBuilder.FieldDefinitionFTRouteScriptsPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Same lookup chain as in the other wrappers: the compiled invocation expression, the
			/// schema found by URI, and the complex type found by name in that schema are passed
			/// with the schema root to ExtractPath.
			/// </summary>
			public static PathBuilder.FieldDefinitionFTRouteScriptsPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionFTRouteScriptsPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Because the search starts after index 0, a one-step path such as "/Scripts" yields
			/// null rather than "".
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// Delegates with "=" as the comparison.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Clones, then merges the new condition into an existing trailing bracket or opens a
			/// new one. The value is quoted only for string-like types, quotes inside it are
			/// escaped, and null is written unquoted.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionFTRoute. Unlike the leaf wrappers, it carries child
		/// steps for four nested elements, each returning the child's own path class built from
		/// this object's current path.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRoute")]
		public class FieldDefinitionFTRoutePath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Replaces the path in place and returns this object.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRoutePath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Parameterless constructor needed by XmlSerializer; it does not set path.
			/// </summary>
			public FieldDefinitionFTRoutePath() {}
			/// <summary>
			/// Produces previousPath + "/" + newNode, or "" when newNode is empty. A non-empty
			/// predicate is then added in brackets.
			/// </summary>
			public FieldDefinitionFTRoutePath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Copies the current path into a fresh instance created blank through the empty-node
			/// constructor.
			/// </summary>
			public PathBuilder.FieldDefinitionFTRoutePath Clone()
			{
				return (new PathBuilder.FieldDefinitionFTRoutePath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Compiles the invocation expression from the transaction context and resolves the
			/// schema by URI before the complex type, because the type is looked up inside that
			/// schema. ExtractPath then turns these into a path of this class.
			/// </summary>
			public static PathBuilder.FieldDefinitionFTRoutePath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionFTRoutePath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Trims the final step. "/Route" gives null, and "/A/Route" gives "/A".
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// "=" shorthand for the three-argument Where.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRoute.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Adds a condition to a copy: a trailing "]" is turned into ", " to extend the
			/// bracket, or else "[" starts one. Example: "/Route" with (Id, "=", 7) gives
			/// "/Route[Id=7]", with 7 unquoted because it is not a string-like type.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRoute.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}

			/// <summary>
			/// Steps to the CustomUserGroup child with no predicate; the empty predicate adds no
			/// brackets.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath CustomUserGroup()
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath(path, "CustomUserGroup", ""));
			}
			/// <summary>
			/// The predicate text is placed between brackets exactly as passed. A null or empty
			/// string gives an unfiltered step.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath CustomUserGroup(String predicate)
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath(path, "CustomUserGroup", predicate));
			}						
			/// <summary>
			/// Single-condition child step using "=" as the comparison.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath CustomUserGroup(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.BaseField field, object val)
			{
				return CustomUserGroup(field, "=", val);
			}
			/// <summary>
			/// Builds the predicate as field + comp + value and passes it to the child constructor,
			/// which adds the brackets. Quoting and quote escaping follow the same rules as Where.
			/// Example: (Name, "=", "Admins") gives "/…/CustomUserGroup[Name=\"Admins\"]".
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath CustomUserGroup(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.BaseField field, String comp, object val)
			{
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				// Here ToString is called directly, with no branch for a null value, unlike Where.
				string eVal = val.ToString().Replace("\"", "\\\"");
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath(path, "CustomUserGroup", (string)field + comp + lq + eVal + lq));
			}
			/// <summary>
			/// Combines already-built predicates. A single predicate's Text is used as is, and
			/// several are joined with ", " into one bracket. An empty array leaves predStr as "",
			/// so the step carries no brackets.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath CustomUserGroup(params global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath(path, "CustomUserGroup", pred[0].Text));
				}

				String predStr = "";
				foreach (global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup.Predicate p in pred)
				{
					// The separator goes in only once predStr is non-empty, so the joined text
					// never starts with a comma. For example, Texts "A=1" and "B=2" give "A=1,
					// B=2".
					predStr += (predStr != "" ? ", " : "") + p.Text;
				}

				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath(path, "CustomUserGroup", predStr));
			}

			/// <summary>
			/// Steps to Conditions without a predicate.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Conditions()
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath(path, "Conditions", ""));
			}
			/// <summary>
			/// Inserts the raw predicate text in brackets, or none if it is null or empty.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Conditions(String predicate)
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath(path, "Conditions", predicate));
			}						
			/// <summary>
			/// Equality shortcut for the field, comparison and value overload.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Conditions(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.BaseField field, object val)
			{
				return Conditions(field, "=", val);
			}
			/// <summary>
			/// The value is quoted for string-like types and its inner quotes are escaped. The
			/// whole condition becomes the child's bracketed predicate.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Conditions(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.BaseField field, String comp, object val)
			{
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = val.ToString().Replace("\"", "\\\"");
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath(path, "Conditions", (string)field + comp + lq + eVal + lq));
			}
			/// <summary>
			/// One predicate is used directly; otherwise all Texts are joined with ", ", and zero
			/// predicates produce an unbracketed step.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath Conditions(params global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath(path, "Conditions", pred[0].Text));
				}

				String predStr = "";
				foreach (global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions.Predicate p in pred)
				{
					predStr += (predStr != "" ? ", " : "") + p.Text;
				}

				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath(path, "Conditions", predStr));
			}

			/// <summary>
			/// Steps to the ApproverFields element, typed as FieldDefinitionPath. No predicate is
			/// given, so no brackets are added.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ApproverFields()
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath(path, "ApproverFields", ""));
			}
			/// <summary>
			/// Raw predicate text for the ApproverFields step.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ApproverFields(String predicate)
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath(path, "ApproverFields", predicate));
			}						
			/// <summary>
			/// Uses "=" for the single ApproverFields condition.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ApproverFields(global::BribeNia.DbFramework.Schema.FieldDefinition.BaseField field, object val)
			{
				return ApproverFields(field, "=", val);
			}
			/// <summary>
			/// Formats field, comparison and the possibly quoted, escaped value into the
			/// ApproverFields predicate.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ApproverFields(global::BribeNia.DbFramework.Schema.FieldDefinition.BaseField field, String comp, object val)
			{
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = val.ToString().Replace("\"", "\\\"");
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath(path, "ApproverFields", (string)field + comp + lq + eVal + lq));
			}
			/// <summary>
			/// Joins the FieldDefinition predicates with ", " when there are several. An empty
			/// array gives no brackets.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ApproverFields(params global::BribeNia.DbFramework.Schema.FieldDefinition.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath(path, "ApproverFields", pred[0].Text));
				}

				String predStr = "";
				foreach (global::BribeNia.DbFramework.Schema.FieldDefinition.Predicate p in pred)
				{
					predStr += (predStr != "" ? ", " : "") + p.Text;
				}

				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath(path, "ApproverFields", predStr));
			}

			/// <summary>
			/// Steps to Scripts with no filter.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Scripts()
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath(path, "Scripts", ""));
			}
			/// <summary>
			/// Scripts step with a caller-written predicate, inserted unchanged.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Scripts(String predicate)
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath(path, "Scripts", predicate));
			}						
			/// <summary>
			/// Equality shortcut for the Scripts condition.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Scripts(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.BaseField field, object val)
			{
				return Scripts(field, "=", val);
			}
			/// <summary>
			/// Builds the Scripts predicate from field, comparison and value, quoting only
			/// string-like values and escaping their double quotes.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Scripts(global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.BaseField field, String comp, object val)
			{
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = val.ToString().Replace("\"", "\\\"");
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath(path, "Scripts", (string)field + comp + lq + eVal + lq));
			}
			/// <summary>
			/// A single Scripts predicate is used directly; several are comma-joined into one
			/// bracket.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath Scripts(params global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath(path, "Scripts", pred[0].Text));
				}

				String predStr = "";
				foreach (global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts.Predicate p in pred)
				{
					predStr += (predStr != "" ? ", " : "") + p.Text;
				}

				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath(path, "Scripts", predStr));
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionFTFormSettings. In this class set only Where narrows it,
		/// and none of the other wrappers here steps into it.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTFormSettings")]
		public class FieldDefinitionFTFormSettingsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// In-place setter returning this object; Clone uses it on a blank instance.
			/// </summary>
			public PathBuilder.FieldDefinitionFTFormSettingsPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Leaves path unset, so XmlSerializer can create the type.
			/// </summary>
			public FieldDefinitionFTFormSettingsPath() {}
			/// <summary>
			/// "" for an empty node; otherwise the parent path plus "/" and the node, then an
			/// optional "[predicate]".
			/// </summary>
			public FieldDefinitionFTFormSettingsPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// New blank instance loaded with this path, giving Where a copy it can change.
			/// </summary>
			public PathBuilder.FieldDefinitionFTFormSettingsPath Clone()
			{
				return (new PathBuilder.FieldDefinitionFTFormSettingsPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Reads the invocation expression, schema URI and complex-type name from the
			/// transaction context in that order, then builds this path class through ExtractPath.
			/// </summary>
			public static PathBuilder.FieldDefinitionFTFormSettingsPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionFTFormSettingsPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Cuts at the last slash, but only when a slash exists beyond the first character;
			/// otherwise it returns null.
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// Delegates to the comparison overload with "=".
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTFormSettings.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Copy, then extend or open the bracket. DateTime values are quoted like strings,
			/// numbers stay bare, and null becomes the unquoted word null.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionFTFormSettings.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionEventFieldConditions, reached from
		/// FieldDefinitionEventPath.FieldConditions. Only Where refines it.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionEventFieldConditions")]
		public class FieldDefinitionEventFieldConditionsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets the path on this object and returns it.
			/// </summary>
			public PathBuilder.FieldDefinitionEventFieldConditionsPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Parameterless constructor kept for XmlSerializer; path is not assigned here.
			/// </summary>
			public FieldDefinitionEventFieldConditionsPath() {}
			/// <summary>
			/// Example: "/Event", "FieldConditions", null gives "/Event/FieldConditions", since a
			/// null predicate adds no brackets.
			/// </summary>
			public FieldDefinitionEventFieldConditionsPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Independent copy with the same path text.
			/// </summary>
			public PathBuilder.FieldDefinitionEventFieldConditionsPath Clone()
			{
				return (new PathBuilder.FieldDefinitionEventFieldConditionsPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Context lookup: the compiled expression, then the schema by URI, then the complex
			/// type within that schema, then ExtractPath for this class.
			/// </summary>
			public static PathBuilder.FieldDefinitionEventFieldConditionsPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionEventFieldConditionsPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// "/Event/FieldConditions" gives "/Event", and a single "/Event" gives null.
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// "=" form of Where.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Each call adds one condition to a clone, so conditions on the same step collect in
			/// one comma-separated bracket instead of stacking brackets.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}
		}

		/// <summary>
		/// Path wrapper for FieldDefinitionEvent. It offers the FieldConditions child steps in
		/// addition to Where.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionEvent")]
		public class FieldDefinitionEventPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites this object's path and returns it.
			/// </summary>
			public PathBuilder.FieldDefinitionEventPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// XmlSerializer-compatible constructor that leaves path untouched.
			/// </summary>
			public FieldDefinitionEventPath() {}
			/// <summary>
			/// Appends "/newNode" to previousPath and an optional bracketed predicate. An empty
			/// newNode yields "" regardless of previousPath.
			/// </summary>
			public FieldDefinitionEventPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Copy used by Where so that the receiver's path never changes.
			/// </summary>
			public PathBuilder.FieldDefinitionEventPath Clone()
			{
				return (new PathBuilder.FieldDefinitionEventPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Same four-step resolution from the transaction context, ending in ExtractPath typed
			/// to FieldDefinitionEventPath.
			/// </summary>
			public static PathBuilder.FieldDefinitionEventPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionEventPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Returns the text before the last slash when there is more than one step, else null.
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
			/// <summary>
			/// Equality shortcut for Where.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionEvent.BaseField field, object val)
			{
				return Where(field, "=", val);
			}			

			/// <summary>
			/// Clones this path, merges the condition into the trailing bracket or opens one,
			/// quotes string-like values with escaped inner quotes, and writes null bare.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventPath Where(global::BribeNia.DbFramework.Schema.FieldDefinitionEvent.BaseField field, String comp, object val)
			{
				global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventPath ret = this.Clone();
				
				if (ret.path.EndsWith("]"))
				{
					ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
				}
				else
				{
					ret.path = ret.path + "[";
				}

				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				ret.path = ret.path + (string)field + comp + (val == null ? "null" : lq + eVal + lq) + "]";

				return ret;
			}

			/// <summary>
			/// FieldConditions step with no predicate.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath FieldConditions()
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath(path, "FieldConditions", ""));
			}
			/// <summary>
			/// FieldConditions step whose predicate text is inserted unchanged.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath FieldConditions(String predicate)
			{
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath(path, "FieldConditions", predicate));
			}						
			/// <summary>
			/// "=" shorthand for a single FieldConditions condition.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath FieldConditions(global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.BaseField field, object val)
			{
				return FieldConditions(field, "=", val);
			}
			/// <summary>
			/// Builds field + comp + value as the FieldConditions predicate, quoting strings,
			/// DateTime values, expressions and wrappers.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath FieldConditions(global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.BaseField field, String comp, object val)
			{
				string lq = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
				string eVal = val.ToString().Replace("\"", "\\\"");
				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath(path, "FieldConditions", (string)field + comp + lq + eVal + lq));
			}
			/// <summary>
			/// One predicate is passed through; more are joined with ", ", and none gives an
			/// unbracketed step.
			/// </summary>
			public global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath FieldConditions(params global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath(path, "FieldConditions", pred[0].Text));
				}

				String predStr = "";
				foreach (global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.Predicate p in pred)
				{
					predStr += (predStr != "" ? ", " : "") + p.Text;
				}

				return (new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath(path, "FieldConditions", predStr));
			}
		}

		[global::ZenriNex.CeliumGeneratedAttribute]
		[global::System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsPrepareScript")]
		public partial class FieldDefinitionTypeServicesActionsPrepareScriptPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Path wrapper for FieldDefinitionTypeServicesActionsPrepareScript, declared partial.
			/// This setter replaces the path in place and returns this object.
			/// </summary>
			public PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath SetPath(String newPath)
			{
				path = newPath;

				return this;
			}
			/// <summary>
			/// Parameterless constructor for XmlSerializer; it does not assign path.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScriptPath() {}
			/// <summary>
			/// Empty newNode gives ""; otherwise previousPath + "/" + newNode, followed by
			/// "[predicate]" when the predicate is non-empty.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScriptPath(string previousPath, String newNode, String predicate)
			{
				if (newNode == "")
				{
					path = "";
				}
				else
				{
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "")
				{
					path = path + "[" + predicate + "]";
				}
			}
			/// <summary>
			/// Fresh blank instance given this object's path.
			/// </summary>
			public PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath Clone()
			{
				return (new PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath("", "", null)).SetPath(path);
			}
			/// <summary>
			/// Builds this class from the transaction context: compiled invocation expression,
			/// schema by URI, complex type by name in that schema, then ExtractPath.
			/// </summary>
			public static PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression expr_1 = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema_01 = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema_01.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath>(expr_1, schema_01, schema_01.Root, type);
			}

			/// <summary>
			/// Strips the final step after the last slash, or returns null when the only slash is
			/// the leading one.
			/// </summary>
			public String ParentPath
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}
			
		}
	}
}
