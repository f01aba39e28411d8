/*
 * Represents a query path to a dropdown list's GenerationScript element, held as a string in the
 * inherited path field. Callers build it step by step with the constructor, or get it from the
 * current transaction through FromTransactionContext. Where appends further filter conditions to a
 * clone, and ParentPath returns the text up to the last step.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/DropdownListGenerationScriptPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/DropdownListGenerationScriptPath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownListGenerationScript")]		
		public class DropdownListGenerationScriptPath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Sets the path directly and returns the instance for chaining; Clone uses it to copy
			/// text across.
			/// </summary>
			public DropdownListGenerationScriptPath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public DropdownListGenerationScriptPath()
		    {
			}

			public DropdownListGenerationScriptPath(string previousPath, string newNode, string predicate)
			{
				// With no node name the path starts empty and previousPath is ignored.
				if (newNode==""){
					path = "";
				} else {
					
					path = previousPath + "/" +  newNode;
				}
				// A null or empty predicate adds no brackets, so the path stays a bare step such
				// as "/DropdownList/GenerationScript".
				if	(predicate != null && predicate != "")
				{
					path = path + @"[" + predicate + "]";
				}
				
			}
			

			public DropdownListGenerationScriptPath Clone()
			{
				// Builds a blank instance and copies this path's string into it, giving Where a
				// separate object to modify.
				return new DropdownListGenerationScriptPath("","",null).SetPath(this.path);
			}
			
			public static DropdownListGenerationScriptPath FromTransactionContext(IApplicationRepository app)
			{
				// The invocation path from the transaction context is compiled first, then handed
				// to ExtractPath with the schema, its root and the matched type.
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<DropdownListGenerationScriptPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Only a slash past the first character counts, so a single-step path has no
					// parent and returns null.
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

			public DropdownListGenerationScriptPath Where(DropdownListGenerationScript.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public DropdownListGenerationScriptPath Where(DropdownListGenerationScript.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					// The existing closing bracket is removed and ", " is added, so each later
					// condition lands in the same predicate list.
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				// Decides quoting by the value's runtime type: "abc" becomes "abc" in quotes,
				// while 42 stays 42.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
		}

	}
}
