/*
 * Runs a guided, in-application tutorial. A dotted tutorial name and step are resolved against the
 * project configuration's tutorial groups, and an XmlInfoSet is built holding the step text,
 * related tutorials and a sequence of task instructions with links. Request parameters carry the
 * tutorial, step, root path and a packed variable string from page to page; each link is a clone
 * of DbfRequestParams with those fields set, replaced or removed. Location checks compare the
 * current schema path with the tutorial root and the stage's target type, searching the schema
 * when needed and producing navigation hints. After a create, update or action commit,
 * VerifyAction checks the entered values and ProcessActionComplete rewrites the returned URL so it
 * moves on to the next step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenriNex;
using AppSharp.TextProcessing;
using WebViewServer;
using System.Collections;
using ComplexType = ZenriNex.Schema.ComplexType;
using ElementField = ZenriNex.Schema.ElementField;
using DbfRequestParams = WebViewServer.WebViewServer.DbfRequestParams;

namespace ObleRen
{
    /// <summary>
    /// Holds no per-request state besides Host, so every call resolves the tutorial and stage again
    /// from the request's tutorial and step strings.
    /// </summary>
    [Serializable]
    public class TutorialMgr
    {
        /// <summary>
        /// Used for type services and snapshot queries; several methods cast it to Workspace to
        /// read the project configuration, so a host of any other type makes those casts throw
        /// InvalidCastException.
        /// </summary>
        public ZenriNex.IQueryEngineHost Host;

        #region Obtaining descriptive information from schema

        /// <summary>
        /// Resolve tutorial name into the tutorial and stage classes
        /// </summary>
        internal void ResolveTutorial(string tutorial, string step, out Tutorial oTutorial, out Stage oStage)
        {
            // The tutorial tree is read from the project configuration on every call rather than
            // cached in this object.
            Workspace.ProjectConfig p = ((Workspace)Host).ProjConfig;
            // Every part but the last names a group level and the last names the tutorial, e.g.
            // "Sales.Basics.Intro" walks groups "Sales" then "Basics" and looks for tutorial
            // "Intro". A name without a dot leaves group null, so the lookup below is skipped and
            // the "could not be found" exception is thrown.
            string[] sParts = tutorial.Split('.');
            oTutorial = null;
            oStage = null;

            // The walk starts at the top-level groups; each match replaces currentGroup with that
            // group's SubGroup array.
            TutorialGroup[] currentGroup = p.TutorialGroups;
            TutorialGroup group = null;
            //Find the group
            for (int parti = 0; parti < sParts.Length - 1; parti++)
            {
                // Reset on each level so that a level with no matching group is detected below,
                // instead of keeping the match from the level above.
                group = null;
                // currentGroup is null when the group matched at the previous level has no
                // SubGroup array.
                if (currentGroup == null)
                    throw new ApplicationException("The tutorial group '" + sParts[parti] + "' could not be found");
                foreach (TutorialGroup g in currentGroup)
                {
                    // Group names are compared case-insensitively by upper-casing both sides.
                    if (g.ShortName.ToUpper() == sParts[parti].ToUpper())
                    {
                        group = g;
                        currentGroup = group.SubGroup;
                        break;
                    }
                }

                if (group == null)
                    throw new ApplicationException("The tutorial group '" + sParts[parti] + "' could not be found");
            }

            //Find tutorial
            if (group != null && group.Tutorials != null)
            {
                // The tutorial is looked up only in the innermost group matched above.
                foreach (Tutorial t in group.Tutorials)
                {
                    // The first lookup compares the tutorial ShortName exactly, including case.
                    if (t.ShortName == sParts[sParts.Length - 1])
                    {
                        oTutorial = t;
                        break;
                    }
                }
            }
            // Only an unresolved tutorial throws; an unmatched step just leaves oStage null.
            if (oTutorial == null)
                throw new ApplicationException("The tutorial '" + tutorial + "' could not be found");

            //And step
            if (step != null)
            {
                // Repeats the tutorial match ignoring case, then searches that tutorial's Stages
                // for a ShortName equal to step, also ignoring case; when no stage matches, oStage
                // stays null and no exception is raised.
                foreach (Tutorial t in group.Tutorials)
                {
                    if (t.ShortName.ToUpper() == sParts[sParts.Length - 1].ToUpper())
                    {
                        oTutorial = t;
                        foreach (Stage s in t.Stages)
                        {
                            if (s.ShortName.ToUpper() == step.ToUpper())
                            {
                                oStage = s;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            if (oTutorial == null)
                throw new ApplicationException("The tutorial '" + sParts[sParts.Length - 1] + "' does not exist");
        }
        #endregion

        #region Processing tutorials

        /// <summary>
        /// Replaces every %APPNAME% placeholder with the project title. When the title equals one
        /// specific value, the placeholder is first replaced with a fixed alternative text, so the
        /// second Replace then finds nothing left to change.
        /// </summary>
        private string Substitute(string str)
        {
            if (((Workspace)Host).ProjConfig.Title.ToString() == "DbFramework")
                str = str.Replace("%APPNAME%", "WorkflowFirst");

            return str.Replace("%APPNAME%", ((Workspace)Host).ProjConfig.Title);
        }

        /// <summary>
        /// Builds the page model for the current tutorial step: QuitLink and Name always, Related
        /// and HasRelated when the stage lists related tutorials, Description for the intro page or
        /// StepTitle, StepDescription and Fields for a stage, and Tasks with the instruction
        /// sequence. xpath and ctype describe where the user currently is; actionID, isnew and
        /// isedit describe what they are doing there.
        /// </summary>
        public XmlInfoSet ProcessTutorial(QuerySource defaultDatabase, 
            string tutorial, string step, string xpath, ComplexType ctype, 
            string actionID, bool isnew, bool isedit,
            DbfRequestParams prams)
        {
            // An empty or null xpath leaves cpath null, and then no type or stop field is derived
            // from it.
            CPathExpression cpath = string.IsNullOrEmpty(xpath)?null:CPathExpression.Compile(xpath);
            Schema defaultschema;
            string rootpath;
            ((ISchemaSource)defaultDatabase.Owner).GetQueryResultSchema(out defaultschema, out rootpath);
            ElementField stopAtField = null;
            System.Collections.Generic.List<ElementField> oList = new System.Collections.Generic.List<ElementField>();
            // GetCType fills oList with the element fields met along the path, and the last entry
            // is taken as the field at the end of the path, replacing the out value.
            ComplexType defaultT = cpath == null ? null : cpath.GetCType(defaultschema, out stopAtField, oList);
            stopAtField = cpath == null ? null : oList[oList.Count - 1];

            XmlInfoSet info=new XmlInfoSet();
            

            Tutorial oTutorial;
            Stage oStage;
            ResolveTutorial(tutorial, step, out oTutorial, out oStage);

            Stage lastStep=null;
            // With no stage, FindNextStep returns the first stage's ShortName; lastStep receives
            // the stage before the current one, used for repeat and follow-link hints.
            string nextStep=FindNextStep(oTutorial,oStage==null?null:oStage.ShortName,out lastStep);

            //Change the url slightly so we don't continue retriggering this tutorial step (in case we go back to it later)
            DbfRequestParams retriggerParams = prams.Clone();
            retriggerParams.Remove(DbfRequestParams.Field.Tutorial);
            retriggerParams.Remove(DbfRequestParams.Field.Step);
            retriggerParams.Remove(DbfRequestParams.Field.TutorialData);
            retriggerParams.Remove(DbfRequestParams.Field.TutorialRoot);
            // The quit link is the current URL with all four tutorial fields removed, so following
            // it leaves the tutorial entirely.
            info["QuitLink"] = retriggerParams.ToUrl();

            info["Name"] = oTutorial.Name;

            //Related tutorials
            if (oStage != null && !string.IsNullOrEmpty(oStage.RelatedTutorials))
            {
                XmlSequence rt = new XmlSequence();
                // RelatedTutorials is a '|'-separated list of full dotted tutorial names; empty
                // entries are skipped, so "A.x||A.y|" gives two links.
                foreach (string related in oStage.RelatedTutorials.Split('|'))
                    if (related != "")
                    {
                        XmlInfoSet rtinfo = new XmlInfoSet();
                        string shortname = related.Substring(0, related.LastIndexOf('.') - 1);
                        string name = related.Substring(related.LastIndexOf('.'));
                        Tutorial oTu;
                        Stage oSt;
                        // An unknown related name makes ResolveTutorial throw, which fails the
                        // whole page rather than skipping that entry.
                        ResolveTutorial(related, null, out oTu, out oSt);
                        if (oTu == null)
                            continue;
                        rtinfo["Title"] = oTu.Name;
                        DbfRequestParams retriggerParams2 = prams.Clone();
                        // The related link switches the tutorial and drops step, root and data, so
                        // it opens that tutorial's intro page.
                        retriggerParams2.Replace(DbfRequestParams.Field.Tutorial, related);
                        retriggerParams2.Remove(DbfRequestParams.Field.Step);
                        retriggerParams2.Remove(DbfRequestParams.Field.TutorialRoot);
                        retriggerParams2.Remove(DbfRequestParams.Field.TutorialData);
                        rtinfo["Link"] = retriggerParams2.ToUrl();
                        rt.Add(rtinfo);
                    }
                // Related is set even when it ends up empty; only HasRelated tells the page
                // whether any link was added.
                info["Related"] = rt;
                if (rt.Count > 0)
                {
                    info["HasRelated"] = true;
                }
            }


            XmlSequence todo = new XmlSequence();
            // A null stage means the request named a tutorial but no step (or an unmatched one),
            // so the intro page is shown.
            if (oStage == null)
            {
                //We just clicked the link on the Administration tab
                DbfRequestParams retriggerParams2 = prams.Clone();
                // The start link points at the first stage; a tutorial with an empty Stages array
                // makes this index throw.
                retriggerParams2.Set(DbfRequestParams.Field.Step, oTutorial.Stages[0].ShortName);

                // The description is plain text with CRLF line breaks, and they are turned into
                // HTML breaks.
                info["Description"] = Substitute(oTutorial.Description).Replace("\r\n", "<BR>");
                AddStep(todo, "Click here to start this tutorial...", retriggerParams2.ToUrl());
            }
            else
            {
                info["StepTitle"] = oStage.Title;
                bool inAutoexpand;
                if (CheckLocation(defaultDatabase, 
                    oStage.CType, oStage.Field,
                    stopAtField,
                    ctype,
                    actionID, isnew, isedit,
                    xpath,todo, oStage.StageType == StageTypes.CreateNewItem,
                    prams,
                    nextStep, oStage, lastStep, prams.IsSet(DbfRequestParams.Field.NextStep), (string)info["QuitLink"],
                    out inAutoexpand))
                {
                    string hint=null;
                    // Quick-entry stages replace the generic form hint, with a different wording
                    // when the quick-entry line sits under an auto-expanded record; a stage
                    // without Fields shows no hint at all.
                    if (oStage.StageType == StageTypes.CreateNewItem || oStage.StageType == StageTypes.RunTask || oStage.StageType == StageTypes.ChangeItem)
                        hint = "Enter the following values into the form below:";
                    if (oStage.StageType == StageTypes.QuickEntryItem && !inAutoexpand)
                        hint = "Enter the following value(s) into the Quick Entry line below:";
                    else if (oStage.StageType == StageTypes.QuickEntryItem && inAutoexpand)
                        hint = "Enter the following value(s) into the Quick Entry line, underneath the record below:";
                    if (oStage.Fields == null)
                        hint = null;
                    // The hint is appended before AddArrowHints runs, so phrases in it such as
                    // "form below" or "Quick Entry" also become highlighted spans.
                    info["StepDescription"] = AddArrowHints(Substitute(oStage.Description).Replace("\r\n", "<BR>")
                        + (hint == null ? "" : "<p class='formFill'>" + hint + "</p>"));

                    // The field list is built only for stages where the user types data, not for
                    // the two view stage types.
                    if (oStage.Fields != null && oStage.StageType != StageTypes.ViewRecord && oStage.StageType != StageTypes.ViewList)
                    {
                        //Work out the data that they should be entering
                        //Check for action version of the data
                        if (!string.IsNullOrEmpty(oStage.ActionToRun))
                        {
                            var tServices = Host.GetTypeServices(ctype);
                            foreach (ZenriNex.TypeServices.Action t in tServices.Actions)
                            {
                                if (t.Title.ToString() == oStage.ActionToRun)
                                {
                                    ctype = defaultschema.FindElement(t.ScriptInputType);
                                    break;
                                }
                            }
                        }

                        XmlSequence fields = new XmlSequence();
                        info["Fields"] = fields;
                        foreach (StageField f in oStage.Fields)
                        {
                            XmlInfoSet field = new XmlInfoSet();
                            // A stage field that the type does not define still gets an entry,
                            // just without a Title.
                            if (ctype.FindField(f.Name) != null)
                                field["Title"] = GenerateArrowHint(f.Name, ctype.FindField(f.Name).GetTitle());
                            field["Name"] = f.Name;
                            field["Description"] = Substitute(f.Description);
                            fields.Add(field);
                        }
                    }
                }
            }
            // Tasks is filled in by the intro branch or by CheckLocation.
            info["Tasks"] = todo;
            return info;
        }

        /// <summary>
        /// Turns fixed phrases in tutorial HTML into highlighted spans that flash a page element on
        /// mouse-over. Each Replace is case-sensitive and hits every occurrence, in the listed
        /// order; the 'Edit' replacement runs last, so the text it inserts, which again contains
        /// 'Edit', is not wrapped a second time.
        /// </summary>
        private string AddArrowHints(string html)
        {
            html = html.Replace("form below", GenerateArrowHint("dbfElem_Record", "form below"));
            // Produces the same markup as GenerateArrowHint, written inline.
            html = html.Replace("record below","<span class='tutorialArrow'><span onmouseover='FlashElem(\"dbfElem_Record\")' onmouseout='StopArrowFlash()' style='font-weight: bold'>record below</span></span>");
            html = html.Replace("list below","<span class='tutorialArrow'><span onmouseover='FlashElem(\"dbfElem_List\")' onmouseout='StopArrowFlash()' style='font-weight: bold'>list below</span></span>");
            // The phrase "What Next" is shown as "What's Next" once highlighted.
            html = html.Replace("What Next", GenerateArrowHint("wnlButton", "What's Next"));
            html = html.Replace("Quick Entry",GenerateArrowHint("dbfElem_QE", "Quick Entry"));
            html = html.Replace("application tab", GenerateArrowHint("dbfElem_Tabs", "application tab"));
            html = html.Replace("Plus Icon", GenerateArrowHint("iconCreateNew", "Plus Icon (+)"));
            html = html.Replace("hamburger", GenerateArrowHint("hamburger", "hamburger"));
            html = html.Replace("navigator bar", GenerateArrowHint("dbfElem_Nav", "navigator bar"));
            html = html.Replace("'Edit'", GenerateArrowHint("dbfElem_EditCommands", "the 'Edit' icon"));

            return html;
        }

        /// <summary>
        /// p is the element id handed to the client-side FlashElem call and text is the visible
        /// label; both are concatenated into the markup as given.
        /// </summary>
        private string GenerateArrowHint(string p, string text)
        {
            return "<span class='tutorialArrow'><span onmouseover='FlashElem(\"" + p + "\")' onmouseout='StopArrowFlash()' style='font-weight: bold'>" + text + "</span></span>";
        }

        /// <summary>
        /// Work out the step after thisStep
        /// </summary>
        private string FindNextStep(Tutorial oTutorial, string thisStep, out Stage lastStep)
        {
            lastStep = null;
            // With no current step the tutorial is starting, so the first stage is next and there
            // is no previous stage.
            if (thisStep == null)
            {
                return oTutorial.Stages[0].ShortName;
            }
            for (int i = 0; i < oTutorial.Stages.Length; i++)
            {
                if (oTutorial.Stages[i].ShortName == thisStep)
                {
                    if (i + 1 >= oTutorial.Stages.Length)
                        return null;
                    return oTutorial.Stages[i + 1].ShortName;
                }
                else
                {
                    // Every stage passed before the match is recorded, so on a match lastStep
                    // holds the immediately preceding stage.
                    lastStep = oTutorial.Stages[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Add a step to the sequence
        /// </summary>
        private void AddStep(XmlSequence todo, string details)
        {
            AddStep(todo, details, null);
        }

        /// <summary>
        /// Each task entry carries Details text and a Link URL, which is null for a plain
        /// instruction.
        /// </summary>
        private void AddStep(XmlSequence todo, string details, string link)
        {
            XmlInfoSet info = new XmlInfoSet();
            info["Details"] = details;
            info["Link"] = link;
            todo.Add(info);
        }

        /// <summary>
        /// Check that we're in the correct place in the tree to run this tutorial step
        /// </summary>
        private bool CheckLocation(QuerySource defaultDatabase, string targetCType, string targetField,
            ElementField lastField,
            ComplexType ctype,
            string actionID, bool inserted, bool edited,
            string xpath, XmlSequence todo, bool findList, DbfRequestParams prams, string nextStep, Stage thisStep, Stage lastStep, bool inTransition, string quitLink,
            out bool inAutoExpand)
        {
            // Tutorial variables stored by earlier steps, used to fill %name% placeholders in
            // stage field values while searching for records.
            Hashtable vals=ProcessTutorialData(prams);

            inAutoExpand = false;
            bool stepHasBeenCompleted = false;
            try
            {
                // An action that has already inserted a record means the form is filled in, so
                // only the OK prompt remains.
                if (actionID != null && inserted)
                {
                    AddStep(todo, "When you're ready, click the 'OK' button under the form");
                    stepHasBeenCompleted = true;
                    return true;//We've added a record already
                }

                // inTransition is true when the request carries the NextStep flag, which is set
                // when a continue link was followed; a previous stage with a RepeatToStageID then
                // offers a link back to that stage.
                if (lastStep != null && !string.IsNullOrEmpty(lastStep.RepeatToStageID) && inTransition)
                {
                    DbfRequestParams retriggerParams2 = prams.Clone();
                    retriggerParams2.Set(DbfRequestParams.Field.Step, lastStep.RepeatToStageID);

                    AddStep(todo, "Optionally repeat this step again....", retriggerParams2.ToUrl());
                }

                // Information stages need no location check; they always complete and link on to
                // the next step.
                if (thisStep.StageType == StageTypes.Information)
                {
                    DbfRequestParams retriggerParams2 = prams.Clone();
                    retriggerParams2.Set(DbfRequestParams.Field.Step, nextStep);
                    retriggerParams2.Set(DbfRequestParams.Field.NextStep, "yes");
                    AddStep(todo, "Click here to continue", retriggerParams2.ToUrl());
                    stepHasBeenCompleted = true;
                    return true;
                }
                CPathExpression oTargetPath=string.IsNullOrEmpty(xpath) ? null : CPathExpression.Compile(xpath);

                // The root is stored URI-safe in the request and is decoded before it is compiled
                // as a path.
                string tutorialRoot = prams.GetField(DbfRequestParams.Field.TutorialRoot);
                tutorialRoot = TextMerger.FromURISafe(tutorialRoot);

                CPathExpression oAppenedPath=tutorialRoot==null?null:CPathExpression.Compile(tutorialRoot);
                // EnsurePathHasKeys is applied to the root except for create stages.
                if (oAppenedPath != null && thisStep.StageType!=StageTypes.CreateNewItem)
                    oAppenedPath.EnsurePathHasKeys(Host, defaultDatabase.Owner, false, true);

                // Going backwards trims the root up to the stage's target type; going forwards
                // keeps it. Both branches set HomeControl on the Stage instance taken from the
                // project configuration's arrays, not on a copy.
                if (thisStep.Direction == DirectionType.GoBackwards)
                {
                    //Go up a level in the root
                    if (tutorialRoot != null)
                    {
                        CPathExpression c = BasePath.ExtractPath(CPathExpression.Compile(tutorialRoot), 
                            ctype.OwnerSchema, 
                            ctype.OwnerSchema.Root, 
                            ctype.OwnerSchema.FindElement(targetCType));
                        // ExtractPath yields null when the target type no longer lies on the root
                        // path, and the step cannot continue.
                        if (c == null)
                            throw new ApplicationException("The root path is no longer valid");

                        tutorialRoot = c.ToString();
                        thisStep.HomeControl = HomeControlType.SetAsRoot;
                    }
                    else
                        thisStep.HomeControl = HomeControlType.NoChange;

                }
                else if (thisStep.Direction == DirectionType.GoForwards)
                {
                    thisStep.HomeControl = HomeControlType.SetAsRoot;
                }

                bool findingList=false;
                // Stages that work on a collection (create, quick entry, view list) want to end up
                // on a list rather than a single record.
                if (thisStep.StageType == StageTypes.CreateNewItem || thisStep.StageType == StageTypes.QuickEntryItem || thisStep.StageType == StageTypes.ViewList)
                    findingList = true;
                // A stage with a type but no field, whose type matches the page's type, takes the
                // current path as the root.
                if (thisStep.Field == null && thisStep.CType!=null && ctype!=null && ctype.Name==thisStep.CType)
                    tutorialRoot = oTargetPath.ToString();
                // With a root in force, the user must be at or under it before the stage's target
                // is searched for.
                if (tutorialRoot != null && thisStep.Direction != DirectionType.GoBackwards)
                {
                    // After an insert the root may be deeper than the page path; the root is then
                    // treated as the current location.
                    if ((tutorialRoot.StartsWith(xpath) && actionID!=null) && inserted)
                        xpath = tutorialRoot;
                    else if (!xpath.StartsWith(tutorialRoot))
                    {
                        // A root whose last item has no predicate names a collection, so
                        // directions must lead to a list.
                        bool needList = !CPathExpression.Compile(tutorialRoot).GetLastPathItem().HasPredicate();
                        bool isTab=false;
                        if (!GetDirectionsToPath(todo, ctype.OwnerSchema, defaultDatabase, xpath, tutorialRoot, needList, thisStep.StageType == StageTypes.RunTask, false, out isTab,
                            thisStep.StageType != StageTypes.CreateNewItem))
                        {
                            //What if we're in the wrong add/view/edit type?
                            bool shouldReturn= CheckForWrongMode(inserted, edited, todo, thisStep, false /*shouldReturn*/);
                            if (!shouldReturn)
                            {
                                inAutoExpand = isTab;
                            }
                            return false;
                        }
                    }
                }

                #region Correct the location here
                CPathExpression oStopAtPath = null;
                bool isTargetFieldSingleItem = false;
                bool hasFound2;
                ElementField stopAtField;
                bool goback;
                string title;
                bool mightBeTab;
                bool isList;
                bool rightPlace;
                // The search starts from the root when there is one, otherwise from a clone of the
                // page path, because FindLocationOfCType trims the path it is given. It is limited
                // to the first level tried when the page path lies under the root and the stage
                // goes forwards.
                ctype = FindLocationOfCType(defaultDatabase, targetCType, targetField,
                    ctype,
                    thisStep,
                    tutorialRoot == null ? (oTargetPath==null?null:oTargetPath.Clone()) : CPathExpression.Compile(tutorialRoot),
                    out hasFound2, out stopAtField, out goback, out title, out mightBeTab, out isList, out rightPlace, out oStopAtPath,
                    findingList, tutorialRoot != null && (oTargetPath.ToString().StartsWith(tutorialRoot.ToString()) && thisStep.Direction == DirectionType.GoForwards),
                    out isTargetFieldSingleItem,vals);
                inAutoExpand = false;
                // No route to the stage's type was found from any level tried, which points to a
                // configuration problem rather than a user mistake.
                if (!hasFound2)
                {
                    AddStep(todo, "Oops, there's a problem with this tutorial. Please contact support.");
                    return false;
                }
                else if (oStopAtPath != null && !GetDirectionsToPath(todo, ctype.OwnerSchema, defaultDatabase, oTargetPath.ToString(), oStopAtPath.ToString(), findingList, thisStep.StageType == StageTypes.RunTask, false, out inAutoExpand,
                    thisStep.StageType != StageTypes.CreateNewItem))
                {
                    //What if we're in the wrong insert/edit/etc. type?
                    bool shouldReturn = CheckForWrongMode(inserted, edited, todo, thisStep, false /*shouldReturn*/);

                    return false;
                }
                // Being under an auto-expanded record can still be the wrong mode, so the mode
                // check runs again before the stage actions.
                if (inAutoExpand)
                {
                    //What if we're in the wrong insert/edit/etc. type?
                    bool shouldReturn = CheckForWrongMode(inserted, edited, todo, thisStep, false /*shouldReturn*/);
                    if (shouldReturn)
                        return false;
                }
                #endregion

                StageTypes type = thisStep.StageType;
                bool turnChangeIntoCreate = false;
                // A change stage on a single-valued field with no existing data is handled as
                // creating that item.
                if (type == StageTypes.ChangeItem && isTargetFieldSingleItem
                    && Host.RunSnapshotQueryNode(defaultDatabase, oTargetPath, null)==null)
                {
                    type = StageTypes.CreateNewItem;
                    turnChangeIntoCreate = true;
                }

                // A global action is chosen from the What Next list, a record action from the
                // record's action buttons; each is complete only when actionID equals the
                // configured action.
                if (type == StageTypes.RunTask && !string.IsNullOrEmpty(thisStep.GlobalActionToRun))
                {
                    if (actionID != null && actionID != thisStep.GlobalActionToRun)
                    {
                        AddStep(todo, "Oops, that's the wrong action. Click the Back button in the browser and try again.");
                    }
                    else if (actionID == null)
                    {
                        AddStep(todo, AddArrowHints("Click the '" + thisStep.GlobalActionToRun + "' in the 'What Next?' list to the right"));
                    }
                    else {
                        stepHasBeenCompleted = true;
                    }
                }
                else if (type == StageTypes.RunTask && !string.IsNullOrEmpty(thisStep.ActionToRun))
                {
                    if (actionID != null && actionID != thisStep.ActionToRun)
                    {
                        AddStep(todo, "Oops, that's the wrong action. Click the Back button in the browser and try again.");
                    }
                    else if (actionID == null)
                    {
                        AddStep(todo, AddArrowHints("Click the '" + thisStep.ActionToRun + "' action button below (it may be in the What Next dropdown)"));
                    }
                    else {
                        stepHasBeenCompleted = true;
                    }
                }
                else if (type == StageTypes.QuickEntryItem)
                {
                    // Quick entry counts as completed as soon as the instruction is shown, because
                    // the entry is checked later when the record is created.
                    AddStep(todo, AddArrowHints("Enter this into the Quick Entry line, below, then press ENTER or click 'Add'"));
                    stepHasBeenCompleted = true;
                }
                else if (type == StageTypes.CreateNewItem)
                {
                    // inserted tells a form opened for a new record apart from the list page where
                    // the Plus Icon must still be clicked.
                    if (!inserted)
                    {
                        AddStep(todo, AddArrowHints("Now click the Plus Icon to bring up a new entry form " + (inAutoExpand ? "(scroll down first)" : "")));
                    }
                    else
                    {
                        stepHasBeenCompleted = true;
                    }
                }
                else if (type == StageTypes.ChangeItem)
                {
                    if (!edited)
                    {
                        AddStep(todo, AddArrowHints("Now click 'Edit' on the left side, right above the record"));
                    }
                    else
                        stepHasBeenCompleted = true;
                }
                else if (type == StageTypes.ViewList || type == StageTypes.ViewRecord)
                {
                    stepHasBeenCompleted = true;
                }

                // Completed steps that progress manually, and all view steps, get a continue link
                // carrying the NextStep flag.
                if (stepHasBeenCompleted && (thisStep.ManuallyProgress || type == StageTypes.ViewList || type == StageTypes.ViewRecord))
                {
                    //Show link to next step
                    DbfRequestParams retriggerParams2 = prams.Clone();
                    retriggerParams2.Set(DbfRequestParams.Field.Step, nextStep);

                    retriggerParams2.Set(DbfRequestParams.Field.NextStep, "yes");
                    
                    // SetAsRoot makes the current page path the root for the following steps,
                    // except for task and report stages; ClearRoot drops the root.
                    if (thisStep.HomeControl == HomeControlType.SetAsRoot && type != StageTypes.RunTask && type != StageTypes.RunReport)
                    {
                        retriggerParams2.Replace(DbfRequestParams.Field.TutorialRoot, TextMerger.URISafe(xpath));
                    }
                    if (thisStep.HomeControl == HomeControlType.ClearRoot)
                    {
                        retriggerParams2.Remove(DbfRequestParams.Field.TutorialRoot);
                    }

                    AddStep(todo, "Click here to continue...", retriggerParams2.ToUrl());

                }
                else if (stepHasBeenCompleted && (type == StageTypes.CreateNewItem || type == StageTypes.RunTask || type == StageTypes.ChangeItem))
                {
                    string buttonName = null;
                    if (type == StageTypes.ChangeItem)
                        buttonName = "Update";
                    if (type == StageTypes.CreateNewItem)
                        buttonName = "OK";
                    if (type == StageTypes.DeleteItem)
                        buttonName = "Delete";
                    if (type == StageTypes.RunTask)
                        buttonName = "OK";
                    AddStep(todo, "When you're done, click the '" + buttonName + "' button");
                }

                // False here means an instruction was added and the user has not finished the step
                // yet.
                return stepHasBeenCompleted;
            }
            catch (Exception e)
            {
                // Every failure, including the tutorial's own ApplicationExceptions, is rethrown
                // with a common prefix and the original as inner exception.
                throw new ApplicationException("There was a problem with the tutorial: " + e.Message,e);
            }
            finally
            {
                if (lastStep != null && inTransition && lastStep.FollowLink)
                {
                    AddStep(todo, (todo.Count > 0 ? "...or c" : "C") + "lick the link in the yellow information bar below");
                }
                // Completing the last stage, which has no next step, replaces all instructions
                // with a single exit link to quitLink.
                if (stepHasBeenCompleted && nextStep == null)
                {
                    todo.Clear();
                    AddStep(todo, "Click to exit the tutorial", quitLink);
                }
            }
        }

        /// <summary>
        /// Compares the page mode with the stage type and, on a mismatch, replaces all instructions
        /// with a back-button message and returns true. Editing takes precedence over creating.
        /// When a mode flag is set but the stage type matches neither case, the incoming
        /// shouldReturn value is returned unchanged; with neither flag set the result is false.
        /// </summary>
        private bool CheckForWrongMode(bool isnew, bool isedit, XmlSequence todo, Stage thisStep, bool shouldReturn)
        {
            if (isedit)
            {
                if (thisStep.StageType == StageTypes.ChangeItem)
                {
                    todo.Clear();
                    AddStep(todo, "You're editing the wrong record! Click Back on your browser to continue.");
                    shouldReturn = true;
                }
                if (thisStep.StageType == StageTypes.CreateNewItem || thisStep.StageType == StageTypes.QuickEntryItem)
                {
                    todo.Clear();
                    AddStep(todo, "You're editing a record! We need to create a record. Click Back on your browser to continue.");
                    shouldReturn = true;
                }
            }
            else if (isnew)
            {
                if (thisStep.StageType == StageTypes.ChangeItem)
                {
                    todo.Clear();
                    AddStep(todo, "You're creating a record! We need to edit a record. Click Back on your browser to continue.");
                    shouldReturn = true;
                }
                if (thisStep.StageType == StageTypes.CreateNewItem || thisStep.StageType == StageTypes.QuickEntryItem)
                {
                    todo.Clear();
                    AddStep(todo, "You're creating the wrong kind of record! Click Back on your browser to continue.");
                    shouldReturn = true;
                }
            }
            else shouldReturn = false;
            return shouldReturn;
        }

        /// <summary>
        /// Find the relevant CType using the required path
        /// </summary>
        private ComplexType FindLocationOfCType(QuerySource defaultDatabase, 
            string targetCType, string targetField,
            ComplexType ctype,
            Stage thisStep,
            CPathExpression cpath,
            out bool found, out ElementField firstField, out bool goback, out string title, out bool mightBeTab, out bool isList, out bool rightPlace, out CPathExpression targetPath,
            bool needList, bool onlyGoForwards, out bool isTargetFieldSingleItem,Hashtable subs)
        {
            isTargetFieldSingleItem = false;
            targetPath = null;
            firstField = null;
            found = false;
            goback = false;
            title = "(untitled)";
            mightBeTab = false;
            isList = true;
            rightPlace = false;

            StageField [] fields = thisStep.Fields;
            fields = null;

            // For task stages the type must appear among the fields along the current path, so any
            // level of the current location can supply the action's input.
            if (thisStep.StageType == StageTypes.RunTask)
            {
                //Run the task is special... we don't look for autoexpand so much, but for core value mapping
                ElementField stop;
                List<ElementField> listCoreValueTypes = new List<ElementField>();
                cpath.GetCType(ctype.OwnerSchema, out stop, listCoreValueTypes);
                foreach (ElementField e in listCoreValueTypes)
                {
                    // A null targetField accepts any field name.
                    if ((targetField != null && e.Name == targetField) || (targetField==null))
                    {
                        if (e.ComplexType == targetCType)
                        {
                            targetPath = cpath.Clone();
                            found = true;
                            return ctype.OwnerSchema.FindElement(targetCType);
                        }
                    }
                }
            }


            // Stage fields serve as record-matching criteria only for view stages; for other
            // stages no record filtering is attempted.
            if (thisStep.StageType==StageTypes.ViewRecord || thisStep.StageType==StageTypes.ViewList)
                fields = thisStep.Fields;


            if (cpath != null)
            {
                //Work out whether path is complete, and if not go up
                for (int i = cpath.Path.Length - 1; i >= -1; i--)
                {
                    ElementField stopAtField = null;
                    System.Collections.Generic.List<ElementField> oList = new System.Collections.Generic.List<ElementField>();
                    ctype = i==-1?ctype.OwnerSchema.Root:cpath.GetCType(ctype.OwnerSchema, out stopAtField, oList);
                    if (i != -1)
                    {
                        stopAtField = oList[oList.Count - 1];
                        // When the full path ends on a single-valued field, the target counts as
                        // one item, and needList is forced so the field itself is accepted.
                        if (i == (cpath.Path.Length - 1) && stopAtField.MaxOccurs == 1)
                        {
                            needList = true;
                            isTargetFieldSingleItem = true;
                        }
                    }

                    string thisField = i==-1?"/":cpath.Path[i].Name;
                    firstField = null;
                    if (FindFieldCTypeReference(defaultDatabase, thisField, 
                        ctype, targetCType, targetField, 
                        fields,
                        out firstField, out mightBeTab, out rightPlace,
                        cpath.ToString(),
                        out targetPath,
                        needList,
                        stopAtField != null && stopAtField.MaxOccurs==1,subs))
                    {
                        // Once a level matches, the record at that path, if any, supplies the
                        // title shown in instructions.
                        IDataSourceNode n = Host.RunSnapshotQueryNode(defaultDatabase, cpath, null);
                        if (n != null)
                            title = XmlInfoSet.GetTitle(n);
                        found = true;
                        // A last path item with a predicate points at a record rather than a list.
                        if (cpath.GetLastPathItem() != null && cpath.GetLastPathItem().HasPredicate())
                        {
                            isList = false;
                        }
                        break;
                    }
                    // A forward-only search tries only the full path and never goes up.
                    if (onlyGoForwards)
                        break;
                    if (i > -1)
                        cpath.RemoveLastPathItem();
                    goback = true;
                }
            }
            else
            {
                found = true;
                rightPlace = true;
            }

            return ctype;
        }

        /// <summary>
        /// Get the directions to a path.
        /// </summary>
        /// <param name="todo">The instruction sequence to send to the user</param>
        /// <param name="schema">The schema</param>
        /// <param name="defaultDatabase">The schema's querysource</param>
        /// <param name="xpath">The destination</param>
        /// <param name="isRunTask">If true, excludes last item from need for predicate (can be setup batchwise from an editor)</param>
        private bool GetDirectionsToPath(XmlSequence todo, Schema schema, 
            QuerySource defaultDatabase, 
            string xpath, string root,
            bool needList,
            bool isRunTask, bool isTab,
            out bool mightBeTab, bool allowAutoExpands)
        {
            CPathExpression cpathDest = CPathExpression.Compile(xpath);
            CPathExpression cpathOrigin = CPathExpression.Compile(root);
            ComplexType type = cpathDest.GetCType(schema);

            // Starting at the full length of the wanted path means "no deviation found"; the loop
            // lowers it where the paths part.
            int autoExpandsLevel = cpathOrigin.Path.Length;
            bool needsConversionToList = false;
            bool isValid = true;
            mightBeTab = false;

            ElementField stopAtField=null;
            List<ElementField> oList = new List<ElementField>();
            cpathOrigin.GetCType(schema, out stopAtField, oList);
            // The last field of the wanted path decides below whether it ends on a single-valued
            // field.
            stopAtField = oList[oList.Count - 1];

            for (int i = 0; i < cpathOrigin.Path.Length; i++)
            {
                //Reach beyond destination?
                if (i >= cpathDest.Path.Length)
                {
                    ElementField f = type.FindField(cpathOrigin.Path[i].Name);
                    string keyField = cpathOrigin.Path[i].GetIDPredicate();
                    isValid = false;
                    autoExpandsLevel = i;
                    break;
                }

                //Does it deviate from the desired path?
                if (cpathDest.Path[i].Name != cpathOrigin.Path[i].Name)
                {
                    autoExpandsLevel = i - 1;
                    needsConversionToList = false;
                    isValid = true;
                    break;
                }

                //Is the tutorial pointing to a list of one?
                if (cpathOrigin.Path[i].GetIDPredicate() == null && cpathOrigin.Path[i].HasPredicate())
                {
                    //Get origin path to next level
                    CPathExpression c = cpathDest.Clone();
                    while (c.Path.Length > i + 1) c.RemoveLastPathItem();
                    c.GetLastPathItem().ClearPredicates();
                    isValid = true;

                    c.GetLastPathItem().Predicate = cpathOrigin.Path[i].Predicate;
                    IDataSourceNode nValue = null;
                    IDataSourceSequence seq = Host.RunSnapshotQuerySequence(defaultDatabase, c, null);
                    if (seq.Count==1)
                        nValue = seq.ItemAt(1) as IDataSourceNode;
                    if (seq.Count == 0)
                    {
                        AddStep(todo, "Oops, the tutorial cannot see the entry we're supposed to go to next. Did you finish the previous step? Try clicking back on your browser, or exit the tutorial.");
                        return false;
                    }
                    if (seq.Count == 1)
                    {
                        cpathOrigin.GetLastPathItem().ClearPredicates();
                        cpathOrigin.AppendPredicate("ID", XmlInfoSet.GetNodeKey(nValue));
                    }
                }

                // The wanted item has an ID and the current one differs. Another ID means the user
                // is on a different record and must go back to the list; no ID means the user is
                // on the list and must select the entry. For example, current /A/B with wanted
                // /A/B[ID=3] leads to selecting, while current /A/B[ID=2] leads to going back to
                // the list.
                if (cpathDest.Path[i].GetIDPredicate() != cpathOrigin.Path[i].GetIDPredicate()
                    && cpathOrigin.Path[i].GetIDPredicate() != null)
                {
                    autoExpandsLevel = i;
                    needsConversionToList = true;
                    isValid = true;
                    if (!(cpathDest.Path[i].GetIDPredicate() == null && cpathOrigin.Path[i].GetIDPredicate() != null))
                        break;
                    else
                    {
                        needsConversionToList = false;
                        isValid = false;
                        break;
                    }
                }

            }

            // Same paths without deviation: a single-valued end is already correct. If a list is
            // needed while the current path ends on a record, the user goes back to that list. If
            // a record is needed while on the list, an entry must be selected. Otherwise the user
            // is in the right place.
            if (autoExpandsLevel == cpathOrigin.Path.Length && cpathDest.Path.Length==cpathOrigin.Path.Length)
            {
                if (stopAtField.MaxOccurs == 1)
                {
                    return true;
                }
                //Do we need to convert this destination from a collection to a specific item?
                else if (needList && cpathDest.GetLastPathItem().GetIDPredicate() != null)
                {
                    needsConversionToList = true;
                    isValid = true;
                    //haven't found target location
                    autoExpandsLevel = cpathOrigin.Path.Length-1;
                }
                //Do we have a specific item but need a list?
                else if (!needList && cpathDest.GetLastPathItem().GetIDPredicate()==null)
                {
                    isValid = false;
                }
                else {
                    return true;
                }
            }

            if (needList && autoExpandsLevel == cpathOrigin.Path.Length)
            {
                needsConversionToList = true;
            }

            //Handle case where path is navigated to the list, but we want the item
            if (cpathDest.ToString().StartsWith(cpathOrigin.ToString()) && isRunTask)
                return true;

            if (isValid)
            {
                //We're (probably) on a list somewhere in the path and need to go to its required place
                if (autoExpandsLevel<=0)
                {
                    ElementField f = schema.Root.FindField(cpathOrigin.Path[0].Name);
                    AddStep(todo, "Click the '" + f.GetTitle() + "' application tab at the top of the window");
                }
                else {
                    // The wanted path is cut to autoExpandsLevel + 1 items to name the record or
                    // list the user must return to through the navigator bar.
                    CPathExpression pathToAutoExpandee = cpathOrigin.Clone();
                    List<CPathItem> li = new List<CPathItem>(pathToAutoExpandee.Path);
                    if (li.Count > autoExpandsLevel + 1) li.RemoveRange(autoExpandsLevel + 1, li.Count - autoExpandsLevel - 1);
                    pathToAutoExpandee.Path = li.ToArray();

                    ElementField ci = null;
                    List<ElementField> oList2 = new List<ElementField>();
                    ComplexType cParent = pathToAutoExpandee.GetCType(schema, out ci, oList2);

                    ci = oList2[oList2.Count - 1];
                    if (needsConversionToList)
                    {
                        AddStep(todo, AddArrowHints("We need to go back to the " + cParent.GetTitle() + " list. Click on the '" + ci.GetTitle() + "' link in the navigator bar above"));
                    }
                    else
                    {
                        // The record is queried for its title; "-" is shown when it cannot be
                        // found.
                        IDataSourceNode autoExpanded=Host.RunSnapshotQueryNode(defaultDatabase, pathToAutoExpandee, null);
                        string item="-";
                        if (autoExpanded != null)
                        {
                            if (pathToAutoExpandee.ToString().StartsWith(cpathOrigin.ToString()) && isRunTask)
                                return true;
                            item = XmlInfoSet.GetTitle(autoExpanded);
                        }

                        AddStep(todo, AddArrowHints("We need to go back to the " + cParent.GetTitle() + " record. Click on the '" + item + "' link in the navigator bar above"));
                    }
                }
            }
            else
            {
                //We need to work out where to go...only now we don't know which is the desired
                ElementField targetTypeC;
                System.Collections.Generic.List<ElementField> oList2 = new System.Collections.Generic.List<ElementField>();
                cpathDest.GetCType(schema, out targetTypeC, oList2);
                targetTypeC = oList2[oList2.Count - 1];
                string quickLink="";
                if (isTab)
                    quickLink = " (under the record below - scroll down first)";
                //Is the end of the path item keyed?
                if (cpathDest.GetLastPathItem().GetIDPredicate() != null
                    || targetTypeC.MaxOccurs == 1)
                {
                    //Select the entry where auto-expand would be to carry on from here
                    if (cpathDest.Path.Length != cpathOrigin.Path.Length)
                    {
                        // The current path is extended by the next item of the wanted path to find
                        // the child field the user must open.
                        cpathDest.AddPath(cpathOrigin.Path[cpathDest.Path.Length].Name);
                        ElementField f = null;
                        System.Collections.Generic.List<ElementField> oList3 = new System.Collections.Generic.List<ElementField>();
                        cpathDest.GetCType(schema, out f, oList3);
                        f = oList3[oList3.Count - 1];

                        //Check for tab mapping thing
                        ElementField firstRetainedField = GetFirstField(f.Parent, false);
                        // A child that is the parent's first non-primitive field is taken as shown
                        // inline under the record, so directions are recomputed from that child
                        // with the tab flag set; otherwise the user opens it from the hamburger
                        // menu.
                        if (firstRetainedField != null && firstRetainedField.Name == f.Name && allowAutoExpands)
                        {
                            //Must be dealing with tab mapping thing
                            bool temp = false;
                            bool retval = GetDirectionsToPath(todo, schema, defaultDatabase, cpathDest.ToString(), cpathOrigin.ToString(), needList, isRunTask, true, out temp, allowAutoExpands);
                            
                            mightBeTab = true;
                            return retval;
                        }
                        else
                        {
                            AddStep(todo, AddArrowHints("Click on the '" + f.GetTitle() + "' entry on the hamburger icon on the record below" + quickLink));
                            return false;
                        }
                    }
                }
                else
                {
                    //Select one from the list...show link to 'edit' it
                    CPathExpression cpsearch = cpathDest.Clone();
                    // The wanted path's predicate at the current depth is used to name the entry;
                    // "desired" is used unless exactly one record matches.
                    cpsearch.GetLastPathItem().Predicate = cpathOrigin.Path[cpathDest.Path.Length - 1].Predicate;
                    IDataSourceNode nEntry = null;
                    if (cpsearch.GetLastPathItem().HasPredicate())
                    {
                        IDataSourceSequence seq = Host.RunSnapshotQuerySequence(defaultDatabase, cpsearch, null);
                        if (seq.Count == 1)
                            nEntry = seq.ItemAt(1) as IDataSourceNode;
                        else
                        {
                            nEntry = null;
                        }
                    }

                    string b="desired";
                    if (cpsearch.GetLastPathItem().HasPredicate() && nEntry!=null)
                        b = "'" + XmlInfoSet.GetTitle(nEntry) + "'";

                    AddStep(todo, AddArrowHints("Select the " + b + " entry in the list below" + quickLink));
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first field in GetSortedFields order that is primitive (or non-primitive
        /// when primitive is false), or null when the type has none.
        /// </summary>
        private ElementField GetFirstField(ComplexType autoExpandsCType, bool primitive)
        {
            foreach (ElementField f in autoExpandsCType.GetSortedFields())
            {
                if (primitive)
                {
                    if (f.IsTypePrimitive)
                        return f;
                }
                else
                {
                    if (!f.IsTypePrimitive)
                        return f;
                }
            }
            return null;

        }

        private string MakeSelectionText(string typeName, Stage stage, ComplexType ctype)
        {
            string selText = "Select the desired '" + typeName + "' entry from the list below";
            if (stage.StageType==StageTypes.ViewRecord && stage.Fields!=null && stage.Fields.Length>0)
            {
                selText = "Select the '" + typeName + "' with ";
                bool isFirst = true;
                foreach (StageField f in stage.Fields)
                {
                    if (!isFirst)
                        selText += " and ";
                    isFirst = false;
                    selText += ctype.FindField(f.Name).GetTitle() + " set to " + f.Value;
                    if (f.Name == ctype.DisplayExpression)
                    {
                        //If we're on the display field, just use the display location for now.
                        selText = "Select the " + f.Value + " entry from the list below";
                        break;
                    }
                }
            }
            return selText;
        }

        /// <summary>
        /// Recursively search the schema from the specified node.
        /// </summary>
        /// <param name="needsList">True if need to stop at the first collection</param>
        /// <param name="isSingleItem">True if stopping at the first single object</param>
        private bool FindFieldCTypeReference(QuerySource defaultDatabase, string thisField,
            ComplexType ctype,
            string targetCType, string targetField,
            StageField[] fields,
            out ElementField firstField,out bool mightBeTab, out bool atRightPlace, string xpath,
            out CPathExpression targetPath,
            bool needsList, bool isSingleItem,
            Hashtable subs)
        {
            if (targetCType == null)
            {
                mightBeTab = false;
                targetPath = null;
                firstField = null;
                atRightPlace = true;
                return true;
            }
            if (ctype==null || (ctype.Name == targetCType && ((targetField != null && thisField == targetField) || targetField==null)))
            {
                //Search successful. ctype found.
                CPathExpression origin = CPathExpression.Compile(xpath);
                // The path is accepted as is when it ends on a single item, when it ends unkeyed
                // and a list is needed, or when no fields are given, it ends keyed and a record is
                // needed. The operator & evaluates both sides here.
                if (isSingleItem || ((origin.GetLastPathItem().GetIDPredicate() == null) & needsList ||
                    ((fields==null) && origin.GetLastPathItem().GetIDPredicate() != null && !needsList)))
                {
                    //Yup!
                    firstField = null;
                    targetPath = CPathExpression.Compile(xpath);
                    mightBeTab = false;
                    atRightPlace = true;
                    return true;
                }
                else if (fields!=null && !needsList)
                {
                    //Need to deterine whether we're aiming at a list or an item
                    CPathExpression c = origin.Clone();
                    AddPathPredicatesFromFieldValues(fields, c, subs);
                    IDataSourceNode n = Host.RunSnapshotQueryNode(defaultDatabase, c,null);
                    if (n!=null && ProcessFields(n, null, subs, false,fields))
                    {
                        c.GetLastPathItem().ClearPredicates();
                        c.AppendPredicate("ID", XmlInfoSet.GetNodeKey(n));
                        firstField = null;
                        targetPath = c;
                        mightBeTab = false;
                        atRightPlace = true;
                        return true;
                    }
                }
                //else, we've got either just what we needed or a promising match that wasn't obviously right, so carry on looking
                //Also we don't include fields here because we might switch root and the fields might disappear
            }
            //else, search isn't complete.
            atRightPlace = false;

            Schema schema = ctype.OwnerSchema;
            // The starting type and field are marked visited so that the forward search does not
            // loop back into them.
            Hashtable visited2 = new Hashtable();
            visited2.Add(GetTypeFieldKey(thisField, ctype), true);

            mightBeTab = false;
            int foundCount = 0;
            List<string> foundPaths = new List<string>();
            foreach (ElementField f in ctype.GetSortedFields())
            {
                if (!f.IsTypePrimitive)
                {
                    foundCount++;
                    string nextPath = ((xpath != "/") ? xpath + "/" : "/") + f.Name;
                    SearchFromCTypeForwards(f.Name, ctype.OwnerSchema.FindElement(f.ComplexType), targetCType, targetField, visited2, fields, true,foundPaths,nextPath,subs);
                }
            }
            // The shortest path string wins, and the first one found wins a tie because the
            // comparison is strict. firstField is the field at the index equal to the current
            // path's item count, the first step beyond xpath: for xpath /A/B and a found /A/B/C/D
            // it is C.
            if (foundPaths.Count > 0)
            {
                int lowestValue=int.MaxValue;
                targetPath=null;
                foreach (string s in foundPaths)
                {
                    if (s.Length < lowestValue)
                    {
                        targetPath = CPathExpression.Compile(s);
                        lowestValue = s.Length;
                    }
                }
                CPathExpression destination = CPathExpression.Compile(xpath);
                ElementField stopAtField=null;
                List<ElementField> oList3 = new List<ElementField>();
                targetPath.GetCType(ctype.OwnerSchema, out stopAtField, oList3);
                firstField = oList3[destination.Path.Length];
                return true;
            }
            else
            {
                targetPath = null;
                firstField = null;
                return false;
            }
        }

        /// <summary>
        /// Recursively search the schema from the specified node.
        /// </summary>
        private bool SearchFromCTypeForwards(string thisField, ComplexType ctype,
            string targetCType, string targetField,
            Hashtable visited1,
            StageField [] fields,
            bool createPath, List<string> foundPaths,string currPath,
            Hashtable subs)
        {
            if (ctype == null)
                return false;
            if (ctype.Name == targetCType && ((targetField != null && thisField == targetField) || targetField==null))
            {
                //Search successful. ctype found.
                CPathExpression newPath=CPathExpression.Compile(currPath);

                AddPathPredicatesFromFieldValues(fields, newPath, subs);
                
                foundPaths.Add(
                    newPath.ToString());
                return true;
            }
            else
            {
                //Search unsuccessful. Carry on.
                string key = GetTypeFieldKey(thisField, ctype);
                // The visited check comes after the match test, so an already visited pair can
                // still be recorded as a match.
                if (visited1.Contains(key))
                    return false;
                visited1[key] = true;

                Schema schema = ctype.OwnerSchema;
                string xp = currPath;
                foreach (ElementField f in ctype.Fields.Values)
                {
                    if (!f.IsTypePrimitive)
                    {
                        SearchFromCTypeForwards(f.Name, schema.FindElement(f.ComplexType), targetCType, targetField, visited1,fields, true, foundPaths, currPath + "/" + f.Name,subs);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each stage field with a value becomes a ":d" predicate on the last path item. A value
        /// containing '%' has every '%' removed and is looked up as a tutorial variable, so
        /// "%Cust%" reads variable "Cust"; an unknown variable throws. Under /Application a Title
        /// value is also added as a Name predicate.
        /// </summary>
        private static void AddPathPredicatesFromFieldValues(StageField[] fields, CPathExpression cpath, Hashtable vals)
        {
            if (fields != null)
                foreach (StageField f in fields)
                {
                    if (!string.IsNullOrEmpty(f.Value))
                    {
                        string name = f.Value;
                        if (name.Contains("%"))
                        {
                            name = name.Replace("%", "");
                            if (vals.Contains(name))
                                name = (string)vals[name];
                            else
                                throw new ApplicationException("Unable to find the tutorial variable " + name);
                        }
                        cpath.AppendPredicate(f.Name + ":d", name);
                        if (cpath.ToString().StartsWith("/Application") && f.Name=="Title")
                            cpath.AppendPredicate("Name:d", name);
                    }
                }
        }

        /// <summary>
        /// Keys combine type name and field name, e.g. "Order__Lines", so the same type reached
        /// through another field counts as a separate visit.
        /// </summary>
        private static string GetTypeFieldKey(string thisField, ComplexType ctype)
        {
            string field = ctype.Name + "__" + thisField;
            return field;
        }
        #endregion

        #region Progressing through tutorials
        /// <summary>
        /// Runs before an action is accepted. A task stage must be running its configured action;
        /// create, quick-entry and change stages must have the expected values, otherwise the
        /// thrown message is shown to the user. When setValues is true, prams are passed on so that
        /// StoreInVariable values are written back. Nothing is checked without both a tutorial and
        /// a step.
        /// </summary>
        internal void VerifyAction(string tutorial, string step, CrudType actionType, string actionName, ComplexType ctype,
            DbfRequestParams prams, IDataSourceNode node, bool setValues)
        {
            if (tutorial == null || step == null)
                return;
            Tutorial oTutorial;
            Stage oStage;
            ResolveTutorial(tutorial, step, out oTutorial, out oStage);

            // When both ActionToRun and GlobalActionToRun are set, actionName must equal both, or
            // one of the checks throws.
            if (oStage.StageType == StageTypes.RunTask)
            {
                if (!string.IsNullOrEmpty(oStage.ActionToRun))
                {
                    if (actionName == oStage.ActionToRun)
                    {
                        CheckFields(node, oStage,setValues?prams:null, true);
                    }
                    else
                        throw new ApplicationException("Oops! You're not running the right action! Click back on your browser and try again.");
                }
                if (!string.IsNullOrEmpty(oStage.GlobalActionToRun))
                    if (actionName == oStage.GlobalActionToRun)
                    {
                        CheckFields(node, oStage,setValues?prams:null, true);
                    }
                    else
                        throw new ApplicationException("Oops! You're not running the right action! Click back on your browser and try again.");
            }
            if (oStage.StageType == StageTypes.CreateNewItem || oStage.StageType == StageTypes.QuickEntryItem || oStage.StageType == StageTypes.ChangeItem)
            {
                CheckFields(node, oStage, setValues ? prams : null, true);
            }

        }

        /// <summary>
        /// A stage without Fields always passes; throwError decides between throwing and returning
        /// false on a wrong value.
        /// </summary>
        private bool CheckFields(IDataSourceNode node, Stage oStage, DbfRequestParams prams, bool throwError)
        {
            Hashtable h = ProcessTutorialData(prams);
            if (oStage.Fields!=null)
                return ProcessFields(node, oStage,prams,h, throwError);
            return true;
        }

        /// <summary>
        /// Extract tutorial data from the URL. Tutorial data is data that we need to store for tutorial steps
        /// to remember their progress but which we don't want to store anywhere in case we blast some valid data
        /// </summary>
        private static Hashtable ProcessTutorialData(DbfRequestParams prams)
        {
            string data = prams==null?"":(string)prams[DbfRequestParams.Field.TutorialData];
            data = TextMerger.FromURISafe(data);

            //Break data down
            Hashtable h = new Hashtable();
            if (data != null)
            {
                data = TextMerger.FromURISafe(data);
                foreach (string chunk in data.Split('&'))
                {
                    string[] pair = chunk.Split('=');
                    if (pair.Length == 2)
                    {
                        string sKey = pair[0];
                        string sValue = pair[1];
                        h[sKey]=TextMerger.FromURISafe(sValue);
                    }
                }
            }
            return h;
        }

        /// <summary>
        /// A missing node passes, because there is nothing to compare.
        /// </summary>
        private bool ProcessFields(IDataSourceNode node, Stage oStage, DbfRequestParams prams, Hashtable values, bool throwError)
        {
            if (node == null)
                return true;

            StageField[] fields = oStage.Fields;
            return ProcessFields(node, prams, values, throwError, fields);
        }

        /// <summary>
        /// Checks every stage field that the node's type defines and that has data on the node. A
        /// "%name%" value is replaced by that variable, and an unknown variable makes the
        /// comparison fail. A foreign-link value is compared by its display text. A field with
        /// StoreInVariable saves the node's value and rewrites the whole TutorialData parameter.
        /// </summary>
        private bool ProcessFields(IDataSourceNode node, DbfRequestParams prams, Hashtable values, bool throwError, StageField[] fields)
        {
            foreach (StageField sField in fields)
            {
                ElementField field = node.Schema.FindElement(node.SchemaElementName).FindField(sField.Name);
                if (field != null)
                {
                    object value = node.GetChildData(sField.Name);
                    if (value != null)
                    {

                        string checkValue = sField.Value;
                        if (checkValue != null && checkValue.StartsWith("%"))
                        {
                            //Process variable
                            checkValue = checkValue.Trim('%');
                            checkValue = (string)values[checkValue];
                        }

                        if (!string.IsNullOrEmpty(sField.Value))
                        {
                            if (value == null)
                                value = "";
                            ElementField f = node.Schema.FindElement(node.SchemaElementName).FindField(sField.Name);
                            if (!string.IsNullOrEmpty(f.ForeignLink))
                                value = Schema.GetForeignLinkFieldDisplay((string)value);

                            if (throwError == true || throwError == false)
                                if (value.ToString() != checkValue)
                                {
                                    //We're on the right lines but still not there - retain values and carry on

                                    if (throwError == true)
                                    {
                                        if (f != null)
                                        {
                                            string error2 = "";
                                            bool listValues2 = false;
                                            // The expected value is formatted the way the field
                                            // displays it, only to build the error message.
                                            checkValue = (string)WebViewServer.WebViewServer.ApplyDefaultFormatting(Host, f, checkValue, ref error2, false, ref listValues2);
                                        }
                                        throw new ApplicationException("For this tutorial, please enter '" + checkValue + "' into the '" + node.Schema.FindElement(node.SchemaElementName).FindField(sField.Name).GetTitle() + "' field");
                                    }
                                    return false;
                                }
                        }
                        if (prams != null && !string.IsNullOrEmpty(sField.StoreInVariable))
                        {
                            if (value != null)
                            {
                                values[sField.StoreInVariable] = value.ToString();
                            }

                            StringBuilder sb = new StringBuilder();
                            // All variables are serialised as "key=value" pairs with encoded
                            // values, in Hashtable enumeration order, and the whole string is
                            // encoded once more.
                            foreach (DictionaryEntry h in values)
                            {
                                if (sb.Length > 0)
                                    sb.Append("&");
                                sb.Append(h.Key.ToString());
                                sb.Append("=");
                                sb.Append(TextMerger.URISafe(h.Value.ToString()));
                            }
                            prams.Set(DbfRequestParams.Field.TutorialData, TextMerger.URISafe(sb.ToString()));
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Called when an action finishes. After VerifyAction, which throws on a wrong action or
        /// value, it decides whether the action completes the current stage and, if so, rewrites
        /// url so that the redirect lands on the next step with the flag, variables and root
        /// updated.
        /// </summary>
        internal void ProcessActionComplete(string tutorial, string step, CrudType actionType, string actionName, string xpath, ComplexType ctype, ref string url, DbfRequestParams prams, IDataSourceNode node)
        {
            if (tutorial == null || step == null)
                return;
            // Runs first so that stored variables are already in prams when TutorialData is copied
            // into the new URL.
            VerifyAction(tutorial, step, actionType,actionName, ctype, prams, node, true);

            Tutorial oTutorial;
            Stage oStage;
            ResolveTutorial(tutorial, step, out oTutorial, out oStage);
            bool showLink = false;
            if (oStage.StageType == StageTypes.RunTask && actionType == CrudType.ActionCommit)
            {
                if (!string.IsNullOrEmpty(oStage.ActionToRun) && actionName == oStage.ActionToRun)
                    showLink = true;
                if (!string.IsNullOrEmpty(oStage.GlobalActionToRun) && actionName == oStage.GlobalActionToRun)
                    showLink = true;
            }
            // A change counts only for an update of the stage's type; creates and quick entries
            // count only for a create of that type, and such a stage must name its type.
            if (oStage.StageType == StageTypes.ChangeItem && actionType == CrudType.Update && oStage.CType==ctype.Name)
            {
                showLink = true;
            }
            else if (oStage.StageType == StageTypes.CreateNewItem || oStage.StageType == StageTypes.QuickEntryItem)
            {
                if (actionType == CrudType.Create)
                {
                    if (oStage.CType == null)
                        throw new ApplicationException("Tutorial isn't configured properly. This stage needs to have a Type set.");
                    if (oStage.CType == ctype.Name)
                        showLink = true;
                }
            }


            if (showLink)
            {
                // The redirect URL is rebuilt from url itself, so parameters already in it are
                // kept apart from the tutorial fields replaced below.
                DbfRequestParams retriggerParams = new DbfRequestParams(url);

                Stage s;
                string nextStep = FindNextStep(oTutorial, oStage.ShortName, out s);
                retriggerParams.Replace(DbfRequestParams.Field.Step, nextStep);
                retriggerParams.Replace(DbfRequestParams.Field.NextStep, "yes");
                retriggerParams.Replace(DbfRequestParams.Field.TutorialData, TextMerger.URISafe(prams.GetField(DbfRequestParams.Field.TutorialData)));
                // The root rules match those used for continue links: SetAsRoot stores the
                // action's path unless the stage runs a task or report, and ClearRoot removes the
                // root.
                if (oStage.HomeControl == HomeControlType.SetAsRoot && oStage.StageType != StageTypes.RunTask && oStage.StageType != StageTypes.RunReport)
                {
                    retriggerParams.Replace(DbfRequestParams.Field.TutorialRoot, TextMerger.URISafe(xpath));
                }
                if (oStage.HomeControl == HomeControlType.ClearRoot)
                {
                    retriggerParams.Remove(DbfRequestParams.Field.TutorialRoot);
                }

                url = retriggerParams.ToUrl();
            }

        }

        #endregion


        #region Structures

        /// <summary>
        /// A node in the tutorial tree; ShortName is matched case-insensitively against each dotted
        /// part of a tutorial name except the last.
        /// </summary>
        [Serializable]
        public class TutorialGroup
        {
            public string ShortName;
            public string Name;
            public string Description;
            public TutorialGroup[] SubGroup;
            public Tutorial[] Tutorials;
        }

        /// <summary>
        /// Stages are run in array order, which FindNextStep follows.
        /// </summary>
        [Serializable]
        public class Tutorial
        {
            public string ShortName;
            public string Name;
            public string Description;
            public Stage[] Stages;
        }

        /// <summary>
        /// One tutorial step. ShortName is the value carried in the Step request field; the Fields
        /// entries give the values expected from the user or used to find records.
        /// </summary>
        [Serializable]
        public class Stage
        {
            public string ShortName;
            public string ID;
            public double StageNumber;
            public string Title;
            public StageTypes StageType;
            public string Path;
            /// <summary>
            /// Compared with ComplexType.Name to locate the stage's target type and to accept a
            /// create or update.
            /// </summary>
            public string CType;
            /// <summary>
            /// When set, the target must be reached through a field with this name; null accepts
            /// any field.
            /// </summary>
            public string Field;
            public string ReportToRun;
            /// <summary>
            /// Compared with the action's Title text and with the action name reported when it
            /// runs.
            /// </summary>
            public string ActionToRun;
            public string GlobalActionToRun;
            /// <summary>
            /// When true, a completed step shows a continue link instead of waiting for a redirect
            /// after an action.
            /// </summary>
            public bool ManuallyProgress;
            public bool CanRepeat;
            public string Description;
            //for alternate tutorial branches:
            public string RepeatToStageID;
            /// <summary>
            /// When true, the following stage also tells the user to click the link in the
            /// information bar.
            /// </summary>
            public bool FollowLink;
            /// <summary>
            /// CheckLocation may overwrite this at runtime from Direction.
            /// </summary>
            public HomeControlType HomeControl;
            public DirectionType Direction;
            public StageField[] Fields;

            /// <summary>
            /// '|'-separated full dotted tutorial names, each shown as a link.
            /// </summary>
            public string RelatedTutorials;
        }

        [Serializable]
        public class StageField
        {
            public string Name;
            public string Title;
            /// <summary>
            /// An expected value, or a "%name%" reference to a variable stored by an earlier step.
            /// </summary>
            public string Value;
            public string Description;
            /// <summary>
            /// When set, the value entered for this field is saved under this variable name in
            /// TutorialData.
            /// </summary>
            public string StoreInVariable;
        }

        

        /// <summary>
        /// The aliases share values with the members they name, so NextButton equals GoForwards and
        /// PrevButton equals GoBackwards in every comparison.
        /// </summary>
        public enum DirectionType { StayHere, GoForwards,GoBackwards, NextButton = GoForwards, PrevButton = GoBackwards };
        /// <summary>
        /// OpenPendAction, Find and ShowMessage are aliases of RunTask, ViewRecord and Information
        /// and behave exactly like them.
        /// </summary>
        public enum StageTypes { ViewRecord, ViewList, CreateNewItem, ChangeItem, DeleteItem, RunTask, RunReport,Information, QuickEntryItem, OpenPendAction = RunTask, Find = ViewRecord, ShowMessage = Information };
        /// <summary>
        /// Passed to ProcessActionComplete to tell creates, updates and action commits apart.
        /// </summary>
        public enum CrudType { Create, Update, Delete, ActionCommit };

        /// <summary>
        /// Inline is an alias of NoChange, which leaves the tutorial root as it is.
        /// </summary>
        public enum HomeControlType { NoChange, SetAsRoot, ClearRoot, Inline = NoChange }
        #endregion
    }
}
