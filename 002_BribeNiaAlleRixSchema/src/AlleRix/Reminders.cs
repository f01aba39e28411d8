/*
 * Reads every pending reminder whose send time has passed and loads the record each one points to.
 * Data-entry reminders check whether the expected child entry was made. If it was not, a message
 * is queued for the record's user group and the next send time is written back; otherwise, or on a
 * holiday or long overdue, the due date moves on. Review reminders either email the reviewer or,
 * once every vote is in, record a verdict. Queued messages are grouped by user group and sent
 * after the loop, one email per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenriNex;
using BribeNia.AlleRix.Schema;
using ObleRen.BizScript;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;


namespace AlleRix
{
	public class Reminders
	{
		/// <summary>
		/// Must be set before any method runs, because every query, host call and email helper goes
		/// through it.
		/// </summary>
		public BribeNia.AlleRix.AppObjects App;

		// Invoked by Saxda Host - checks all the reminders and sends emails
		[ZenriNex.DbfMethod(ZenriNex.DbfMethodTypes.Action)]
		public void CheckAllReminders()
		{
			// Only review reminders use this, to build absolute links from its WebServerName.
			StandingData sd = App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());

			///<summary>
			///Get All Pending Reminders that are ready to be sent out
			///</summary>
			PendingRemindersSequence pendingReminders = App.Queries.SqlDatabase.SelectPendingReminders(Root.Path.StandingData().PendingReminders(PendingReminders.Fields.SendEmailDate,"<=",DateTime.Now));

			///<summary> 
			///This dictionary holds EMails that need to be sent out and its properties
			/// 1st String - User Group to send EMail to
			/// 2nd String - The message
			///</summary> 
			DupDictionary<string,string> emailUsers = new DupDictionary<string,string>( );

			///<summary> 
			///This dictionary holds EMails that need to be sent out because a ticket was added and its properties
			/// 1st String - User Group to send EMail to
			/// 2nd String - The message
			///</summary> 
			DupDictionary<string,string> ticketEmails = new DupDictionary<string,string>( );

			///<summary>
			///List holds record paths that are to be deleted
			///</summary>
			List<string> recordPathToBeDeleted = new List<string>();

			///<summary>
			///Go through and check each reminder. Queue emails and reschedule as necessary
			///</summary>
			if(pendingReminders != null)
			{
				// Each reminder has its own try block, so a failing cast or Enum.Parse on a
				// missing field is traced and the loop moves on; database writes already made for
				// that reminder stay.
				foreach(PendingReminders pendingReminder in pendingReminders)
				{
					try
					{
						string path = pendingReminder.Path;

						IDataSourceNode node = App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(), CPathExpression.Compile(path), (FieldReference[])null) as IDataSourceNode;

						// When the reminder's path no longer resolves to a record, the reminder
						// row is deleted by ID and skipped.
						if(node == null)
						{
							App.Queries.SqlDatabase.DeletePendingReminders(Root.Path.StandingData().PendingReminders(PendingReminders.Fields.ID,pendingReminder.ID));
							continue;
						}

						if(pendingReminder.Type == ReminderType.DataEntry)
						{
							// Reminder settings are fields on the target record named "_Rem_" +
							// SubFieldName + a suffix; for example, SubFieldName "Readings" gives
							// "_Rem_ReadingsGracePeriod".
							string subFieldName = "_Rem_" + pendingReminder.SubFieldName;
							double gracePeriod = 0;
							object gracePeriodF = node.GetChildData(subFieldName + "GracePeriod");

							if(gracePeriodF != null)
								gracePeriod = (double)gracePeriodF;

							// Looks for child entries under SubFieldName created no earlier than
							// DueDate minus the grace hours; due 10:00 with grace 2 matches
							// entries from 08:00. The date goes into the predicate in DateTime's
							// default string form.
							string staticPath = path + "/" + pendingReminder.SubFieldName + "[_CreatedDate>=\"" + pendingReminder.DueDate.AddHours( -gracePeriod ) + "\"]";
							CPathExpression cpathHolidays = CPathExpression.Compile(staticPath);
							IDataSource holidayRecord = App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(), cpathHolidays, (FieldReference[])null);

							//Explode sequence and get the first record holiday record - if one exists
							if(holidayRecord is IDataSourceSequence)
							{
								// A sequence result is reduced to the single node from ItemAt(1),
								// or to null when empty, so null below means no entry was found.
								if(((IDataSourceSequence)holidayRecord).Count > 0)
									holidayRecord = ((IDataSourceSequence)holidayRecord).ItemAt(1) as IDataSourceNode;
								else
									holidayRecord = null;
							}

							//Check to see if there was a holiday - if there was, then don't send an email
							QueryExpressions qe = new QueryExpressions( );
							qe.Host = App.Host;
							string holidaySchedule = ( string ) node.GetChildData(subFieldName + "HolidaySchedule");
							bool escalated = false;

							// A holiday on the due date, per the record's schedule, sets
							// escalated, which skips the email and sends the reminder straight to
							// rescheduling.
							if(holidaySchedule != null && QueryExpressions.Functions.IsHoliday(qe, holidaySchedule, pendingReminder.DueDate, true))
							{
								escalated = true;
							}

							// No entry and no holiday: a message is queued and SendEmailDate moves
							// forward, while DueDate stays, so the next run checks the same period
							// again.
							if(holidayRecord == null && !escalated)
							{
								string link = ObleRen.WorkflowHelper.DescribePath(App.Host, cpathHolidays);
								try
								{
									// Wraps the description in an HTML anchor; if building the URL
									// throws, the plain description is kept and the error is
									// traced.
									link = "<a href=\"" + QueryExpressions.Functions.ViewLinkWithHost(qe, CPathExpression.Compile(path)) + "\">" + link + "</a>";
								}
								catch(Exception ex)
								{
									App.Host.DebugTrace("Reminders", "There was an error creating the URL link to the reminder: " + ex.ToString( ));
								}

								DateTime due = pendingReminder.DueDate;

								// Hours past due. Above 5, escalated is set, so after this email
								// is queued the block below also advances the due date; due 08:00
								// and checked at 13:30 gives 5.5, and the period moves on.
								double maxWait = (DateTime.Now - due).TotalHours;

								if(maxWait > 5)
									escalated = true;

								string emailMessage = link + " [Waited " + (DateTime.Now - due).TotalMinutes.ToString("0") + " minutes]";
								string message = (string)node.GetChildData(subFieldName + "Message");

								if(!String.IsNullOrEmpty(message))
									emailMessage = emailMessage + ": " + message;

								string userGroup = (string)node.GetChildData(subFieldName + "UserGroup");
								userGroup = Schema.GetForeignLinkFieldPath(userGroup);

								object escPeriodF = node.GetChildData(subFieldName + "EscalationPeriod");
								// Defaults to 2 hours. Once the wait reaches it, the same message
								// is also queued for the Escalation group, if one is set.
								double escalationPeriod = 2;

								if(escPeriodF != null)
									escalationPeriod = (double)escPeriodF;	
								
								if(maxWait >= escalationPeriod)
								{
									string escalUserGroup = (string)node.GetChildData(subFieldName + "Escalation");

									if(escalUserGroup != null)
									{
										escalUserGroup = Schema.GetForeignLinkFieldPath(escalUserGroup);
										emailUsers.Add(escalUserGroup,emailMessage);
									}
								}

								// DupDictionary keeps several messages under one group key, and
								// each group later gets a single email that lists them all.
								emailUsers.Add(userGroup,emailMessage);

								string pesterType = (string)node.GetChildData(subFieldName + "PesterType");
								Dbf_PesterType dbfPesterType = (Dbf_PesterType)Enum.Parse(typeof(Dbf_PesterType),pesterType);
								DateTime sendEmailDate = pendingReminder.SendEmailDate;				
								// The next send time is computed from the current time, not from
								// the stored send date.
								sendEmailDate = OffsetByPesterType(dbfPesterType, DateTime.Now);

								pendingReminder.SendEmailDate = sendEmailDate;
								App.Queries.SqlDatabase.Update(Root.Path.StandingData().PendingReminders(PendingReminders.Fields.ID,pendingReminder.ID), pendingReminder.GetChanges());
							}

							// Entry found, holiday, or more than 5 hours overdue: DueDate advances
							// by Frequency, SendEmailDate is reset to it, and NextCheckDate is
							// written onto the record.
							if(holidayRecord != null || escalated)
							{
								DateTime dueDate = pendingReminder.DueDate;

								Dbf_Frequency frequency = (Dbf_Frequency)Enum.Parse(typeof(Dbf_Frequency),(string)node.GetChildData(subFieldName + "Frequency"));
								dueDate = OffsetByPesterType(frequency, dueDate, (string)node.GetChildData(subFieldName + "TimeOfDay"));

								pendingReminder.DueDate = dueDate;
								pendingReminder.SendEmailDate = dueDate;

								// A fresh node that holds only NextCheckDate is passed to
								// ExecuteUpdate, so only that field is written to the record at
								// path.
								node = new XmlInfoSet( node.Schema, node.SchemaElementName );
								node.InternalSet(subFieldName + "NextCheckDate",dueDate);

								App.Queries.SqlDatabase.GetQuerySession().UpdateAction.ExecuteUpdate(path, node, null, false, null);

								App.Queries.SqlDatabase.Update(Root.Path.StandingData().PendingReminders(PendingReminders.Fields.ID,pendingReminder.ID), pendingReminder.GetChanges());
							}
						}
						else if(pendingReminder.Type == ReminderType.Review)
						{
							node = ProcessReviewReminders(sd, pendingReminder, path, node);
						}
					}
					catch(Exception ex)
					{
						App.Host.DebugTrace("Reminders", "Error with reminder " + pendingReminder.ID + ": " + ex.ToString( ));
					}
				}
			}

			//Send out emails
				EMailHelper email = new EMailHelper( );
				email.App = this.App;

				UserAreaSequence users;

				// Members are looked up through the group's user list at send time and resolved to
				// UserArea records before mailing.
				foreach(string userGroup in emailUsers.Keys)
				{
					BribeNia.AlleRix.Schema.PathBuilder.StandingDataUserGroupPath groupPath = new BribeNia.AlleRix.Schema.PathBuilder.StandingDataUserGroupPath( );
					groupPath.SetPath(userGroup);

					users = new UserAreaSequence( App );
					foreach(StandingDataUserGroupUserList userItem in App.Queries.SqlDatabase.SelectStandingDataUserGroupUserList(groupPath.UserList( )))
					{
						UserArea user = App.Queries.SqlDatabase.SelectSingleUserArea(Schema.GetForeignLinkFieldPath(userItem.User));
						users.Add(user);
					}

					StringBuilder body = new StringBuilder();
					body.Append("The following entries are missing from the system:<BR><BR>");
					foreach(string messages in emailUsers.GetList(userGroup))
						body.Append(messages + "<BR><BR>");

					email.EmailUsers("Entries are missing from " + App.Host.VersionInfo.AppName, body.ToString(), users);
				}
				
		}

		/// <summary>
		/// While the review record at path is Pending, emails its reviewer at most once a day
		/// (NullDate means never emailed) and stamps DateOfLastEMail. The reminder is kept, so it
		/// fires again. Any other status hands the reminder to ProcessReviewResponse.
		/// </summary>
		private IDataSourceNode ProcessReviewReminders(StandingData sd, PendingReminders reminder, string path, IDataSourceNode node)
		{
			Dbf_ReviewHistory history = new Dbf_ReviewHistory(App);
			history.ImportData(node);

			if(history.Status == Dbf_ReviewState.Pending)
			{
				//have we emailed them today?
				if(history.DateOfLastEMail == Utility.NullDate || (DateTime.Now - history.DateOfLastEMail) >= TimeSpan.FromDays(1))
				{
					CPathExpression cpath = CPathExpression.Compile(path);
					// Dropping the last step gives the parent record under review for the "[Record
					// To Review]" link; the full path is the reviewer's own response.
					cpath.RemoveLastPathItem();

					UserAreaSequence usa = new UserAreaSequence(App);
					usa.Add(App.Queries.SqlDatabase.SelectSingleUserArea(Schema.GetForeignLinkFieldPath<BribeNia.AlleRix.Schema.PathBuilder.UserAreaPath>(history.Reviewer)));

					StringBuilder email = new StringBuilder();
					email.Append("An item has been entered that requires your review:<BR><BR>");

					string viewPath = "http://" + sd.WebServerName + "/" + WebViewServer.WebViewServer.CreateURLForXPath(cpath.ToString(),true);
					string itemViewPath = "http://" + sd.WebServerName + "/" + WebViewServer.WebViewServer.CreateURLForXPath(path,true);

					email.Append("<a href=\"" + viewPath + "\">[Record To Review]</a> <a href=\"" + itemViewPath + "\">[Your Response]</a><BR><BR>");

					EMailHelper eh = new EMailHelper();
					eh.App = App;

					eh.EmailUsers(App.Host.VersionInfo.AppName + ": Item For Review",email.ToString(),usa);

					history.GetChanges();
					history.DateOfLastEMail = DateTime.Now;
					BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath reviewHistoryPath = new BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath();
					reviewHistoryPath.SetPath(path);
					App.Queries.SqlDatabase.Update(reviewHistoryPath, history.GetChanges());
				}
			}
			else
				node = ProcessReviewResponse(reminder, path, node);

			return node;
		}

		/// <summary>
		/// Deletes the reminder, then loads every review record for the same parent and counts
		/// statuses. Only when none are pending does it write Verdict and DateOfVerdict to the
		/// parent and email all voters plus the parent's modifying user.
		/// </summary>
		private IDataSourceNode ProcessReviewResponse(PendingReminders reminder, string path, IDataSourceNode node)
		{
			App.Queries.SqlDatabase.DeletePendingReminders(Root.Path.StandingData().PendingReminders(PendingReminders.Fields.ID,reminder.ID));
			
			CPathExpression pathExp = CPathExpression.Compile(path);
			// Clearing the last step's predicates widens the path from this one review to all
			// reviews of the same record.
			pathExp.GetLastPathItem().ClearPredicates();

			BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath reviewPath = new BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath();
			reviewPath.SetPath(pathExp.ToString());

			Sylanix_ReviewHistorySequence seq = App.Queries.SqlDatabase.SelectSylanix_ReviewHistory(reviewPath);
			int pending = 0,accepted = 0, rejected = 0;

			foreach(Dbf_ReviewHistory record in seq)
			{
				if(record.Status == Dbf_ReviewState.Pending)
					pending++;

				if(record.Status == Dbf_ReviewState.Accepted)
					accepted++;

				if(record.Status == Dbf_ReviewState.Rejected)
					rejected++;
			}

			//everyone has voted
			if(pending == 0)
			{
				QueryExpressions qe = new QueryExpressions( );
				qe.Host = App.Host;

				string verdictSubject = pathExp.GetLastPathItem().Name;
				pathExp.RemoveLastPathItem();
				ZenriNex.Schema.ElementField elemField;
				ZenriNex.Schema.ComplexType type = pathExp.GetCType(node.Schema, out elemField);

				string subjectLink = QueryExpressions.Functions.DescribePath(qe, pathExp);
				IDataSourceNode history1 = App.Host.RunSnapshotQuery(App.Queries.SqlDatabase.GetQuerySession(), pathExp, (FieldReference[])null) as IDataSourceNode;

				// A tie counts as rejection: 2 accepted and 2 rejected makes rejected 3, so the
				// verdict is "Rejected".
				if(accepted == rejected)
					rejected++;

				// A new node of the parent's type that holds only the verdict fields, so the
				// update changes just those.
				node = new XmlInfoSet( type.OwnerSchema, type.Name );
				node.InternalSet("Verdict", accepted > rejected ? "Accepted" : "Rejected");
				node.InternalSet("DateOfVerdict", DateTime.Now);

				App.Queries.SqlDatabase.GetQuerySession().UpdateAction.ExecuteUpdate(pathExp.ToString(), node, null, false, null);

				pathExp.AddPath(verdictSubject);
				BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath votersPath = new BribeNia.AlleRix.Schema.PathBuilder.Dbf_ReviewHistoryPath();
				votersPath.SetPath(path);
				UserAreaSequence voters = new UserAreaSequence( App );

				string votersList = "";
				foreach(Dbf_ReviewHistory rec in seq)
				{
					UserArea voter = App.Queries.SqlDatabase.SelectSingleUserArea(Schema.GetForeignLinkFieldPath<BribeNia.AlleRix.Schema.PathBuilder.UserAreaPath>(rec.Reviewer));
					// Every status other than Accepted is shown as Rejected, since no vote is
					// pending here. The trailing ", " is removed by the Substring below.
					votersList += voter.FullName + " (" + (rec.Status == Dbf_ReviewState.Accepted ? "Accepted" : "Rejected") + "), " ;
					voters.Add(voter);
				}

				// If the modified-by field on the node holds a user ID, that user is added to the
				// recipients.
				string verdictor = ((IDataSource)node).GetChildData(type.ModifiedByField) as string;
				if(verdictor != null)
				{
					UserArea user = App.Queries.SqlDatabase.SelectSingleUserArea(Root.Path.Users(UserArea.Fields.UserID,verdictor));

					if(user != null)
						voters.Add(user);
				}

				EMailHelper eh = new EMailHelper( );
				eh.App = App;

				votersList = "A verdict has been reached for " + subjectLink + ", with votes from " + votersList.Substring(0,votersList.Length-2) + ".<br><br>";
				votersList += "Verdict: " + (accepted>rejected ? "ACCEPTED" : "REJECTED");
				votersList += "<br><br>";
				string link = QueryExpressions.Functions.ViewLinkWithHost(qe, pathExp);
				votersList += "<a href=\"" + link + "\">[View Verdict Record]</a><BR><BR>";

				eh.EmailUsers(App.Host.VersionInfo.AppName + ": Item Review Verdict", votersList, voters);
			}

			return node;
		}

		/// <summary>
		/// Advances the due date by one period of the frequency, then replaces its time with
		/// timeOfDay by parsing the short date plus that text, so the result depends on the current
		/// culture. For example, Weekly on day D at 14:00 with "09:30" gives day D+7 at 09:30. An
		/// unmatched frequency keeps the date but still resets the time.
		/// </summary>
		private DateTime OffsetByPesterType(Dbf_Frequency freq, DateTime dueDate, string timeOfDay)
		{
			if(freq == Dbf_Frequency.Annually)
				dueDate = dueDate.AddYears( 1 );
			else if(freq == Dbf_Frequency.Daily)
				dueDate = dueDate.AddDays( 1 );
			else if(freq == Dbf_Frequency.Monthly)
				dueDate = dueDate.AddMonths( 1 );
			else if(freq == Dbf_Frequency.Quarterly)
				dueDate = dueDate.AddMonths( 3 );
			else if(freq == Dbf_Frequency.Weekly)
				dueDate = dueDate.AddDays( 7 );

			dueDate = DateTime.Parse(dueDate.ToShortDateString() + " " + timeOfDay);
			return dueDate;
		}

		/// <summary>
		/// Daily and Weekly move to 09:00 one or seven days later; FewHours, Hourly and
		/// ThirtyMinutes add 3, 1 and 0.5 hours. For example, Daily at 16:20 gives 09:00 the next
		/// day. Any other value returns the input unchanged.
		/// </summary>
		private static DateTime OffsetByPesterType(Dbf_PesterType pesterType, DateTime emailTime)
		{
			if(pesterType == Dbf_PesterType.Daily)
			{
				emailTime = emailTime.AddDays( 1 );
				emailTime = emailTime.Date.AddHours( 9 );
			}
			else if(pesterType == Dbf_PesterType.Weekly)
			{
				emailTime = emailTime.AddDays( 7 );
				emailTime = emailTime.Date.AddHours( 9 );
			}
			if(pesterType == Dbf_PesterType.FewHours)
			{
				emailTime = emailTime.AddHours( 3 );
			}
			if(pesterType == Dbf_PesterType.Hourly)
			{
				emailTime = emailTime.AddHours( 1 );
			}
			if(pesterType == Dbf_PesterType.ThirtyMinutes)
			{
				emailTime = emailTime.AddHours( .5 );
			}
			return emailTime;
		}
	}
}
