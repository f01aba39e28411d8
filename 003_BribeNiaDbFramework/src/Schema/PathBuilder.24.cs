/*
 * Builds path strings for a set of business-logic request types, with one nested path class per
 * type, each keeping its text in the path field inherited from BasePath. A path grows by adding
 * "/node" segments and bracketed predicates. Where and the Roles methods leave the caller's text
 * as it is and return a clone or a new path object, so one base path can be reused for several
 * queries. FromTransactionContext is the other entry point: it reads the invocation XPath, schema
 * URI and complex type name from the static transaction context and passes them to ExtractPath to
 * get a typed path. Predicate values are quoted or left bare according to their runtime type, and
 * any double quotes inside them are escaped with a backslash.
 */
using System;
using System.Xml.Serialization;
using Radeo.Utilities;
using ObleRen;
using ZenriNex;
using BribeNia.DbFramework;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// evaluation classes for paths
	/// </summary>
	
	[CeliumGenerated]
	public partial class PathBuilder
	{
		
		#region "BL__SetAdminPassword"
		/// <summary>
		/// Transaction context evaluator for path to BL: SetAdminPassword
		/// </summary>
		[CeliumGenerated]
		public partial class BL__SetAdminPasswordPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Builds a typed path from whatever the static TransactionContext holds when it is
			/// called, so the result depends on that shared state being set for the running
			/// transaction. The schema is found by SchemaURI first because the element lookup for
			/// ComplexTypeName runs against that schema. That schema, its Root, the found element
			/// and the compiled invocation expression all go to the inherited ExtractPath, which
			/// produces the returned instance.
			/// </summary>
			public static BL__SetAdminPasswordPath FromTransactionContext(IApplicationRepository app)
			{
				// Starts as null and is assigned from the schema lookup below; it is the source
				// type argument for ExtractPath.
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				// The application repository's host resolves the schema from the URI stored in the
				// transaction context. The result is used three ways: for the element lookup, as
				// the schema argument, and for its Root.
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// The generic argument fixes the return type. The inherited ExtractPath receives
				// the invocation expression, schema, root and source type, in that order.
				return ExtractPath<BL__SetAdminPasswordPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			/// <summary>
			/// Removes the last segment of path. The slash search starts at index 1, so a leading
			/// slash alone does not count: "/User/Roles" gives "/User", while "/User" has no later
			/// slash and gives null. The cut falls at the last slash anywhere in the string,
			/// including one inside a predicate.
			/// </summary>
			public string ParentPath 
			{ 
				get 
				{ 
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			/// <summary>
			/// Shorthand for an equality test. See the three-argument overload for how the
			/// predicate text is written.
			/// </summary>
			public BL__SetAdminPasswordPath Where(global::BribeNia.DbFramework.Schema.BL__SetAdminPassword.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Returns a copy with one more predicate and leaves this path unchanged. If the path
			/// already ends in a bracket, the closing "]" is replaced by ", " so the new test joins
			/// the same bracket. For example, "/User[Name=\"a\"]" plus Age&gt;3 becomes
			/// "/User[Name=\"a\", Age&gt;3]". Otherwise a new "[" is opened.
			/// </summary>
			public BL__SetAdminPasswordPath Where(global::BribeNia.DbFramework.Schema.BL__SetAdminPassword.BaseField field, string comp, object val)
			{
				BL__SetAdminPasswordPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// Strings, DateTime values, compiled expressions and other path wrappers are
				// wrapped in double quotes. Any other value, such as a number or bool, is written
				// bare from its ToString form.
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// Double quotes inside the value get a backslash so the quoted literal stays
				// closed: the string a"b is written as "a\"b". A null value yields an empty string
				// here and is handled on the next line.
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// The field's string form, the operator and the value are joined with no spaces
				// between them. A null value becomes the bare word null and is never quoted. A
				// DateTime is written with its ToString form under the current culture.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__NewUser"
		/// <summary>
		/// Transaction context evaluator for path to BL: NewUser
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__NewUser")]
		public partial class BL__NewUserPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites path and returns the same instance, not a copy, so every holder of this
			/// object sees the change. Clone relies on this to fill in a freshly built instance.
			/// </summary>
			public BL__NewUserPath SetPath(string newPath)
			{
				// The string is stored as given, with no check for slashes or brackets, so later
				// Where calls inspect exactly this text.
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__NewUser
			/// </summary>
			public BL__NewUserPath()
			{
			}
			/// <summary>
			/// Constructor for BL__NewUser with path predicate
			/// </summary>
			public BL__NewUserPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode discards previousPath and leaves the path empty, which is how
				// Clone gets a blank instance. Otherwise the node is appended after a slash, so
				// "/User" and "Roles" give "/User/Roles". A null or empty predicate adds no
				// brackets. Any other predicate is wrapped once, giving "/User/Roles[Id=1]".
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__NewUserPath Clone()
			{
				// Builds an instance with an empty path through the constructor, then copies this
				// path text into it with SetPath. Strings are immutable and every edit reassigns
				// path, so a later change on either object leaves the other untouched.
				return new BL__NewUserPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Same lookup as the other FromTransactionContext methods, with BL__NewUserPath as the
			/// type argument to ExtractPath.
			/// </summary>
			public static BL__NewUserPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__NewUserPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			/// <summary>
			/// For "/a/b[x=1]" the result is "/a", because the predicate goes with the removed
			/// segment. A path whose only slash is at the start yields null.
			/// </summary>
			public string ParentPath 
			{ 
				get 
				{ 
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			/// <summary>
			/// With a field whose string form is Id, Where(Id, 5) on "/u" gives "/u[Id=5]".
			/// </summary>
			public BL__NewUserPath Where(global::BribeNia.DbFramework.Schema.BL__NewUser.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Each call works on a clone, so chaining Where(Id, 5).Where(Name, "x") on "/u" gives
			/// "/u[Id=5, Name=\"x\"]" while "/u" itself stays as it was.
			/// </summary>
			public BL__NewUserPath Where(global::BribeNia.DbFramework.Schema.BL__NewUser.BaseField field, string comp, object val)
			{
				BL__NewUserPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// Quoting follows the runtime type of val, not the field. Passing the int 5 gives
				// Id=5, while passing the string "5" gives Id="5".
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// The closing bracket is always added here, which keeps the invariant that a path
				// edited by Where ends in "]". The next Where call tests for that bracket to merge
				// into it.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <remarks>Used when no member predicate will be applied to the Roles collection</remarks>
			/// <returns>A collection path (no member predicate can be applied)</returns>
			public UserAreaRolesPath Roles()
			{
				// An empty predicate produces no bracket, so the new path is this path plus the
				// Roles segment. This object is not changed, because a new path object is built
				// from the current text.
				return new UserAreaRolesPath(path, "Roles", "");
			}
			
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <remarks>Used when a member predicate is supplied manually</remarks>
			/// <param name="predicate">Predicate expression for the collection</param>
			/// <returns>Collection path with member predicate</returns>
			public UserAreaRolesPath Roles(string predicate)
			{
				// The caller's predicate text is passed on exactly as given, with no quoting or
				// escaping.
				return new UserAreaRolesPath(path, "Roles", predicate);
			}
			
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <param name="field">Field to test for member selection</param>
			/// <param name="val">Value for field</param>
			/// <returns>Collection path with member predicate</returns>
			public UserAreaRolesPath Roles(UserAreaRoles.BaseField field, object val)
			{
				// Equality shorthand for the next overload.
				return Roles(field, "=", val);
			}
			/// <summary>
			/// Builds the predicate text the same way Where does, with the same quoting and
			/// escaping, but without brackets. It does not merge with an existing predicate: the
			/// bare text, this path and the Roles node name go straight to the UserAreaRolesPath
			/// constructor.
			/// </summary>
			public UserAreaRolesPath Roles(UserAreaRoles.BaseField field, string comp, object val)
			{
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				return new UserAreaRolesPath(path, "Roles", field + comp + (val == null ? "null" : valExpr + strVal + valExpr));
			}
			
			/// <summary>
			/// Joins the Text of several predicates into one comma-separated string in array order,
			/// so "A=1" and "B=2" give "A=1, B=2". A single predicate is passed through unchanged.
			/// An empty array leaves newPred as "", the same input that Roles() gives.
			/// </summary>
			public UserAreaRolesPath Roles(params UserAreaRoles.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new UserAreaRolesPath(path, "Roles", pred[0].Text);
				string newPred = "";
				foreach (UserAreaRoles.Predicate p in pred)
					newPred += (newPred != "" ? ", " : "") + p.Text;
				return new UserAreaRolesPath(path, "Roles", newPred);
			}
		}
		#endregion
		#region "BL__NewApprover"
		/// <summary>
		/// Transaction context evaluator for path to BL: NewApprover
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__NewApprover")]
		public partial class BL__NewApproverPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Mutates and returns this instance; only Clone in this class calls it on a fresh
			/// object.
			/// </summary>
			public BL__NewApproverPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__NewApprover
			/// </summary>
			public BL__NewApproverPath()
			{
			}
			/// <summary>
			/// Constructor for BL__NewApprover with path predicate
			/// </summary>
			public BL__NewApproverPath(string previousPath, string newNode, string predicate)
			{
				// previousPath is ignored when newNode is empty. A non-empty predicate is still
				// appended in that case, so ("x", "", "p") gives "[p]".
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__NewApproverPath Clone()
			{
				// The empty node and null predicate give a blank path, which SetPath then replaces
				// with this object's text.
				return new BL__NewApproverPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Resolves the schema and element from the shared transaction context and builds a
			/// BL__NewApproverPath through ExtractPath.
			/// </summary>
			public static BL__NewApproverPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__NewApproverPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			/// <summary>
			/// Returns null for any path whose only slash, if there is one, is its first character;
			/// otherwise returns the text before the last slash.
			/// </summary>
			public string ParentPath 
			{ 
				get 
				{ 
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			/// <summary>
			/// Equality form of Where, using "=" as the operator.
			/// </summary>
			public BL__NewApproverPath Where(global::BribeNia.DbFramework.Schema.BL__NewApprover.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// For "/n[a=1]" the trailing "]" is cut and ", " added, so the new test lands inside
			/// the existing bracket and no second bracket is opened.
			/// </summary>
			public BL__NewApproverPath Where(global::BribeNia.DbFramework.Schema.BL__NewApprover.BaseField field, string comp, object val)
			{
				BL__NewApproverPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// A nested path wrapper or CPathExpression is quoted like a string, so its
				// ToString text is written as a literal rather than as a sub-expression.
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// Only double quotes are escaped; brackets and commas in the value are copied as
				// they are.
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// With a null value the operator is still written, so Where(f, "!=", null) gives
				// f!=null.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <remarks>Used when no member predicate will be applied to the Roles collection</remarks>
			/// <returns>A collection path (no member predicate can be applied)</returns>
			public UserAreaRolesPath Roles()
			{
				// Starts a Roles segment under this path with no member predicate.
				return new UserAreaRolesPath(path, "Roles", "");
			}
			
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <remarks>Used when a member predicate is supplied manually</remarks>
			/// <param name="predicate">Predicate expression for the collection</param>
			/// <returns>Collection path with member predicate</returns>
			public UserAreaRolesPath Roles(string predicate)
			{
				// The predicate string is used verbatim.
				return new UserAreaRolesPath(path, "Roles", predicate);
			}
			
			/// <summary>
			/// Specify predicates for Roles collection
			/// </summary>
			/// <param name="field">Field to test for member selection</param>
			/// <param name="val">Value for field</param>
			/// <returns>Collection path with member predicate</returns>
			public UserAreaRolesPath Roles(UserAreaRoles.BaseField field, object val)
			{
				// Uses "=" as the comparison.
				return Roles(field, "=", val);
			}
			/// <summary>
			/// A value of true is written bare as True, because bool is not among the quoted types
			/// and its ToString form is capitalised.
			/// </summary>
			public UserAreaRolesPath Roles(UserAreaRoles.BaseField field, string comp, object val)
			{
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				return new UserAreaRolesPath(path, "Roles", field + comp + (val == null ? "null" : valExpr + strVal + valExpr));
			}
			
			/// <summary>
			/// Two predicates with texts "X" and "Y" produce "X, Y". The one-element case returns
			/// early with that element's text alone.
			/// </summary>
			public UserAreaRolesPath Roles(params UserAreaRoles.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new UserAreaRolesPath(path, "Roles", pred[0].Text);
				string newPred = "";
				foreach (UserAreaRoles.Predicate p in pred)
					newPred += (newPred != "" ? ", " : "") + p.Text;
				return new UserAreaRolesPath(path, "Roles", newPred);
			}
		}
		#endregion
		#region "BL__ImportSpreadsheet"
		/// <summary>
		/// Transaction context evaluator for path to BL: ImportSpreadsheet
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportSpreadsheet")]
		public partial class BL__ImportSpreadsheetPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Replaces the path text and returns the same object for chaining.
			/// </summary>
			public BL__ImportSpreadsheetPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__ImportSpreadsheet
			/// </summary>
			public BL__ImportSpreadsheetPath()
			{
			}
			/// <summary>
			/// Constructor for BL__ImportSpreadsheet with path predicate
			/// </summary>
			public BL__ImportSpreadsheetPath(string previousPath, string newNode, string predicate)
			{
				// "/root" and "Sheet" with predicate "Row=2" give "/root/Sheet[Row=2]".
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__ImportSpreadsheetPath Clone()
			{
				// A new blank instance receives a copy of this path text, so Where can modify the
				// clone freely.
				return new BL__ImportSpreadsheetPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// The three context values are read from the static TransactionContext at call time;
			/// the schema must be found before the element lookup, which uses it.
			/// </summary>
			public static BL__ImportSpreadsheetPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__ImportSpreadsheetPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// Example: "/a/b/c" gives "/a/b"; "/a" gives null.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__ImportSpreadsheetPath Where(global::BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Clones first, then either reopens the trailing bracket with ", " or starts a new
			/// "[".
			/// </summary>
			public BL__ImportSpreadsheetPath Where(global::BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.BaseField field, string comp, object val)
			{
				BL__ImportSpreadsheetPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// For a DateTime, quotes surround its culture-dependent ToString text.
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// A float value such as 1.5 is written bare through ToString, so its decimal
				// separator follows the current culture.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__ImportXML"
		/// <summary>
		/// Transaction context evaluator for path to BL: ImportXML
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportXML")]
		public partial class BL__ImportXMLPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets path in place and returns this.
			/// </summary>
			public BL__ImportXMLPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__ImportXML
			/// </summary>
			public BL__ImportXMLPath()
			{
			}
			/// <summary>
			/// Constructor for BL__ImportXML with path predicate
			/// </summary>
			public BL__ImportXMLPath(string previousPath, string newNode, string predicate)
			{
				// A null predicate is treated like an empty one and adds nothing.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__ImportXMLPath Clone()
			{
				// Copies only the path text into a new blank instance.
				return new BL__ImportXMLPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Typed version of the shared transaction-context lookup, returning BL__ImportXMLPath.
			/// </summary>
			public static BL__ImportXMLPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__ImportXMLPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// The search starting at index 1 means a single leading slash never counts as
					// a parent boundary.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__ImportXMLPath Where(global::BribeNia.DbFramework.Schema.BL__ImportXML.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Repeated calls keep adding to one bracket: "/x" then a=1 then b=2 gives "/x[a=1,
			/// b=2]".
			/// </summary>
			public BL__ImportXMLPath Where(global::BribeNia.DbFramework.Schema.BL__ImportXML.BaseField field, string comp, object val)
			{
				BL__ImportXMLPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// Numeric values are left unquoted; strings, dates, compiled expressions and path
				// wrappers are quoted.
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__FieldDefinitionAddReport"
		/// <summary>
		/// Transaction context evaluator for path to BL: FieldDefinitionAddReport
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionAddReport")]
		public partial class BL__FieldDefinitionAddReportPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// In-place setter that returns this for chaining.
			/// </summary>
			public BL__FieldDefinitionAddReportPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__FieldDefinitionAddReport
			/// </summary>
			public BL__FieldDefinitionAddReportPath()
			{
			}
			/// <summary>
			/// Constructor for BL__FieldDefinitionAddReport with path predicate
			/// </summary>
			public BL__FieldDefinitionAddReportPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode yields an empty path whatever previousPath holds.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__FieldDefinitionAddReportPath Clone()
			{
				// Builds an empty instance and gives it this object's path text.
				return new BL__FieldDefinitionAddReportPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Reads the invocation XPath, schema URI and complex type name from the transaction
			/// context and passes the compiled expression, schema, its root and the element to
			/// ExtractPath.
			/// </summary>
			public static BL__FieldDefinitionAddReportPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__FieldDefinitionAddReportPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// Text before the last slash, or null when no slash follows the first
					// character.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__FieldDefinitionAddReportPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Works on a clone, so the original path keeps its predicates unchanged.
			/// </summary>
			public BL__FieldDefinitionAddReportPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.BaseField field, string comp, object val)
			{
				BL__FieldDefinitionAddReportPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// A string value of "" is still quoted, giving f="", which differs from a null
				// value, written as f=null.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__FieldDefinitionAddSubField"
		/// <summary>
		/// Transaction context evaluator for path to BL: FieldDefinitionAddSubField
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionAddSubField")]
		public partial class BL__FieldDefinitionAddSubFieldPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets path and returns the same object.
			/// </summary>
			public BL__FieldDefinitionAddSubFieldPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__FieldDefinitionAddSubField
			/// </summary>
			public BL__FieldDefinitionAddSubFieldPath()
			{
			}
			/// <summary>
			/// Constructor for BL__FieldDefinitionAddSubField with path predicate
			/// </summary>
			public BL__FieldDefinitionAddSubFieldPath(string previousPath, string newNode, string predicate)
			{
				// Joins previousPath and newNode with "/" and wraps a non-empty predicate in
				// brackets.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__FieldDefinitionAddSubFieldPath Clone()
			{
				// Uses the blank-path constructor followed by SetPath to copy the text.
				return new BL__FieldDefinitionAddSubFieldPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Same context lookup, returning BL__FieldDefinitionAddSubFieldPath from ExtractPath.
			/// </summary>
			public static BL__FieldDefinitionAddSubFieldPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__FieldDefinitionAddSubFieldPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// "/p/q" gives "/p"; "/p" gives null.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__FieldDefinitionAddSubFieldPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionAddSubField.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// If the path ends in "]", that bracket is reopened with ", "; otherwise "[" is added,
			/// and the predicate is closed with "]" in both cases.
			/// </summary>
			public BL__FieldDefinitionAddSubFieldPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionAddSubField.BaseField field, string comp, object val)
			{
				BL__FieldDefinitionAddSubFieldPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				// Quoting depends only on the runtime type of val.
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__FieldDefinitionBulkSet"
		/// <summary>
		/// Transaction context evaluator for path to BL: FieldDefinitionBulkSet
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionBulkSet")]
		public partial class BL__FieldDefinitionBulkSetPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets path in place and returns this.
			/// </summary>
			public BL__FieldDefinitionBulkSetPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__FieldDefinitionBulkSet
			/// </summary>
			public BL__FieldDefinitionBulkSetPath()
			{
			}
			/// <summary>
			/// Constructor for BL__FieldDefinitionBulkSet with path predicate
			/// </summary>
			public BL__FieldDefinitionBulkSetPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode gives an empty base; a non-empty predicate is appended in
				// brackets.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__FieldDefinitionBulkSetPath Clone()
			{
				// Returns a new object carrying the same path text.
				return new BL__FieldDefinitionBulkSetPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Reads the shared transaction context and builds a BL__FieldDefinitionBulkSetPath
			/// through ExtractPath.
			/// </summary>
			public static BL__FieldDefinitionBulkSetPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__FieldDefinitionBulkSetPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// Cuts at the last slash; returns null if no slash appears after index 0.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__FieldDefinitionBulkSetPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionBulkSet.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Appends field, operator and value to a clone, merging into a trailing bracket when
			/// there is one.
			/// </summary>
			public BL__FieldDefinitionBulkSetPath Where(global::BribeNia.DbFramework.Schema.BL__FieldDefinitionBulkSet.BaseField field, string comp, object val)
			{
				BL__FieldDefinitionBulkSetPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// A backslash already in the value is not doubled; only double quotes get an
				// escape.
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__WorkflowsAddAllFieldstoInitialStage"
		/// <summary>
		/// Transaction context evaluator for path to BL: WorkflowsAddAllFieldstoInitialStage
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__WorkflowsAddAllFieldstoInitialStage")]
		public partial class BL__WorkflowsAddAllFieldstoInitialStagePath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets path in place and returns this.
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStagePath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__WorkflowsAddAllFieldstoInitialStage
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStagePath()
			{
			}
			/// <summary>
			/// Constructor for BL__WorkflowsAddAllFieldstoInitialStage with path predicate
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStagePath(string previousPath, string newNode, string predicate)
			{
				// For "/w" and "Stage" with no predicate the path becomes "/w/Stage".
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__WorkflowsAddAllFieldstoInitialStagePath Clone()
			{
				// A blank instance filled by SetPath with this object's text.
				return new BL__WorkflowsAddAllFieldstoInitialStagePath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Same lookup against the transaction context, returning
			/// BL__WorkflowsAddAllFieldstoInitialStagePath.
			/// </summary>
			public static BL__WorkflowsAddAllFieldstoInitialStagePath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__WorkflowsAddAllFieldstoInitialStagePath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					// Drops the final segment together with its predicate, or returns null when no
					// slash follows the first character.
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__WorkflowsAddAllFieldstoInitialStagePath Where(global::BribeNia.DbFramework.Schema.BL__WorkflowsAddAllFieldstoInitialStage.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Predicates accumulate in one bracket across chained calls, and each call returns a
			/// new clone.
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStagePath Where(global::BribeNia.DbFramework.Schema.BL__WorkflowsAddAllFieldstoInitialStage.BaseField field, string comp, object val)
			{
				BL__WorkflowsAddAllFieldstoInitialStagePath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
		#region "BL__ApplicationsChangeDataStoreOptionalServerDetails"
		/// <summary>
		/// Transaction context evaluator for path to BL: ApplicationsChangeDataStoreOptionalServerDetails
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsChangeDataStoreOptionalServerDetails")]
		public partial class BL__ApplicationsChangeDataStoreOptionalServerDetailsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets path in place and returns this.
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Default constructor for BL__ApplicationsChangeDataStoreOptionalServerDetails
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath()
			{
			}
			/// <summary>
			/// Constructor for BL__ApplicationsChangeDataStoreOptionalServerDetails with path predicate
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode leaves the path empty; otherwise "/" and the node are appended,
				// followed by the bracketed predicate if one is given.
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// if predicate was supplied, use it
				if (predicate != null && predicate != "")
					path += "[" + predicate + "]";
			}
			// Clone
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath Clone()
			{
				// New blank instance with this path text copied in.
				return new BL__ApplicationsChangeDataStoreOptionalServerDetailsPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Uses the shared transaction context to locate the schema and element and passes them
			/// with the compiled invocation expression to ExtractPath.
			/// </summary>
			public static BL__ApplicationsChangeDataStoreOptionalServerDetailsPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.Schema.ComplexType srcType = null;
				// get expression for Invocation XPath
				CPathExpression inv = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schOfInv = app.Host.FindSchema (Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				srcType = schOfInv.FindElement (Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<BL__ApplicationsChangeDataStoreOptionalServerDetailsPath>(inv, schOfInv, schOfInv.Root, srcType);
			}				
			
			public string ParentPath 
			{ 
				get 
				{ 
					return path.IndexOf("/", 1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null;					
				} 
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath Where(global::BribeNia.DbFramework.Schema.BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			
			/// <summary>
			/// Copies the path, opens or reopens a bracket, and writes field, operator and the
			/// formatted value before closing it.
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsPath Where(global::BribeNia.DbFramework.Schema.BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field, string comp, object val)
			{
				BL__ApplicationsChangeDataStoreOptionalServerDetailsPath clone = Clone();
				if (clone.path.EndsWith("]")) 
					clone.path = clone.path.Substring(0, clone.path.Length - 1) + ", ";
				else
					clone.path += "[";
				string valExpr = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// A null value gives the unquoted word null; any other value is written in its
				// quoted or bare form as chosen above.
				clone.path += field + comp + (val == null ? "null" : valExpr + strVal + valExpr) + "]";
				return clone;
			}
		}
		#endregion
	}

}
