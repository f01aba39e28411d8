namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/DropdownListPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/DropdownListPath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownList")]		
		public class DropdownListPath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Sets the path and returns this instance for chaining.
			/// </summary>
			public DropdownListPath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public DropdownListPath()
		    {
			}

			/// <summary>
			/// For example, ("/D", "Members", "") gives "/D/Members"; an empty newNode clears the
			/// path entirely.
			/// </summary>
			public DropdownListPath(string previousPath, string newNode, string predicate)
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
			

			public DropdownListPath Clone()
			{
				// Copies the full path, predicates included, into a new instance.
				return new DropdownListPath("","",null).SetPath(this.path);
			}
			
			public static DropdownListPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<DropdownListPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					// A one-step rooted path returns null.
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

			public DropdownListPath Where(DropdownList.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public DropdownListPath Where(DropdownList.BaseField field, string comp, Object val)
			{
				var newPath = Clone();
				// Where calls chain into one bracket: "/D[a=1]" plus b=2 gives "/D[a=1, b=2]".
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				// Only strings, dates and path values are quoted.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value becomes the bare word null.
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
			
			/// <summary>
			/// Sub Element Members
			/// </summary>
			public DropdownListMembersPath Members()
			{
				return new DropdownListMembersPath(path, "Members","");
			}
			
			/// <summary>
			/// Sub Element Members<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public DropdownListMembersPath Members(string predicate)
			{
				return new DropdownListMembersPath(path, "Members",predicate);
			}
			
			/// <summary>
			/// Sub Element Members			
			/// </summary>
			public DropdownListMembersPath Members(DropdownListMembers.BaseField field, Object val)
			{
				return Members(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element Members			
			/// </summary>
			public DropdownListMembersPath Members(DropdownListMembers.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// This overload throws on a null val, unlike Where.
				string value = val.ToString().Replace("\"", "\\\"");
				return new DropdownListMembersPath(path, "Members", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element Members			
			/// </summary>
			public DropdownListMembersPath Members(params DropdownListMembers.Predicate[] pred)
			{
				// One predicate is used as given; several are joined with ", "; none gives an
				// unfiltered child.
				if (pred.Length == 1)
					return new DropdownListMembersPath(this.path, "Members",pred[0].Text);
					
				string sp = "";
				foreach (DropdownListMembers.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new DropdownListMembersPath(this.path, "Members", sp);
			}
			/// <summary>
			/// Sub Element SubDropDownList
			/// </summary>
			public DropdownListPath SubDropDownList()
			{
				// A sub dropdown list returns the same path type, so lists can nest to any depth.
				return new DropdownListPath(path, "SubDropDownList","");
			}
			
			/// <summary>
			/// Sub Element SubDropDownList<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public DropdownListPath SubDropDownList(string predicate)
			{
				return new DropdownListPath(path, "SubDropDownList",predicate);
			}
			
			/// <summary>
			/// Sub Element SubDropDownList			
			/// </summary>
			public DropdownListPath SubDropDownList(DropdownList.BaseField field, Object val)
			{
				return SubDropDownList(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element SubDropDownList			
			/// </summary>
			public DropdownListPath SubDropDownList(DropdownList.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// val must not be null; a null value throws before the path is built.
				string value = val.ToString().Replace("\"", "\\\"");
				return new DropdownListPath(path, "SubDropDownList", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element SubDropDownList			
			/// </summary>
			public DropdownListPath SubDropDownList(params DropdownList.Predicate[] pred)
			{
				// Predicates are combined with ", " into a single bracket.
				if (pred.Length == 1)
					return new DropdownListPath(this.path, "SubDropDownList",pred[0].Text);
					
				string sp = "";
				foreach (DropdownList.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new DropdownListPath(this.path, "SubDropDownList", sp);
			}
			/// <summary>
			/// Sub Element GenerationScript
			/// </summary>
			public DropdownListGenerationScriptPath GenerationScript()
			{
				return new DropdownListGenerationScriptPath(path, "GenerationScript","");
			}
			
			/// <summary>
			/// Sub Element GenerationScript<br/>
			/// <br />
			/// Predicate may be any valid text.<br/>
			/// Examples for valid predicates:<br/>
			///    @FLD = "FLD value"<br/>
			///    Number [1]<br/>
			///    Number LIKE "%Demo%"<br/>
			///    Number gt 17<br/>
			/// </summary>
			public DropdownListGenerationScriptPath GenerationScript(string predicate)
			{
				return new DropdownListGenerationScriptPath(path, "GenerationScript",predicate);
			}
			
			/// <summary>
			/// Sub Element GenerationScript			
			/// </summary>
			public DropdownListGenerationScriptPath GenerationScript(DropdownListGenerationScript.BaseField field, Object val)
			{
				return GenerationScript(field, "=", val);
			}

			/// <summary>
			/// Search for Sub Element GenerationScript			
			/// </summary>
			public DropdownListGenerationScriptPath GenerationScript(DropdownListGenerationScript.BaseField field, string comp, Object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Throws on a null val; quoting and escaping work as in Where.
				string value = val.ToString().Replace("\"", "\\\"");
				return new DropdownListGenerationScriptPath(path, "GenerationScript", (string)field + comp + quote + value + quote);
			}

			/// <summary>
			/// Search for Sub Element GenerationScript			
			/// </summary>
			public DropdownListGenerationScriptPath GenerationScript(params DropdownListGenerationScript.Predicate[] pred)
			{
				// A single predicate passes straight through; several are joined with ", ".
				if (pred.Length == 1)
					return new DropdownListGenerationScriptPath(this.path, "GenerationScript",pred[0].Text);
					
				string sp = "";
				foreach (DropdownListGenerationScript.Predicate p in pred)
					sp += (sp != "" ? ", " : "") + p.Text;
				
				return new DropdownListGenerationScriptPath(this.path, "GenerationScript", sp);
			}
		}

	}
}
