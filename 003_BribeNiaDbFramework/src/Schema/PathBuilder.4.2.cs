namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/CodeModulePath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/CodeModulePath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModule")]		
		public class CodeModulePath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Sets the path and returns this instance, which lets Clone copy the path.
			/// </summary>
			public CodeModulePath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public CodeModulePath()
		    {
			}

			/// <summary>
			/// With newNode "" the result is "" or just "[pred]", and previousPath is ignored.
			/// </summary>
			public CodeModulePath(string previousPath, string newNode, string predicate)
			{
				if (newNode==""){
					path = "";
				} else {
					
					path = previousPath + "/" +  newNode;
				}
				if	(predicate != null && predicate != "")
				{
					path = path + @"[" + predicate + "]";
				}
				
			}
			

			public CodeModulePath Clone()
			{
				return new CodeModulePath("","",null).SetPath(this.path);
			}
			
			/// <summary>
			/// The schema and complex type are looked up from the current transaction context, then
			/// used to extract a CodeModulePath.
			/// </summary>
			public static CodeModulePath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<CodeModulePath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Index 1 skips a leading slash; a single-step path returns null.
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

			public CodeModulePath Where(CodeModule.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public CodeModulePath Where(CodeModule.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				// A trailing "]" means a predicate exists, so the new condition is added to it
				// after ", " instead of opening a second bracket.
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				// Numbers are written unquoted; strings, dates and path objects are quoted.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value gives "field=null" with no quotes.
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
			
			/// <summary>
			/// Sub Element DbfScriptFunctions
			/// </summary>
			public CodeModuleDbfScriptFunctionsPath DbfScriptFunctions()
			{
				return new CodeModuleDbfScriptFunctionsPath(path, "DbfScriptFunctions","");
			}
			
			/// <summary>
			/// Sub Element DbfScriptFunctions<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public CodeModuleDbfScriptFunctionsPath DbfScriptFunctions(string predicate)
			{
				return new CodeModuleDbfScriptFunctionsPath(path, "DbfScriptFunctions",predicate);
			}
			
			/// <summary>
			/// Sub Element DbfScriptFunctions			
			/// </summary>
			public CodeModuleDbfScriptFunctionsPath DbfScriptFunctions(CodeModuleDbfScriptFunctions.BaseField field, Object val)
			{
				return DbfScriptFunctions(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element DbfScriptFunctions			
			/// </summary>
			public CodeModuleDbfScriptFunctionsPath DbfScriptFunctions(CodeModuleDbfScriptFunctions.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Null val is not handled here and throws; use Where for null comparisons.
				string value = val.ToString().Replace("\"", "\\\"");
				return new CodeModuleDbfScriptFunctionsPath(path, "DbfScriptFunctions", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element DbfScriptFunctions			
			/// </summary>
			public CodeModuleDbfScriptFunctionsPath DbfScriptFunctions(params CodeModuleDbfScriptFunctions.Predicate[] pred)
			{
				// A single predicate is passed straight through. Several are combined, so (a, b)
				// gives "[a, b]". With none, sp stays empty, so no brackets are added.
				if (pred.Length == 1)
					return new CodeModuleDbfScriptFunctionsPath(this.path, "DbfScriptFunctions",pred[0].Text);
					
				string sp = "";
				foreach (CodeModuleDbfScriptFunctions.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new CodeModuleDbfScriptFunctionsPath(this.path, "DbfScriptFunctions", sp);
			}
			/// <summary>
			/// Sub Element Function
			/// </summary>
			public CodeModuleFunctionPath Function()
			{
				return new CodeModuleFunctionPath(path, "Function","");
			}
			
			/// <summary>
			/// Sub Element Function<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public CodeModuleFunctionPath Function(string predicate)
			{
				return new CodeModuleFunctionPath(path, "Function",predicate);
			}
			
			/// <summary>
			/// Sub Element Function			
			/// </summary>
			public CodeModuleFunctionPath Function(CodeModuleFunction.BaseField field, Object val)
			{
				return Function(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element Function			
			/// </summary>
			public CodeModuleFunctionPath Function(CodeModuleFunction.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// val must not be null, because ToString is called on it directly.
				string value = val.ToString().Replace("\"", "\\\"");
				return new CodeModuleFunctionPath(path, "Function", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element Function			
			/// </summary>
			public CodeModuleFunctionPath Function(params CodeModuleFunction.Predicate[] pred)
			{
				// One predicate goes through directly; more are joined with ", " inside one
				// bracket.
				if (pred.Length == 1)
					return new CodeModuleFunctionPath(this.path, "Function",pred[0].Text);
					
				string sp = "";
				foreach (CodeModuleFunction.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new CodeModuleFunctionPath(this.path, "Function", sp);
			}
			/// <summary>
			/// Sub Element ScriptEngineFunctions
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath ScriptEngineFunctions()
			{
				return new CodeModuleScriptEngineFunctionsPath(path, "ScriptEngineFunctions","");
			}
			
			/// <summary>
			/// Sub Element ScriptEngineFunctions<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath ScriptEngineFunctions(string predicate)
			{
				return new CodeModuleScriptEngineFunctionsPath(path, "ScriptEngineFunctions",predicate);
			}
			
			/// <summary>
			/// Sub Element ScriptEngineFunctions			
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath ScriptEngineFunctions(CodeModuleScriptEngineFunctions.BaseField field, Object val)
			{
				return ScriptEngineFunctions(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element ScriptEngineFunctions			
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath ScriptEngineFunctions(CodeModuleScriptEngineFunctions.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Throws on a null val; quoting follows the same type rule as Where.
				string value = val.ToString().Replace("\"", "\\\"");
				return new CodeModuleScriptEngineFunctionsPath(path, "ScriptEngineFunctions", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element ScriptEngineFunctions			
			/// </summary>
			public CodeModuleScriptEngineFunctionsPath ScriptEngineFunctions(params CodeModuleScriptEngineFunctions.Predicate[] pred)
			{
				// Predicate texts are joined with ", "; with an empty array the child has no
				// predicate.
				if (pred.Length == 1)
					return new CodeModuleScriptEngineFunctionsPath(this.path, "ScriptEngineFunctions",pred[0].Text);
					
				string sp = "";
				foreach (CodeModuleScriptEngineFunctions.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new CodeModuleScriptEngineFunctionsPath(this.path, "ScriptEngineFunctions", sp);
			}
		}

	}
}
