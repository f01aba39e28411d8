namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/CodeModuleFunctionPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/CodeModuleFunctionPath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleFunction")]		
		public class CodeModuleFunctionPath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Overwrites the path in place and returns this instance, so Clone can build a fresh
			/// object and set it in one chain.
			/// </summary>
			public CodeModuleFunctionPath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public CodeModuleFunctionPath()
		    {
			}

			/// <summary>
			/// An empty node gives an empty path and drops the previous path. A null or empty
			/// predicate adds no brackets. For example, ("/M", "Function", "Name=\"f\"") gives
			/// "/M/Function[Name=\"f\"]".
			/// </summary>
			public CodeModuleFunctionPath(string previousPath, string newNode, string predicate)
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
			

			public CodeModuleFunctionPath Clone()
			{
				// Builds through the empty-node constructor, then replaces the path, so the copy
				// carries the exact string, predicates included.
				return new CodeModuleFunctionPath("","",null).SetPath(this.path);
			}
			
			public static CodeModuleFunctionPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<CodeModuleFunctionPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// A path of one step with a leading slash has no parent, so this returns null.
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

			public CodeModuleFunctionPath Where(CodeModuleFunction.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public CodeModuleFunctionPath Where(CodeModuleFunction.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				// Only these types are quoted; other values are inserted unquoted as given by
				// ToString.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value becomes the bare word null.
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
			
			/// <summary>
			/// Sub Element DotNetConfiguration
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath DotNetConfiguration()
			{
				return new CodeModuleFunctionDotNetConfigurationPath(path, "DotNetConfiguration","");
			}
			
			/// <summary>
			/// Sub Element DotNetConfiguration<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath DotNetConfiguration(string predicate)
			{
				return new CodeModuleFunctionDotNetConfigurationPath(path, "DotNetConfiguration",predicate);
			}
			
			/// <summary>
			/// Sub Element DotNetConfiguration			
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath DotNetConfiguration(CodeModuleFunctionDotNetConfiguration.BaseField field, Object val)
			{
				return DotNetConfiguration(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element DotNetConfiguration			
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath DotNetConfiguration(CodeModuleFunctionDotNetConfiguration.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Unlike Where, this overload does not allow null: val.ToString() throws on a null
				// value.
				string value = val.ToString().Replace("\"", "\\\"");
				return new CodeModuleFunctionDotNetConfigurationPath(path, "DotNetConfiguration", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element DotNetConfiguration			
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath DotNetConfiguration(params CodeModuleFunctionDotNetConfiguration.Predicate[] pred)
			{
				// A single predicate is used as is; several are joined with ", " into one bracket.
				// An empty array leaves sp empty, so no brackets are added.
				if (pred.Length == 1)
					return new CodeModuleFunctionDotNetConfigurationPath(this.path, "DotNetConfiguration",pred[0].Text);
					
				string sp = "";
				foreach (CodeModuleFunctionDotNetConfiguration.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new CodeModuleFunctionDotNetConfigurationPath(this.path, "DotNetConfiguration", sp);
			}
			/// <summary>
			/// Sub Element SubFunctions
			/// </summary>
			public CodeModuleFunctionPath SubFunctions()
			{
				// Sub functions use the same path type as Function, so the path can nest to any
				// depth.
				return new CodeModuleFunctionPath(path, "SubFunctions","");
			}
			
			/// <summary>
			/// Sub Element SubFunctions<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public CodeModuleFunctionPath SubFunctions(string predicate)
			{
				return new CodeModuleFunctionPath(path, "SubFunctions",predicate);
			}
			
			/// <summary>
			/// Sub Element SubFunctions			
			/// </summary>
			public CodeModuleFunctionPath SubFunctions(CodeModuleFunction.BaseField field, Object val)
			{
				return SubFunctions(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element SubFunctions			
			/// </summary>
			public CodeModuleFunctionPath SubFunctions(CodeModuleFunction.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// A null val throws here; the Where overload does allow null.
				string value = val.ToString().Replace("\"", "\\\"");
				return new CodeModuleFunctionPath(path, "SubFunctions", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element SubFunctions			
			/// </summary>
			public CodeModuleFunctionPath SubFunctions(params CodeModuleFunction.Predicate[] pred)
			{
				// One predicate is used directly; otherwise the texts are joined with ", ", and an
				// empty array gives no predicate at all.
				if (pred.Length == 1)
					return new CodeModuleFunctionPath(this.path, "SubFunctions",pred[0].Text);
					
				string sp = "";
				foreach (CodeModuleFunction.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new CodeModuleFunctionPath(this.path, "SubFunctions", sp);
			}
		}

	}
}
