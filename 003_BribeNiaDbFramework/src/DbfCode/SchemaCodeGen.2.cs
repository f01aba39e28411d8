#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

using ZenriNex;

#endregion

namespace DbfCode
{
	public partial class CodeGen
	{
		public partial class SchemaCodeGen
		{
			/// <summary>
			/// Builds the generated Schema for the model: one restriction per dropdown list, then the
			/// root type (named RootName) with every top level field of the model beneath it. The
			/// generated code ends by returning the schema. The lookups are rebuilt on every call, so
			/// a second run picks up fields added since the first.
			/// </summary>
			public Instance CreateSchema(BribeNia.DbFramework.Schema.Application app, bool isPatch, ModelPath modelPath, Model model, ref int lastRef)
			{
				ctypeLookup.Clear();
				ctypeLookupByPath.Clear();
				ctypeLookupByFieldDef.Clear();
				ctypeFixUps.Clear();
				EnumLookup.Clear();
				FieldPos = 1;

				SetUpNames(model, modelPath);

				Instance schema = new Instance(codeConfig, typeof(ZenriNex.Schema));
				schema.SetField("Uri", model.URI);
				schema.SetField("Version", app.MajorVersion + "." + app.BuildNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));

				CreateRestrictions(schema, model.DropdownList, modelPath.DropdownList());

				FieldDefinition root = new FieldDefinition(App);
				root.Name = RootName;
				root.ID = model.ID;
				root.DataType = DataTypes.NestedRecord;
				root.ListType = SequenceTypes.SingleItem;
				root.SubType = model.Field == null ? new FieldDefinitionSequence(App) : model.Field;

				// The root is addressed as a field whose ID is the model's: CreateComplexType keys the
				// types by their "/Field[...]" path and swaps that last predicate for each sub-field's ID.
				Instance rootType = CreateComplexType(app, schema, modelPath.Field(FieldDefinition.Fields.ID, root.ID), "", root, ref lastRef, true);
				// The root type is declared before the schema's own fields are set, so Root can
				// refer to it.
				schema.References.Add(rootType);
				schema.SetEnumField("Root", rootType.InternalInstanceName);
				schema.AddStatement("return " + schema.InternalInstanceName);

				return schema;
			}

			/// <summary>
			/// One RestrictionDef per dropdown list, named after the list, with one enumerator per
			/// member in list order. Each is registered by the list's path so that fields linking to
			/// it find it through GetDropdownFromPath. Sub lists are added the same way.
			/// </summary>
			private void CreateRestrictions(Instance schema, DropdownListSequence lists, DropdownListPath listPath)
			{
				if (lists == null)
					return;

				foreach (DropdownList dd in lists)
				{
					DropdownListPath ddPath = listPath.Where(DropdownList.Fields.ID, dd.ID);

					Instance restriction = new Instance(codeConfig, typeof(ZenriNex.Schema.RestrictionDef));
					restriction.SetField("ID", ValidateID(dd.Name));
					restriction.SetLocalizedField("Description", dd.Description);
					if (dd.GenerationScript != null && !string.IsNullOrEmpty(dd.GenerationScript.Script))
						restriction.SetField("GenerationScript", dd.GenerationScript.Script);

					Instance members = new Instance(codeConfig, "List<Schema.EnumeratorDef>");
					if (dd.Members != null)
					{
						int sortValue = 0;
						foreach (DropdownListMembers member in dd.Members)
						{
							Instance en = new Instance(codeConfig, typeof(ZenriNex.Schema.EnumeratorDef));
							en.SetField("ID", member.Name);
							en.SetLocalizedField("Title", string.IsNullOrEmpty(member.Title) ? member.Name : member.Title);
							if (!string.IsNullOrEmpty(member.Description))
								en.SetLocalizedField("Description", member.Description);
							en.SetField("SmallIcon", member.Icon);
							en.SetField("SortValue", (double)sortValue++);
							members.References.Add(en);
							members.Call("Add", en.InternalInstanceName);
						}
					}
					restriction.References.Add(members);
					restriction.SetEnumField("Enumeration", members.InternalInstanceName + ".ToArray()");

					schema.CallAddDictionary("RestrictionDefinitions", restriction.Name, restriction);
					EnumLookup[ddPath.GetPath()] = restriction;

					CreateRestrictions(schema, dd.SubDropDownList, ddPath.SubDropDownList());
				}
			}

			/// <summary>
			/// The restriction generated for the dropdown list at path, or null if there is none.
			/// </summary>
			internal Instance GetDropdownFromPath(string path)
			{
				return EnumLookup[path] as Instance;
			}

			/// <summary>
			/// The complex type for the field definition at path. A type already created or named is
			/// returned as it is; otherwise, when a name is given, a new type of that name is made
			/// and kept for CreateComplexType to fill in when it reaches that path. With no name and
			/// no type at the path the result is null.
			/// </summary>
			internal Instance GetCTypeFromPath(string path, string ctypeName)
			{
				Instance ctype = ctypeLookupByPath[path] as Instance;
				if (ctype != null)
					return ctype;

				if (ctypeFixUps.TryGetValue(path, out ctype))
					return ctype;

				if (ctypeName == null)
					return null;

				ctype = new Instance(codeConfig, typeof(ZenriNex.Schema.ComplexType));
				ctype.SetField("Name", ValidateID(ctypeName));
				ctypeFixUps[path] = ctype;
				return ctype;
			}

