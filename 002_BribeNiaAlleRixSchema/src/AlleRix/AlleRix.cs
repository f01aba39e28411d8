/*
 * Runs due scheduled reports and mails them, builds outgoing email, and collects bookmarks.
 * CheckAllPendingReports reads each scheduled entry due by now, loads its subscription record and
 * report data, skips the run on a holiday, runs the report through ImportExportManager, mails it
 * with EMailHelper, can store it under the subscription's Archive, then deletes the entry and
 * writes the report ID back to the subscription. EMailHelper takes SMTP settings from an
 * emailserver.cfg file in the application path when present, otherwise from the standing data
 * record. BookmarkServices merges tutorial groups with global, personal and user-group bookmarks
 * into one BookmarkEntry array. Each class works through its public App field, which must be set
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ObleRen;
using static ObleRen.BizScript.QueryExpressions;
using ZenriNex;
using static ZenriNex.QuerySource;
using static ZenriNex.Schema;
using static BribeNia.AlleRix.Schema.PathBuilder;
using System.Xml.Serialization;
using System.Xml;
using BribeNia.AlleRix.Schema;
using WebViewServer;
using Radeo;
using Radeo.Utilities;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using BribeNia.AlleRix;

namespace AlleRix
{
    /// <summary>
    /// Every query, host call and trace goes through App; an entry that throws is traced and left
    /// in place, so it is tried again on the next call.
    /// </summary>
    public class ReportSubs
    {

    public AppObjects App;

		[DbfMethod]
		public void CheckAllPendingReports() {
			StandingData sd = App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());

			// Without a standing data record there is no scheduled list to read, so nothing is
			// processed.
			if (sd == null) return;

			// The filter DueDate <= now picks up entries missed by earlier runs as well as those
			// due right now.
			StandingDataScheduledReportsSequence seq = App.Queries.SqlDatabase.SelectStandingDataScheduledReports(
				Root.Path.StandingData().ScheduledReports(StandingDataScheduledReports.Fields.DueDate,"<=",DateTime.Now));

			if (seq != null) {
				foreach(StandingDataScheduledReports sdsr in seq) {
					string location = ZenriNex.Schema.GetForeignLinkFieldPath(sdsr.Location);
                    string reportId = sdsr.ReportID;
                    DateTime dueDate = sdsr.DueDate;

                    // Errors in one entry are caught at the end of the loop body, so the remaining
                    // entries still run.
                    try
                    {
                        string subscriptionPath = ZenriNex.Schema.GetForeignLinkFieldPath(sdsr.Subscription);
                        CPathExpression expr = CPathExpression.Compile(subscriptionPath);


                        // The subscription record; if the query yields no single node, instance is
                        // null and the report still runs at the generation step, but titles,
                        // email, archive and the delete are skipped, leaving the entry pending.
                        IDataSourceNode instance = App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(),
                            expr, (FieldReference[])null) as IDataSourceNode;

						IDataSourceSequence locationNode = null;
						
						// An empty location is treated the same as none, so no location query or
						// description is attempted.
						if (location == "") location = null;

						CPathExpression locationExpr = string.IsNullOrEmpty(location) ? null : CPathExpression.Compile(location);

						if (instance != null)
						{

							ComplexType record = instance.Schema.FindElement(instance.SchemaElementName);

							// Cloned so expr still names the subscription itself, which the
							// archive insert and the closing update need.
							CPathExpression fullReportPath = expr.Clone();
							
							//Add the report type
							fullReportPath.AddPath(reportId);

							//Request data for the report type's location
							QueryRequestDetails details = new QueryRequestDetails();
							// Deep query settings ask for child lists to be transferred without
							// filters, so the data below the report field comes back in one query.
							details.IsDeepQuery = true;
							details.DeepQuery();
							details.DeepQueryConfig.TransferLongListsWithoutFilters = true;
							details.DeepQueryConfig.TransferShortListsWithoutFilters = true;

							// Report data is only fetched when the subscription type has a field
							// whose name equals the report ID; otherwise locationNode stays null.
							if(record.FindField(reportId) != null) 
							{
								IDataSource fullSource = App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(), 
									fullReportPath,
									details);
								
								XmlSequence resp = new XmlSequence();
								// A single-node result is wrapped in a one-item XmlSequence
								// carrying its schema, so RunReport receives a sequence; any other
								// result is used only if it already is one.
								if (fullSource is IDataSourceNode) {
									resp.Schema = fullSource.Schema;
									resp.SchemaElementName = fullSource.SchemaElementName;
									resp.Add(fullSource);
                                    locationNode = resp;
								}
								else
									locationNode = fullSource as IDataSourceSequence;
							}
						}


						//See if we should run this today, or if it's a holiday and we should just skip it
						bool runReport = true;
						bool nextThen = true;
						bool skipToday = false;

						if (instance!=null) {
							
							object schedule = instance.GetChildData("HolidaySchedule");
							if (schedule != null)
							{

								// On a holiday nothing is generated or sent, yet nextThen stays
								// true, so the entry is consumed as if the report had run.
								if (Functions.IsHoliday(App.Host, schedule.ToString(), DateTime.Now, true))
								{
									runReport = false;
									nextThen = true;
									skipToday = true;
								}
							}
						}


                        string fileExtension = null;
						
						byte[] reportBytes = null;
						if (!skipToday) {
							try {
								// fileExtension comes back from RunReport and is appended to the
								// attachment name; when generation is skipped it stays null and
								// concatenation adds nothing.
								reportBytes = ImportExportManager.RunReport(App.Host, 
									reportId, 
									"",
                                    location, 
									locationNode, 
									new FilterDef[0],
									false, 
									out fileExtension);
							} catch (Exception x) {
								// A failed run keeps the entry for retry until it is more than
								// three hours past due: due at 09:00, a failure at 11:00 keeps it,
								// one at 12:30 deletes it.
								runReport = false;
								nextThen = false;
								if (DateTime.Now - dueDate > TimeSpan.FromHours(3))
									nextThen = true;

								App.Host.DebugTrace("ReportSubs", "Unable to run report " + reportId + " for " + ZenriNex.Schema.GetForeignLinkFieldDisplay(instance.GetChildData("User").ToString()) + ": "+x.ToString());
							}
						}

						string locationDesc = string.IsNullOrEmpty(location) ? "" : WorkflowHelper.DescribePath(App.Host, locationExpr);

						// rt is the location record; its title starts both the attachment name and
						// the email subject suffix.
						IDataSourceNode rt = string.IsNullOrEmpty(location) ? null : App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(),
							locationExpr, (FieldReference[])null) as IDataSourceNode;

						string subject = "";
						string rtTitle = "";
						if (rt != null) rtTitle = subject = XmlInfoSet.GetTitle(rt);

						if (instance != null)
						{
							ComplexType subscriptionType = instance.Schema.FindElement(instance.SchemaElementName);
							string reportTitle = reportId;
							// The readable title comes from the ReportType field's enumeration
							// option whose ID matches; if none matches, the raw report ID is used.
							foreach (EnumeratorDef option in subscriptionType.FindField("ReportType").Restrictions.Enumeration)
							{
								if (option.ID == reportId)
								{
									reportTitle = option.Title.ToString();
									break;
								}
							}

							// With location title North, report title Sales and extension ".pdf",
							// the attachment becomes "North_Sales_" plus day, short month and
							// four-digit year, then ".pdf"; with no location it starts with "_".
							subject += "_" + reportTitle + "_" + DateTime.Now.ToString("ddMMMyyyy") + fileExtension;

							// The only recipient is the user linked through the subscription's
							// User field.
							UserAreaPath userPath = ZenriNex.Schema.GetForeignLinkFieldPath<UserAreaPath>(instance.GetChildData("User").ToString());
							UserAreaSequence users = new UserAreaSequence(App);
							users.Add(App.Queries.SqlDatabase.SelectSingleUserArea(userPath));


							StringBuilder body = new StringBuilder();

							if (!string.IsNullOrEmpty(locationDesc)) {
								locationDesc = " for '" + locationDesc + "'";
							} else {
								locationDesc = "";
							}

							// The pieces always meet with two spaces, as in "The report 'Sales'
							// for 'North' was", and the email helper later turns that pair into
							// &nbsp;&nbsp;.
							body.Append("The report '" + reportTitle + "' ");
							body.Append(locationDesc);
							body.Append(" was generated automatically and has been attached to this email.");

							// Email errors are traced and do not stop the archive step that
							// follows.
							if(runReport) {
								try {

								if (!string.IsNullOrEmpty(rtTitle))
									rtTitle = " for '" + rtTitle + "'";
								else
									rtTitle = "";

							    EMailHelper helper = new EMailHelper();
							    helper.App = App;
							    // fromEmail is passed as null, so the sender address comes from
							    // emailserver.cfg or the standing data.
							    helper.EmailUsers(App.Host.VersionInfo.AppName + ": " + reportTitle + " " + rtTitle, body.ToString(), users, reportBytes, subject, null);
								} catch (Exception x) {
									App.Host.DebugTrace("ReportSubs","Unable to email " + reportTitle + " at " + rtTitle + " for " + ZenriNex.Schema.GetForeignLinkFieldDisplay(instance.GetChildData("User").ToString()) + ": "+x.ToString());
								}
							}

							if(runReport) {
								try {		
									object storeArchive = instance.GetChildData("StoreArchive");
									// Archiving only happens when StoreArchive holds a boolean
									// true; any other value or type skips it.
									if (storeArchive != null && storeArchive is bool && (bool)storeArchive)
									{
										XmlInfoSet xis = new XmlInfoSet();

										ComplexType uiA = instance.Schema.FindElement(instance.SchemaElementName);
										// The Archive field's complex type shapes the new record
										// so ApplySchema can match the Date and File values.
										uiA = instance.Schema.FindElement(uiA.FindField("Archive").ComplexType);
										xis.InternalSet("Date", DateTime.Now);
										FileData fd = new FileData();
										// The content type follows the attachment name's ending,
										// compared in upper case: PDF, then HTM or HTML, else
										// plain text.
										if (subject.ToUpper().EndsWith("PDF"))
											fd.ContentType = "application/pdf";
										else
											if (subject.ToUpper().EndsWith("HTM") || subject.ToUpper().EndsWith("HTML"))
												fd.ContentType = "text/html";
											else
												fd.ContentType = "text/plain";
										fd.Bytes = reportBytes;
										fd.FileName = subject;
										xis.InternalSet("File", fd);
										xis.ApplySchema(uiA, false, true);

										// The record is inserted under the subscription path with
										// /Archive appended.
										App.Host.RunDataSourceInsert(this, "Insert", App.Queries.SqlDatabase.GetQuerySession().InsertAction, expr.ToString() + "/Archive", xis);
									}
								} catch (Exception x) {
									App.Host.DebugTrace("ReportSubs","Unable to archive " + reportTitle + " at " + rtTitle + " for " + ZenriNex.Schema.GetForeignLinkFieldDisplay(instance.GetChildData("User").ToString()) + ": "+x.ToString());
								}
							}

							// nextThen is false only after a failed run less than three hours past
							// due, so a failed email or archive still removes the entry.
							if (nextThen)
							{
								//Delete this record
								App.Queries.SqlDatabase.DeleteStandingDataScheduledReports(Root.Path.StandingData().ScheduledReports(StandingDataScheduledReports.Fields.ID, sdsr.ID));

								// The update record is typed by what the subscription path
								// resolves to in the standing data schema, and carries only
								// ReportID.
								ComplexType sdTable = expr.GetCType(StandingData.GetCType(App).OwnerSchema);
								XmlInfoSet xis = new XmlInfoSet(sdTable.OwnerSchema, sdTable.Name);
								xis["ReportID"] = reportId;
								App.Host.RunDataSourceUpdate(this, "Update", App.Queries.SqlDatabase.GetQuerySession().UpdateAction, subscriptionPath, xis);
							}
						}
                    }
                    catch (Exception x)
                    {
                        // The entry is not deleted on this path, so it is picked up again on the
                        // next call.
                        App.Host.DebugTrace("ReportSubs", "Error generating report '" + sdsr.ReportID + "' for '" + sdsr.Subscription + "': " + x.ToString());
                    }
				}
			}
		}
	}

    /// <summary>
    /// Sends mail through ReportEmailSender; App must be set, as ReportSubs does, before either
    /// method runs.
    /// </summary>
    public class EMailHelper
    {

        public AppObjects App;

        /// <summary>
        /// Renders a recipient as full name followed by the address in angle brackets.
        /// </summary>
        private const string EmailAddrFormat = "{0} <{1}>";

        private string EMailForUser(UserArea user)
        {
            return string.Format(EmailAddrFormat, user.FullName, user.EMail);
        }

        public void EmailUsers(string subject, string body, UserAreaSequence users)
        {
            EmailUsers(subject, body, users, null, null, null);
        }

        public void EmailUsers(string subject, string body, UserAreaSequence users, byte[] fileData, string fileName, string fromEmail)
        {

            string email = "";
            // With no users nothing is sent at all, not even with an empty recipient list.
            if (users.Count == 0) return;
            //Check to see if we're in debug/design mode
            if (!App.Host.DesignMode)
            {
                foreach (UserArea user in users)
                    email += EMailForUser(user) + ";";
            }
            // Removes the trailing separator, so two users give "first;second" with no semicolon
            // at the end.
            email = email.Trim(';');

            EMailUsersByEMailAddress(subject, body, email, fileData, fileName, fromEmail);
          
        }

        public string EMailUsersByEMailAddress(string subject, string body, string email, byte[] fileData, string fileName, string fromEmail) {
            ObleRen.ReportEmailSender sender = new ObleRen.ReportEmailSender();

            ObleRen.ReportEmailSenderConfig config = new ObleRen.ReportEmailSenderConfig();

            StandingData dbfSd = App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());

            // The standing data record is required even when emailserver.cfg exists, because it
            // supplies the fallback sender address; this exception is not caught here.
            if (dbfSd == null)
                throw new ApplicationException("Unable to send email: No email server has been specified");

            // A config file replaces all three SMTP settings from standing data; a key missing
            // from the file leaves that setting at the config's default.
            if (File.Exists(Path.Combine(App.Host.GetAppPath(), "emailserver.cfg")))
            {
                string[] lines = File.ReadAllLines(Path.Combine(App.Host.GetAppPath(), "emailserver.cfg"));
                foreach (string line in lines)
                {
                    if (line.Contains("="))
                    {
                        // Split on the first '=' only, so a value such as a password may itself
                        // contain '='; keys match case-sensitively and unknown keys are ignored.
                        string[] parts = line.Split(new char[] { '=' }, 2);
                        if (parts[0] == "Server")
                            config.SmtpServer = parts[1];
                        if (parts[0] == "UserName")
                            config.UserName = parts[1];
                        if (parts[0] == "Password")
                            config.Password = parts[1];
                        // The file's sender address applies only when the caller gave none.
                        if (parts[0] == "FromEMail" && fromEmail == null)
                            fromEmail = parts[1];
                    }
                }
                config.HtmlFormat = true;
            }
            else
            {
                config.SmtpServer = dbfSd.EMailServer;
                config.UserName = dbfSd.EMailLogin;
                config.Password = dbfSd.EMailPassword;
                config.HtmlFormat = true;
            }
            config.ToEMail = email;

            // Sender priority is caller, then the file, then standing data; if all are empty the
            // send is refused with an exception.
            if (fromEmail == null)
            {
                if (string.IsNullOrEmpty(dbfSd.FromEMail))
                    throw new ApplicationException("Unable to send email: No FROM email is specified in the settings");
                config.FromEMail = dbfSd.FromEMail;
            }
            else
            {
                config.FromEMail = fromEmail;
            }

            // ~Today~ and ~Yesterday~ tokens become short dates in the current culture, in both
            // subject and body.
            string newSubject = subject.Replace("~Today~", DateTime.Now.ToShortDateString()).Replace("~Yesterday~", DateTime.Now.AddDays(-1).ToShortDateString());
            string newBody = body.Replace("~Today~", DateTime.Now.ToShortDateString()).Replace("~Yesterday~", DateTime.Now.AddDays(-1).ToShortDateString());

            // Runs of spaces are kept in the HTML body. For example, four spaces become two &nbsp;
            // pairs.
            while (newBody.Contains("  "))
                newBody = newBody.Replace("  ", "&nbsp;&nbsp;");


            config.SubjectOverride = newSubject;
            config.BodyOverride = newBody;

            // Names containing .HTM in any case, which also matches .HTML, have the report put
            // into the mail body.
            if (fileName!=null && fileName.ToUpper().Contains(".HTM"))
                sender.PutReportIntoBody = true;
            // Send failures go to ReportError and are not rethrown, so callers such as ReportSubs
            // carry on as if the mail was sent.
            try
            {
                sender.Send(App.Host, newSubject, fileData, fileName, config);
            }
            catch (Exception x)
            {
                App.Host.ReportError("Dbf System", "Email " + newSubject, "Error emailing: " + x.Message, x.ToString(), true, null);
            }
            return config.FromEMail;
        }
    }

	/// <summary>
	/// Builds the bookmark list for the user in Utility.ActionSender; App must be set first.
	/// </summary>
	public class BookmarkServices {

    public AppObjects App;

		/// <summary>
		/// Tutorial entries come first, then global, personal and group bookmarks in that order;
		/// duplicates across sources are kept.
		/// </summary>
		public BookmarkEntry[] GetBookmarks() {

			BookmarkSequence bmgSeq = new BookmarkSequence(App);

			//Fetch global bookmarks
			BookmarkSequence bm = App.Queries.SqlDatabase.SelectBookmark(Root.Path.StandingData().GlobalBookmarks());
			bmgSeq.AddRange(bm.ExportData());

			//Fetch personal bookmarks
			bm = App.Queries.SqlDatabase.SelectBookmark(Root.Path.Users(UserArea.Fields.UserID,Radeo.Utilities.Utility.ActionSender.UserName).Bookmarks());
			bmgSeq.AddRange(bm.ExportData());


			// Asks for the user-list entries of user groups whose User field links back to the
			// current user.
			UserArea.QueryRequest req = new UserArea.QueryRequest();
			req.ForeignField = StandingDataUserGroupUserList.Fields.User;
			req.ForeignTable = StandingDataUserGroupUserList.GetCType(App);
			req.GetBackLinks = true;


			//Fetch group bookmarks
			if (Radeo.Utilities.Utility.ActionSender.User != null && Radeo.Utilities.Utility.ActionSender.User.RecordData != null)
			{

				UserAreaPath benefactor = Root.Path.Users(UserArea.Fields.ID,
					((IDataSourceNode)Radeo.Utilities.Utility.ActionSender.User.RecordData).GetChildData("ID"));

				IDataSourceSequence ids = App.Host.RunSnapshotQuery(
					App.Queries.SqlDatabase.GetQuerySession(), 
					CPathExpression.Compile(benefactor.GetPath()), req) as IDataSourceSequence;

				if (ids != null)
					foreach (IDataSourceNode id in ids)
					{
						StandingDataUserGroupUserListPath sdugulp = new StandingDataUserGroupUserListPath();
						sdugulp.SetPath(id.Path);
						// Each entry's path is cut back to its owning user group so that group's
						// bookmarks can be read.
						StandingDataUserGroupPath sdug = sdugulp.ExtractPath<StandingDataUserGroupPath>(App, sdugulp);

						StandingDataUserGroup sdugroup = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroup(sdug);


						bm = (BookmarkSequence)App.Queries.SqlDatabase.SelectBookmark(Root.Path.StandingData().UserGroup(StandingDataUserGroup.Fields.ID, sdugroup.ID).Bookmarks());
						if (bm!=null)
							bmgSeq.AddRange(bm.ExportData());
					}
			}
			//Convert to bookmark entries

			List<BookmarkEntry> bmeSeq = new List<BookmarkEntry>();

			//Convert the tutorial groups in the ctclient project to bookmarks first.

			ObleRen.Workspace.ProjectConfig projConf; 
			// Host must be an ObleRen.Workspace for the project configuration; any other host
			// makes this cast throw.
			projConf = ((ObleRen.Workspace)App.Host).ProjConfig;

            if (projConf.TutorialGroups != null) {
                ConvertTutorialGroups(0, "", null, projConf.TutorialGroups, bmeSeq);
            }
            
            // Only stored bookmarks get a RelativePosition, counted from 0 in merge order;
            // tutorial entries keep the default.
            double position = 0;
			foreach (Bookmark b in bmgSeq) {
				BookmarkEntry bme = new BookmarkEntry();

				bme.Description = b.Details;
				bme.NewGroupTitle = b.NewGroupTitle;
				bme.RelativePosition = position++;
				bme.ShowInPlace = b.ShowInPlace;
				bme.Title = b.Title;

				// Other maps to Location; a value not listed leaves Type at its default.
				if (b.BookmarkType == BookmarkType.Action)
					bme.Type = BookmarkTypes.Action;
				else if (b.BookmarkType == BookmarkType.List)
					bme.Type = BookmarkTypes.RecordList;
				else if (b.BookmarkType == BookmarkType.Other)
					bme.Type = BookmarkTypes.Location;
				else if (b.BookmarkType == BookmarkType.Record)
					bme.Type = BookmarkTypes.Record;
				else if (b.BookmarkType == BookmarkType.Report)
					bme.Type = BookmarkTypes.Report;
				else if (b.BookmarkType == BookmarkType.Text)
					bme.Type = BookmarkTypes.Text;
				else if (b.BookmarkType == BookmarkType.Tutorial)
					bme.Type = BookmarkTypes.Tutorial;

				// Location URLs are kept verbatim; all others are rewritten by FixUrl.
				if (bme.Type == BookmarkTypes.Location)
					bme.URL = b.URL;
				else
					bme.URL = FixUrl(b.URL);

				bmeSeq.Add(bme);
			}

			return bmeSeq.ToArray();
		}

		/// <summary>
		/// Depth-first: a group's subgroups are added before its own tutorials. Group A (short a)
		/// holding subgroup B (short b) with tutorial t gives title "A / B" and URL
		/// "dataview.aspx?tutorial=a.b.t"; at the top, prefix is null and concatenates as empty.
		/// </summary>
		private void ConvertTutorialGroups(int indent, string urlPrefix, string prefix, ObleRen.TutorialMgr.TutorialGroup[] tutorialGroups, List<BookmarkEntry> list) {
			
            foreach (ObleRen.TutorialMgr.TutorialGroup tg in tutorialGroups) {
				//Recurse first
				if (tg.SubGroup!=null)
					ConvertTutorialGroups(indent + 1, urlPrefix + tg.ShortName + ".", prefix + tg.Name + " / ", tg.SubGroup, list);
				
				
				//Convert this one next
				if (tg.Tutorials != null) {
					// Only the first tutorial of each group carries the group title, which starts
					// a new group in the list.
					bool newGrouping = true;
					foreach (ObleRen.TutorialMgr.Tutorial t in tg.Tutorials) {
						
						BookmarkEntry bme = new BookmarkEntry();
						bme.Description = t.Description;
						if (newGrouping)
						{
							bme.NewGroupTitle = prefix + tg.Name;
							newGrouping = false;
						}
						bme.Title = t.Name;
						bme.Type = BookmarkTypes.Tutorial;
						bme.URL = "dataview.aspx?tutorial="+urlPrefix+tg.ShortName+"."+t.ShortName;
						
						list.Add(bme);
					}
				}
			}
			
        }


		/// <summary>
		/// URLs without a query string are returned unchanged; otherwise a "from" value is dropped
		/// when a page is set, and the page is forced to home.aspx before the URL is rebuilt.
		/// </summary>
		internal string FixUrl(string url) {
			if (url == null)
				return null;
			if (!url.Contains("?"))
				return url;

			WebViewServer.WebViewServer.DbfRequestParams p = new WebViewServer.WebViewServer.DbfRequestParams(url);
			if (p.IsSet(WebViewServer.WebViewServer.DbfRequestParams.Field.Page)) {
				p.Lookup.Remove("from");
			}
			p.Replace(WebViewServer.WebViewServer.DbfRequestParams.Field.Page, "home.aspx");
			return p.Page + "?" + p.ToUrl();

		}
	}
}

namespace BribeNia.AlleRix.Schema {
	/// <summary>
	/// Kinds of stored bookmark, translated into BookmarkTypes when the list is built; Other
	/// becomes Location.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BookmarkType")]
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[SerializableAttribute()]
	public enum BookmarkType {
		Text,
		Record,
		List,
		Action,
		Report,
		Tutorial,
		Other,
    }
}
