/*
 * Builds string paths over a schema by chaining typed wrapper objects. Each navigation method
 * appends "/Node" to the current path, adds an optional bracketed predicate, and returns a new
 * wrapper typed for the child node. A predicate can come from a raw string, from a field, operator
 * and value, or from an array of predicate objects joined with commas. ActionInputTypesPath
 * creates the paths for its action children, and ReportConfigPath creates the paths for its
 * StringTable, DefaultFilters and RequiredModules children. Each wrapper class can also be rebuilt
 * from the ambient transaction context, report its parent path, and narrow itself with Where,
 * which copies the path and merges conditions into its last bracket instead of changing the
 * original.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		public partial class ActionInputTypesPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Builds a NewApp child step with one condition made from a field, an operator and a
			/// value. Strings, DateTimes, CPathExpressions and path wrappers are put in double
			/// quotes, with any embedded double quotes escaped as \"; other values such as numbers
			/// are written bare. For example, field Name, comp "=" and val a"b give Name="a\"b",
			/// and val 5 gives Name=5. val must not be null here, because its ToString is called
			/// without a check.
			/// </summary>
			public ActionInputTypesNewAppPath NewApp(ActionInputTypesNewApp.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				// The field and operator are concatenated with no spaces, so comp is used exactly
				// as given, for example ">=" or "!=".
				return new ActionInputTypesNewAppPath(path, "NewApp", field + comp + quote + value + quote);
			}
			/// <summary>
			/// Combines predicate objects for the NewApp child. A single predicate is used as its
			/// Text unchanged. Several predicates are joined with ", " inside one bracket, so texts
			/// A=1 and B=2 give [A=1, B=2]. With no arguments the joined string stays empty, and
			/// the constructor then adds no brackets at all.
			/// </summary>
			public ActionInputTypesNewAppPath NewApp(params ActionInputTypesNewApp.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesNewAppPath(path, "NewApp", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						// The separator is added only once str already holds text, so the first
						// predicate gets no leading comma.
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesNewAppPath(path, "NewApp", str);
				}
			}
			/// <summary>
			/// The empty predicate makes the constructor skip the brackets, so the result is a bare
			/// /PublishConfig step.
			/// </summary>
			public ActionInputTypesPublishConfigPath PublishConfig()
			{
				return new ActionInputTypesPublishConfigPath(path, "PublishConfig", "");
			}
			/// <summary>
			/// The predicate is placed between brackets word for word, with no quoting or escaping.
			/// A null or empty string yields the bare step.
			/// </summary>
			public ActionInputTypesPublishConfigPath PublishConfig(string predicate)
			{
				return new ActionInputTypesPublishConfigPath(path, "PublishConfig", predicate);
			}
			/// <summary>
			/// Shorthand for an equality test that delegates with "=". The value is quoted and
			/// escaped by the three-argument overload.
			/// </summary>
			public ActionInputTypesPublishConfigPath PublishConfig(ActionInputTypesPublishConfig.BaseField field, object val)
			{
				return PublishConfig(field, "=", val);
			}
			public ActionInputTypesPublishConfigPath PublishConfig(ActionInputTypesPublishConfig.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesPublishConfigPath(path, "PublishConfig", field + comp + quote + value + quote);
			}
			/// <summary>
			/// A single predicate keeps its text as it is, several are comma-joined into one
			/// bracket, and an empty array gives the bare PublishConfig step.
			/// </summary>
			public ActionInputTypesPublishConfigPath PublishConfig(params ActionInputTypesPublishConfig.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesPublishConfigPath(path, "PublishConfig", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesPublishConfigPath(path, "PublishConfig", str);
				}
			}
			/// <summary>
			/// QuickPublish follows the same four forms as PublishConfig: a bare step, a raw
			/// predicate, a field test, or a predicate list.
			/// </summary>
			public ActionInputTypesQuickPublishPath QuickPublish()
			{
				return new ActionInputTypesQuickPublishPath(path, "QuickPublish", "");
			}
			public ActionInputTypesQuickPublishPath QuickPublish(string predicate)
			{
				return new ActionInputTypesQuickPublishPath(path, "QuickPublish", predicate);
			}
			public ActionInputTypesQuickPublishPath QuickPublish(ActionInputTypesQuickPublish.BaseField field, object val)
			{
				return QuickPublish(field, "=", val);
			}
			/// <summary>
			/// The quoting rule is the same as for NewApp. For example, a DateTime value is quoted
			/// using its ToString text, while a bool is written bare as True or False.
			/// </summary>
			public ActionInputTypesQuickPublishPath QuickPublish(ActionInputTypesQuickPublish.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesQuickPublishPath(path, "QuickPublish", field + comp + quote + value + quote);
			}
			public ActionInputTypesQuickPublishPath QuickPublish(params ActionInputTypesQuickPublish.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesQuickPublishPath(path, "QuickPublish", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesQuickPublishPath(path, "QuickPublish", str);
				}
			}
			/// <summary>
			/// The ImportSpreadsheetStructure child uses the same constructor call, so the result
			/// is the current path plus "/ImportSpreadsheetStructure" and any bracket.
			/// </summary>
			public ActionInputTypesImportSpreadsheetStructurePath ImportSpreadsheetStructure()
			{
				return new ActionInputTypesImportSpreadsheetStructurePath(path, "ImportSpreadsheetStructure", "");
			}
			public ActionInputTypesImportSpreadsheetStructurePath ImportSpreadsheetStructure(string predicate)
			{
				return new ActionInputTypesImportSpreadsheetStructurePath(path, "ImportSpreadsheetStructure", predicate);
			}
			public ActionInputTypesImportSpreadsheetStructurePath ImportSpreadsheetStructure(ActionInputTypesImportSpreadsheetStructure.BaseField field, object val)
			{
				return ImportSpreadsheetStructure(field, "=", val);
			}
			public ActionInputTypesImportSpreadsheetStructurePath ImportSpreadsheetStructure(ActionInputTypesImportSpreadsheetStructure.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesImportSpreadsheetStructurePath(path, "ImportSpreadsheetStructure", field + comp + quote + value + quote);
			}
			/// <summary>
			/// Predicate objects are combined as in the other actions. Each Text is taken as
			/// already formatted, so no quoting or escaping happens at this point.
			/// </summary>
			public ActionInputTypesImportSpreadsheetStructurePath ImportSpreadsheetStructure(params ActionInputTypesImportSpreadsheetStructure.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesImportSpreadsheetStructurePath(path, "ImportSpreadsheetStructure", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesImportSpreadsheetStructurePath(path, "ImportSpreadsheetStructure", str);
				}
			}
			/// <summary>
			/// NewCalcField builds the same kind of child step, and an empty string again means no
			/// brackets.
			/// </summary>
			public ActionInputTypesNewCalcFieldPath NewCalcField()
			{
				return new ActionInputTypesNewCalcFieldPath(path, "NewCalcField", "");
			}
			public ActionInputTypesNewCalcFieldPath NewCalcField(string predicate)
			{
				return new ActionInputTypesNewCalcFieldPath(path, "NewCalcField", predicate);
			}
			public ActionInputTypesNewCalcFieldPath NewCalcField(ActionInputTypesNewCalcField.BaseField field, object val)
			{
				return NewCalcField(field, "=", val);
			}
			public ActionInputTypesNewCalcFieldPath NewCalcField(ActionInputTypesNewCalcField.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesNewCalcFieldPath(path, "NewCalcField", field + comp + quote + value + quote);
			}
			public ActionInputTypesNewCalcFieldPath NewCalcField(params ActionInputTypesNewCalcField.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesNewCalcFieldPath(path, "NewCalcField", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesNewCalcFieldPath(path, "NewCalcField", str);
				}
			}
			/// <summary>
			/// SetDefaultData child step. The returned wrapper is a new object, and this path's own
			/// string is not changed.
			/// </summary>
			public ActionInputTypesSetDefaultDataPath SetDefaultData()
			{
				return new ActionInputTypesSetDefaultDataPath(path, "SetDefaultData", "");
			}
			public ActionInputTypesSetDefaultDataPath SetDefaultData(string predicate)
			{
				return new ActionInputTypesSetDefaultDataPath(path, "SetDefaultData", predicate);
			}
			public ActionInputTypesSetDefaultDataPath SetDefaultData(ActionInputTypesSetDefaultData.BaseField field, object val)
			{
				return SetDefaultData(field, "=", val);
			}
			public ActionInputTypesSetDefaultDataPath SetDefaultData(ActionInputTypesSetDefaultData.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesSetDefaultDataPath(path, "SetDefaultData", field + comp + quote + value + quote);
			}
			public ActionInputTypesSetDefaultDataPath SetDefaultData(params ActionInputTypesSetDefaultData.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesSetDefaultDataPath(path, "SetDefaultData", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesSetDefaultDataPath(path, "SetDefaultData", str);
				}
			}
			/// <summary>
			/// NewAppTab child step, built in the same way as the other action children.
			/// </summary>
			public ActionInputTypesNewAppTabPath NewAppTab()
			{
				return new ActionInputTypesNewAppTabPath(path, "NewAppTab", "");
			}
			public ActionInputTypesNewAppTabPath NewAppTab(string predicate)
			{
				return new ActionInputTypesNewAppTabPath(path, "NewAppTab", predicate);
			}
			public ActionInputTypesNewAppTabPath NewAppTab(ActionInputTypesNewAppTab.BaseField field, object val)
			{
				return NewAppTab(field, "=", val);
			}
			public ActionInputTypesNewAppTabPath NewAppTab(ActionInputTypesNewAppTab.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesNewAppTabPath(path, "NewAppTab", field + comp + quote + value + quote);
			}
			public ActionInputTypesNewAppTabPath NewAppTab(params ActionInputTypesNewAppTab.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesNewAppTabPath(path, "NewAppTab", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesNewAppTabPath(path, "NewAppTab", str);
				}
			}
			/// <summary>
			/// SampleForm child step. For example, if path is /Actions, the result is
			/// /Actions/SampleForm.
			/// </summary>
			public ActionInputTypesSampleFormPath SampleForm()
			{
				return new ActionInputTypesSampleFormPath(path, "SampleForm", "");
			}
			public ActionInputTypesSampleFormPath SampleForm(string predicate)
			{
				return new ActionInputTypesSampleFormPath(path, "SampleForm", predicate);
			}
			public ActionInputTypesSampleFormPath SampleForm(ActionInputTypesSampleForm.BaseField field, object val)
			{
				return SampleForm(field, "=", val);
			}
			/// <summary>
			/// The value must not be null, since ToString is called on it directly. Use the raw
			/// string overload to write other conditions.
			/// </summary>
			public ActionInputTypesSampleFormPath SampleForm(ActionInputTypesSampleForm.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? @"""" : "";
				string value = val.ToString().Replace(@"""", @"\""");
				return new ActionInputTypesSampleFormPath(path, "SampleForm", field + comp + quote + value + quote);
			}
			public ActionInputTypesSampleFormPath SampleForm(params ActionInputTypesSampleForm.Predicate[] pred)
			{
				if (pred.Length == 1)
				{
					return new ActionInputTypesSampleFormPath(path, "SampleForm", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str += (str != "" ? ", " : "") + p.Text;
					}
					return new ActionInputTypesSampleFormPath(path, "SampleForm", str);
				}
			}
		}
		/// <summary>
		/// Wrapper for the StringTable node below ReportConfig. XmlType gives the name and
		/// namespace it uses in XML serialization. Its path text lives in the inherited path field.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfigStringTable")]
		public class ReportConfigStringTablePath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Replaces the whole path on this same instance and returns it, so the call changes
			/// the receiver instead of copying it. Clone relies on this to fill in a fresh object.
			/// </summary>
			public ReportConfigStringTablePath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// XmlSerializer needs a public parameterless constructor to create instances.
			/// </summary>
			public ReportConfigStringTablePath()
			{
			}
			/// <summary>
			/// Appends one step and an optional predicate to the parent path. For example,
			/// previousPath /Root, newNode StringTable and predicate Key="x" give
			/// /Root/StringTable[Key="x"].
			/// </summary>
			public ReportConfigStringTablePath(string previousPath, string newNode, string predicate)
			{
				// An empty node name drops previousPath entirely. The path then becomes empty, or
				// just the bracketed predicate if one is given.
				if ((newNode == ""))
				{
					path = "";
				}
				else
				{
					path = (previousPath + ("/" + newNode));
				}
				// A null or empty predicate adds no brackets, which is how the no-argument
				// navigation methods get bare steps.
				if (!((predicate == null)
								|| (predicate == "")))
				{
					path = (path + ("[" + (predicate + "]")));
				}
			}
			/// <summary>
			/// The ("", "", null) arguments make the constructor produce an empty path, and SetPath
			/// then copies this path into the new object. The copy can change without affecting the
			/// original.
			/// </summary>
			public ReportConfigStringTablePath Clone()
			{
				return new ReportConfigStringTablePath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Rebuilds a path from the ambient transaction context. It compiles the invocation
			/// XPath, looks up the schema by its URI, looks up the complex type by name, and lets
			/// BasePath.ExtractPath map the expression onto this wrapper type. The context must be
			/// set before calling.
			/// </summary>
			public static ReportConfigStringTablePath FromTransactionContext
				(IApplicationRepository app)
			{
				ZenriNex.CPathExpression xpath = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility
									.TransactionContext
									.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext
									.SchemaURI);
				ZenriNex.Schema.ComplexType ctype = schema.FindElement(Radeo.Utilities.Utility.TransactionContext
									.ComplexTypeName);
				// The as cast gives null instead of throwing if ExtractPath returns an object of
				// another type.
				return ZenriNex.BasePath.ExtractPath<ReportConfigStringTablePath>(xpath, schema, schema.Root, ctype)
							as ReportConfigStringTablePath;
			}
			/// <summary>
			/// Returns the path up to its last slash, or null when there is no parent step. For
			/// example, /A/B[x=1] gives /A.
			/// </summary>
			public string ParentPath
			{
				get
				{
					// The search starts at index 1, so a leading slash does not count. A one-step
					// path such as /A therefore has no parent and returns null.
					if ((path.IndexOf("/", 1) > -1))
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					return null;
				}
			}
			/// <summary>
			/// Equality shorthand that forwards to the three-argument Where with "=".
			/// </summary>
			public ReportConfigStringTablePath Where(ReportConfigStringTable.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Adds a condition to the last step of a copy of this path. Repeated calls collect
			/// their conditions in one bracket.
			/// </summary>
			public ReportConfigStringTablePath Where(ReportConfigStringTable.BaseField field, string comp, object val)
			{
				// Working on a clone leaves this wrapper unchanged, so one base path can be
				// narrowed in several different ways.
				ReportConfigStringTablePath newPath = this.Clone();
				// If the path already ends in a bracket, that bracket is reopened and ", " is
				// added. For example, /A[X=1] with Where(Y, "=", 2) becomes /A[X=1, Y=2], while /A
				// becomes /A[Y=2].
				if (newPath.path.EndsWith("]"))
				{
					newPath.path = (newPath.path.Substring(0, (newPath.path.Length - 1)) + ", ");
				}
				else
				{
					newPath.path+="[";
				}
				// The same values are quoted as in the navigation methods: strings, DateTimes,
				// CPathExpressions and path wrappers.
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				// Unlike the navigation overloads, Where accepts a null value and skips ToString
				// in that case.
				string value = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				// A null value is written as the bare word null. For example, field Key with "="
				// and null gives [Key=null], never [Key=""].
				newPath.path+=((field + comp)
								+ ((val == null)
								? "null"
								: (quote + (value + quote)))) + "]";
				return newPath;
			}
		}
		/// <summary>
		/// Wrapper for the DefaultFilters node below ReportConfig. It has the same members and
		/// rules as the StringTable wrapper above, typed for its own fields.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfigDefaultFilters")]
		public class ReportConfigDefaultFiltersPath : BasePath, ICeliumPathWrapper
		{
			public ReportConfigDefaultFiltersPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ReportConfigDefaultFiltersPath()
			{
			}
			/// <summary>
			/// Builds previousPath plus "/DefaultFilters-style" node and an optional bracket. An
			/// empty newNode discards previousPath.
			/// </summary>
			public ReportConfigDefaultFiltersPath(string previousPath, string newNode, string predicate)
			{
				if ((newNode == ""))
				{
					path = "";
				}
				else
				{
					path = (previousPath + ("/" + newNode));
				}
				if (!((predicate == null)
								|| (predicate == "")))
				{
					path = (path + ("[" + (predicate + "]")));
				}
			}
			public ReportConfigDefaultFiltersPath Clone()
			{
				return new ReportConfigDefaultFiltersPath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Reads the invocation XPath, the schema URI and the complex type name from the
			/// current transaction context, and returns null if the extracted path is not this
			/// type.
			/// </summary>
			public static ReportConfigDefaultFiltersPath FromTransactionContext
				(IApplicationRepository app)
			{
				ZenriNex.CPathExpression xpath = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility
									.TransactionContext
									.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext
									.SchemaURI);
				ZenriNex.Schema.ComplexType ctype = schema.FindElement(Radeo.Utilities.Utility.TransactionContext
									.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<ReportConfigDefaultFiltersPath>(xpath, schema, schema.Root, ctype)
							as ReportConfigDefaultFiltersPath;
			}
			/// <summary>
			/// Cuts at the last slash. A path with no slash after its first character has no parent
			/// and returns null.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if ((path.IndexOf("/", 1) > -1))
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					return null;
				}
			}
			public ReportConfigDefaultFiltersPath Where(ReportConfigDefaultFilters.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Returns a copy with the condition merged into the trailing bracket. Null values are
			/// written as null and are not quoted.
			/// </summary>
			public ReportConfigDefaultFiltersPath Where(ReportConfigDefaultFilters.BaseField field, string comp, object val)
			{
				ReportConfigDefaultFiltersPath newPath = this.Clone();
				if (newPath.path.EndsWith("]"))
				{
					newPath.path = (newPath.path.Substring(0, (newPath.path.Length - 1)) + ", ");
				}
				else
				{
					newPath.path+="[";
				}
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path+=((field + comp)
								+ ((val == null)
								? "null"
								: (quote + (value + quote)))) + "]";
				return newPath;
			}
		}
		/// <summary>
		/// Wrapper for the ReportConfig node itself. Besides the common SetPath, Clone, ParentPath
		/// and Where members, it navigates to the StringTable, DefaultFilters and RequiredModules
		/// children.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfig")]
		public class ReportConfigPath : BasePath, ICeliumPathWrapper
		{
			public ReportConfigPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ReportConfigPath()
			{
			}
			public ReportConfigPath(string previousPath, string newNode, string predicate)
			{
				if ((newNode == ""))
				{
					path = "";
				}
				else
				{
					path = (previousPath + ("/" + newNode));
				}
				if (!((predicate == null)
								|| (predicate == "")))
				{
					path = (path + ("[" + (predicate + "]")));
				}
			}
			public ReportConfigPath Clone()
			{
				return new ReportConfigPath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Same context lookup as the other wrappers, giving a ReportConfigPath or null.
			/// </summary>
			public static ReportConfigPath FromTransactionContext(IApplicationRepository
				app)
			{
				ZenriNex.CPathExpression xpath = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility
									.TransactionContext
									.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext
									.SchemaURI);
				ZenriNex.Schema.ComplexType ctype = schema.FindElement(Radeo.Utilities.Utility.TransactionContext
									.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<ReportConfigPath>(xpath, schema, schema.Root, ctype)
							as ReportConfigPath;
			}
			public string ParentPath
			{
				get
				{
					if ((path.IndexOf("/", 1) > -1))
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					return null;
				}
			}
			public ReportConfigPath Where(ReportConfig.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Where on ReportConfig narrows the ReportConfig step itself, while the child
			/// navigation methods below put their predicates on the new child step.
			/// </summary>
			public ReportConfigPath Where(ReportConfig.BaseField field, string comp, object val)
			{
				ReportConfigPath newPath = this.Clone();
				if (newPath.path.EndsWith("]"))
				{
					newPath.path = (newPath.path.Substring(0, (newPath.path.Length - 1)) + ", ");
				}
				else
				{
					newPath.path+="[";
				}
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path+=((field + comp)
								+ ((val == null)
								? "null"
								: (quote + (value + quote)))) + "]";
				return newPath;
			}
			/// <summary>
			/// Appends /StringTable with no predicate and returns the child wrapper, so the chain
			/// continues with the StringTable members.
			/// </summary>
			public ReportConfigStringTablePath StringTable()
			{
				return new ReportConfigStringTablePath(this.path, "StringTable", "");
			}
			/// <summary>
			/// The predicate string is put into the new step's bracket without any escaping.
			/// </summary>
			public ReportConfigStringTablePath StringTable(string predicate)
			{
				return new ReportConfigStringTablePath(this.path, "StringTable", predicate);
			}
			public ReportConfigStringTablePath StringTable(ReportConfigStringTable.BaseField field, object val)
			{
				return this.StringTable(field, "=", val);
			}
			/// <summary>
			/// Unlike Where, this builds a fresh bracket on the new child step and does not merge
			/// into an existing one, and val must not be null. For example, field Key, "=" and "t"
			/// give /…/StringTable[Key="t"].
			/// </summary>
			public ReportConfigStringTablePath StringTable(ReportConfigStringTable.BaseField field, string comp, object val)
			{
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = val.ToString().Replace("\"", "\\\"");
				return new ReportConfigStringTablePath(this.path, "StringTable", (((field + comp)
								+ quote) + (value + quote)));
			}
			/// <summary>
			/// One predicate is used as it is, several are comma-joined into a single bracket, and
			/// none gives the bare StringTable step.
			/// </summary>
			public ReportConfigStringTablePath StringTable(params ReportConfigStringTable.Predicate[] pred)
			{
				if ((pred.Length == 1))
				{
					return new ReportConfigStringTablePath(this.path, "StringTable", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (var p in pred)
					{
						str+=((str != "") ? ", " : "") + p.Text;
					}
					return new ReportConfigStringTablePath(this.path, "StringTable", str);
				}
			}
			/// <summary>
			/// Appends /DefaultFilters and returns its wrapper, so later Where calls narrow the
			/// DefaultFilters step.
			/// </summary>
			public ReportConfigDefaultFiltersPath DefaultFilters()
			{
				return new ReportConfigDefaultFiltersPath(this.path, "DefaultFilters", "");
			}
			public ReportConfigDefaultFiltersPath DefaultFilters(string predicate)
			{
				return new ReportConfigDefaultFiltersPath(this.path, "DefaultFilters", predicate);
			}
			public ReportConfigDefaultFiltersPath DefaultFilters(ReportConfigDefaultFilters.BaseField field, object val)
			{
				return this.DefaultFilters(field, "=", val);
			}
			/// <summary>
			/// Quotes strings, dates, expressions and wrappers, and writes other values bare. The
			/// value must be non-null because ToString is called on it directly.
			/// </summary>
			public ReportConfigDefaultFiltersPath DefaultFilters(ReportConfigDefaultFilters.BaseField field, string comp, object val)
			{
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = val.ToString().Replace("\"", "\\\"");
				return new ReportConfigDefaultFiltersPath(this.path, "DefaultFilters", (((field + comp)
								+ quote) + (value + quote)));
			}
			/// <summary>
			/// Joins the predicate texts with ", "; an empty array means no brackets.
			/// </summary>
			public ReportConfigDefaultFiltersPath DefaultFilters(params ReportConfigDefaultFilters.Predicate[] pred)
			{
				if ((pred.Length == 1))
				{
					return new ReportConfigDefaultFiltersPath(this.path, "DefaultFilters", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (ReportConfigDefaultFilters.Predicate p in pred)
					{
						str+=((str != "") ? ", " : "") + p.Text;
					}
					return new ReportConfigDefaultFiltersPath(this.path, "DefaultFilters", str);
				}
			}
			/// <summary>
			/// The RequiredModules child is typed as FeatureModuleListPath, so steps after this one
			/// use that wrapper's members, not a ReportConfig-specific type.
			/// </summary>
			public FeatureModuleListPath RequiredModules()
			{
				return new FeatureModuleListPath(this.path, "RequiredModules", "");
			}
			public FeatureModuleListPath RequiredModules(string predicate)
			{
				return new FeatureModuleListPath(this.path, "RequiredModules", predicate);
			}
			public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, object val)
			{
				return this.RequiredModules(field, "=", val);
			}
			/// <summary>
			/// Builds a field condition for the RequiredModules step using the same quoting and
			/// escaping rule as the other navigation methods.
			/// </summary>
			public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, string comp, object val)
			{
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = val.ToString().Replace("\"", "\\\"");
				return new FeatureModuleListPath(this.path, "RequiredModules", (((field + comp)
								+ quote) + (value + quote)));
			}
			/// <summary>
			/// Combines FeatureModuleList predicates into one bracket on the RequiredModules step.
			/// </summary>
			public FeatureModuleListPath RequiredModules(params FeatureModuleList.Predicate[] pred)
			{
				if ((pred.Length == 1))
				{
					return new FeatureModuleListPath(this.path, "RequiredModules", pred[0].Text);
				}
				else
				{
					string str = "";
					foreach (FeatureModuleList.Predicate p in pred)
					{
						str+=((str != "") ? ", " : "") + p.Text;
					}
					return new FeatureModuleListPath(this.path, "RequiredModules", str);
				}
			}
		}
		/// <summary>
		/// Wrapper for the ReportsDictionary ReportDictionary node. Its members follow the same
		/// path rules as the other wrappers.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReportDictionary")]
		public class ReportsDictionaryReportDictionaryPath : BasePath, ICeliumPathWrapper
		{
			public ReportsDictionaryReportDictionaryPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ReportsDictionaryReportDictionaryPath()
			{
			}
			/// <summary>
			/// Produces previousPath + "/" + newNode plus an optional bracket, or only the bracket
			/// when newNode is empty.
			/// </summary>
			public ReportsDictionaryReportDictionaryPath(string previousPath, string newNode, string predicate)
			{
				if ((newNode == ""))
				{
					path = "";
				}
				else
				{
					path = (previousPath + ("/" + newNode));
				}
				if (!((predicate == null)
								|| (predicate == "")))
				{
					path = (path + ("[" + (predicate + "]")));
				}
			}
			public ReportsDictionaryReportDictionaryPath Clone()
			{
				// Copies the path into a new wrapper through SetPath, so later Where calls leave
				// the source unchanged.
				return new ReportsDictionaryReportDictionaryPath("", "", null).SetPath(this.path);
			}
			public static ReportsDictionaryReportDictionaryPath FromTransactionContext
				(IApplicationRepository app)
			{
				ZenriNex.CPathExpression xpath = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility
									.TransactionContext
									.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext
									.SchemaURI);
				ZenriNex.Schema.ComplexType ctype = schema.FindElement(Radeo.Utilities.Utility.TransactionContext
									.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<ReportsDictionaryReportDictionaryPath>(xpath, schema, schema.Root, ctype)
							as ReportsDictionaryReportDictionaryPath;
			}
			public string ParentPath
			{
				get
				{
					// Slashes are searched from the second character onward, so a root-only path
					// returns null instead of an empty string.
					if ((path.IndexOf("/", 1) > -1))
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					return null;
				}
			}
			public ReportsDictionaryReportDictionaryPath Where(ReportsDictionaryReportDictionary.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Reopens a trailing bracket or starts a new one, then appends field, operator and the
			/// value, quoted, escaped or written as null, and closes the bracket again.
			/// </summary>
			public ReportsDictionaryReportDictionaryPath Where(ReportsDictionaryReportDictionary.BaseField field, string comp, object val)
			{
				ReportsDictionaryReportDictionaryPath newPath = this.Clone();
				if (newPath.path.EndsWith("]"))
				{
					newPath.path = (newPath.path.Substring(0, (newPath.path.Length - 1)) + ", ");
				}
				else
				{
					newPath.path+="[";
				}
				string quote = (((((val is string) || (val is System.DateTime))
								|| (val is ZenriNex.CPathExpression))
								|| (val is ICeliumPathWrapper))
								? "\""
								: "");
				string value = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path+=((field + comp)
								+ ((val == null)
								? "null"
								: (quote + (value + quote)))) + "]";
				return newPath;
			}
		}
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReport")]
		public partial class ReportsDictionaryReportPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets the path on this instance and returns it for chaining. Because the receiver is
			/// changed, use Clone first to keep the original.
			/// </summary>
			public ReportsDictionaryReportPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ReportsDictionaryReportPath()
			{
			}
			/// <summary>
			/// An empty newNode discards previousPath, and a null or empty predicate adds no
			/// brackets.
			/// </summary>
			public ReportsDictionaryReportPath(string previousPath, string newNode, string predicate)
			{
				if ((newNode == ""))
				{
					path = "";
				}
				else
				{
					path = (previousPath + ("/" + newNode));
				}
				if (!((predicate == null)
								|| (predicate == "")))
				{
					path = (path + ("[" + (predicate + "]")));
				}
			}
			public ReportsDictionaryReportPath Clone()
			{
				return new ReportsDictionaryReportPath("", "", null).SetPath(this.path);
			}
			/// <summary>
			/// Needs the transaction context to hold the invocation XPath, schema URI and complex
			/// type name. Returns null if the extracted path is not a ReportsDictionaryReportPath.
			/// </summary>
			public static ReportsDictionaryReportPath FromTransactionContext(IApplicationRepository app)
			{
				ZenriNex.CPathExpression xpath = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility
									.TransactionContext
									.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext
									.SchemaURI);
				ZenriNex.Schema.ComplexType ctype = schema.FindElement(Radeo.Utilities.Utility.TransactionContext
									.ComplexTypeName);
				return ZenriNex.BasePath.ExtractPath<ReportsDictionaryReportPath>(xpath, schema, schema.Root, ctype)
							as ReportsDictionaryReportPath;
			}
			/// <summary>
			/// For example, /D/Report[Id=3] gives /D, and a path with no slash after its first
			/// character gives null.
			/// </summary>
			public string ParentPath
			{
				get
				{
					if ((path.IndexOf("/", 1) > -1))
					{
						return path.Substring(0, path.LastIndexOf("/"));
					}
					return null;
				}
			}
			/// <summary>
			/// Equality shorthand that forwards to the three-argument Where with "=", which clones
			/// this path and merges the condition into its last bracket.
			/// </summary>
			public ReportsDictionaryReportPath Where(ReportsDictionaryReport.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
		}
	}
}
