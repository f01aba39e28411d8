/*
 * Runs an approval workflow over change requests stored as user-group workflow messages. A new
 * message is emailed to the group members who take approval requests. A reviewer in the group may
 * then reject it, the originator may cancel it, or a reviewer may accept it. Accepting decodes the
 * stored payload and replays the insert, update, delete or named transaction as the originator,
 * with the reviewer's group and earlier approvers set as supporters; it then commits or aborts the
 * ambient transaction. Each of these paths writes the new state and notes through the App query
 * layer and emails the originator and group through EMailHelper, with links from
 * GetMessageActionHtml; the reject, cancel and accept paths also change and reset the shared
 * ActionSender user name, supporter list and permissioning flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Radeo.Utilities.Utility;
using ZenriNex;
using UpdateDetails = ZenriNex.UpdateDetails;
using BribeNia.AlleRix;
using BribeNia.AlleRix.Schema;
using System.Collections;
using static BribeNia.AlleRix.Schema.PathBuilder;
using static Radeo.Utilities.Utility;
using System.IO;
using System.Threading;
using WebViewServer;
using ObleRen;
using ObleRen;

namespace AlleRix
{
    
    /// <summary>
    /// Holds no state of its own beyond App. Every public entry point is marked DbfMethod and takes
    /// the message's path as its first argument.
    /// </summary>
    public class Workflow
    {
        /// <summary>
        /// Must be set before any method runs. Every query, host report, URL lookup and email
        /// helper here is reached through it.
        /// </summary>
        public AppObjects App;

        /// <summary>
        /// Emails the new request, with its links and first stored attachment, to group members
        /// whose user-list entry has ReceiveApprovalRequests set. The message argument is replaced
        /// by a fresh read from the database, so whatever the caller passed is ignored.
        /// </summary>
        [DbfMethod]
        public void ProcessNewWorkflowMessage(StandingDataUserGroupWorkflowMessagesPath messagePath, StandingDataUserGroupWorkflowMessages message)
        {
            message = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroupWorkflowMessages(messagePath);

            //File atts
            StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest qr = new StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest();
            // Without this flag the attachment rows would come back without their file bytes, and
            // nothing could be attached to the email.
            qr.DownloadFileData = true;

            StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence fileatts = App.Queries.SqlDatabase.SelectStandingDataUserGroupWorkflowMessagesFileAttachments(messagePath.FileAttachments().GetPath(), qr);
            string messageAction = GetMessageActionHtml(messagePath, message);


            //Send the email to the supporters of this request.
            StandingDataUserGroupPath groupPath = messagePath.ExtractPath<StandingDataUserGroupPath>(App, messagePath);
            // The filter string limits recipients to members flagged to receive approval requests,
            // unlike FindUsersForGroup, which takes every member.
            StandingDataUserGroupUserListSequence groupUserList = App.Queries.SqlDatabase.SelectStandingDataUserGroupUserList(
                groupPath.UserList("ReceiveApprovalRequests=True"));
            UserAreaSequence areaList = new UserAreaSequence(App);

            foreach (StandingDataUserGroupUserList aSupporterOfTheGroup in groupUserList)
            {
                // Each list entry holds the user as a foreign link field; it is turned into a
                // UserArea path, and entries whose user record no longer exists are skipped.
                UserAreaPath userPath = Schema.GetForeignLinkFieldPath<UserAreaPath>(aSupporterOfTheGroup.User);
                UserArea area = App.Queries.SqlDatabase.SelectSingleUserArea(userPath);
                if (area != null)
                    areaList.Add(area);

            }
            
            // Both stay null when the message has no attachments, and SendWorkflowEMail then
            // passes null file data on to the helper.
            byte[] attachmentBytes = null;
            string attachmentName=null;
            if (fileatts != null && fileatts.Count > 0)
            {
                attachmentBytes = fileatts[1].File.Bytes;
                attachmentName = fileatts[1].File.FileName;
            }
            // The links from GetMessageActionHtml stay raw HTML while the user-written body is
            // HTML-encoded; the CRLF pairs survive encoding and later become line breaks.
            string msg = messageAction + "\r\n\r\n" + 
                System.Net.WebUtility.HtmlEncode(message.Body);
            SendWorkflowEMail(null, message, areaList, attachmentBytes, attachmentName, msg);
        }

        /// <summary>
        /// Builds the subject text shared by all emails; for example, subject "Budget" with
        /// MessageID 42 gives "Budget (#42)".
        /// </summary>
        private string GetTitle(StandingDataUserGroupWorkflowMessages message)
        {
            return message.Subject + " (#" + message.MessageID.ToString() + ")";
        }

        /// <summary>
        /// Sends one email to every user in the sequence. Because the body is treated as HTML, each
        /// CRLF in msg is replaced with &lt;BR&gt;.
        /// </summary>
        private void SendWorkflowEMail(string action, StandingDataUserGroupWorkflowMessages message,
            UserAreaSequence users, byte[] fileData, string fileName, string msg)
        {
            EMailHelper helper = new EMailHelper();
            helper.App = App;            

            // With action "REJECTED" the subject reads "Workflow: REJECTED: Budget (#42)", and
            // with a null action it reads "Workflow: Budget (#42)".
            helper.EmailUsers("Workflow: " + (action == null ? "":action + ": ") + GetTitle(message),
                msg.Replace("\r\n","<BR>"), users, fileData, fileName, null);
        }

        /// <summary>
        /// Builds three anchor tags: to the group's full request list, to this request, and to the
        /// record the request targets. It throws if the standing-data configuration or its web
        /// server name is missing, so no workflow email can go out before that is set up.
        /// </summary>
        private string GetMessageActionHtml(StandingDataUserGroupWorkflowMessagesPath path,
                StandingDataUserGroupWorkflowMessages message)
        {
            StandingDataUserGroupPath groupPath = path.ExtractPath<StandingDataUserGroupPath>(App, path);
            StandingData sd = App.Queries.SqlDatabase.SelectSingleStandingData(BribeNia.AlleRix.Schema.Root.Path.StandingData());
            if (sd == null || sd.WebServerName == null)
                throw new ApplicationException("Please setup the configuration page, and specify the web sever, first");

            string server = sd.WebServerName.Trim('/');
            if (server.StartsWith("http://"))
                server = server.Substring("http://".Length);
            string uriOfTarget = "http://" + server + "/" + WebViewServer.WebViewServer.CreateURLForXPath(message.TargetPath, true);
            string uriOfRequest = "http://" + server + "/" + WebViewServer.WebViewServer.CreateURLForXPath(path.GetPath(), true);
            string uriOfGroup = "http://" + server + "/" + WebViewServer.WebViewServer.CreateURLForXPath(groupPath.WorkflowMessages().GetPath(), true);

            string messageAction = "<a href=\"" + uriOfGroup + "\">[View All Requests]</a>";
            messageAction += "  <a href=\"" + uriOfRequest + "\">[View This Request]</a>";
            messageAction += " <a href=\"" + uriOfTarget + "\">[View Related Record]</a>";
            return messageAction;
        }

        /// <summary>
        /// Appends every member of the message's group to the given sequence, whatever their
        /// ReceiveApprovalRequests flag. Members whose user record is gone are skipped, and a user
        /// already in the sequence may be added again.
        /// </summary>
        private void FindUsersForGroup(StandingDataUserGroupWorkflowMessagesPath messagePath, UserAreaSequence users)
        {
            StandingDataUserGroupPath groupPath = messagePath.ExtractPath<StandingDataUserGroupPath>(App, messagePath);
            StandingDataUserGroupUserListSequence groupUserList = App.Queries.SqlDatabase.SelectStandingDataUserGroupUserList(
                groupPath.UserList());
            
            foreach (StandingDataUserGroupUserList aSupporterOfTheGroup in groupUserList)
            {
                UserArea area = App.Queries.SqlDatabase.SelectSingleUserArea(
                        Schema.GetForeignLinkFieldPath<UserAreaPath>(aSupporterOfTheGroup.User)
                    );
                if (area != null)
                    users.Add(area);
            }            
        }

        /// <summary>
        /// Checks that the named user belongs to the message's group, optionally only as a member
        /// flagged to receive approval requests. On success it records the group name as a key in
        /// groups, adding it only once; otherwise it throws, which stops the calling reject or
        /// accept.
        /// </summary>
        private void FindGroupsForUser(StandingDataUserGroupWorkflowMessagesPath messagePath, 
            string user, Dictionary<string,bool> groups, bool whereUserCanReceiveEMailsOnly)
        {
            StandingDataUserGroupPath groupPath = messagePath.ExtractPath<StandingDataUserGroupPath>(App, messagePath);

            // Permission checks are switched off just for the user lookup and then restored to
            // whatever they were before, rather than forced back on as the other methods do.
            bool oldPermState = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
            Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
            UserArea area = null;
            try
            {
                area = App.Queries.SqlDatabase.SelectSingleUserArea(
                BribeNia.AlleRix.Schema.Root.Path.Users(UserArea.Fields.UserID, user));
            }
            finally
            {
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = oldPermState;
            }
            if (area != null)
            {                
                //find the list of supporters
                StandingDataUserGroup group = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroup(
                    groupPath);

                UserAreaPath userPath = BribeNia.AlleRix.Schema.Root.Path.Users(UserArea.Fields.ID, area.ID);
                // Targets the one user-list row that links this group to this user's record, so a
                // null result means the user is not a member.
                StandingDataUserGroupUserListPath listPath = BribeNia.AlleRix.Schema.Root.Path.StandingData().UserGroup(
                    StandingDataUserGroup.Fields.ID, group.ID).UserList(
                    StandingDataUserGroupUserList.Fields.User,userPath);
                if (whereUserCanReceiveEMailsOnly)
                {
                    listPath = listPath.Where(
                        StandingDataUserGroupUserList.Fields.ReceiveApprovalRequests, true);
                }
                StandingDataUserGroupUserList supporter = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroupUserList(listPath);
                
                if (supporter != null)
                {
                    if (!groups.ContainsKey(group.Name))
                        groups.Add(group.Name, true);
                }
                else
                    throw new ApplicationException("Reviewer must be a user of the group where the request resides");
            }
            else
                throw new ApplicationException("No User record exists or the currently logged in user");
        }

        /// <summary>
        /// Rejects a pending request. The reviewer may not be the originator and must be a member
        /// of the group flagged to receive approval requests. The state becomes Rejected, any
        /// explanation is appended to the notes with the reviewer's name and time, the change is
        /// saved, and only the originator is emailed.
        /// </summary>
        [DbfMethod]
        public void ProcessWorkflowMessageReject(StandingDataUserGroupWorkflowMessagesPath messagePath, 
            BLWorkflowMessagesReject input, WarningManager warnings)
        {
            //lookup message record - we need the lock on it to update the state.
            StandingDataUserGroupWorkflowMessages.QueryRequest req = new StandingDataUserGroupWorkflowMessages.QueryRequest();
            req.DefaultLock = QuerySource.QueryRequestDetails.LockHint.LOCK_LOCKS_AND_XLOCK;
            StandingDataUserGroupWorkflowMessages message = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroupWorkflowMessages(messagePath);
            if (message == null)
                throw new ApplicationException("The message no longer exists");
            if (message.State != WorkflowState.PendingReview)
                throw new ApplicationException("The message has already been reviewed");
            // The self-review check runs before the group membership check, so an originator gets
            // this message even when they are also a group member.
            if (message.Originator == ActionSender.UserName)
                throw new ApplicationException("You cannot reject your own request.");
            Dictionary<string, bool> supporters = new Dictionary<string, bool>();
            
            // Used only for its check: it throws when the reviewer is not an eligible member, and
            // the dictionary it fills is not used afterwards.
            FindGroupsForUser(messagePath, ActionSender.UserName, supporters, true);

            string body = "The action has been rejected by "+ActionSender.UserName+".";
            App.Host.ReportError(this, "Rejected", "Rejected", body + "\r\n\r\nThe action originator has been notified",
                false, null);

            message.State = WorkflowState.Rejected;
            if (!string.IsNullOrEmpty(input.Explanation))
            {
                // Earlier notes are kept, with new entries separated by a blank line; an empty or
                // null note list starts without the separator.
                message.UserNotes += (string.IsNullOrEmpty(message.UserNotes) ? "" : "\r\n\r\n") +
                    ActionSender.UserName + " (" + DateTime.Now.ToString() + "): " + input.Explanation;
            }
            message.ReviewedBy = ActionSender.UserName;
            //save the message
            try
            {
                // Permission checks stay off for the save and the originator lookup, and the
                // finally block turns them back on unconditionally, even if they were off on
                // entry.
                ActionSender.PermissioningEnabled = false;
                App.Queries.SqlDatabase.Update(messagePath, message.GetChanges());
                //Send an email
                UserAreaSequence users = new UserAreaSequence(App);

                UserArea area = App.Queries.SqlDatabase.SelectSingleUserArea(
                        BribeNia.AlleRix.Schema.Root.Path.Users(UserArea.Fields.UserID, message.Originator)
                    );
                // This throws after the rejection is already saved, so the state change stands but
                // no email goes out.
                if (area == null)
                    throw new ApplicationException("The originator of this action '" + message.Originator + "' is no longer in the database");
                users.Add(area);


                string msg = "The request '" + System.Net.WebUtility.HtmlEncode(GetTitle(message)) + "' has been updated.\r\n\r\n" +
                    System.Net.WebUtility.HtmlEncode(body) + "\r\n\r\n" +
                    System.Net.WebUtility.HtmlEncode(message.UserNotes);

                //Sent out an email bad original message.
                SendWorkflowEMail("REJECTED", message, users, null, null, msg);

            }
            finally
            {
                ActionSender.PermissioningEnabled = true;
            }
        }

        /// <summary>
        /// Lets only the originator cancel a request that is still pending. Notes are appended, the
        /// originator and every group member are emailed, and only then are the state set to
        /// Canceled and the change saved. The whole body runs with permission checks off.
        /// </summary>
        [DbfMethod]
        public void ProcessWorkflowCancelMessage(StandingDataUserGroupWorkflowMessagesPath messagePath,
           BLWorkflowMessagesCancel input, WarningManager warnings)
        {
            try
            {
                ActionSender.PermissioningEnabled = false;

                //lookup message record - we need the lock on it to update the state.
                StandingDataUserGroupWorkflowMessages.QueryRequest req = new StandingDataUserGroupWorkflowMessages.QueryRequest();
                req.DefaultLock = QuerySource.QueryRequestDetails.LockHint.LOCK_LOCKS_AND_XLOCK;
                StandingDataUserGroupWorkflowMessages message = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroupWorkflowMessages(messagePath);
                if (message == null)
                    throw new ApplicationException("The message no longer exists");
                if (message.State != WorkflowState.PendingReview)
                    throw new ApplicationException("The message has already been reviewed and cannot be canceled");
                if (message.Originator != ActionSender.UserName)
                    throw new ApplicationException("Only the originator can cancel a message");

                string messageAction = GetMessageActionHtml(messagePath, message);

                //Get a list of supporters
                UserAreaSequence users = new UserAreaSequence(App);

                UserArea area = App.Queries.SqlDatabase.SelectSingleUserArea(
                        BribeNia.AlleRix.Schema.Root.Path.Users(UserArea.Fields.UserID, message.Originator)
                        );
                if (area == null)
                    throw new ApplicationException("The originator of this action '" +
                        message.Originator + "' is no longer in the database");
                users.Add(area);


                //add the other supporters
                FindUsersForGroup(messagePath, users);

                if (!string.IsNullOrEmpty(input.Explanation))
                {
                    message.UserNotes += (string.IsNullOrEmpty(message.UserNotes) ? "" : "\r\n\r\n") +
                        ActionSender.UserName + " (" + DateTime.Now.ToString() + "): " + input.Explanation;
                }

                string msg = messageAction + "\r\n\r\nThe request '" + System.Net.WebUtility.HtmlEncode(GetTitle(message)) + "' has been CANCELED by the originator." +
                    "\r\n\r\nNotes:\r\n" +
                    System.Net.WebUtility.HtmlEncode(message.UserNotes);

                // The email is sent before the state change is saved; if sending throws, the
                // message stays pending.
                SendWorkflowEMail("CANCELED", message, users, null, null, msg);

                message.State = WorkflowState.Canceled;
                App.Queries.SqlDatabase.Update(messagePath, message.GetChanges());
            }
            finally
            {
                ActionSender.PermissioningEnabled = true;
            }
        }

        /// <summary>
        /// Returns the element at index, or null when the array is too short. For example, a
        /// two-element array with index 2 gives null.
        /// </summary>
        private string GetItem(string[] options, int index)
        {
            if (options.Length > index)
                return options[index];
            else
                return null;
        }

        /// <summary>
        /// Accepts a pending request by replaying its stored operation as the originator and,
        /// unless a failure carrying warnings ends it early, marks the message Accepted. Setup
        /// parses the payload; commit runs the operation and collects failures; the message update,
        /// report and email follow. The reviewer must be an eligible group member, and any failure
        /// that requires further associate verification aborts the transaction and is passed to the
        /// host as a workflow exception.
        /// </summary>
        [DbfMethod]
        public void ProcessWorkflowMessageAccept(StandingDataUserGroupWorkflowMessagesPath messagePath, 
            BLWorkflowMessagesAccept input, WarningManager warnings)
        {
            #region Setup/Validation

            //validate the request, is the person allowed to accept it?
            //lookup message record - we need the lock on it to update the state.
            StandingDataUserGroupWorkflowMessages.QueryRequest req = new StandingDataUserGroupWorkflowMessages.QueryRequest();
            req.DefaultLock = QuerySource.QueryRequestDetails.LockHint.LOCK_LOCKS_AND_XLOCK;
            StandingDataUserGroupWorkflowMessages message = App.Queries.SqlDatabase.SelectSingleStandingDataUserGroupWorkflowMessages(messagePath);
            if (message == null)
                throw new ApplicationException("The message no longer exists");
            if (message.State != WorkflowState.PendingReview)
                throw new ApplicationException("The message has already been reviewed");
            
            string messageAction = GetMessageActionHtml(messagePath, message);

            
            /*
             The Datasource that will actually be imported.
             * Null when no data was stored
             */
            XmlInfoSet fileRecords = null;
            /*
             * The schema being used
             */
            Schema.ComplexType schemaElement = null;
            /*
             * The transaction
             */
            string transaction = null;
            /*
             * The publish name. Used for transactions.
             */
            string publishName = null;
            try
            {
                // XmlData holds a schema element name, a transaction name and the serialized
                // records, joined by "|$$|". For example, "Orders|$$||$$|<data/>" gives "Orders",
                // an empty transaction and "<data/>"; missing trailing parts come back as null
                // from GetItem.
                string[] arr = message.XmlData.Split(new string[] {"|$$|"},StringSplitOptions.None);
                string schemaName = arr[0];
                transaction = GetItem(arr,1);
                string data = GetItem(arr, 2);

                // "_Empty" marks a request with no schema data, leaving schemaElement and
                // fileRecords null for the commit below.
                if (schemaName != "_Empty")
                {
                    schemaElement = message.Schema.FindElement(schemaName);
                    if (schemaElement == null)
                        throw new ApplicationException("The data being changed refers to a type of data that is no longer supported in this product");

                    if (!string.IsNullOrEmpty(data))
                    {
                        fileRecords = (XmlInfoSet)XmlFile.LoadText(data, schemaElement);
                        fileRecords.SchemaElementName = schemaElement.Name;
                        fileRecords.Schema = message.Schema;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or lookup failure, including the missing-element exception above, is
                // wrapped so the reviewer sees it as corrupt transaction data.
                throw new ApplicationException("Internal error: The data associated with this transaction is corrupt: " + ex.Message, ex);
            }

            bool hadError = false;
            string errorMs = "";
            bool excRecieved = false;
            ActionReturn exc = null;
            string oldUser=null;
            #endregion

            #region Commit the data
            try
            {
                // The reviewer's name is saved so it can be restored in the finally block after
                // the operation runs under the originator's name.
                oldUser = ActionSender.UserName;

                //get a list of approvers that can approve this
                //op
                Dictionary<string, bool> supporters = new Dictionary<string, bool>();
                FindGroupsForUser(messagePath, oldUser, supporters, true);
                // The supporter dictionary starts with the reviewer's group name; the earlier
                // approvers read from AcceptedBy are added next, and the replayed operation sees
                // the whole set through ActionSender.
                ActionSender.WorkflowGroupSupporters = supporters;
                // From here the replayed insert, update, delete or transaction runs under the
                // originator's name; this self-accept throw sits inside the try, so it is handled
                // by the catch below.
                ActionSender.UserName = message.Originator;
                
                //you can't accept or reject your own request
                if (message.Originator == oldUser)
                    throw new ApplicationException("You cannot accept your own request.");                
                
                //build a set that indicates
                //who has approved this
                //so far
                foreach (string userApproved in message.AcceptedBy.Split('|'))
                {                  
                    if (!string.IsNullOrEmpty(userApproved))
                        ActionSender.WorkflowGroupSupporters.Add(userApproved, true);
                }
                
                //COMMIT
                //Data commmit: behavior depends on whether
                //it's an insert, update, delete or transaction
                if (message.Operation == "Insert")
                {
                    UpdateDetails details = new UpdateDetails();
                    details.IsDeep = true;
                    // Inserts are deep, so nested child records in the payload are written as
                    // well; any unsuccessful ActionReturn is thrown into the catch.
                    ActionReturn ret = App.Queries.SqlDatabase.GetQuerySession().InsertAction.ExecuteInsert(
                        message.TargetPath, fileRecords, (string[])warnings.IgnoredWarnings.ToArray(typeof(string)),
                        false, details);
                    if (!ret.Successful)
                        throw ret;
                }
                else if (message.Operation == "Update")
                {
                    ActionReturn ret = App.Queries.SqlDatabase.GetQuerySession().UpdateAction.ExecuteUpdate(
                        message.TargetPath, fileRecords, (string[])warnings.IgnoredWarnings.ToArray(typeof(string)),
                        false, null);
                    if (!ret.Successful)
                        throw ret;
                }
                else if (message.Operation == "Delete")
                {
                    ActionReturn ret = App.Queries.SqlDatabase.GetQuerySession().DeleteAction.ExecuteDelete(
                        schemaElement.Name, message.TargetPath, (string[])warnings.IgnoredWarnings.ToArray(typeof(string)),
                        false, null);
                    if (!ret.Successful)
                        throw ret;
                }
                else if (message.Operation == "Transaction")
                {
                    // A named transaction runs through the host workspace; the last argument is
                    // true when the target path is empty or just "/".
                    ActionReturn ret = ((ObleRen.Workspace)App.Host).RunDbfTransaction(transaction, fileRecords, (string[])warnings.IgnoredWarnings.ToArray(typeof(string)),
                        message.TargetPath, null, null, string.IsNullOrEmpty(message.TargetPath) || message.TargetPath == "/");
                    if (!ret.Successful)
                        throw ret;
                }
            }
            catch (Exception exRecieved)
            {
                // Non-ActionReturn failures are wrapped so the checks below can treat every
                // failure as an ActionReturn with warnings.
                if (!(exRecieved is ActionReturn)) {                    
                    ActionReturn ret = new ActionReturn(exRecieved);
                    exRecieved = ret;                    
                }

                // A failure whose warnings or inner exceptions include a required associate
                // verification is not a plain error. The transaction is aborted and the host
                // reworks the request, and its text is appended to errorMs.
                if (HasWorkflowException(exRecieved) != null)
                {
                    errorMs = "Additional verification is required. ";
                    Radeo.Utilities.Utility.AbortTxnAndContinue();

                    if (message.Operation == "Update" || message.Operation == "Insert")
                        errorMs += App.Host.ProcessWorkflowExceptionForUpdateNew(
                            (ActionReturn)exRecieved, (message.Operation == "Update" ? false : true), fileRecords, message.TargetPath);
                    else if (message.Operation == "Delete")
                        errorMs += App.Host.ProcessWorkflowExceptionForDelete((ActionReturn)exRecieved, fileRecords.Schema.FindElement(fileRecords.SchemaElementName), message.TargetPath);
                    else if (message.Operation == "Transaction")
                        throw new NotSupportedException();
                    hadError = true;
                }
                else
                {
                    if (exRecieved is ActionReturn)
                        exc = (ActionReturn)exRecieved;
                    // Plain failures are only recorded here; whether to throw or to report FAILED
                    // is decided after the finally block.
                    excRecieved = true;

                    Radeo.Utilities.Utility.AbortTxnAndContinue();
                }
            }
            finally
            {
                // AcceptedBy is rebuilt from every supporter key, whatever the outcome. For
                // example, keys "Finance" and "alice" give "Finance|alice|", trimmed to
                // "Finance|alice".
                string newList="";
                foreach (string key in ActionSender.WorkflowGroupSupporters.Keys)
                {
                    newList += key + "|";
                }
                message.AcceptedBy = newList.Trim('|');
                // The supporter list and user name are reset, so later actions on this thread run
                // as the reviewer with no workflow supporters.
                ActionSender.WorkflowGroupSupporters = new Dictionary<string, bool>();
                ActionSender.UserName = oldUser;
            }
            #endregion
            #region Commit or abort the change
            string recentChangeDesc = "";
            // The ambient transaction is committed only when the operation ran cleanly, and only
            // then are the committed changes described for the report and email.
            if (!excRecieved && !hadError)
            {
                Radeo.Utilities.Utility.CommitTxnAndContinue();
                recentChangeDesc = schemaElement != null ? DescribeRecentUpdates(schemaElement.OwnerSchema) : "";
            }
            // A plain failure that carries warnings is rethrown here, before the message state is
            // touched or any email is sent.
            if (excRecieved && !hadError)
            {
                foreach (ActionWarning warning in exc.Warnings)
                {
                    throw exc;
                }
            }

            #endregion
            #region Update the message that we are approved
            //wait until the data was submitted nicely because
            //the foreign key check will fail
            message.State = WorkflowState.Accepted;
            if (!string.IsNullOrEmpty(input.Notes))
            {
                message.UserNotes += (string.IsNullOrEmpty(message.UserNotes) ? "" : "\r\n\r\n") +
                    ActionSender.UserName + " (" + DateTime.Now.ToString() + "): " + input.Notes;
            }

            // ActionSender.UserName has been restored to the reviewer by now, so the notes and
            // ReviewedBy carry the reviewer, not the originator.
            message.AcceptedDate = DateTime.Now;
            message.ReviewedBy = ActionSender.UserName;
            //save the message            
            try
            {
                ActionSender.PermissioningEnabled = false;
                App.Queries.SqlDatabase.Update(messagePath, message.GetChanges());
            }
            finally
            {
                ActionSender.PermissioningEnabled = true;
            }
            #endregion
            // The email subject shows ACCEPTED unless the operation failed without verification,
            // in which case it becomes FAILED.
            string stateChange = "ACCEPTED";
            #region Send an error email
            //error message?
            if (!hadError)
            {
                if (excRecieved)
                {
                    errorMs = "The action failed and could not be committed. The following errors were reported:\r\n\r\n";
                    int x = 1;
                    // Warnings are numbered from 1, each on its own indented line, for example "
                    // 1: details".
                    foreach (ActionWarning warning in exc.Warnings)
                    {
                        errorMs += "  " + x.ToString() + ": " + warning.Details + "\r\n";
                        x++;
                    }
                    stateChange = "FAILED";
                }
                else
                {
                    errorMs = "The action was successfully committed by "+ActionSender.UserName+".";
                }

                App.Host.ReportError(this, "Accepted", "Accepted", errorMs + "\r\n\r\nThe action originator has been notified.\r\n\r\nThe following changes were committed:\r\n\r\n" + recentChangeDesc,
                false, null);
            }
            else
            {
                // When verification is required, the host is told that additional verification is
                // needed, together with the text it returned.
                if (!excRecieved)
                {
                    App.Host.ReportError(this, "Accepted", "Accepted", errorMs + 
                        "\r\n\r\nThe action originator has been notified.",
                    false, null);
                }
            }
            #endregion
            #region Send out an email
            //OK we've commited. Send email
            UserAreaSequence users = new UserAreaSequence(App);

            // The originator lookup runs with permission checks off, since the reviewer may lack
            // rights to read other users' records.
            UserArea area = null;
            try
            {
                ActionSender.PermissioningEnabled = false;
                area = App.Queries.SqlDatabase.SelectSingleUserArea(
                        BribeNia.AlleRix.Schema.Root.Path.Users(UserArea.Fields.UserID, message.Originator)
                    );
            }
            finally {
                ActionSender.PermissioningEnabled = true;
            }
            if (area == null)
                throw new ApplicationException("The originator of this action '" + message.Originator + "' is no longer in the database");
            users.Add(area);

            //Get recipients who will receive the report
            FindUsersForGroup(messagePath, users);
            // When verification is needed the change description is omitted, because nothing was
            // committed.
            string msg = messageAction + "\r\n\r\nThe request '" + System.Net.WebUtility.HtmlEncode(GetTitle(message)) + "' has been updated.\r\n\r\n" +
                    System.Net.WebUtility.HtmlEncode(errorMs) + (hadError ? "" : "\r\n\r\n" + recentChangeDesc) +
                    "\r\n\r\nNotes:\r\n" +
                    System.Net.WebUtility.HtmlEncode(message.UserNotes);

            //Sent the emails
            SendWorkflowEMail(stateChange, message, users, null, null, msg);
            #endregion
        }

        /// <summary>
        /// Builds an HTML list of the record changes this thread made in recent update batches,
        /// with one link per changed path. Any failure yields a parenthesised note instead, so the
        /// accept email is still sent.
        /// </summary>
        private string DescribeRecentUpdates(Schema oschema)
        {
            try
            {
                // The host is asked for its last 100 update batches; batches from other threads
                // are skipped.
                List<MessageBatch> lastTransactions = App.Host.GetRecentUpdates(100);

                int count = 0;
                StringBuilder sb = new StringBuilder();
                Hashtable updates = new Hashtable();
                foreach (MessageBatch thread in lastTransactions)
                {
                    // The count goes up for every batch looked at, including skipped ones. Once
                    // more than five batches have been walked, the method returns right after
                    // appending its next change.
                    count++;
                    if (thread.ThreadID != Thread.CurrentThread.ManagedThreadId)
                        continue; //only use ours
                    ChangeSet changes = (ChangeSet)thread.Changes;
                    foreach (Change change in changes.Changes)
                    {
                        // A Hashtable keyed by change path makes sure a record changed several
                        // times is listed only once.
                        if (updates.Contains(change.Path))
                            continue; //only process the same change once

                        updates[change.Path] = true;

                        // Deleted records have no value, so their title comes from the compiled
                        // path's type; otherwise it comes from the schema element that the value
                        // names.
                        string str = change.Value == null ? change.CompiledPath.GetCType(oschema).GetTitle() :
                            ((IProvidesSchema)change.Value).Schema.FindElement(((IProvidesSchema)change.Value).SchemaElementName).GetTitle();
                        if (change.ChangeType == ChangeType.AddRecord)
                            str += " record added ";
                        else if (change.ChangeType == ChangeType.UpdateRecord)
                            str += " record updated ";
                        else if (change.ChangeType == ChangeType.DeleteRecord)
                            str += " record deleted ";

                        StandingData sd = App.Queries.SqlDatabase.SelectSingleStandingData(
                            BribeNia.AlleRix.Schema.Root.Path.StandingData());
                        string uriOfTarget = "http://" + sd.WebServerName + "/" + WebViewServer.WebViewServer.CreateURLForXPath(change.Path, true);

                        str += "<a href=\"" + uriOfTarget + "\">here</a>\r\n";


                        sb.Append(str);

                        if (count > 5) //don't let the list get too long
                            return sb.ToString();
                        
                    }
                }
                return sb.ToString();
            }
            catch (Exception exc)
            {
                return "(Unable to describe updates: " + exc.Message + ")";
            }
        }

        /// <summary>
        /// Searches a failure for a required associate verification and returns it, or null if
        /// there is none. For an ActionReturn only the warnings' associated exceptions are checked;
        /// for any other exception, the exception itself and then its chain of inner exceptions are
        /// checked recursively.
        /// </summary>
        private static CeliumRequiresAssociateVerification HasWorkflowException(Exception ret)
        {
            if (ret == null)
                return null;
            if (ret is ActionReturn)
            {
                ActionReturn ret1 = ret as ActionReturn;
                if (ret1 == null)
                    return null;
                foreach (ActionWarning war in ret1.Warnings)
                {
                    if (war.AssociatedException is CeliumRequiresAssociateVerification)
                        return war.AssociatedException as CeliumRequiresAssociateVerification;
                }
                return null;
            }
            else
            {
                if (ret is CeliumRequiresAssociateVerification)
                    return ret as CeliumRequiresAssociateVerification;

                if (ret.InnerException != null)
                    return HasWorkflowException(ret.InnerException);
            }
            return null;
        }

    }
}