			/// <summary>
			/// Gives every assignable type of the model a hidden "_AssignedTo" list, all sharing the
			/// one "_AssignedTo" type, in which the workflow keeps who a record is assigned to, under
			/// which role and at which stage.
			/// </summary>
			public void AddAssignments(BribeNia.DbFramework.Schema.Application app, ModelPath modelPath, Model model)
			{
				AddAssignments(model.Field);
			}

			private void AddAssignments(FieldDefinitionSequence fields)
			{
				if (fields == null)
					return;

				foreach (FieldDefinition fdef in fields)
				{
					if (fdef.Features != null && fdef.Features.Assignable != FieldDefinitionFeaturesAssignable_DD.No
						&& (fdef.SubType == null || fdef.SubType.Find(FieldDefinition.Fields.Name, "_AssignedTo") == null))
					{
						FieldDefinition assigned = codeGen.NewField("_AssignedTo", DataTypes.NestedRecord);
						assigned.ListType = SequenceTypes.ShortList;
						assigned.IsHidden = true;
						assigned.Advanced = new FieldDefinitionAdvanced(App);
						assigned.Advanced.OverrideTypeName = "_AssignedTo";
						codeGen.AddField(assigned, codeGen.NewField("Role", DataTypes.ShortString), null);
						codeGen.AddField(assigned, codeGen.NewLinkField("User", "/Users"), null);
						codeGen.AddField(assigned, codeGen.NewLinkField("OrigUser", "/Users"), null);
						codeGen.AddField(assigned, codeGen.NewField("Stage", DataTypes.ShortString), null);
						codeGen.AddField(assigned, codeGen.NewField("Suspended", DataTypes.Boolean), null);
						codeGen.AddField(fdef, assigned, null);
					}

					AddAssignments(fdef.SubType);
				}
			}

			/// <summary>
			/// Copies the type level features of the definition (RSS, mapping and chart views) onto
			/// the generated type.
			/// </summary>
			private void AddFeatures(BribeNia.DbFramework.Schema.Application appObj, FieldDefinitionPath xpath, FieldDefinition fdef, Instance ctype)
			{
				FieldDefinitionFeatures features = fdef.Features;
				if (features == null || !(features.SupportRSS || features.ShowMap || features.ShowCharts))
					return;

				Instance tf = new Instance(codeConfig, typeof(ZenriNex.Schema.ComplexType.TypeFeatures));

				if (features.SupportRSS)
				{
					tf.SetField("SupportsRSS", true);
					tf.SetField("RSSChannelTitle", string.IsNullOrEmpty(fdef.Title) ? fdef.Name : fdef.Title);
					tf.SetField("RSSCopyright", appObj.Copyright);
				}

				if (features.ShowMap && features.MapOptions != null)
				{
					FieldDefinitionFeaturesMapOptions map = features.MapOptions;
					tf.SetField("SupportsMapping", true);
					tf.SetField("MapAddress1", ZenriNex.Schema.GetForeignLinkFieldDisplay(map.AddressField1));
					tf.SetField("MapAddress2", ZenriNex.Schema.GetForeignLinkFieldDisplay(map.AddressField2));
					tf.SetField("MapAddress3", ZenriNex.Schema.GetForeignLinkFieldDisplay(map.AddressField3));
					tf.SetField("MapAddress4", ZenriNex.Schema.GetForeignLinkFieldDisplay(map.AddressField4));
					tf.SetField("MapAddress5", ZenriNex.Schema.GetForeignLinkFieldDisplay(map.AddressField5));
				}

				if (features.ShowCharts && features.ChartOptions != null)
				{
					Instance views = new Instance(codeConfig, typeof(ArrayList));
					foreach (FieldDefinitionFeaturesChartOptions chart in features.ChartOptions)
					{
						Instance cv = new Instance(codeConfig, typeof(ZenriNex.Schema.ComplexType.TypeFeatures.ChartView));
						cv.SetField("ChartType", chart.ChartType.ToString());
						cv.SetField("ShortName", chart.ShortName);
						cv.SetField("Caption", chart.Caption);
						cv.SetField("SubCaption", chart.SubCaption);
						cv.SetField("TitleField", ZenriNex.Schema.GetForeignLinkFieldDisplay(chart.TitleField));
						cv.SetField("TitleFormula", chart.TitleFormula);
						cv.SetField("ValueField", ZenriNex.Schema.GetForeignLinkFieldDisplay(chart.ValueField));
						cv.SetField("ValueFormula", chart.ValueFormula);
						views.References.Add(cv);
						views.Call("Add", cv.InternalInstanceName);
					}
					tf.References.Add(views);
					tf.SetEnumField("ChartViews", views.InternalInstanceName);
				}

				ctype.References.Add(tf);
				ctype.SetEnumField("Features", tf.InternalInstanceName);
			}
		}
	}
}
