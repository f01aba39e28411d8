/*
 * Builds code-generation descriptions of schema elements from field definitions. CreateField turns
 * one field definition into an Instance describing an ElementField. It sets identity, display and
 * role settings, then takes one of three branches: an inline sub-field list becomes a new complex
 * type through CreateComplexType, a named or overridden nested record points at an existing
 * complex type, and anything else becomes a primitive field with a mapped data type. Along the way
 * it shares state with the rest of SchemaCodeGen: the FieldPos counter, the two path-keyed lookup
 * dictionaries, ActionSender.Tag and the application's role list. SetUpCTypeNames passes a type
 * name to GetCTypeFromPath for each field path, while CreateField later calls GetCTypeFromPath
 * with a null name and fails if the result has no name.
 */
using System;
using System.Collections.Generic;
using static Radeo.Utilities.Utility;
using ObleRen;
using ObleRen.BizScript;
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;
using FieldDefinition = BribeNia.DbFramework.Schema.FieldDefinition;
using static BribeNia.DbFramework.Schema.PathBuilder;
using System.Xml;
using Xml = System.Xml;
using System.IO;




using static ObleRen.BizScript.QueryExpressions;




namespace DbfCode
{
    public partial class CodeGen
    {
        public partial class SchemaCodeGen
        {
            /// <summary>
            /// Walks a field tree recursively and registers a complex type name for each field
            /// path. A field's name is the prefix plus the field name unless an override type name
            /// is set. For example, prefix "Order" with field "Line" gives "OrderLine", and a
            /// sub-field "Item" under it gives "OrderLineItem". An override name replaces the whole
            /// name and becomes the prefix for that field's children.
            /// </summary>
            private void SetUpCTypeNames(string prefix, FieldDefinitionSequence fields, FieldDefinitionPath fieldPath)
            {
                // A null sequence means the field has no sub-fields, which ends the recursion.
                if (fields == null)
                    return;

                foreach (FieldDefinition field in fields)
                {
                    string fieldCType = prefix + field.Name;
                    if (field.Advanced != null && !string.IsNullOrEmpty(field.Advanced.OverrideTypeName))
                        fieldCType = field.Advanced.OverrideTypeName;

                    // The path is narrowed to this field by its ID, and the computed name is
                    // passed with it so that later lookups by the same path can find the name.
                    GetCTypeFromPath(fieldPath.Where(FieldDefinition.Fields.ID, field.ID).GetPath(), fieldCType);
                    // Children are handled with this field's type name as their prefix and a path
                    // extended into its SubType.
                    if (field.SubType != null)
                        SetUpCTypeNames(fieldCType, field.SubType, fieldPath.Where(FieldDefinition.Fields.ID, field.ID).SubType());
                }
            }

            /// <summary>
            /// Copies each conditional formatting setting onto a new ConditionalFormatting
            /// instance. The strikethrough properties on the source map to the FontStrikeOut fields
            /// on the target.
            /// </summary>
            public static CodeGen.Instance CreateFieldFormatting(Config config, ConditionalFormatting format)
            {
                CodeGen.Instance inst = new Instance(config, typeof(ZenriNex.Schema.ElementField.ConditionalFormatting));
                inst.SetField("Condition", format.Condition);
                inst.SetField("ApplyFontBold", format.ApplyFontBold);
                inst.SetField("ApplyFontItalics", format.ApplyFontItalics);
                inst.SetField("ApplyFontStrikeOut", format.ApplyStrikethrough);
                inst.SetField("ApplyFontColor", format.ApplyFontColor);
                inst.SetField("ApplyBackgroundColor", format.ApplyBackgroundColor);
                inst.SetField("SetFontBold", format.SetFontBold);
                inst.SetField("SetFontItalics", format.SetFontItalics);
                inst.SetField("SetFontStrikeOut", format.SetFontStrikethrough);
                inst.SetField("SetFontColor", format.SetFontColor);
                inst.SetField("SetBackgroundColor", format.SetBackgroundColor);
                return inst;
            }

