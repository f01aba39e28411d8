/*
 * Holds a query path to a code module's ScriptEngineFunctions element as text in the inherited
 * path field. A path comes from the three-argument constructor or from FromTransactionContext.
 * Where then narrows it on a Clone, so the source keeps its text, and ParentPath moves one step
 * back up.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/CodeModuleScriptEngineFunctionsPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/CodeModuleScriptEngineFunctionsPath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleScriptEngineFunctions")]		
		public class CodeModuleScriptEngineFunctionsPath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Overwrites the path text and returns the same instance so the call can be chained,
			/// as Clone does.
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public CodeModuleScriptEngineFunctionsPath()
		    {
			}

			public CodeModuleScriptEngineFunctionsPath(string previousPath, string newNode, string predicate)
			{
				// An empty node name gives an empty path and drops previousPath, but a predicate
				// is still added, so ("/A", "", "x") gives "[x]".
				if (newNode==""){
					path = "";
				} else {
					
					path = previousPath + "/" +  newNode;
				}
				// Null and empty predicates are both skipped, so ("/A", "B", null) gives "/A/B"
				// with no brackets.
				if	(predicate != null && predicate != "")
				{
					path = path + @"[" + predicate + "]";
				}
				
			}
			

			public CodeModuleScriptEngineFunctionsPath Clone()
			{
				// Starts from an empty path and copies the text in; since strings are immutable,
				// later edits to the copy never reach this instance.
				return new CodeModuleScriptEngineFunctionsPath("","",null).SetPath(this.path);
			}
			
			public static CodeModuleScriptEngineFunctionsPath FromTransactionContext(IApplicationRepository app)
			{
				// Every lookup input is read from the static transaction context; app only
				// supplies the host used to find the schema.
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<CodeModuleScriptEngineFunctionsPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// A path with no slash after its first character has no parent and yields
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

			public CodeModuleScriptEngineFunctionsPath Where(CodeModuleScriptEngineFunctions.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public CodeModuleScriptEngineFunctionsPath Where(CodeModuleScriptEngineFunctions.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				// Reopening the last bracket keeps all conditions in one list instead of chaining
				// [a][b].
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// Example: with a field whose string form is Count, Where(field, ">", 3) appends
				// Count>3, and a string "x" appends Count>"x".
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
		}

	}
}
