/*
 * Builds a dictionary report of the user-facing terms an application defines, and a variant that
 * marks which of those terms a language's translation file covers. Terms are gathered by walking
 * the application's own texts, field definitions, actions, reports, ad hoc reports, string table
 * folders and a fixed list of interface strings. Each term goes through AddTerm into a Hashtable
 * keyed by the term text, so repeats collapse to one entry. GenerateLanguageDictionaryHashtable
 * fills that table first; the differences report then rewrites matching entries, and
 * ConvertHashtableToOutput sorts the values by Term and attaches them to the report.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using BribeNia.DbFramework;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using ReportConfig = BribeNia.DbFramework.Schema.ReportConfig;
using static BribeNia.DbFramework.Schema.Root;
using static BribeNia.DbFramework.Schema.PathBuilder;
using ObleRen;
using static ZenriNex.Schema;

namespace DbfCode
{
    public class Localization
    {
        /// <summary>
        /// Handle used for every database query and for constructing report rows; each method
        /// dereferences it, so it has to be assigned before any report is generated.
        /// </summary>
        public BribeNia.DbFramework.AppObjects App;
        
        [DbfMethod(DbfMethodTypes.Report)]
        public ReportsDictionaryReport GenerateLanguageDifferencesReport(ApplicationLanguagesPath path, ApplicationLanguages lang)
        {
            // Generate a report that shows all of the terms comparing two languages
            // Just like GenerateLanguageDictionaryReport
            // The first language is the Database driven language from which we gather all of the terms
            // Then we overlay the terms from the text file
            // Every term that is left over in the database language has no translation in this report

            // Get the database language from the path/lang
            // the passed in lang only has the title so we need to get the lang ID
            ApplicationLanguages.QueryRequest request = new ApplicationLanguages.QueryRequest();
            // Asks the query to include the translation file contents, which the split below reads
            // from TranslationFile.Bytes.
            request.DownloadFileData = true;

            // This gets the ApplicationLanguages with the Id we need and the file or translations
            lang = App.Queries.SqlDatabase.SelectSingleApplicationLanguages(path.GetPath(), request);
            
            // Get the App that is part of the current path
            Application app = App.Queries.SqlDatabase.SelectSingleApplication(path.ExtractPath<ApplicationPath>(App, path));

            // Dump the language pack into an array
            string[] langArray = Encoding.Default.GetString(lang.TranslationFile.Bytes).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries); 

            // Now lets build the list of Terms from the database as the base
            ReportsDictionaryReport rep;
            Hashtable seq;
            GenerateLanguageDictionaryHashtable(app, out rep, out seq);

            // Lines are split only on CRLF with empty lines dropped, so a file using bare LF
            // arrives as one long line. Each line is read as term, tab, translation, and lines
            // without a tab are skipped.
            foreach (var t in langArray)
            {
                // Remove and Add the terms that exist in both
                if (t.Contains("\t"))
                {
                    // Only the first two columns are used, and anything after a second tab is
                    // ignored. For example, "Edit\tEditar" gives term1 "Edit" and term2 "Editar".
                    string[] split = t.Split('\t');
                    string term1 = split[0];
                    string term2 = split[1];

                    // Only terms already gathered from the database are touched, so translation
                    // lines for unknown terms are dropped. The match is exact and case-sensitive
                    // because the Hashtable uses default string equality.
                    if (seq.Contains(term1))
                    {
                        seq.Remove(term1);
                        // The replacement entry is keyed by the combined text, so "Edit" becomes
                        // the single entry "Edit\tEditar". Entries still bare after the loop are
                        // the untranslated ones.
                        AddTerm(seq, term1 + "\t" + term2);
                    }
                }
            }

            // Sorting happens after the overlay, so translated and untranslated entries are
            // interleaved by their leading term.
            ConvertHashtableToOutput(rep, seq);

            return rep;
        }
        
        
        [DbfMethod(DbfMethodTypes.Report)]
        public ReportsDictionaryReport GenerateLanguageDictionaryReport(ApplicationSequence apps)
        {
            // Only the first application in the sequence produces a report, because the return
            // inside the loop exits after one pass; an empty sequence yields null.
            foreach (Application app in apps)
            {
                ReportsDictionaryReport rep;
                Hashtable seq;
                GenerateLanguageDictionaryHashtable(app, out rep, out seq);
                ConvertHashtableToOutput(rep, seq);

                return rep;
            }

            return null;
        }

        /// <summary>
        /// Hashtable enumeration order is unspecified, so the values are copied into a report
        /// sequence and sorted on the Term field to give an ordered listing. The sorted sequence
        /// replaces the report's Dictionary.
        /// </summary>
        private void ConvertHashtableToOutput(ReportsDictionaryReport rep, Hashtable seq)
        {
            // Convert the Hashtable to a sequence that we can sort alphabetically
            ReportsDictionaryReportDictionarySequence sorted = new ReportsDictionaryReportDictionarySequence(App);
            foreach (ReportsDictionaryReportDictionary sq in seq.Values)
            {
                sorted.Add(sq);
            }

            sorted.Sort(true, ReportsDictionaryReportDictionary.Fields.Term);

            rep.Dictionary = sorted;
        }

        /// <summary>
        /// Only the ID of appx is used: the application is reloaded with a deep query and both
        /// list-transfer flags set, so that nested collections such as the model, actions and
        /// reports are requested. Outputs a fresh report and an empty term table, which callers
        /// fill or rewrite before converting it.
        /// </summary>
        private void GenerateLanguageDictionaryHashtable(Application appx, out ReportsDictionaryReport rep, out Hashtable seq)
        {
            Application.QueryRequest r = new Application.QueryRequest();
            r.DeepQuery();
            r.DeepQueryConfig.TransferLongListsWithoutFilters = true;
            r.DeepQueryConfig.TransferShortListsWithoutFilters = true;
            Application app = App.Queries.SqlDatabase.SelectSingleApplication(BribeNia.DbFramework.Schema.Root.Path.Applications(Application.Fields.ID, appx.ID).GetPath(), r);

            rep = new ReportsDictionaryReport(App);
            seq = new Hashtable(); // Make sure no duplicates

            // Null or empty values among these are skipped inside AddTerm, so they need no checks
            // here.
            AddTerm(seq, app.Copyright, app.Description, app.Title);

            AddFieldTerms(seq, app.Model.Field);
            AddGlobalTerms(seq, app);

            // String tables start with an empty prefix, and each folder level appends a dot and
            // its name.
            if (app.Model.StringTableFolder != null)
            {
                AddStringTables("", seq, app.Model.StringTableFolder);
            }
        }

        /// <summary>
        /// Each optional collection may be null and is skipped when it is. The fixed interface
        /// strings after them are added for every application, whatever its model holds.
        /// </summary>
        private void AddGlobalTerms(Hashtable seq, Application app)
        {
            if (app.Actions != null)
            {
                foreach (ApplicationActions a in app.Actions)
                {
                    AddTerm(seq, a.TitleOverride);
                }
            }

            if (app.Report != null)
            {
                foreach (ReportConfig r in app.Report)
                {
                    AddTerm(seq, r.Title);
                }
            }

            if (app.AdhocReports != null)
            {
                foreach (AdhocReportConfig r in app.AdhocReports)
                {
                    AddAdhocReport(seq, r);
                }
            }

            // Hardcoded strings
            AddTerm(seq, "Create");
            AddTerm(seq, "Update");
            AddTerm(seq, "Reset");
            AddTerm(seq, "Create New");
            AddTerm(seq, "Search");
            AddTerm(seq, "WHAT NOW?");
            AddTerm(seq, "SEE MORE...");
            AddTerm(seq, "Edit");
            AddTerm(seq, "Delete");
            AddTerm(seq, "Reports...");
            AddTerm(seq, "REPORTS");
            AddTerm(seq, "TASKS");
            AddTerm(seq, "List All");
            AddTerm(seq, "Detail");
            AddTerm(seq, "Goto");
            AddTerm(seq, "Are you sure you want to delete $ and all related data?");
            AddTerm(seq, "Welcome");
            AddTerm(seq, "Sign Out");
            AddTerm(seq, "Please sign-in below to continue...");
            AddTerm(seq, "User name");
            AddTerm(seq, "Password");
            AddTerm(seq, "Login");
            AddTerm(seq, "Sorry, an internal error has occurred. Please contact the system administrator.");
            AddTerm(seq, "Press the Back button to continue.");
            AddTerm(seq, "Technical Information:");
            AddTerm(seq, "An Internal Error Has Occurred");
            AddTerm(seq, "Yes");
            AddTerm(seq, "No");
            AddTerm(seq, "Warning");
            AddTerm(seq, "Selection");
            AddTerm(seq, "Relevant Reports");
            AddTerm(seq, "Other Reports");
            AddTerm(seq, "Return to Data View");
            AddTerm(seq, "Report List");
            AddTerm(seq, "The specified user is not authorized to use this system");
            AddTerm(seq, "Sorry, you do not have permission to access this data");
            AddTerm(seq, "There are no records");
            AddTerm(seq, "Next Page");
            AddTerm(seq, "Previous Page");
            AddTerm(seq, "First Page");
            AddTerm(seq, "With Filter...");
            AddTerm(seq, "To specify the filter, please enter values below that correspond to values in the records you want included in the report.");
            AddTerm(seq, "Report Filter");
        }

        /// <summary>
        /// Adds the report title and, through AddAdhocLevel, the titles of each level and of its
        /// field references.
        /// </summary>
        private void AddAdhocReport(Hashtable seq, AdhocReportConfig rep)
        {
            AddTerm(seq, rep.Title);
            if (rep.Level != null)
            {
                foreach (AdhocReportConfigLevel l in rep.Level)
                {
                    AddAdhocLevel(seq, l);
                }
            }
        }

        /// <summary>
        /// Each field reference can contribute up to three terms: a new title, a column group title
        /// and a filter prompt.
        /// </summary>
        private void AddAdhocLevel(Hashtable seq, AdhocReportConfigLevel level)
        {
            AddTerm(seq, level.Title);
            if (level.FieldRef != null)
            {
                foreach (AdhocReportConfigLevelFieldRef f in level.FieldRef)
                {
                    if (f.NewTitle != null) { AddTerm(seq, f.NewTitle); }
                    if (f.ColumnGroupTitle != null) { AddTerm(seq, f.ColumnGroupTitle); }
                    if (f.FilterPrompt != null) { AddTerm(seq, f.FilterPrompt); }
                }
            }
        }

        /// <summary>
        /// Recurses depth-first through sub-folders. Only the Value of each string list entry
        /// becomes a term, so folder names themselves are never added.
        /// </summary>
        private void AddStringTables(string prefix, Hashtable seq, ModelStringTableFolderSequence stable)
        {
            foreach (ModelStringTableFolder sf in stable)
            {
                string fld = prefix + "." + sf.Name;

                if (sf.StringList != null)
                {
                    foreach (ModelStringTableFolderStringList l in sf.StringList)
                    {
                        AddTerm(seq, l.Value);
                    }
                }

                if (sf.SubFolder != null)
                {
                    AddStringTables(fld, seq, sf.SubFolder);
                }
            }
        }

        /// <summary>
        /// Recursive: the nested script types of type actions and the sub-types are walked with the
        /// same rules, so terms from any depth land in the same table. A null sequence adds
        /// nothing.
        /// </summary>
        internal void AddFieldTerms(Hashtable seq, FieldDefinitionSequence fields)
        {
            if (fields != null)
            {
                foreach (FieldDefinition f in fields)
                {
                    AddTerm(seq, f.Description);

                    if (!string.IsNullOrEmpty(f.GroupTitle)) 
                    { 
                        AddTerm(seq, f.GroupTitle); 
                    }

                    // Name serves as the label only when Title is empty, so exactly one of the two
                    // is added. For example, Name "CustId" with Title "Customer" adds only
                    // "Customer".
                    if (string.IsNullOrEmpty(f.Title))
                    {
                        AddTerm(seq, f.Name);
                    }
                    else
                    {
                        AddTerm(seq, f.Title);
                    }

                    // Chart, Gantt, tag and tickler options each contribute their captions or
                    // titles only when they are present.
                    if (f.Features != null)
                    {
                        if (f.Features.ChartOptions != null)
                        {
                            foreach (FieldDefinitionFeaturesChartOptions c in f.Features.ChartOptions)
                            {
                                AddTerm(seq, c.Caption);
                                AddTerm(seq, c.SubCaption);
                            }
                        }

                        if (f.Features.GanttChartOptions != null)
                        {
                            AddTerm(seq, f.Features.GanttChartOptions.Caption);
                        }

                        if (f.Features.TagOptions != null)
                        {
                            AddTerm(seq, f.Features.TagOptions.TagSelectorFieldTitle);
                        }

                        if (f.Features.TicklerOptions != null)
                        {
                            foreach (FieldDefinitionFeaturesTicklerOptions t in f.Features.TicklerOptions)
                            {
                                AddTerm(seq, t.ReportTitle);
                            }
                        }
                    }

                    if (f.TypeServicesReports != null)
                    {
                        foreach (ReportConfig r in f.TypeServicesReports)
                        {
                            // Type-service reports add their description, their title and the
                            // default value of each string table entry.
                            AddTerm(seq, r.Description);
                            AddTerm(seq, r.Title);

                            if (r.StringTable != null)
                            {
                                foreach (ReportConfigStringTable s in r.StringTable)
                                {
                                    AddTerm(seq, s.DefaultValue);
                                }
                            }
                        }
                    }

                    if (f.AdhocReports != null)
                    {
                        foreach (AdhocReportConfig r in f.AdhocReports)
                        {
                            AddAdhocReport(seq, r);
                        }
                    }

                    if (f.TypeServicesActions != null)
                    {
                        foreach (FieldDefinitionTypeServicesActions r in f.TypeServicesActions)
                        {
                            // This is a special spot where the Global Action might 
                            // already exist BUT the type action may have a TitleOverride
                            // That title adds to the collection of Terms
                            AddTerm(seq, r.TitleOverride);

                            if (r.ScriptNestedType != null)
                            {
                                AddFieldTerms(seq, r.ScriptNestedType);
                            }
                        }
                    }

                    if (f.SubType != null)
                    {
                        AddFieldTerms(seq, f.SubType);
                    }
                }
            }
        }

        //
        // Support Methods
        //
        private void AddTerm(Hashtable seq, params string[] ps)
        {
            // seq is a hash of type:  ReportsDictionaryReportDictionary
            foreach (var p in ps)
            {
                // Null and empty strings are dropped, so callers can pass optional properties
                // directly.
                if (p != null && p != "")
                {
                    ReportsDictionaryReportDictionary s = new ReportsDictionaryReportDictionary(App);
                    s.Term = p;
                    // Assigning through the indexer rather than Add makes a repeated term
                    // overwrite its earlier entry instead of throwing. For example, a field titled
                    // "Edit" and the fixed string "Edit" leave one entry.
                    seq[s.Term] = s;
                }
            }
        }
    }
}