            /// <summary>
            /// Produces the ElementField instance for one field definition of ownerType. It may add
            /// roles to appObj, add statements or calls to ownerType, and advance FieldPos. ctypes
            /// is passed by reference only to CreateComplexType. parentField must be non-null
            /// whenever the field has a VisibleCondition, because its SubType is used to check the
            /// condition.
            /// </summary>
            public CodeGen.Instance /*ElementField*/ CreateField(
                BribeNia.DbFramework.Schema.Application appObj, 
                CodeGen.Instance /*Schema*/ schema, 
                FieldDefinitionPath xpath, 
                string path, 
                CodeGen.Instance /*Instance*/ ownerType, 
                FieldDefinition fdef, ref int ctypes, FieldDefinition parentField)
            {
                CodeGen.Instance field = new Instance(codeConfig, typeof(ZenriNex.Schema.ElementField));

                // SetEnumField takes code text, here an instance name. Elsewhere it takes an enum
                // member or a typeof expression. SetField takes plain values.
                field.SetEnumField("Parent", ownerType.InternalInstanceName);
                // ValidateID throws before anything else is recorded if the name cannot serve as
                // an identifier.
                field.SetField("ID", ValidateID(fdef.Name));
                field.SetField("SmallIcon", fdef.Icon);
                field.SetField("Special", fdef.Special);
                // Title falls back to the field name, so every field gets a localized title.
                if (!string.IsNullOrEmpty(fdef.Description))
                    field.SetLocalizedField("Description", fdef.Description);
                if (!string.IsNullOrEmpty(fdef.Title))
                    field.SetLocalizedField("Title", fdef.Title);
                else
                    field.SetLocalizedField("Title", fdef.Name);

                // Records the path currently being generated on the shared ActionSender.Tag.
                ActionSender.Tag = xpath;

                // Both lookups are keyed by the path from the first "/Field[" onward, so entries
                // do not depend on the model segment in front of it.
                string cleanedUpFieldPath = RemoveModelOfPath(xpath.path);
                fieldNameLookupByFieldDefPath[cleanedUpFieldPath] = fdef.Name;
                fieldParentLookupByFieldDefPath[cleanedUpFieldPath] = ownerType.Name;
                // ctype stays empty unless a branch below fills it. The primitive branch turns an
                // empty value into "string".
                string ctype = "";
                string specialFormat = null;

                // Only these three display levels set a priority. Any other level leaves
                // DisplayPriority unset.
                if (fdef.DisplayLevel == DisplayWhenType.Summary)
                    field.SetEnumField("DisplayPriority", "Schema.ElementField.DisplayPriorities.Primary");
                else if (fdef.DisplayLevel == DisplayWhenType.Detail)
                    field.SetEnumField("DisplayPriority", "Schema.ElementField.DisplayPriorities.Secondary");
                else if (fdef.DisplayLevel == DisplayWhenType.SummaryOnly)
                    field.SetEnumField("DisplayPriority", "Schema.ElementField.DisplayPriorities.PrimaryOnly");

                // For required roles, builds a default role named "_<owner>_<field>". It has a
                // DisableIfPresent entry for each required role and a Deny permission on this
                // field and its descendents. The role list is written to ReqRoles either way.
                if (fdef.RequiredRoles != null && fdef.RequiredRoles.Count > 0)
                {
                    // Role display names are made into IDs and joined with '|'. For roles A and B,
                    // the loop builds "A|B|" and the Trim below leaves "A|B".
                    string reqRoles = "";

                    // The application's role sequence is created on first use so roles can be
                    // added to it.
                    if (appObj.Role == null)
                        appObj.Role = new ApplicationRoleSequence(App);

                    ApplicationRole defRole = new BribeNia.DbFramework.Schema.ApplicationRole(App);
                    defRole.Name = "_" + ownerType.InternalInstanceName + "_" + fdef.Name;
                    defRole.IsDefault = true;
                    defRole.DisableIfPresent = new ApplicationRoleDisableIfPresentSequence(App);

                    bool writeRoleDef = false;
                    foreach (FieldDefinitionRequiredRoles role in fdef.RequiredRoles)
                    {
                        ApplicationRoleDisableIfPresent disW = new ApplicationRoleDisableIfPresent(App);
                        disW.Role = role.Role;
                        defRole.DisableIfPresent.Add(disW);
                        // A single Secure entry is enough to mark the role for writing.
                        if (role.Secure)
                            writeRoleDef = true;
                        reqRoles += Functions.MakeID(null, ZenriNex.Schema.GetForeignLinkFieldDisplay(role.Role)) + "|";
                    }
                    BribeNia.DbFramework.Schema.Permission perm = new BribeNia.DbFramework.Schema.Permission(App);
                    perm.Field = ZenriNex.Schema.MakeForeignLinkField(fdef.Name, xpath.path);
                    perm.ApplyDescendents = true;
                    perm.CreateAccess = true;
                    perm.DeleteAccess = true;
                    perm.EditAccess = true;
                    perm.ReadAccess = true;
                    perm.PermissionType = BribeNia.DbFramework.Schema.PermissionType.Deny;

                    defRole.Permission = new PermissionSequence(App);
                    defRole.Permission.Add(perm);
                    // The role is added only when at least one required role is Secure and the
                    // field has sub-fields. Otherwise it is built and dropped, and only ReqRoles
                    // is emitted.
                    if (fdef.SubType != null && fdef.SubType.Count > 0 && writeRoleDef)
                        appObj.Role.Add(defRole);

                    field.SetField("ReqRoles", reqRoles.Trim('|'));
                }

                // Each field takes the current FieldPos and the counter then advances by 10, so
                // fields created one after another are 10 apart in Position.
                field.SetField("Position", FieldPos);
                if (!string.IsNullOrEmpty(fdef.Expression))
                    field.SetField("Formula", fdef.Expression);
                if (!string.IsNullOrEmpty(fdef.FormatString))
                    field.SetField("FormatString", fdef.FormatString);
                FieldPos += 10;


                // The same custom class is used for both viewing and editing.
                if (!string.IsNullOrEmpty(fdef.CustomFieldViewer))
                {
                    field.SetField("FieldViewerClass", ZenriNex.Schema.GetForeignLinkFieldDisplay(fdef.CustomFieldViewer));
                    field.SetField("FieldEditorClass", ZenriNex.Schema.GetForeignLinkFieldDisplay(fdef.CustomFieldViewer));
                }

                bool isChildComplexType = false;

                // Field IDs found in tagDatabaseFields are marked as tag lists tied to the
                // "AssociatedTags" field.
                if (tagDatabaseFields.Contains(fdef.ID))
                {
                    field.SetField("IsTagList", true);
                    field.SetField("AssociatedTagsField", "AssociatedTags");
                }
                // Folder fields are always calculated. This changes the definition object itself,
                // not only the generated output.
                if (fdef.DataType == DataTypes.Folder)
                {
                    fdef.IsCalculated = true;
                }
                field.SetEnumField("IsCalculated", fdef.IsCalculated ? "true" : "false");
                field.SetField("SystemField", fdef._SysField);

                // The condition is checked against the sibling fields under the parent before it
                // is emitted. The complex branches below replace it with "False" when the field is
                // hidden.
                if (!string.IsNullOrEmpty(fdef.VisibleCondition))
                {
                    ValidateVisibleCondition(fdef, parentField.SubType);
                    field.SetField("VisibleCondition", fdef.VisibleCondition);
                }

                // This first flag pass applies to every kind of field. The primitive branch runs a
                // second pass with more flags, and the flags that appear in both set the same
                // value twice.
                bool makeRoleOnlyForAdmin = false;
                if (fdef.ListType == SequenceTypes.ShortList)
                    field.SetField("Embedded", true);
                if (fdef.Flags != null)
                    foreach (FieldDefinitionFlags flag in fdef.Flags)
                    {
                        switch (flag.FlagType)
                        {
                            case FlagTypes.HideIfUnset:
                                field.SetField("HideIfUnset", true);
                                break;
                            case FlagTypes.KeepWithParent:
                                field.SetField("Embedded", true);
                                break;
                            case FlagTypes.StoreEncrypted:
                                field.SetField("Encrypt", true);
                                break;
                            case FlagTypes.AdminEditOnly:
                                field.SetField("EditAdminOnly", true);
                                break;
                            case FlagTypes.MobileOnly:
                                field.SetField("MobileOnly", true);
                                break;
                            case FlagTypes.DesktopOnly:
                                field.SetField("DesktopOnly", true);
                                break;
                            case FlagTypes.AdminOnly:
                                field.SetField("AdminOnly", true);
                                break;
                            // AdminOnlySecure also asks for a deny role, which is built below only
                            // for nested records.
                            case FlagTypes.AdminOnlySecure:
                                field.SetField("AdminOnly", true);
                                makeRoleOnlyForAdmin = true;
                                break;
                        }
                    }

                // For a secure admin-only nested record, builds a default role named
                // "_<owner>_<field>_AdminOnly" that denies every access type to the field and its
                // descendents. It is added only when the field has sub-fields.
                if (makeRoleOnlyForAdmin && fdef.DataType == DataTypes.NestedRecord)
                {
                    if (appObj.Role == null)
                        appObj.Role = new ApplicationRoleSequence(App);

                    ApplicationRole defRole = new BribeNia.DbFramework.Schema.ApplicationRole(App);
                    defRole.Name = "_" + ownerType.InternalInstanceName + "_" + fdef.Name + "_AdminOnly";
                    defRole.IsDefault = true;

                    BribeNia.DbFramework.Schema.Permission perm = new BribeNia.DbFramework.Schema.Permission(App);
                    perm.Field = ZenriNex.Schema.MakeForeignLinkField(fdef.Name, xpath.path);
                    perm.ApplyDescendents = true;
                    perm.CreateAccess = true;
                    perm.DeleteAccess = true;
                    perm.EditAccess = true;
                    perm.ReadAccess = true;
                    perm.PermissionType = BribeNia.DbFramework.Schema.PermissionType.Deny;

                    defRole.Permission = new PermissionSequence(App);
                    defRole.Permission.Add(perm);
                    if (fdef.SubType != null && fdef.SubType.Count > 0)
                        appObj.Role.Add(defRole);

                }

                // OverrideMaxColumns is written as a double whenever Advanced settings exist,
                // whatever its value.
                if (fdef.Advanced != null)
                {
                    field.SetField("OverrideMaxColumns", (double)fdef.Advanced.OverrideMaxColumns);
                    field.SetField("OverrideListFontSize", fdef.Advanced.ListFontSize);
                }

                // Assignable fields notify by default. Notification is left off only when
                // assignment options exist and Notify is false.
                if (fdef.Features != null && fdef.Features.Assignable != FieldDefinitionFeaturesAssignable_DD.No)
                {
                    if (fdef.Features.AssignmentOptions == null ||
                        fdef.Features.AssignmentOptions.Notify)
                        field.SetField("AssignmentNotify", true);
                }
                // Change management is emitted only when version workflow is on and an authorizing
                // role is given. The value is that role's display form.
                if (fdef.Features != null && fdef.Features.SupportsVersionWorkflow &&
                    fdef.Features.VersionWorkflowSettings != null &&
                    fdef.Features.VersionWorkflowSettings.RoleToAuthorize != null)
                    field.SetField("UnderChangeManagement", ZenriNex.Schema.GetForeignLinkFieldDisplay(fdef.Features.VersionWorkflowSettings.RoleToAuthorize));

                // Inline sub-fields become a new complex type. It is added to References so it is
                // emitted with the field, and its generated name is used as ComplexType.
                if (fdef.SubType != null && fdef.SubType.Count > 0)
                {
                    Instance ctype1 = CreateComplexType(appObj, schema, xpath, path, fdef, ref ctypes, false);
                    field.References.Add(ctype1);
                    ctype = ctype1.Name;
                    field.SetField("ComplexType", ctype);
                    field.SetEnumField("FieldType", "ZenriNex.Schema.ElementField.ElementFieldType.ComplexType");
                    // Any list type other than SingleItem makes the field unbounded, with
                    // MaxOccurs set to -1.
                    if (fdef.ListType != SequenceTypes.SingleItem)
                        field.SetField("MaxOccurs", -1);
                    if (fdef.IsMandatory)
                        field.SetField("MinOccurs", 1);
                    // A hidden complex field gets a constant "False" condition, which replaces any
                    // VisibleCondition set above.
                    if (fdef.IsHidden)
                        field.SetField("VisibleCondition", "False");
                    isChildComplexType = true;
                }
                else if (fdef.DataType == DataTypes.NestedRecord && (!string.IsNullOrEmpty(fdef.ComplexType) || (fdef.Advanced != null && !string.IsNullOrEmpty(fdef.Advanced.OverrideTypeName))))
                {
                    // A nested record without inline sub-fields refers to an existing type. An
                    // override type name wins over the ComplexType link and is used as given.
                    bool overridingCType = false;
                    string overrideCTName = null;
                    if (fdef.Advanced != null && !string.IsNullOrEmpty(fdef.Advanced.OverrideTypeName))
                    {
                        overrideCTName = fdef.Advanced.OverrideTypeName;
                        overridingCType = true;
                        field.SetField("ComplexType", overrideCTName);
                    }
                    else
                    {
                        // Looks up the already generated type for the linked path, passing no
                        // name. A result without a name is treated as an internal error.
                        Instance ctype2 = GetCTypeFromPath(ZenriNex.Schema.GetForeignLinkFieldPath(fdef.ComplexType), null);
                        if (ctype2.Name == null)
                            throw new ApplicationException(
                                "Internal error, ctype not found");

                        field.SetField("ComplexType", ctype2.Name);
                    }
                    field.SetEnumField("FieldType", "ZenriNex.Schema.ElementField.ElementFieldType.ComplexType");
                    if (fdef.IsMandatory)
                        field.SetField("MinOccurs", 1);
                    if (fdef.ListType != SequenceTypes.SingleItem)
                        field.SetField("MaxOccurs", -1);
                    if (fdef.IsHidden)
                        field.SetField("VisibleCondition", "False");
                    isChildComplexType = true;
                }
                else
                {

                    // Primitive branch. This second flag pass covers layout, search and content
                    // flags that only make sense for primitive fields.
                    if (fdef.Flags != null)
                        foreach (FieldDefinitionFlags flag in fdef.Flags)
                        {
                            switch (flag.FlagType)
                            {
                                case FlagTypes.PreviewField:
                                    field.SetField("IsPreviewField", true);
                                    break;
                                case FlagTypes.Thumbnail:
                                    // Thumbnail, like DigitalSignature, writes to the owner type,
                                    // so if several fields carry the flag the last one processed
                                    // wins.
                                    ownerType.SetField("ThumbnailField", fdef.Name);
                                    break;
                                case FlagTypes.KeepWithParent:
                                    field.SetField("Embedded", true);
                                    break;
                                case FlagTypes.AdminOnly:
                                    field.SetField("AdminOnly", true);
                                    break;
                                case FlagTypes.AdminEditOnly:
                                    field.SetField("EditAdminOnly", true);
                                    break;
                                case FlagTypes.MobileOnly:
                                    field.SetField("MobileOnly", true);
                                    break;
                                case FlagTypes.DesktopOnly:
                                    field.SetField("DesktopOnly", true);
                                    break;
                                case FlagTypes.EditOnly:
                                    field.SetField("EditOnly", true);
                                    break;
                                case FlagTypes.CollapsedGroup:
                                    field.SetField("CollapsibleGroup", true);
                                    break;
                                case FlagTypes.CollapsedPage:
                                    field.SetField("CollapsiblePage", true);
                                    break;
                                case FlagTypes.HideContent:
                                    field.SetField("HideContent", true);
                                    break;
                                case FlagTypes.TriggersInLineChange:
                                    field.SetField("TriggersInLineChange", true);
                                    break;
                                case FlagTypes.ExtraLarge:
                                    field.SetEnumField("VisualSize", "ZenriNex.Schema.ElementField.VisualSizeType.ExtraLarge");
                                    break;
                                case FlagTypes.ExcludeFromFind:
                                    field.SetField("ExcludeFromFind", true);
                                    break;
                                case FlagTypes.FindOnly:
                                    field.SetField("FindOnly", true);
                                    break;
                                case FlagTypes.DigitalSignature:
                                    field.SetField("DigitalSignatureField", true);
                                    ownerType.SetField("DigitalSignatureField", fdef.Name);
                                    break;
                                case FlagTypes.FreeRichText:
                                    field.SetField("ContainsHTML", true);
                                    break;
                                case FlagTypes.HideIfUnset:
                                    field.SetField("HideIfUnset", true);
                                    break;
                                case FlagTypes.ReadOnly:
                                    field.SetField("ReadOnly", true);
                                    break;
                                case FlagTypes.ReadOnlyOnEdit:
                                    field.SetField("ReadOnlyOnEdit", true);
                                    break;
                            }
                        }

                    // specialFormat can be overwritten later in this branch, and the last
                    // assignment wins. The order is tag reference, then hidden, then data type, so
                    // a hidden MemoString field ends up as FreeText, not InternalField.
                    if (tagDocumentTagFields.Contains(fdef.ID))
                        specialFormat = "Schema.ElementField.SpecialFieldOptions.TagReference";

                    if (fdef.IsMandatory)
                        field.SetField("MinOccurs", 1);

                    // MaxSize is written only for a positive character limit.
                    if (fdef.Advanced != null && fdef.Advanced.MaximumCharacters > 0)
                        field.SetField("MaxSize", (double)fdef.Advanced.MaximumCharacters);

                    if (fdef.Advanced != null)
                        field.SetField("InputMask", fdef.Advanced.InputMask);

                    // ProgressMeter and RadioButtons are the only display variations mapped here.
                    // A RichText data type sets RichEdit further down.
                    if (fdef.Advanced != null && fdef.Advanced.DisplayVariation == FieldDefinitionAdvancedDisplayVariation_DD.ProgressMeter)
                    {
                        field.SetEnumField("DisplayVariation", "Schema.ElementField.DisplayVariationType.ProgressMeter");
                    }
                    if (fdef.Advanced != null && fdef.Advanced.DisplayVariation == FieldDefinitionAdvancedDisplayVariation_DD.RadioButtons)
                    {
                        field.SetEnumField("DisplayVariation", "Schema.ElementField.DisplayVariationType.RadioButtons");
                    }

                    // Span is rounded down to the nearest half, and anything below 0.5 becomes 0,
                    // which is emitted as 1. For example, 1.7 becomes floor(3.4)/2 = 1.5, and 0.3
                    // becomes floor(0.6)/2 = 0, which is written as 1.
                    if (fdef.Span != 0)
                    {
                        fdef.Span = Math.Floor(fdef.Span * 2.0) / 2.0;
                        if (fdef.Span < 0.5)
                            fdef.Span = 0;
                        field.SetField("Span", (fdef.Span == 0 ? 1 : fdef.Span));
                    }
                    // Left is the default, so only other alignments are emitted, using the enum
                    // member's name.
                    if (fdef.Alignment != FieldDefinitionAlignment_DD.Left)
                        field.SetEnumField("FieldAlign",
                            "Schema.ElementField.FieldAlignment." + fdef.Alignment.ToString());

                    // The total is matched by its enum name. Total, Min and Max map to aggregate
                    // types. Any other non-None value sets no TotalLine but still turns on the
                    // owner's total line.
                    if (fdef.Total != FieldDefinitionTotal_DD.None)
                    {
                        if (""+fdef.Total == "Total")
                            field.SetEnumField("TotalLine", "AggregateType.Total");
                        if ("" + fdef.Total == "Min")
                            field.SetEnumField("TotalLine", "AggregateType.Minimum");
                        if ("" + fdef.Total == "Max")
                            field.SetEnumField("TotalLine", "AggregateType.Maximum");
                        ownerType.SetField("ShowTotalLine", true);
                    }

                    // EnabledWhen and ReEvalEnabledWhens are written for every primitive field,
                    // even when they are empty.
                    field.SetField("EnabledWhen", fdef.EnableWhen);
                    field.SetField("ReEvalEnabledWhens", fdef.ReEvalEnableWhens);

                    // Hidden primitive fields are marked internal and given a Span of -1, which
                    // replaces the Span computed above.
                    if (fdef.IsHidden)
                    {
                        specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.InternalField";
                        field.SetField("Span", -1);
                    }
                    if (fdef.IsUnique)
                    {
                        // The template is code added to the output. It copies the owner's existing
                        // Keys, appends a unique key on this field and stores the array back. $1
                        // is replaced with the field name and $2 with the owner instance name.
                        string keyString = "{ Schema.ComplexType.KeyFieldConfig kf = new Schema.ComplexType.KeyFieldConfig(); kf.Field1 = \"$1\"; kf.Unique = true; System.Collections.Generic.List<Schema.ComplexType.KeyFieldConfig> list = new System.Collections.Generic.List<Schema.ComplexType.KeyFieldConfig>(); if ($2.Keys!=null) foreach (Schema.ComplexType.KeyFieldConfig k in $2.Keys) list.Add(k); list.Add(kf); $2.Keys = list.ToArray(); }";
                        keyString = keyString.Replace("$1", fdef.Name);
                        keyString = keyString.Replace("$2", ownerType.InternalInstanceName);
                        field.AddStatement(keyString);
                    }

                    if (fdef.IsQuickEntry)
                        field.SetField("QuickEntry", fdef.IsQuickEntry);

                    field.SetEnumField("FieldType", "ZenriNex.Schema.ElementField.ElementFieldType.Primitive");
                    // Each title field sets the owner's DisplayExpression, so the last title field
                    // wins.
                    if (fdef.IsTitle)
                        ownerType.SetField("DisplayExpression", fdef.Name);
                    if (fdef.DefaultSortKey == SortType.Ascending)
                    {
                        // The field name is wrapped in double quotes so the generated AddSort call
                        // receives a string literal.
                        ownerType.Call("AddSort", '"' + fdef.Name + '"', "SortDirection.Ascending");
                    }
                    else if (fdef.DefaultSortKey == SortType.Descending)
                    {
                        ownerType.Call("AddSort", '"' + fdef.Name + '"', "SortDirection.Descending");
                    }

                    // The dropdown is resolved through its link path, and generation stops with an
                    // error if the enumerator has not been generated.
                    if (!string.IsNullOrEmpty(fdef.DropdownList))
                    {
                        string ref1 = ZenriNex.Schema.GetForeignLinkFieldPath(fdef.DropdownList);
                        Instance dd = GetDropdownFromPath(ref1);
                        if (dd == null)
                            throw new ApplicationException("Enumerator not found: " + ZenriNex.Schema.GetForeignLinkFieldDisplay(fdef.DropdownList));


                        field.SetField("Restrictions", dd);
                    }


                    if (!string.IsNullOrEmpty(fdef.DefaultValue))
                        field.SetField("DefaultValue", fdef.DefaultValue);

                    if (!string.IsNullOrEmpty(fdef.ForeignLink))
                    {
                        field.SetField("ForeignLink", fdef.ForeignLink);
                    }

                    if (fdef.Advanced != null)
                    {
                        if (!string.IsNullOrEmpty(fdef.Advanced.LinkDbfScript))
                            field.SetField("ForeignLinkDbfScript", fdef.Advanced.LinkDbfScript);
                        if (fdef.Advanced.SuppressLinkDrilldown)
                            field.SetField("FLSuppressDrilldowns", true);
                        field.SetField("FLTitleOverride", fdef.Advanced.LinkTitleFieldOverride);
                        if (fdef.Advanced.LinkSelectLeafOnly)
                            field.SetField("FLOnlyLeaf", true);
                        // Link security suppression is ignored for multi-tenant applications.
                        if (fdef.Advanced.SuppressLinkSecurity && !appObj.MultiTenant)
                            field.SetField("FLSuppressSecurity", true);
                        if (!string.IsNullOrEmpty(fdef.Advanced.ShortTitle))
                            field.SetField("ShortTitle", fdef.Advanced.ShortTitle);

                        if (fdef.Advanced.SuppressLinkHyperlinks)
                            field.SetField("ForeignLinkTextOnly", true);
                        if (fdef.Advanced.PublicFileAccess)
                            field.SetField("AllowPublicAccess", true);
                    }

                    // The group key is the title with spaces removed, so "Contact Details" becomes
                    // "ContactDetails". The title itself is passed as a localized string.
                    if (!string.IsNullOrEmpty(fdef.GroupTitle))
                    {
                        string name = fdef.GroupTitle.Replace(" ", "");
                        string q = "\"";
                        ownerType.Call("AddFieldGroup", q + fdef.Name + q, q + name + q, field.GetLocalString(fdef.GroupTitle));
                    }

                    string tickType = null;

                    // Maps the data type to a C# type name. Types not listed here, such as Folder,
                    // leave ctype empty, and it then falls back to "string".
                    switch (fdef.DataType)
                    {
                        case DataTypes.Boolean:
                            ctype = "bool";
                            break;
                        case DataTypes.DateTime:
                            ctype = "DateTime";
                            break;
                        case DataTypes.DueDateTime:
                            ctype = "DateTime";
                            // Due dates are DateTime fields that are also registered as tickler
                            // dates.
                            tickType = "ZenriNex.Schema.ElementField.TicklerType.DueDate";
                            break;
                        case DataTypes.FloatingNumber:
                            ctype = "double";
                            break;
                        case DataTypes.DecimalNumber:
                            ctype = "decimal";
                            break;
                        case DataTypes.IntegerNumber:
                            ctype = "int";
                            break;
                        case DataTypes.Counter:
                            ctype = "double";

                            specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.ReferenceNum";
                            break;
                        case DataTypes.StaticLabel:
                            ctype = "string";
                            break;
                        case DataTypes.MemoString:
                            ctype = "string";
                            specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.FreeText";
                            break;
                        case DataTypes.TextRichText:
                            ctype = "string";
                            specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.FreeText";
                            field.SetEnumField("DisplayVariation", "Schema.ElementField.DisplayVariationType.RichEdit");
                            field.SetField("ContainsHTML", true);
                            break;
                        case DataTypes.ShortString:
                            ctype = "string";
                            break;
                        case DataTypes.File:
                            ctype = "string";
                            specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.FileAttachment";
                            break;
                    }
                    if (ctype == "")
                        ctype = "string";

                    // The type name is emitted as a typeof expression, for example
                    // "typeof(decimal)".
                    field.SetEnumField("PrimitiveDataType", "typeof(" + ctype + ")");
                    if (tickType != null)
                        field.SetEnumField("TicklerDate", tickType);
                }

                // Only complex fields can be long lists. This runs after both branches, so for
                // them it replaces nothing set in the primitive branch.
                if (isChildComplexType &&
                 fdef.ListType == SequenceTypes.LongList)
                    specialFormat = "ZenriNex.Schema.ElementField.SpecialFieldOptions.PotentialLongList";

                if (fdef.FieldRenditions != null && fdef.FieldRenditions.Count > 0)
                {
                    // The formatting list is a separate instance added to References, and the
                    // field refers to it through its instance name with ToArray.
                    CodeGen.Instance list = CreateConditionalFormattingList(codeConfig, fdef.FieldRenditions);
                    field.References.Add(list);
                    field.SetEnumField("Formatting", list.InternalInstanceName + ".ToArray()");
                }
                if (fdef.DataType == DataTypes.StaticLabel)
                    field.SetField("StaticLabelOnly", true);

                if (specialFormat != null)
                    field.SetEnumField("SpecialField", specialFormat);

                return field;
            }

