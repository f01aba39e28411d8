/*
 * Builds slash-separated query path strings over a schema tree, with one wrapper class per element
 * type and each holding its text in the inherited path field. A chain starts from a wrapper. Each
 * navigation method appends "/Node" plus an optional bracketed predicate and returns a new wrapper
 * of the child's type, so the return type decides which children can follow. Where copies the
 * current wrapper and merges another condition into its last bracket, while SetPath overwrites the
 * text in place. FromTransactionContext instead derives a wrapper from the ambient transaction
 * context through BasePath.ExtractPath.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		public partial class ApplicationPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Builds a Help step with one condition from a field, an operator and a value. For
			/// example, a field whose text is Name, comp "!=" and val "x" give path +
			/// "/Help[Name!="x"]". Unlike Where, this has no null branch: val.ToString() is called
			/// directly, so val must be non-null.
			/// </summary>
			public PathBuilder.ApplicationHelpPath Help(BribeNia.DbFramework.Schema.ApplicationHelp.BaseField field, string comp, object val)
			{
				// Only strings, DateTime values, compiled expressions and path wrappers are
				// wrapped in double quotes. Any other value, such as the int 5, is written bare,
				// giving Name=5.
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				// Each embedded double quote gets a backslash in front so it cannot end the
				// literal early: the string a"b is written as a\"b. Double quotes are the only
				// characters changed here.
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				// The field becomes its name text through BaseField's explicit string conversion.
				// comp is inserted verbatim, so it must already be an operator the path syntax
				// accepts, such as = or <.
				return new PathBuilder.ApplicationHelpPath(path, "Help", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// Combines any number of typed predicates into one bracket. A single predicate's Text
			/// is used as is; otherwise the Texts are joined with ", ", so A=1 and B=2 give
			/// Help[A=1, B=2]. With no arguments the joined string stays empty and the constructor
			/// adds no bracket, so the result is a plain /Help step.
			/// </summary>
			public PathBuilder.ApplicationHelpPath Help(params BribeNia.DbFramework.Schema.ApplicationHelp.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ApplicationHelpPath(path, "Help", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ApplicationHelp.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ApplicationHelpPath(path, "Help", predString);
				}
			}
			/// <summary>
			/// Passing "" as the predicate makes the constructor skip the brackets, so this selects
			/// every ReportSubscriptions child: path + "/ReportSubscriptions".
			/// </summary>
			public PathBuilder.ApplicationReportSubscriptionsPath ReportSubscriptions()
			{
				return new PathBuilder.ApplicationReportSubscriptionsPath(path, "ReportSubscriptions", "");
			}
			/// <summary>
			/// The predicate text goes between the brackets unchanged, with no quoting or escaping,
			/// so the caller must supply a well-formed condition. Both null and "" give a step with
			/// no bracket.
			/// </summary>
			public PathBuilder.ApplicationReportSubscriptionsPath ReportSubscriptions(string predicate)
			{
				return new PathBuilder.ApplicationReportSubscriptionsPath(path, "ReportSubscriptions", predicate);
			}
			/// <summary>
			/// Shorthand for an equality test; forwards to the three-argument overload with "=" as
			/// comp.
			/// </summary>
			public PathBuilder.ApplicationReportSubscriptionsPath ReportSubscriptions(BribeNia.DbFramework.Schema.ApplicationReportSubscriptions.BaseField field, object val)
			{
				return ReportSubscriptions(field, "=", val);
			}
			/// <summary>
			/// Uses the same quoting rules as Help. A DateTime value is quoted, while a bool is
			/// written through its ToString as True or False, unquoted.
			/// </summary>
			public PathBuilder.ApplicationReportSubscriptionsPath ReportSubscriptions(BribeNia.DbFramework.Schema.ApplicationReportSubscriptions.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ApplicationReportSubscriptionsPath(path, "ReportSubscriptions", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// With exactly one predicate no joining is done. With two or more, each Text is
			/// appended in array order, so the order of the arguments is the order of the
			/// conditions inside the bracket.
			/// </summary>
			public PathBuilder.ApplicationReportSubscriptionsPath ReportSubscriptions(params BribeNia.DbFramework.Schema.ApplicationReportSubscriptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ApplicationReportSubscriptionsPath(path, "ReportSubscriptions", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ApplicationReportSubscriptions.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ApplicationReportSubscriptionsPath(path, "ReportSubscriptions", predString);
				}
			}
			/// <summary>
			/// NotificationTemplates steps follow the same pattern as ReportSubscriptions, each
			/// returning an ApplicationNotificationTemplatesPath rooted at this wrapper's current
			/// path.
			/// </summary>
			public PathBuilder.ApplicationNotificationTemplatesPath NotificationTemplates()
			{
				return new PathBuilder.ApplicationNotificationTemplatesPath(path, "NotificationTemplates", "");
			}
			public PathBuilder.ApplicationNotificationTemplatesPath NotificationTemplates(string predicate)
			{
				return new PathBuilder.ApplicationNotificationTemplatesPath(path, "NotificationTemplates", predicate);
			}
			public PathBuilder.ApplicationNotificationTemplatesPath NotificationTemplates(BribeNia.DbFramework.Schema.ApplicationNotificationTemplates.BaseField field, object val)
			{
				return NotificationTemplates(field, "=", val);
			}
			/// <summary>
			/// The value is quoted inside the predicate, so CPathExpression and path wrapper values
			/// end up as the quoted text of their ToString, not as nested path syntax.
			/// </summary>
			public PathBuilder.ApplicationNotificationTemplatesPath NotificationTemplates(BribeNia.DbFramework.Schema.ApplicationNotificationTemplates.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ApplicationNotificationTemplatesPath(path, "NotificationTemplates", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// An empty argument list is handled and yields a bare /NotificationTemplates step. An
			/// explicitly null array instead fails at pred.Length.
			/// </summary>
			public PathBuilder.ApplicationNotificationTemplatesPath NotificationTemplates(params BribeNia.DbFramework.Schema.ApplicationNotificationTemplates.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ApplicationNotificationTemplatesPath(path, "NotificationTemplates", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ApplicationNotificationTemplates.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ApplicationNotificationTemplatesPath(path, "NotificationTemplates", predString);
				}
			}
		}
		/// <summary>
		/// Path wrapper for Permission elements; the XmlType attribute gives it the XML type name
		/// Permission in the namespace shown. It offers no child steps, only copying, parent lookup
		/// and Where filtering.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="Permission")]
		public class PermissionPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites this wrapper's path and returns the same instance, not a copy, so every
			/// holder of this reference sees the new text. Clone uses it to fill a fresh object.
			/// </summary>
			public PathBuilder.PermissionPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Public parameterless constructor, which XmlSerializer needs in order to create the
			/// type. The path keeps whatever value BasePath gives it.
			/// </summary>
			public PermissionPath()
			{
			}
			/// <summary>
			/// Builds previousPath/newNode, then appends [predicate] when the predicate is non-null
			/// and non-empty; ("/Model", "Field", "Name=\"Id\"") gives /Model/Field[Name="Id"]. An
			/// empty newNode discards previousPath and starts from "", which Clone relies on to get
			/// an empty wrapper.
			/// </summary>
			public PermissionPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// Clone passes null and the no-argument navigation methods pass "", and both end
				// here without adding a bracket.
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			/// <summary>
			/// Returns a separate wrapper with the same text: an empty instance is built with ("",
			/// "", null), then SetPath copies the string across. Strings are immutable, so later
			/// changes to the copy's path leave this one as it was; Where depends on that.
			/// </summary>
			public PathBuilder.PermissionPath Clone()
			{
				return new PathBuilder.PermissionPath("", "", null).SetPath(path);
			}
			/// <summary>
			/// Rebuilds a typed wrapper for the element the current transaction was invoked on. It
			/// reads the invocation XPath, the schema URI and the complex type name from the
			/// ambient transaction context, then compiles the XPath and finds the schema through
			/// app.Host. It then looks up the complex type in that schema and passes everything,
			/// with the schema root, to BasePath.ExtractPath for this type. The schema lookup must
			/// come first, since the type is looked up on the schema it returns.
			/// </summary>
			public static PathBuilder.PermissionPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.PermissionPath>(pathExpr, schema, schema.Root, complexType);
			}
			/// <summary>
			/// Strips the last segment. Searching for a slash from index 1 skips a leading slash,
			/// so /Model/Field gives /Model, while a one-segment path such as /Model has no later
			/// slash and gives null.
			/// </summary>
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
			/// <summary>
			/// Equality shorthand that forwards with "=" as the operator.
			/// </summary>
			public PathBuilder.PermissionPath Where(BribeNia.DbFramework.Schema.Permission.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Adds a condition to a copy, leaving this wrapper unchanged so a base path can be
			/// reused. When the path already ends in ], the closing bracket is swapped for ", " so
			/// the new condition joins that group: /Permission[A=1] with Where(B, "x") gives
			/// /Permission[A=1, B="x"]. Otherwise a new bracket is opened, and /Permission becomes
			/// /Permission[B="x"].
			/// </summary>
			public PathBuilder.PermissionPath Where(BribeNia.DbFramework.Schema.Permission.BaseField field, string comp, object val)
			{
				PathBuilder.PermissionPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				// Uses the same quoting set as the navigation methods: strings, DateTime, compiled
				// expressions and path wrappers are quoted, and everything else is written bare.
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				// Null is checked before ToString here, so a null value does not throw. outVal
				// becomes "" and goes unused in that case.
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				// A null value is written as the bare word null, never quoted, so Where(B, null)
				// yields [B=null]. The closing bracket is always appended, keeping the path ending
				// in ] so the next Where call merges into it.
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
		}
		/// <summary>
		/// Path wrapper for string lists inside a string table folder, reached through
		/// ModelStringTableFolderPath.StringList. It has no child steps of its own, so a chain ends
		/// here apart from Where and ParentPath.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ModelStringTableFolderStringList")]
		public class ModelStringTableFolderStringListPath : BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ModelStringTableFolderStringListPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ModelStringTableFolderStringListPath()
			{
			}
			/// <summary>
			/// When reached through StringList, previousPath is the folder's path, so
			/// /Model/StringTableFolder[Name="Ui"] becomes
			/// /Model/StringTableFolder[Name="Ui"]/StringList.
			/// </summary>
			public ModelStringTableFolderStringListPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			/// <summary>
			/// Where uses this copy, so filtering a string list step never alters the folder chain
			/// it came from.
			/// </summary>
			public PathBuilder.ModelStringTableFolderStringListPath Clone()
			{
				return new PathBuilder.ModelStringTableFolderStringListPath("", "", null).SetPath(path);
			}
			/// <summary>
			/// Uses the same context lookup as the other wrappers but is typed to this class, so
			/// ExtractPath is asked for a ModelStringTableFolderStringListPath.
			/// </summary>
			public static PathBuilder.ModelStringTableFolderStringListPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.ModelStringTableFolderStringListPath>(pathExpr, schema, schema.Root, complexType);
			}
			/// <summary>
			/// For a path built through StringList, this returns the enclosing folder's text with
			/// its brackets: /Model/StringTableFolder[Name="Ui"]/StringList gives
			/// /Model/StringTableFolder[Name="Ui"]. The result is a plain string, not a wrapper.
			/// </summary>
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
			public PathBuilder.ModelStringTableFolderStringListPath Where(BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// On a step that already got a bracket from the constructor, Where extends that
			/// bracket. With fields whose text is A and B, StringList(A, 1) then Where(B, 2) gives
			/// one group [A=1, B=2] rather than two.
			/// </summary>
			public PathBuilder.ModelStringTableFolderStringListPath Where(BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.BaseField field, string comp, object val)
			{
				PathBuilder.ModelStringTableFolderStringListPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
		}
		/// <summary>
		/// Path wrapper for string table folders. Folders nest: SubFolder returns this same type,
		/// so that step can repeat to any depth, while StringList moves to the list wrapper.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ModelStringTableFolder")]
		public class ModelStringTableFolderPath : BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ModelStringTableFolderPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ModelStringTableFolderPath()
			{
			}
			public ModelStringTableFolderPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			public PathBuilder.ModelStringTableFolderPath Clone()
			{
				return new PathBuilder.ModelStringTableFolderPath("", "", null).SetPath(path);
			}
			/// <summary>
			/// The lookup runs against whatever transaction context is current when called, so the
			/// result depends on the invocation rather than on any wrapper state.
			/// </summary>
			public static PathBuilder.ModelStringTableFolderPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.ModelStringTableFolderPath>(pathExpr, schema, schema.Root, complexType);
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
			public PathBuilder.ModelStringTableFolderPath Where(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// The copy made here also carries any SubFolder steps already in the chain, and only
			/// the last bracket is extended.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath Where(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, string comp, object val)
			{
				PathBuilder.ModelStringTableFolderPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
			/// <summary>
			/// Selects every direct SubFolder child, so /Model/StringTableFolder becomes
			/// /Model/StringTableFolder/SubFolder. Calling it again on the result goes one level
			/// deeper.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath SubFolder()
			{
				return new PathBuilder.ModelStringTableFolderPath(path, "SubFolder", "");
			}
			public PathBuilder.ModelStringTableFolderPath SubFolder(string predicate)
			{
				return new PathBuilder.ModelStringTableFolderPath(path, "SubFolder", predicate);
			}
			public PathBuilder.ModelStringTableFolderPath SubFolder(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, object val)
			{
				return SubFolder(field, "=", val);
			}
			/// <summary>
			/// The condition applies to the new SubFolder step, not to the current folder;
			/// filtering the current folder is what Where does.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath SubFolder(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ModelStringTableFolderPath(path, "SubFolder", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// Several folder predicates are joined into one bracket on the SubFolder step, in the
			/// order given.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath SubFolder(params BribeNia.DbFramework.Schema.ModelStringTableFolder.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ModelStringTableFolderPath(path, "SubFolder", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ModelStringTableFolder.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ModelStringTableFolderPath(path, "SubFolder", predString);
				}
			}
			/// <summary>
			/// Leaves the folder types: the returned wrapper only offers Where, Clone, ParentPath
			/// and context lookup.
			/// </summary>
			public PathBuilder.ModelStringTableFolderStringListPath StringList()
			{
				return new PathBuilder.ModelStringTableFolderStringListPath(path, "StringList", "");
			}
			public PathBuilder.ModelStringTableFolderStringListPath StringList(string predicate)
			{
				return new PathBuilder.ModelStringTableFolderStringListPath(path, "StringList", predicate);
			}
			public PathBuilder.ModelStringTableFolderStringListPath StringList(BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.BaseField field, object val)
			{
				return StringList(field, "=", val);
			}
			/// <summary>
			/// Requires a non-null val, since its ToString is called without a null check.
			/// </summary>
			public PathBuilder.ModelStringTableFolderStringListPath StringList(BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ModelStringTableFolderStringListPath(path, "StringList", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// One predicate is used as is, and more are joined with ", " into a single bracket on
			/// the StringList step.
			/// </summary>
			public PathBuilder.ModelStringTableFolderStringListPath StringList(params BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ModelStringTableFolderStringListPath(path, "StringList", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ModelStringTableFolderStringListPath(path, "StringList", predString);
				}
			}
		}
		/// <summary>
		/// Path wrapper for Model elements. Its child steps lead to field definitions, dropdown
		/// lists and string table folders.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="Model")]
		public class ModelPath : BasePath, ICeliumPathWrapper
		{
			public PathBuilder.ModelPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public ModelPath()
			{
			}
			public ModelPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			public PathBuilder.ModelPath Clone()
			{
				return new PathBuilder.ModelPath("", "", null).SetPath(path);
			}
			public static PathBuilder.ModelPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.ModelPath>(pathExpr, schema, schema.Root, complexType);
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
			public PathBuilder.ModelPath Where(BribeNia.DbFramework.Schema.Model.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// A Model path built with a predicate, such as /Model[Name="Sales"], already ends in
			/// ], so Where extends that bracket instead of adding a second one.
			/// </summary>
			public PathBuilder.ModelPath Where(BribeNia.DbFramework.Schema.Model.BaseField field, string comp, object val)
			{
				PathBuilder.ModelPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
			/// <summary>
			/// The path step is named Field while the returned wrapper is FieldDefinitionPath, so
			/// the node name and the wrapper type differ.
			/// </summary>
			public PathBuilder.FieldDefinitionPath Field()
			{
				return new PathBuilder.FieldDefinitionPath(path, "Field", "");
			}
			public PathBuilder.FieldDefinitionPath Field(string predicate)
			{
				return new PathBuilder.FieldDefinitionPath(path, "Field", predicate);
			}
			public PathBuilder.FieldDefinitionPath Field(BribeNia.DbFramework.Schema.FieldDefinition.BaseField field, object val)
			{
				return Field(field, "=", val);
			}
			/// <summary>
			/// For a field whose text is F, Field(f, "&gt;", 3) on /Model gives
			/// /Model/Field[F&gt;3]; the int is not quoted.
			/// </summary>
			public PathBuilder.FieldDefinitionPath Field(BribeNia.DbFramework.Schema.FieldDefinition.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.FieldDefinitionPath(path, "Field", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			public PathBuilder.FieldDefinitionPath Field(params BribeNia.DbFramework.Schema.FieldDefinition.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.FieldDefinitionPath(path, "Field", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.FieldDefinition.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.FieldDefinitionPath(path, "Field", predString);
				}
			}
			/// <summary>
			/// Selects all DropdownList children; the "" predicate means no bracket is added.
			/// </summary>
			public PathBuilder.DropdownListPath DropdownList()
			{
				return new PathBuilder.DropdownListPath(path, "DropdownList", "");
			}
			public PathBuilder.DropdownListPath DropdownList(string predicate)
			{
				return new PathBuilder.DropdownListPath(path, "DropdownList", predicate);
			}
			public PathBuilder.DropdownListPath DropdownList(BribeNia.DbFramework.Schema.DropdownList.BaseField field, object val)
			{
				return DropdownList(field, "=", val);
			}
			/// <summary>
			/// The condition is built once and handed to the constructor, which wraps it in a
			/// single bracket on the DropdownList step.
			/// </summary>
			public PathBuilder.DropdownListPath DropdownList(BribeNia.DbFramework.Schema.DropdownList.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.DropdownListPath(path, "DropdownList", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			public PathBuilder.DropdownListPath DropdownList(params BribeNia.DbFramework.Schema.DropdownList.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.DropdownListPath(path, "DropdownList", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.DropdownList.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.DropdownListPath(path, "DropdownList", predString);
				}
			}
			/// <summary>
			/// Starts a folder chain. The returned ModelStringTableFolderPath is the same type
			/// SubFolder produces, so one wrapper type serves the top folder step and every nested
			/// one.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath StringTableFolder()
			{
				return new PathBuilder.ModelStringTableFolderPath(path, "StringTableFolder", "");
			}
			public PathBuilder.ModelStringTableFolderPath StringTableFolder(string predicate)
			{
				return new PathBuilder.ModelStringTableFolderPath(path, "StringTableFolder", predicate);
			}
			public PathBuilder.ModelStringTableFolderPath StringTableFolder(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, object val)
			{
				return StringTableFolder(field, "=", val);
			}
			public PathBuilder.ModelStringTableFolderPath StringTableFolder(BribeNia.DbFramework.Schema.ModelStringTableFolder.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ModelStringTableFolderPath(path, "StringTableFolder", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// Multiple folder predicates are joined with ", " in argument order; an empty list
			/// gives a bare /StringTableFolder step.
			/// </summary>
			public PathBuilder.ModelStringTableFolderPath StringTableFolder(params BribeNia.DbFramework.Schema.ModelStringTableFolder.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.ModelStringTableFolderPath(path, "StringTableFolder", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.ModelStringTableFolder.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.ModelStringTableFolderPath(path, "StringTableFolder", predString);
				}
			}
		}
		/// <summary>
		/// Path wrapper for History entries under a script function, reached through
		/// CodeModuleDbfScriptFunctionsPath.History. It has no child steps, so it ends the chain.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CodeModuleDbfScriptFunctionsHistory")]
		public class CodeModuleDbfScriptFunctionsHistoryPath : BasePath, ICeliumPathWrapper
		{
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public CodeModuleDbfScriptFunctionsHistoryPath()
			{
			}
			public CodeModuleDbfScriptFunctionsHistoryPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath Clone()
			{
				return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath("", "", null).SetPath(path);
			}
			/// <summary>
			/// The schema found through app.Host supplies both the root and the complex type passed
			/// to ExtractPath.
			/// </summary>
			public static PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath>(pathExpr, schema, schema.Root, complexType);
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
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath Where(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			/// <summary>
			/// Repeated Where calls keep merging into the last bracket: three calls give one
			/// bracket with three conditions separated by ", ".
			/// </summary>
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath Where(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.BaseField field, string comp, object val)
			{
				PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
		}
		/// <summary>
		/// Path wrapper for script function elements; its only child step is History.
		/// </summary>
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CodeModuleDbfScriptFunctions")]
		public class CodeModuleDbfScriptFunctionsPath : BasePath, ICeliumPathWrapper
		{
			public PathBuilder.CodeModuleDbfScriptFunctionsPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			public CodeModuleDbfScriptFunctionsPath()
			{
			}
			public CodeModuleDbfScriptFunctionsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			public PathBuilder.CodeModuleDbfScriptFunctionsPath Clone()
			{
				return new PathBuilder.CodeModuleDbfScriptFunctionsPath("", "", null).SetPath(path);
			}
			public static PathBuilder.CodeModuleDbfScriptFunctionsPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression pathExpr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<PathBuilder.CodeModuleDbfScriptFunctionsPath>(pathExpr, schema, schema.Root, complexType);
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
			public PathBuilder.CodeModuleDbfScriptFunctionsPath Where(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}
			public PathBuilder.CodeModuleDbfScriptFunctionsPath Where(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.BaseField field, string comp, object val)
			{
				PathBuilder.CodeModuleDbfScriptFunctionsPath newPath = Clone();
				if (newPath.path.EndsWith("]"))
					newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
				else
					newPath.path += "[";
				string litPrefix = (((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper)) ? "\"" : "");
				string outVal = ((val == null) ? "" : val.ToString().Replace("\"", "\\\""));
				newPath.path += (string) field + comp + ((val == null) ? "null" : (litPrefix + outVal + litPrefix)) + "]";
				return newPath;
			}
			/// <summary>
			/// Appends /History to this wrapper's path with no bracket, selecting every history
			/// entry.
			/// </summary>
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath History()
			{
				return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath(path, "History", "");
			}
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath History(string predicate)
			{
				return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath(path, "History", predicate);
			}
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath History(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.BaseField field, object val)
			{
				return History(field, "=", val);
			}
			/// <summary>
			/// The condition lands in the History step's bracket. val must be non-null, since its
			/// ToString is called directly.
			/// </summary>
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath History(BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.BaseField field, string comp, object val)
			{
				string litPrefix = ((val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "");
				string escapedValue = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath(path, "History", (string) field + comp + litPrefix + escapedValue + litPrefix);
			}
			/// <summary>
			/// A single predicate's Text is used directly, and several are joined with ", " in
			/// order.
			/// </summary>
			public PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath History(params BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath(path, "History", pred[0].Text);
				else
				{
					string predString = "";
					foreach (BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.Predicate p in pred)
						predString += ((predString != "") ? ", " : "") + p.Text;
					return new PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath(path, "History", predString);
				}
			}
		}
		[CeliumGenerated]
		[XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CodeModuleFunctionDotNetConfiguration")]
		public partial class CodeModuleFunctionDotNetConfigurationPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the path in place and returns this same instance for chaining.
			/// </summary>
			public PathBuilder.CodeModuleFunctionDotNetConfigurationPath SetPath(string newPath)
			{
				path = newPath;
				return this;
			}
			/// <summary>
			/// Parameterless constructor for XmlSerializer; the path keeps its BasePath value.
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath()
			{
			}
			/// <summary>
			/// Follows the same construction rule as the other wrappers: previousPath/newNode, plus
			/// [predicate] when the predicate is non-empty, and an empty path when newNode is "".
			/// </summary>
			public CodeModuleFunctionDotNetConfigurationPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				if ((predicate != null) && (predicate != ""))
					path += "[" + predicate + "]";
			}
			/// <summary>
			/// Copies through an empty instance plus SetPath, giving a separate wrapper with the
			/// same text.
			/// </summary>
			public PathBuilder.CodeModuleFunctionDotNetConfigurationPath Clone()
			{
				return new PathBuilder.CodeModuleFunctionDotNetConfigurationPath("", "", null).SetPath(path);
			}
		}
	}
}
