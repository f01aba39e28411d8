/*
 * Builds XPath-style location strings for workflow stage definitions by chaining typed path
 * objects, each a BasePath holding one path string. A chain starts from a
 * FieldDefinitionWorkflowsStagesPath, or from FromTransactionContext, which resolves the current
 * invocation against a schema. Each child accessor, such as Script, PrepareScript or SubStages,
 * returns a new object. Its path is the parent's path plus "/" and the child's node name,
 * optionally followed by a bracketed predicate. Where adds to or extends that predicate on a
 * clone, so earlier links in a chain keep their strings, and ParentPath walks back up by cutting
 * off the last segment.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;

using Array = System.Array;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		#region FieldDefinitionWorkflowsStagesPrepareScript
public partial class FieldDefinitionWorkflowsStagesPrepareScriptPath : BasePath, ICeliumPathWrapper
{
	public FieldDefinitionWorkflowsStagesPrepareScriptPath() {}
	/// <summary>
	/// Appends one node to a parent path. Example: previousPath "/Stages", newNode "Script" and
	/// predicate "Id=3" give "/Stages/Script[Id=3]".
	/// </summary>
	public FieldDefinitionWorkflowsStagesPrepareScriptPath(string previousPath, string newNode, string predicate)
	{
	  // An empty node name discards previousPath and yields an empty path. Clone relies on this to
	  // get a blank object before SetPath fills it.
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  // Null and empty predicates both mean no brackets, which is how the no-argument child
	  // accessors, passing "", produce a bare segment. A non-empty predicate is bracketed even
	  // when the path is empty, giving "[p]".
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	/// <summary>
	/// Returns a separate object carrying the same path string, so Where can reassign the copy's
	/// path without touching this instance.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPrepareScriptPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesPrepareScriptPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Builds a path object from the ambient transaction context rather than from a parent. The
	/// invocation XPath is compiled, the schema is looked up by URI on the application host, and
	/// the complex type is then found by name in that schema, which is why the schema lookup must
	/// come first.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesPrepareScriptPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  // ExtractPath receives the compiled expression, the schema, the schema root as starting
	  // point and the target complex type, and returns an instance typed as this class.
	  return ExtractPath<FieldDefinitionWorkflowsStagesPrepareScriptPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    // The search for "/" starts at index 1, so a single leading slash does not count.
	    // "/Stages" gives null, while "/Stages/Script" gives "/Stages", everything before the last
	    // slash.
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               /// <summary>
               /// Shorthand for an equality condition.
               /// </summary>
               public FieldDefinitionWorkflowsStagesPrepareScriptPath Where(FieldDefinitionWorkflowsStagesPrepareScript.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	/// <summary>
	/// Adds a condition to the last segment's predicate. If the path already ends in "]", that
	/// bracket is replaced by ", " so conditions gather inside one bracket pair; otherwise a new
	/// "[" is opened. Example: "/Stages" with a field named Name, "=" and "A" gives
	/// /Stages[Name="A"]; a following call with Id, "&gt;" and 5 gives /Stages[Name="A", Id&gt;5].
	/// </summary>
	public FieldDefinitionWorkflowsStagesPrepareScriptPath Where(FieldDefinitionWorkflowsStagesPrepareScript.BaseField field, string comp, object val) 
	{
	  // The local variable shadows the field name, so path.path below is the clone's string, not
	  // this instance's.
	  FieldDefinitionWorkflowsStagesPrepareScriptPath path = Clone();
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  // Strings, dates, compiled expressions and other path wrappers are written inside double
	  // quotes. Any other value, such as a number, is written bare through ToString.
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  // Embedded double quotes are escaped with a backslash so they cannot close the quoted
	  // literal early. A null value gives empty text here and is written by the next line instead.
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  // The field becomes its name through BaseField's explicit string conversion. Null is written
	  // as the bare word null, never quoted, whatever comparison operator is passed.
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
}

		#endregion

				#region FieldDefinitionWorkflowsStagesInlineScript
/// <summary>
/// Same path-building rules as the PrepareScript wrapper, for the InlineScript child node. The
/// XmlType attribute gives XmlSerializer the type name and namespace to use for this class.
/// </summary>
[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesInlineScript") ]
public class FieldDefinitionWorkflowsStagesInlineScriptPath : BasePath, ICeliumPathWrapper
{
	/// <summary>
	/// Hides BasePath's SetPath so the call returns this derived type and can be chained. It
	/// changes and returns the same instance rather than a copy, which is why Clone calls it only
	/// on a brand-new object.
	/// </summary>
	public new FieldDefinitionWorkflowsStagesInlineScriptPath SetPath(string newPath)
	{
	  this.path = newPath;
	  return this;
	}

	/// <summary>
	/// XmlSerializer can only create instances of a type that has a public parameterless
	/// constructor.
	/// </summary>
	public FieldDefinitionWorkflowsStagesInlineScriptPath() {}
	public FieldDefinitionWorkflowsStagesInlineScriptPath(string previousPath, string newNode, string predicate)
	{
	  // As in every wrapper here, an empty newNode yields an empty path whatever previousPath
	  // holds.
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesInlineScriptPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Entry point for InlineScript paths taken from the transaction context. The lookup sequence
	/// is the same as for the other wrappers; only the type argument passed to ExtractPath differs.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesInlineScriptPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  return ExtractPath<FieldDefinitionWorkflowsStagesInlineScriptPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    // Example: "/Stages/InlineScript[Id=1]" gives "/Stages".
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               public FieldDefinitionWorkflowsStagesInlineScriptPath Where(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath Where(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, string comp, object val) 
	{
	  FieldDefinitionWorkflowsStagesInlineScriptPath path = Clone();
	  // Only the final character is checked. A predicate set by the constructor is therefore
	  // extended the same way as one added by an earlier Where.
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  // ICeliumPathWrapper values, such as another path object, are quoted, so their ToString text
	  // is embedded as a string literal inside the predicate.
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
}

		#endregion

				#region FieldDefinitionWorkflowsStagesRestrictToRoles
/// <summary>
/// Path wrapper for the RestrictToRoles child of a stage, with the same construction, cloning,
/// parent and predicate rules as its sibling wrappers.
/// </summary>
[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesRestrictToRoles") ]
public class FieldDefinitionWorkflowsStagesRestrictToRolesPath : BasePath, ICeliumPathWrapper
{
	/// <summary>
	/// Returns this same instance, typed for chaining. Callers who need to keep the old path must
	/// Clone first.
	/// </summary>
	public new FieldDefinitionWorkflowsStagesRestrictToRolesPath SetPath(string newPath)
	{
	  this.path = newPath;
	  return this;
	}

	public FieldDefinitionWorkflowsStagesRestrictToRolesPath() {}
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath(string previousPath, string newNode, string predicate)
	{
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  // Only the constructor and Where write the bracket text; neither checks that the predicate
	  // is balanced.
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesRestrictToRolesPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Resolves a RestrictToRoles path from the current transaction's invocation XPath, schema URI
	/// and complex type name.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesRestrictToRolesPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  return ExtractPath<FieldDefinitionWorkflowsStagesRestrictToRolesPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               public FieldDefinitionWorkflowsStagesRestrictToRolesPath Where(FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath Where(FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field, string comp, object val) 
	{
	  // Cloning first keeps a shared base path reusable: two Where calls on the same object give
	  // two independent results.
	  FieldDefinitionWorkflowsStagesRestrictToRolesPath path = Clone();
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  // Booleans take the unquoted branch and appear as their ToString text.
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
}

		#endregion

				#region FieldDefinitionWorkflowsStagesFilterRoles
/// <summary>
/// Path wrapper for the FilterRoles child of a stage, built from a stage path through the parent's
/// accessors or from the transaction context.
/// </summary>
[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesFilterRoles") ]
public class FieldDefinitionWorkflowsStagesFilterRolesPath : BasePath, ICeliumPathWrapper
{
	public new FieldDefinitionWorkflowsStagesFilterRolesPath SetPath(string newPath)
	{
	  this.path = newPath;
	  return this;
	}

	public FieldDefinitionWorkflowsStagesFilterRolesPath() {}
	public FieldDefinitionWorkflowsStagesFilterRolesPath(string previousPath, string newNode, string predicate)
	{
	  // With a non-empty node, the result is always previousPath + "/" + newNode, so an empty
	  // previousPath gives a path starting with "/".
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	public FieldDefinitionWorkflowsStagesFilterRolesPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesFilterRolesPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Resolves a FilterRoles path from the current transaction context through ExtractPath.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesFilterRolesPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  return ExtractPath<FieldDefinitionWorkflowsStagesFilterRolesPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               public FieldDefinitionWorkflowsStagesFilterRolesPath Where(FieldDefinitionWorkflowsStagesFilterRoles.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	/// <summary>
	/// Repeated calls keep appending inside one bracket pair: three calls give three
	/// comma-separated conditions on the final segment.
	/// </summary>
	public FieldDefinitionWorkflowsStagesFilterRolesPath Where(FieldDefinitionWorkflowsStagesFilterRoles.BaseField field, string comp, object val) 
	{
	  FieldDefinitionWorkflowsStagesFilterRolesPath path = Clone();
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
}

		#endregion

				#region FieldDefinitionWorkflowsStagesAssignmentScript
/// <summary>
/// Path wrapper for the AssignmentScript child of a stage, following the same rules as the other
/// script wrappers.
/// </summary>
[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesAssignmentScript") ]
public class FieldDefinitionWorkflowsStagesAssignmentScriptPath : BasePath, ICeliumPathWrapper
{
	public new FieldDefinitionWorkflowsStagesAssignmentScriptPath SetPath(string newPath)
	{
	  this.path = newPath;
	  return this;
	}

	public FieldDefinitionWorkflowsStagesAssignmentScriptPath() {}
	public FieldDefinitionWorkflowsStagesAssignmentScriptPath(string previousPath, string newNode, string predicate)
	{
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	public FieldDefinitionWorkflowsStagesAssignmentScriptPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesAssignmentScriptPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Resolves an AssignmentScript path from the current transaction context through ExtractPath.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesAssignmentScriptPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  return ExtractPath<FieldDefinitionWorkflowsStagesAssignmentScriptPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               public FieldDefinitionWorkflowsStagesAssignmentScriptPath Where(FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	/// <summary>
	/// Passing the comparison as text lets callers use any operator the path evaluator accepts,
	/// e.g. "!=" or "&gt;=". It is inserted unchanged between field name and value.
	/// </summary>
	public FieldDefinitionWorkflowsStagesAssignmentScriptPath Where(FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field, string comp, object val) 
	{
	  FieldDefinitionWorkflowsStagesAssignmentScriptPath path = Clone();
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
}

		#endregion

				#region FieldDefinitionWorkflowsStages
[CeliumGeneratedAttribute]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStages") ]
public partial class FieldDefinitionWorkflowsStagesPath : BasePath, ICeliumPathWrapper
{
	/// <summary>
	/// Returns this stage wrapper itself after replacing its path, allowing chained calls on the
	/// stage type.
	/// </summary>
	public new FieldDefinitionWorkflowsStagesPath SetPath(string newPath)
	{
	  this.path = newPath;
	  return this;
	}

	public FieldDefinitionWorkflowsStagesPath() {}
	/// <summary>
	/// SubStages passes this class's own path here, so construction nests: "/Stages" then
	/// SubStages() gives "/Stages/SubStages", and again "/Stages/SubStages/SubStages".
	/// </summary>
	public FieldDefinitionWorkflowsStagesPath(string previousPath, string newNode, string predicate)
	{
	  if (newNode == "")
	    path = "";
	  else 
	    path = previousPath + "/" + newNode;
	  
	  if (predicate != null && predicate != "")
	    path = path + "[" + predicate + "]";
	}
	public FieldDefinitionWorkflowsStagesPath Clone()
	{
	  return (new FieldDefinitionWorkflowsStagesPath("","",null)).SetPath(path);
	}
	/// <summary>
	/// Resolves a stage path from the current transaction context, giving a starting point for the
	/// child accessors below.
	/// </summary>
	public static FieldDefinitionWorkflowsStagesPath FromTransactionContext(IApplicationRepository app)
	{
	  CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
	  ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
	  ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
	  return ExtractPath<FieldDefinitionWorkflowsStagesPath>(expr, schema, schema.Root, complexType);
	}
        public string ParentPath
	{
	  get 
	  {
	    if (path.IndexOf("/", 1) > -1)
	      return path.Substring(0, path.LastIndexOf("/"));
	    else
	      return null;
	  }
	}
               public FieldDefinitionWorkflowsStagesPath Where(FieldDefinitionWorkflowsStages.BaseField field, object val) 
	{
	  return Where(field, "=", val);
	}
	/// <summary>
	/// Extends the stage segment's predicate on a clone. Child accessors called afterwards add
	/// their segment after the closing bracket.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPath Where(FieldDefinitionWorkflowsStages.BaseField field, string comp, object val) 
	{
	  FieldDefinitionWorkflowsStagesPath path = Clone();
	  if (path.path.EndsWith("]"))
	    path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
	  else 
	    path.path += "[";

	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val == null ? "" : val.ToString().Replace("\"", "\\\"");
	  path.path += (string)field + comp + (val == null ? "null" : q + e + q) + "]";
	  return path;
	}
	/// <summary>
	/// Most child nodes below are reached through five overloads: bare segment, raw predicate text,
	/// field equality, field with comparison operator, and a list of Predicate objects.
	/// </summary>
	public FieldDefinitionWorkflowsStagesFieldsToSetPath FieldsToSet()
	{
	  return new FieldDefinitionWorkflowsStagesFieldsToSetPath(path, "FieldsToSet", "");
	}
	/// <summary>
	/// The predicate string is used verbatim, without quoting or escaping, so the caller must
	/// supply valid predicate syntax.
	/// </summary>
	public FieldDefinitionWorkflowsStagesFieldsToSetPath FieldsToSet(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesFieldsToSetPath(path, "FieldsToSet", predicate);
	}
	public FieldDefinitionWorkflowsStagesFieldsToSetPath FieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field, object val) 
	{
	  return FieldsToSet(field, "=", val);
	}
	/// <summary>
	/// Builds a single-condition predicate straight into the child's constructor. val must be
	/// non-null, because ToString is called on it directly without the null branch that Where has.
	/// </summary>
	public FieldDefinitionWorkflowsStagesFieldsToSetPath FieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesFieldsToSetPath(path, "FieldsToSet", (string)field + comp + q + e + q);
	}
	/// <summary>
	/// A single predicate is used as is; several are joined with ", " into one bracket pair. Texts
	/// a=1 and b=2 give "FieldsToSet[a=1, b=2]". An empty array yields an empty predicate and
	/// therefore a bare segment.
	/// </summary>
	public FieldDefinitionWorkflowsStagesFieldsToSetPath FieldsToSet(params FieldDefinitionWorkflowsStagesFieldsToSet.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesFieldsToSetPath(path, "FieldsToSet", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStagesFieldsToSet.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesFieldsToSetPath(path, "FieldsToSet", s);
	}
	/// <summary>
	/// Returns this same stage type, so sub-stages can be nested to any depth and queried with the
	/// same accessors.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPath SubStages()
	{
	  return new FieldDefinitionWorkflowsStagesPath(path, "SubStages", "");
	}
	public FieldDefinitionWorkflowsStagesPath SubStages(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesPath(path, "SubStages", predicate);
	}
	public FieldDefinitionWorkflowsStagesPath SubStages(FieldDefinitionWorkflowsStages.BaseField field, object val) 
	{
	  return SubStages(field, "=", val);
	}
	/// <summary>
	/// Quoting and escaping match Where, so a string value containing a quote, e.g. say "hi",
	/// becomes say \"hi\" inside the literal.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPath SubStages(FieldDefinitionWorkflowsStages.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesPath(path, "SubStages", (string)field + comp + q + e + q);
	}
	/// <summary>
	/// Predicate texts are concatenated in the order given; the order is kept in the resulting
	/// bracket.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPath SubStages(params FieldDefinitionWorkflowsStages.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesPath(path, "SubStages", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStages.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesPath(path, "SubStages", s);
	}
	/// <summary>
	/// Leads to the WaitForStages wrapper, whose Where can then narrow the segment further.
	/// </summary>
	public FieldDefinitionWorkflowsStagesWaitForStagesPath WaitForStages()
	{
	  return new FieldDefinitionWorkflowsStagesWaitForStagesPath(path, "WaitForStages", "");
	}
	public FieldDefinitionWorkflowsStagesWaitForStagesPath WaitForStages(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesWaitForStagesPath(path, "WaitForStages", predicate);
	}
	public FieldDefinitionWorkflowsStagesWaitForStagesPath WaitForStages(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field, object val) 
	{
	  return WaitForStages(field, "=", val);
	}
	public FieldDefinitionWorkflowsStagesWaitForStagesPath WaitForStages(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesWaitForStagesPath(path, "WaitForStages", (string)field + comp + q + e + q);
	}
	/// <summary>
	/// The single-predicate case skips the join loop but produces the same text the loop would.
	/// </summary>
	public FieldDefinitionWorkflowsStagesWaitForStagesPath WaitForStages(params FieldDefinitionWorkflowsStagesWaitForStages.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesWaitForStagesPath(path, "WaitForStages", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStagesWaitForStages.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesWaitForStagesPath(path, "WaitForStages", s);
	}
	/// <summary>
	/// Leads to the Script child of this stage.
	/// </summary>
	public FieldDefinitionWorkflowsStagesScriptPath Script()
	{
	  return new FieldDefinitionWorkflowsStagesScriptPath(path, "Script", "");
	}
	public FieldDefinitionWorkflowsStagesScriptPath Script(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesScriptPath(path, "Script", predicate);
	}
	public FieldDefinitionWorkflowsStagesScriptPath Script(FieldDefinitionWorkflowsStagesScript.BaseField field, object val) 
	{
	  return Script(field, "=", val);
	}
	public FieldDefinitionWorkflowsStagesScriptPath Script(FieldDefinitionWorkflowsStagesScript.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesScriptPath(path, "Script", (string)field + comp + q + e + q);
	}
	public FieldDefinitionWorkflowsStagesScriptPath Script(params FieldDefinitionWorkflowsStagesScript.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesScriptPath(path, "Script", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStagesScript.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesScriptPath(path, "Script", s);
	}
	/// <summary>
	/// Produces the PrepareScript wrapper at the top of this group, whose Where continues
	/// predicates on the PrepareScript segment.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPrepareScriptPath PrepareScript()
	{
	  return new FieldDefinitionWorkflowsStagesPrepareScriptPath(path, "PrepareScript", "");
	}
	public FieldDefinitionWorkflowsStagesPrepareScriptPath PrepareScript(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesPrepareScriptPath(path, "PrepareScript", predicate);
	}
	public FieldDefinitionWorkflowsStagesPrepareScriptPath PrepareScript(FieldDefinitionWorkflowsStagesPrepareScript.BaseField field, object val) 
	{
	  return PrepareScript(field, "=", val);
	}
	/// <summary>
	/// The condition goes through the constructor's predicate argument, so it always opens a fresh
	/// bracket on the new segment, never merges into the parent's.
	/// </summary>
	public FieldDefinitionWorkflowsStagesPrepareScriptPath PrepareScript(FieldDefinitionWorkflowsStagesPrepareScript.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesPrepareScriptPath(path, "PrepareScript", (string)field + comp + q + e + q);
	}
	public FieldDefinitionWorkflowsStagesPrepareScriptPath PrepareScript(params FieldDefinitionWorkflowsStagesPrepareScript.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesPrepareScriptPath(path, "PrepareScript", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStagesPrepareScript.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesPrepareScriptPath(path, "PrepareScript", s);
	}
	/// <summary>
	/// Leads to the InlineScript child of this stage.
	/// </summary>
	public FieldDefinitionWorkflowsStagesInlineScriptPath InlineScript()
	{
	  return new FieldDefinitionWorkflowsStagesInlineScriptPath(path, "InlineScript", "");
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath InlineScript(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesInlineScriptPath(path, "InlineScript", predicate);
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath InlineScript(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, object val) 
	{
	  return InlineScript(field, "=", val);
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath InlineScript(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, string comp, object val) 
	{
	  string q = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
	  string e = val.ToString().Replace("\"", "\\\"");
	  return new FieldDefinitionWorkflowsStagesInlineScriptPath(path, "InlineScript", (string)field + comp + q + e + q);
	}
	public FieldDefinitionWorkflowsStagesInlineScriptPath InlineScript(params FieldDefinitionWorkflowsStagesInlineScript.Predicate[] pred) 
	{
	  if (pred.Length == 1)
	    return new FieldDefinitionWorkflowsStagesInlineScriptPath(path, "InlineScript", pred[0].Text);
	  string s = "";
	  foreach (FieldDefinitionWorkflowsStagesInlineScript.Predicate p in pred)
	    s += (s != "" ? ", " : "") + p.Text;
	  return new FieldDefinitionWorkflowsStagesInlineScriptPath(path, "InlineScript", s);
	}
	/// <summary>
	/// RestrictToRoles offers a bare form, a raw predicate form and an equality shorthand.
	/// </summary>
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath RestrictToRoles()
	{
	  return new FieldDefinitionWorkflowsStagesRestrictToRolesPath(path, "RestrictToRoles", "");
	}
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath RestrictToRoles(string predicate)
	{
	  return new FieldDefinitionWorkflowsStagesRestrictToRolesPath(path, "RestrictToRoles", predicate);
	}
	/// <summary>
	/// Delegates with "=" to a RestrictToRoles overload that takes a comparison operator.
	/// </summary>
	public FieldDefinitionWorkflowsStagesRestrictToRolesPath RestrictToRoles(FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field, object val) 
	{
	  return RestrictToRoles(field, "=", val);
	}
}

		#endregion

}
}
