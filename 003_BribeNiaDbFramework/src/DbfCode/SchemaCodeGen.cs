/*
 * Generates code-model instances that describe schema complex types, starting from field
 * definitions. CreateComplexType builds one Schema.ComplexType instance for a definition and
 * copies the definition's settings onto it as field assignments and statements. It calls
 * CreateField for each subfield, passing itself as the parent, and finally adds the finished type
 * to the parent schema's ElementDefinitions. Shared tables connect the pieces: ctypeLookup is
 * keyed by type name, ctypeLookupByPath and ctypeFixUps by definition path, and
 * fieldNameLookupByFieldDefPath by model-stripped path. The helper methods add index constraints
 * to the definition, resolve field links, choose a title field, build the composite list
 * configuration and check which modules are installed.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

using ZenriNex;
using System.CodeDom;
using System.Windows.Forms;

#endregion

namespace DbfCode
{
	public partial class CodeGen
	{
		#region Schema Gen

		public partial class SchemaCodeGen
		{
			/// <summary>
			/// Returns the instance for this definition, building it on first request. ctypes is
			/// incremented only when a new type is started, so a cached return leaves it unchanged.
			/// The definition itself is changed as well: it can gain constraints, an IsCalculated
			/// flag, a title flag and hidden subfields.
			/// </summary>
			public Instance CreateComplexType(BribeNia.DbFramework.Schema.Application appObj, Instance schemaParent, FieldDefinitionPath xpath, string path, FieldDefinition fdef, 
				ref int ctypes, bool isRoot)
			{
				// Holds the current definition path while this type is built; the constraint loop
				// below points it at each constraint and then puts it back.
				Utility.ActionSender.Tag = xpath;
				
				// Kept because path is overwritten with the type name further down, and the
				// name-lookup registration needs to know whether the caller passed an empty
				// prefix.
				string origPath = path;

				// A nested type's key joins the parent path and its name with no separator, so
				// "Order" plus "Line" gives "OrderLine"; the root's key is empty.
				string nextPath = (isRoot ? "" : path + fdef.Name);

				if (fdef.Advanced != null && !string.IsNullOrEmpty(fdef.Advanced.OverrideTypeName))
				{
					nextPath = fdef.Advanced.OverrideTypeName;
				}

				// The type is registered under its name before its subfields are created, so a
				// nested request for the same name returns this same instance even while it is
				// still being filled. A cached return applies none of the settings below.
				if (ctypeLookup.Contains(nextPath))
				{
					return (Instance) ctypeLookup[nextPath];
				}

				ctypes++;

				Instance ctype = null;

				// An instance already waiting in ctypeFixUps under this definition path is reused
				// and removed from that table, so it is consumed only once; otherwise a new
				// ComplexType instance is created.
				if (ctypeFixUps.ContainsKey(xpath.path))
				{
					ctype = ctypeFixUps[xpath.path];
					ctypeFixUps.Remove(xpath.path);
				}
				else
				{
					ctype = new Instance(codeConfig, typeof(Schema.ComplexType));
				}
				
				ctypeLookup[nextPath] = ctype;

				path = nextPath;

				// The same instance is also indexed by definition path, alongside the name index
				// used for the cache.
				ctypeLookupByPath[xpath.path] = ctype;


				// The root uses the definition's own name, and a nested type uses the joined path;
				// an override type name replaces either one.
				string ctypeName = isRoot ? fdef.Name : path;

				if (fdef.Advanced != null && !string.IsNullOrEmpty(fdef.Advanced.OverrideTypeName))
				{
					ctypeName = fdef.Advanced.OverrideTypeName;
				}

				if (fdef.Workflows != null && fdef.Workflows.Count > 0)
				{
					// Each internal name is followed by '|', so workflows Approve and Review give
					// "Approve|Review|".
					string wfList = "";
	
					foreach (FieldDefinitionWorkflows wf in fdef.Workflows)
					{
						wfList += wf.InternalName + "|";
					}

					ctype.SetField("WorkflowList", wfList);
				}

				if (fdef.Advanced != null && fdef.Advanced.FormHorizFields != 0)
				{
					ctype.SetField("FormHorizFields", fdef.Advanced.FormHorizFields);
				}

				if (fdef.FTRoute != null)
				{
					ctype.SetField("FTRoute", XmlSequence.ToJSON(fdef.FTRoute.ExportData(), null));
				}

				if (fdef.FTFormSettings != null)
				{
					// The form settings are wrapped in a one-element sequence that carries the
					// same schema and element name before being converted to JSON.
					XmlSequence fts = new XmlSequence();
					fts.Schema = fdef.FTFormSettings.ExportData().Schema;
					fts.SchemaElementName = fdef.FTFormSettings.ExportData().SchemaElementName;
					fts.Add(fdef.FTFormSettings.ExportData());
					ctype.SetField("FTConfig", XmlSequence.ToJSON(fts, null));
				}
				
				string fpath = RemoveModelOfPath(xpath.path);

				// Only types requested with an empty prefix record their generated name, keyed by
				// the definition path with its model part removed.
				if (origPath == "")
				{
					fieldNameLookupByFieldDefPath[fpath] = ctypeName;
				}


				// Each filter is encoded as its name, an optional "*" followed by role names
				// joined by '@', then "|", then one "field^op^value^special^" group per criterion,
				// then "|". For example, filter Open with criterion Status Equals 1 and an empty
				// special value gives "Open|Status^=^1^^|".
				if (fdef.Filters != null)
				{
					string filters = "";

					foreach (FieldDefinitionFilters filter in fdef.Filters)
					{
						filters += filter.Name;

						if (filter.DefaultIfRoles != null)
						{
							filters += "*";
							foreach (FieldDefinitionFiltersDefaultIfRoles role in filter.DefaultIfRoles)
							{
								// The role's display name is used, and the raw role link is used
								// when no display name is found.
								string n = ZenriNex.Schema.GetForeignLinkFieldDisplay(role.Role);
								if (string.IsNullOrEmpty(n)) n = role.Role;
								
								filters += n + "@";
							}
							// Removes the separator left after the last role, so
							// "Mine*Admin@User@" becomes "Mine*Admin@User".
							if (filters.EndsWith("@")) filters = filters.Trim(new char[] {'@'});
						}

						filters += "|";
						
						if (filter.ApplyByDefault)
						{
							ctype.SetField("DefaultFilterName", filter.Name);
						}

						// The index is added to fdef.Constraint, and the constraint block further
						// down reads that list, so indexes requested by filters are emitted
						// together with the declared constraints.
						if (filter.AddIndexes && filter.Criteria != null && filter.Criteria.Count > 0)
						{
							AddConstraint(fdef, filter.Criteria[1].Field);
						}

						if (filter.Criteria != null)
						{
							foreach (FieldDefinitionFiltersCriteria criteria in filter.Criteria)
							{
								string fn = ZenriNex.Schema.GetForeignLinkFieldDisplay(criteria.Field);

								filters += fn;
								filters += "^";
								
								// An operator outside these six appends nothing, which leaves an
								// empty operator slot such as "Status^^1^^".
								if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.Equals)
								{
									filters += "=";
								}
								else if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.GreaterThan)
								{
									filters += ">";
								}
								else if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.GreaterThanEquals)
								{
									filters += ">=";
								}
								else if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.LessThan)
								{
									filters += "<";
								}
								else if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.LessThanEquals)
								{
									filters += "<=";
								}
								else if (criteria.Operator == FieldDefinitionFiltersCriteriaOperator_DD.NotEquals)
								{
									filters += " != ";
								}

								filters += "^";
								filters += criteria.Value;

								filters += "^" + criteria.SpecialValue;

								filters += "^";
							}
						}

						filters += "|";
					}
				
					ctype.SetField("PresetFilters", filters);
				}

				// Links the type to its owning schema instance and sets a validated name and the
				// icon.
				ctype.SetEnumField("OwnerSchema", schemaParent.InternalInstanceName);
				ctype.SetField("Name", ValidateID(ctypeName));
				ctype.SetField("SmallIcon", fdef.Icon);

				if (!string.IsNullOrEmpty(fdef.FLBackLinks))
				{
					ctype.SetField("FLinkRefs", fdef.FLBackLinks);
				}

				if (fdef.Constraint != null)
				{
					// A statement template with placeholders for the three key fields, the unique
					// and deep flags, and the instance name ($2). The generated code copies any
					// existing Keys into a list, appends the new key and stores the list back as
					// an array.
					string ctxt = "{ Schema.ComplexType.KeyFieldConfig kf = new Schema.ComplexType.KeyFieldConfig(); kf.Field1 = \"$F1$\"; kf.Field2 = \"$F2$\"; kf.Field3 = \"$F3$\"; kf.Unique = $UNIQUE$; kf.Deep = $DEEP$; System.Collections.Generic.List<Schema.ComplexType.KeyFieldConfig> list = new System.Collections.Generic.List<Schema.ComplexType.KeyFieldConfig>(); if ($2.Keys!=null) foreach (Schema.ComplexType.KeyFieldConfig k in $2.Keys) list.Add(k); list.Add(kf); $2.Keys = list.ToArray(); }";

					foreach (FieldDefinitionConstraint c in fdef.Constraint)
					{
						string s = ctxt;


						// The previous tag is saved so it can be restored once this constraint's
						// substitutions are done.
						object o = Utility.ActionSender.Tag;
						
						Utility.ActionSender.Tag = xpath.Constraint(FieldDefinitionConstraint.Fields.ID, c.ID).GetPath();

						// Unique sets only the unique flag and DeepQueryIndex sets only the deep
						// flag; any other constraint type, such as a plain Index, gives false for
						// both.
						s = s.Replace("$UNIQUE$", c.ConstraintType == ConstraintTypes.Unique ? "true" : "false");
						s = s.Replace("$DEEP$", c.ConstraintType == ConstraintTypes.DeepQueryIndex ? "true" : "false");

						// An empty link gives an empty field name, so unused key slots become
						// empty strings; a link that names no subfield throws instead.
						s = s.Replace("$F1$", GetFieldNameFromLink(fdef, fieldNameLookupByFieldDefPath, c.Field1));
						s = s.Replace("$F2$", GetFieldNameFromLink(fdef, fieldNameLookupByFieldDefPath, c.Field2));
						s = s.Replace("$F3$", GetFieldNameFromLink(fdef, fieldNameLookupByFieldDefPath, c.Field3));

						s = s.Replace("$2", ctype.InternalInstanceName);
						ctype.AddStatement(s);

						Utility.ActionSender.Tag = o;
					}
				}

				if (fdef.Advanced != null && fdef.Advanced.OverridePageSize > 0)
				{
					ctype.SetField("TypicalPageSize", fdef.Advanced.OverridePageSize);
				}

				if (fdef.Advanced != null && fdef.Advanced.FormLayoutStyle == FieldDefinitionAdvancedFormLayoutStyle_DD.SideLabelsSingleCol)
				{
					ctype.SetEnumField("FormLayoutStyle", "ZenriNex.Schema.ComplexType.FormLayoutStyles.SideLabelsSingleCol");
				}

				if (fdef.Advanced != null && fdef.Advanced.SpecialView == FieldDefinitionAdvancedSpecialView_DD.GetsBackLinks)
				{
					ctype.SetEnumField("VirtualView", "ZenriNex.Schema.ComplexType.VirtualViewType.ShowingBackLinksToParent");

					// The back-link field's path is compiled and its last step is reduced to ID
					// predicates. That path is then looked up to get the type name and field name
					// stored as the view parameters.
					CPathExpression pathToParentComplexType = CPathExpression.Compile(ZenriNex.Schema.GetForeignLinkFieldPath(fdef.Advanced.SpecialViewFieldName));

					pathToParentComplexType.GetLastPathItem().LeaveOnlyIDPredicates();

					string vp = "", vpf = "";

					LookupCTypeByFieldDefPath(pathToParentComplexType.ToString(), out vp, out vpf);

					ctype.SetField("VVTypeParam", vp);
					ctype.SetField("VVTypeFieldParam", vpf);
				}

				if ((fdef.Advanced != null) && (fdef.Advanced.ExternalData != null) && (fdef.Advanced.ExternalData.Count > 0))
				{
					// Each entry whose required modules are all installed sets the same two
					// fields, so with several such entries the last one's values are set last.
					foreach (FieldDefinitionAdvancedExternalData extDatSpec in fdef.Advanced.ExternalData)
					{
						// only include the external loading code when the required modules are installed

						if (CheckSelectedModule(extDatSpec.RequiredModules))
						{
							if (!string.IsNullOrEmpty(extDatSpec.ExternalDataSource))
							{
								string tHandler = BusinessRulesGen.HandlerToCodeAdapterRef(this.App, ZenriNex.Schema.GetForeignLinkFieldDisplay(extDatSpec.ExternalDataSource), ZenriNex.Schema.GetForeignLinkFieldPath(extDatSpec.InitializationHandler));
								ctype.SetField("ExternalDataSource", tHandler);
							}

							if (!string.IsNullOrEmpty(extDatSpec.AccessScript))
							{
								ctype.SetField("ExternalDataSourceAccessScript", extDatSpec.AccessScript);
							}
						}
					}
				}

				if (fdef.DataType == DataTypes.Folder)
				{
					// The definition is changed here, so anything that reads fdef afterwards sees
					// a folder as calculated.
					fdef.IsCalculated = true;
				}

				ctype.SetLocalizedField("Description", fdef.Description);

				if (!string.IsNullOrEmpty(fdef.Title))
				{
					ctype.SetLocalizedField("Title", fdef.Title);
				}
				else
				{
					// Falls back to the definition name when no title is given.
					ctype.SetLocalizedField("Title", fdef.Name);
				}

				if (fdef.Features != null)
				{
					ctype.SetField("ShowCountFilter", fdef.Features.ShowCountFilter);
				}
				
				if (fdef.Features != null)
				{
					ctype.SetField("LiveUpdates", fdef.Features.RealTimeUpdates);
				}

				if (fdef.Features != null && fdef.Features.ShowMap && fdef.Features.MapOptions != null && fdef.Features.MapOptions.SetCurrentLocation)
				{
					ctype.SetField("SetCurrLoc", true);
				}

				if ((fdef.Features != null) && (fdef.Features.AssignmentOptions != null) && (!string.IsNullOrEmpty(fdef.Features.AssignmentOptions.EmailSubjectTemplate)))
				{
					ctype.SetField("AssignmentEmailSubject", fdef.Features.AssignmentOptions.EmailSubjectTemplate);
					ctype.SetField("AssignmentEmailBody", fdef.Features.AssignmentOptions.EmailBodyTemplate);
				}

				// Every type gets the same fixed names for its modified-date and modified-by
				// fields.
				ctype.SetField("ModifiedDateField", "_ModifiedDate");
				ctype.SetField("ModifiedByField", "_ModifiedBy");

				if (fdef.Advanced != null && fdef.Advanced.WebModeCache == CacheControl.Cache)
				{
					ctype.SetField("WebModeCacheControl", true);
				}

				if (fdef.Advanced != null && fdef.Advanced.AutoSubmit)
				{
					ctype.SetField("AutoSubmit", true);
				}

				if (fdef.Flags != null)
				{
					foreach (FieldDefinitionFlags flags in fdef.Flags)
					{
						// Only these four flag types change the instance; any other flag type is
						// ignored.
						switch (flags.FlagType)
						{
							case FlagTypes.DisallowUserCreate:
								ctype.SetField("CanUserCreate", false);
								break;
							case FlagTypes.DisallowUserDelete:
								ctype.SetField("CanUserDelete", false);
								break;
							case FlagTypes.DisallowUserEdit:
								ctype.SetField("CanUserEdit", false);
								break;
							case FlagTypes.KeepWithParent:
								ctype.SetField("Embedded", true);
								break;
						}
					}
				}

				
				// Each queued notification for this definition path becomes a Notification
				// instance that is added to a generated list. The type's Notifications field is
				// then given the list's name plus ".ToArray()" as expression text.
				if (notifiesByFieldPath.Contains(xpath.path))
				{
					List<ZenriNex.Schema.ComplexType.Notification> notifies =
						notifiesByFieldPath.GetList(xpath.path);

					
					Instance dyn = new Instance(codeConfig, "List<Schema.ComplexType.Notification>");
					
					foreach (ZenriNex.Schema.ComplexType.Notification n in notifies)
					{

						Instance nn = new Instance(codeConfig, typeof(Schema.ComplexType.Notification));

						nn.SetField("Name", n.Name);
						nn.SetField("Description", n.Description);
						nn.SetField("Title", n.Title);
						nn.SetField("Condition", n.Condition);


						dyn.References.Add(nn);
						dyn.Call("Add", nn.InternalInstanceName);
					}

					ctype.References.Add(dyn);
					ctype.SetEnumField("Notifications", dyn.InternalInstanceName + ".ToArray()");
				}
				

				if (fdef.Features != null && fdef.Features.CompositeList != null)
				{
					CreateCompositeList(fdef, ctype);					
				}

				// The lookup is keyed by the type name computed above, and the flag text is
				// appended to the instance's existing InternalFlags value.
				if (ReminderCTypeFlag.Contains(path))
				{
					ctype.SetEnumField("InternalFlags", ctype.InternalInstanceName + ".InternalFlags + \"|ReminderParent|\"");
				}

				AddFeatures(appObj, xpath, fdef, ctype);

				if (fdef.RowRenditions != null && fdef.RowRenditions.Count > 0)
				{
					Instance rr = CreateConditionalFormattingList(codeConfig, fdef.RowRenditions);
					ctype.References.Add(rr);
					ctype.SetEnumField("Formatting", rr.InternalInstanceName + ".ToArray()");
				}
				
				// Tracks whether a subfield is named exactly "ID"; if none is, a hidden ID field
				// is created after the subfield loop.
				bool hasID = false;
				
				if (fdef.SubType != null)
				{
					bool foundTitle = false;
					FieldDefinition foundField = null;
					
					// If several subfields are marked as title, the last one is the one kept.
					foreach (FieldDefinition sf in fdef.SubType)
					{
						if (sf.IsTitle)
						{
							foundField = sf;
							foundTitle = true;
						}
					}
					
					if (!foundTitle)
					{
						// A title is picked automatically only for list types; a single-item type
						// without a marked title stays without one.
						if (fdef.ListType != SequenceTypes.SingleItem)
						{
							SynthesizeTitleField(fdef, ref foundTitle, ref foundField);
						}
					}
					
					foreach (FieldDefinition sf in fdef.SubType)
					{
						// A subfield whose required modules are not installed is still generated,
						// but it is marked hidden in the model.
						if (!CheckSelectedModule(sf.RequiredModules))
						{
							sf.IsHidden = true;
						}
						
						FieldDefinitionPath subfittedpath = null;
						
						// For the root, the last step of the path keeps only an ID predicate for
						// this subfield instead of gaining a SubType step.
						if (isRoot)
						{
							CPathExpression pe = CPathExpression.Compile(xpath.GetPath());
							
							pe.GetLastPathItem().ClearPredicates();
							pe.GetLastPathItem().GetPredicate().AddPredicate("ID", sf.ID);
							
							subfittedpath = new FieldDefinitionPath();
							subfittedpath.SetPath(pe.ToString());
						}
						else
						{
							subfittedpath = xpath.SubType(FieldDefinition.Fields.ID, sf.ID);
						}
						
						// Each subfield is created with this type's name as its path prefix and
						// this definition as its parent.
						Instance forms = CreateField(appObj, schemaParent, subfittedpath, path, ctype, sf, ref ctypes, fdef);
						
						ctype.CallAddDictionary("Fields", sf.Name, forms);

						if (sf.Name == "ID") hasID = true;
					}

					// This runs after every subfield is created. An action condition of the form
					// name=value must name a subfield of the acting field, unless it starts with
					// "=" or contains "#input" or "&path". Spaces and '!' are trimmed from the
					// name, so "!Done=true" checks for Done and "Priority=High" checks for
					// Priority.
					foreach (FieldDefinition sf in fdef.SubType)
					{
						if (sf.TypeServicesActions != null && sf.TypeServicesActions.Count > 0)
						{
							foreach (FieldDefinitionTypeServicesActions ts in sf.TypeServicesActions)
							{
								if (!string.IsNullOrEmpty(ts.Condition) && !ts.Condition.StartsWith("=") &&
									!ts.Condition.Contains("#input") && !ts.Condition.Contains("&path") && ts.Condition.Split('=').Length > 1 )
								{
									string targetFieldName = ts.Condition.Split('=')[0].Trim();

									targetFieldName = targetFieldName.Trim(new char[]{'!'});

									foundField = sf.SubType.Find(FieldDefinition.Fields.Name, targetFieldName);

									if (foundField == null)
									{
										throw new ApplicationException("The condition on an action in field '" + sf.Name + "' references a field '" + targetFieldName + "' that cannot be found.");
									}
								}
							}
						}
					}
				}

				if (!hasID)
				{
					// The added ID field gets a fresh GUID as its definition ID, a default
					// expression that generates a new GUID, and a hidden short-string type.
					FieldDefinition id = new FieldDefinition(this.App);

					id.Name = "ID";
					id.ID = System.Guid.NewGuid().ToString();
					id.DefaultValue = "=Guid.NewGuid()";
					id.IsHidden = true;


					id.DataType = DataTypes.ShortString;

					Instance forms = CreateField(appObj, schemaParent, xpath.SubType(FieldDefinition.Fields.ID, id.ID), path, ctype, id, ref ctypes, fdef);

					ctype.CallAddDictionary("Fields", id.Name, forms);
				}

				// By this point a field named ID exists, either declared or added just above, so
				// it is used as the primary key.
				ctype.SetField("PrimaryKey.Field1", "ID");
				
				if (fdef.Advanced != null)
				{
					ctype.SetField("DoNotSearchIndex", fdef.Advanced.ExcludeFromSearchIndex);
				}
					
				if (fdef.DerivesFrom != null)
				{
					Instance list = new Instance(codeConfig, "List<string>");

					foreach (FieldDefinitionDerivesFrom dfrom in fdef.DerivesFrom)
					{
						// Each base type must resolve to an instance, otherwise generation stops.
						// The derivation list stores each base instance's Name expression.
						Instance dctype = GetCTypeFromPath(ZenriNex.Schema.GetForeignLinkFieldPath(dfrom.Inherits), null);

						if (dctype == null)
						{
							throw new ApplicationException("The type " + fdef.Name + " derives from " + ZenriNex.Schema.GetForeignLinkFieldDisplay(dfrom.Inherits) + " which cannot be found in this model. Has it been deleted?");
						}

						list.References.Add(dctype);
						list.Call("Add", dctype.InternalInstanceName + ".Name");
					}
					
					ctype.References.Add(list);
					ctype.SetEnumField("Derivation", list.InternalInstanceName + ".ToArray()");
				}
				
				// Registration comes last, after all fields exist. A cached early return skips
				// this step, so each type name is registered once by this method.
				schemaParent.CallAddDictionary("ElementDefinitions", ctype.Name, ctype);

				return ctype;
			}

			/// <summary>
			/// Adds a plain, non-deep index.
			/// </summary>
			private void AddConstraint(FieldDefinition fdef, string fieldName)
			{
				AddConstraint(fdef, fieldName, false);
			}

			/// <summary>
			/// Creates the constraint list when there is none. It returns without changes if any
			/// existing constraint's first field already displays as fieldName. Otherwise it
			/// appends an index grouped as "Filter_" plus the name, so Status gives
			/// "Filter_Status".
			/// </summary>
			private void AddConstraint(FieldDefinition fdef, string fieldName, bool deep)
			{
				if (fdef.Constraint == null)
				{
					fdef.Constraint = new FieldDefinitionConstraintSequence(this.App);
				}
				else
				{
					foreach (FieldDefinitionConstraint c in fdef.Constraint)
					{
						if (ZenriNex.Schema.GetForeignLinkFieldDisplay(c.Field1) == fieldName)
						{
							return;
						}
					}
				}

				
				FieldDefinitionConstraint c2 = new FieldDefinitionConstraint(this.App);

				c2.GroupName = "Filter_" + fieldName;

				c2.ConstraintType = deep ? ConstraintTypes.DeepQueryIndex : ConstraintTypes.Index;
				c2.Field1 = fieldName;

				fdef.Constraint.Add(c2);
			}

			/// <summary>
			/// Uses the link's display name, or the raw link when it has no display name, and
			/// returns that name only if it is a subfield of fdef; an empty link returns "", and an
			/// unknown name throws.
			/// </summary>
			private string GetFieldNameFromLink(FieldDefinition fdef, Hashtable fieldNameLookupByFieldDefPath, string fieldLink)
			{
				if (string.IsNullOrEmpty(fieldLink))
				{
					return "";
				}
				
				string fieldName = ZenriNex.Schema.GetForeignLinkFieldDisplay(fieldLink);
				
				if (string.IsNullOrEmpty(fieldName))
				{
					fieldName = fieldLink;
				}

				if (fdef.SubType != null && fdef.SubType.Find(FieldDefinition.Fields.Name, fieldName) != null)
				{
					return fieldName;
				}
				else
				{
					throw new ApplicationException("The field reference '" + fieldName + "' no longer exists");
				}
			}

			/// <summary>
			/// Marks the first suitable subfield as title and reports it through the ref
			/// parameters. When neither pass finds one, both ref values keep what the caller passed
			/// in.
			/// </summary>
			internal static void SynthesizeTitleField(FieldDefinition fdef, ref bool foundTitle, ref FieldDefinition foundField)
			{
				// first preference: short string or date, when not hidden and without lookups

				foreach (FieldDefinition sf in fdef.SubType)
				{
					if (!sf.IsHidden && sf.Dropdown == null && string.IsNullOrEmpty(sf.DropdownList) && (sf.DataType == DataTypes.ShortString || sf.DataType == DataTypes.DateTime))
					{
						sf.IsTitle = true;
						foundTitle = true;
						foundField = sf;
						break;
					}
				}

				// second preference: short string with lookup (i.e.: foreign key) if not hidden

				if (!foundTitle)
				{
					foreach (FieldDefinition sf in fdef.SubType)
					{
						if (!sf.IsHidden && sf.DataType == DataTypes.ShortString)
						{
							if (sf.Dropdown != null || !string.IsNullOrEmpty(sf.DropdownList))
							{
								sf.IsTitle = true;
								foundField = sf;
								foundTitle = true;
								break;
							}
						}
					}
				}
			}


			/// <summary>
			/// Builds a CompositeListConfig instance with the index setting, one Source per
			/// configured source and optional calculated fields, then assigns it to the type's
			/// CompositeListControl field.
			/// </summary>
			private void CreateCompositeList(FieldDefinition fdef, Instance ins)
			{
				Instance cfg = new Instance(codeConfig, typeof(Schema.ComplexType.CompositeListConfig));

				FieldDefinitionFeaturesCompositeList cmpList = fdef.Features.CompositeList;


				cfg.SetField("ShowIndex", cmpList.IndexField);

				Instance iContrListSrc = new Instance(codeConfig, "List<Schema.ComplexType.CompositeListConfig.Source>");

				foreach (FieldDefinitionFeaturesCompositeListSource src in cmpList.Source)
				{
					Instance cfgSrc = new Instance(codeConfig, typeof(Schema.ComplexType.CompositeListConfig.Source));
					string loadFieldPath = ZenriNex.Schema.GetForeignLinkFieldPath(src.Root);
					// When no type is known for the root's path, the root link's display name is
					// used as the root field.
					string fn = LookupCTypeByFieldDefPath(loadFieldPath);
					string rootFieldName = null;

					if (fn == null)
					{
						rootFieldName = ZenriNex.Schema.GetForeignLinkFieldDisplay(src.Root);
					}
					else
					{
						rootFieldName = fn;
					}

					
					cfgSrc.SetField("RootField", rootFieldName);
						
					if (!string.IsNullOrEmpty(src.SubField))
					{
						string subtypeFieldName = ZenriNex.Schema.GetForeignLinkFieldDisplay(src.SubField);

						cfgSrc.SetField("SubType", subtypeFieldName);
					}


					if (src.FieldList != null)
					{
						// Field mappings are gathered into a generated list, and that list's array
						// is assigned to the source's SubField.
						Instance iContrListSrcFieldItems = new Instance(codeConfig, "List<Schema.ComplexType.CompositeListConfig.Source.Field>");

						foreach (FieldDefinitionFeaturesCompositeListSourceFieldList fldmap in src.FieldList)
						{
							Instance hread = new Instance(codeConfig, typeof(Schema.ComplexType.CompositeListConfig.Source.Field));

							hread.SetField("FieldID", ZenriNex.Schema.GetForeignLinkFieldDisplay(fldmap.Field));
							hread.SetField("TargetFieldID", ZenriNex.Schema.GetForeignLinkFieldDisplay(fldmap.TargetField));
							hread.SetField("Continue", fldmap.Continue);

							iContrListSrcFieldItems.Call("Add", hread);
						}
						
						
						cfgSrc.References.Add(iContrListSrcFieldItems);
						cfgSrc.SetEnumField("SubField", iContrListSrcFieldItems.InternalInstanceName + ".ToArray()");

					}

					iContrListSrc.Call("Add", cfgSrc);
				}


				if (cmpList.Calculations != null)
				{
					Instance iCalcSrc = new Instance(codeConfig, "List<Schema.ComplexType.CompositeListConfig.CalculatedField>");

					foreach (FieldDefinitionFeaturesCompositeListCalculations c2 in cmpList.Calculations)
					{
						Instance cfgCalc = new Instance(codeConfig, typeof(Schema.ComplexType.CompositeListConfig.CalculatedField));

						cfgCalc.SetField("Formula", c2.Formula);
						cfgCalc.SetField("TargetFieldID", ZenriNex.Schema.GetForeignLinkFieldDisplay(c2.TargetField));

						iCalcSrc.Call("Add", cfgCalc);
					}

					
					cfg.References.Add(iCalcSrc);

				    cfg.SetEnumField("Calculations", iCalcSrc.InternalInstanceName + ".ToArray()");
				}
				
				cfg.References.Add(iContrListSrc);
				cfg.SetEnumField("Sources", iContrListSrc.InternalInstanceName + ".ToArray()");

				ins.SetField("CompositeListControl", cfg);
			}
			
			/// <summary>
			/// Returns true for a null or empty list; otherwise every required edition's display
			/// name must be in InstalledModules, and the first one missing returns false.
			/// </summary>
			internal bool CheckSelectedModule(FeatureModuleListSequence fmods)
			{
				if (fmods != null)
				{
					foreach (FeatureModuleList fml in fmods)
					{
						if (!InstalledModules.Contains(ZenriNex.Schema.GetForeignLinkFieldDisplay(fml.EditionRef)))
						{
							return false;
						}
					}
				}
				
				return true;
			}
		}

		#endregion
	}
}
