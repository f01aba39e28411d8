/*
 * Builds slash-separated path strings with bracketed predicates for a set of nested schema element
 * types, so callers can step from a parent path to a child path and add filter conditions. Each
 * path class keeps its text in the path field it inherits from BasePath. Child-step methods such
 * as Stage, HowToEntries or RequiredModules pass that text and a fixed node name to the child
 * class's three-argument constructor, which appends "/node" and an optional "[predicate]". Where
 * returns a changed copy made through Clone and SetPath, so the receiver is left as it was.
 * FromTransactionContext instead builds a typed path from the XPath, schema URI and type name held
 * in Utility.TransactionContext.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;

	using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	using URI = System.String;
	using QName = System.String;    // "<namespace-uri>:<type-name>";

	[CeliumGenerated]
	public partial class PathBuilder
	{
		/// <summary>
		/// Path over the RelatedTutorials element; it has no child steps, only Where filters on its
		/// own fields.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationHowToEntryStageRelatedTutorials")]
		public class ApplicationHowToEntryStageRelatedTutorialsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets no path of its own; SetPath assigns one afterwards.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath()
			{ }

			/// <summary>
			/// Joins previousPath and newNode with a slash, then wraps a non-empty predicate in
			/// brackets; for example ("/App/Stage", "RelatedTutorials", "Id=3") gives
			/// "/App/Stage/RelatedTutorials[Id=3]".
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath(string previousPath, string newNode, string predicate)
			{
				// An empty newNode drops previousPath entirely and leaves an empty path, which
				// Clone relies on to get a blank instance; with a predicate but no node the result
				// is just "[predicate]".
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				// Both null and "" count as no predicate, so child steps can pass "" to get a bare
				// step with no brackets.
				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			/// <summary>
			/// Makes a blank instance and gives it the same path string; strings are immutable, so
			/// later edits to the copy's path never reach this instance.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath Clone()
			{
				return new ApplicationHowToEntryStageRelatedTutorialsPath("", "", null).SetPath(path);
			}

			/// <summary>
			/// Returns this so the call can be chained, as Clone does.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			/// <summary>
			/// Compiles the invocation XPath from the transaction context, finds the schema by URI
			/// through app.Host, then the complex type by name within that schema, and hands
			/// expression, schema, schema root and type to BasePath.ExtractPath for a typed result.
			/// The result depends on what the current transaction context holds at call time.
			/// </summary>
			public static ApplicationHowToEntryStageRelatedTutorialsPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationHowToEntryStageRelatedTutorialsPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					// The search starts at index 1, so a leading slash alone does not count:
					// "/App" gives null, while "/App/Stage[Id=3]" is cut at its last slash and
					// gives "/App".
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			/// <summary>
			/// Equality filter; same as Where(field, "=", val).
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath Where
			(
				ApplicationHowToEntryStageRelatedTutorials.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds one comparison to a copy of this path. If the path already ends in a predicate,
			/// the closing bracket is swapped for ", " so conditions gather in one bracket:
			/// "/A/B[X=1]" with Where(Y, "&lt;", 5) becomes "/A/B[X=1, Y&lt;5]".
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath Where
			(
				ApplicationHowToEntryStageRelatedTutorials.BaseField field, 
				string comp, 
				object val
			)
			{
				// Working on a clone keeps the receiver usable as a base for other filters.
				ApplicationHowToEntryStageRelatedTutorialsPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					// No predicate yet, so a new bracket is opened; the closing one is added with
					// the comparison below.
					temp.path += "[";
				}

				// Strings, DateTime values, CPathExpression values and other path wrappers are
				// written in double quotes; numbers, booleans and other values are written bare.
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				// Embedded double quotes are escaped with a backslash so a quoted value stays one
				// token; for null this is empty, and the next line writes the word null instead.
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				// The field becomes text through its explicit string conversion; for example field
				// Name, "=" and "x" append Name="x" and close the bracket, while a null val
				// appends Name=null with no quotes.
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

		}


		/// <summary>
		/// Path over the Stage element; besides Where filters on its own fields it can step down to
		/// the FieldsToCheck and RelatedTutorials children.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationHowToEntryStage")]
		public class ApplicationHowToEntryStagePath : BasePath, ICeliumPathWrapper
		{
			public ApplicationHowToEntryStagePath()
			{ }

			/// <summary>
			/// Same joining rule as every path type here: ("/App/HowToEntries", "Stage", "") gives
			/// "/App/HowToEntries/Stage".
			/// </summary>
			public ApplicationHowToEntryStagePath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			/// <summary>
			/// Blank-then-SetPath copy, so Where never changes the instance it is called on.
			/// </summary>
			public ApplicationHowToEntryStagePath Clone()
			{
				return new ApplicationHowToEntryStagePath("", "", null).SetPath(path);
			}

			public ApplicationHowToEntryStagePath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			/// <summary>
			/// The type is looked up inside the schema found first, so the schema URI and type name
			/// in the context have to belong together.
			/// </summary>
			public static ApplicationHowToEntryStagePath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationHowToEntryStagePath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					// Returns the text before the final slash, e.g. "/App/HowToEntries/Stage"
					// gives "/App/HowToEntries"; a path with no slash after its first character
					// gives null.
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationHowToEntryStagePath Where
			(
				ApplicationHowToEntryStage.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Each call returns a new path, so two Where calls on the same base give two separate
			/// filters, while chaining them gives one combined bracket.
			/// </summary>
			public ApplicationHowToEntryStagePath Where
			(
				ApplicationHowToEntryStage.BaseField field, 
				string comp, 
				object val
			)
			{
				ApplicationHowToEntryStagePath temp = this.Clone();
				
				// "/A/Stage[Id=2]" followed by Where(Name, "x") becomes "/A/Stage[Id=2,
				// Name="x"]".
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

			/// <summary>
			/// Bare step: "/A/Stage" becomes "/A/Stage/FieldsToCheck".
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckPath FieldsToCheck()
			{
				return new ApplicationHowToEntryStageFieldsToCheckPath(this.path, "FieldsToCheck", "");
			}
			
			/// <summary>
			/// The predicate text goes between brackets unchanged; null or "" gives a bare step.
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckPath FieldsToCheck
			(
				string predicate
			)
			{
				return new ApplicationHowToEntryStageFieldsToCheckPath(this.path, "FieldsToCheck", predicate);
			}

 			public ApplicationHowToEntryStageFieldsToCheckPath FieldsToCheck
			(
				ApplicationHowToEntryStageFieldsToCheck.BaseField field, 
				object val
			)
			{
				return FieldsToCheck(field, "=", val);
			}

			/// <summary>
			/// Builds a single comparison as the child's predicate; val must not be null, as
			/// ToString is called on it directly. Quoting follows the same type rules as Where, so
			/// ("Kind", "=", 4) gives "/A/Stage/FieldsToCheck[Kind=4]".
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckPath FieldsToCheck
			(
				ApplicationHowToEntryStageFieldsToCheck.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new ApplicationHowToEntryStageFieldsToCheckPath(this.path, "FieldsToCheck", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// Joins the predicate texts with ", " inside one bracket; two items "A=1" and "B=2"
			/// give "/A/Stage/FieldsToCheck[A=1, B=2]".
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckPath FieldsToCheck
			(
				params ApplicationHowToEntryStageFieldsToCheck.Predicate[] pred
			)
			{
				// A single predicate is used as is; an empty array leaves str as "", and the
				// constructor then adds no bracket.
				if (1 == pred.Length)
					return new ApplicationHowToEntryStageFieldsToCheckPath(this.path, "FieldsToCheck", pred[0].Text);

				string str = "";
				foreach (ApplicationHowToEntryStageFieldsToCheck.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new ApplicationHowToEntryStageFieldsToCheckPath(this.path, "FieldsToCheck", str);
			}

			/// <summary>
			/// Bare step to the RelatedTutorials child of this stage.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath RelatedTutorials()
			{
				return new ApplicationHowToEntryStageRelatedTutorialsPath(this.path, "RelatedTutorials", "");
			}
			
			public ApplicationHowToEntryStageRelatedTutorialsPath RelatedTutorials
			(
				string predicate
			)
			{
				return new ApplicationHowToEntryStageRelatedTutorialsPath(this.path, "RelatedTutorials", predicate);
			}

 			public ApplicationHowToEntryStageRelatedTutorialsPath RelatedTutorials
			(
				ApplicationHowToEntryStageRelatedTutorials.BaseField field, 
				object val
			)
			{
				return RelatedTutorials(field, "=", val);
			}

			/// <summary>
			/// val must not be null here; a string value is quoted with inner quotes escaped, so
			/// (Title, "=", "Intro") gives "/A/Stage/RelatedTutorials[Title="Intro"]".
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath RelatedTutorials
			(
				ApplicationHowToEntryStageRelatedTutorials.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new ApplicationHowToEntryStageRelatedTutorialsPath(this.path, "RelatedTutorials", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// Same joining as FieldsToCheck(params): one item taken directly, several separated by
			/// ", ", none giving a bare step.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsPath RelatedTutorials
			(
				params ApplicationHowToEntryStageRelatedTutorials.Predicate[] pred
			)
			{
				if (1 == pred.Length)
					return new ApplicationHowToEntryStageRelatedTutorialsPath(this.path, "RelatedTutorials", pred[0].Text);

				string str = "";
				foreach (ApplicationHowToEntryStageRelatedTutorials.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new ApplicationHowToEntryStageRelatedTutorialsPath(this.path, "RelatedTutorials", str);
			}
			
		}


		/// <summary>
		/// Path over a how-to entry; its one child step is Stage, which leads to the stage path
		/// type.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationHowToEntry")]
		public class ApplicationHowToEntryPath : BasePath, ICeliumPathWrapper
		{
			public ApplicationHowToEntryPath()
			{ }

			/// <summary>
			/// ("/Group/HowToEntries", "", x) would give an empty or bracket-only path, since an
			/// empty node drops the prefix.
			/// </summary>
			public ApplicationHowToEntryPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			public ApplicationHowToEntryPath Clone()
			{
				return new ApplicationHowToEntryPath("", "", null).SetPath(path);
			}

			public ApplicationHowToEntryPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			/// <summary>
			/// Returns an entry path built from the transaction context rather than from a parent
			/// path.
			/// </summary>
			public static ApplicationHowToEntryPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationHowToEntryPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationHowToEntryPath Where
			(
				ApplicationHowToEntry.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			/// <summary>
			/// Same clone-and-append filter as the other types; Where(Id, "&gt;", 10) on
			/// "/G/HowToEntries" gives "/G/HowToEntries[Id&gt;10]".
			/// </summary>
			public ApplicationHowToEntryPath Where
			(
				ApplicationHowToEntry.BaseField field, 
				string comp, 
				object val
			)
			{
				ApplicationHowToEntryPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

			/// <summary>
			/// "/G/HowToEntries" becomes "/G/HowToEntries/Stage".
			/// </summary>
			public ApplicationHowToEntryStagePath Stage()
			{
				return new ApplicationHowToEntryStagePath(this.path, "Stage", "");
			}
			
			public ApplicationHowToEntryStagePath Stage
			(
				string predicate
			)
			{
				return new ApplicationHowToEntryStagePath(this.path, "Stage", predicate);
			}

 			public ApplicationHowToEntryStagePath Stage
			(
				ApplicationHowToEntryStage.BaseField field, 
				object val
			)
			{
				return Stage(field, "=", val);
			}

			/// <summary>
			/// Predicate is built straight into the new child; val must not be null, and a DateTime
			/// value is written quoted through its ToString text.
			/// </summary>
			public ApplicationHowToEntryStagePath Stage
			(
				ApplicationHowToEntryStage.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new ApplicationHowToEntryStagePath(this.path, "Stage", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// Several stage predicates are merged into one bracket after "Stage", not one bracket
			/// each.
			/// </summary>
			public ApplicationHowToEntryStagePath Stage
			(
				params ApplicationHowToEntryStage.Predicate[] pred
			)
			{
				if (1 == pred.Length)
					return new ApplicationHowToEntryStagePath(this.path, "Stage", pred[0].Text);

				string str = "";
				foreach (ApplicationHowToEntryStage.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new ApplicationHowToEntryStagePath(this.path, "Stage", str);
			}
			
		}


		/// <summary>
		/// Path over a tutorial group. SubGroup returns the same type, so groups nest to any depth,
		/// e.g. "/G/SubGroup/SubGroup", while HowToEntries and RequiredModules lead to entry and
		/// module-list paths.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationTutorialGroup")]
		public class ApplicationTutorialGroupPath : BasePath, ICeliumPathWrapper
		{
			public ApplicationTutorialGroupPath()
			{ }

			public ApplicationTutorialGroupPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			public ApplicationTutorialGroupPath Clone()
			{
				return new ApplicationTutorialGroupPath("", "", null).SetPath(path);
			}

			public ApplicationTutorialGroupPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public static ApplicationTutorialGroupPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationTutorialGroupPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationTutorialGroupPath Where
			(
				ApplicationTutorialGroup.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			public ApplicationTutorialGroupPath Where
			(
				ApplicationTutorialGroup.BaseField field, 
				string comp, 
				object val
			)
			{
				// The copy keeps any predicates already on this group path, so new conditions join
				// them.
				ApplicationTutorialGroupPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

			/// <summary>
			/// Recursive step: each call adds one more "/SubGroup" level below the current path.
			/// </summary>
			public ApplicationTutorialGroupPath SubGroup()
			{
				return new ApplicationTutorialGroupPath(this.path, "SubGroup", "");
			}
			
			public ApplicationTutorialGroupPath SubGroup
			(
				string predicate
			)
			{
				return new ApplicationTutorialGroupPath(this.path, "SubGroup", predicate);
			}

 			public ApplicationTutorialGroupPath SubGroup
			(
				ApplicationTutorialGroup.BaseField field, 
				object val
			)
			{
				return SubGroup(field, "=", val);
			}

			/// <summary>
			/// For example (Name, "=", "Basics") on "/G" gives "/G/SubGroup[Name="Basics"]"; val
			/// must not be null.
			/// </summary>
			public ApplicationTutorialGroupPath SubGroup
			(
				ApplicationTutorialGroup.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new ApplicationTutorialGroupPath(this.path, "SubGroup", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// An empty pred array gives a bare "/SubGroup" step, the same as SubGroup().
			/// </summary>
			public ApplicationTutorialGroupPath SubGroup
			(
				params ApplicationTutorialGroup.Predicate[] pred
			)
			{
				if (1 == pred.Length)
					return new ApplicationTutorialGroupPath(this.path, "SubGroup", pred[0].Text);

				string str = "";
				foreach (ApplicationTutorialGroup.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new ApplicationTutorialGroupPath(this.path, "SubGroup", str);
			}
			/// <summary>
			/// Steps from a group to its entries: "/G" becomes "/G/HowToEntries".
			/// </summary>
			public ApplicationHowToEntryPath HowToEntries()
			{
				return new ApplicationHowToEntryPath(this.path, "HowToEntries", "");
			}
			
			public ApplicationHowToEntryPath HowToEntries
			(
				string predicate
			)
			{
				return new ApplicationHowToEntryPath(this.path, "HowToEntries", predicate);
			}

 			public ApplicationHowToEntryPath HowToEntries
			(
				ApplicationHowToEntry.BaseField field, 
				object val
			)
			{
				return HowToEntries(field, "=", val);
			}

			/// <summary>
			/// Entry filter built into the step itself, e.g. (Id, "=", 7) gives
			/// "/G/HowToEntries[Id=7]"; val must not be null.
			/// </summary>
			public ApplicationHowToEntryPath HowToEntries
			(
				ApplicationHowToEntry.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new ApplicationHowToEntryPath(this.path, "HowToEntries", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// Merges the entry predicates into a single bracket after "HowToEntries".
			/// </summary>
			public ApplicationHowToEntryPath HowToEntries
			(
				params ApplicationHowToEntry.Predicate[] pred
			)
			{
				if (1 == pred.Length)
					return new ApplicationHowToEntryPath(this.path, "HowToEntries", pred[0].Text);

				string str = "";
				foreach (ApplicationHowToEntry.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new ApplicationHowToEntryPath(this.path, "HowToEntries", str);
			}
			/// <summary>
			/// Steps from a group to a module-list path: "/G" becomes "/G/RequiredModules".
			/// </summary>
			public FeatureModuleListPath RequiredModules()
			{
				return new FeatureModuleListPath(this.path, "RequiredModules", "");
			}
			
			public FeatureModuleListPath RequiredModules
			(
				string predicate
			)
			{
				return new FeatureModuleListPath(this.path, "RequiredModules", predicate);
			}

 			public FeatureModuleListPath RequiredModules
			(
				FeatureModuleList.BaseField field, 
				object val
			)
			{
				return RequiredModules(field, "=", val);
			}

			/// <summary>
			/// val must not be null; a wrapper value such as another path is quoted and written
			/// through its ToString text.
			/// </summary>
			public FeatureModuleListPath RequiredModules
			(
				FeatureModuleList.BaseField field, 
				string comp, 
				object val
			)
			{
				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = val.ToString().Replace("\"", "\\\"");
				return new FeatureModuleListPath(this.path, "RequiredModules", (string)field + comp + quote + str + quote);
			}

			
			/// <summary>
			/// Joins module-list predicates with ", "; one item is used as is.
			/// </summary>
			public FeatureModuleListPath RequiredModules
			(
				params FeatureModuleList.Predicate[] pred
			)
			{
				if (1 == pred.Length)
					return new FeatureModuleListPath(this.path, "RequiredModules", pred[0].Text);

				string str = "";
				foreach (FeatureModuleList.Predicate idx in pred)
					str += (str != "" ? ", " : "") + idx.Text;                
                    
				return new FeatureModuleListPath(this.path, "RequiredModules", str);
			}
		}


		/// <summary>
		/// Path over a change log; it offers only Where filters on its own fields and no child
		/// steps.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationChangeLog")]
		public class ApplicationChangeLogPath : BasePath, ICeliumPathWrapper
		{
			public ApplicationChangeLogPath()
			{ }

			public ApplicationChangeLogPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			public ApplicationChangeLogPath Clone()
			{
				return new ApplicationChangeLogPath("", "", null).SetPath(path);
			}

			public ApplicationChangeLogPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public static ApplicationChangeLogPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationChangeLogPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationChangeLogPath Where
			(
				ApplicationChangeLog.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			public ApplicationChangeLogPath Where
			(
				ApplicationChangeLog.BaseField field, 
				string comp, 
				object val
			)
			{
				// Clone first, so the original change-log path stays unfiltered.
				ApplicationChangeLogPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

		}


		/// <summary>
		/// Path over the advanced home page links element; like the change log it has filters but
		/// no child steps.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationAdvancedHomePageLinks")]
		public class ApplicationAdvancedHomePageLinksPath : BasePath, ICeliumPathWrapper
		{
			public ApplicationAdvancedHomePageLinksPath()
			{ }

			public ApplicationAdvancedHomePageLinksPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			public ApplicationAdvancedHomePageLinksPath Clone()
			{
				return new ApplicationAdvancedHomePageLinksPath("", "", null).SetPath(path);
			}

			public ApplicationAdvancedHomePageLinksPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public static ApplicationAdvancedHomePageLinksPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationAdvancedHomePageLinksPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationAdvancedHomePageLinksPath Where
			(
				ApplicationAdvancedHomePageLinks.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			public ApplicationAdvancedHomePageLinksPath Where
			(
				ApplicationAdvancedHomePageLinks.BaseField field, 
				string comp, 
				object val
			)
			{
				// A bool value goes in bare, since only strings, DateTime values, CPathExpression
				// values and path wrappers are quoted.
				ApplicationAdvancedHomePageLinksPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

		}


		/// <summary>
		/// Path over the advanced system events element; filters only, with the same
		/// bracket-merging rule as the other Where methods.
		/// </summary>
		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationAdvancedSystemEvents")]
		public class ApplicationAdvancedSystemEventsPath : BasePath, ICeliumPathWrapper
		{
			public ApplicationAdvancedSystemEventsPath()
			{ }

			public ApplicationAdvancedSystemEventsPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			public ApplicationAdvancedSystemEventsPath Clone()
			{
				return new ApplicationAdvancedSystemEventsPath("", "", null).SetPath(path);
			}

			public ApplicationAdvancedSystemEventsPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}

			public static ApplicationAdvancedSystemEventsPath FromTransactionContext(IApplicationRepository app)
			{
				CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				Schema.ComplexType ct = schema.FindElement(Utility.TransactionContext.ComplexTypeName);

				return BasePath.ExtractPath<ApplicationAdvancedSystemEventsPath>(expr, schema, schema.Root, ct);
			}

			public string ParentPath 
			{
				get
				{
					if (path.IndexOf("/", 1) > -1)
						return path.Substring(0, path.LastIndexOf("/"));

					return null;
				}
			}

			public ApplicationAdvancedSystemEventsPath Where
			(
				ApplicationAdvancedSystemEvents.BaseField field, 
				object val
			)
			{
				return Where(field, "=", val);
			}

			public ApplicationAdvancedSystemEventsPath Where
			(
				ApplicationAdvancedSystemEvents.BaseField field, 
				string comp, 
				object val
			)
			{
				// Calling Where on a path with no brackets opens one; calling it again merges into
				// that bracket.
				ApplicationAdvancedSystemEventsPath temp = this.Clone();
				
				if (temp.path.EndsWith("]")) 
				{
					temp.path = temp.path.Substring(0, temp.path.Length - 1) + ", ";
				}
				else 
				{
					temp.path += "[";
				}

				string quote = (((((val is string) || (val is DateTime)) || (val is CPathExpression)) || (val is ICeliumPathWrapper))) ? "\"" : "";
				string str = (null == val) ? "" : val.ToString().Replace("\"", "\\\"");
				temp.path += (string)field + comp + ((null == val) ? "null" : quote + str + quote) + "]";

				return temp;
			}

		}


		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationAdvanced")]
		public partial class ApplicationAdvancedPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Sets no path; SetPath or the three-argument constructor gives it one.
			/// </summary>
			public ApplicationAdvancedPath()
			{ }

			/// <summary>
			/// Joins the parent path and node the same way as the other path types, with the
			/// predicate in brackets only when non-empty.
			/// </summary>
			public ApplicationAdvancedPath(string previousPath, string newNode, string predicate)
			{
				if (newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;

				if (null != predicate && "" != predicate)
					path = path + "[" + predicate + "]";
			}

			/// <summary>
			/// The empty node makes the new instance blank before the path is copied in.
			/// </summary>
			public ApplicationAdvancedPath Clone()
			{
				return new ApplicationAdvancedPath("", "", null).SetPath(path);
			}

			/// <summary>
			/// Replaces the whole path text and returns this for chaining.
			/// </summary>
			public ApplicationAdvancedPath SetPath(string newPath)
			{
				this.path = newPath;
				return this;
			}
		}
	}
}
