/*
 * Builds typed path strings into the StandingData part of the schema: each nested class wraps one
 * path string, and its methods return new path objects with a child node name or a bracketed
 * predicate appended. A caller starts from a node and walks down through child methods such as
 * Schedule, SubGroup, UserList or Bookmarks, each of which constructs the child class from the
 * current path. The caller then narrows the result with Where, which clones the path and merges
 * conditions into one trailing bracket. FromTransactionContext is the other entry point; it
 * rebuilds a path object from the XPath, schema URI and complex type name held in the current
 * transaction context.
 */
using System;

namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		/// <summary>
		/// Path wrapper for the StandingDataFTEmployeeTitles element. It has no child-navigation
		/// methods, so a chain ends here, refined only by Where. The XmlType attribute gives the
		/// XML serializer its type name and namespace.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTEmployeeTitles")]
		public class StandingDataFTEmployeeTitlesPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the whole path string on this instance and returns the same object, so it
			/// can be chained straight after a constructor, as Clone does.
			/// </summary>
			public PathBuilder.StandingDataFTEmployeeTitlesPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataFTEmployeeTitlesPath(){}
			
			/// <summary>
			/// Appends "/" and newNode to previousPath. An empty newNode discards previousPath
			/// entirely, leaving an empty path. For example, ("/StandingData", "Holidays", "Id=3")
			/// gives "/StandingData/Holidays[Id=3]".
			/// </summary>
			public StandingDataFTEmployeeTitlesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				// A null or empty predicate adds no brackets, so the path ends on the bare node
				// name and a later Where opens a fresh bracket.
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			/// <summary>
			/// Builds an empty instance (the "" node name empties the path, and null adds no
			/// predicate), then copies the current path in. Where works on this copy, so the object
			/// it is called on keeps its path unchanged.
			/// </summary>
			public PathBuilder.StandingDataFTEmployeeTitlesPath Clone() { return new PathBuilder.StandingDataFTEmployeeTitlesPath("",    "",      null).SetPath(path); }
			/// <summary>
			/// Reads three values from the shared transaction context, turns them into a schema, a
			/// complex type and a compiled expression, and asks BasePath.ExtractPath to produce an
			/// instance of this class.
			/// </summary>
			public static PathBuilder.StandingDataFTEmployeeTitlesPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				// The schema must be found first, because the complex type name on the next line
				// is looked up inside that schema, and both are passed on with the schema's root.
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataFTEmployeeTitlesPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			/// <summary>
			/// The search for "/" starts at index 1, so a leading slash does not count.
			/// "/StandingData/UserGroup" yields "/StandingData", while a one-segment path such as
			/// "/StandingData" yields null.
			/// </summary>
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			/// <summary>
			/// Shorthand for an equality condition; it passes "=" as the comparison to the
			/// three-argument overload.
			/// </summary>
			public PathBuilder.StandingDataFTEmployeeTitlesPath Where( StandingDataFTEmployeeTitles.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Returns a new path with the condition field+comp+value added to the trailing
			/// predicate; the receiver is not modified. comp is inserted verbatim with no spaces,
			/// so any operator text the path language accepts can be passed.
			/// </summary>
			public PathBuilder.StandingDataFTEmployeeTitlesPath Where( StandingDataFTEmployeeTitles.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataFTEmployeeTitlesPath result = this.Clone();
				// A path that already ends in a predicate has its closing "]" removed and ", "
				// appended, so conditions merge into one bracket: "/A[X=1]" plus a condition Y=2
				// becomes "/A[X=1, Y=2]" rather than "/A[X=1][Y=2]".
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				// Strings, DateTime values, compiled expressions and other path wrappers are
				// wrapped in double quotes. Numbers, booleans and other types are written bare, so
				// Where(f, 5) gives f=5 but Where(f, "5") gives f="5".
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				// The value's ToString text is used, so a DateTime appears in the current
				// culture's default format. Embedded double quotes are backslash-escaped, so a
				// value a"b is written as "a\"b".
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value is written as the bare word null, with no quotes. The quote marker
				// is not applied to it even though it was computed.
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		/// <summary>
		/// Path wrapper for a single Schedule entry under StandingDataHolidaySchedules.
		/// StandingDataHolidaySchedulesPath.Schedule is the method that produces it. Like the other
		/// leaf wrappers here, it offers only Where for narrowing.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataHolidaySchedulesSchedule")]
		public class StandingDataHolidaySchedulesSchedulePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataHolidaySchedulesSchedulePath(){}
			
			/// <summary>
			/// Same node-joining rule as every wrapper in this file: an empty newNode yields an
			/// empty path, and otherwise previousPath, "/" and newNode are joined with an optional
			/// bracketed predicate.
			/// </summary>
			public StandingDataHolidaySchedulesSchedulePath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			/// <summary>
			/// Where relies on this copy so that a shared base path can be reused for several
			/// differently filtered queries.
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Clone() { return new PathBuilder.StandingDataHolidaySchedulesSchedulePath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataHolidaySchedulesSchedulePath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataHolidaySchedulesSchedulePath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			/// <summary>
			/// Returns everything before the last "/", so from a Schedule path this gives the
			/// enclosing HolidaySchedules path as plain text, not as a typed object.
			/// </summary>
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Where( StandingDataHolidaySchedulesSchedule.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Behaves exactly like the other Where overloads in this file: it clones, merges into
			/// any trailing bracket, quotes text-like values and writes null as the bare word null.
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Where( StandingDataHolidaySchedulesSchedule.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataHolidaySchedulesSchedulePath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		/// <summary>
		/// Path wrapper for StandingDataHolidaySchedules. Besides Where, it can step down to its
		/// Schedule children through five Schedule overloads that differ only in how the predicate
		/// is supplied.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataHolidaySchedules")]
		public class StandingDataHolidaySchedulesPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataHolidaySchedulesPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataHolidaySchedulesPath(){}
			
			public StandingDataHolidaySchedulesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataHolidaySchedulesPath Clone() { return new PathBuilder.StandingDataHolidaySchedulesPath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataHolidaySchedulesPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataHolidaySchedulesPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataHolidaySchedulesPath Where( StandingDataHolidaySchedules.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			public PathBuilder.StandingDataHolidaySchedulesPath Where( StandingDataHolidaySchedules.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataHolidaySchedulesPath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}

			/// <summary>
			/// Steps to the Schedule child with no predicate; the empty string makes the
			/// constructor skip the brackets, giving e.g.
			/// "/StandingData/HolidaySchedules/Schedule".
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Schedule()
			{
			    return Schedule("");
			}

			/// <summary>
			/// The predicate text is placed inside brackets exactly as given, with no quoting or
			/// escaping applied.
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Schedule( string predicate )
			{
				return new PathBuilder.StandingDataHolidaySchedulesSchedulePath( path, "Schedule",predicate );
			}

			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Schedule( StandingDataHolidaySchedulesSchedule.BaseField field, Object val )
			{
				return Schedule( field, "=", val );
			}

			/// <summary>
			/// Builds the child's predicate with the same quoting and escaping as Where and passes
			/// it to the child's constructor. For a field named Name and the value "Xmas", the
			/// result is ".../Schedule[Name=\"Xmas\"]".
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Schedule( StandingDataHolidaySchedulesSchedule.BaseField field, string comp, Object val )
			{
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.StandingDataHolidaySchedulesSchedulePath( path, "Schedule", (string)field + comp + addQuote + strVal + addQuote );
			}
			/// <summary>
			/// Combines predicate objects into a single bracket, separated by ", ". An empty
			/// argument list leaves predArg empty, so the child path gets no brackets.
			/// </summary>
			public PathBuilder.StandingDataHolidaySchedulesSchedulePath Schedule( params StandingDataHolidaySchedulesSchedule.Predicate[] pred )
			{
				// A single predicate's Text is used as is, which skips building the joined string.
				if( pred.Length == 1 ) return new PathBuilder.StandingDataHolidaySchedulesSchedulePath( path, "Schedule", pred[0].Text );
				string predArg = "";
				// The separator is added only once predArg is non-empty, so two predicates with
				// texts "A=1" and "B=2" give "[A=1, B=2]" with no leading comma.
				foreach( StandingDataHolidaySchedulesSchedule.Predicate p in pred )
					predArg += (predArg != "" ? ", " : "") + p.Text;
				return new PathBuilder.StandingDataHolidaySchedulesSchedulePath( path, "Schedule", predArg );
			}
		}

		/// <summary>
		/// Path wrapper for StandingDataEmailTemplate, a leaf with no child navigation. The class
		/// repeats the shared construction, clone, context-extraction, parent and Where logic.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataEmailTemplate")]
		public class StandingDataEmailTemplatePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataEmailTemplatePath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataEmailTemplatePath(){}
			
			public StandingDataEmailTemplatePath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataEmailTemplatePath Clone() { return new PathBuilder.StandingDataEmailTemplatePath("",    "",      null).SetPath(path); }
			/// <summary>
			/// Resolves the path from the transaction context the same way as the other wrappers,
			/// typed as an email template path.
			/// </summary>
			public static PathBuilder.StandingDataEmailTemplatePath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataEmailTemplatePath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataEmailTemplatePath Where( StandingDataEmailTemplate.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Cloning first keeps the receiver intact. A trailing "]" is reopened so the new
			/// condition joins the existing predicate list.
			/// </summary>
			public PathBuilder.StandingDataEmailTemplatePath Where( StandingDataEmailTemplate.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataEmailTemplatePath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		/// <summary>
		/// Path wrapper for StandingDataSystemJobSchedule, a leaf node. It is built and filtered
		/// only through the shared members shown in the other wrappers.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataSystemJobSchedule")]
		public class StandingDataSystemJobSchedulePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataSystemJobSchedulePath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataSystemJobSchedulePath(){}
			
			public StandingDataSystemJobSchedulePath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataSystemJobSchedulePath Clone() { return new PathBuilder.StandingDataSystemJobSchedulePath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataSystemJobSchedulePath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataSystemJobSchedulePath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataSystemJobSchedulePath Where( StandingDataSystemJobSchedule.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Produces a filtered copy. Chained calls such as Where(a, 1).Where(b, "x") accumulate
			/// into one bracket, yielding [a=1, b="x"].
			/// </summary>
			public PathBuilder.StandingDataSystemJobSchedulePath Where( StandingDataSystemJobSchedule.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataSystemJobSchedulePath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		/// <summary>
		/// Path wrapper for the UserList entries of a user group, produced by
		/// StandingDataUserGroupPath.UserList. It narrows only through Where.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroupUserList")]
		public class StandingDataUserGroupUserListPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataUserGroupUserListPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataUserGroupUserListPath(){}
			
			public StandingDataUserGroupUserListPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataUserGroupUserListPath Clone() { return new PathBuilder.StandingDataUserGroupUserListPath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataUserGroupUserListPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataUserGroupUserListPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataUserGroupUserListPath Where( StandingDataUserGroupUserList.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Same algorithm as the other Where overloads. Because it runs on a clone, a UserList
			/// path can be reused as a base for several filters.
			/// </summary>
			public PathBuilder.StandingDataUserGroupUserListPath Where( StandingDataUserGroupUserList.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataUserGroupUserListPath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		/// <summary>
		/// Path wrapper for StandingDataUserGroup, the richest node here. SubGroup returns this
		/// same type, so groups can be walked to any depth, as in
		/// "/StandingData/UserGroup/SubGroup/SubGroup". UserList and Bookmarks step to other
		/// wrapper types.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroup")]
		public class StandingDataUserGroupPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataUserGroupPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataUserGroupPath(){}
			
			public StandingDataUserGroupPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataUserGroupPath Clone() { return new PathBuilder.StandingDataUserGroupPath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataUserGroupPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataUserGroupPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataUserGroupPath Where( StandingDataUserGroup.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			public PathBuilder.StandingDataUserGroupPath Where( StandingDataUserGroup.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataUserGroupPath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}

			/// <summary>
			/// Steps to the SubGroup child without a predicate. The return type is this class
			/// again, so every group method is available on the child.
			/// </summary>
			public PathBuilder.StandingDataUserGroupPath SubGroup()
			{
			    return SubGroup("");
			}

			/// <summary>
			/// Appends "/SubGroup" to the current path, followed by the predicate in brackets when
			/// one is given; the predicate text is inserted unchanged.
			/// </summary>
			public PathBuilder.StandingDataUserGroupPath SubGroup( string predicate )
			{
				return new PathBuilder.StandingDataUserGroupPath( path, "SubGroup",predicate );
			}

			public PathBuilder.StandingDataUserGroupPath SubGroup( StandingDataUserGroup.BaseField field, Object val )
			{
				return SubGroup( field, "=", val );
			}

			/// <summary>
			/// Formats field, comparison and value into the child's predicate, quoting text-like
			/// values and backslash-escaping embedded quotes, then builds the SubGroup child path.
			/// </summary>
			public PathBuilder.StandingDataUserGroupPath SubGroup( StandingDataUserGroup.BaseField field, string comp, Object val )
			{
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.StandingDataUserGroupPath( path, "SubGroup", (string)field + comp + addQuote + strVal + addQuote );
			}
			/// <summary>
			/// With several predicate objects, their texts are joined with ", " into one bracket;
			/// with one, its Text is used directly.
			/// </summary>
			public PathBuilder.StandingDataUserGroupPath SubGroup( params StandingDataUserGroup.Predicate[] pred )
			{
				if( pred.Length == 1 ) return new PathBuilder.StandingDataUserGroupPath( path, "SubGroup", pred[0].Text );
				string predArg = "";
				foreach( StandingDataUserGroup.Predicate p in pred )
					predArg += (predArg != "" ? ", " : "") + p.Text;
				return new PathBuilder.StandingDataUserGroupPath( path, "SubGroup", predArg );
			}

			/// <summary>
			/// Steps to the UserList child with no predicate. A later Where on the result opens the
			/// bracket.
			/// </summary>
			public PathBuilder.StandingDataUserGroupUserListPath UserList()
			{
			    return UserList("");
			}

			public PathBuilder.StandingDataUserGroupUserListPath UserList( string predicate )
			{
				return new PathBuilder.StandingDataUserGroupUserListPath( path, "UserList",predicate );
			}

			public PathBuilder.StandingDataUserGroupUserListPath UserList( StandingDataUserGroupUserList.BaseField field, Object val )
			{
				return UserList( field, "=", val );
			}

			/// <summary>
			/// Builds the UserList child with a single formatted condition. A Where call on the
			/// result can merge further conditions into the same bracket, because the child path
			/// ends in "]".
			/// </summary>
			public PathBuilder.StandingDataUserGroupUserListPath UserList( StandingDataUserGroupUserList.BaseField field, string comp, Object val )
			{
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.StandingDataUserGroupUserListPath( path, "UserList", (string)field + comp + addQuote + strVal + addQuote );
			}
			/// <summary>
			/// Joins predicate texts into one bracketed list on the UserList node. A group path
			/// "/G" with predicates "A=1" and "B=2" becomes "/G/UserList[A=1, B=2]".
			/// </summary>
			public PathBuilder.StandingDataUserGroupUserListPath UserList( params StandingDataUserGroupUserList.Predicate[] pred )
			{
				if( pred.Length == 1 ) return new PathBuilder.StandingDataUserGroupUserListPath( path, "UserList", pred[0].Text );
				string predArg = "";
				foreach( StandingDataUserGroupUserList.Predicate p in pred )
					predArg += (predArg != "" ? ", " : "") + p.Text;
				return new PathBuilder.StandingDataUserGroupUserListPath( path, "UserList", predArg );
			}

			/// <summary>
			/// Steps to the Bookmarks child, typed as BookmarkPath. The node name is "Bookmarks",
			/// while the wrapper type is named after Bookmark.
			/// </summary>
			public PathBuilder.BookmarkPath Bookmarks()
			{
			    return Bookmarks("");
			}

			public PathBuilder.BookmarkPath Bookmarks( string predicate )
			{
				return new PathBuilder.BookmarkPath( path, "Bookmarks",predicate );
			}

			public PathBuilder.BookmarkPath Bookmarks( Bookmark.BaseField field, Object val )
			{
				return Bookmarks( field, "=", val );
			}

			/// <summary>
			/// Uses Bookmark fields for the condition. Quoting follows the same type test as Where,
			/// so numeric values stay unquoted.
			/// </summary>
			public PathBuilder.BookmarkPath Bookmarks( Bookmark.BaseField field, string comp, Object val )
			{
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.BookmarkPath( path, "Bookmarks", (string)field + comp + addQuote + strVal + addQuote );
			}
			/// <summary>
			/// Combines Bookmark predicate texts into one bracket on the Bookmarks node; an empty
			/// list adds no brackets.
			/// </summary>
			public PathBuilder.BookmarkPath Bookmarks( params Bookmark.Predicate[] pred )
			{
				if( pred.Length == 1 ) return new PathBuilder.BookmarkPath( path, "Bookmarks", pred[0].Text );
				string predArg = "";
				foreach( Bookmark.Predicate p in pred )
					predArg += (predArg != "" ? ", " : "") + p.Text;
				return new PathBuilder.BookmarkPath( path, "Bookmarks", predArg );
			}
		}

		/// <summary>
		/// Path wrapper for StandingDataScheduledReports, a leaf node with the shared members:
		/// node-joining constructor, Clone, FromTransactionContext, ParentPath and Where.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataScheduledReports")]
		public class StandingDataScheduledReportsPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.StandingDataScheduledReportsPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataScheduledReportsPath(){}
			
			public StandingDataScheduledReportsPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			public PathBuilder.StandingDataScheduledReportsPath Clone() { return new PathBuilder.StandingDataScheduledReportsPath("",    "",      null).SetPath(path); }
			public static PathBuilder.StandingDataScheduledReportsPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataScheduledReportsPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			public PathBuilder.StandingDataScheduledReportsPath Where( StandingDataScheduledReports.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Clones, then merges the formatted condition into any trailing predicate. Null is
			/// written unquoted as null, and text-like values are quoted with embedded quotes
			/// escaped.
			/// </summary>
			public PathBuilder.StandingDataScheduledReportsPath Where( StandingDataScheduledReports.BaseField field, string comp, Object val )
			{
				PathBuilder.StandingDataScheduledReportsPath result = this.Clone();
				if( result.path.EndsWith("]") )
					result.path = result.path.Substring( 0, result.path.Length-1 ) + ", ";
				else
					result.path += "[";
				
				string addQuote = val is string || val is DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ?	"\""
									: "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				result.path += (string)field + comp + (val == null ? "null" : addQuote + strVal + addQuote);
				result.path += "]";

				return result;
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingData")]
		public partial class StandingDataPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// Path wrapper for StandingData itself; the class is partial, so the rest of its
			/// members are declared in another part of the class. Like the other wrappers, SetPath
			/// replaces the path and returns this instance for chaining.
			/// </summary>
			public PathBuilder.StandingDataPath SetPath( string newPath ){ path = newPath; return this; }
			public StandingDataPath(){}
			
			/// <summary>
			/// Joins previousPath and newNode with "/" unless newNode is empty, then adds a
			/// bracketed predicate when one is supplied.
			/// </summary>
			public StandingDataPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path += "[" + predicate + "]";
			}

			/// <summary>
			/// The copy lets filtering methods build new paths without altering this one.
			/// </summary>
			public PathBuilder.StandingDataPath Clone() { return new PathBuilder.StandingDataPath("",    "",      null).SetPath(path); }
			/// <summary>
			/// Builds a StandingData path from the transaction context's XPath, schema URI and
			/// complex type name, in that order of lookup.
			/// </summary>
			public static PathBuilder.StandingDataPath FromTransactionContext( ZenriNex.IApplicationRepository app )
			{
				ZenriNex.CPathExpression invocationXPath = ZenriNex.CPathExpression.Compile(global::Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema invocationSchema = app.Host.FindSchema( global::Radeo.Utilities.Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType invocationComplexType = invocationSchema.FindElement( global::Radeo.Utilities.Utility.TransactionContext.ComplexTypeName );
				return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataPath>(invocationXPath, invocationSchema, invocationSchema.Root, invocationComplexType);
			}
			/// <summary>
			/// A single-segment path such as "/StandingData" has no "/" after index 0, so this
			/// returns null.
			/// </summary>
			public string ParentPath { get { return path.IndexOf("/",1)>-1 ? path.Substring(0, path.LastIndexOf("/")) : null; } }

			/// <summary>
			/// Equality shorthand; it forwards to the three-argument Where overload with "=" as the
			/// comparison, so the value is quoted or left bare by the same type rules.
			/// </summary>
			public PathBuilder.StandingDataPath Where( StandingData.BaseField field, Object val )
			{
				return Where( field, "=", val );
			}
		}
	}
}
