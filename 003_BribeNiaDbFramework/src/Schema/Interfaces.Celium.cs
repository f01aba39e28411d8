/*
 * Declares, inside the partial Interfaces class, one C# contract per XML schema element type, each
 * tagged with the shared schema namespace and the element's type name for XML serialization. Every
 * member is a read-write property, and all eight interfaces end with the same five audit members,
 * _CreatedBy through ID. Collections of child elements appear as sequence-typed properties.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
  public partial class Interfaces {
    /// <summary>
    /// Mirrors the UserArea element; besides its scalar fields it carries two child collections,
    /// Roles and Bookmarks.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="UserArea")]
    public interface IUserArea {
      string UserID { get; set; }
      string Password { get; set; }
      string LastName { get; set; }
      string FirstName { get; set; }
      string Department { get; set; }
      string Title { get; set; }
      string EMail { get; set; }
      string TelExtension { get; set; }
      string CellPhone { get; set; }
      string Responsibilities { get; set; }
      string Backup { get; set; }
      string Supervisor { get; set; }
      bool Guest { get; set; }
      bool Admin { get; set; }
      bool PowerUser { get; set; }
      string Notes { get; set; }
      string CurrentToDoListItem { get; set; }
      /// <summary>
      /// Typed double rather than an integer, which allows fractional offsets.
      /// </summary>
      double TimezoneOffset { get; set; }
      /// <summary>
      /// A repeating child collection; IUserAreaRoles below is declared for the UserAreaRoles
      /// element type.
      /// </summary>
      UserAreaRolesSequence Roles { get; set; }
      /// <summary>
      /// File content, typed with the library's FileData rather than a string.
      /// </summary>
      ZenriNex.FileData PublicKeyCertificate { get; set; }
      string ResetPW { get; set; }
      string DelegateTo { get; set; }
      DateTime DelegateExpires { get; set; }
      string ChatAddress { get; set; }
      string ChatName { get; set; }
      string ChatState { get; set; }
      string ChatChannel { get; set; }
      string ChatAuthentication { get; set; }
      BookmarkSequence Bookmarks { get; set; }
      /// <summary>
      /// These five audit members close every interface in this file, with the same names and
      /// types.
      /// </summary>
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    /// <summary>
    /// Describes the UserAreaRoles element: a role reference typed _Permissions, plus a position
    /// and an e-mail flag.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="UserAreaRoles")]
    public interface IUserAreaRoles {
      _Permissions RoleID { get; set; }
      double Pos { get; set; }
      bool ReceiveEMails { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_AssignedTo")]
    public interface I_AssignedTo {
      /// <summary>
      /// Holds a collection of _OrgUnits elements, whose single data field is described by
      /// I_OrgUnits below.
      /// </summary>
      _OrgUnitsSequence _OrgUnits { get; set; }
      string Role { get; set; }
      string User { get; set; }
      string OrigUser { get; set; }
      string Stage { get; set; }
      bool Suspended { get; set; }
      bool Urgent { get; set; }
      DateTime DueDate { get; set; }
      string Notes { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    /// <summary>
    /// The smallest element type here, with one description field besides the audit members.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Dbf_VersionsCheckIn")]
    public interface I_Dbf_VersionsCheckIn {
      string ChangeDescription { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_OrgUnits")]
    public interface I_OrgUnits {
      string OrgUnit { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Reminders")]
    public interface I_Reminders {
      string Role { get; set; }
      string User { get; set; }
      /// <summary>
      /// Uses the same _OrgUnits collection type as I_AssignedTo.
      /// </summary>
      _OrgUnitsSequence _OrgUnits { get; set; }
      DateTime Date { get; set; }
      string Notes { get; set; }
      string Stage { get; set; }
      string Title { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    /// <summary>
    /// Pairs a Role and a User, like the first two fields of I_Reminders.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_ViewBy")]
    public interface I_ViewBy {
      string Role { get; set; }
      string User { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }

    /// <summary>
    /// Records a workflow step; its user field is named UserID, unlike the User used by
    /// I_AssignedTo, I_Reminders and I_ViewBy.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_WorkflowHistory")]
    public interface I_WorkflowHistory {
      string WorkflowName { get; set; }
      string Stage { get; set; }
      string UserID { get; set; }
      string Role { get; set; }
      string Title { get; set; }
      DateTime Date { get; set; }
      string _CreatedBy { get; set; }
      DateTime _CreatedDate { get; set; }
      string _ModifiedBy { get; set; }
      DateTime _ModifiedDate { get; set; }
      string ID { get; set; }
    }
  }
}
