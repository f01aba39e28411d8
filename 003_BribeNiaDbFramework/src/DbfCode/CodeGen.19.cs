/*
 * Generates C# source for view label constants and for a business rules configuration.
 * BusinessRulesGen walks the application's field definition tree depth first and turns tag fields,
 * map fields and field event handlers into BusinessRule records. GenerateBusinessRulesConfig then
 * emits each record as a generated BusinessRulesConfig.Rule instance. While walking,
 * ActionSender.Tag is set to the schema path of the field, event or condition being processed.
 * HandlerToCodeAdapterRef turns a plugin handler path into a
 * "Code_<plugin>.SelectedMethods.<name>" reference by climbing nested functions through database
 * queries.
 */
using System;
using System.Collections;

using System.Collections.Generic;

using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using static ObleRen.Workspace;
using static Radeo.Utilities.Utility;
using ZenriNex;

namespace DbfCode {
	public partial class CodeGen {
		public partial class ObjectsCodeGen {
			/// <summary>
			/// Fills the generated constants instance with default English label texts, one
			/// localized field per key; the keys and texts are passed through exactly as written.
			/// </summary>
			private static void SetViewServerConstants(Instance constants) {
				constants.SetLocalizedField("LabelCreateButton", "Create");
				constants.SetLocalizedField("LabelUpdateButton", "Update");
				constants.SetLocalizedField("LabelResetButton", "Reset");
				
				constants.SetLocalizedField("LabelCreateNew", "New");
				constants.SetLocalizedField("LabelEdit", "Edit");
				constants.SetLocalizedField("LabelDelete", "Delete");
				constants.SetLocalizedField("LabelReports", "Reports...");
				constants.SetLocalizedField("LabelUCReports", "REPORTS");
				constants.SetLocalizedField("LabelUCTasks", "TASKS");
				constants.SetLocalizedField("LabelListAll", "List All");
				constants.SetLocalizedField("LabelShowThis", "Detail");
				constants.SetLocalizedField("LabelGoto", "Goto");
				constants.SetLocalizedField("LabelDeleteConfirm", "Are you sure you want to delete $ and all related data?");
				constants.SetLocalizedField("LabelWelcome", "Welcome");
				constants.SetLocalizedField("LabelSignOut", "Sign Out");

				constants.SetLocalizedField("LabelWhatNow", "WHAT NEXT?");
				constants.SetLocalizedField("LabelSeeMore", "REPORTS");
				
				constants.SetLocalizedField("LabelSearch", "Search");
				constants.SetLocalizedField("LabelLoginPrompt", "Please sign-in below to continue...");
				constants.SetLocalizedField("LabelUserName", "User name");
				constants.SetLocalizedField("LabelPassword", "Password");
				constants.SetLocalizedField("LabelLogin", "Login");

				constants.SetLocalizedField("LabelErrorMessage", "Sorry, an internal error has occurred. Please contact the system administrator.");
				constants.SetLocalizedField("LabelBackToContinue", "Press the Back button to continue.");
				constants.SetLocalizedField("LabelTechnicalInfo", "Technical Information:");
				constants.SetLocalizedField("LabelInternalErrorMessage", "An Internal Error Has Occurred");
				
				constants.SetLocalizedField("LabelYes", "Yes");
				constants.SetLocalizedField("LabelNo", "No");

				constants.SetLocalizedField("LabelWarning", "Warning");
				
				constants.SetLocalizedField("LabelSelectedPath", "Selection");
				
				constants.SetLocalizedField("LabelRelevantReports", "Relevant Reports");
				constants.SetLocalizedField("LabelOtherReports", "Other Reports");
				constants.SetLocalizedField("LabelBackToData", "Return to Data View");

				constants.SetLocalizedField("LabelReportList", "Report List");
				constants.SetLocalizedField("LabelInvalidLogin", "The specified user is not authorized to use this system");

				constants.SetLocalizedField("LabelAccessDenied", "Sorry, you do not have permission to access this data");

				constants.SetLocalizedField("LabelNoRows", "There are no records");

				constants.SetLocalizedField("NextPageLabel", "Next Page");
				constants.SetLocalizedField("PrevPageLabel", "Previous Page");
				constants.SetLocalizedField("FirstPageLabel", "First Page");
				
				constants.SetLocalizedField("LabelReportFilter", "With Filter...");
				constants.SetLocalizedField("LabelReportFilterEnterValues", "To specify the filter, please enter values below that correspond to values in the records you want included in the report.");
				constants.SetLocalizedField("LabelReportFilterTitle", "Report Filter");
			}
		}
		/// <summary>
		/// App and FieldPathLookup must be assigned before CollectRules runs, because rule building
		/// reads App to resolve plugin handlers; GenerateBusinessRulesConfig assigns both.
		/// </summary>
		public class BusinessRulesGen {
			public Dictionary<string, FieldDefinition> FieldPathLookup;
			public AppObjects App;

