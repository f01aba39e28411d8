/*
 * Builds and adjusts schema field definitions while code is generated. The NewField overloads
 * create FieldDefinition objects with fresh GUID IDs, and the SetField helpers change one property
 * and return the same instance so calls can be nested. AddField appends a child to a field's
 * SubType, following a ComplexType link through the lookup dictionary, which maps path strings to
 * field definitions. Tag support runs in two passes: PreProcessCollectTagDatabases gathers each
 * tag-list root with the paths of its tagged fields, then PreProcessTagDatabases builds a
 * TagNavigator record per root and adds Tags records to the tagged fields.
 * PreProcessActionTypesTopLevel adds import actions and moves each action's script input fields
 * into a hidden model-level field, so any path it resolves must already be in lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Radeo;
using Radeo.Utilities;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using ZenriNex;
using PathBuilder = BribeNia.DbFramework.Schema.PathBuilder;
using Utility = Radeo.Utilities.Utility;

namespace DbfCode {
	public partial class CodeGen {
		/// <summary>
		/// Sets Description and returns the same instance, so the call can wrap a NewField call.
		/// </summary>
		private FieldDefinition SetFieldDescription(FieldDefinition fieldDefinition, string p) {
			fieldDefinition.Description = p;
			return fieldDefinition;
		}

		internal FieldDefinition NewField(string fieldName, DataTypes dataType) {
			FieldDefinition fieldDefinition = new FieldDefinition(App);
			// Name drops spaces and Title keeps the original text, so "Select XML File" becomes
			// the name "SelectXMLFile" with an unchanged title.
			fieldDefinition.Name = fieldName.Replace(" ", "");
			fieldDefinition.Title = fieldName;
			fieldDefinition.DataType = dataType;
			// Counter fields hold generated values, so they are marked calculated from the start.
			if (dataType == DataTypes.Counter)
				fieldDefinition.IsCalculated = true;
			fieldDefinition.ID = Guid.NewGuid().ToString();
			// Nested records default to a long list; callers that need a single item or a link
			// overwrite ListType afterwards.
			if (dataType == DataTypes.NestedRecord)
				fieldDefinition.ListType = SequenceTypes.LongList;
			return fieldDefinition;
		}

		internal FieldDefinition NewField(string fieldName) {
			// Removes spaces, parentheses and colons to form the name, so "Amount (USD):" becomes
			// "AmountUSD" while the untouched text becomes the title.
			string name = fieldName.Replace(" ", "").Replace("(", "").Replace(")", "").Replace(":", "");
			return NewField(name, fieldName, false);
		}

		/// <summary>
		/// Produces a mandatory, single-item short string; isTitle marks it as the record's title
		/// field.
		/// </summary>
		internal FieldDefinition NewField(string fieldName, string title, bool isTitle) {
			FieldDefinition field = NewField(fieldName, DataTypes.ShortString);
			field.IsTitle = isTitle;
			field.Title = title;
			field.IsMandatory = true;
			field.ListType = SequenceTypes.SingleItem;
			return field;
		}

		/// <summary>
		/// The ComplexType is a foreign link to nestedFieldPath, so each list item takes the type
		/// defined there; SubTags uses this to point back at its own navigator and form a tree.
		/// </summary>
		internal FieldDefinition NewField(string fieldName, PathBuilder.FieldDefinitionPath nestedFieldPath) {
			FieldDefinition field = NewField(fieldName, DataTypes.NestedRecord);
			field.ComplexType = Schema.MakeForeignLinkField("Link", nestedFieldPath.GetPath());
			field.ListType = SequenceTypes.LongList;
			return field;
		}

		/// <summary>
		/// Starts as a nested record, then becomes a single-item short string that holds a
		/// ForeignLink to linkFieldPath, and is given a second new GUID.
		/// </summary>
		internal FieldDefinition NewLinkField(string fieldName, string linkFieldPath) {
			FieldDefinition fieldDefinition = NewField(fieldName, DataTypes.NestedRecord);
			fieldDefinition.ForeignLink = linkFieldPath;
			fieldDefinition.DataType = DataTypes.ShortString;
			fieldDefinition.ListType = SequenceTypes.SingleItem;
			fieldDefinition.ID = Guid.NewGuid().ToString();
			return fieldDefinition;
		}

		/// <summary>
		/// Marks the child calculated, then appends it through AddField with the same link
		/// resolution.
		/// </summary>
		private void AddCalcField(FieldDefinition field, FieldDefinition subField, Dictionary<string, FieldDefinition> lookup) {
			subField.IsCalculated = true;
			AddField(field, subField, lookup);
		}

		internal FieldDefinition SetPreviewField(FieldDefinition field) {
			// Flags is created on first use; each call appends another PreviewField flag without
			// checking for one already present.
			if (field.Flags == null)
				field.Flags = new FieldDefinitionFlagsSequence(App);
			FieldDefinitionFlags flag = new FieldDefinitionFlags(App);
			flag.FlagType = FlagTypes.PreviewField;
			field.Flags.Add(flag);
			return field;
		}

		internal FieldDefinition SetFieldInternal(FieldDefinition field) {
			// Visibility is an expression string, and "False" hides the field in every case.
			field.VisibleCondition = "False";
			return field;
		}

		internal FieldDefinition SetFieldCalculated(FieldDefinition field) {
			field.IsCalculated = true;
			return field;
		}

		internal FieldDefinition SetFieldSort(FieldDefinition field, SortType sort) {
			field.DefaultSortKey = sort;
			return field;
		}

		/// <summary>
		/// A formula field is also marked calculated, so both properties change together.
		/// </summary>
		internal FieldDefinition SetFieldFormula(FieldDefinition field, string formula) {
			field.IsCalculated = true;
			field.Expression = formula;
			return field;
		}

		internal FieldDefinition SetFieldDefault(FieldDefinition field, string def) {
			field.DefaultValue = def;
			return field;
		}

		internal FieldDefinition SetFieldTitle(FieldDefinition field) {
			field.IsTitle = true;
			return field;
		}

		internal FieldDefinition SetFieldGroup(FieldDefinition field, string group) {
			field.GroupTitle = group;
			return field;
		}

		internal FieldDefinition SetFieldCondition(FieldDefinition field, string cond) {
			field.VisibleCondition = cond;
			return field;
		}

		internal FieldDefinition SetFieldTitle(FieldDefinition field, string title) {
			field.Title = title;
			return field;
		}

		internal FieldDefinition SetFieldQuickEntry(FieldDefinition field) {
			field.IsQuickEntry = true;
			return field;
		}

		internal FieldDefinition SetFieldMandatory(FieldDefinition field) {
			// The one-argument form always sets IsMandatory to true.
			return SetFieldMandatory(field, true);
		}

		internal FieldDefinition SetFieldMandatory(FieldDefinition field, bool mand) {
			field.IsMandatory = mand;
			return field;
		}

		internal FieldDefinition AddFieldOfRootType(PathBuilder.ModelPath modelPath, Model md, PathBuilder.FieldDefinitionPath fieldPath, FieldDefinition field, FieldDefinition subField, Dictionary<string, FieldDefinition> lookup) {
			// Only a plain nested record with no ComplexType can hold a root-type child; anything
			// else throws an ApplicationException.
			if (!string.IsNullOrEmpty(field.ComplexType) || field.DataType != DataTypes.NestedRecord)
				throw new ApplicationException("Field must be a nested record");
			// The model-level type is matched by Name, so an existing top-level field with the
			// same name is reused instead of copying subField.
			FieldDefinition original = md.Field.Find(FieldDefinition.Fields.Name, subField.Name);

			// If root type field doesn't exist, then add it.
			//
			if (original == null) {
				FieldDefinition newOriginal = new FieldDefinition(App);
				// Copies subField through export and import, then gives it its own ID and hides
				// it, so the copy becomes a hidden top-level type definition.
				newOriginal.ImportData(subField.ExportData(), true);
				newOriginal.ID = Guid.NewGuid().ToString();
				newOriginal.IsHidden = true;
				md.Field.Add(newOriginal);
				original = newOriginal;
				// Registers the new type under its model path so later links to it resolve through
				// lookup.
				lookup[modelPath.Field(FieldDefinition.Fields.ID, newOriginal.ID).GetPath()] = newOriginal;
			}

			// Build nested field
			//
			subField.SubType = new FieldDefinitionSequence(App);
			subField.ComplexType = Schema.MakeForeignLinkField("link", modelPath.Field(FieldDefinition.Fields.ID, original.ID).GetPath());
			subField.Event = new FieldDefinitionEventSequence(App);
			subField.TypeServicesActions = new FieldDefinitionTypeServicesActionsSequence(App);
			subField.TypeServicesReports = new ReportConfigSequence(App);

			if (field.SubType == null) field.SubType = new FieldDefinitionSequence(App);
			// Children are numbered in the order they are added, starting at 500000; the third
			// child of a field gets 500002.
			subField.Position = 500000 + field.SubType.Count;
			field.SubType.Add(subField);
			// Returns the root type, not subField, and the child is registered under its SubType
			// path.
			lookup[fieldPath.SubType(FieldDefinition.Fields.ID, subField.ID).GetPath()] = subField;
			return original;
		}

		/// <summary>
		/// This function resolves a link field to its type definition.
		/// </summary>
		public FieldDefinition AddField(FieldDefinition field, FieldDefinition subField, Dictionary<string, FieldDefinition> lookup) {
			// When the target is a link, the child goes into the linked type definition; the
			// Dictionary indexer throws KeyNotFoundException if that path was never registered.
			if (lookup != null && field != null && !string.IsNullOrEmpty(field.ComplexType))
				field = lookup[Schema.GetForeignLinkFieldPath(field.ComplexType)];
			// A null field reaching this line throws NullReferenceException.
			if (field.SubType == null) field.SubType = new FieldDefinitionSequence(App);

			// The child takes the next position under the resolved target, and subField itself is
			// returned.
			subField.Position = 500000 + field.SubType.Count;
			field.SubType.Add(subField);
			return subField;
		}

		private void PreProcessTagDatabases(AppObjects App, PathBuilder.FieldDefinitionPath path, FieldDefinitionSequence fields, DupDictionary<PathBuilder.FieldDefinitionPath, PathBuilder.FieldDefinitionPath> tagDatabaseRoots, Dictionary<string, FieldDefinition> lookup) {
			// Each root produces one TagNavigator record that holds every tagged field collected
			// under it.
			foreach (PathBuilder.FieldDefinitionPath root in tagDatabaseRoots.Keys) {
				Utility.ActionSender.Tag = root;
				FieldDefinition tagNavigatorField = new FieldDefinition(App);
				tagNavigatorField.Name = "TagNavigator";
				tagNavigatorField.Title = "Tag Navigator";
				tagNavigatorField.DataType = DataTypes.NestedRecord;
				tagNavigatorField.ListType = SequenceTypes.LongList;
				tagNavigatorField.ID = Guid.NewGuid().ToString();
				// The navigator's ID is kept in tagDatabaseFields, and the reference fields below
				// go to tagDocumentTagFields.
				tagDatabaseFields.Add(tagNavigatorField.ID);

				string tagNavigatorTypeName = null;
				PathBuilder.FieldDefinitionPath tagNavigatorPath = root;

				if (!root.GetPath().EndsWith("]")) {
					tagNavigatorPath = root.Where(FieldDefinition.Fields.ID, tagNavigatorField.ID);
					tagNavigatorTypeName = "/TagNavigator";
				}
				else {
					tagNavigatorPath = root.SubType(FieldDefinition.Fields.ID, tagNavigatorField.ID);
					tagNavigatorTypeName = "*/" + GetTypeNameFor(lookup, root) + "/TagNavigator";
				}
				// Add throws ArgumentException if this navigator path is already a key.
				lookup.Add(tagNavigatorPath.ToString(), tagNavigatorField);

				FieldDefinition subTagsField = NewField("Name", "Name", true);
				subTagsField.IsQuickEntry = true;
				subTagsField.IsMandatory = true;
				subTagsField.IsTitle = true;

				AddField(tagNavigatorField, subTagsField, lookup);
				// SubTags links back to the navigator's own path, so every tag can hold child tags
				// of the same type.
				AddField(tagNavigatorField, NewField("SubTags", tagNavigatorPath), lookup);

				//add tag reference location for documents
				FieldDefinition stats = NewField("AssociatedTags", DataTypes.NestedRecord);
				stats.IsHidden = true;
				stats.VisibleCondition = "False";
				AddField(stats, NewField("Count", DataTypes.FloatingNumber), lookup);
				// TagRef links to the navigator type, and its ID is recorded with the other tag
				// reference fields.
				FieldDefinition tagRefField = NewLinkField("TagRef", tagNavigatorTypeName);
				AddField(stats, tagRefField, lookup);
				tagDocumentTagFields.Add(tagRefField.ID);
				AddField(tagNavigatorField, stats, lookup);

				// For each document-expando, create a folder.
				foreach (PathBuilder.FieldDefinitionPath tagList in tagDatabaseRoots.GetList(root)) {
					// The indexer throws KeyNotFoundException if the tagged field's path was never
					// registered.
					FieldDefinition documentExpando = lookup[tagList.GetPath()];
					tagDocumentFields.Add(documentExpando.ID);

					// Navigational folder in list.
					FieldDefinition navigationalFolder = SetFieldTitle(NewField(documentExpando.Name, DataTypes.NestedRecord), documentExpando.Title);

					// Link to this document
					FieldDefinition tagDocumentReference = NewLinkField("Reference", "*/" + GetTypeNameFor(lookup, tagList));
					AddField(navigationalFolder, tagDocumentReference, lookup);
					tagDocumentTagFields.Add(tagDocumentReference.ID);

					// Conglomerate fields under document into navigational folder.
					AddField(tagNavigatorField, navigationalFolder, lookup);

					// This the list of tagging instances in the document.
					FieldDefinition tags2 = NewField("Tags", DataTypes.NestedRecord);
					tags2.Icon = "00100075";

					// Link to tag in hierarchy
					AddField(tags2, SetFieldQuickEntry(NewLinkField("Tag", tagNavigatorTypeName)), lookup);
					AddField(tags2, SetPreviewField(NewField("Notes", DataTypes.MemoString)), lookup);

					// Tags is added under the tagged field; if that field is a link, AddField
					// places it in the linked type instead.
					AddField(documentExpando, tags2, lookup);
					tagDocumentTagFields.Add(tags2.ID);
				}
				PathBuilder.ModelPath rootRedux = path.ExtractPath<PathBuilder.ModelPath>(App, path);

				// A root equal to the model's field list takes the navigator as a top-level field;
				// any other root adds it to the parent field's SubType.
				if (root.Equals(rootRedux.Field()))
					fields.Add(tagNavigatorField);
				else {
					FieldDefinition parent = lookup[root.GetPath()];
					if (parent == null) throw new ApplicationException("The specified tag database location refers to a location that no longer exists");
					parent.SubType.Add(tagNavigatorField);
				}
			}
		}

		internal static string GetTypeNameFor(Dictionary<string, FieldDefinition> lookup, PathBuilder.FieldDefinitionPath tagDatabaseRootPath) {
			// Keeps the first two path items as a base, then adds each later item with its ID
			// predicate and joins the Names of the fields found. For items [a, b, X[ID=1],
			// Y[ID=2]] whose fields are named Orders and Lines, the result is "OrdersLines".
			CPathExpression pathX = CPathExpression.Compile(tagDatabaseRootPath.GetPath());
			string nesteTypeName = "";

			CPathExpression newPath = pathX.Clone();
			while (newPath.Path.Length > 2) {
				newPath.RemoveLastPathItem();
			}
			int jj = 0;
			foreach (CPathItem item in pathX.Path) {
				if (jj < 2) {
					jj++;
					continue;
				}
				newPath.AddPath(item.Name);
				newPath.AppendPredicate("ID", item.Predicate.Items[0].RHS);
				// Returns null as soon as one prefix is missing from lookup; a path of two items
				// or fewer returns "".
				if (!lookup.ContainsKey(newPath.ToString())) {
					return null;
				}
				FieldDefinition fff = lookup[newPath.ToString()];
				nesteTypeName += fff.Name;
			}
			return nesteTypeName;
		}

		internal static void PreProcessCollectTagDatabases(IApplicationRepository app, FieldDefinition field, PathBuilder.FieldDefinitionPath path, DupDictionary<PathBuilder.FieldDefinitionPath, PathBuilder.FieldDefinitionPath> tagLists, Hashtable done) {
			// A tagged field with no TagListLocation uses its model's field list as root;
			// otherwise the root is the path in the TagListLocation link.
			if (field.Features != null && field.Features.SupportsTags) {
				PathBuilder.FieldDefinitionPath tagListLocationPath = null;

				if (field.Features.TagOptions == null || string.IsNullOrEmpty(field.Features.TagOptions.TagListLocation)) {
					PathBuilder.ModelPath targetModelPath = path.ExtractPath<PathBuilder.ModelPath>(app, path);
					// Several tagged fields can share one root; PreProcessTagDatabases reads them
					// back with GetList.
					tagLists.Add(targetModelPath.Field(), path);
				}
				else {
					tagLists.Add(Schema.GetForeignLinkFieldPath<PathBuilder.FieldDefinitionPath>(field.Features.TagOptions.TagListLocation), path);
				}
			}
			if (field.SubType != null) {
				// Search expandos
				foreach (FieldDefinition subField in field.SubType) {
					// Recurses depth-first, extending the path with each child's ID predicate so
					// nested tagged fields get full paths.
					PreProcessCollectTagDatabases(app, subField, path.SubType(FieldDefinition.Fields.ID, subField.ID), tagLists, done);
				}
			}
		}

		internal void PreProcessActionTypesTopLevel(IApplicationRepository app, Application appData, PathBuilder.ModelPath modelPath, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> cTypeNameByFieldPath, ApplicationServer server) {
			Utility.ActionSender.Tag = modelPath;

			if (appData.Actions == null)
				appData.Actions = new ApplicationActionsSequence(App);

			bool insertImports = true;

			if (insertImports) {
				ApplicationActions action = new ApplicationActions(App);
				// A null Advanced block turns the spreadsheet import on; otherwise
				// SpreadsheetActions decides.
				if (appData.Advanced == null || (appData.Advanced != null && appData.Advanced.SpreadsheetActions)) {
					action.ActionType = ActionHandlerType.Script;
					action.TitleOverride = "Import Spreadsheet";
					action.ScriptNestedType = new FieldDefinitionSequence(App);
					// The script reads #input/Text, so this field's name must stay "Text".
					action.ScriptNestedType.Add(SetFieldTitle(NewField("Text", DataTypes.MemoString), "Paste Spreadsheet Text Here..."));
					action.Script = "on error suppress line number\r\non error prefix \"Error importing spreadsheet\"\r\n var #seq = LoadSpreadsheet(#input/Text)\r\n set #seq = FixUpList(#seq, &path)\r\n insert #seq at &path";
					appData.Actions.Add(action);
				}
				if (appData.Advanced == null || (appData.Advanced != null && appData.Advanced.XmlActions)) {
					action = new ApplicationActions(App);
					action.ActionType = ActionHandlerType.Script;
					action.TitleOverride = "Import XML";
					action.ScriptNestedType = new FieldDefinitionSequence(App);
					// The name becomes "SelectXMLFile", which is what the script reads as
					// #input/SelectXMLFile; changing the label text changes that name.
					action.ScriptNestedType.Add(SetFieldTitle(NewField("Select XML File", DataTypes.File), "Select an .XML File..."));
					action.Script = "on error suppress line number\r\non error prefix \"Cannot import XML\"\r\n call ImportXmlDataEx(#input/SelectXMLFile, &path, true)";
					appData.Actions.Add(action);
				}
			}

			if (appData.Actions != null) {
				// Covers the import actions added above as well as the actions already present.
				foreach (ApplicationActions act in appData.Actions) {
					if (act.ScriptNestedType != null && act.ScriptNestedType.Count > 0) {
						// GetIdentifier makes "Import XML" into ActionInputPrefix followed by
						// "ImportXML"; titles that differ only in punctuation or spaces give the
						// same name.
						FieldDefinition inputII = NewField(ActionInputPrefix + GetIdentifier(act.TitleOverride), DataTypes.NestedRecord);
						inputII.Title = act.TitleOverride;
						inputII.ID = System.Guid.NewGuid().ToString();
						// The action's input sequence itself becomes this field's SubType; the
						// action is given an empty sequence further on, so the input fields move
						// rather than being copied.
						inputII.SubType = act.ScriptNestedType;
						inputII.Help = act.HelpPages;
						inputII.IsHidden = true;
						if (act.FormLayoutStyle == ApplicationsActionsFormLayoutStyle_DD.SideLabelsSingleCol) {
							inputII.Advanced = new FieldDefinitionAdvanced(App);
							inputII.Advanced.FormLayoutStyle = FieldDefinitionAdvancedFormLayoutStyle_DD.SideLabelsSingleCol;
						}
						// Store the path information for the ScriptNestedType field because it'll be changed later
						PathBuilder.ApplicationPath appPath = modelPath.ExtractPath<PathBuilder.ApplicationPath>(App, modelPath);
						actionNestedTypesOrigField[inputII.ID] = appPath.Actions(ApplicationActions.Fields.ID, act.ID).ScriptNestedType().GetPath();

						appData.Model.Field.Add(inputII);
						// Add throws on a duplicate key, but the fresh GUID in the path makes each
						// key new.
						cTypeNameByFieldPath.Add(modelPath.Field(FieldDefinition.Fields.ID, inputII.ID).GetPath(), inputII.Name);

						act.ScriptNestedType = new FieldDefinitionSequence(App);
						// The action now refers to its input through a link to the hidden
						// model-level field.
						act.ScriptInputType = Schema.MakeForeignLinkField("Link", modelPath.Field(FieldDefinition.Fields.ID, inputII.ID).GetPath());

						// Prepare and inline scripts become DbfScript events on the input field,
						// which creates its Event sequence on first use.
						if (act.PrepareScript != null) {
							if (inputII.Event == null)
								inputII.Event = new FieldDefinitionEventSequence(App);

							FieldDefinitionEvent evt = new FieldDefinitionEvent(App);
							evt.Script = act.PrepareScript.Script;
							evt.EventType = EventTypes.Prepare;
							evt.HandlerType = HandlerTypes.DbfScript;
							inputII.Event.Add(evt);
						}
						if (act.InlineScript != null) {
							if (inputII.Event == null)
								inputII.Event = new FieldDefinitionEventSequence(App);

							FieldDefinitionEvent evt = new FieldDefinitionEvent(App);
							evt.Script = act.InlineScript.Script;
							evt.EventType = EventTypes.InLineChange;
							evt.HandlerType = HandlerTypes.DbfScript;
							inputII.Event.Add(evt);
						}
					}
				}
			}
		}

		/// <summary>
		/// Keeps only letters and digits, so "Import Spreadsheet" becomes "ImportSpreadsheet";
		/// input made only of punctuation gives "".
		/// </summary>
		private string GetIdentifier(string input) {
			StringBuilder builder = new StringBuilder();
			foreach (Char ch in input) {
				if (Char.IsLetter(ch) || Char.IsDigit(ch)) {
					builder.Append(ch);
				}
			}
			return builder.ToString();
		}
	}
}
