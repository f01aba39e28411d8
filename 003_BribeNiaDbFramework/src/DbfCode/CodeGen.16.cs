/*
 * Generates C# source text that rebuilds object graphs, and builds schema lookups from a model's
 * field definitions. An Instance records the field assignments, dictionary adds, method calls and
 * raw statements for one object. Its ToCode walks these depth first and writes each Instance at
 * most once as lines into CodeBuilder lists, either in the main body or in a separate function.
 * The static helpers walk the field definition tree. PreProcessDerivations copies inherited
 * sub-fields into derived fields. CreateFieldPathLookup then fills path-keyed dictionaries and a
 * temporary ZenriNex.Schema in two passes: the first creates types and fields, and the second
 * resolves type references.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using BribeNia.DbFramework;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using BribeNia.DbFramework.Schema;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode
{
	public partial class CodeGen
	{
		public BribeNia.DbFramework.AppObjects App;
		/// <summary>
		/// Prefix of the generated source. It marks the file as generated, lists the using
		/// directives, and opens namespace DbfApp and class InstanceGenerator, leaving both braces
		/// unclosed.
		/// </summary>
		private string header =
			"\r\n// WorkflowFirst-Generated File - DO NOT MODIFY\r\n" +
			"using System;\r\n" +
			"using System.Collections.Generic;\r\n" +
			"using System.ComponentModel;\r\n" +
			"using System.ComponentModel.Design;\r\n" +
			"using System.Windows.Forms;\r\n" +
			"using System.Drawing.Design;\r\n" +
			"using System.Drawing;\r\n" +
			"using System.Windows.Forms.Design;\r\n" +
			"using System.Reflection;\r\n" +
			"using AppSharp.XAML;\r\n" +
			"using System.Collections;\r\n" +
			"using calrora;\r\n" +
			"using ZenriNex;\r\n" +
			"using AppSharp.TextProcessing;\r\n" +
			"using System.IO;\r\n" +
			"using System.Xml.Serialization;\r\n" +
			"using System.Threading;\r\n" +
			"using Radeo.Utilities;\r\n" +
			"using System.Web;\r\n" +
			"\r\n" +
			"namespace DbfApp\r\n" +
			"{\r\n" +
			"public class InstanceGenerator\r\n" +
			"{\r\n" +
			"\r\n";
		/// <summary>
		/// Collects generated lines in order, each prefixed with Indent tabs and ending in CRLF.
		/// </summary>
		public class CodeBuilder
		{
			public List<string> CodeLines = new List<string>();
			public int Indent;
			public int LocalVarID;
			/// <summary>
			/// Resets the line list and the local variable counter but leaves Indent unchanged.
			/// </summary>
			public void Clear()
			{
				this.CodeLines.Clear();
				this.LocalVarID = 0;
			}
			/// <summary>
			/// The counter is incremented before use, so after Clear the first call with prefix "v"
			/// returns "v1" and the next returns "v2".
			/// </summary>
			public string GetLocalVar(string prefix)
			{
				this.LocalVarID++;
				return prefix + LocalVarID.ToString();
			}
			/// <summary>
			/// Used for signatures and braces, which must not end in a semicolon.
			/// </summary>
			public void AddDefinitionLine(string line)
			{
				this.CodeLines.Add("".PadRight(this.Indent, '\t') + line + "\r\n");
			}
			/// <summary>
			/// Strips every trailing semicolon and then appends exactly one, so "x = 1;;" and "x =
			/// 1" both become "x = 1;". Callers may therefore pass text that already ends in ';'.
			/// </summary>
			public void AddLine(string line)
			{
				this.CodeLines.Add("".PadRight(this.Indent, '\t') + line.TrimEnd(new []{';'}) + ";\r\n");
			}
		}
		public class Config
		{
			/// <summary>
			/// Maps each language to a dictionary from source text to translated text, which
			/// GetLocalString reads.
			/// </summary>
			public Dictionary<Instance.LangID, Dictionary<string, string>> Languages = 
				new Dictionary<Instance.LangID, Dictionary<string, string>>();
		}
		/// <summary>
		/// Describes one object to emit as generated code: its type, its generated variable name,
		/// and the lists of operations to write after it is constructed.
		/// </summary>
		public class Instance
		{
			internal string InternalInstanceName;
			public string Name;
			internal Type type;
			/// <summary>
			/// Write-only setter that also sets StringType. Nested type names such as "Outer+Inner"
			/// become "Outer.Inner", which is the form C# source needs.
			/// </summary>
			public Type Type
			{
				set
				{
					type = value;
					StringType = value.ToString().Replace("+", ".");
				}
			}
			public string StringType;

			/// <summary>
			/// Instances that ToCode emits right after this instance's declaration line, even when
			/// no field points at them.
			/// </summary>
			public List<Instance> References = new List<Instance>();
			public string ConstructorProperties;
			/// <summary>
			/// When set, the object is built inside a separate method of this name in
			/// outsideFunction instead of in the main body.
			/// </summary>
			public string IndependentFunction;
			public bool Instantiate = true;

			private List<FieldSet> FieldSets = new List<FieldSet>();
			private List<AddDic> AddDictionaries = new List<AddDic>();
			private List<MethCall> MethCalls = new List<MethCall>();
			private List<string> Statements = new List<string>();

			internal CodeGen.Config Config;
			/// <summary>
			/// Set on the first ToCode call, so an instance shared by several owners is declared
			/// once and cycles between instances end.
			/// </summary>
			private bool hasConvertedToCode;

			public class LangID
			{
				public string Name;
				public string ID;
				public string Dialect;
			}

			public class FieldSet
			{
				public string Member;
				public object Value;
				public bool IsID;
				/// <summary>
				/// Emits a nested Instance value first and then replaces Value with that instance's
				/// variable name, so the assignment line refers to a declared local.
				/// </summary>
				public void ToCode(CodeGen.CodeBuilder mainFunction, CodeGen.CodeBuilder outsideFunction)
				{
					if(Value is Instance)
					{
						((Instance)Value).ToCode(mainFunction, outsideFunction);
						Value = ((Instance) Value).InternalInstanceName;
						IsID = false;
					}
				}
			}
			public class AddDic
			{
				public string Member;
				public string Key;
				public object Value;
				public bool IsID;
				public void ToCode(CodeGen.CodeBuilder mainFunction, CodeGen.CodeBuilder outsideFunction)
				{
					if (Value is Instance)
					{
						((Instance)Value).ToCode(mainFunction, outsideFunction);
						Value = ((Instance)Value).InternalInstanceName;
						IsID = false;
					}
				}
			}
			public class MethCall
			{
				public string Method;
				public object[] Prams;
			}
			/// <summary>
			/// Builds the variable name from the first four lowercased characters of the type name
			/// plus the shared counter on CodeGen.Static, post-incremented. For example, type
			/// Button with LocalID 3 gives "butt3" and leaves LocalID at 4. The name must have at
			/// least four characters for Substring to succeed.
			/// </summary>
			public void CreateName()
			{
				if (type != null)
					InternalInstanceName = type.Name.ToLower().Substring(0, 4) + CodeGen.Static.LocalID++;
				else if (!string.IsNullOrEmpty(StringType))
					InternalInstanceName = StringType.ToLower().Substring(0, 4) + CodeGen.Static.LocalID++;
			}

			public Instance(Config config, Type type)
			{
				this.Type = type;
				CreateName();
				this.Config = config;
			}

			public Instance(Config config, string type)
			{
				this.StringType = type;
				CreateName();
				this.Config = config;
			}
			/// <summary>
			/// Writes this instance's construction and setup. The order is: declaration, optional
			/// registration in initObjects, References, field assignments, dictionary adds, method
			/// calls, then raw statements. Nested instances append their own lines to the same
			/// builders at the point where they are reached.
			/// </summary>
			public void ToCode(CodeBuilder mainFunction, CodeBuilder outsideFunction)
			{
				if (this.hasConvertedToCode)
					return;
				this.hasConvertedToCode = true;
				CodeBuilder activeCode = mainFunction;
				string localClassName = StringType;
				// Opens a method returning the instance type and indents its body. The closing
				// brace is written at the end of this method.
				if (IndependentFunction != null)
				{
					activeCode = outsideFunction;
					activeCode.AddDefinitionLine(localClassName + " " + IndependentFunction + "()");
					activeCode.AddDefinitionLine("{");
					activeCode.Indent++;
				}
				string localInstanceName = this.InternalInstanceName;
				if (Instantiate)
					activeCode.AddLine(localClassName + " " + localInstanceName + " = new " + localClassName + "()");
				// Registration applies only after SetCeliumObject has been called.
				if (IsCeliumObject)
					activeCode.AddLine("initObjects.Add(" + localInstanceName + ")");
				foreach (Instance refInstance in References)
				{
					refInstance.ToCode(mainFunction, outsideFunction);
				}
				foreach (FieldSet set in FieldSets)
				{
					set.ToCode(mainFunction, outsideFunction);
					// Values are turned into C# literal text. Strings from SetField(string) are
					// already quoted. Bools become lowercase "true"/"false", since bool.ToString
					// gives "True". Doubles use the invariant culture, so 1.5 stays "1.5" in every
					// locale.
					if (set.Value is Instance)
					{
						((Instance)set.Value).ToCode(mainFunction, outsideFunction);
						set.Value = ((Instance)set.Value).InternalInstanceName;
					}
					else if (set.Value is bool)
					{
						set.Value = ((bool) set.Value ? "true" : "false");
					}
					else if (set.Value is double || set.Value is float)
					{
						set.Value = ((double) set.Value).ToString(CultureInfo.InvariantCulture);
					}
					// Quote stays empty because string values already carry their quotes from
					// SetField.
					string quote = "";
					string val = set.Value.ToString();
					activeCode.AddLine(localInstanceName + "." + set.Member + " = " + quote + val + quote);
				}
				foreach (AddDic dic in AddDictionaries)
				{
					dic.ToCode(mainFunction, outsideFunction);
					// The key is written inside quotes without escaping. For Member "Items", key
					// "k" and value instance butt3, this writes x.Items.Add("k", butt3); and
					// AddLine reduces the trailing semicolons to one.
					activeCode.AddLine(localInstanceName + "." + dic.Member + ".Add(\"" + dic.Key + "\", " + dic.Value.ToString() + ");");
				}

				// Instance arguments are emitted first and passed by variable name. Other
				// arguments go through ToString as they are, so strings must already be C#
				// literals. Call("Init", inst, "5") writes x.Init(butt3,5); after the trailing
				// comma is removed.
				foreach (MethCall meth in MethCalls)
				{
					string prams = "";
					foreach (object o in meth.Prams)
					{
						if (o is Instance)
						{
							((Instance)o).ToCode(mainFunction, outsideFunction);
							prams += ((Instance)o).InternalInstanceName + ",";
						}
						else
						{
							prams += o.ToString() + ",";
						}
					}
					if (prams.EndsWith(","))
						prams = prams.Substring(0, prams.Length - 1);
					activeCode.AddLine(localInstanceName + "." + meth.Method + "(" + prams + ");");
				}
				foreach (string s in Statements)
				{
					activeCode.AddLine(s);
				}

				// Closes the independent method by undoing the indent added at its opening.
				if (IndependentFunction != null)
				{
					activeCode = outsideFunction;
					activeCode.Indent--;
					activeCode.AddDefinitionLine("}");
				}
			}
			/// <summary>
			/// Records a method call to emit later. The arguments are kept as objects until ToCode
			/// runs.
			/// </summary>
			public void Call(string name, params Object[] prams)
			{
				MethCall m = new MethCall();
				m.Method = name;
				m.Prams = prams;
				MethCalls.Add(m);
			}
			/// <summary>
			/// Escapes backslashes first so the backslashes added for CR, LF and quotes are not
			/// doubled, then wraps the result in quotes. The input a"b becomes "a\"b". Null values
			/// are ignored. Setting Name or ID also copies the raw value into this.Name.
			/// </summary>
			public void SetField(string name, string value)
			{
				if (value == null)
					return;
				FieldSet set = new FieldSet();
				set.Member = name;
				set.Value = "\"" + value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\\\"") + "\"";
				FieldSets.Add(set);
				if (name == "Name" || name == "ID")
					this.Name = value;
			}
			/// <summary>
			/// Stores the LocalString expression through SetEnumField so it is emitted unquoted.
			/// The raw value then replaces the expression that SetEnumField put into Name.
			/// </summary>
			public void SetLocalizedField(string name, string value)
			{
				if (value == null)
					return;
				string localValue = GetLocalString(value);
				SetEnumField(name, localValue);
				if (name == "Name" || name == "ID")
					this.Name = value;
			}

			/// <summary>
			/// With no languages configured, returns a plain quoted literal. Otherwise it builds a
			/// LocalString constructor. For each language whose dictionary contains the escaped
			/// text, it appends LangEntry(ID, Dialect, translation). For "Hi" with no matches the
			/// result is new LocalString("Hi", new LocalString.LangEntry[] { } ).
			/// </summary>
			public string GetLocalString(string value)
			{
				value = ReplaceQuotes(value);
				if (this.Config.Languages == null || this.Config.Languages.Count == 0)
				{
					return "\"" + value + "\"";
				}

				string localValue = "new LocalString(\"" + value + "\", new LocalString.LangEntry[] { ";
				bool hasEntries = false;
				foreach (KeyValuePair<LangID, Dictionary<string, string>> lang in Config.Languages)
				{
					// The lookup key is the text after ReplaceQuotes, so dictionary keys must be
					// in that escaped form to match.
					if (lang.Value.ContainsKey(value))
					{
						string localVal = ReplaceQuotes(lang.Value[value]);
						localValue += "new LocalString.LangEntry(\"" + lang.Key.ID + "\", \"" + lang.Key.Dialect +
							"\", \"" +
							localVal + "\"), ";
						hasEntries = true;
					}
				}
				// Removes the final ", " left after the last entry.
				if (hasEntries)
					localValue = localValue.Substring(0, localValue.Length - 2);
				
				localValue += "} )";
				return localValue;
			}

			/// <summary>
			/// Null becomes an empty string. CR, LF and double quotes are escaped, but backslashes
			/// are left unchanged.
			/// </summary>
			private static string ReplaceQuotes(string value)
			{
				if (value == null)
					return "";
				value = value.Replace("\r", "\\r");
				value = value.Replace("\n", "\\n");
				value = value.Replace("\"", "\\\"");
				return value;
			}

			/// <summary>
			/// Stores the value verbatim with no quoting, for enum members or other ready-made
			/// expressions.
			/// </summary>
			public void SetEnumField(string name, string value)
			{
				FieldSet set = new FieldSet();
				set.Member = name;
				set.Value = value;
				FieldSets.Add(set);
				if (name == "Name" || name == "ID")
					this.Name = value;
			}
			public void SetField(string name, double value)
			{
				FieldSet set = new FieldSet();
				set.Member = name;
				set.Value = value;
				FieldSets.Add(set);
			}
			public void SetField(string name, bool value)
			{
				FieldSet set = new FieldSet();
				set.Member = name;
				set.Value = value;
				FieldSets.Add(set);
			}
			/// <summary>
			/// The value instance is emitted by ToCode before the Add line is written.
			/// </summary>
			public void CallAddDictionary(string member, string key, Instance val)
			{
				AddDic ad = new AddDic();
				ad.Member = member;
				ad.Key = key;
				ad.Value = val;
				AddDictionaries.Add(ad);
			}

			public void SetField(string name, Instance ins)
			{
				FieldSet set = new FieldSet();
				set.Member = name;
				set.Value = ins;
				FieldSets.Add(set);
			}

			internal void AddStatement(string p)
			{
				Statements.Add(p);
			}

			internal void SetCeliumObject()
			{
				IsCeliumObject = true;
			}
			public bool IsCeliumObject;
			

			internal void AddReference(Instance ins)
			{
				this.References.Add(ins);
			}
		}

		internal double LocalID = 1;
		internal Dictionary<string, string> ReminderParentsByFieldPath = new Dictionary<string, string>();

		public partial class SchemaCodeGen
		{
			public BribeNia.DbFramework.Schema.ApplicationServer Target;
			private Config codeConfig;
			public CodeGen codeGen;
			public BribeNia.DbFramework.AppObjects App;
			internal System.Collections.Hashtable ctypeLookup = new System.Collections.Hashtable();
			internal System.Collections.Hashtable ctypeLookupByPath = new System.Collections.Hashtable();
			internal System.Collections.Hashtable ctypeLookupByFieldDef = new System.Collections.Hashtable();
			internal System.Collections.Hashtable fieldNameLookupByFieldDefPath = new System.Collections.Hashtable();
			internal DupDictionary<string, ZenriNex.Schema.ComplexType.Notification> notifiesByFieldPath = new DupDictionary<string, ZenriNex.Schema.ComplexType.Notification>();
			internal System.Collections.Hashtable fieldParentLookupByFieldDefPath = new System.Collections.Hashtable();
			internal Dictionary<string, string> TargetPathByFieldPath = new Dictionary<string, string>();
			public System.Collections.Hashtable InstalledModules = new System.Collections.Hashtable();
			private System.Collections.Hashtable EnumLookup = new System.Collections.Hashtable();

			public double FieldPos = 1;
			internal List<string> tagDatabaseFields = new List<string>();
			internal List<string> tagDocumentFields = new List<string>();
			internal List<string> tagDocumentTagFields = new List<string>();
			private Dictionary<string, Instance> ctypeFixUps = new Dictionary<string, Instance>();
			public SchemaCodeGen(Config config)
			{
				this.codeConfig = config;
			}

			/// <summary>
			/// Removes the model part of the path, then reads the parent complex type name and the
			/// field name from the two hashtables. Missing keys give null. A parent equal to
			/// RootName becomes empty, and at that top level three field names are mapped to other
			/// names.
			/// </summary>
			internal void LookupCTypeByFieldDefPath(string path, out string ctypeName, out string fieldName)
			{
				path = RemoveModelOfPath(path);
				ctypeName = (string)fieldParentLookupByFieldDefPath[path];
				fieldName = (string)fieldNameLookupByFieldDefPath[path];

				if (ctypeName == RootName)
					ctypeName = "";

				if (ctypeName == "" && fieldName == "Users")
					fieldName = "UserArea";
				if (ctypeName == "" && fieldName == "Applications")
					fieldName = "Application";
				if (ctypeName == "" && fieldName == "Rates")
					fieldName = "InterestRate";
			}
			/// <summary>
			/// Convenience overload that discards the type name and returns only the field name.
			/// </summary>
			internal string LookupCTypeByFieldDefPath(string path)
			{
				string ctypeName = null, fieldName = null;
				LookupCTypeByFieldDefPath(path, out ctypeName, out fieldName);
				return fieldName;
			}
			/// <summary>
			/// Starts type naming at the model's top-level fields with an empty prefix.
			/// </summary>
			public void SetUpNames(BribeNia.DbFramework.Schema.Model mod, ModelPath modPath)
			{
				SetUpCTypeNames("", mod.Field, modPath.Field());
			}
		}
		private OutputFilesData outputFilesData = new OutputFilesData();

		public string UserGroupFieldID = "f13e6550-35c2-11df-9879-0800200c9a66";
		public string StandingDataID = "d13e6550-35c2-11df-9879-0800200c9a65";
		public string UserListFieldID = "a13e6550-35c2-11df-9879-0800200c9a69";
		public string VersionsCheckInFieldGUID = "de3f6551-35c2-11df-9879-0800200c9a10";
		public string RatingInputGuid = "fa3f6551-35c2-11df-9879-0800200c9a14";

		private DupDictionary<string, ZenriNex.Schema.ComplexType.Notification> notifiesByFieldPath = new DupDictionary<string, ZenriNex.Schema.ComplexType.Notification>();
		private DupDictionary<string, CodeGen.FieldParent> typeUseLookup = new DupDictionary<string, CodeGen.FieldParent>();
		private DupDictionary<string, ZenriNex.Schema.ComplexType.ForeignLinkRef> foreignLinkPointers = new DupDictionary<string, ZenriNex.Schema.ComplexType.ForeignLinkRef>();
		System.Collections.Hashtable installedModules = new System.Collections.Hashtable();

		public static readonly CodeGen Static = new CodeGen();

		/// <summary>
		/// Appends script text that runs the stage task at &amp;path and sets #skipNotify. With a
		/// condition, it loads #input and wraps that text in an if-block, and returns true. Without
		/// a condition, it appends the text only when setOnNoCondition is true, and returns false.
		/// </summary>
		private static bool WorkflowStageCheckCondition(string stageEnumName, StringBuilder script, BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages stage, bool setOnNoCondition)
		{
			string createStage = "\r\n run task \"" + stage.StageTitle +
			                     "\" at &path\r\n";
				string stageScript = createStage + "\r\nset #skipNotify = true\r\n";
			if (!String.IsNullOrEmpty(stage.Condition))
			{
				script.Append("\r\n var #input = load(&path)\r\n");
				script.Append("\r\n if (" + (stage.Condition) + ") then\r\n" + stageScript +
				              "\r\n");
				script.Append("end if\r\n");
				return true;
			}
			if (setOnNoCondition)
			{
				script.Append(stageScript);
			}
			return false;
		}


		List<string> tagDatabaseFields = new List<string>();
		List<string> tagDocumentFields = new List<string>();
		List<string> tagDocumentTagFields = new List<string>();

		/// <summary>
		/// Every new field gets a fresh GUID as its ID.
		/// </summary>
		internal FieldDefinition NewField(string name, string description)
		{
			FieldDefinition newField = new FieldDefinition(App);
			newField.Name = name;
			newField.ID = (Guid.NewGuid()).ToString();
			SetFieldDescription(newField, description);
			return newField;
		}

		/// <summary>
		/// An option written "Title,#icon" is split at the comma, and '#' is trimmed from the icon.
		/// "Open,#folder" gives title "Open" and icon "folder". Options without a comma get a null
		/// icon.
		/// </summary>
		internal FieldDefinition NewFieldDropDown(string name, string description, params string[] dropdownOptions)
		{
			FieldDefinition result = NewField(name, description);
			result.Dropdown = new FieldDefinitionDropdownSequence(App);
			foreach (string option in dropdownOptions)
			{
				FieldDefinitionDropdown newOption = new FieldDefinitionDropdown(App);
				string icon = null;
				string title = option;
				if (option.Contains(","))
				{
					icon = option.Split(',')[1].Trim('#');
					title = option.Split(',')[0];
				}
				newOption.Title = title;
				newOption.Icon = icon;
				result.Dropdown.Add(newOption);
			}
			return result;
		}

		/// <summary>
		/// Copies sub-fields from every field listed in DerivesFrom into the deriving field, then
		/// recurses into that field's own sub-fields. Each path is marked in done once handled. A
		/// path already marked returns at once, without walking its sub-fields again.
		/// </summary>
		internal static void PreProcessDerivations(IApplicationRepository app, FieldDefinition field, FieldDefinitionPath path, Dictionary<string, FieldDefinition> lookup, Hashtable done)
		{

			if (field.DerivesFrom != null)
			{
				// If you derive from yourself, or a field that derives from you, you are probably in
				// circular logic here.
				if (done.Contains(path.GetPath()))
					return;

				// ActionSender.Tag holds the path being processed while the checks below can
				// throw.
				Radeo.Utilities.Utility.ActionSender.Tag = path;

				foreach (FieldDefinitionDerivesFrom derivesFrom in field.DerivesFrom)
				{
					var fromPath = ZenriNex.Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(derivesFrom.Inherits);

					// Rejects a source whose path is a prefix of this field's path, meaning the
					// field lies inside the type it derives from.
					if (path.GetPath().StartsWith(fromPath.GetPath()))
					{
						throw new ApplicationException("The field " + field.Name + " derives from " +
																					ZenriNex.Schema.GetForeignLinkFieldDisplay(derivesFrom.Inherits) + " which is its containing type");
					}
					if (!lookup.ContainsKey(fromPath.GetPath()))
					{
						throw new ApplicationException("The field " + field.Name + " derives from " +
																					ZenriNex.Schema.GetForeignLinkFieldDisplay(derivesFrom.Inherits) + " which no longer exists");
					}
					var source = lookup[fromPath.GetPath()];
					if (source == null)
					{
						throw new ApplicationException("The type " + field.Name + " derives from " +
																					ZenriNex.Schema.GetForeignLinkFieldDisplay(derivesFrom.Inherits) + " which does not exist");
					}

					// The source is processed first so that chains carry through. If A derives
					// from B and B from C, B gains C's sub-fields before A copies B's.
					PreProcessDerivations(app, source, fromPath, lookup, done);

					if (source.SubType != null)
					{
						foreach (FieldDefinition def in source.SubType)
						{
							// A sub-field that already exists with the same Name is kept, so the
							// deriving field's own definition takes precedence over the inherited
							// one.
							if(field.SubType == null || field.SubType.Find(FieldDefinition.Fields.Name, def.Name) == null)
							{
								// duplicate the field so we don't affect the client's version at all
								IDataSourceNode node = def.ExportData();
								FieldDefinition copy = new FieldDefinition(app);
								copy.ImportData(node, true);
								copy.ID = Guid.NewGuid().ToString();
								if (field.SubType == null)
									field.SubType = new FieldDefinitionSequence(app);
								field.SubType.Add(copy);
							}
						}
					}

					done[path.GetPath()] = true;
				}
			}
			if (field.SubType != null)
			{
				foreach (FieldDefinition def in field.SubType)
				{
					PreProcessDerivations(app, def, path.SubType(FieldDefinition.Fields.ID, def.ID), lookup, done);
				}
			}
		}

		/// <summary>
		/// Clears four of the output dictionaries, then runs pass one to create types and path
		/// entries and pass two to resolve type references, which needs pass one's results. It then
		/// indexes dropdown lists and sets the schema root to the RootName element.
		/// </summary>
		static internal ZenriNex.Schema CreateFieldPathLookup(AppObjects app, BribeNia.DbFramework.Schema.Model model, ModelPath path, 
			Dictionary<string, FieldDefinition> lookup, Dictionary<string, DropdownList> dropdownLookup, Dictionary<string, FieldDefinition> fieldByCTypeName, 
			Dictionary<string, string> ctypeNameByFieldPath, Dictionary<string, string> targetPathByFieldPath)
		{
			ZenriNex.Schema tempSchema = new ZenriNex.Schema();

			lookup.Clear();
			fieldByCTypeName.Clear();
			ctypeNameByFieldPath.Clear();
			targetPathByFieldPath.Clear();

			var appPathByRef = path.ExtractPath<ApplicationPath>(app, path);

			InternalCreateFieldPathLookup(app, "", "", model.Field, path.Field(), appPathByRef.Model().Field(), lookup, dropdownLookup, fieldByCTypeName, ctypeNameByFieldPath, targetPathByFieldPath, tempSchema);
			CreateTempSchemaPass2("", "", model.Field, path.Field(), lookup, dropdownLookup, fieldByCTypeName, ctypeNameByFieldPath, targetPathByFieldPath, tempSchema);

			CreateDDPathLookup(model.DropdownList, path.DropdownList(), lookup, dropdownLookup);

			tempSchema.Root = tempSchema.FindElement(RootName);

			return tempSchema;
		}

		/// <summary>
		/// Keys each dropdown list by its ID-qualified path and recurses into sub-lists under the
		/// matching nested path.
		/// </summary>
		private static void CreateDDPathLookup(DropdownListSequence ddList, DropdownListPath ddPath, Dictionary<string, FieldDefinition> lookup, Dictionary<string, DropdownList> dropdownLookup)
		{
			if (ddList != null)
			{
				foreach (DropdownList lookupDD in ddList)
				{
					dropdownLookup[ddPath.Where(DropdownList.Fields.ID, lookupDD.ID).GetPath()] = lookupDD;
					if (lookupDD.SubDropDownList != null)
						CreateDDPathLookup(lookupDD.SubDropDownList, ddPath.Where(DropdownList.Fields.ID, lookupDD.ID).SubDropDownList(), lookup, dropdownLookup);
				}
			}
		}

		/// <summary>
		/// Second walk over the same tree. It finds the fields that pass one created by name and
		/// sets their parent, referenced complex type and foreign link. A nested type is named
		/// prefix plus field name unless OverrideTypeName is set, so Order with field Line gives
		/// OrderLine.
		/// </summary>
		internal static void CreateTempSchemaPass2(string prefix, string targetPath, FieldDefinitionSequence fields, FieldDefinitionPath path, 
			Dictionary<string, FieldDefinition> lookup, Dictionary<string, DropdownList> dropdownLookup, Dictionary<string, FieldDefinition> fieldByCTypeName, 
			Dictionary<string, string> ctypeNameByFieldPath, Dictionary<string, string> targetPathByFieldPath, ZenriNex.Schema tempSchema)
		{
			if (fields != null)
			{
				ZenriNex.Schema.ComplexType node = null;
				if (string.IsNullOrEmpty(prefix))
					node = tempSchema.FindElement(RootName);
				else
					node = tempSchema.FindElement(prefix);
				
				foreach (FieldDefinition field in fields)
				{
					var fieldPath = path.Where(FieldDefinition.Fields.ID, field.ID);
					
					var tempSchemaField = node.FindField(field.Name);
					tempSchemaField.Parent = node;

					if (!string.IsNullOrEmpty(field.ComplexType))
					{
						tempSchemaField.IsTypePrimitive = false;
						string nestedTypeName;
						// A type reference is resolved through the path-to-type-name map from pass
						// one. An unresolved reference throws unless the field supplies
						// OverrideTypeName.
						if(ctypeNameByFieldPath.TryGetValue(ZenriNex.Schema.GetForeignLinkFieldPath(field.ComplexType), out nestedTypeName))
						{
							tempSchemaField.ComplexType = nestedTypeName;
						}
						else if(field.Advanced == null || string.IsNullOrEmpty(field.Advanced.OverrideTypeName))
						{
							Radeo.Utilities.Utility.ActionSender.Tag = fieldPath.GetPath();
							throw new ApplicationException("The existing type referenced by the field '" + field.Name + "' no longer exists");
						}
					}
					if (!string.IsNullOrEmpty(field.ForeignLink))
					{
						tempSchemaField.ForeignLink = field.ForeignLink;
					}

					if (field.SubType != null)
					{
						var nestedTypeName = prefix + field.Name;
						if (field.Advanced != null && !string.IsNullOrEmpty(field.Advanced.OverrideTypeName))
						{
							nestedTypeName = field.Advanced.OverrideTypeName;
						}

						CreateTempSchemaPass2(nestedTypeName, targetPath + "/" + field.Name, field.SubType, fieldPath.SubType(), lookup, dropdownLookup, fieldByCTypeName, ctypeNameByFieldPath, targetPathByFieldPath, tempSchema);
						tempSchemaField.ComplexType = nestedTypeName;
					}
				}
			}
		}
		/// <summary>
		/// First walk. It creates or reuses the complex type named by prefix, with RootName used
		/// for an empty prefix. It adds an element field per definition, with string as the default
		/// data type, and fills the lookups. It then recurses into sub-fields with a longer prefix
		/// and target path, so field Orders under the root gets target path "/Orders".
		/// </summary>
		static internal void InternalCreateFieldPathLookup(AppObjects app, string prefix, string targetPath, FieldDefinitionSequence fields, FieldDefinitionPath path, 
			FieldDefinitionPath pathWithNoModelPred, Dictionary<string, FieldDefinition> lookup, Dictionary<string, DropdownList> dropdownLookup, Dictionary<string, FieldDefinition> fieldByCTypeName, 
			Dictionary<string, string> ctypeNameByFieldPath, Dictionary<string, string> targetPathByFieldPath, ZenriNex.Schema tempSchema)
		{
			if (fields != null)
			{
				Radeo.Utilities.Utility.ActionSender.Tag = path.GetPath();

				ZenriNex.Schema.ComplexType node = null;
				if (prefix == null || prefix == "" || tempSchema.FindElement(prefix) == null)
				{
					node = new ZenriNex.Schema.ComplexType();
					// Need to work out where we are in the hierarchy
					node.Name = string.IsNullOrEmpty(prefix) ? RootName : prefix;

					// The node's Tag is the path with its last item removed.
					var parent = ZenriNex.CPathExpression.Compile(path.GetPath());
					parent.RemoveLastPathItem();
					node.Tag = parent.ToString();

					node.OwnerSchema = tempSchema;
					tempSchema.ElementDefinitions.Add(node.Name, node);
				}
				else 
				{
					node = tempSchema.FindElement(prefix);
				}

				foreach (FieldDefinition field in fields)
				{
					var fieldPath = path.Where(FieldDefinition.Fields.ID, field.ID);
					var fieldPathWithNoModelPred = pathWithNoModelPred.Where(FieldDefinition.Fields.ID, field.ID);
					lookup.Add(fieldPath.GetPath(), field);

					var tempSchemaField = new ZenriNex.Schema.ElementField();
					tempSchemaField.Parent = node;
					tempSchemaField.ID = field.Name;
					tempSchemaField.PrimitiveDataType = typeof(string);
					// Two definitions with the same name in one type are rejected before the
					// second is added.
					if(node.Fields.Contains(tempSchemaField.Name))
						throw new ApplicationException("The field '" + tempSchemaField.Name + "' is conflicting with a feature that is also trying to add '" + tempSchemaField.Name + "' to " + node.Name);
					node.Fields.Add(tempSchemaField.Name, tempSchemaField);
					try
					{
						string nestedTypeName = prefix + field.Name;
						if (field.SubType != null)
						{
							tempSchemaField.IsTypePrimitive = false;
							if (field.Advanced != null && !string.IsNullOrEmpty(field.Advanced.OverrideTypeName))
							{
								nestedTypeName = field.Advanced.OverrideTypeName;
							}
							// These Dictionary.Add calls throw on a duplicate key, for example two
							// fields sharing one OverrideTypeName. That error is logged and
							// rethrown as a naming conflict.
							try
							{
								fieldByCTypeName.Add(nestedTypeName, field);
								tempSchemaField.ComplexType = nestedTypeName;
								ctypeNameByFieldPath.Add(fieldPath.GetPath(), nestedTypeName);
								targetPathByFieldPath.Add(fieldPath.GetPath(), targetPath + "/" + field.Name);
								// The target path is recorded under both the model-qualified path
								// and the path without the model predicate, so either form can be
								// looked up.
								targetPathByFieldPath.Add(fieldPathWithNoModelPred.GetPath(), targetPath + "/" + field.Name);
							}
							catch(Exception ex)
							{
								app.Host.DebugTrace("CodeGen", "InternalCreateFieldPathLookup error: " + ex.ToString());
								throw new ApplicationException("The field '" + tempSchemaField.Name + "' is conflicting with a feature that is also trying to add '" + tempSchemaField.Name + "'");
							}
							InternalCreateFieldPathLookup(app, nestedTypeName, targetPath + "/" + field.Name, field.SubType, fieldPath.SubType(), fieldPathWithNoModelPred.SubType(), lookup, dropdownLookup, fieldByCTypeName, ctypeNameByFieldPath, targetPathByFieldPath, tempSchema);
						}
					}
					catch (Exception ex)
					{
						app.Host.DebugTrace("CodeGen", "InternalCreateFieldPathLookup error: " + ex.ToString());
						// Rethrows with the original stack after logging, so nested failures are
						// traced at every level of the recursion.
						throw;
					}

				}
			}
		}

		private Dictionary<string, string> actionNestedTypesOrigField = new Dictionary<string, string>(); 
	}
}