			private CodeGen.Config codeConfig;

			public BusinessRulesGen(CodeGen.Config codeConfig) {
				this.codeConfig = codeConfig;
			}

			/// <summary>
			/// Recursively appends rules for every field in the sequence and its subtypes. Type
			/// names are built by concatenation: with origprefix "Order" and field "Lines" the name
			/// is "OrderLines", and the subtypes of Lines then use "OrderLines" as their prefix.
			/// fieldsByPath resolves linked types and condition fields.
			/// </summary>
			void CollectRules(CodeGen cgen, string origprefix, FieldDefinitionSequence fields, List<BusinessRule> rules, List<string> tagDocumentFields, List<string> tagDocumentTagFields, Dictionary<string, FieldDefinition> fieldsByPath, Hashtable installedModules, FieldDefinitionPath fieldPath) {
				// A fresh SchemaCodeGen is built on each call, including each recursive call, and
				// is used here only to test module selection.
				SchemaCodeGen sg = new SchemaCodeGen(codeConfig);
				sg.codeGen = cgen;
				sg.App = App;
				sg.InstalledModules = installedModules;

				foreach (FieldDefinition f in fields) {
					string prefix = origprefix;
					// actPath identifies this field and is reused below as the base for recursing
					// into its subtypes.
					FieldDefinitionPath actPath = fieldPath.Where(FieldDefinition.Fields.ID, f.ID);
					ActionSender.Tag = actPath.GetPath();

					// When a field's required modules are not selected, the field is skipped along
					// with its events and subtypes.
					if (f.RequiredModules != null && !sg.CheckSelectedModule(f.RequiredModules)) {
						continue; // skip this field
					}

					string typeName = prefix + f.Name;

					// A non-empty override type name replaces the composed name, and subtypes are
					// then prefixed with the override.
					if (f.Advanced != null && !String.IsNullOrEmpty(f.Advanced.OverrideTypeName)) {
						prefix = "";
						typeName = f.Advanced.OverrideTypeName;
					}

					// A field that reuses an existing type takes that type's name from the linked
					// field path.
					if (!String.IsNullOrEmpty(f.ComplexType)) {
						typeName = GetTypeNameFor(fieldsByPath, ZenriNex.Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(f.ComplexType));
						
						// Field with this ID was deleted
						if (typeName == null) {
							continue;
						}
						
					} 

					// A tag rule is added only when the field is named exactly "Tags" and its ID
					// is listed in tagDocumentTagFields; it hooks the Validate event of the
					// field's type.
					if (tagDocumentTagFields.Contains(f.ID) && f.Name == "Tags") {
						string tagEvt = "Model.Schema.ElementDefinitions!" + typeName + ".ValidateEvent";

						var brule = new BusinessRule();
						brule.ComplexType = tagEvt;
						brule.EventType = EventTypes.Validate;
						brule.Async = BusinessRulesConfig.Rule.AsyncOptions.Synchronous;
						brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.TagManagement;
						brule.Description = "Tag Management";

						rules.Add(brule);
					}

					// A geocoding rule is added only for a field with its own type (no
					// ComplexType) that shows a map and has map options; it hooks the type's
					// Change event.
					if (f.Features != null && f.Features.ShowMap && string.IsNullOrEmpty(f.ComplexType) && f.Features.MapOptions != null) {
						string mapEvt = "Model.Schema.ElementDefinitions!" + typeName + ".ChangeEvent";

						var brule = new BusinessRule();
						brule.ComplexType = mapEvt;
						brule.EventType = EventTypes.Changed;
						brule.Async = BusinessRulesConfig.Rule.AsyncOptions.Synchronous;
						brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.Geocoding;
						brule.Description = "Geocoding";

						rules.Add(brule);
					}

					if (f.Event != null && f.Event.Count > 0) {
						// Events can be attached only to fields that define their own type, so a
						// field that reuses a type and has events stops generation with an
						// exception.
						if (!String.IsNullOrEmpty(f.ComplexType)) {
							throw new ApplicationException("A field that uses an existing type and is not a Nested Record itself cannot have event handlers (for field '" + f.Name + "')");
						}


						// Only ExternalCode and DbfScript handlers produce a rule; events with any
						// other handler type are ignored.
						foreach (FieldDefinitionEvent evt in f.Event) {
							FieldDefinitionEventPath fdep = fieldPath.Where(FieldDefinition.Fields.ID, f.ID).Event(FieldDefinitionEvent.Fields.ID, evt.ID);
							ActionSender.Tag = fdep.GetPath();

							if (evt.HandlerType == HandlerTypes.ExternalCode || evt.HandlerType == HandlerTypes.DbfScript) {

								// Maps the event type to its event member suffix; an event type
								// not listed leaves "", so the event path ends with a bare ".".
								string eventType = "";

								if (evt.EventType == EventTypes.Changed) {
									eventType = "ChangeEvent";
								} else if (evt.EventType == EventTypes.AfterDelete) {
									eventType = "PostDeleteEvent";
								} else if (evt.EventType == EventTypes.BeforeDelete) {
									eventType = "DeleteEvent";
								} else if (evt.EventType == EventTypes.FieldLayout) {
									eventType = "FieldLayoutEvent";
								} else if (evt.EventType == EventTypes.Inserted) {
									eventType = "InsertEvent";
								} else if (evt.EventType == EventTypes.Prepare) {
									eventType = "PrepareEvent";
								} else if (evt.EventType == EventTypes.Updated) {
									eventType = "UpdateEvent";
								} else if (evt.EventType == EventTypes.Validate) {
									eventType = "ValidateEvent";
								}  else if (evt.EventType == EventTypes.InLineChange) {
									eventType = "InLineChangeEvent";
								} else if (evt.EventType == EventTypes.Approved) {
									eventType = "ApprovedEvent";
								} else if (evt.EventType == EventTypes.Submitted) {
									eventType = "SubmittedEvent";
								} else if (evt.EventType == EventTypes.Rejected) {
									eventType = "RejectedEvent";
								} else if (evt.EventType == EventTypes.ListMessages) {
									eventType = "ListMessagesEvent";
								} else if (evt.EventType == EventTypes.RecordMessages) {
									eventType = "RecordMessagesEvent";
								}

								// For example, typeName "OrderLines" with a Changed event gives
								// "Model.Schema.ElementDefinitions!OrderLines.ChangeEvent".
								string eventName = "Model.Schema.ElementDefinitions!" + typeName + "." + eventType;

								var brule = new BusinessRule();


								// FieldLayout gets its own rule type, and Prepare and InLineChange
								// count as record modification; every other event is a plain
								// business rule.
								switch (evt.EventType) {
									case EventTypes.FieldLayout:
										brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.FieldLayout;
										break;
									case EventTypes.Prepare:
										brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.RecordModification;
										break;
									case EventTypes.InLineChange:
										brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.RecordModification;
										break;
									default:
										brule.RuleType = BusinessRulesConfig.Rule.RuleTypes.BusinessRule;
										break;
								}

								// An invoke type not listed here leaves Async at its default
								// value.
								switch (evt.InvokeType) {
									case EventInvokeTypes.Synchronous: brule.Async = BusinessRulesConfig.Rule.AsyncOptions.Synchronous; break;
									case EventInvokeTypes.Asynchronous: brule.Async = BusinessRulesConfig.Rule.AsyncOptions.Asynchronous; break;
									case EventInvokeTypes.Idle: brule.Async = BusinessRulesConfig.Rule.AsyncOptions.Idle; break;
									case EventInvokeTypes.IdleThrottled: brule.Async = BusinessRulesConfig.Rule.AsyncOptions.IdleThrottled; break;
								}

								brule.ThrottleField = evt.ThrottlePathField;
								// Throttling applies to this event alone unless the event asks to
								// throttle across all events.
								brule.ThisEventOnly = !evt.ThrottleAllEvents;

								brule.ComplexType = eventName;

								brule.EventType = evt.EventType;

								if (evt.HandlerType == HandlerTypes.ExternalCode) {

									try {
										// A missing plugin or handler is thrown inside the try, so
										// the catch below rewraps it with the event name like any
										// other resolution failure.
										if (string.IsNullOrEmpty(evt.Plugin) || String.IsNullOrEmpty(evt.Handler)) {
											throw new ApplicationException("The event " + evt.EventType + " for field " + f.Name + " has no plugin specified");
										}

										brule.ActionRef = HandlerToCodeAdapterRef(this.App, ZenriNex.Schema.GetForeignLinkFieldDisplay(evt.Plugin), ZenriNex.Schema.GetForeignLinkFieldPath(evt.Handler));
									} catch (Exception e) {
										throw new ApplicationException("Bad plugin reference for " + eventName + ": " + e.Message, e);
									}
								} else if (evt.HandlerType == HandlerTypes.DbfScript) {
									brule.Script = evt.Script;
								}

								// The node preparer and field layout references reuse the action
								// reference; for DbfScript handlers all three stay null because
								// ActionRef is never set.
								brule.NodePreparerRef = brule.ActionRef;

								brule.FieldLayoutRef = brule.ActionRef;

								brule.Description = evt.Title.ToString();

								// Builds a comma-separated list of field names, each prefixed with
								// "!" when the condition requires the field to be absent. For
								// example, A present and B absent give "A,!B," and the trailing
								// comma is trimmed below to "A,!B".
								string checks = "";

								if (evt.FieldConditions != null) {
									string checkpath;
									foreach (FieldDefinitionEventFieldConditions cond in evt.FieldConditions) {
										FieldDefinitionEventFieldConditionsPath fdecp = fdep.FieldConditions(FieldDefinitionEventFieldConditions.Fields.ID, cond.ID);
										ActionSender.Tag = fdecp.GetPath();

										if (!cond.Present) {
											checks += "!";
										}

										// A condition name that is not a foreign link is used
										// literally; a link is resolved through fieldsByPath to
										// the field's name, and an unknown link throws.
										if (ZenriNex.Schema.GetForeignLinkFieldPath(cond.FieldName) == "") {
											checkpath = cond.FieldName;
										} else {
											FieldDefinition check;

											if (!fieldsByPath.TryGetValue(ZenriNex.Schema.GetForeignLinkFieldPath(cond.FieldName), out check)) {
												throw new ApplicationException("The field condition " + ZenriNex.Schema.GetForeignLinkFieldDisplay(cond.FieldName) + " for the event " + evt.EventType + " for field " + f.Name + " refers to a field that does not exist");
											}

											checkpath = check.Name;
										}

										checks += checkpath + ",";
									}
								}

								if (checks.EndsWith(",")) {
									checks = checks.Substring(0, checks.Length - 1);
								}

								// Restores the event's path as the tag after the condition loop
								// has pointed it at individual conditions.
								ActionSender.Tag = fdep.GetPath();

								brule.Checks = checks;

								// Rules whose title starts with "_" are inserted at the front of
								// the whole list, so when several exist the one collected last
								// ends up first.
								if (evt.Title != null && evt.Title.StartsWith("_")) {
									if (rules.Count > 0) {
										// this rule should always run first
										rules.Insert(0, brule);
									} else {
										rules.Add(brule);
									}
								} else {
									rules.Add(brule);
								}
							}
						}
					}

					// Subtypes are walked with this field's type name as their prefix and this
					// field's subtype path as their base.
					if (f.SubType != null && f.SubType.Count > 0) {
						CollectRules(cgen, typeName, f.SubType, rules, tagDocumentFields, tagDocumentTagFields, fieldsByPath, installedModules, actPath.SubType());
					}
				}
			}

