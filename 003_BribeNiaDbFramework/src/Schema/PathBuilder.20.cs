/*
 * Builds slash-separated path strings for report configuration elements through fluent wrapper
 * classes nested in PathBuilder, each keeping its text in the inherited path field. Navigation
 * methods such as Level, SubLevel, FieldRef or Coloring return a new wrapper whose path is the
 * current path plus "/", a node name and an optional bracketed predicate. Where returns a copy
 * with one more condition merged into the trailing predicate, and ParentPath strips the last
 * segment. Only SetPath changes a wrapper in place, so a base path can be reused for several
 * branches. FromTransactionContext builds a wrapper from the ambient transaction context instead
 * of from a chain.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema 
{
	public partial class PathBuilder {
		
		#region AdhocReportConfigLevelCustomRenderPath
		public partial class AdhocReportConfigLevelCustomRenderPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Builds a CustomRender path from the ambient transaction context. The invocation
			/// XPath is compiled, the schema is looked up by URI through the application host, and
			/// the complex type is found by name. All three, plus the schema root, go to the
			/// generic ExtractPath typed to this class. Every input comes from
			/// Utility.TransactionContext, so it must already be set for the current call.
			/// </summary>
			public static AdhocReportConfigLevelCustomRenderPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigLevelCustomRenderPath>(fpath, schema, schema.Root, type);
			}
			
			/// <summary>
			/// Returns the path without its last segment, or null when the path has only one
			/// segment. The search starts at index 1, so a leading slash does not count. For
			/// example "/Level" gives null, "/Level/CustomRender" gives "/Level", and
			/// "/Level[A=1]/CustomRender" gives "/Level[A=1]".
			/// </summary>
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			/// <summary>
			/// Shorthand for an equality condition; it delegates with "=" as the comparison.
			/// </summary>
			public AdhocReportConfigLevelCustomRenderPath Where(AdhocReportConfigLevelCustomRender.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// Returns a copy with one more condition and leaves the receiver unchanged. If the
			/// path already ends in a predicate, its closing bracket is replaced by ", " so
			/// conditions collect in one bracket. For example "/Level/CustomRender[A=1]" plus (B,
			/// "=", 2) gives "/Level/CustomRender[A=1, B=2]".
			/// </summary>
			public AdhocReportConfigLevelCustomRenderPath Where(AdhocReportConfigLevelCustomRender.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				// Strings, dates, compiled expressions and other path wrappers are put in double
				// quotes. Numbers, booleans and any other type are written bare through ToString.
				// DateTime.ToString follows the current culture.
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				// Embedded double quotes get a backslash, so a value a"b is written "a\"b" and
				// cannot end the quoted literal early.
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value is written as the bare word null, e.g. [B=null]. The field's string
				// form is followed directly by comp, with no spaces added.
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		}
		#endregion
		
		
		/// <summary>
		/// Path wrapper for one report configuration level. Each navigation method below returns a
		/// new wrapper one segment deeper. The XmlType attribute sets the name and namespace
		/// XmlSerializer uses for this type.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "AdhocReportConfigLevel", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		#region AdhocReportConfigLevelPath
		public class AdhocReportConfigLevelPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the path in place and returns this for chaining. Unlike the navigation
			/// methods, it changes the receiver.
			/// </summary>
			public AdhocReportConfigLevelPath SetPath(string newPath) {
				this.path = newPath;
				
				return this;
			}
			
			public AdhocReportConfigLevelPath() {}
			
			/// <summary>
			/// Appends "/" and newNode to previousPath, then adds the predicate in brackets. For
			/// example ("/AdhocReportConfig", "Level", "A=1") gives
			/// "/AdhocReportConfig/Level[A=1]". An empty newNode discards previousPath and leaves
			/// an empty path; Clone relies on this.
			/// </summary>
			public AdhocReportConfigLevelPath(string previousPath, string newNode, string predicate) {
				if (newNode == "") {
					path = "";
				} else {
					path = previousPath + "/" + newNode;
				}

				// Null and "" both mean no predicate, so the no-argument navigation overloads,
				// which pass "", add no brackets.
				if (predicate != null && predicate != "") {
					path += "[" + predicate + "]";
				}
			}
		
			/// <summary>
			/// Creates an empty instance and assigns it the current path. Later edits reassign the
			/// field instead of changing the string, so the copy and the original develop
			/// separately.
			/// </summary>
			public AdhocReportConfigLevelPath Clone() {
				 return new AdhocReportConfigLevelPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Builds this wrapper from the current transaction context like the other
			/// FromTransactionContext methods here. It compiles the invocation XPath, finds the
			/// schema by URI and the complex type by name, and passes them with the schema root to
			/// ExtractPath.
			/// </summary>
			public static AdhocReportConfigLevelPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigLevelPath>(fpath, schema, schema.Root, type);
			}
			
			/// <summary>
			/// Removes the last "/" segment. It returns null when the only slash is the leading
			/// one, e.g. "/X/Level/SubLevel" gives "/X/Level".
			/// </summary>
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			/// <summary>
			/// Equality shorthand for Where; it passes "=" as comp.
			/// </summary>
			public AdhocReportConfigLevelPath Where(AdhocReportConfigLevel.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// Works on a copy like the other Where methods. An existing trailing predicate is
			/// reopened with ", ", and the new condition goes before a fresh closing bracket.
			/// </summary>
			public AdhocReportConfigLevelPath Where(AdhocReportConfigLevel.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		
			#region FieldRef
			/// <summary>
			/// Steps to the FieldRef child with no predicate: "/X/Level" becomes
			/// "/X/Level/FieldRef".
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelFieldRefPath FieldRef() {
				return new PathBuilder.AdhocReportConfigLevelFieldRefPath(this.path, "FieldRef", "");
			}
	
			/// <summary>
			/// The predicate string goes inside the brackets as given, with no quoting or escaping.
			/// Null or "" adds no brackets.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelFieldRefPath FieldRef(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelFieldRefPath(this.path, "FieldRef", predicate);
			}
			
			/// <summary>
			/// Equality shorthand; it forwards with "=".
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelFieldRefPath FieldRef(AdhocReportConfigLevelFieldRef.BaseField field, object val) {
				return FieldRef(field, "=", val);
			}
									
			/// <summary>
			/// Builds one condition from the field, then comp, then the value, quoted and escaped
			/// as in Where. val must not be null: ToString is called on it directly, and unlike
			/// Where there is no null-literal branch.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelFieldRefPath FieldRef(AdhocReportConfigLevelFieldRef.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelFieldRefPath(this.path, "FieldRef", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// A single predicate is used as its Text, and several are joined with ", " into one
			/// bracket. For example texts A=1 and B=2 give "FieldRef[A=1, B=2]". With no arguments
			/// p stays empty, so the result equals FieldRef().
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelFieldRefPath FieldRef(params AdhocReportConfigLevelFieldRef.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelFieldRefPath(this.path, "FieldRef", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelFieldRefPath(this.path, "FieldRef", p);
				}
			}
			#endregion

			#region SubLevel
			/// <summary>
			/// SubLevel returns another level wrapper, so levels nest to any depth:
			/// Level().SubLevel().SubLevel() ends in "/Level/SubLevel/SubLevel".
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelPath SubLevel() {
				return new PathBuilder.AdhocReportConfigLevelPath(this.path, "SubLevel", "");
			}
	
			/// <summary>
			/// The predicate text is used as given inside the brackets.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelPath SubLevel(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelPath(this.path, "SubLevel", predicate);
			}
			
			public PathBuilder.AdhocReportConfigLevelPath SubLevel(AdhocReportConfigLevel.BaseField field, object val) {
				return SubLevel(field, "=", val);
			}
									
			/// <summary>
			/// Same condition format as FieldRef; val must not be null.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelPath SubLevel(AdhocReportConfigLevel.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelPath(this.path, "SubLevel", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Several predicates are joined with ", " into one bracket on the SubLevel step; a
			/// single one is used as it is.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelPath SubLevel(params AdhocReportConfigLevel.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelPath(this.path, "SubLevel", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelPath(this.path, "SubLevel", p);
				}
			}
			#endregion

			#region DefaultRendition
			/// <summary>
			/// DefaultRendition and TitleRendition both lead to FieldFormattingPath; only the node
			/// name written into the path differs.
			/// </summary>
			public PathBuilder.FieldFormattingPath DefaultRendition() {
				return new PathBuilder.FieldFormattingPath(this.path, "DefaultRendition", "");
			}
	
			public PathBuilder.FieldFormattingPath DefaultRendition(string predicate) {
				return new PathBuilder.FieldFormattingPath(this.path, "DefaultRendition", predicate);
			}
			
			public PathBuilder.FieldFormattingPath DefaultRendition(FieldFormatting.BaseField field, object val) {
				return DefaultRendition(field, "=", val);
			}
									
			/// <summary>
			/// Quotes and escapes val like the other overloads; a null val is not accepted because
			/// ToString is called on it.
			/// </summary>
			public PathBuilder.FieldFormattingPath DefaultRendition(FieldFormatting.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.FieldFormattingPath(this.path, "DefaultRendition", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Joins the predicate texts with ", "; an empty array gives the same path as
			/// DefaultRendition().
			/// </summary>
			public PathBuilder.FieldFormattingPath DefaultRendition(params FieldFormatting.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.FieldFormattingPath(this.path, "DefaultRendition", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.FieldFormattingPath(this.path, "DefaultRendition", p);
				}
			}
			#endregion

			#region TitleRendition
			/// <summary>
			/// Same as DefaultRendition but under the TitleRendition node, so the two formatting
			/// paths stay separate.
			/// </summary>
			public PathBuilder.FieldFormattingPath TitleRendition() {
				return new PathBuilder.FieldFormattingPath(this.path, "TitleRendition", "");
			}
	
			public PathBuilder.FieldFormattingPath TitleRendition(string predicate) {
				return new PathBuilder.FieldFormattingPath(this.path, "TitleRendition", predicate);
			}
			
			public PathBuilder.FieldFormattingPath TitleRendition(FieldFormatting.BaseField field, object val) {
				return TitleRendition(field, "=", val);
			}
									
			/// <summary>
			/// The condition text goes into the TitleRendition bracket; val must be non-null.
			/// </summary>
			public PathBuilder.FieldFormattingPath TitleRendition(FieldFormatting.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.FieldFormattingPath(this.path, "TitleRendition", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the TitleRendition bracket.
			/// </summary>
			public PathBuilder.FieldFormattingPath TitleRendition(params FieldFormatting.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.FieldFormattingPath(this.path, "TitleRendition", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.FieldFormattingPath(this.path, "TitleRendition", p);
				}
			}
			#endregion

			#region Coloring
			/// <summary>
			/// Steps to the Coloring child with no predicate.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelColoringPath Coloring() {
				return new PathBuilder.AdhocReportConfigLevelColoringPath(this.path, "Coloring", "");
			}
	
			public PathBuilder.AdhocReportConfigLevelColoringPath Coloring(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelColoringPath(this.path, "Coloring", predicate);
			}
			
			public PathBuilder.AdhocReportConfigLevelColoringPath Coloring(AdhocReportConfigLevelColoring.BaseField field, object val) {
				return Coloring(field, "=", val);
			}
									
			/// <summary>
			/// Builds the condition for the Coloring step; val must be non-null.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelColoringPath Coloring(AdhocReportConfigLevelColoring.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelColoringPath(this.path, "Coloring", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the Coloring bracket.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelColoringPath Coloring(params AdhocReportConfigLevelColoring.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelColoringPath(this.path, "Coloring", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelColoringPath(this.path, "Coloring", p);
				}
			}
			#endregion

			#region ChartOptions
			/// <summary>
			/// Steps to the ChartOptions child with no predicate.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelChartOptionsPath ChartOptions() {
				return new PathBuilder.AdhocReportConfigLevelChartOptionsPath(this.path, "ChartOptions", "");
			}
	
			public PathBuilder.AdhocReportConfigLevelChartOptionsPath ChartOptions(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelChartOptionsPath(this.path, "ChartOptions", predicate);
			}
			
			public PathBuilder.AdhocReportConfigLevelChartOptionsPath ChartOptions(AdhocReportConfigLevelChartOptions.BaseField field, object val) {
				return ChartOptions(field, "=", val);
			}
									
			/// <summary>
			/// Builds the condition for the ChartOptions step; val must be non-null.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelChartOptionsPath ChartOptions(AdhocReportConfigLevelChartOptions.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelChartOptionsPath(this.path, "ChartOptions", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the ChartOptions bracket.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelChartOptionsPath ChartOptions(params AdhocReportConfigLevelChartOptions.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelChartOptionsPath(this.path, "ChartOptions", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelChartOptionsPath(this.path, "ChartOptions", p);
				}
			}
			#endregion

			#region ScriptSource
			/// <summary>
			/// Steps to the ScriptSource child with no predicate.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelScriptSourcePath ScriptSource() {
				return new PathBuilder.AdhocReportConfigLevelScriptSourcePath(this.path, "ScriptSource", "");
			}
	
			public PathBuilder.AdhocReportConfigLevelScriptSourcePath ScriptSource(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelScriptSourcePath(this.path, "ScriptSource", predicate);
			}
			
			public PathBuilder.AdhocReportConfigLevelScriptSourcePath ScriptSource(AdhocReportConfigLevelScriptSource.BaseField field, object val) {
				return ScriptSource(field, "=", val);
			}
									
			/// <summary>
			/// Builds the condition for the ScriptSource step; val must be non-null.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelScriptSourcePath ScriptSource(AdhocReportConfigLevelScriptSource.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelScriptSourcePath(this.path, "ScriptSource", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the ScriptSource bracket.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelScriptSourcePath ScriptSource(params AdhocReportConfigLevelScriptSource.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelScriptSourcePath(this.path, "ScriptSource", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelScriptSourcePath(this.path, "ScriptSource", p);
				}
			}
			#endregion

			#region CustomRender
			/// <summary>
			/// Leads to the CustomRender wrapper, which has its own Where and ParentPath.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelCustomRenderPath CustomRender() {
				return new PathBuilder.AdhocReportConfigLevelCustomRenderPath(this.path, "CustomRender", "");
			}
	
			public PathBuilder.AdhocReportConfigLevelCustomRenderPath CustomRender(string predicate) {
				return new PathBuilder.AdhocReportConfigLevelCustomRenderPath(this.path, "CustomRender", predicate);
			}
			
			public PathBuilder.AdhocReportConfigLevelCustomRenderPath CustomRender(AdhocReportConfigLevelCustomRender.BaseField field, object val) {
				return CustomRender(field, "=", val);
			}
									
			/// <summary>
			/// Builds the condition for the CustomRender step; val must be non-null.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelCustomRenderPath CustomRender(AdhocReportConfigLevelCustomRender.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.AdhocReportConfigLevelCustomRenderPath(this.path, "CustomRender", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the CustomRender bracket.
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelCustomRenderPath CustomRender(params AdhocReportConfigLevelCustomRender.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.AdhocReportConfigLevelCustomRenderPath(this.path, "CustomRender", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.AdhocReportConfigLevelCustomRenderPath(this.path, "CustomRender", p);
				}
			}
			#endregion

			#region ConditionalRenditions
			/// <summary>
			/// ConditionalRenditions leads to ConditionalFormattingPath rather than
			/// FieldFormattingPath.
			/// </summary>
			public PathBuilder.ConditionalFormattingPath ConditionalRenditions() {
				return new PathBuilder.ConditionalFormattingPath(this.path, "ConditionalRenditions", "");
			}
	
			public PathBuilder.ConditionalFormattingPath ConditionalRenditions(string predicate) {
				return new PathBuilder.ConditionalFormattingPath(this.path, "ConditionalRenditions", predicate);
			}
			
			public PathBuilder.ConditionalFormattingPath ConditionalRenditions(ConditionalFormatting.BaseField field, object val) {
				return ConditionalRenditions(field, "=", val);
			}
									
			/// <summary>
			/// Builds the condition for the ConditionalRenditions step; val must be non-null.
			/// </summary>
			public PathBuilder.ConditionalFormattingPath ConditionalRenditions(ConditionalFormatting.BaseField field, string comp, object val) {
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val.ToString().Replace("\"", "\\\"");
				return new PathBuilder.ConditionalFormattingPath(this.path, "ConditionalRenditions", field + comp + escape + value + escape);
			}
		
			/// <summary>
			/// Predicate texts are joined with ", " into the ConditionalRenditions bracket.
			/// </summary>
			public PathBuilder.ConditionalFormattingPath ConditionalRenditions(params ConditionalFormatting.Predicate[] pred) {
				if (pred.Length == 1) {
					return new PathBuilder.ConditionalFormattingPath(this.path, "ConditionalRenditions", pred[0].Text);
				} else {
					string p = "";
					
					foreach (var ppred in pred) {
						p += (p != "" ? ", " : "") + ppred.Text;
					}
					
					return new PathBuilder.ConditionalFormattingPath(this.path, "ConditionalRenditions", p);
				}
			}
			#endregion

		}
		#endregion
		
		
		/// <summary>
		/// Path wrapper for a render script node. It has no child navigation methods, so a chain
		/// that ends here can only be narrowed with Where or shortened through ParentPath.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "AdhocReportConfigRenderScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		#region AdhocReportConfigRenderScriptPath
		public class AdhocReportConfigRenderScriptPath : BasePath, ICeliumPathWrapper
		{
			public AdhocReportConfigRenderScriptPath SetPath(string newPath) {
				this.path = newPath;
				
				return this;
			}
			
			public AdhocReportConfigRenderScriptPath() {}
			
			/// <summary>
			/// Same construction rule as the level wrapper: previousPath plus "/" plus newNode,
			/// then an optional bracketed predicate.
			/// </summary>
			public AdhocReportConfigRenderScriptPath(string previousPath, string newNode, string predicate) {
				if (newNode == "") {
					path = "";
				} else {
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "") {
					path += "[" + predicate + "]";
				}
			}
		
			/// <summary>
			/// The copy shares no state with the original, because later changes reassign the path
			/// field.
			/// </summary>
			public AdhocReportConfigRenderScriptPath Clone() {
				 return new AdhocReportConfigRenderScriptPath("", "", null).SetPath(path);
			}
			
			/// <summary>
			/// Same transaction-context lookup as the other wrappers, typed to this class.
			/// </summary>
			public static AdhocReportConfigRenderScriptPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigRenderScriptPath>(fpath, schema, schema.Root, type);
			}
			
			/// <summary>
			/// Returns the path without its last segment, or null when only a leading slash exists.
			/// </summary>
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			public AdhocReportConfigRenderScriptPath Where(AdhocReportConfigRenderScript.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// Returns a copy with the condition merged into any trailing predicate; a null val is
			/// written as bare null.
			/// </summary>
			public AdhocReportConfigRenderScriptPath Where(AdhocReportConfigRenderScript.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		
		}
		#endregion
		
		
		/// <summary>
		/// Path wrapper for a required-roles node. It is a leaf like the render script wrapper,
		/// offering Where and ParentPath but no child steps.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "AdhocReportConfigRequiredRoles", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		#region AdhocReportConfigRequiredRolesPath
		public class AdhocReportConfigRequiredRolesPath : BasePath, ICeliumPathWrapper
		{
			public AdhocReportConfigRequiredRolesPath SetPath(string newPath) {
				this.path = newPath;
				
				return this;
			}
			
			public AdhocReportConfigRequiredRolesPath() {}
			
			/// <summary>
			/// Builds previousPath plus "/" plus newNode and adds the predicate only if it is
			/// non-empty.
			/// </summary>
			public AdhocReportConfigRequiredRolesPath(string previousPath, string newNode, string predicate) {
				if (newNode == "") {
					path = "";
				} else {
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "") {
					path += "[" + predicate + "]";
				}
			}
		
			/// <summary>
			/// Uses an empty instance plus SetPath so the copy starts with the same text.
			/// </summary>
			public AdhocReportConfigRequiredRolesPath Clone() {
				 return new AdhocReportConfigRequiredRolesPath("", "", null).SetPath(path);
			}
			
			public static AdhocReportConfigRequiredRolesPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigRequiredRolesPath>(fpath, schema, schema.Root, type);
			}
			
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			public AdhocReportConfigRequiredRolesPath Where(AdhocReportConfigRequiredRoles.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// Merges the new condition into the trailing predicate of a copy, e.g. "[A=1]" becomes
			/// "[A=1, B=\"x\"]" for a string value x.
			/// </summary>
			public AdhocReportConfigRequiredRolesPath Where(AdhocReportConfigRequiredRoles.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		
		}
		#endregion
		
		
		/// <summary>
		/// Path wrapper for a filter-prepare script node. It is also a leaf, with only Where and
		/// ParentPath for refinement.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "AdhocReportConfigFilterPrepareScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		#region AdhocReportConfigFilterPrepareScriptPath
		public class AdhocReportConfigFilterPrepareScriptPath : BasePath, ICeliumPathWrapper
		{
			public AdhocReportConfigFilterPrepareScriptPath SetPath(string newPath) {
				this.path = newPath;
				
				return this;
			}
			
			public AdhocReportConfigFilterPrepareScriptPath() {}
			
			/// <summary>
			/// An empty newNode gives an empty path whatever previousPath holds.
			/// </summary>
			public AdhocReportConfigFilterPrepareScriptPath(string previousPath, string newNode, string predicate) {
				if (newNode == "") {
					path = "";
				} else {
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "") {
					path += "[" + predicate + "]";
				}
			}
		
			public AdhocReportConfigFilterPrepareScriptPath Clone() {
				 return new AdhocReportConfigFilterPrepareScriptPath("", "", null).SetPath(path);
			}
			
			public static AdhocReportConfigFilterPrepareScriptPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigFilterPrepareScriptPath>(fpath, schema, schema.Root, type);
			}
			
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			public AdhocReportConfigFilterPrepareScriptPath Where(AdhocReportConfigFilterPrepareScript.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// A copy is extended, so the wrapper it is called on keeps its path.
			/// </summary>
			public AdhocReportConfigFilterPrepareScriptPath Where(AdhocReportConfigFilterPrepareScript.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		
		}
		#endregion
		
		
		/// <summary>
		/// Start of the chain for a report configuration. Its only navigation, Level, leads to the
		/// level wrapper, from which the rest of the tree is reached.
		/// </summary>
		[CeliumGenerated]
		[XmlType(TypeName = "AdhocReportConfig", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		#region AdhocReportConfigPath
		public partial class AdhocReportConfigPath : BasePath, ICeliumPathWrapper
		{
			public AdhocReportConfigPath SetPath(string newPath) {
				this.path = newPath;
				
				return this;
			}
			
			public AdhocReportConfigPath() {}
			
			/// <summary>
			/// Seeds a root path: previousPath "" and newNode "AdhocReportConfig" give
			/// "/AdhocReportConfig".
			/// </summary>
			public AdhocReportConfigPath(string previousPath, string newNode, string predicate) {
				if (newNode == "") {
					path = "";
				} else {
					path = previousPath + "/" + newNode;
				}

				if (predicate != null && predicate != "") {
					path += "[" + predicate + "]";
				}
			}
		
			public AdhocReportConfigPath Clone() {
				 return new AdhocReportConfigPath("", "", null).SetPath(path);
			}
			
			public static AdhocReportConfigPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression fpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<AdhocReportConfigPath>(fpath, schema, schema.Root, type);
			}
			
			public string ParentPath {
				get {
					if (path.IndexOf("/", 1) > -1) {
						return path.Substring(0, path.LastIndexOf("/"));
					}
					
					return null;
				}
			}
		
			public AdhocReportConfigPath Where(AdhocReportConfig.BaseField field, object val) {
				return Where(field, "=", val);
			}
		
			/// <summary>
			/// Adds a condition on the configuration node itself, e.g. "/AdhocReportConfig" becomes
			/// "/AdhocReportConfig[A=1]".
			/// </summary>
			public AdhocReportConfigPath Where(AdhocReportConfig.BaseField field, string comp, object val) {
				var cloned = this.Clone();
				if (cloned.path.EndsWith("]")) {
					cloned.path = cloned.path.Substring(0, cloned.path.Length - 1) + ", ";
				} else {
					cloned.path += "[";
				}
				var escape = val is String || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
				var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
				cloned.path += field + comp + (val == null ? "null" : escape + value + escape) + "]";
					
				return cloned;
			}
		
			#region Level
			/// <summary>
			/// Only the no-argument form exists here, so a condition on the level is added
			/// afterwards with Where. That call reopens no bracket and opens a new one after
			/// "/Level".
			/// </summary>
			public PathBuilder.AdhocReportConfigLevelPath Level() {
				return new PathBuilder.AdhocReportConfigLevelPath(this.path, "Level", "");
			}
	
			#endregion

		}
		#endregion
		
		
	}
}
