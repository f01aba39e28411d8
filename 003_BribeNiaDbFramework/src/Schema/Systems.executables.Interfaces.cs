/*
 * Declares read-write property contracts for the schema's types, each an interface nested in the
 * partial class Interfaces and tagged with an XmlType whose TypeName is the interface name without
 * its leading I, all under one shared namespace string. Types point at one another through
 * sequence-typed or detail-typed properties, and IDatabase sits at the top holding applications,
 * documents, standing data and users. Every interface other than IDatabase and the BL__ ones ends
 * with the same four audit members and an ID. The BL__ interfaces carry only their own fields plus
 * ID. Implementers must supply both accessors for every member.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ZenriNex;


namespace BribeNia.DbFramework.Schema
{
	public partial class Interfaces
	{

		/// <summary>
		/// The TypeName here must stay equal to the interface name minus the I, as it does for
		/// every interface in this file. Anything that relies on that pairing breaks if only one of
		/// the two is renamed.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationToDoList", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationToDoList
		{
			String Title
			{
				get;
				set;
			}

			/// <summary>
			/// State is typed by ApplicationsToDoListState_DD, so the set of allowed states is
			/// defined there rather than in this interface.
			/// </summary>
			ApplicationsToDoListState_DD State
			{
				get;
				set;
			}

			/// <summary>
			/// EstimatedDays and ActualDays are Double, so they can hold part days such as 0.5.
			/// Nothing in the contract relates one to the other.
			/// </summary>
			Double EstimatedDays
			{
				get;
				set;
			}

			Double ActualDays
			{
				get;
				set;
			}

			String AssignedTo
			{
				get;
				set;
			}

			/// <summary>
			/// DueDate is a non-nullable DateTime, so the contract has no null for a missing date.
			/// An implementer that never assigns it would hold default(DateTime).
			/// </summary>
			DateTime DueDate
			{
				get;
				set;
			}

			String Details
			{
				get;
				set;
			}

			/// <summary>
			/// Because _Position is a Double, a value can fall between two others, for example 1.5
			/// between 1 and 2, without touching either neighbour.
			/// </summary>
			Double _Position
			{
				get;
				set;
			}

			/// <summary>
			/// _CreatedBy, _CreatedDate, _ModifiedBy and _ModifiedDate recur with the same types in
			/// every non-BL__ interface except IDatabase. Changing the type of one copy makes it
			/// differ from all the others. All four have setters, so nothing in the contract keeps
			/// callers from overwriting them.
			/// </summary>
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			/// <summary>
			/// ID is a String, not a number, and every interface in this file except IDatabase
			/// declares it with the same name and type.
			/// </summary>
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The tutorial-group contract mixes plain text members with three collection members for
		/// subgroups, how-to entries and required modules.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationTutorialGroup", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationTutorialGroup
		{
			String ShortName
			{
				get;
				set;
			}

			String Name
			{
				get;
				set;
			}

			String Description
			{
				get;
				set;
			}

			/// <summary>
			/// SubGroup's type name matches this interface's own XML type name with Sequence added,
			/// so a group can hold further groups. Nothing here limits how deep that nesting goes.
			/// </summary>
			ApplicationTutorialGroupSequence SubGroup
			{
				get;
				set;
			}

			ApplicationHowToEntrySequence HowToEntries
			{
				get;
				set;
			}

			/// <summary>
			/// RequiredModules is a FeatureModuleListSequence, so the modules a group depends on
			/// are listed in that type's own shape rather than as plain strings.
			/// </summary>
			FeatureModuleListSequence RequiredModules
			{
				get;
				set;
			}

			Double _Position
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The user-story contract holds text, child collections and a stored average. Unlike most
		/// records here, it has no _Position member.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationUserStory", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationUserStory
		{
			String Title
			{
				get;
				set;
			}

			String Description
			{
				get;
				set;
			}

			/// <summary>
			/// This member is spelled Position without the leading underscore used elsewhere, so
			/// code that finds members by name must use this exact spelling for user stories.
			/// </summary>
			Double Position
			{
				get;
				set;
			}

			/// <summary>
			/// Breakdown is typed as ApplicationUserStorySequence, matching this interface's own
			/// XML type name, so a story can contain sub-stories to any depth.
			/// </summary>
			ApplicationUserStorySequence Breakdown
			{
				get;
				set;
			}

			ApplicationUserStoryStepsSequence Steps
			{
				get;
				set;
			}

			ApplicationUserStoryCommentsSequence Comments
			{
				get;
				set;
			}

			/// <summary>
			/// RatingHistory keeps the individual ratings.
			/// </summary>
			ApplicationUserStoryRatingHistorySequence RatingHistory
			{
				get;
				set;
			}

			/// <summary>
			/// AverageRating is a settable Double, not something computed by the contract. It
			/// matches RatingHistory only if whoever changes the history also sets this value; for
			/// example, ratings 4 and 5 only read 4.5 here once a caller writes 4.5.
			/// </summary>
			Double AverageRating
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The comment contract has a single text body and no nested collections.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationUserStoryComments", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationUserStoryComments
		{
			String Text
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			/// <summary>
			/// EnteredDate is a separate settable date from _CreatedDate, so the two can differ.
			/// The contract does not say which one wins.
			/// </summary>
			DateTime EnteredDate
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A rating-history entry records one rating together with where it came from and when.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationUserStoryRatingHistory", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationUserStoryRatingHistory
		{
			String IPAddress
			{
				get;
				set;
			}

			DateTime DateEntered
			{
				get;
				set;
			}

			/// <summary>
			/// Rating is a Double, so a fractional value such as 3.5 fits. The contract itself sets
			/// no range.
			/// </summary>
			Double Rating
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Each step carries both an Int32 Index and a Double _Position. The contract does not tie
		/// the two together, so they can disagree about order.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ApplicationUserStorySteps", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IApplicationUserStorySteps
		{
			Int32 Index
			{
				get;
				set;
			}

			String Title
			{
				get;
				set;
			}

			/// <summary>
			/// EntryType takes its values from ApplicationsUserStoryStepsEntryType_DD, so the
			/// allowed kinds of step are defined there.
			/// </summary>
			ApplicationsUserStoryStepsEntryType_DD EntryType
			{
				get;
				set;
			}

			/// <summary>
			/// AssociatedUserStory and AssociatedStep are Strings, the same type as ID. They are
			/// plain values, not typed links, and nothing here checks that they match an existing
			/// record.
			/// </summary>
			String AssociatedUserStory
			{
				get;
				set;
			}

			String AssociatedStep
			{
				get;
				set;
			}

			/// <summary>
			/// The lowercase string alias is the same type as String in the surrounding members, so
			/// this member behaves no differently.
			/// </summary>
			string DataModelArea
			{
				get;
				set;
			}
			
			/// <summary>
			/// Attachment uses FileData, the type this file uses for every file-valued member.
			/// </summary>
			FileData Attachment
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}

			Double _Position
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The four bool flags at the end are independent members. The contract does not rule out
		/// any combination, such as RemoveMyAssignment and KeepVisibleToMe both true.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsAssign", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsAssign
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}

			/// <summary>
			/// More's type name matches BL__ApplicationsAssignMore with Sequence added, so extra
			/// User, Role and Notes sets can follow the first one set directly on this interface.
			/// </summary>
			BL__ApplicationsAssignMoreSequence More
			{
				get;
				set;
			}

			bool RemoveMyAssignment
			{
				get;
				set;
			}

			bool RemoveUserAssignment
			{
				get;
				set;
			}

			bool KeepVisibleToMe
			{
				get;
				set;
			}

			bool OnlyMakeVisible
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This interface repeats only User, Role and Notes, without Static or the flags, so those
		/// stay on the parent assignment.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsAssignMore", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsAssignMore
		{
			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// OptionalServerDetails is a single nested object, not a sequence, so one data-store
		/// change carries at most one host name.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsChangeDataStore", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsChangeDataStore
		{
			DataStoreTypes DataStore
			{
				get;
				set;
			}

			/// <summary>
			/// Whether this member may be left unset is not said by the contract. Its type name
			/// only signals that it is optional.
			/// </summary>
			BL__ApplicationsChangeDataStoreOptionalServerDetails OptionalServerDetails
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// ServerHostName is a bare String. The contract applies no format check.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsChangeDataStoreOptionalServerDetails", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsChangeDataStoreOptionalServerDetails
		{
			String ServerHostName
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Folder is a String path, not a FileData, so an export names a location rather than
		/// carrying file content.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsExportJSONToFile", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsExportJSONToFile
		{
			String Folder
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// SourceFile is FileData, so a merge carries the file itself rather than a path.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsMergeFromMaster", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsMergeFromMaster
		{
			FileData SourceFile
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Both Name and Tab are plain Strings.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsNewGlobalReport", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsNewGlobalReport
		{
			String Name
			{
				get;
				set;
			}

			String Tab
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This interface has the same members as the other RemindMeLater interfaces, plus Date for
		/// when the reminder falls due.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ApplicationsRemindMeLater", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ApplicationsRemindMeLater
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			DateTime Date
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This repeats the DataStore and OptionalServerDetails pair from the change-data-store
		/// contract but with its own detail type. A member added to one detail type does not appear
		/// in the other.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__CreateFormsandWorkflow", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__CreateFormsandWorkflow
		{
			bool InstallStandardForms
			{
				get;
				set;
			}

			DataStoreTypes DataStore
			{
				get;
				set;
			}

			BL__CreateFormsandWorkflowOptionalServerDetails OptionalServerDetails
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		[System.Xml.Serialization.XmlType(TypeName="BL__CreateFormsandWorkflowOptionalServerDetails", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__CreateFormsandWorkflowOptionalServerDetails
		{
			String ServerHostName
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		[System.Xml.Serialization.XmlType(TypeName="BL__DocumentsAssign", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__DocumentsAssign
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}

			BL__DocumentsAssignMoreSequence More
			{
				get;
				set;
			}

			bool RemoveMyAssignment
			{
				get;
				set;
			}

			bool RemoveUserAssignment
			{
				get;
				set;
			}

			bool KeepVisibleToMe
			{
				get;
				set;
			}

			bool OnlyMakeVisible
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This mirrors IBL__ApplicationsAssignMore member for member and stays a distinct type.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__DocumentsAssignMore", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__DocumentsAssignMore
		{
			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Another copy of the RemindMeLater member list; only the XML type name differs.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__DocumentsRemindMeLater", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__DocumentsRemindMeLater
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			DateTime Date
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// ReportOn takes its values from _AddReport_FieldDefinitionReportOn_DD, which fixes what a
		/// new report can be based on.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__FieldDefinitionAddReport", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__FieldDefinitionAddReport
		{
			String Title
			{
				get;
				set;
			}

			_AddReport_FieldDefinitionReportOn_DD ReportOn
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A sub-field is given only a Name and a DataType. Every other setting is left to whatever
		/// handles this input.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__FieldDefinitionAddSubField", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__FieldDefinitionAddSubField
		{
			String Name
			{
				get;
				set;
			}

			DataTypes DataType
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Each setting is paired with a bool naming whether to apply it. The pairing is by name
		/// only, and the names do not always match: ChangeDisplayLevel goes with DisplayLevel,
		/// ChangeSort with SortKey, and ChangeHideUnset with HideIfUnset.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__FieldDefinitionBulkSet", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__FieldDefinitionBulkSet
		{
			bool ChangeDataType
			{
				get;
				set;
			}

			DataTypes NewDataType
			{
				get;
				set;
			}

			bool ChangeMandatory
			{
				get;
				set;
			}

			/// <summary>
			/// Mandatory, Calculated, Hidden, Unique and HideIfUnset are bools, so they are always
			/// either true or false. Only the matching Change flag separates "set false" from
			/// "leave alone".
			/// </summary>
			bool Mandatory
			{
				get;
				set;
			}

			bool ChangeCalculated
			{
				get;
				set;
			}

			bool Calculated
			{
				get;
				set;
			}

			bool ChangeDisplayLevel
			{
				get;
				set;
			}

			DisplayWhenType DisplayLevel
			{
				get;
				set;
			}

			bool ChangeHidden
			{
				get;
				set;
			}

			bool Hidden
			{
				get;
				set;
			}

			bool ChangeUnique
			{
				get;
				set;
			}

			bool Unique
			{
				get;
				set;
			}

			bool ChangeSort
			{
				get;
				set;
			}

			SortType SortKey
			{
				get;
				set;
			}

			bool ChangeHideUnset
			{
				get;
				set;
			}

			bool HideIfUnset
			{
				get;
				set;
			}

			bool ChangeAlignment
			{
				get;
				set;
			}

			_BulkSet_FieldDefinitionAlignment_DD Alignment
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This uses Set as the flag prefix where the field-definition bulk set uses Change. The
		/// pairs are SetTotalType/TotalType, SetHeaderAlignment/HeaderAlignment,
		/// SetAlignment/Alignment and SetFormat/Format.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__FieldRefBulkSet", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__FieldRefBulkSet
		{
			bool SetTotalType
			{
				get;
				set;
			}

			ReportAggregates TotalType
			{
				get;
				set;
			}

			bool SetHeaderAlignment
			{
				get;
				set;
			}

			AlignmentTypes HeaderAlignment
			{
				get;
				set;
			}

			bool SetAlignment
			{
				get;
				set;
			}

			AlignmentTypes Alignment
			{
				get;
				set;
			}

			bool SetFormat
			{
				get;
				set;
			}

			/// <summary>
			/// Format is a free String. No pattern is enforced here.
			/// </summary>
			String Format
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The spreadsheet arrives as a String in Text, unlike the XML import, which takes a
		/// FileData.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ImportSpreadsheet", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ImportSpreadsheet
		{
			String Text
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// SelectXMLFile carries the file content as FileData.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__ImportXML", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ImportXML
		{
			FileData SelectXMLFile
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// App takes its values from App_DD. Website and Details are free text beside it.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__InstallApplicationandCustomize", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__InstallApplicationandCustomize
		{
			App_DD App
			{
				get;
				set;
			}

			String Website
			{
				get;
				set;
			}

			String Details
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// IBL__NewApprover and IBL__NewUser have the same five members plus ID in the same order.
		/// Roles is a UserAreaRolesSequence, so a new entry can hold several roles at once.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__NewApprover", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__NewApprover
		{
			String UserID
			{
				get;
				set;
			}

			String LastName
			{
				get;
				set;
			}

			String FirstName
			{
				get;
				set;
			}

			String EMail
			{
				get;
				set;
			}

			UserAreaRolesSequence Roles
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This has the same member list as IBL__NewApprover but is a separate type, so neither can
		/// stand in for the other.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__NewUser", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__NewUser
		{
			String UserID
			{
				get;
				set;
			}

			String LastName
			{
				get;
				set;
			}

			String FirstName
			{
				get;
				set;
			}

			String EMail
			{
				get;
				set;
			}

			UserAreaRolesSequence Roles
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// OldPassword and NewPassword are both Strings, and there is no confirm member here,
		/// unlike the UpdatePassword contracts.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__SetAdminPassword", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__SetAdminPassword
		{
			String EMail
			{
				get;
				set;
			}

			String OldPassword
			{
				get;
				set;
			}

			String NewPassword
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		[System.Xml.Serialization.XmlType(TypeName="BL__ToDoListAssign", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ToDoListAssign
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}

			BL__ToDoListAssignMoreSequence More
			{
				get;
				set;
			}

			bool RemoveMyAssignment
			{
				get;
				set;
			}

			bool RemoveUserAssignment
			{
				get;
				set;
			}

			bool KeepVisibleToMe
			{
				get;
				set;
			}

			bool OnlyMakeVisible
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		[System.Xml.Serialization.XmlType(TypeName="BL__ToDoListAssignMore", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ToDoListAssignMore
		{
			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		[System.Xml.Serialization.XmlType(TypeName="BL__ToDoListRemindMeLater", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__ToDoListRemindMeLater
		{
			String Static
			{
				get;
				set;
			}

			String User
			{
				get;
				set;
			}

			_Permissions Role
			{
				get;
				set;
			}

			DateTime Date
			{
				get;
				set;
			}

			String Notes
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// NewPassword and ConfirmPassword are separate Strings. The contract does not require them
		/// to match; that check, if any, is up to whatever consumes this input.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__UsersBulkUpdatePasswords", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__UsersBulkUpdatePasswords
		{
			String NewPassword
			{
				get;
				set;
			}

			String ConfirmPassword
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// DelegateTo is a String, and DelegateExpires is a non-nullable DateTime, so the contract
		/// cannot express a delegation with no end date as null.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__UsersDelegate", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__UsersDelegate
		{
			String DelegateTo
			{
				get;
				set;
			}

			DateTime DelegateExpires
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Reason is the only field besides ID.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__UsersResetPassword", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__UsersResetPassword
		{
			String Reason
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// This has the same members as IBL__UsersBulkUpdatePasswords under a different XML type
		/// name.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__UsersUpdatePassword", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__UsersUpdatePassword
		{
			String NewPassword
			{
				get;
				set;
			}

			String ConfirmPassword
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// StageTitle is the only field besides ID.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="BL__WorkflowsAddAllFieldstoInitialStage", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBL__WorkflowsAddAllFieldstoInitialStage
		{
			String StageTitle
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Bookmark orders by RelativePosition rather than _Position. It is the only member of that
		/// name in this file.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="Bookmark", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IBookmark
		{
			Double RelativePosition
			{
				get;
				set;
			}

			String Title
			{
				get;
				set;
			}

			/// <summary>
			/// The property shares its name with its type, BookmarkType. C# allows this, and inside
			/// implementers the name can refer to either the property or the type.
			/// </summary>
			BookmarkType BookmarkType
			{
				get;
				set;
			}

			String NewGroupTitle
			{
				get;
				set;
			}

			bool ShowInPlace
			{
				get;
				set;
			}

			/// <summary>
			/// Image, URL and Details are independent members. The contract does not require any of
			/// them to be filled for a given BookmarkType.
			/// </summary>
			FileData Image
			{
				get;
				set;
			}

			String URL
			{
				get;
				set;
			}

			String Details
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A code module holds its file content, a symbol file and three separate function
		/// collections.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModule", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModule
		{
			String Name
			{
				get;
				set;
			}

			/// <summary>
			/// ModuleType takes its values from CodeModuleModuleType_DD. ScriptEngine and
			/// ScriptEngineArgs are free Strings beside it.
			/// </summary>
			CodeModuleModuleType_DD ModuleType
			{
				get;
				set;
			}

			String ScriptEngine
			{
				get;
				set;
			}

			String ScriptEngineArgs
			{
				get;
				set;
			}

			String Description
			{
				get;
				set;
			}

			FileData Module
			{
				get;
				set;
			}

			FileData SymbolFile
			{
				get;
				set;
			}

			/// <summary>
			/// Size is a settable Double and is not derived from Module here, so it stays accurate
			/// only if set whenever Module changes.
			/// </summary>
			Double Size
			{
				get;
				set;
			}

			/// <summary>
			/// The three collections use different element contracts: DbfScriptFunctions, Function
			/// and ScriptEngineFunctions, each defined further down.
			/// </summary>
			CodeModuleDbfScriptFunctionsSequence DbfScriptFunctions
			{
				get;
				set;
			}

			CodeModuleFunctionSequence Function
			{
				get;
				set;
			}

			CodeModuleScriptEngineFunctionsSequence ScriptEngineFunctions
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Each script function keeps its current Script plus a History collection whose entries
		/// hold their own Script text.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModuleDbfScriptFunctions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModuleDbfScriptFunctions
		{
			String Name
			{
				get;
				set;
			}

			String Category
			{
				get;
				set;
			}

			String InputDetails
			{
				get;
				set;
			}

			String Script
			{
				get;
				set;
			}

			/// <summary>
			/// Entries in History store a Script String with audit members and nothing that orders
			/// them besides those dates.
			/// </summary>
			CodeModuleDbfScriptFunctionsHistorySequence History
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A history entry has only Script of its own, plus the audit members and ID.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModuleDbfScriptFunctionsHistory", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModuleDbfScriptFunctionsHistory
		{
			String Script
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A function carries one nested DotNetConfiguration and a SubFunctions collection.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModuleFunction", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModuleFunction
		{
			CodeModuleFunctionDotNetConfiguration DotNetConfiguration
			{
				get;
				set;
			}

			String Name
			{
				get;
				set;
			}

			/// <summary>
			/// FunctionType and ActionType are separate enumerations. Nothing here restricts which
			/// pairs may occur.
			/// </summary>
			FunctionTypes FunctionType
			{
				get;
				set;
			}

			ActionTypes ActionType
			{
				get;
				set;
			}

			String Description
			{
				get;
				set;
			}

			/// <summary>
			/// SubFunctions has the same type as CodeModule.Function, so functions can nest inside
			/// functions with no depth limit set by the contract.
			/// </summary>
			CodeModuleFunctionSequence SubFunctions
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The input and output schemas are each described by a pair of Strings: a URI and a
		/// complex type name.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModuleFunctionDotNetConfiguration", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModuleFunctionDotNetConfiguration
		{
			String MethodName
			{
				get;
				set;
			}

			/// <summary>
			/// Namespace is an ordinary property name here. Only the lowercase namespace is a C#
			/// keyword.
			/// </summary>
			String Namespace
			{
				get;
				set;
			}

			String TypeName
			{
				get;
				set;
			}

			String Signature
			{
				get;
				set;
			}

			String InputSchemaUri
			{
				get;
				set;
			}

			String InputSchemaComplexType
			{
				get;
				set;
			}

			/// <summary>
			/// SupportsWarnings, HasNodeAsParam and HasPathParam are plain bools, independent of
			/// Signature. Nothing here checks that they agree with it.
			/// </summary>
			bool SupportsWarnings
			{
				get;
				set;
			}

			bool HasNodeAsParam
			{
				get;
				set;
			}

			bool HasPathParam
			{
				get;
				set;
			}

			String OutputSchemaUri
			{
				get;
				set;
			}

			String OutputSchemaComplexType
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// A script-engine function is just a Name and Script text with audit members.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CodeModuleScriptEngineFunctions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICodeModuleScriptEngineFunctions
		{
			String Name
			{
				get;
				set;
			}

			String Script
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Formatting rules use Apply flags paired with Set values: ApplyFontBold/SetFontBold,
		/// ApplyFontItalics/SetFontItalics, ApplyFontColor/SetFontColor,
		/// ApplyBackgroundColor/SetBackgroundColor and ApplyStrikethrough/SetFontStrikethrough.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="ConditionalFormatting", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IConditionalFormatting
		{
			String Title
			{
				get;
				set;
			}

			/// <summary>
			/// Condition is a free String. The contract does not define its syntax.
			/// </summary>
			String Condition
			{
				get;
				set;
			}

			bool ShowInDetailView
			{
				get;
				set;
			}

			bool ApplyFontBold
			{
				get;
				set;
			}

			bool SetFontBold
			{
				get;
				set;
			}

			bool ApplyFontItalics
			{
				get;
				set;
			}

			bool SetFontItalics
			{
				get;
				set;
			}

			bool ApplyFontColor
			{
				get;
				set;
			}

			/// <summary>
			/// The colours are Strings, not a colour type, so the contract does not check their
			/// format.
			/// </summary>
			String SetFontColor
			{
				get;
				set;
			}

			bool ApplyBackgroundColor
			{
				get;
				set;
			}

			String SetBackgroundColor
			{
				get;
				set;
			}

			bool ApplyStrikethrough
			{
				get;
				set;
			}

			bool SetFontStrikethrough
			{
				get;
				set;
			}
			
			Double _Position
			{
				get;
				set;
			}

			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Three FileData templates cover the view, edit and list forms. The contract does not
		/// require any of them to be present.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="CustomViewData", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface ICustomViewData
		{
			FileData ViewTemplate
			{
				get;
				set;
			}

			FileData EditTemplate
			{
				get;
				set;
			}

			FileData ListTemplate
			{
				get;
				set;
			}
			
			String _CreatedBy
			{
				get;
				set;
			}

			DateTime _CreatedDate
			{
				get;
				set;
			}

			String _ModifiedBy
			{
				get;
				set;
			}

			DateTime _ModifiedDate
			{
				get;
				set;
			}
			String ID
			{
				get;
				set;
			}
		}

		/// <summary>
		/// IDatabase is the only interface here without ID or audit members. StandingData is a
		/// single object, while Applications, Documents and Users are sequences.
		/// </summary>
		[System.Xml.Serialization.XmlType(TypeName="Database", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
		[ZenriNex.CeliumGeneratedAttribute]
		public interface IDatabase
		{
			ApplicationSequence Applications
			{
				get;
				set;
			}

			DocumentsSequence Documents
			{
				get;
				set;
			}

			StandingData StandingData
			{
				get;
				set;
			}

			UserAreaSequence Users
			{
				get;
				set;
			}
		}
	}
}