			/*
			 *  handlerref is:
			 *   Function!MyFunction!2B89EC2E95C14E9A80B012D44DD625B3.Function!ID.0000000000002687!35C07B0108C34E6EBFE99FCB50DEC5A4.Function!ID.0000000000002687!12C71A4C55F540EDAC4B9B91F2FCB83F.Function!clse.systen.general.v1!E356092A804044E2B1E4E085082A08DD
			 *   plugin is human name of plugin
			 *   
			 *	return is "Code_{0}.SelectedMethods.{1}"
			 *	Code_Plugin.SelectedMethods.MethodPath
			 *	Method is parent1Parent2ParentMethodName
			 *   
			 */

			internal static string HandlerToCodeAdapterRef(AppObjects app, string plugin, string handlerref) {
				// Uses "?" as the hint that is appended to error messages.
				return HandlerToCodeAdapterRef(app, plugin, handlerref, "?");
			}

			/// <summary>
			/// Each pass looks up the function at the current path and prepends its name. While
			/// that path's last item is named Function, it moves to the parent path and repeats, so
			/// the loop ends after the first path whose last item is something else. For example, a
			/// handler "Inner" nested in "Outer" with plugin "Sales" yields
			/// "Code_Sales.SelectedMethods.OuterInner".
			/// </summary>
			internal static string HandlerToCodeAdapterRef(AppObjects app, string plugin, string handlerref, string hint) {
				CodeModuleFunctionPath mkpath = new CodeModuleFunctionPath();

				mkpath.SetPath(handlerref);

				string funcname = "";
				
				bool again = true;

				do {
					// A missing function stops generation, and the message reports the path, the
					// plugin, the names collected so far and the hint.
					CodeModuleFunction function = app.Queries.SqlDatabase.SelectSingleCodeModuleFunction(mkpath);
					if (function == null) {
						throw new ApplicationException("Unable to find module reference: " + mkpath + " for " + plugin + " (" + funcname + ") " + hint);
					}
					funcname = app.Queries.SqlDatabase.SelectSingleCodeModuleFunction(mkpath).Name + funcname;

					CPathExpression expr = CPathExpression.Compile(mkpath.GetPath());

					if (expr.GetLastPathItem() != null && expr.GetLastPathItem().Name == "Function") {
						again = true;
						mkpath.SetPath(mkpath.ParentPath);
					} else {
						again = false;
					}

				} while (again);

				// The plugin's display name is inserted as is into the generated member reference.
				var query = "Code_" + plugin + ".SelectedMethods." + funcname;

				return query;
			}

