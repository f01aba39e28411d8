/*
 * Builds path strings, each a chain of "/Node" steps with optional bracketed predicates, for
 * several nested FieldDefinition nodes, one path class per node. Every class keeps the string in
 * the inherited path field. Constructors append a child step to a parent's path. Navigation
 * methods such as SupportFiles and RequiredModules return a new object of the child type and leave
 * the caller unchanged. Where works on a clone and adds a "field comp value" condition to the last
 * bracket. FromTransactionContext is the other way in: it builds an instance from the current
 * transaction context instead of from a parent path.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
	public partial class PathBuilder
	{
		public partial class FieldDefinitionCustomViewPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Returns a filtered copy and leaves this instance unchanged. For example, path "/A"
			/// with field Name, comp "=" and the string "x" gives /A[Name="x"]. Calling Where again
			/// with field Id and the value 5 gives /A[Name="x", Id=5].
			/// </summary>
			public FieldDefinitionCustomViewPath Where(FieldDefinitionCustomView.BaseField field, string comp, object val)
			{
				// Works on a clone so the receiver can be reused as a base for other filters;
				// SetPath-style mutation here would change every holder of this object.
				FieldDefinitionCustomViewPath e = Clone() as FieldDefinitionCustomViewPath;

				// A trailing "]" means a predicate is already open. The bracket is dropped and ",
				// " appended, so the new condition joins that same bracket instead of starting a
				// second one.
				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				// Only strings, DateTime values, CPathExpression values and other path wrappers
				// are quoted. Numbers, booleans and any other type are written bare through
				// ToString.
				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// Embedded double quotes become \" so the value cannot close its own quoting. The
				// null case yields "" here and is handled below.
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				// A null value is written as the bare word null and is never quoted, so Name=null
				// differs from Name="null" given as a string.
				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}

			/// <summary>
			/// Appends "/SupportFiles" with no bracket, because the constructor skips empty
			/// predicates.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesPath SupportFiles()
			{
				return new FieldDefinitionCustomViewSupportFilesPath(this.path, "SupportFiles", "");
			}

			/// <summary>
			/// The predicate text is put inside brackets as given, with no quoting or escaping.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesPath SupportFiles(string predicate)
			{
				return new FieldDefinitionCustomViewSupportFilesPath(this.path, "SupportFiles", predicate);
			}

			/// <summary>
			/// Shorthand for an equality test, using "=" as the comparator.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesPath SupportFiles(FieldDefinitionCustomViewSupportFiles.BaseField field, object val)
			{
				return SupportFiles(field, "=", val);
			}

			/// <summary>
			/// Builds the same "field comp value" text as Where, but passes it to the child
			/// constructor as the new step's predicate rather than merging it into an existing
			/// bracket.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesPath SupportFiles(FieldDefinitionCustomViewSupportFiles.BaseField field, string comp, object val)
			{
				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				// There is no null branch here as there is in Where, so val must be non-null
				// before ToString is called on it.
				string stringit = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionCustomViewSupportFilesPath(this.path, "SupportFiles", (string)field + comp + stringual + stringit + stringual);
			}

			/// <summary>
			/// Joins several predicate objects into one bracket, separated by ", ".
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesPath SupportFiles(params FieldDefinitionCustomViewSupportFiles.Predicate[] pred)
			{
				// One predicate needs no joining, so its Text is used directly.
				if (pred.Length == 1) return new FieldDefinitionCustomViewSupportFilesPath(this.path, "SupportFiles", pred[0].Text);
				// With an empty array p stays "", and the constructor then adds no bracket at all,
				// giving the same result as SupportFiles().
				string p = "";
				foreach (FieldDefinitionCustomViewSupportFiles.Predicate x in pred)
				{
					// Puts a separator only after the first item. For texts a, b and c the result
					// is "a, b, c".
					p += (p != "" ? ", " : "") + x.Text;
				}
				return new FieldDefinitionCustomViewSupportFilesPath(this.path, "SupportFiles", p);
			}

			/// <summary>
			/// Steps to the "RequiredModules" child, typed as FeatureModuleListPath. The overloads
			/// below mirror the SupportFiles set one for one.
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
				return RequiredModules(field, "=", val);
			}

			/// <summary>
			/// As with SupportFiles, val is read without a null check, and string-like values are
			/// quoted with inner quotes escaped.
			/// </summary>
			public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, string comp, object val)
			{
				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val.ToString().Replace("\"", "\\\"");
				return new FeatureModuleListPath(this.path, "RequiredModules", (string)field + comp + stringual + stringit + stringual);
			}

			/// <summary>
			/// With one predicate the Text is used as is. With none, no bracket is added. With
			/// several, the texts are joined with ", ".
			/// </summary>
			public FeatureModuleListPath RequiredModules(params FeatureModuleList.Predicate[] pred)
			{
				if (pred.Length == 1) return new FeatureModuleListPath(this.path, "RequiredModules", pred[0].Text);
				string p = "";
				foreach (FeatureModuleList.Predicate x in pred)
				{
					p += (p != "" ? ", " : "") + x.Text;
				}
				return new FeatureModuleListPath(this.path, "RequiredModules", p);
			}
		}

		/// <summary>
		/// Path class for the SupportFiles node under FieldDefinitionHelp. XmlType fixes the XML
		/// type name and namespace that XmlSerializer uses for it. It has no child navigation, only
		/// its own filters.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionHelpSupportFiles")]
		public class FieldDefinitionHelpSupportFilesPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Changes this instance in place and returns it, unlike Where, which returns a new
			/// object. Clone depends on this return value.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			/// <summary>
			/// XmlSerializer can only create instances of a type that has a public parameterless
			/// constructor.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath()
			{
			}

			/// <summary>
			/// Appends one step to the parent's path. For example, previousPath "/Help", newNode
			/// "SupportFiles" and predicate "Id=1" give "/Help/SupportFiles[Id=1]".
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath(string previousPath, string newNode, string predicate)
			{
				// An empty node name discards previousPath and produces an empty path. Clone
				// relies on this to get a blank object before copying the string in.
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				// A null or empty predicate adds no brackets, so "" and null behave the same.
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			/// <summary>
			/// Creates a blank instance, then copies the path string into it. Strings are
			/// immutable, so later changes to either path cannot affect the other.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath Clone()
			{
				return new FieldDefinitionHelpSupportFilesPath("", "", null).SetPath(this.path);
			}

			/// <summary>
			/// Compiles the XPath stored for the current invocation and looks up the schema by URI
			/// and the element by complex type name. It then has BasePath.ExtractPath produce a
			/// typed path from them, starting at the schema root. It depends on a transaction
			/// context being in place when it is called.
			/// </summary>
			public static FieldDefinitionHelpSupportFilesPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<FieldDefinitionHelpSupportFilesPath>(expression, schema, schema.Root, element);
			}

			/// <summary>
			/// The path minus its last step, or null if the path has only one step.
			/// </summary>
			public string ParentPath
			{
				get
				{
					// The search starts at index 1 so that a leading "/" does not count. "/A/B"
					// has a slash at 2, so the result is "/A", while "/A" gives null. A slash
					// inside a predicate value also counts as a step boundary.
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			/// <summary>
			/// Equality shorthand for the Where overload below.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath Where(FieldDefinitionHelpSupportFiles.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Same merge-and-quote rules as the first Where. Null becomes a bare null, and
			/// repeated calls add to one shared bracket.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath Where(FieldDefinitionHelpSupportFiles.BaseField field, string comp, object val)
			{
				FieldDefinitionHelpSupportFilesPath e = Clone() as FieldDefinitionHelpSupportFilesPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionHelp node. It has the same building, cloning and
		/// filtering members as the SupportFiles class above, plus navigation down to SupportFiles.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionHelp")]
		public class FieldDefinitionHelpPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionHelpPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionHelpPath()
			{
			}

			/// <summary>
			/// Same rules as the other constructors: an empty newNode gives an empty path, and an
			/// empty or null predicate adds no bracket.
			/// </summary>
			public FieldDefinitionHelpPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionHelpPath Clone()
			{
				return new FieldDefinitionHelpPath("", "", null).SetPath(this.path);
			}

			/// <summary>
			/// Resolves the schema and element from the current transaction context in the same
			/// way, but asks ExtractPath for a FieldDefinitionHelpPath.
			/// </summary>
			public static FieldDefinitionHelpPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<FieldDefinitionHelpPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					// Ignores a leading slash, so a single-step path has no parent and gives null.
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionHelpPath Where(FieldDefinitionHelp.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Returns a new object. Called on "/Help[Id=1]" with field Name and the string "x", it
			/// gives "/Help[Id=1, Name="x"]".
			/// </summary>
			public FieldDefinitionHelpPath Where(FieldDefinitionHelp.BaseField field, string comp, object val)
			{
				FieldDefinitionHelpPath e = Clone() as FieldDefinitionHelpPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}

			/// <summary>
			/// Returns a FieldDefinitionHelpSupportFilesPath for "&lt;this path&gt;/SupportFiles"
			/// with no bracket.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath SupportFiles()
			{
				return new FieldDefinitionHelpSupportFilesPath(this.path, "SupportFiles", "");
			}

			public FieldDefinitionHelpSupportFilesPath SupportFiles(string predicate)
			{
				// The caller's predicate text goes inside the brackets unchanged.
				return new FieldDefinitionHelpSupportFilesPath(this.path, "SupportFiles", predicate);
			}

			public FieldDefinitionHelpSupportFilesPath SupportFiles(FieldDefinitionHelpSupportFiles.BaseField field, object val)
			{
				return SupportFiles(field, "=", val);
			}

			/// <summary>
			/// The condition becomes the new step's own bracket. From "/Help" with field Id, comp
			/// "&gt;" and the value 3, the result is "/Help/SupportFiles[Id&gt;3]". val must be
			/// non-null.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath SupportFiles(FieldDefinitionHelpSupportFiles.BaseField field, string comp, object val)
			{
				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionHelpSupportFilesPath(this.path, "SupportFiles", (string)field + comp + stringual + stringit + stringual);
			}

			/// <summary>
			/// An empty array adds no bracket. Several predicates are joined with ", " inside one
			/// bracket.
			/// </summary>
			public FieldDefinitionHelpSupportFilesPath SupportFiles(params FieldDefinitionHelpSupportFiles.Predicate[] pred)
			{
				if (pred.Length == 1) return new FieldDefinitionHelpSupportFilesPath(this.path, "SupportFiles", pred[0].Text);
				string p = "";
				foreach (FieldDefinitionHelpSupportFiles.Predicate x in pred)
				{
					p += (p != "" ? ", " : "") + x.Text;
				}
				return new FieldDefinitionHelpSupportFilesPath(this.path, "SupportFiles", p);
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesTagOptions node. It builds, clones and filters
		/// paths by the same rules as the classes above and has no child navigation.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTagOptions")]
		public class FieldDefinitionFeaturesTagOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesTagOptionsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesTagOptionsPath()
			{
			}

			/// <summary>
			/// An empty newNode gives an empty path. A non-empty predicate is added in brackets
			/// after the node.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			/// <summary>
			/// Returns an independent copy that has the same path string.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath Clone()
			{
				return new FieldDefinitionFeaturesTagOptionsPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesTagOptionsPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// The generic argument decides which path type ExtractPath returns for the element
				// found in the context.
				return BasePath.ExtractPath<FieldDefinitionFeaturesTagOptionsPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					// Finds the last step boundary after index 0 and returns everything before it,
					// or null when there is none.
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesTagOptionsPath Where(FieldDefinitionFeaturesTagOptions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Clones, then opens a bracket or adds to the existing one, and quotes string-like
			/// values with inner quotes escaped. A null value is written as the bare word null.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath Where(FieldDefinitionFeaturesTagOptions.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesTagOptionsPath e = Clone() as FieldDefinitionFeaturesTagOptionsPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesCalendarOptions node, with the same
		/// construction, cloning and filter rules and no child navigation.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesCalendarOptions")]
		public class FieldDefinitionFeaturesCalendarOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesCalendarOptionsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesCalendarOptionsPath()
			{
			}

			public FieldDefinitionFeaturesCalendarOptionsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionFeaturesCalendarOptionsPath Clone()
			{
				// Builds a blank instance first, because an empty node name clears the path.
				// SetPath then copies this path into it.
				return new FieldDefinitionFeaturesCalendarOptionsPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesCalendarOptionsPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<FieldDefinitionFeaturesCalendarOptionsPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					// For "/F/Calendar" the last slash is at 2, so the result is "/F".
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesCalendarOptionsPath Where(FieldDefinitionFeaturesCalendarOptions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds "field comp value" to a copy. Existing brackets are merged, so the result
			/// always ends with "]".
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsPath Where(FieldDefinitionFeaturesCalendarOptions.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesCalendarOptionsPath e = Clone() as FieldDefinitionFeaturesCalendarOptionsPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesMapOptions node, following the same pattern as
		/// the other option classes.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesMapOptions")]
		public class FieldDefinitionFeaturesMapOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesMapOptionsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesMapOptionsPath()
			{
			}

			public FieldDefinitionFeaturesMapOptionsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				// A null or empty predicate leaves the path with no brackets.
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionFeaturesMapOptionsPath Clone()
			{
				return new FieldDefinitionFeaturesMapOptionsPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesMapOptionsPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// Uses the same schema lookups from the transaction context, with the result typed
				// as FieldDefinitionFeaturesMapOptionsPath.
				return BasePath.ExtractPath<FieldDefinitionFeaturesMapOptionsPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesMapOptionsPath Where(FieldDefinitionFeaturesMapOptions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// The receiver keeps its old path, and only the returned copy carries the new
			/// condition.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsPath Where(FieldDefinitionFeaturesMapOptions.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesMapOptionsPath e = Clone() as FieldDefinitionFeaturesMapOptionsPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesChartOptions node, with the same building and
		/// filtering rules.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesChartOptions")]
		public class FieldDefinitionFeaturesChartOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesChartOptionsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesChartOptionsPath()
			{
			}

			public FieldDefinitionFeaturesChartOptionsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionFeaturesChartOptionsPath Clone()
			{
				// Returns a separate object, so SetPath on the copy does not change the original.
				return new FieldDefinitionFeaturesChartOptionsPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesChartOptionsPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<FieldDefinitionFeaturesChartOptionsPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					// A path with one step, such as "/Chart", has no parent and gives null.
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesChartOptionsPath Where(FieldDefinitionFeaturesChartOptions.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// A DateTime or string value is quoted, while a number is written bare. For example,
			/// Size with "&gt;" and 10 adds Size&gt;10.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsPath Where(FieldDefinitionFeaturesChartOptions.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesChartOptionsPath e = Clone() as FieldDefinitionFeaturesChartOptionsPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesTicklerOptionsTypesToShow node, with the same
		/// construction and filter behaviour.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTicklerOptionsTypesToShow")]
		public class FieldDefinitionFeaturesTicklerOptionsTypesToShowPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath()
			{
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				// The predicate is wrapped in brackets only when it is non-empty.
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath Clone()
			{
				return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesTicklerOptionsTypesToShowPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// Requires the transaction context to hold the invocation XPath, the schema URI
				// and the complex type name that are used here.
				return BasePath.ExtractPath<FieldDefinitionFeaturesTicklerOptionsTypesToShowPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath Where(FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Filters a copy of the path. Repeated calls keep adding ", "-separated conditions
			/// inside the last bracket.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath Where(FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesTicklerOptionsTypesToShowPath e = Clone() as FieldDefinitionFeaturesTicklerOptionsTypesToShowPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}

		/// <summary>
		/// Path class for the FieldDefinitionFeaturesTicklerOptionsReUseTicklers node, following
		/// the same pattern as its sibling classes.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTicklerOptionsReUseTicklers")]
		public class FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath()
			{
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "") this.path = "";
				else this.path = previousPath + "/" + newNode;
				if (predicate != null && predicate != "") this.path += "[" + predicate + "]";
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath Clone()
			{
				// Copies only the path string, which is all the state these classes set.
				return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath("", "", null).SetPath(this.path);
			}

			public static FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath FromTransactionContext(IApplicationRepository app)
			{
				var expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				var schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				var element = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return BasePath.ExtractPath<FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath>(expression, schema, schema.Root, element);
			}

			public string ParentPath
			{
				get
				{
					// The search from index 1 skips a leading slash, so only a second step makes a
					// parent path.
					if (this.path.IndexOf("/", 1) > -1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath Where(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field, object val)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Quotes string-like values, escapes embedded quotes and writes null as a bare null.
			/// It returns the filtered copy and never changes this instance.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath Where(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field, string comp, object val)
			{
				FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath e = Clone() as FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath;

				if (e.path.EndsWith("]"))
				{
					e.path = e.path.Substring(0, e.path.Length - 1) + ", ";
				}
				else
				{
					e.path += "[";
				}

				string stringual = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
				string stringit = val == null ? "" : val.ToString().Replace("\"", "\\\"");

				e.path += (string)field + comp + (val == null ? "null" : stringual + stringit + stringual) + "]";

				return e;
			}
		}
	}
}
