/*
 * Builds path strings that address nodes of a schema tree, using one typed wrapper per node kind
 * so callers can chain navigation and filter calls. Each wrapper keeps its text in the inherited
 * path field. Child-step methods create a new wrapper whose path is the current path plus "/" and
 * a node name, with an optional bracketed predicate. Where returns a clone with one more condition
 * merged into the trailing bracket. Predicates come from a raw string, from a field, comparison
 * and value, or from Predicate objects joined with ", "; FromTransactionContext instead derives a
 * wrapper from the current transaction context.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
namespace BribeNia.DbFramework.Schema
{
#pragma warning disable 108
	public partial class PathBuilder
	{
		public partial class ApplicationServerPath:BasePath, ICeliumPathWrapper
		{

			/// <summary>
			/// Joins the Text of each predicate with ", " into one bracket, so Texts A=1 and B=2
			/// give .../SelectedModules[A=1, B=2]. With no predicates the joined text stays empty
			/// and the constructor adds no bracket, which gives a bare /SelectedModules step.
			/// </summary>
			public PathBuilder.ApplicationServerSelectedModulesPath SelectedModules( params ApplicationServerSelectedModules.Predicate [] pred )
			{
				// A single predicate's Text is passed through unchanged, skipping the join loop.
				if( pred.Length == 1 )
					return new PathBuilder.ApplicationServerSelectedModulesPath( path, "SelectedModules", pred[0].Text );

				string pedicateText = "";
				// The separator test looks at the text built so far, so a predicate with empty
				// Text at the front adds no leading comma before the next one.
				foreach( ApplicationServerSelectedModules.Predicate p in pred )
					pedicateText += (pedicateText != "" ? ", " : "" ) + p.Text;
				return new PathBuilder.ApplicationServerSelectedModulesPath( path, "SelectedModules", pedicateText );
			}

			/// <summary>
			/// Unfiltered step to the MongoDBOptions child; the empty predicate means no brackets
			/// are written.
			/// </summary>
			public PathBuilder.ApplicationServerMongoDBOptionsPath MongoDBOptions()
			{
				return new PathBuilder.ApplicationServerMongoDBOptionsPath( path, "MongoDBOptions", "" );
			}

			/// <summary>
			/// The predicate string goes between brackets verbatim, with no quoting or escaping;
			/// null or empty gives no brackets.
			/// </summary>
			public PathBuilder.ApplicationServerMongoDBOptionsPath MongoDBOptions( string predicate )
			{
				return new PathBuilder.ApplicationServerMongoDBOptionsPath( path, "MongoDBOptions", predicate );
			}

			/// <summary>
			/// Equality shorthand that delegates to the four-argument overload with "=" as the
			/// comparison.
			/// </summary>
			public PathBuilder.ApplicationServerMongoDBOptionsPath MongoDBOptions( ApplicationServerMongoDBOptions.BaseField field, object val )
			{
				return MongoDBOptions( field, "=", val );
			}

			/// <summary>
			/// Concatenates field, comp and the value with no spaces, so comp must be the full
			/// operator text. For a field whose string form is Name, val 5 gives
			/// /MongoDBOptions[Name=5], while the string a"b gives Name="a\"b". val must be
			/// non-null, because ToString is called on it directly.
			/// </summary>
			public PathBuilder.ApplicationServerMongoDBOptionsPath MongoDBOptions( ApplicationServerMongoDBOptions.BaseField field, string comp, object val )
			{
				// Only string, DateTime, CPathExpression and wrapper values are quoted; numbers,
				// booleans and other types are written bare.
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";

				// Embedded double quotes are backslash-escaped so they cannot end the quoted value
				// early.
				string tval = val.ToString().Replace( "\"", "\\\"" );

				return new PathBuilder.ApplicationServerMongoDBOptionsPath( path, "MongoDBOptions", field + comp + valPrefix + tval + valPrefix );
			}

			/// <summary>
			/// Same joining as SelectedModules, applied to MongoDBOptions predicates.
			/// </summary>
			public PathBuilder.ApplicationServerMongoDBOptionsPath MongoDBOptions( params ApplicationServerMongoDBOptions.Predicate [] pred )
			{
				if( pred.Length == 1 )
					return new PathBuilder.ApplicationServerMongoDBOptionsPath( path, "MongoDBOptions", pred[0].Text );

				string pedicateText = "";
				foreach( ApplicationServerMongoDBOptions.Predicate p in pred )
					pedicateText += (pedicateText != "" ? ", " : "" ) + p.Text;
				return new PathBuilder.ApplicationServerMongoDBOptionsPath( path, "MongoDBOptions", pedicateText );
			}

			/// <summary>
			/// Unfiltered step to the Advanced child.
			/// </summary>
			public PathBuilder.ApplicationServerAdvancedPath Advanced()
			{
				return new PathBuilder.ApplicationServerAdvancedPath( path, "Advanced", "" );
			}

			/// <summary>
			/// Raw predicate text, bracketed only when non-empty.
			/// </summary>
			public PathBuilder.ApplicationServerAdvancedPath Advanced( string predicate )
			{
				return new PathBuilder.ApplicationServerAdvancedPath( path, "Advanced", predicate );
			}

			/// <summary>
			/// Equality shorthand for the Advanced step.
			/// </summary>
			public PathBuilder.ApplicationServerAdvancedPath Advanced( ApplicationServerAdvanced.BaseField field, object val )
			{
				return Advanced( field, "=", val );
			}

			/// <summary>
			/// Value formatting matches the MongoDBOptions overload: type-based quoting, escaped
			/// quotes and a non-null val.
			/// </summary>
			public PathBuilder.ApplicationServerAdvancedPath Advanced( ApplicationServerAdvanced.BaseField field, string comp, object val )
			{
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";

				string tval = val.ToString().Replace( "\"", "\\\"" );

				return new PathBuilder.ApplicationServerAdvancedPath( path, "Advanced", field + comp + valPrefix + tval + valPrefix );
			}

			/// <summary>
			/// Joins Advanced predicates with ", "; an empty array yields an unbracketed /Advanced
			/// step.
			/// </summary>
			public PathBuilder.ApplicationServerAdvancedPath Advanced( params ApplicationServerAdvanced.Predicate [] pred )
			{
				if( pred.Length == 1 )
					return new PathBuilder.ApplicationServerAdvancedPath( path, "Advanced", pred[0].Text );

				string pedicateText = "";
				foreach( ApplicationServerAdvanced.Predicate p in pred )
					pedicateText += (pedicateText != "" ? ", " : "" ) + p.Text;
				return new PathBuilder.ApplicationServerAdvancedPath( path, "Advanced", pedicateText );
			}
		}
	}
	#region Schema Paths

	public partial class PathBuilder
	{
		/// <summary>
		/// Typed wrapper for ApplicationGlossary node paths. When serialized with XmlSerializer,
		/// XmlType gives it the XML type name ApplicationGlossary in the stated namespace. SetPath
		/// mutates the instance, while Where works on a clone.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationGlossary" )]
		public class ApplicationGlossaryPath:BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Replaces the path in place and returns the same instance, which lets Clone create
			/// and fill a copy in one expression.
			/// </summary>
			public PathBuilder.ApplicationGlossaryPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			/// <summary>
			/// Leaves path at its inherited initial value; Clone relies on this before calling
			/// SetPath.
			/// </summary>
			public ApplicationGlossaryPath()
			{
			}

			/// <summary>
			/// From /App, Glossary and Id=1 the path becomes /App/Glossary[Id=1]. An empty newNode
			/// discards previousPath, so the result is either empty or just the bracketed
			/// predicate.
			/// </summary>
			public ApplicationGlossaryPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				// Null and empty predicates both mean no filter, so an empty [] is never appended.
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			/// <summary>
			/// Copies only the path string; strings are immutable, so later edits to the copy leave
			/// this instance unchanged.
			/// </summary>
			public PathBuilder.ApplicationGlossaryPath Clone()
			{
				return new PathBuilder.ApplicationGlossaryPath().SetPath( path );
			}

			/// <summary>
			/// Reads the invocation path, schema URI and complex type name from
			/// Utility.TransactionContext. It resolves the schema through app.Host and the type
			/// within that schema, then passes them with the schema root to ExtractPath typed for
			/// this wrapper.
			/// </summary>
			public static PathBuilder.ApplicationGlossaryPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				// The schema has to be resolved before the type, because FindElement is called on
				// it.
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationGlossaryPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			/// <summary>
			/// Cuts the path at its last slash, so /App/Glossary gives /App. /App alone gives null,
			/// because the search starts at index 1 and skips the leading slash. The cut is purely
			/// textual, so a slash inside a quoted predicate value also counts.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			/// <summary>
			/// Equality shorthand; delegates with "=".
			/// </summary>
			public PathBuilder.ApplicationGlossaryPath Where( ApplicationGlossary.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Returns a new wrapper and leaves this one untouched. If the path already ends in
			/// "]", that bracket is replaced by ", " so the new condition joins the same predicate.
			/// For example, /App/Glossary[Id=1] with Name and "x" gives /App/Glossary[Id=1,
			/// Name="x"]. Otherwise a fresh bracket opens on the last step.
			/// </summary>
			public PathBuilder.ApplicationGlossaryPath Where( ApplicationGlossary.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationGlossaryPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// A null val is written as the bare word null, as in Name=null, unlike the
				// child-step overloads, which call ToString on val directly.
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationFieldViewersSupportFiles paths, reached through
		/// ApplicationFieldViewersPath.SupportFiles. It builds and filters paths the same way as
		/// ApplicationGlossaryPath.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFieldViewersSupportFiles" )]
		public class ApplicationFieldViewersSupportFilesPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationFieldViewersSupportFilesPath()
			{
			}

			/// <summary>
			/// SupportFiles on the parent passes its own path here, so /App/FieldViewers[Id=2]
			/// becomes /App/FieldViewers[Id=2]/SupportFiles and keeps the parent's filter.
			/// </summary>
			public ApplicationFieldViewersSupportFilesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationFieldViewersSupportFilesPath Clone()
			{
				return new PathBuilder.ApplicationFieldViewersSupportFilesPath().SetPath( path );
			}

			/// <summary>
			/// Same context lookup as the glossary wrapper, with ExtractPath typed to this class.
			/// </summary>
			public static PathBuilder.ApplicationFieldViewersSupportFilesPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationFieldViewersSupportFilesPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			/// <summary>
			/// /App/FieldViewers/SupportFiles yields /App/FieldViewers; a path with no slash after
			/// index 0 yields null.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationFieldViewersSupportFilesPath Where( ApplicationFieldViewersSupportFiles.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// On a path without a trailing bracket this opens one, so .../SupportFiles with a
			/// field Name and 3 gives .../SupportFiles[Name=3], with the number unquoted.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath Where( ApplicationFieldViewersSupportFiles.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationFieldViewersSupportFilesPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationFieldViewers paths; besides the shared members it can step down
		/// to its SupportFiles child.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFieldViewers" )]
		public class ApplicationFieldViewersPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationFieldViewersPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationFieldViewersPath()
			{
			}

			public ApplicationFieldViewersPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationFieldViewersPath Clone()
			{
				return new PathBuilder.ApplicationFieldViewersPath().SetPath( path );
			}

			public static PathBuilder.ApplicationFieldViewersPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationFieldViewersPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationFieldViewersPath Where( ApplicationFieldViewers.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Chained calls accumulate in one bracket: Where(a, 1).Where(b, 2) yields [a=1, b=2],
			/// and each call returns a fresh copy.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersPath Where( ApplicationFieldViewers.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationFieldViewersPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}

			/// <summary>
			/// Moves to the SupportFiles child without a filter; any predicate on this wrapper
			/// stays in the prefix.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SupportFiles()
			{
				return new PathBuilder.ApplicationFieldViewersSupportFilesPath( path, "SupportFiles", "" );
			}

			/// <summary>
			/// Raw predicate text for the SupportFiles step, bracketed only when non-empty.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SupportFiles( string predicate )
			{
				return new PathBuilder.ApplicationFieldViewersSupportFilesPath( path, "SupportFiles", predicate );
			}

			/// <summary>
			/// Equality shorthand for the SupportFiles step.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SupportFiles( ApplicationFieldViewersSupportFiles.BaseField field, object val )
			{
				return SupportFiles( field, "=", val );
			}

			/// <summary>
			/// Value formatting matches MongoDBOptions: type-based quoting, backslash-escaped
			/// quotes and a non-null val.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SupportFiles( ApplicationFieldViewersSupportFiles.BaseField field, string comp, object val )
			{
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";

				string tval = val.ToString().Replace( "\"", "\\\"" );

				return new PathBuilder.ApplicationFieldViewersSupportFilesPath( path, "SupportFiles", field + comp + valPrefix + tval + valPrefix );
			}

			/// <summary>
			/// Joins predicate texts with ", "; an empty array yields an unbracketed /SupportFiles
			/// step.
			/// </summary>
			public PathBuilder.ApplicationFieldViewersSupportFilesPath SupportFiles( params ApplicationFieldViewersSupportFiles.Predicate [] pred )
			{
				if( pred.Length == 1 )
					return new PathBuilder.ApplicationFieldViewersSupportFilesPath( path, "SupportFiles", pred[0].Text );

				string pedicateText = "";
				foreach( ApplicationFieldViewersSupportFiles.Predicate p in pred )
					pedicateText += (pedicateText != "" ? ", " : "" ) + p.Text;
				return new PathBuilder.ApplicationFieldViewersSupportFilesPath( path, "SupportFiles", pedicateText );
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationMultiTenancyOptions paths, built and filtered like
		/// ApplicationGlossaryPath, with no child steps of its own.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationMultiTenancyOptions" )]
		public class ApplicationMultiTenancyOptionsPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationMultiTenancyOptionsPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationMultiTenancyOptionsPath()
			{
			}

			/// <summary>
			/// An empty newNode ignores previousPath, so ("/App", "", "x=1") gives [x=1].
			/// </summary>
			public ApplicationMultiTenancyOptionsPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationMultiTenancyOptionsPath Clone()
			{
				return new PathBuilder.ApplicationMultiTenancyOptionsPath().SetPath( path );
			}

			public static PathBuilder.ApplicationMultiTenancyOptionsPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationMultiTenancyOptionsPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			/// <summary>
			/// Repeated use walks upward: /App/MultiTenancyOptions/X gives
			/// /App/MultiTenancyOptions, then /App, then null.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationMultiTenancyOptionsPath Where( ApplicationMultiTenancyOptions.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// A DateTime val is quoted and written with its parameterless ToString form, which
			/// follows the current culture.
			/// </summary>
			public PathBuilder.ApplicationMultiTenancyOptionsPath Where( ApplicationMultiTenancyOptions.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationMultiTenancyOptionsPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationFeatureModules paths, with only the shared members.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFeatureModules" )]
		public class ApplicationFeatureModulesPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationFeatureModulesPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationFeatureModulesPath()
			{
			}

			public ApplicationFeatureModulesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationFeatureModulesPath Clone()
			{
				return new PathBuilder.ApplicationFeatureModulesPath().SetPath( path );
			}

			/// <summary>
			/// Takes everything except app from Utility.TransactionContext, so that context must be
			/// populated for the current call.
			/// </summary>
			public static PathBuilder.ApplicationFeatureModulesPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationFeatureModulesPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationFeatureModulesPath Where( ApplicationFeatureModules.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// A CPathExpression or another wrapper passed as val is written as its ToString text
			/// inside quotes.
			/// </summary>
			public PathBuilder.ApplicationFeatureModulesPath Where( ApplicationFeatureModules.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationFeatureModulesPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationTemplatesAdditionalFiles paths, produced by
		/// ApplicationTemplatesPath.AdditionalFiles.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTemplatesAdditionalFiles" )]
		public class ApplicationTemplatesAdditionalFilesPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationTemplatesAdditionalFilesPath()
			{
			}

			/// <summary>
			/// From /App/Templates[Name="web"] with node AdditionalFiles and no predicate the path
			/// becomes /App/Templates[Name="web"]/AdditionalFiles.
			/// </summary>
			public ApplicationTemplatesAdditionalFilesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationTemplatesAdditionalFilesPath Clone()
			{
				return new PathBuilder.ApplicationTemplatesAdditionalFilesPath().SetPath( path );
			}

			public static PathBuilder.ApplicationTemplatesAdditionalFilesPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationTemplatesAdditionalFilesPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationTemplatesAdditionalFilesPath Where( ApplicationTemplatesAdditionalFiles.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// A value containing quotes is escaped, so the text a"b is written between quotes as
			/// a\"b.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath Where( ApplicationTemplatesAdditionalFiles.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationTemplatesAdditionalFilesPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationTemplates paths; it adds AdditionalFiles steps to the shared
		/// members.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTemplates" )]
		public class ApplicationTemplatesPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationTemplatesPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationTemplatesPath()
			{
			}

			public ApplicationTemplatesPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationTemplatesPath Clone()
			{
				return new PathBuilder.ApplicationTemplatesPath().SetPath( path );
			}

			public static PathBuilder.ApplicationTemplatesPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationTemplatesPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationTemplatesPath Where( ApplicationTemplates.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Filters the templates step itself; to filter the child, call AdditionalFiles with a
			/// predicate or call Where on the child wrapper.
			/// </summary>
			public PathBuilder.ApplicationTemplatesPath Where( ApplicationTemplates.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationTemplatesPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}

			/// <summary>
			/// Unfiltered step to the AdditionalFiles child, keeping this wrapper's predicate in
			/// the prefix.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath AdditionalFiles()
			{
				return new PathBuilder.ApplicationTemplatesAdditionalFilesPath( path, "AdditionalFiles", "" );
			}

			/// <summary>
			/// Raw predicate text, bracketed only when non-empty.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath AdditionalFiles( string predicate )
			{
				return new PathBuilder.ApplicationTemplatesAdditionalFilesPath( path, "AdditionalFiles", predicate );
			}

			/// <summary>
			/// Equality shorthand for the AdditionalFiles step.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath AdditionalFiles( ApplicationTemplatesAdditionalFiles.BaseField field, object val )
			{
				return AdditionalFiles( field, "=", val );
			}

			/// <summary>
			/// Same value formatting as the other child-step overloads; val must be non-null.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath AdditionalFiles( ApplicationTemplatesAdditionalFiles.BaseField field, string comp, object val )
			{
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";

				string tval = val.ToString().Replace( "\"", "\\\"" );

				return new PathBuilder.ApplicationTemplatesAdditionalFilesPath( path, "AdditionalFiles", field + comp + valPrefix + tval + valPrefix );
			}

			/// <summary>
			/// Joins AdditionalFiles predicates with ", "; a single predicate is used as is.
			/// </summary>
			public PathBuilder.ApplicationTemplatesAdditionalFilesPath AdditionalFiles( params ApplicationTemplatesAdditionalFiles.Predicate [] pred )
			{
				if( pred.Length == 1 )
					return new PathBuilder.ApplicationTemplatesAdditionalFilesPath( path, "AdditionalFiles", pred[0].Text );

				string pedicateText = "";
				foreach( ApplicationTemplatesAdditionalFiles.Predicate p in pred )
					pedicateText += (pedicateText != "" ? ", " : "" ) + p.Text;
				return new PathBuilder.ApplicationTemplatesAdditionalFilesPath( path, "AdditionalFiles", pedicateText );
			}
		}
	}

	public partial class PathBuilder
	{
		/// <summary>
		/// Wrapper for ApplicationHowToEntryStageFieldsToCheck paths, with only the shared members.
		/// </summary>
		[CeliumGenerated]
		[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageFieldsToCheck" )]
		public class ApplicationHowToEntryStageFieldsToCheckPath:BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath SetPath( string newPath )
			{
				path = newPath;
				return this;
			}

			public ApplicationHowToEntryStageFieldsToCheckPath()
			{
			}

			/// <summary>
			/// Appends /FieldsToCheck-style node names exactly as given; the node text is not
			/// checked against the schema here.
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckPath( string previousPath, string newNode, string predicate )
			{
				if( newNode == "" )
					path = "";
				else
					path = previousPath + "/" + newNode;
				if( predicate != null && predicate != "" )
					path = path + "[" + predicate + "]";
			}

			public PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath Clone()
			{
				return new PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath().SetPath( path );
			}

			public static PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression invocationExpr = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				ZenriNex.Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName );

				return ExtractPath<PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath>( invocationExpr
				                                                   , schema, schema.Root, type );
			}

			/// <summary>
			/// Same textual cut at the last slash, returning null when no slash follows index 0.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if( path.IndexOf( "/", 1 ) > -1 )
						return path.Substring( 0, path.LastIndexOf( "/" ) );
					else
						return null;
				}
			}

			public PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath Where( ApplicationHowToEntryStageFieldsToCheck.BaseField field, object val )
			{
				return Where( field, "=", val );
			}

			/// <summary>
			/// Merges into an existing trailing bracket or opens a new one, always on a clone, and
			/// writes null values as the word null.
			/// </summary>
			public PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath Where( ApplicationHowToEntryStageFieldsToCheck.BaseField field, string comp, object val )
			{
				PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath retObj = Clone();
				if( retObj.path.EndsWith( "]" ) )
					retObj.path = retObj.path.Substring( 0, retObj.path.Length - 1 ) + ", ";
				else
					retObj.path += "[";
				string valPrefix = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string tval = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
				retObj.path += field + comp +
					(val == null ? "null" : valPrefix + tval + valPrefix)
					+ "]";

				return retObj;
			}
		}
	}
	#endregion Schema Paths
#pragma warning restore 108
}