            /// <summary>
            /// Accepts a name whose first character is an underscore, an ASCII letter (codes 65 to
            /// 90 or 97 to 122) or a digit, and which has no spaces anywhere. Other characters
            /// after the first are not checked. "9Lives" and "_x-y" pass, while "Order Date", "-x",
            /// null and "" throw.
            /// </summary>
            private string ValidateID(string p)
            {
                bool err = false;
                if (p == null || p == "" ||
                    (
                        p[0] != '_' &&
                        (p[0] < 65 || p[0] > 90) &&
                        (p[0] < 97 || p[0] > 122) && !char.IsDigit(p[0])
                    ) ||
                    p.Contains(" "))
                {
                    err = true;
                }
                if (err)
                    throw new ApplicationException("The identifier '" + p + "' contains invalid characters");
                return p;
            }

            /// <summary>
            /// Accepts the literals True and False, and expressions that start with "=" or contain
            /// "#input" or "&amp;path", without checking them. Anything else must be field=value or
            /// field!=value naming a sibling field. For "Status!=Open", the split gives "Status!"
            /// and "Open", and the target becomes "Status".
            /// </summary>
            private void ValidateVisibleCondition(FieldDefinition fdef, FieldDefinitionSequence siblingFields)
            {
                bool usr = false;
                try
                {
                    if (fdef.VisibleCondition == "False" || fdef.VisibleCondition == "True")
                        return;
                    if (fdef.VisibleCondition.StartsWith("=") ||
                        fdef.VisibleCondition.Contains("#input")
                        || fdef.VisibleCondition.Contains("&path"))
                    {
                        return;
                    }

                    // Splitting on '=' must give exactly two parts, so "a==b" (three parts) and
                    // "a" (one part) are both rejected.
                    string[] conds = fdef.VisibleCondition.Split('=');
                    if (conds.Length != 2)
                    {
                        usr = true;
                        throw new ApplicationException("The format of the visible condition of the field '" + fdef.Name + "' is invalid. Must be field=value or field!=value.");
                    }

                    string targetField = conds[0];
                    bool operatorbool = true;
                    if (targetField.EndsWith("!"))
                    {
                        // Trim removes every leading and trailing '!', not only the one before
                        // '='.
                        targetField = targetField.Trim('!');
                        operatorbool = false;
                    }
                    // The target is looked up by name among the sibling fields passed in. A null
                    // sibling list fails here and is reported through the wrapping branch below.
                    if (siblingFields.Find(FieldDefinition.Fields.Name, targetField) == null)
                    {
                        usr = true;

                        throw new ApplicationException("The field '" + targetField + "' was not found in the visible condition of the field '" + fdef.Name + "'");
                    }
                }
                catch (Exception err)
                {
                    // usr marks the errors raised on purpose above, which are rethrown as they
                    // are. Any other exception is wrapped with a generic visible-condition
                    // message.
                    if (usr)
                        throw;
                    else
                        throw new ApplicationException("Error in visible condition", err);
                }
            }

            /// <summary>
            /// Builds a generated List of ConditionalFormatting and emits one Add call for each
            /// entry, using CreateFieldFormatting.
            /// </summary>
            private Instance CreateConditionalFormattingList(Config codeConfig, ConditionalFormattingSequence formatting)
            {
                CodeGen.Instance list = new Instance(codeConfig, "List<Schema.ElementField.ConditionalFormatting>");
                foreach (ConditionalFormatting format in formatting)
                {
                    list.Call("Add", CreateFieldFormatting(codeConfig, format));
                }
                return list;
            }

            /// <summary>
            /// Keeps the path from the first "/Field[" onward. For example,
            /// "/Model[1]/Field[2]/SubType/Field[3]" becomes "/Field[2]/SubType/Field[3]". A path
            /// without "/Field[" makes IndexOf return -1, and Substring then throws.
            /// </summary>
            private string RemoveModelOfPath(string p)
            {
                return p.Substring(p.IndexOf("/Field["));
            }
        }
    }
}
