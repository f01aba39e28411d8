/*
 * Builds path expression strings that step from an Application node into its named child
 * collections, creating one typed path object per step. Where adds a bracketed condition to a
 * clone of the current path. Each child operator passes the current path, a fixed segment name and
 * a predicate string to the constructor of that child's path type. Each child shown with all five
 * overloads has the same family: no predicate, raw predicate text, field plus value with "="
 * assumed, field plus comparator plus value, and a list of Predicate objects joined with ", ".
 * Values get double quotes only when they are strings, DateTime values, CPathExpression or
 * ICeliumPathWrapper instances, and any double quotes inside them are escaped with a backslash.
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
			/// Works on the result of Clone and assigns the extended string to the clone's path
			/// field, so the receiver's own path string is left as it was and the caller can chain
			/// or branch. The condition is written as field text, comparator and value with no
			/// spaces: field text Name, comp "=" and val 5 on path P give P[Name=5].
			/// </summary>
			public ApplicationPath Where(Application.BaseField field, string comp, object val)
			{
				ApplicationPath path = this.Clone();
				// If the path already ends in "]", that bracket is replaced by ", " so the new
				// condition joins the same bracket group. P[Name=5] followed by Where(Id, ">", 2)
				// becomes P[Name=5, Id>2], not P[Name=5][Id>2]. Any trailing "]" triggers this,
				// whichever call produced it.
				if (path.path.EndsWith("]")) path.path = path.path.Substring(0, path.path.Length - 1) + ", ";
				else path.path += "[";
				// Only these four kinds of value are quoted. Numbers, booleans and every other
				// type are written bare through ToString, so 5 stays 5 while the string "5"
				// becomes "5" in quotes. A DateTime is quoted in whatever text its ToString gives
				// under the current culture.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Each double quote inside the text gets a leading backslash, so say "hi" becomes
				// say \"hi\". For a null val this yields an empty string only so the variable has
				// a value; the next line does not use it in that case.
				string val_escaped = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
				// A null val is written as the bare word null and never quoted, so Where(f, "=",
				// null) gives f=null. comp is inserted exactly as given, with no check on its
				// content.
				path.path += (string)field + comp + (val == null ? "null" : quote + val_escaped + quote) + "]";
				return path;
			}
		
			// --------- Model Operators ---------
			public ModelPath Model()
			{
				// An empty predicate string selects the Model child with no condition; the parent
				// path is passed on unchanged.
				return new ModelPath(this.path, "Model", "");
			}
			public ModelPath Model(string predicate)
			{
				// The predicate text is passed through untouched, with no quoting, escaping or
				// brackets added here, so the caller must already write it in the expression
				// syntax.
				return new ModelPath(this.path, "Model", predicate);
			}
			public ModelPath Model(Model.BaseField field, object val)
			{
				// Shorthand for an equality test; all the value formatting happens in the
				// three-argument overload.
				return this.Model(field, "=", val);
			}
			public ModelPath Model(Model.BaseField field, string comp, object val)
			{
				// The quoting rule matches Where: strings, DateTime, CPathExpression and
				// ICeliumPathWrapper values get double quotes, and any other value is written
				// bare.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Unlike Where, there is no null branch here: a null val reaches val.ToString()
				// and throws NullReferenceException instead of producing the null literal.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				// Only the bare condition text, such as Name="x", is handed over; no brackets are
				// added here, and the ModelPath constructor receives it as its predicate argument.
				return new ModelPath(path, "Model", (string)field + comp + quote + val_escaped + quote);
			}
			public ModelPath Model(params Model.Predicate[] pred)
			{
				// With exactly one predicate, its Text is used as is and the join loop is skipped.
				if (pred.Length == 1)
					return new ModelPath(path, "Model", pred[0].Text);
				// Joins the texts into a comma-separated list: predicates with Text a=1, b=2 and
				// c=3 give "a=1, b=2, c=3". The separator is added only once query is non-empty,
				// so an empty first Text adds no leading ", ". An empty array leaves query empty,
				// which gives the same arguments as calling Model() with none.
				string query = "";
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ModelPath(path, "Model", query);
			}
			// --------- Plugin Operators ---------
			public CodeModulePath Plugin()
			{
				// The segment name written into the path is Plugin, while the field and path types
				// are CodeModule ones; the string, not the type name, decides the path text.
				return new CodeModulePath(this.path, "Plugin", "");
			}
			public CodeModulePath Plugin(string predicate)
			{
				// Raw predicate text goes in unchanged, as with Model(string).
				return new CodeModulePath(this.path, "Plugin", predicate);
			}
			public CodeModulePath Plugin(CodeModule.BaseField field, object val)
			{
				// Equality shorthand that delegates to the comparator overload below.
				return Plugin(field, "=", val);
			}
			public CodeModulePath Plugin(CodeModule.BaseField field, string comp, object val)
			{
				// The quote choice depends on the runtime type of val: a boxed int is bare, while
				// a string holding digits is quoted.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here too, on the ToString call.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				// With field text Name, comp "=" and val "core", the predicate handed over is
				// Name="core".
				return new CodeModulePath(path, "Plugin", (string)field + comp + quote + val_escaped + quote);
			}
			public CodeModulePath Plugin(params CodeModule.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new CodeModulePath(path, "Plugin", pred[0].Text);
				// Same join as for Model: two predicates x=1 and y=2 become "x=1, y=2".
				string query = "";
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new CodeModulePath(path, "Plugin", query);
			}
			// --------- AdhocReports Operators ---------
			public AdhocReportConfigPath AdhocReports()
			{
				// The segment name is AdhocReports, plural, while the field and path types are
				// named AdhocReportConfig.
				return new AdhocReportConfigPath(this.path, "AdhocReports", "");
			}
			public AdhocReportConfigPath AdhocReports(string predicate)
			{
				return new AdhocReportConfigPath(this.path, "AdhocReports", predicate);
			}
			public AdhocReportConfigPath AdhocReports(AdhocReportConfig.BaseField field, object val)
			{
				// Delegates with "=", so a null val still throws in the overload below.
				return AdhocReports(field, "=", val);
			}
			public AdhocReportConfigPath AdhocReports(AdhocReportConfig.BaseField field, string comp, object val)
			{
				// With comp "!=" and val "Q" on field text Title, the quoting and joining below
				// produce Title!="Q".
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new AdhocReportConfigPath(path, "AdhocReports", (string)field + comp + quote + val_escaped + quote);
			}
			public AdhocReportConfigPath AdhocReports(params AdhocReportConfig.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new AdhocReportConfigPath(path, "AdhocReports", pred[0].Text);
				string query = "";
				// A single Predicate in the array never reaches this loop; two or more are joined
				// with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new AdhocReportConfigPath(path, "AdhocReports", query);
			}
			// --------- Report Operators ---------
			public ReportConfigPath Report()
			{
				// The segment name is Report, and it is paired with ReportConfig field and path
				// types.
				return new ReportConfigPath(this.path, "Report", "");
			}
			public ReportConfigPath Report(string predicate)
			{
				return new ReportConfigPath(this.path, "Report", predicate);
			}
			public ReportConfigPath Report(ReportConfig.BaseField field, object val)
			{
				return Report(field, "=", val);
			}
			public ReportConfigPath Report(ReportConfig.BaseField field, string comp, object val)
			{
				// A DateTime val is quoted after ToString, so the text between the quotes follows
				// the current culture's date format.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// An ICeliumPathWrapper val is rendered through its ToString and then quoted, so
				// any double quotes in that text are escaped first.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ReportConfigPath(path, "Report", (string)field + comp + quote + val_escaped + quote);
			}
			public ReportConfigPath Report(params ReportConfig.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ReportConfigPath(path, "Report", pred[0].Text);
				string query = "";
				// Predicate texts are concatenated in array order, so reordering the arguments
				// reorders the generated conditions.
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ReportConfigPath(path, "Report", query);
			}
			// --------- UserStory Operators ---------
			public ApplicationUserStoryPath UserStory()
			{
				// Creates the UserStory step; its path and field types carry the Application
				// prefix, and the segment string does not.
				return new ApplicationUserStoryPath(this.path, "UserStory", "");
			}
			public ApplicationUserStoryPath UserStory(string predicate)
			{
				return new ApplicationUserStoryPath(this.path, "UserStory", predicate);
			}
			public ApplicationUserStoryPath UserStory(ApplicationUserStory.BaseField field, object val)
			{
				// Delegates to the comparator overload with "=".
				return UserStory(field, "=", val);
			}
			public ApplicationUserStoryPath UserStory(ApplicationUserStory.BaseField field, string comp, object val)
			{
				// A bool val is not quoted, so it appears as ToString gives it, True or False.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationUserStoryPath(path, "UserStory", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationUserStoryPath UserStory(params ApplicationUserStory.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationUserStoryPath(path, "UserStory", pred[0].Text);
				string query = "";
				// Each pass copies the growing string, which is fine for the handful of predicates
				// these calls take.
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationUserStoryPath(path, "UserStory", query);
			}
			// --------- Actions Operators ---------
			public ApplicationActionsPath Actions()
			{
				// The Actions step with no condition.
				return new ApplicationActionsPath(this.path, "Actions", "");
			}
			public ApplicationActionsPath Actions(string predicate)
			{
				return new ApplicationActionsPath(this.path, "Actions", predicate);
			}
			public ApplicationActionsPath Actions(ApplicationActions.BaseField field, object val)
			{
				return Actions(field, "=", val);
			}
			public ApplicationActionsPath Actions(ApplicationActions.BaseField field, string comp, object val)
			{
				// An enum val is not in the quoted list, so its name is written bare, e.g. Active
				// rather than "Active".
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				// comp is inserted between field text and value exactly as given, so spacing or
				// operator choice is up to the caller.
				return new ApplicationActionsPath(path, "Actions", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationActionsPath Actions(params ApplicationActions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationActionsPath(path, "Actions", pred[0].Text);
				string query = "";
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationActionsPath(path, "Actions", query);
			}
			// --------- Job Operators ---------
			public ApplicationJobPath Job()
			{
				// The Job step with no condition; only the parent path and the segment name reach
				// the constructor.
				return new ApplicationJobPath(this.path, "Job", "");
			}
			public ApplicationJobPath Job(string predicate)
			{
				return new ApplicationJobPath(this.path, "Job", predicate);
			}
			public ApplicationJobPath Job(ApplicationJob.BaseField field, object val)
			{
				return Job(field, "=", val);
			}
			public ApplicationJobPath Job(ApplicationJob.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// An embedded quote in a string such as a"b becomes a\"b inside the surrounding
				// quotes, giving "a\"b".
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationJobPath(path, "Job", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationJobPath Job(params ApplicationJob.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationJobPath(path, "Job", pred[0].Text);
				string query = "";
				// Joining follows the same rule: the first non-empty Text starts the list without
				// a separator.
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationJobPath(path, "Job", query);
			}
			// --------- Role Operators ---------
			public ApplicationRolePath Role()
			{
				// The Role step with no condition.
				return new ApplicationRolePath(this.path, "Role", "");
			}
			public ApplicationRolePath Role(string predicate)
			{
				return new ApplicationRolePath(this.path, "Role", predicate);
			}
			public ApplicationRolePath Role(ApplicationRole.BaseField field, object val)
			{
				return Role(field, "=", val);
			}
			public ApplicationRolePath Role(ApplicationRole.BaseField field, string comp, object val)
			{
				// A CPathExpression val is quoted, so a nested expression is written as one quoted
				// value.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationRolePath(path, "Role", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationRolePath Role(params ApplicationRole.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationRolePath(path, "Role", pred[0].Text);
				string query = "";
				// Joins the predicate texts with ", ", e.g. "p=1, q=2" for two predicates.
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationRolePath(path, "Role", query);
			}
			// --------- Languages Operators ---------
			public ApplicationLanguagesPath Languages()
			{
				// The Languages step with no condition.
				return new ApplicationLanguagesPath(this.path, "Languages", "");
			}
			public ApplicationLanguagesPath Languages(string predicate)
			{
				return new ApplicationLanguagesPath(this.path, "Languages", predicate);
			}
			public ApplicationLanguagesPath Languages(ApplicationLanguages.BaseField field, object val)
			{
				return Languages(field, "=", val);
			}
			public ApplicationLanguagesPath Languages(ApplicationLanguages.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws NullReferenceException here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationLanguagesPath(path, "Languages", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationLanguagesPath Languages(params ApplicationLanguages.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationLanguagesPath(path, "Languages", pred[0].Text);
				string query = "";
				// Texts are combined in argument order with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationLanguagesPath(path, "Languages", query);
			}
			// --------- Server Operators ---------
			public ApplicationServerPath Server()
			{
				// The Server step with no condition.
				return new ApplicationServerPath(this.path, "Server", "");
			}
			public ApplicationServerPath Server(string predicate)
			{
				return new ApplicationServerPath(this.path, "Server", predicate);
			}
			public ApplicationServerPath Server(ApplicationServer.BaseField field, object val)
			{
				return Server(field, "=", val);
			}
			public ApplicationServerPath Server(ApplicationServer.BaseField field, string comp, object val)
			{
				// With a double val of 1.5 the value is written bare; the decimal separator comes
				// from the current culture's ToString.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationServerPath(path, "Server", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationServerPath Server(params ApplicationServer.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationServerPath(path, "Server", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationServerPath(path, "Server", query);
			}
			// --------- Glossary Operators ---------
			public ApplicationGlossaryPath Glossary()
			{
				// The Glossary step with no condition.
				return new ApplicationGlossaryPath(this.path, "Glossary", "");
			}
			public ApplicationGlossaryPath Glossary(string predicate)
			{
				return new ApplicationGlossaryPath(this.path, "Glossary", predicate);
			}
			public ApplicationGlossaryPath Glossary(ApplicationGlossary.BaseField field, object val)
			{
				return Glossary(field, "=", val);
			}
			public ApplicationGlossaryPath Glossary(ApplicationGlossary.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Escaping touches only double quotes; all other characters pass through as
				// ToString gives them.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationGlossaryPath(path, "Glossary", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationGlossaryPath Glossary(params ApplicationGlossary.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationGlossaryPath(path, "Glossary", pred[0].Text);
				string query = "";
				// Texts are joined in argument order.
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationGlossaryPath(path, "Glossary", query);
			}
			// --------- FieldViewers Operators ---------
			public ApplicationFieldViewersPath FieldViewers()
			{
				// The FieldViewers step with no condition.
				return new ApplicationFieldViewersPath(this.path, "FieldViewers", "");
			}
			public ApplicationFieldViewersPath FieldViewers(string predicate)
			{
				return new ApplicationFieldViewersPath(this.path, "FieldViewers", predicate);
			}
			public ApplicationFieldViewersPath FieldViewers(ApplicationFieldViewers.BaseField field, object val)
			{
				return FieldViewers(field, "=", val);
			}
			public ApplicationFieldViewersPath FieldViewers(ApplicationFieldViewers.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationFieldViewersPath(path, "FieldViewers", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationFieldViewersPath FieldViewers(params ApplicationFieldViewers.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationFieldViewersPath(path, "FieldViewers", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationFieldViewersPath(path, "FieldViewers", query);
			}
			// --------- MultiTenancyOptions Operators ---------
			public ApplicationMultiTenancyOptionsPath MultiTenancyOptions()
			{
				// The MultiTenancyOptions step with no condition.
				return new ApplicationMultiTenancyOptionsPath(this.path, "MultiTenancyOptions", "");
			}
			public ApplicationMultiTenancyOptionsPath MultiTenancyOptions(string predicate)
			{
				return new ApplicationMultiTenancyOptionsPath(this.path, "MultiTenancyOptions", predicate);
			}
			public ApplicationMultiTenancyOptionsPath MultiTenancyOptions(ApplicationMultiTenancyOptions.BaseField field, object val)
			{
				return MultiTenancyOptions(field, "=", val);
			}
			public ApplicationMultiTenancyOptionsPath MultiTenancyOptions(ApplicationMultiTenancyOptions.BaseField field, string comp, object val)
			{
				// The same four-type quoting test decides whether the value is wrapped in double
				// quotes.
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationMultiTenancyOptionsPath(path, "MultiTenancyOptions", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationMultiTenancyOptionsPath MultiTenancyOptions(params ApplicationMultiTenancyOptions.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationMultiTenancyOptionsPath(path, "MultiTenancyOptions", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationMultiTenancyOptionsPath(path, "MultiTenancyOptions", query);
			}
			// --------- FeatureModules Operators ---------
			public ApplicationFeatureModulesPath FeatureModules()
			{
				// The FeatureModules step with no condition.
				return new ApplicationFeatureModulesPath(this.path, "FeatureModules", "");
			}
			public ApplicationFeatureModulesPath FeatureModules(string predicate)
			{
				return new ApplicationFeatureModulesPath(this.path, "FeatureModules", predicate);
			}
			public ApplicationFeatureModulesPath FeatureModules(ApplicationFeatureModules.BaseField field, object val)
			{
				return FeatureModules(field, "=", val);
			}
			public ApplicationFeatureModulesPath FeatureModules(ApplicationFeatureModules.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationFeatureModulesPath(path, "FeatureModules", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationFeatureModulesPath FeatureModules(params ApplicationFeatureModules.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationFeatureModulesPath(path, "FeatureModules", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationFeatureModulesPath(path, "FeatureModules", query);
			}
			// --------- Templates Operators ---------
			public ApplicationTemplatesPath Templates()
			{
				// The Templates step with no condition.
				return new ApplicationTemplatesPath(this.path, "Templates", "");
			}
			public ApplicationTemplatesPath Templates(string predicate)
			{
				return new ApplicationTemplatesPath(this.path, "Templates", predicate);
			}
			public ApplicationTemplatesPath Templates(ApplicationTemplates.BaseField field, object val)
			{
				return Templates(field, "=", val);
			}
			public ApplicationTemplatesPath Templates(ApplicationTemplates.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Escapes double quotes before wrapping the value in quotes.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationTemplatesPath(path, "Templates", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationTemplatesPath Templates(params ApplicationTemplates.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationTemplatesPath(path, "Templates", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationTemplatesPath(path, "Templates", query);
			}
			// --------- HowToEntry Operators ---------
			public ApplicationHowToEntryPath HowToEntry()
			{
				// The HowToEntry step with no condition.
				return new ApplicationHowToEntryPath(this.path, "HowToEntry", "");
			}
			public ApplicationHowToEntryPath HowToEntry(string predicate)
			{
				return new ApplicationHowToEntryPath(this.path, "HowToEntry", predicate);
			}
			public ApplicationHowToEntryPath HowToEntry(ApplicationHowToEntry.BaseField field, object val)
			{
				return HowToEntry(field, "=", val);
			}
			public ApplicationHowToEntryPath HowToEntry(ApplicationHowToEntry.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationHowToEntryPath(path, "HowToEntry", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationHowToEntryPath HowToEntry(params ApplicationHowToEntry.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationHowToEntryPath(path, "HowToEntry", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationHowToEntryPath(path, "HowToEntry", query);
			}
			// --------- TutorialGroup Operators ---------
			public ApplicationTutorialGroupPath TutorialGroup()
			{
				// The TutorialGroup step with no condition.
				return new ApplicationTutorialGroupPath(this.path, "TutorialGroup", "");
			}
			public ApplicationTutorialGroupPath TutorialGroup(string predicate)
			{
				return new ApplicationTutorialGroupPath(this.path, "TutorialGroup", predicate);
			}
			public ApplicationTutorialGroupPath TutorialGroup(ApplicationTutorialGroup.BaseField field, object val)
			{
				return TutorialGroup(field, "=", val);
			}
			public ApplicationTutorialGroupPath TutorialGroup(ApplicationTutorialGroup.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Escapes embedded double quotes before quoting.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationTutorialGroupPath(path, "TutorialGroup", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationTutorialGroupPath TutorialGroup(params ApplicationTutorialGroup.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationTutorialGroupPath(path, "TutorialGroup", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationTutorialGroupPath(path, "TutorialGroup", query);
			}
			// --------- ChangeLog Operators ---------
			public ApplicationChangeLogPath ChangeLog()
			{
				// The ChangeLog step with no condition.
				return new ApplicationChangeLogPath(this.path, "ChangeLog", "");
			}
			public ApplicationChangeLogPath ChangeLog(string predicate)
			{
				return new ApplicationChangeLogPath(this.path, "ChangeLog", predicate);
			}
			public ApplicationChangeLogPath ChangeLog(ApplicationChangeLog.BaseField field, object val)
			{
				return ChangeLog(field, "=", val);
			}
			public ApplicationChangeLogPath ChangeLog(ApplicationChangeLog.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationChangeLogPath(path, "ChangeLog", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationChangeLogPath ChangeLog(params ApplicationChangeLog.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationChangeLogPath(path, "ChangeLog", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationChangeLogPath(path, "ChangeLog", query);
			}
			// --------- Advanced Operators ---------
			public ApplicationAdvancedPath Advanced()
			{
				// The Advanced step with no condition.
				return new ApplicationAdvancedPath(this.path, "Advanced", "");
			}
			public ApplicationAdvancedPath Advanced(string predicate)
			{
				return new ApplicationAdvancedPath(this.path, "Advanced", predicate);
			}
			public ApplicationAdvancedPath Advanced(ApplicationAdvanced.BaseField field, object val)
			{
				return Advanced(field, "=", val);
			}
			public ApplicationAdvancedPath Advanced(ApplicationAdvanced.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// Quoting and escaping work the same way as in the other comparator overloads.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationAdvancedPath(path, "Advanced", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationAdvancedPath Advanced(params ApplicationAdvanced.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationAdvancedPath(path, "Advanced", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationAdvancedPath(path, "Advanced", query);
			}
			// --------- ToDoList Operators ---------
			public ApplicationToDoListPath ToDoList()
			{
				return new ApplicationToDoListPath(this.path, "ToDoList", "");
			}
			public ApplicationToDoListPath ToDoList(string predicate)
			{
				return new ApplicationToDoListPath(this.path, "ToDoList", predicate);
			}
			public ApplicationToDoListPath ToDoList(ApplicationToDoList.BaseField field, object val)
			{
				return ToDoList(field, "=", val);
			}
			public ApplicationToDoListPath ToDoList(ApplicationToDoList.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationToDoListPath(path, "ToDoList", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationToDoListPath ToDoList(params ApplicationToDoList.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationToDoListPath(path, "ToDoList", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationToDoListPath(path, "ToDoList", query);
			}
			// --------- Notifications Operators ---------
			public ApplicationNotificationsPath Notifications()
			{
				// The Notifications step with no condition.
				return new ApplicationNotificationsPath(this.path, "Notifications", "");
			}
			public ApplicationNotificationsPath Notifications(string predicate)
			{
				return new ApplicationNotificationsPath(this.path, "Notifications", predicate);
			}
			public ApplicationNotificationsPath Notifications(ApplicationNotifications.BaseField field, object val)
			{
				return Notifications(field, "=", val);
			}
			public ApplicationNotificationsPath Notifications(ApplicationNotifications.BaseField field, string comp, object val)
			{
				string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"":"";
				// A null val throws here.
				string val_escaped = val.ToString().Replace("\"", "\\\"");
				return new ApplicationNotificationsPath(path, "Notifications", (string)field + comp + quote + val_escaped + quote);
			}
			public ApplicationNotificationsPath Notifications(params ApplicationNotifications.Predicate[] pred)
			{
				if (pred.Length == 1)
					return new ApplicationNotificationsPath(path, "Notifications", pred[0].Text);
				string query = "";
				// Joins with ", ".
				foreach(var p in pred)
					query = query + (query != "" ? ", ":"") + p.Text;
				return new ApplicationNotificationsPath(path, "Notifications", query);
			}
			// --------- Help Operators ---------
			public ApplicationHelpPath Help()
			{
				// The Help step with no condition; the parent path is passed on unchanged.
				return new ApplicationHelpPath(this.path, "Help", "");
			}
			public ApplicationHelpPath Help(string predicate)
			{
				// The predicate text is passed through unchanged.
				return new ApplicationHelpPath(this.path, "Help", predicate);
			}
			public ApplicationHelpPath Help(ApplicationHelp.BaseField field, object val)
			{
				// Equality shorthand that passes "=" as the comparator to the three-argument Help
				// overload.
				return Help(field, "=", val);
			}
		}
	}
}
