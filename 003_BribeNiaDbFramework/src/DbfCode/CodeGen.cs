/*
 * Publishes an application by running its optional pre-publish script, repeating the internal
 * publish step until it stops asking for another pass, then running its optional post-publish
 * script. It also loads a language's tab-separated translation file into a dictionary and reports
 * progress to a status form when one is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.VisualBasic;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using ZenriNex;
using System.Text;


namespace DbfCode  {
  public partial class CodeGen  {


    BribeNia.DbFramework.Schema.DropdownList rolesListDropDown = null;
    public const string RootName = "Database";
    public const string ReminderCTypeFlag = "Reminder;";
    Hashtable scriptCache;
    const string ActionInputPrefix = "BL__";

    /// <summary>
    /// Returns the key/value pairs from the language's translation file. If a key appears more than
    /// once, its first value is kept. Blank lines are dropped before counting, so the line number
    /// in an error counts only non-empty lines.
    /// </summary>
    Dictionary<string, string> LoadLanguageFile(BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath appPath, string langID) {

      BribeNia.DbFramework.Schema.ApplicationLanguages.QueryRequest request = new BribeNia.DbFramework.Schema.ApplicationLanguages.QueryRequest();

      // Asks the query to include the file contents, which are decoded below.
      request.DownloadFileData = true;
      BribeNia.DbFramework.Schema.ApplicationLanguages lang =
        App.Queries.SqlDatabase.SelectSingleApplicationLanguages(appPath.Languages(BribeNia.DbFramework.Schema.ApplicationLanguages.Fields.ID, langID).GetPath(), request);


      string str = null;

      try {
        str = System.Text.Encoding.Default.GetString(lang.TranslationFile.Bytes);
      }
      catch (Exception ex) {
        // Rethrows decode failures with the language title so the user can tell which translation
        // file is bad.
        throw new ApplicationException("The language " + lang.Title + " could not load because of a problem with the translation file: " + ex.Message);
      }

      var res = new Dictionary<string, string>();
      var i = 1;
      foreach (var item in str.Split(new string[] { "\r\n" },StringSplitOptions.RemoveEmptyEntries)) {
        if (!item.Contains("\t")) {
          throw new ApplicationException("Line in language file is invalid, not tab separated (line " + i.ToString() + ").");
        }
        // Only the first two tab-separated fields are read; text after a second tab is ignored.
        var k = item.Split('\t')[0];
        var v = item.Split('\t')[1];
        if (!res.ContainsKey(k)) {
          res.Add(k, v);
        }
        i++;
      }
      return res;

    }

    /// <summary>
    /// Deletes only matching files directly in the path, not in subfolders.
    /// </summary>
    void DeleteFiles(string path, string filter) {
      foreach (string file in System.IO.Directory.GetFiles(path, filter)) {
        System.IO.File.Delete(file);
      }
    }

    [DbfMethod(DbfMethodTypes.Operation)]
    public void PublishApplication(BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath path,
      BribeNia.DbFramework.Schema.ActionInputTypesPublishConfig pubConfig ) {

      Radeo.Utilities.Utility.ActionSender.ReadLocks = false;
      string sessID = ((ObleRen.Workspace)App.Host).ProjConfig.DefaultDatabase;
      IQuerySourceSession ses = App.Host.Resolve(sessID) as IQuerySourceSession;
      CodeGen gnr;
      var str = "";
      //run pre_pubish script if any
      ApplicationAdvancedSystemEvents evt =
        App.Queries.SqlDatabase.SelectSingleApplicationAdvancedSystemEvents(path.Advanced().SystemEvents(BribeNia.DbFramework.Schema.ApplicationAdvancedSystemEvents.Fields.EventType,  ApplicationsAdvancedSystemEventsEventType_DD.PrePublish));
      if (evt != null) {
        // The same ref string is passed to the post-publish script call below.
        App.Host.RunScript("", evt.Script, ses, path.ToString(), pubConfig.ExportData(), false, new string[0], ref str, "");
      }

      bool again;
      int baseVersion4 = 0;
      // Each pass uses a new generator that shares this App, so generator state is not carried
      // between passes. baseVersion4 is passed by ref, so its value carries over, and the loop
      // repeats while the pass sets again to true.
      do {
        again = false;
        gnr = new global::DbfCode.CodeGen();
        gnr.App = App;
        gnr.InternalPublishApplication(path, pubConfig, out again, ref baseVersion4, pubConfig.Patch);
      }
      while (again);

      evt =
      App.Queries.SqlDatabase.SelectSingleApplicationAdvancedSystemEvents(path.Advanced().SystemEvents(BribeNia.DbFramework.Schema.ApplicationAdvancedSystemEvents.Fields.EventType,  ApplicationsAdvancedSystemEventsEventType_DD.PostPublish));
      if (evt != null) {
        App.Host.RunScript("", evt.Script, ses, path.ToString(), pubConfig.ExportData(), false, new string[0], ref str, "");
      }


    }

    /// <summary>
    /// Does nothing when no status form is attached; otherwise sets the percentage and text, then
    /// refreshes the form.
    /// </summary>
    public void Status(string title, double perc) {
      if (Radeo.Utilities.Utility.ActionSender.FormStatus == null) return;
      Radeo.Utilities.Utility.ActionSender.FormStatus.RemainingInPost = perc;
      Radeo.Utilities.Utility.ActionSender.FormStatus.UserStatus = title;
      Radeo.Utilities.Utility.ActionSender.FormStatus.Update();
    }

  }

}
