/*
 * Prepares an application definition for code generation. It adds self sign-up script actions,
 * records which link fields point back at each field definition, and walks nested field
 * definitions. That walk registers conditional-enable dependencies, turns user-chosen links into
 * ForeignLink expressions and moves inline dropdown items into model-level dropdown lists. The
 * recursive walkers set Utility.ActionSender.Tag to the path being processed, so a crash can be
 * traced to a field. They share lookup dictionaries keyed by field-definition path strings.
 * PreProcessInlineDropdownsAndLinks calls ProcessConditionalEnables and ProcessUserForeignLink,
 * and ProcessUserForeignLink relies on IntersectPaths to compare paths.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;

using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using BribeNia.DbFramework;
using AppObjects = BribeNia.DbFramework.AppObjects;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode 
{
	public partial class CodeGen
	{                
        /// <summary>
        /// Appends two script actions, New User and New Approver, to app.Actions when self sign-up
        /// is allowed. Both take the same input fields and open on the Users tab of userObj.
        /// userObj must have a sub-field named Roles, and also _UserOrgUnits when the app is
        /// multi-tenant, because the ID of what SubType.Find returns is read directly.
        /// </summary>
        private void AddUserSignUpFunctions(ModelPath modelPath, Application app, FieldDefinition userObj)
        {
            // Nothing is added, and app.Actions stays untouched, when sign-up is off.
            if (app.AllowUserSignUp)
            {
                //add the originatorSignUp function
                ApplicationActions o = new ApplicationActions(App);
                o.TitleOverride = "New User";
                o.ActionType = ActionHandlerType.Script;
                o.Script = GetScript("originatorSignUp");
                o.Icon = "00120001";
                o.RunAsSystem = true;

                // The nested type is the input form of the script: four plain fields followed by
                // the link lists built below.
                o.ScriptNestedType = new FieldDefinitionSequence(App);
                o.ScriptNestedType.Add(NewField("UserID"));
                o.ScriptNestedType.Add(NewField("Last Name"));
                o.ScriptNestedType.Add(NewField("First Name"));
                o.ScriptNestedType.Add(NewField("EMail"));
                FieldDefinition previousField;
                
                // The same variable is reused for each list field after it has been added to the
                // sequence.
                previousField = NewField("Roles");
                previousField.DataType = DataTypes.NestedRecord;
                previousField.ListType = SequenceTypes.LongList;
                // Links Roles to the Roles sub-field of the user object by building a model path,
                // first by the user object's ID and then by the sub-field's ID.
                previousField.ComplexType = ZenriNex.Schema.MakeForeignLinkField("UserAreaRoles", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).SubType(FieldDefinition.Fields.ID, userObj.SubType.Find(FieldDefinition.Fields.Name,"Roles").ID).GetPath());
                previousField.IsMandatory = false;
                o.ScriptNestedType.Add(previousField);
                // Org-unit selection is offered only for multi-tenant apps.
                if (app.MultiTenant)
                {
                    previousField = NewField("_UserOrgUnits");
                    // The label falls back to "Org Units" when no multi-tenancy options are set.
                    previousField.Title = app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural;
                    previousField.DataType = DataTypes.NestedRecord;
                    previousField.ListType = SequenceTypes.LongList;
                    previousField.ComplexType = ZenriNex.Schema.MakeForeignLinkField("OrgUnits", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).SubType(FieldDefinition.Fields.ID, userObj.SubType.Find(FieldDefinition.Fields.Name,"_UserOrgUnits").ID).GetPath());
                    previousField.IsMandatory = false;
                    o.ScriptNestedType.Add(previousField);
                }
                o.IsPrimary = true;
                // SpecificTab ties the action to the Users object, addressed by userObj's ID
                // within modelPath.
                o.SpecificTab = ZenriNex.Schema.MakeForeignLinkField("Users", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).GetPath());

                // The Actions sequence is created lazily, so the second Add below can rely on it
                // already existing.
                if (app.Actions==null)
                {
                    app.Actions = new ApplicationActionsSequence(App);
                }
                app.Actions.Add(o);

                //add the approverSignUp function
                o = new ApplicationActions(App);
                o.ActionType = ActionHandlerType.Script;
                o.TitleOverride = "New Approver";
                o.Script = GetScript("approverSignUp");
                o.Icon = "00120004";
                o.RunAsSystem = true;

                // The approver form repeats the originator's four plain fields and its Roles and
                // org-unit links.
                o.ScriptNestedType = new FieldDefinitionSequence(App);
                o.ScriptNestedType.Add(NewField ("UserID"));
                o.ScriptNestedType.Add(NewField ("Last Name"));
                o.ScriptNestedType.Add(NewField ("First Name"));
                o.ScriptNestedType.Add(NewField ("EMail"));
                o.IsPrimary = true;
                
                previousField = NewField("Roles");
                previousField.DataType = DataTypes.NestedRecord;
                previousField.ListType = SequenceTypes.LongList;
                previousField.ComplexType = ZenriNex.Schema.MakeForeignLinkField("UserAreaRoles", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).SubType(FieldDefinition.Fields.ID, userObj.SubType.Find(FieldDefinition.Fields.Name,"Roles").ID).GetPath());
                o.ScriptNestedType.Add(previousField);
                if (app.MultiTenant)
                {
                    previousField = NewField("_UserOrgUnits");
                    previousField.Title = app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural;
                    previousField.DataType = DataTypes.NestedRecord;
                    previousField.ListType = SequenceTypes.LongList;
                    previousField.ComplexType = ZenriNex.Schema.MakeForeignLinkField("OrgUnits", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).SubType(FieldDefinition.Fields.ID, userObj.SubType.Find(FieldDefinition.Fields.Name,"_UserOrgUnits").ID).GetPath());
                    o.ScriptNestedType.Add(previousField);
                }
                // Both actions are primary and both are tied to the same Users tab.
                o.SpecificTab = ZenriNex.Schema.MakeForeignLinkField("Users", modelPath.Field (FieldDefinition.Fields.ID, userObj.ID).GetPath());

                // The approver action is added after the originator action, so it follows it in
                // app.Actions.
                app.Actions.Add(o);
            }            
        }

        /// <summary>
        /// This function updates the FLBackLinks of the existing fields.  This information is required by the customize function.
        /// Link targets that have been changed must re-run the customize function.
        /// </summary>
        private void PreProcessForeignLinkReferences (string synthPath, AppObjects App, ModelPath modelPath, FieldDefinitionPath path, FieldDefinition field, ZenriNex.Schema tempSchema, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> ctypeNameLookup, Hashtable flinkParameters)
        {
            // Fields whose names carry ActionInputPrefix are action inputs, and neither they nor
            // their sub-fields are processed.
            if (field.Name.StartsWith(ActionInputPrefix))
                return;  //skip over the action inputs
            
            // Recording the path first means a failure further down can be traced to this field
            // definition.
            Utility.ActionSender.Tag = path;
            // Only short-string fields that carry a ForeignLink take part in back-link
            // bookkeeping; other fields go straight to the subtype recursion.
            if (!String.IsNullOrEmpty(field.ForeignLink) && field.DataType == DataTypes.ShortString)
            {
                // extract the ctype of the link
                CPathExpression errorPath = CPathExpression.Compile(path.GetPath());
                // Removing the last path step gives the parent's path, which is the key that
                // ctypeNameLookup uses to give the complex type holding this field.
                errorPath.RemoveLastPathItem();
                // This and the following early returns end the whole call, so the sub-fields of
                // this field are not visited either.
                if (!ctypeNameLookup.ContainsKey(errorPath.ToString()))  //the fd's ctype will not be there if it is embedded.
                    return;
                string ctypeName = ctypeNameLookup [errorPath.ToString()];
                ZenriNex.Schema.ComplexType fdefCtype = tempSchema.FindElement(ctypeName);
                if (fdefCtype == null)
                    return;
                ZenriNex.Schema.ElementField fd = fdefCtype.FindField(field.Name);
                if (fd == null)
                    return;

                CPathExpression outPath = null;
                ZenriNex.Schema.ComplexType flTableCType = null; 
                // Resolves the link to the table it targets; outPath receives the resolved link
                // path and flTableCType the target's complex type, or null when there is none.
                fd.GetForeignLinkTable(null, null, synthPath, flinkParameters, out outPath, out flTableCType, tempSchema, tempSchema.Root.Name, null, true, null, false);
                // if link target is a ctype that is wholly specified in FDef, then do some processing to make life easier for the customize algorithm
                if (flTableCType!=null)
                {
                    // Keeps the resolved path under the field's name so that later processing can
                    // read it from flinkParameters.
                    if (outPath!=null)
                        flinkParameters [field.Name] = outPath.ToString();

                    // The tag is used as a key into lookup to recover the field definition that
                    // describes the link target.
                    string tag = flTableCType.Tag as string; // the Complextype's tag is always set to the corresponding FDEF's path
                    if (tag == null)
                        return;
                    FieldDefinition flTableFDef = lookup.ContainsKey (tag) ? lookup[tag] : null;
                    if (flTableFDef == null)
                        return;
                    // Appends an entry made of the owning complex type's string form, a dot, the
                    // field name and a trailing comma. Each link field that targets a definition
                    // therefore adds one comma-terminated entry to that target's FLBackLinks.
                    flTableFDef.FLBackLinks += fdefCtype + "." + field.Name + ",";
                }
            }

            //now process subtypes
            if (field.SubType != null)
                foreach (FieldDefinition f in field.SubType)
                    PreProcessForeignLinkReferences(synthPath + "/" + field.Name, App, modelPath, path.SubType(FieldDefinition.Fields.ID, f.ID), f, tempSchema, lookup, ctypeNameLookup, flinkParameters);
        }

        /// <summary>
        /// Parses fdef.EnableWhen as name=value or name!=value and registers fdef with the named
        /// sibling field. That sibling can then re-evaluate fdef's enabled state when it changes.
        /// </summary>
        private void ProcessConditionalEnables(FieldDefinitionSequence parentFDefFields, FieldDefinition fdef)
        {
            //process the conditional enables
            bool negate = true;
            string enableWhen = null; string enableVal = null;
            string op = "=";
            
            // Any "!" selects the "!=" operator. A condition that holds "!" but not "!=" then
            // fails the Contains check below and registers nothing.
            if (fdef.EnableWhen.Contains("!"))
            {
                negate = true;
                op = "!=";
            }
            else
                op = "=";
            
            if (fdef.EnableWhen.Contains(op))
            {
                // For "Status!=Closed" the split on "!=" gives "Status" as the controlling field
                // and "Closed" as the value; for "Status=Open" the split on "=" gives "Status".
                enableWhen = fdef.EnableWhen.Split(new string[] { op }, StringSplitOptions.None)[0];
                enableVal = fdef.EnableWhen.Split(new string[] { op }, StringSplitOptions.None)[1];
                if (parentFDefFields!=null)
                {
                    FieldDefinition fd = parentFDefFields.Find(FieldDefinition.Fields.Name,enableWhen);
                    if (fd==null) 
                        throw new ApplicationException("The 'Enabled When' condition '" + fdef.EnableWhen + "' refers to a field that does not exist");
                    // The controlling field keeps a comma-separated list of dependent names. A
                    // name is appended with a trailing comma unless ",name," already appears in
                    // the list.
                    if (!fd.ReEvalEnableWhens.Contains ("," + fdef.Name + ","))
                        fd.ReEvalEnableWhens = fd.ReEvalEnableWhens + fdef.Name + ",";
                }
            }
        }
        
		/// <summary>
		/// Recursively prepares one field definition and all of its nested ones: script inputs of
		/// type-services actions, route approver fields and sub-fields. The steps run in this
		/// order: conditional enables, user links, advanced links, then inline dropdowns. prefix
		/// accumulates the names of enclosing levels so that generated dropdown list names differ
		/// per nesting path.
		/// </summary>
		private void PreProcessInlineDropdownsAndLinks (string prefix, ModelPath modelPath, AppObjects App,Application app, 
            string fieldName, FieldDefinitionSequence parentFields, FieldDefinition field, FieldDefinitionPath fieldDefinitionPath, 
            DupDictionary<string, ZenriNex.Schema.ComplexType.Notification> notifiesByFieldPath, 
            Dictionary<string, FieldDefinition> lookup, Dictionary<string,string> ctypeByFieldPath)
		{
            // The second path step shows whether the field sits under the application's Actions
            // rather than under a model entity.
            CPathExpression errorPath = CPathExpression.Compile(fieldDefinitionPath.GetPath());
            string pathwoEntity = fieldDefinitionPath.GetPath();
            // Fields under application actions have no entity path, so links for them are resolved
            // against the model path instead.
            if (errorPath.Path[1].Name == BribeNia.DbFramework.Schema.Application.Fields.Actions)
                pathwoEntity = modelPath.GetPath();
            Utility.ActionSender.Tag = fieldDefinitionPath; // if we crash, at least we'll know where
            // Script inputs of each type-services action are walked with a prefix built from the
            // action's title, so their dropdown names stay apart from those of the field itself.
            if (field.TypeServicesActions!=null)
                foreach(FieldDefinitionTypeServicesActions fsa in field.TypeServicesActions)
                    if (fsa.ScriptNestedType!=null)
                        foreach (FieldDefinition f in fsa.ScriptNestedType)
                            PreProcessInlineDropdownsAndLinks(prefix+ "_" + GetIdentifier(fsa.TitleOverride) + "_" + fieldName, 
                                modelPath, App, app, f.Name, fsa.ScriptNestedType, f, fieldDefinitionPath.SubType(FieldDefinition.Fields.ID, f.ID), 
                                notifiesByFieldPath, lookup, ctypeByFieldPath);

            // Approver fields of each route are walked the same way, with the route name in the
            // prefix.
            if (field.FTRoute!=null)
                foreach (FieldDefinitionFTRoute ftRoute in field.FTRoute)
                    if (ftRoute.ApproverFields!=null)
                        foreach (FieldDefinition f in ftRoute.ApproverFields)
                            PreProcessInlineDropdownsAndLinks (prefix+ "_" + GetIdentifier(ftRoute.RouteName) + "_" + fieldName, 
                                modelPath, App, app, f.Name, ftRoute.ApproverFields, f, fieldDefinitionPath.SubType(FieldDefinition.Fields.ID, f.ID), 
                                notifiesByFieldPath, lookup, ctypeByFieldPath);

            // Conditional enables need a sibling list, so top-level calls without parentFields
            // skip them. An advanced link is applied after the user link and overwrites any
            // ForeignLink the user link produced.
            if (parentFields!=null && !String.IsNullOrEmpty(field.EnableWhen))
                ProcessConditionalEnables(parentFields,field);

			//process user foreign link
			if (!String.IsNullOrEmpty(field.UserForeignLink))
				ProcessUserForeignLink(parentFields, field, lookup, ctypeByFieldPath, pathwoEntity);

			//process the ADVANCED foreign links if any
			if (field.Advanced != null && !String.IsNullOrEmpty(field.Advanced.AdvancedLink))
				field.ForeignLink = field.Advanced.AdvancedLink;
			
			//process inline dropdown if any
            if (field.DataType == DataTypes.ShortString && field.Dropdown != null && field.Dropdown.Count > 0)
            {
                DropdownList newDDL = new DropdownList(App);
                // With prefix "Order" and field "Status" the list is named "OrderStatus_DD";
                // sub-field recursion appends fieldName to prefix without a separator.
                newDDL.Name = prefix + fieldName + "_DD";
                newDDL.ID = Guid.NewGuid().ToString();
                newDDL.Members = new DropdownListMembersSequence(App);
                foreach (FieldDefinitionDropdown item in field.Dropdown)
                {
                    DropdownListMembers newDDLMember = new DropdownListMembers(App);
                    // Without an InternalName, the member name is derived from the trimmed title
                    // by MakeID.
                    newDDLMember.Name = string.IsNullOrEmpty(item.InternalName) ? ObleRen.BizScript.QueryExpressions.Functions.MakeID (null, item.Title.Trim()) : item.InternalName;
                    newDDLMember.Title = item.Title.Trim();
                    newDDLMember.Icon = item.Icon;
                    newDDL.Members.Add(newDDLMember);
                }

                if (app.Model.DropdownList==null)
                    app.Model.DropdownList = new DropdownListSequence(App);
                // The first list registered under a name wins. On a repeat, the new list is
                // discarded and its ID is replaced with the existing one, so the link below points
                // at the list already in the model.
                if (app.Model.DropdownList.Find(DropdownList.Fields.Name,newDDL.Name)==null)
                    app.Model.DropdownList.Add(newDDL);
                else
                    newDDL.ID = app.Model.DropdownList.Find (DropdownList.Fields.Name,newDDL.Name).ID;

                // The field now references the model-level list through a link path built from the
                // application ID, the model ID and the list ID.
                field.DropdownList = ZenriNex.Schema.MakeForeignLinkField("Link", BribeNia.DbFramework.Schema.Root.Path.Applications(BribeNia.DbFramework.Schema.Application.Fields.ID, app.ID).
					Model(BribeNia.DbFramework.Schema.Model.Fields.ID, app.Model.ID).
					DropdownList(BribeNia.DbFramework.Schema.DropdownList.Fields.ID, newDDL.ID).
					GetPath());
            }

			//now process subtypes
            if (field.SubType != null)
                foreach (FieldDefinition f in field.SubType)
                    PreProcessInlineDropdownsAndLinks(prefix + fieldName, modelPath, App, app, f.Name, field.SubType, f, 
                        fieldDefinitionPath.SubType(FieldDefinition.Fields.ID, f.ID), notifiesByFieldPath, lookup, ctypeByFieldPath);
        }

        /// <summary>
        /// User foreign link is turned into a link in this function.
        /// </summary>
        private void ProcessUserForeignLink(FieldDefinitionSequence parentFields, FieldDefinition field, Dictionary<string, FieldDefinition> lookup, 
                        Dictionary<string, string> ctypeByFieldPath, string fieldRootPath)
        {
            // trap for a crash. . 
            Utility.ActionSender.Tag = field.InternalFlags != null && field.InternalFlags.StartsWith("/") ? field.InternalFlags : Utility.ActionSender.Tag; 
            
            // The user link must resolve to a known field definition; otherwise the whole
            // preparation stops with an error naming the field.
            FieldDefinition linkTgt;
            if (!lookup.TryGetValue(ZenriNex.Schema.GetForeignLinkFieldPath(field.UserForeignLink), out linkTgt))
                throw new ApplicationException("The link path selected no longer exists for field " + field.Name);
            string linkTgtPath =  ZenriNex.Schema.GetForeignLinkFieldPath(field.UserForeignLink);
            // When the target is itself a link to a complex type, that type's path is used in
            // place of the field path.
            if (!String.IsNullOrEmpty(linkTgt.ComplexType))
                linkTgtPath = ZenriNex.Schema.GetForeignLinkFieldPath(linkTgt.ComplexType);
            if (!String.IsNullOrEmpty(linkTgtPath)) // could have a * path 
            {
                CPathExpression cpe = CPathExpression.Compile(linkTgtPath);
                // Fills in any missing key predicates along the path, so that the string matches
                // the keys used in ctypeByFieldPath.
                cpe.EnsurePathHasKeys(App.Host, App.Queries.SqlDatabase.GetQuerySession().Owner, true, true);
                linkTgtPath = cpe.ToString ();
            }
            // ForeignLink is cleared so that each branch below builds it from scratch and the
            // empty check further down can tell whether a branch has succeeded.
            if (!String.IsNullOrEmpty(field.UserForeignLink))
                field.ForeignLink = null;
            string ctypeName = null;
            if (!ctypeByFieldPath.TryGetValue(linkTgtPath, out ctypeName))
                throw new ApplicationException("The link path selected no longer exists for field " + field.Name);

            // A LinkDbfScript in the advanced settings forces the wildcard form regardless of
            // where the field sits.
            bool overrideLinkWithScriptElement = field.Advanced != null && !String.IsNullOrEmpty(field.Advanced.LinkDbfScript);
            if (fieldRootPath.StartsWith(ZenriNex.Schema.GetForeignLinkFieldPath(field.UserForeignLink)) | overrideLinkWithScriptElement)
                field.ForeignLink = "*/" + ctypeName;

          else
            {                    
                string linkUser = ZenriNex.Schema.GetForeignLinkFieldPath(field.UserForeignLink);
                string fieldPath = fieldRootPath;
                int stopAt = -1;
                string commonPath, lastBit;
                // Finds where the linked path and this field's own path part. commonPath is the
                // shared prefix, and lastBit is what remains of the linked path after it.
                stopAt = IntersectPaths (linkUser, fieldPath, stopAt, out commonPath, out lastBit, false);
                // A shared prefix without a Field step means the target lies on the field's own
                // branch of levels, so a forward link walking down from the top is attempted.
                if (!commonPath.Contains ("Field")) // a user forward  link from a level to another reaching out to a level within specified link path
                {
                    CPathExpression cp = CPathExpression.Compile (commonPath+"/"+lastBit.Trim (new char[] {'/'}));
                    CPathExpression cp2 = cp.Clone ();
                    string newForwardLink = "";
                    // cp2 is cut back to its first two steps and then regrown one step at a time.
                    // Each step copies the ID predicate from cp, so every prefix can be looked up
                    // as a field definition.
                    while (cp2.Path.Length > 2)
                        cp2.RemoveLastPathItem ();
                    bool forwardLinkFailed = false;
                    while (cp2.Path.Length < cp.Path.Length)
                    {
                        cp2.AddPath (cp.Path [cp2.Path.Length].Name);
                        cp2.AppendPredicate ("ID", cp.Path [cp2.Path.Length - 1].GetIDPredicate());
                        // The lookup indexer throws KeyNotFoundException if an intermediate path
                        // has no field definition.
                        FieldDefinition f = lookup [cp2.ToString()];
                        newForwardLink += "/" + f.Name;
                        // Every level before the last must hold a single item. Passing through a
                        // list would leave the link without a single row to follow, so the attempt
                        // is abandoned.
                        if (cp2.Path.Length != cp.Path.Length && f.ListType != SequenceTypes.SingleItem)
                        {
                            // bad luck - the path is embedded in one of the arrays this level is nested in. We cannot establish a foreign link through it
                            forwardLinkFailed = true; 
                            break;

                        }
                    }
                    // On success ForeignLink is the chain of level names, for example
                    // "/Header/Customer", and nothing further is done.
                    if (!forwardLinkFailed)
                    {
                        field.ForeignLink = newForwardLink;
                        return;
                    }
                }
                
                // More than one path step left after the split point means the target cannot be
                // reached directly. The search then turns to a preceding link field in the same
                // record.
                if (String.IsNullOrEmpty(field.ForeignLink) && lastBit.Substring(1).Contains ("/")) // still haven't composed a foreign link because something appeared to the LHS of /FIELD/
                {
                    bool foundUpwardsLink = false;
                    if (parentFields!=null)
                        foreach (FieldDefinition f in parentFields)
                        {
                            // Only fields declared before this one are considered; the search
                            // stops at the field itself.
                            if (f.Name == field.Name)
                                break;
                            else if (!String.IsNullOrEmpty(f.UserForeignLink))
                            {
                                string uLink = ZenriNex.Schema.GetForeignLinkFieldPath(f.UserForeignLink);
                                string commonPath2, lastBit2;
                                // With isForeignLinkToo set, a non-empty lastBit2 can only come
                                // back when the sibling's link is a strict prefix of this field's
                                // link.
                                int stopPos = IntersectPaths (linkUser, uLink, -1, out commonPath2, out lastBit2, true);
                                // The sibling qualifies when this field's target is exactly one
                                // step below the sibling's link target.
                                if (stopPos != -1 && commonPath2.Contains ("/Field") && !String.IsNullOrEmpty (lastBit2) && !lastBit2.Substring(1).Contains ("/") && lookup.ContainsKey (uLink))
                                {
                                    // Produces for example "$row(Customer)/Address": follow the
                                    // sibling Customer in the same row, then take the named target
                                    // field.
                                    field.ForeignLink = "$row(" + f.Name + ")/" + lookup[linkUser].Name;
                                    foundUpwardsLink = true;
                                    break;
                                }
                            }
                        }
                    // With no qualifying preceding link the field cannot be linked at all, and an
                    // error is raised.
                    if (!foundUpwardsLink)
                        throw new ApplicationException ("The link for this field must refer to an immediate level above a parent level, or another (preceding) link in this record");
                }
                else
                {
                    // first get the complex type name of the common path 
                    if (!commonPath.Contains ("/Field"))
                        ctypeName = "";
                    else
                    {
                        // The complex type of the shared prefix becomes the wildcard part of the
                        // link.
                        if (!ctypeByFieldPath.ContainsKey (commonPath))
                            throw new ApplicationException ("Invalid link (the parent path of the specified reference could not be found)");
                        ctypeName = ctypeByFieldPath [commonPath];
                    }
                    // now resolve the name of the fdef target , then tack that on to the ctype just extracted
                    if (!lookup.ContainsKey (linkUser))
                        throw new ApplicationException ("Invalid link (the specified reference could not be found)");
                    ctypeName = (ctypeName == "" ? "" : "*/" + ctypeName);
                    field.ForeignLink = ctypeName + "/" + lookup [linkUser].Name; // sorry, we don't like references between levels
                }
            }
            CPathExpression errorPath = CPathExpression.Compile(ZenriNex.Schema.GetForeignLinkFieldPath(field.UserForeignLink));
            errorPath.RemoveLastPathItem(); // this was a link to a type 
        }

        /// <summary>
        /// the link diverges when it doesn't match the fdefPath. The position at which it diverges is kept in common path.
        /// </summary>
        private static int IntersectPaths(string userLink, string fdefPath, int stopAt, out string commonPath, out string lastBit, bool isForeignLinkToo) 
        {
            // Compares the two paths character by character. Up to the first difference it records
            // the position just after the last slash in userLink, which is the last complete path
            // step the two share.
            bool foundMisMatch = false;
            // Only the length of the shorter path is compared, and any longer tail is handled
            // after the loop.
            for (int i = 0; i < Math.Min(userLink.Length, fdefPath.Length); i++)
            {
                // The slash is recorded before the comparison, so a difference right at a slash
                // still splits at that slash.
                if (userLink[i] == '/')
                    stopAt = i + 1;                    

                if (userLink[i] != fdefPath[i])
                {
                    foundMisMatch = true;
                    break;
                }
            }
            // No difference within the shorter length means one path is a prefix of the other, or
            // the two are equal.
            if (!foundMisMatch)
            {
                // Here fdefPath is a prefix of userLink. Return userLink.Length, with commonPath =
                // fdefPath and lastBit = the rest of userLink starting with its slash.
                if (fdefPath.Length < userLink.Length)
                {
                    commonPath = fdefPath;
                    lastBit = userLink.Substring(fdefPath.Length);
                    return userLink.Length;
                }
                else if (fdefPath.Length > userLink.Length)
                {
                    // When userLink is only a prefix of fdefPath, callers receive -1 and null
                    // outputs.
                    commonPath = null;
                    lastBit = null;
                    return -1;
                }
                else 
                {
                    // Identical paths return their length, with an empty lastBit.
                    commonPath = userLink; // equal in both the paths, set the common bit to userlink and lastbit to "".
                    lastBit = "";
                    return userLink.Length;
                }
            }
            // For "/A/B/C" against "/A/B/D" the loop stops at index 5 with stopAt 5, which gives
            // commonPath "/A/B", lastBit "C" and a return of 5. If no slash comes before the
            // difference, stopAt keeps its passed-in value, and with -1 Substring throws
            // ArgumentOutOfRangeException.
            commonPath = userLink.Substring(0, stopAt - 1);
            lastBit = userLink.Substring(stopAt).Trim(new char[] { '/' });
            // When isForeignLinkToo is set, a match counts only if the paths part with nothing
            // left in userLink. Any diverging remainder is reported as -1.
            if (isForeignLinkToo && lastBit != "")
            {
                commonPath = null;
                lastBit = null;
                return -1;
            }
            // The returned value is the index just after the last shared slash.
            return stopAt;
        }
	}
}
