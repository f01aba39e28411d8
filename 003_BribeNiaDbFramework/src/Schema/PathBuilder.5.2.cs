/*
 * Represents a query path to a dropdown list's Members element, stored as text in the inherited
 * path field. The constructor joins a parent path, a node name and an optional predicate.
 * FromTransactionContext resolves a path from the ambient transaction context. Where adds
 * conditions to a copy, and ParentPath trims the final step.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	
	
	/// <summary>
	/// <para>Source <see href="PathBuilder/DropdownListMembersPath.cs.html">code</see></para>
	/// </summary>
	public partial class PathBuilder
	{
		/// <summary>
		/// <para>Source <see href="PathBuilder/DropdownListMembersPath.cs.html">code</see></para> 
		/// </summary>
		[CeliumGenerated()]
		[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownListMembers")]		
		public class DropdownListMembersPath : BasePath, ICeliumPathWrapper
		{
			
			/// <summary>
			/// Replaces the path text in place and hands back this instance, which Clone relies on.
			/// </summary>
			public DropdownListMembersPath SetPath(string newPath){ this.path = newPath; return this; }
			
		    public DropdownListMembersPath()
		    {
			}

			public DropdownListMembersPath(string previousPath, string newNode, string predicate)
			{
				// Passing an empty node name resets the path to empty whatever previousPath holds.
				if (newNode==""){
					path = "";
				} else {
					
					path = previousPath + "/" +  newNode;
				}
				if	(predicate != null && predicate != "")
				{
					// Example: ("/DropdownList", "Members", "Key=1") gives
					// "/DropdownList/Members[Key=1]".
					path = path + @"[" + predicate + "]";
				}
				
			}
			

			public DropdownListMembersPath Clone()
			{
				// The empty-node constructor produces a blank path, which SetPath then replaces
				// with this path's text.
				return new DropdownListMembersPath("","",null).SetPath(this.path);
			}
			
			public static DropdownListMembersPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression p = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				// The type name and the schema URI both come from the same transaction context, so
				// they describe one invocation.
				Schema.ComplexType t = s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);

				return ExtractPath<DropdownListMembersPath>(p,s,s.Root, t);
			}

			/// <summary>
			/// Returns the path to this functions's parent object
			/// </summary>
			public string ParentPath
			{
				get
				{
					if (this.path.IndexOf("/", 1) > -1)
					{
						// Cuts at the last slash: "/DropdownList/Members" gives "/DropdownList".
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					}
					else
					{
						return null;
					}
				}
			}

			public DropdownListMembersPath Where(DropdownListMembers.BaseField field, Object val)
			{
				return Where(field, "=", val);
			}

			public DropdownListMembersPath Where(DropdownListMembers.BaseField field, string comp, Object val)
			{
				// Working on a clone leaves the receiver unchanged, so chained Where calls each
				// build on their own copy.
				var newPath = Clone();
				if (newPath.path.EndsWith("]"))
				{	// already a predicate in the path
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				}
				else
				{	// this is the first predicate for this path
					newPath.path += "[";
				}

				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// A null value skips ToString and is written as the bare word null, as in
				// Key=null.
				string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				newPath.path += (string)field + comp + (val == null ? "null" : quote + value + quote) + "]";
				return newPath;
			}
		}

	}
}
