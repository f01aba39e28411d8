/*
 * Declares the data contracts of a schema as public property-only interfaces, each tagged
 * CeliumGenerated and given an XmlType name in one shared XML namespace. IDatabase sits at the
 * root and reaches users, report history, the tag tree, standing data and a _Test area through
 * properties typed as sequences or single records. Those records hold further sequences in turn,
 * so together the interfaces describe one tree. Many record interfaces end with the same four
 * audit fields and a string ID. The BL-prefixed ones carry only a few input values plus ID.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// Serves only as a container: the interfaces are nested in it, so outside code names them
	/// through this class, as in Interfaces.IBookmark.
	/// </summary>
	public class Interfaces
	{
		/// <summary>
		/// The XmlType TypeName, not the CLR name, fixes the XML type name. Across this class it
		/// equals the interface name without its leading I, so a rename has to keep both in step.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLUsersUpdatePassword")]
		public interface IBLUsersUpdatePassword
		{
			string NewPassword { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Accept, Cancel and Reject share EnteredBy, EnteredWhen and ID. Accept takes Notes where
		/// the other two take Explanation. EnteredWhen is a string here, unlike the DateTime audit
		/// fields elsewhere.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesAccept")]
		public interface IBLWorkflowMessagesAccept
		{
			string EnteredBy { get; set; }
			string EnteredWhen { get; set; }
			string Notes { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesCancel")]
		public interface IBLWorkflowMessagesCancel
		{
			string EnteredBy { get; set; }
			string EnteredWhen { get; set; }
			string Explanation { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BLWorkflowMessagesReject")]
		public interface IBLWorkflowMessagesReject
		{
			string EnteredBy { get; set; }
			string EnteredWhen { get; set; }
			string Explanation { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Spreadsheet import takes its input as plain Text, whereas IBL__ImportXML below takes a
		/// FileData, so the two reach their content through different types.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__ImportSpreadsheet")]
		public interface IBL__ImportSpreadsheet
		{
			string Text { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__ImportXML")]
		public interface IBL__ImportXML
		{
			FileData SelectXMLFile { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// The e-mail address is declared twice as separate strings; nothing in this interface
		/// compares them or links Login to IUserArea.UserID.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__NewUserSignUp")]
		public interface IBL__NewUserSignUp
		{
			string Login { get; set; }
			string FirstName { get; set; }
			string LastName { get; set; }
			string EnterYourEMail { get; set; }
			string EnterYourEMailAgain { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__TestAction")]
		public interface IBL__TestAction
		{
			string Name { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// These two types have hex-string names, used as they stand. The first holds only Name and
		/// ID; the second pairs a FileData with Text.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__7dafcdc17543417992599950b4449870")]
		public interface IBL__7dafcdc17543417992599950b4449870
		{
			string Name { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__c9ac23e00a904c0aada0adb95da65196")]
		public interface IBL__c9ac23e00a904c0aada0adb95da65196
		{
			FileData SelectFile { get; set; }
			string Text { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Bookmarks are reached from three places: IStandingData.GlobalBookmarks,
		/// IStandingDataUserGroup.Bookmarks and IUserArea.Bookmarks, all typed BookmarkSequence.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Bookmark")]
		public interface IBookmark
		{
			double RelativePosition { get; set; }
			string Title { get; set; }
			BookmarkType BookmarkType { get; set; }
			string NewGroupTitle { get; set; }
			bool ShowInPlace { get; set; }
			/// <summary>
			/// Image and URL are declared independently, so this contract lets a bookmark set
			/// either, both or neither.
			/// </summary>
			FileData Image { get; set; }
			string URL { get; set; }
			string Details { get; set; }
			/// <summary>
			/// Audit fields are two DateTime stamps and two string user fields, repeated under the
			/// same names in many record interfaces. The BL inputs, IDatabase, the report
			/// subscriptions, their archives and IStandingDataScheduledReports do not declare them.
			/// </summary>
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			/// <summary>
			/// ID is a string on every interface here except IDatabase, which has no ID at all.
			/// </summary>
			string ID { get; set; }
		}
		/// <summary>
		/// A report-history entry pairs a Date with a File, and keeps RecordID as a double separate
		/// from the string ID.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "DBF_ReportHistory")]
		public interface IDBF_ReportHistory
		{
			DateTime Date { get; set; }
			FileData File { get; set; }
			double RecordID { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// The root has no ID and no audit fields. DBF_ReportHistory is a single record here, while
		/// Users and TagNavigator are sequences, so report history is reached as one object rather
		/// than a list.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Database")]
		public interface IDatabase
		{
			_Test _Test { get; set; }
			UserAreaSequence Users { get; set; }
			DBF_ReportHistory DBF_ReportHistory { get; set; }
			TagNavigatorSequence TagNavigator { get; set; }
			StandingData StandingData { get; set; }
		}
		/// <summary>
		/// Status uses the same Dbf_ReviewState enum as I_Test.Verdict, and I_Test reaches review
		/// records through its Dbf_ReviewHistory property.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Dbf_ReviewHistory")]
		public interface IDbf_ReviewHistory
		{
			string Reviewer { get; set; }
			DateTime DateAccepted { get; set; }
			DateTime DateOfLastEMail { get; set; }
			Dbf_ReviewState Status { get; set; }
			string Notes { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Pending reminders live in IStandingData.PendingReminders. Path and SubFieldName are
		/// strings, so a reminder names its target by text rather than through a typed reference,
		/// and TimesChecked is a double.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "PendingReminders")]
		public interface IPendingReminders
		{
			ReminderType Type { get; set; }
			string Path { get; set; }
			DateTime DueDate { get; set; }
			DateTime SendEmailDate { get; set; }
			double TimesChecked { get; set; }
			string SubFieldName { get; set; }
			string InternalID { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Standing data holds its mail settings as plain string properties. It groups holiday
		/// schedules, user groups, global bookmarks, pending reminders, scheduled reports and
		/// report subscriptions as sequences.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingData")]
		public interface IStandingData
		{
			string WebServerName { get; set; }
			string EMailServer { get; set; }
			string EMailLogin { get; set; }
			string EMailPassword { get; set; }
			string FromEMail { get; set; }
			StandingDataHolidaySchedulesSequence HolidaySchedules { get; set; }
			StandingDataUserGroupSequence UserGroup { get; set; }
			BookmarkSequence GlobalBookmarks { get; set; }
			PendingRemindersSequence PendingReminders { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			StandingDataScheduledReportsSequence ScheduledReports { get; set; }
			StandingDataReportSubscriptionsSequence ReportSubscriptions { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// A holiday schedule is a named list of dated entries, each
		/// IStandingDataHolidaySchedulesSchedule holding a Name and a Date.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataHolidaySchedules")]
		public interface IStandingDataHolidaySchedules
		{
			string ScheduleName { get; set; }
			StandingDataHolidaySchedulesScheduleSequence Schedule { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataHolidaySchedulesSchedule")]
		public interface IStandingDataHolidaySchedulesSchedule
		{
			string Name { get; set; }
			DateTime Date { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Three report-subscription interfaces share this shape: this one,
		/// IStandingDataUserGroupReportSubscriptions and I_TestReportSubscriptions. They differ
		/// only in the enum behind ReportType and in the archive sequence type, so a field added to
		/// one is not present in the others.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataReportSubscriptions")]
		public interface IStandingDataReportSubscriptions
		{
			string User { get; set; }
			_DBF__Reports ReportType { get; set; }
			string LanguageCode { get; set; }
			_DBF_ReportSubFreq Frequency { get; set; }
			string TimeOfDay { get; set; }
			/// <summary>
			/// PreferredDate is an int while TimeOfDay is a string. HolidaySchedule is also a
			/// string rather than a link to an IStandingDataHolidaySchedules record.
			/// </summary>
			int PreferredDate { get; set; }
			string HolidaySchedule { get; set; }
			string PendingReport { get; set; }
			/// <summary>
			/// StoreArchive is a flag declared beside the Archive sequence; nothing in the contract
			/// ties one to the other.
			/// </summary>
			bool StoreArchive { get; set; }
			StandingDataReportSubscriptionsArchiveSequence Archive { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Each archive entry is a Date plus a FileData, with an ID but no audit fields.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataReportSubscriptionsArchive")]
		public interface IStandingDataReportSubscriptionsArchive
		{
			DateTime Date { get; set; }
			FileData File { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// A scheduled report refers to its report, subscription and locations by string values
		/// only, with DueDate as its one DateTime.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataScheduledReports")]
		public interface IStandingDataScheduledReports
		{
			DateTime DueDate { get; set; }
			string ReportID { get; set; }
			string Location { get; set; }
			string Subscription { get; set; }
			string InputLocation { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// _Locked is a plain bool. The group owns its own user list, bookmarks, workflow messages,
		/// governance rules and report subscriptions, each as a sequence.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroup")]
		public interface IStandingDataUserGroup
		{
			string Name { get; set; }
			string Description { get; set; }
			bool _Locked { get; set; }
			StandingDataUserGroupUserListSequence UserList { get; set; }
			BookmarkSequence Bookmarks { get; set; }
			StandingDataUserGroupWorkflowMessagesSequence WorkflowMessages { get; set; }
			WorkflowGovernanceSequence WorkflowGovernance { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			StandingDataUserGroupReportSubscriptionsSequence ReportSubscriptions { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupReportSubscriptions")]
		public interface IStandingDataUserGroupReportSubscriptions
		{
			string User { get; set; }
			_DBF_StandingDataUserGroup_Reports ReportType { get; set; }
			string LanguageCode { get; set; }
			_DBF_ReportSubFreq Frequency { get; set; }
			string TimeOfDay { get; set; }
			int PreferredDate { get; set; }
			string HolidaySchedule { get; set; }
			string PendingReport { get; set; }
			bool StoreArchive { get; set; }
			StandingDataUserGroupReportSubscriptionsArchiveSequence Archive { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupReportSubscriptionsArchive")]
		public interface IStandingDataUserGroupReportSubscriptionsArchive
		{
			DateTime Date { get; set; }
			FileData File { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Each user-list entry names a user by string and carries its own ReceiveApprovalRequests
		/// flag.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupUserList")]
		public interface IStandingDataUserGroupUserList
		{
			string User { get; set; }
			bool ReceiveApprovalRequests { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// A workflow message carries its payload as the XmlData string and its target as the
		/// TargetPath string. MessageID is a double beside the string ID and TransactionID, and
		/// acceptance is recorded in AcceptedBy and AcceptedDate.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessages")]
		public interface IStandingDataUserGroupWorkflowMessages
		{
			WorkflowState State { get; set; }
			DateTime DateSent { get; set; }
			string Originator { get; set; }
			string Subject { get; set; }
			string Operation { get; set; }
			double MessageID { get; set; }
			string Body { get; set; }
			string UserNotes { get; set; }
			string TargetPath { get; set; }
			string XmlData { get; set; }
			string AcceptedBy { get; set; }
			DateTime AcceptedDate { get; set; }
			string ReviewedBy { get; set; }
			string TransactionID { get; set; }
			DateTime LastEMailedDate { get; set; }
			StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence FileAttachments { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessagesFileAttachments")]
		public interface IStandingDataUserGroupWorkflowMessagesFileAttachments
		{
			FileData File { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// SubTags is a TagNavigatorSequence, the same type IDatabase.TagNavigator uses, so a tag
		/// can hold tags of its own type to any depth.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigator")]
		public interface ITagNavigator
		{
			string Name { get; set; }
			TagNavigatorSequence SubTags { get; set; }
			TagNavigatorAssociatedTagsSequence AssociatedTags { get; set; }
			TagNavigator_TestSequence _Test { get; set; }
			TagNavigatorTest2Sequence Test2 { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigatorAssociatedTags")]
		public interface ITagNavigatorAssociatedTags
		{
			double Count { get; set; }
			string TagRef { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// ITagNavigatorTest2 and ITagNavigator_Test declare the same members; only their XML type
		/// names differ.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigatorTest2")]
		public interface ITagNavigatorTest2
		{
			string Reference { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "TagNavigator_Test")]
		public interface ITagNavigator_Test
		{
			string Reference { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// FullName is declared beside FirstName and LastName. Nothing here derives one from the
		/// others, so each is set on its own.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "UserArea")]
		public interface IUserArea
		{
			string FirstName { get; set; }
			string LastName { get; set; }
			string FullName { get; set; }
			string UserID { get; set; }
			string Password { get; set; }
			string EMail { get; set; }
			UserAreaRolesSequence Roles { get; set; }
			BookmarkSequence Bookmarks { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// A role entry pairs a RoleID from the _Permissions enum with a double Pos.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "UserAreaRoles")]
		public interface IUserAreaRoles
		{
			_Permissions RoleID { get; set; }
			double Pos { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// A governance rule, reached through IStandingDataUserGroup.WorkflowGovernance, holds Path
		/// and Condition as strings plus the OnlyForMemberInitiated flag.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "WorkflowGovernance")]
		public interface IWorkflowGovernance
		{
			DateTime Created { get; set; }
			string Path { get; set; }
			string Condition { get; set; }
			bool OnlyForMemberInitiated { get; set; }
			string Notes { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// Eleven settings sharing the _Rem_Test2 prefix sit here as flat properties rather than as
		/// a nested object, so they are read and set one by one.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_Test")]
		public interface I_Test
		{
			string Name { get; set; }
			/// <summary>
			/// Test2 is a single _TestTest2 record, while Tags is a sequence.
			/// </summary>
			_TestTest2 Test2 { get; set; }
			_TestTagsSequence Tags { get; set; }
			/// <summary>
			/// The property is named Dbf_ReviewHistory but typed Sylanix_ReviewHistorySequence;
			/// both names are used as they stand.
			/// </summary>
			Sylanix_ReviewHistorySequence Dbf_ReviewHistory { get; set; }
			Dbf_ReviewState Verdict { get; set; }
			DateTime DateOfVerdict { get; set; }
			Dbf_Frequency _Rem_Test2Frequency { get; set; }
			bool _Rem_Test2RemindersActive { get; set; }
			DateTime _Rem_Test2NextCheckDate { get; set; }
			string _Rem_Test2UserGroup { get; set; }
			string _Rem_Test2Escalation { get; set; }
			double _Rem_Test2EscalationPeriod { get; set; }
			string _Rem_Test2HolidaySchedule { get; set; }
			string _Rem_Test2TimeOfDay { get; set; }
			double _Rem_Test2GracePeriod { get; set; }
			Dbf_PesterType _Rem_Test2PesterType { get; set; }
			string _Rem_Test2Message { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			_TestReportSubscriptionsSequence ReportSubscriptions { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptions")]
		public interface I_TestReportSubscriptions
		{
			string User { get; set; }
			_DBF__Test_Reports ReportType { get; set; }
			string LanguageCode { get; set; }
			_DBF_ReportSubFreq Frequency { get; set; }
			string TimeOfDay { get; set; }
			int PreferredDate { get; set; }
			string HolidaySchedule { get; set; }
			string PendingReport { get; set; }
			bool StoreArchive { get; set; }
			_TestReportSubscriptionsArchiveSequence Archive { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptionsArchive")]
		public interface I_TestReportSubscriptionsArchive
		{
			DateTime Date { get; set; }
			FileData File { get; set; }
			string ID { get; set; }
		}
		/// <summary>
		/// I_TestTags and I_TestTest2Tags declare identical members: Tag, Notes, the audit fields
		/// and ID.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTags")]
		public interface I_TestTags
		{
			string Tag { get; set; }
			string Notes { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTest2")]
		public interface I_TestTest2
		{
			string Test3 { get; set; }
			string Test4 { get; set; }
			_TestTest2TagsSequence Tags { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
		[CeliumGenerated]
		[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTest2Tags")]
		public interface I_TestTest2Tags
		{
			string Tag { get; set; }
			string Notes { get; set; }
			DateTime _ModifiedDate { get; set; }
			string _ModifiedBy { get; set; }
			DateTime _CreatedDate { get; set; }
			string _CreatedBy { get; set; }
			string ID { get; set; }
		}
	}
}
