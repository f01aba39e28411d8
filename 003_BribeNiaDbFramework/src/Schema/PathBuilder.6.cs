/*
 * Builds path strings that step from a field definition into its nested option and filter nodes.
 * Each step yields a typed path object whose inherited path string is the parent's string plus
 * "/Node" and an optional "[predicate]" suffix. Step methods pass the current path, a node name
 * and a predicate string to the child type's constructor; the constructors shown here join them as
 * previousPath + "/" + node and wrap a non-empty predicate in brackets. Where clones the current
 * path and adds a condition inside its last bracket group, so a chain of Where calls never changes
 * the object it started from. FromTransactionContext is a second entry point that derives a typed
 * path from the ambient transaction context instead of building it step by step.
 */
#pragma warning disable 1591
#pragma warning disable 1587
#pragma warning disable 1573

using Radeo.Utilities;
using System.Xml.Serialization;
using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		public partial class FieldDefinitionFeaturesPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// Equality shorthand that forwards to the three-argument overload with "=" as the
			/// comparison.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath GanttChartOptions(FieldDefinitionFeaturesGanttChartOptions.BaseField @field, object val)
			{
				return GanttChartOptions(@field, "=", val);
			}
			/// <summary>
			/// Builds the predicate text as field + comp + value: for a field whose string form is
			/// Scale, the string Week gives Scale="Week" and the integer 3 gives Scale=3. val must
			/// not be null, because ToString is called on it directly.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath GanttChartOptions(FieldDefinitionFeaturesGanttChartOptions.BaseField @field, string comp, object val)
			{
				// Only strings, DateTime values, compiled expressions and path wrappers are
				// quoted; numbers, booleans and every other type are written bare through their
				// ToString form.
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				// Embedded double quotes become \" so a quote inside the value does not end the
				// literal; this escaping also runs when no quotes are added.
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesGanttChartOptionsPath(path, "GanttChartOptions", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			/// <summary>
			/// Accepts any number of prebuilt predicates and merges them into one predicate string
			/// for the new node.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath GanttChartOptions(params FieldDefinitionFeaturesGanttChartOptions.Predicate[] pred)
			{
				// A single predicate is passed through unchanged and skips the join loop.
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesGanttChartOptionsPath(path, "GanttChartOptions", pred[0].Text);

				// Joins each predicate's Text with ", ": Text values a=1 and b=2 give a=1, b=2.
				// With no predicates the string passed on is empty.
				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesGanttChartOptionsPath(path, "GanttChartOptions", str);
			}

			/// <summary>
			/// Steps to TreeChartOptions with an empty predicate, so the child step carries no
			/// condition.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath TreeChartOptions()
			{
				return new FieldDefinitionFeaturesTreeChartOptionsPath(path, "TreeChartOptions", "");
			}

			/// <summary>
			/// The predicate string is used as is, with no quoting or escaping, so the caller
			/// supplies the exact condition text.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath TreeChartOptions(string predicate)
			{
				return new FieldDefinitionFeaturesTreeChartOptionsPath(path, "TreeChartOptions", predicate);
			}
			/// <summary>
			/// Typed to TreeChartOptions fields, so a field belonging to another node type is
			/// rejected at compile time.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath TreeChartOptions(FieldDefinitionFeaturesTreeChartOptions.BaseField @field, object val)
			{
				return TreeChartOptions(@field, "=", val);
			}
			/// <summary>
			/// Same quoting and escaping rules as the GanttChartOptions overload; only the node
			/// name and field type differ.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath TreeChartOptions(FieldDefinitionFeaturesTreeChartOptions.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesTreeChartOptionsPath(path, "TreeChartOptions", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath TreeChartOptions(params FieldDefinitionFeaturesTreeChartOptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesTreeChartOptionsPath(path, "TreeChartOptions", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesTreeChartOptionsPath(path, "TreeChartOptions", str);
			}

			/// <summary>
			/// LinkFields, AuditTrailOptions, AssignmentOptions, VersionWorkflowSettings and
			/// KanbanOptions repeat the same five-overload pattern. Each starts from this object's
			/// current path string, which stays unchanged.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesLinkFieldsPath LinkFields()
			{
				return new FieldDefinitionFeaturesLinkFieldsPath(path, "LinkFields", "");
			}

			public PathBuilder.FieldDefinitionFeaturesLinkFieldsPath LinkFields(string predicate)
			{
				return new FieldDefinitionFeaturesLinkFieldsPath(path, "LinkFields", predicate);
			}
			public PathBuilder.FieldDefinitionFeaturesLinkFieldsPath LinkFields(FieldDefinitionFeaturesLinkFields.BaseField @field, object val)
			{
				return LinkFields(@field, "=", val);
			}
			/// <summary>
			/// comp is inserted verbatim between field and value, so operator text such as != or
			/// &lt; passes through; it is not validated here.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesLinkFieldsPath LinkFields(FieldDefinitionFeaturesLinkFields.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesLinkFieldsPath(path, "LinkFields", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesLinkFieldsPath LinkFields(params FieldDefinitionFeaturesLinkFields.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesLinkFieldsPath(path, "LinkFields", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesLinkFieldsPath(path, "LinkFields", str);
			}

			/// <summary>
			/// Every call returns a new AuditTrailOptions path object, so one parent can branch
			/// into several child paths.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath AuditTrailOptions()
			{
				return new FieldDefinitionFeaturesAuditTrailOptionsPath(path, "AuditTrailOptions", "");
			}

			public PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath AuditTrailOptions(string predicate)
			{
				return new FieldDefinitionFeaturesAuditTrailOptionsPath(path, "AuditTrailOptions", predicate);
			}
			public PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath AuditTrailOptions(FieldDefinitionFeaturesAuditTrailOptions.BaseField @field, object val)
			{
				return AuditTrailOptions(@field, "=", val);
			}
			public PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath AuditTrailOptions(FieldDefinitionFeaturesAuditTrailOptions.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesAuditTrailOptionsPath(path, "AuditTrailOptions", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath AuditTrailOptions(params FieldDefinitionFeaturesAuditTrailOptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesAuditTrailOptionsPath(path, "AuditTrailOptions", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesAuditTrailOptionsPath(path, "AuditTrailOptions", str);
			}

			/// <summary>
			/// AssignmentOptions step with no condition on the new node.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath AssignmentOptions()
			{
				return new FieldDefinitionFeaturesAssignmentOptionsPath(path, "AssignmentOptions", "");
			}

			public PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath AssignmentOptions(string predicate)
			{
				return new FieldDefinitionFeaturesAssignmentOptionsPath(path, "AssignmentOptions", predicate);
			}
			public PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath AssignmentOptions(FieldDefinitionFeaturesAssignmentOptions.BaseField @field, object val)
			{
				return AssignmentOptions(@field, "=", val);
			}
			public PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath AssignmentOptions(FieldDefinitionFeaturesAssignmentOptions.BaseField @field, string comp, object val)
			{
				// A DateTime is written through its ToString form, so the quoted text follows the
				// current culture's date format.
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesAssignmentOptionsPath(path, "AssignmentOptions", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath AssignmentOptions(params FieldDefinitionFeaturesAssignmentOptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesAssignmentOptionsPath(path, "AssignmentOptions", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesAssignmentOptionsPath(path, "AssignmentOptions", str);
			}

			/// <summary>
			/// VersionWorkflowSettings step with no condition on the new node.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath VersionWorkflowSettings()
			{
				return new FieldDefinitionFeaturesVersionWorkflowSettingsPath(path, "VersionWorkflowSettings", "");
			}

			public PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath VersionWorkflowSettings(string predicate)
			{
				return new FieldDefinitionFeaturesVersionWorkflowSettingsPath(path, "VersionWorkflowSettings", predicate);
			}
			public PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath VersionWorkflowSettings(FieldDefinitionFeaturesVersionWorkflowSettings.BaseField @field, object val)
			{
				return VersionWorkflowSettings(@field, "=", val);
			}
			public PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath VersionWorkflowSettings(FieldDefinitionFeaturesVersionWorkflowSettings.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesVersionWorkflowSettingsPath(path, "VersionWorkflowSettings", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath VersionWorkflowSettings(params FieldDefinitionFeaturesVersionWorkflowSettings.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesVersionWorkflowSettingsPath(path, "VersionWorkflowSettings", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesVersionWorkflowSettingsPath(path, "VersionWorkflowSettings", str);
			}

			/// <summary>
			/// KanbanOptions step with no condition on the new node.
			/// </summary>
			public PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath KanbanOptions()
			{
				return new FieldDefinitionFeaturesKanbanOptionsPath(path, "KanbanOptions", "");
			}

			public PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath KanbanOptions(string predicate)
			{
				return new FieldDefinitionFeaturesKanbanOptionsPath(path, "KanbanOptions", predicate);
			}
			public PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath KanbanOptions(FieldDefinitionFeaturesKanbanOptions.BaseField @field, object val)
			{
				return KanbanOptions(@field, "=", val);
			}
			public PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath KanbanOptions(FieldDefinitionFeaturesKanbanOptions.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesKanbanOptionsPath(path, "KanbanOptions", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			public PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath KanbanOptions(params FieldDefinitionFeaturesKanbanOptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFeaturesKanbanOptionsPath(path, "KanbanOptions", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFeaturesKanbanOptionsPath(path, "KanbanOptions", str);
			}
		}

		/// <summary>
		/// Path to a RequiredRoles node. The XmlType attribute names it
		/// FieldDefinitionRequiredRoles for XmlSerializer. Instances come from the step
		/// constructor, from the transaction context, or from cloning.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionRequiredRoles")]
		public class FieldDefinitionRequiredRolesPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// Replaces the path string in place and returns the same instance for chaining; unlike
			/// Where, it mutates this object.
			/// </summary>
			public PathBuilder.FieldDefinitionRequiredRolesPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Parameterless constructor, which XmlSerializer needs to create instances; the path
			/// is left as BasePath sets it.
			/// </summary>
			public FieldDefinitionRequiredRolesPath() { }
			/// <summary>
			/// Joins previousPath and newNode with a slash and adds the predicate in brackets:
			/// ("/Root", "RequiredRoles", "Name=\"x\"") gives /Root/RequiredRoles[Name="x"].
			/// </summary>
			public FieldDefinitionRequiredRolesPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode discards previousPath entirely; Clone relies on this to start
				// from an empty path.
				if (newNode == "") path = "";
				else path = previousPath + "/" + newNode;

				// A null or empty predicate means no condition, so no empty [] group is produced.
				if (!(predicate == null || predicate == ""))
					path += "[" + predicate + "]";
			}

			/// <summary>
			/// Copies only the path string. Strings are immutable, so later edits to the clone's
			/// path leave this object untouched.
			/// </summary>
			public PathBuilder.FieldDefinitionRequiredRolesPath Clone()
			{
				return new FieldDefinitionRequiredRolesPath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Reads the invocation path, schema URI and complex type name from the ambient
			/// transaction context, so that context must be populated before this is called.
			/// </summary>
			public static FieldDefinitionRequiredRolesPath FromTransactionContext(IApplicationRepository app)
			{
				// Compiles the context's invocation path into a CPathExpression for ExtractPath.
				var cpath = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				// Looks up the schema through the application's host by the context's schema URI.
				// The element named by the context's complex type is then found in that schema.
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// ExtractPath receives the compiled path, the schema, its root and the found
				// element, and returns an instance of this path type.
				return ZenriNex.BasePath.ExtractPath<FieldDefinitionRequiredRolesPath>(cpath, schema, schema.Root, ct);
			}

			/// <summary>
			/// Get the parent path
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Searching from index 1 keeps a leading slash from counting as a separator:
					// /A/B[x] yields /A, while /A yields null because its only slash is at index
					// 0.
					int index = path.IndexOf("/", 1);
					// Cuts at the last slash rather than the one found above, so a deeper path
					// loses only its final step: /A/B/C yields /A/B.
					if (index > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			/// <summary>
			/// Equality shorthand for Where; it returns a modified copy and leaves this object as
			/// it was.
			/// </summary>
			public PathBuilder.FieldDefinitionRequiredRolesPath Where(FieldDefinitionRequiredRoles.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds one condition to the last step's bracket group. Repeated calls accumulate: with
			/// fields whose string forms are f and g, /R then Where(f, 1) then Where(g, "x") gives
			/// /R[f=1, g="x"].
			/// </summary>
			public PathBuilder.FieldDefinitionRequiredRolesPath Where(FieldDefinitionRequiredRoles.BaseField field, string comp, object val)
			{
				// Working on a clone keeps this path reusable as the base for other queries.
				var np = this.Clone();
				// A trailing ] means the last step already has a predicate. Its closing bracket is
				// dropped and ", " added, so the new condition joins that group instead of opening
				// a second one.
				if (np.path.EndsWith("]"))
				{
					np.path = np.path.Substring(0, np.path.Length - 1) + ", ";
				}
				else
				{
					np.path += "[";
				}
				var stringWrapper = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				// A null val gives an empty unwrapped string here and is written as the bare word
				// null below.
				var unwrapped = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");
				// The closing ] is re-added on every call, so the path always ends in a bracket
				// after Where.
				np.path += (string)field + comp + (val == null ? "null" : stringWrapper + unwrapped + stringWrapper) + "]";
				return np;
			}
		}

		/// <summary>
		/// Path to a Criteria node under Filters, returned by the Criteria steps of
		/// FieldDefinitionFiltersPath. Its members follow the same rules as the RequiredRoles path
		/// class.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFiltersCriteria")]
		public class FieldDefinitionFiltersCriteriaPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// In-place replacement of the path string, returning this instance.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public FieldDefinitionFiltersCriteriaPath() { }
			public FieldDefinitionFiltersCriteriaPath(string previousPath, string newNode, string predicate)
			{
				// With previousPath /Root/Filters, node Criteria and predicate a=1, the result is
				// /Root/Filters/Criteria[a=1].
				if (newNode == "") path = "";
				else path = previousPath + "/" + newNode;

				if (!(predicate == null || predicate == ""))
					path += "[" + predicate + "]";
			}

			public PathBuilder.FieldDefinitionFiltersCriteriaPath Clone()
			{
				// Starts from an empty path, then copies this one's string in, giving an
				// independent object.
				return new FieldDefinitionFiltersCriteriaPath("", "", null).SetPath(this.path);
			}
			public static FieldDefinitionFiltersCriteriaPath FromTransactionContext(IApplicationRepository app)
			{
				// Depends on the same transaction context values as the other
				// FromTransactionContext methods.
				var cpath = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<FieldDefinitionFiltersCriteriaPath>(cpath, schema, schema.Root, ct);
			}

			/// <summary>
			/// Get the parent path
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Returns null for a single-step path such as /Criteria, so callers must
					// handle a missing parent.
					int index = path.IndexOf("/", 1);
					if (index > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public PathBuilder.FieldDefinitionFiltersCriteriaPath Where(FieldDefinitionFiltersCriteria.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Merges into an existing bracket group: /F/Criteria[a=1] plus a field with string
			/// form b, "&lt;" and 5 gives /F/Criteria[a=1, b&lt;5].
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Where(FieldDefinitionFiltersCriteria.BaseField field, string comp, object val)
			{
				var np = this.Clone();
				if (np.path.EndsWith("]"))
				{
					np.path = np.path.Substring(0, np.path.Length - 1) + ", ";
				}
				else
				{
					np.path += "[";
				}
				var stringWrapper = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				// Null is written unquoted as null, even though strings get quotes.
				var unwrapped = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");
				np.path += (string)field + comp + (val == null ? "null" : stringWrapper + unwrapped + stringWrapper) + "]";
				return np;
			}
		}

		/// <summary>
		/// Path to a DefaultIfRoles node under Filters; its members follow the same rules as the
		/// RequiredRoles path class.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFiltersDefaultIfRoles")]
		public class FieldDefinitionFiltersDefaultIfRolesPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public FieldDefinitionFiltersDefaultIfRolesPath() { }
			public FieldDefinitionFiltersDefaultIfRolesPath(string previousPath, string newNode, string predicate)
			{
				// An empty node name yields an empty path, whatever previousPath holds.
				if (newNode == "") path = "";
				else path = previousPath + "/" + newNode;

				if (!(predicate == null || predicate == ""))
					path += "[" + predicate + "]";
			}

			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath Clone()
			{
				// Clone copies the string only; nothing else is carried over.
				return new FieldDefinitionFiltersDefaultIfRolesPath("", "", null).SetPath(this.path);
			}
			public static FieldDefinitionFiltersDefaultIfRolesPath FromTransactionContext(IApplicationRepository app)
			{
				var cpath = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<FieldDefinitionFiltersDefaultIfRolesPath>(cpath, schema, schema.Root, ct);
			}

			/// <summary>
			/// Get the parent path
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Paths such as /DefaultIfRoles with one step have no parent and give null.
					int index = path.IndexOf("/", 1);
					if (index > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath Where(FieldDefinitionFiltersDefaultIfRoles.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath Where(FieldDefinitionFiltersDefaultIfRoles.BaseField field, string comp, object val)
			{
				// The original path object stays unchanged; the condition is added to the copy.
				var np = this.Clone();
				if (np.path.EndsWith("]"))
				{
					np.path = np.path.Substring(0, np.path.Length - 1) + ", ";
				}
				else
				{
					np.path += "[";
				}
				// A value that is itself a path wrapper is quoted and written through its ToString
				// form.
				var stringWrapper = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrapped = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");
				np.path += (string)field + comp + (val == null ? "null" : stringWrapper + unwrapped + stringWrapper) + "]";
				return np;
			}
		}

		/// <summary>
		/// Path to a Filters node. Besides its own Where conditions, it can step down to its
		/// Criteria and DefaultIfRoles children.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFilters")]
		public class FieldDefinitionFiltersPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// Mutates this object, unlike Where and the step methods, which build new objects.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public FieldDefinitionFiltersPath() { }
			public FieldDefinitionFiltersPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") path = "";
				else path = previousPath + "/" + newNode;

				if (!(predicate == null || predicate == ""))
					path += "[" + predicate + "]";
			}

			public PathBuilder.FieldDefinitionFiltersPath Clone()
			{
				return new FieldDefinitionFiltersPath("", "", null).SetPath(this.path);
			}
			public static FieldDefinitionFiltersPath FromTransactionContext(IApplicationRepository app)
			{
				var cpath = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<FieldDefinitionFiltersPath>(cpath, schema, schema.Root, ct);
			}

			/// <summary>
			/// Get the parent path
			/// </summary>
			public string ParentPath
			{
				get
				{
					int index = path.IndexOf("/", 1);
					if (index > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public PathBuilder.FieldDefinitionFiltersPath Where(FieldDefinitionFilters.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			public PathBuilder.FieldDefinitionFiltersPath Where(FieldDefinitionFilters.BaseField field, string comp, object val)
			{
				// A condition added here filters the Filters step itself, not a child step.
				var np = this.Clone();
				if (np.path.EndsWith("]"))
				{
					np.path = np.path.Substring(0, np.path.Length - 1) + ", ";
				}
				else
				{
					np.path += "[";
				}
				var stringWrapper = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrapped = (val == null) ? "" : val.ToString().Replace("\"", "\\\"");
				np.path += (string)field + comp + (val == null ? "null" : stringWrapper + unwrapped + stringWrapper) + "]";
				return np;
			}

			/// <summary>
			/// Child steps keep any predicate already on this path: from /Root/Filters[a=1],
			/// Criteria() gives /Root/Filters[a=1]/Criteria.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Criteria()
			{
				return new FieldDefinitionFiltersCriteriaPath(path, "Criteria", "");
			}

			/// <summary>
			/// The predicate string is bracketed as given; an empty or null string adds no
			/// brackets.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Criteria(string predicate)
			{
				return new FieldDefinitionFiltersCriteriaPath(path, "Criteria", predicate);
			}
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Criteria(FieldDefinitionFiltersCriteria.BaseField @field, object val)
			{
				return Criteria(@field, "=", val);
			}
			/// <summary>
			/// Unlike Where, this puts the condition on the new Criteria step rather than on the
			/// Filters step, and it calls ToString on val without a null check.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Criteria(FieldDefinitionFiltersCriteria.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFiltersCriteriaPath(path, "Criteria", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			/// <summary>
			/// Several predicates are joined with ", " and bracketed once by the constructor: Text
			/// a=1 and b=2 give .../Criteria[a=1, b=2]. An empty array leaves the step without
			/// brackets.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersCriteriaPath Criteria(params FieldDefinitionFiltersCriteria.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFiltersCriteriaPath(path, "Criteria", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFiltersCriteriaPath(path, "Criteria", str);
			}

			/// <summary>
			/// Steps to DefaultIfRoles with no condition.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath DefaultIfRoles()
			{
				return new FieldDefinitionFiltersDefaultIfRolesPath(path, "DefaultIfRoles", "");
			}

			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath DefaultIfRoles(string predicate)
			{
				return new FieldDefinitionFiltersDefaultIfRolesPath(path, "DefaultIfRoles", predicate);
			}
			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath DefaultIfRoles(FieldDefinitionFiltersDefaultIfRoles.BaseField @field, object val)
			{
				return DefaultIfRoles(@field, "=", val);
			}
			/// <summary>
			/// Follows the Criteria overload: the condition goes on the new DefaultIfRoles step,
			/// and val must not be null.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath DefaultIfRoles(FieldDefinitionFiltersDefaultIfRoles.BaseField @field, string comp, object val)
			{
				var stringWrap = (val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
				var unwrappedVal = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFiltersDefaultIfRolesPath(path, "DefaultIfRoles", (string)@field + comp + stringWrap + unwrappedVal + stringWrap);
			}
			/// <summary>
			/// Same merging of predicates as the Criteria version, on the DefaultIfRoles node.
			/// </summary>
			public PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath DefaultIfRoles(params FieldDefinitionFiltersDefaultIfRoles.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new FieldDefinitionFiltersDefaultIfRolesPath(path, "DefaultIfRoles", pred[0].Text);

				var str = ""; foreach (var p in pred) str += (str != "" ? ", " : "") + p.Text;
				return new FieldDefinitionFiltersDefaultIfRolesPath(path, "DefaultIfRoles", str);
			}
		}

		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionAdvancedExternalData")]
		public partial class FieldDefinitionAdvancedExternalDataPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
		{
			/// <summary>
			/// SetPath, the constructors, Clone, FromTransactionContext and ParentPath follow the
			/// same rules as the RequiredRoles path class.
			/// </summary>
			public PathBuilder.FieldDefinitionAdvancedExternalDataPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public FieldDefinitionAdvancedExternalDataPath() { }
			/// <summary>
			/// The path is built from previousPath, node and predicate exactly as in the other path
			/// classes.
			/// </summary>
			public FieldDefinitionAdvancedExternalDataPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") path = "";
				else path = previousPath + "/" + newNode;

				if (!(predicate == null || predicate == ""))
					path += "[" + predicate + "]";
			}

			/// <summary>
			/// Returns an independent copy that holds the same path string.
			/// </summary>
			public PathBuilder.FieldDefinitionAdvancedExternalDataPath Clone()
			{
				return new FieldDefinitionAdvancedExternalDataPath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Requires the ambient transaction context to be set, like the other
			/// FromTransactionContext methods.
			/// </summary>
			public static FieldDefinitionAdvancedExternalDataPath FromTransactionContext(IApplicationRepository app)
			{
				var cpath = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<FieldDefinitionAdvancedExternalDataPath>(cpath, schema, schema.Root, ct);
			}

			/// <summary>
			/// Get the parent path
			/// </summary>
			public string ParentPath
			{
				get
				{
					// Only a slash after index 0 marks a parent.
					int index = path.IndexOf("/", 1);
					if (index > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			/// <summary>
			/// Equality shorthand that forwards to the three-argument Where overload with "=".
			/// </summary>
			public PathBuilder.FieldDefinitionAdvancedExternalDataPath Where(FieldDefinitionAdvancedExternalData.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
		}
	}
}