			/// <summary>
			/// Collects rules from the model's top-level fields with an empty prefix and no
			/// CodeGen, then emits one generated Rule instance per collected rule, in list order.
			/// The result is a BusinessRulesConfig instance whose last statement returns it.
			/// </summary>
			public static CodeGen.Instance GenerateBusinessRulesConfig(CodeGen.Config codeConfig, BribeNia.DbFramework.AppObjects appObjects, CodeGen.CodeBuilder mainFunction, ApplicationPath appPath, BribeNia.DbFramework.Schema.Application app, List<string> tagDocumentFields, List<string> tagDocumentTagFields, Dictionary<string, FieldDefinition> lookup, Hashtable installedModules) {
				BusinessRulesGen a = new BusinessRulesGen(codeConfig);
				a.App = appObjects;
				a.FieldPathLookup = lookup;

				List<BusinessRule> rules = new List<BusinessRule>();

				a.CollectRules(null, "", app.Model.Field, rules, tagDocumentFields, tagDocumentTagFields, lookup, installedModules, appPath.Model(Model.Fields.ID, app.Model.ID).Field());

				var def = new CodeGen.Instance(codeConfig, typeof(BusinessRulesConfig));

				var rulelist = new CodeGen.Instance(codeConfig, "List<ObleRen.Workspace.BusinessRulesConfig.Rule>");

				foreach (BusinessRule r in rules) {
					var rule = new CodeGen.Instance(codeConfig, typeof(BusinessRulesConfig.Rule));

					// Every emitted rule is enabled, and the rule's description is used as both
					// its action name and its description.
					rule.SetField("Enabled", true);
					rule.SetField("ActionName", r.Description);
					rule.SetField("Description", r.Description);
					rule.SetField("EventPath", r.ComplexType);
					rule.SetField("Check", r.Checks);
					rule.SetField("Script", r.Script);
					// Enum values are written as fully qualified member names built from the
					// enum's ToString text.
					rule.SetEnumField("Async", "ObleRen.Workspace.BusinessRulesConfig.Rule.AsyncOptions." + r.Async.ToString());

					rule.SetField("ThrottleFilter", r.ThrottleField);
					rule.SetField("ThrottleFilterForThisEventOnly", r.ThisEventOnly);

					CodeGen.Instance ac = new CodeGen.Instance(codeConfig, typeof(ActionConfig));
					// For DbfScript rules the target object is null, and the script is carried in
					// the Script field instead.
					ac.SetField("TargetObject", r.ActionRef);

					rule.SetField("Action", ac);

					rule.SetField("FieldLayoutService", r.FieldLayoutRef);
					rule.SetField("NodePreparerService", r.NodePreparerRef);

					rule.SetEnumField("RuleType", "ObleRen.Workspace.BusinessRulesConfig.Rule.RuleTypes." + r.RuleType.ToString());

					// Each rule is added to the generated list before SetCeliumObject is called on
					// it.
					rulelist.Call("Add", rule);

					rule.SetCeliumObject();
				}

				// The list is registered as a reference of def, and its generated variable name is
				// used in a raw "ToArray()" expression assigned to Rules, so the array holds the
				// rules added above.
				def.References.Add(rulelist);
				def.SetEnumField("Rules", rulelist.InternalInstanceName + ".ToArray()");

				def.AddStatement("return " + def.InternalInstanceName);

				return def;
			}

			/// <summary>
			/// Intermediate record of one rule before code emission. ComplexType holds the event
			/// path string rather than a type. Tag and geocoding rules leave Checks, Script,
			/// ThrottleField and the references null and keep ThisEventOnly at its default of true.
			/// </summary>
			class BusinessRule {
				public string ComplexType;
				public string Description;
				public EventTypes EventType;
				public string Checks;
				public string ActionRef;
				public string FieldLayoutRef;
				public string NodePreparerRef;
				public BusinessRulesConfig.Rule.RuleTypes RuleType;
				public string Script;
				public BusinessRulesConfig.Rule.AsyncOptions Async;

				public string ThrottleField;
				public bool ThisEventOnly = true;
			}
		}
	}
}
