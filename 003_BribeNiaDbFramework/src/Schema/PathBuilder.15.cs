/*
 * Builds query path strings for the DotNetConfiguration element beneath a code-module function.
 * FromTransactionContext turns the current transaction context into a path, ParentPath strips the
 * last step, and Where adds comparison predicates. Where edits a Clone and returns it, so one base
 * path can seed several different queries.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/CodeModuleFunctionDotNetConfigurationPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/CodeModuleFunctionDotNetConfigurationPath.cs.html">code</see></para> 
		/// </summary>
		public partial class CodeModuleFunctionDotNetConfigurationPath : BasePath, ICeliumPathWrapper
		{
			public static CodeModuleFunctionDotNetConfigurationPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				// The schema has to be found first, because the complex type is then looked up by
				// name on that schema.
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<CodeModuleFunctionDotNetConfigurationPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// The search starts at index 1 so a leading slash is skipped:
					// "/CodeModule/Function" gives "/CodeModule", while "/CodeModule" alone gives
					// null.
					if (this.path.IndexOf("/", 1) > -1)
					{
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}

			public CodeModuleFunctionDotNetConfigurationPath Where(CodeModuleFunctionDotNetConfiguration.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public CodeModuleFunctionDotNetConfigurationPath Where(CodeModuleFunctionDotNetConfiguration.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				// A trailing bracket means a predicate already exists, so its "]" becomes ", " and
				// the new test joins it: [Name="A"] plus Id=5 gives [Name="A", Id=5].
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				// Only strings, dates and path values are quoted; numbers and other values are
				// written bare, after any double quotes in them are backslash-escaped.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
		}

	}
}
