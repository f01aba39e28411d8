/*
 * Wraps schema-bound XML data as typed to-do assignment records, sequences of those records, and
 * sequences of remind-me-later records, and tracks edits so only changed data can be extracted. A
 * sequence class holds an XmlSequence. Its Add and Insert mark an item New, Remove marks it
 * Deleted, and the indexer setter marks it Updated, each before handing over the item's exported
 * data. A record keeps its values, its status and a table of changed field names in one
 * XmlInfoSet. Property setters write a value and then call ChangedField, and GetChanges copies
 * just the listed fields into a fresh record of the same schema element. Sequence GetChanges
 * builds on this by collecting the reduced copy of every record whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Xml.Serialization;
	using System.Collections;

	using ZenriNex;


  using System.Windows.Forms;

	using System.Collections.Generic;
	using System.Linq;

	using XmlDbAdapter;
	using static BribeNia.DbFramework.Schema.Interfaces;


  [CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ToDoListAssign")]
	public class BL__ToDoListAssignSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		/// <summary>
		/// Backing store for every member of this class; ImportData replaces it as a whole rather
		/// than merging into it.
		/// </summary>
		XmlSequence sequence;
		/// <summary>
		/// Set to true only on sequences built by GetChanges; no code in this class reads it back.
		/// </summary>
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; otherwise the elements
		/// go through the base AddArray.
		/// </summary>
		public static implicit operator BL__ToDoListAssignSequence(Array arr) { if (arr == null || arr.Length == 0) return (null); BL__ToDoListAssignSequence Sequence = new BL__ToDoListAssignSequence(); Sequence.AddArray (arr); return (Sequence); }

		public override XmlSequence GetSequence () { return sequence; }
		public override Type GetNodeType() { return typeof (BL__ToDoListAssign); }

		/// <summary>
		/// The sequence must exist before Schema and SchemaElementName are set, because both
		/// setters forward to it. The schema is looked up by its namespace id through the
		/// application's host.
		/// </summary>
		public BL__ToDoListAssignSequence (IApplicationRepository app) { 
			this.sequence = new XmlSequence(); 
			IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "BL__ToDoListAssign";
		}
		public BL__ToDoListAssignSequence () { this.sequence = new XmlSequence(); }
		public BL__ToDoListAssignSequence (IDataSourceSequence seq) { this.sequence = new XmlSequence( seq); }
		/// <summary>
		/// Importing without the flag copies by default.
		/// </summary>
		public BL__ToDoListAssignSequence (IDataSource source) : this(source,true) {}
		public BL__ToDoListAssignSequence (IDataSource source, bool copy) { this.ImportData (source, copy); }

		/// <summary>
		/// The field is turned into its name by BaseField's implicit string conversion and passed
		/// with the direction flag as an object array.
		/// </summary>
		public void Sort (bool ascDesc, BL__ToDoListAssign.BaseField field) { base.Sort (new object[]{ascDesc,(string)field}); }

		public int Count { get { return this.sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() { return this.sequence; }

		public override IDataSourceSequence ExportData() { return this.sequence; }

		public void ImportData (IDataSource data) { this.ImportData (data, true); }
		/// <summary>
		/// A lone node is first wrapped in a one-element XmlSequence so both branches see a
		/// sequence. With copy, a non-sequence source throws InvalidCastException and the contents
		/// are imported into a new XmlSequence. Without copy, the source object itself becomes the
		/// store, and the cast throws if it is not an XmlSequence.
		/// </summary>
		public void ImportData (IDataSource data, bool copy) {
			if (data is IDataSourceNode) data = new XmlSequence (false, new object[]{ data }); 

			if (copy) { 
				if (!(data is IDataSourceSequence)) throw new InvalidCastException (); 
				XmlSequence Copy = new XmlSequence(false);
				Copy.ImportData (data as IDataSourceSequence);
				this.sequence = Copy;
			} else this.sequence = (XmlSequence) data;
		}

		public override Schema Schema {
			get {return this.sequence.Schema;} 
			set {this.sequence.Schema = value;}
		}

		public override string SchemaElementName {
			get {return this.sequence.SchemaElementName;} 
			set {this.sequence.SchemaElementName = value;}
		}

		/// <summary>
		/// The index is 1-based: index 1 reads sequence[0]. The getter wraps the stored element
		/// with copy false, so the returned record's storage is that element. The setter marks the
		/// value Updated before exporting it into the slot.
		/// </summary>
		public BL__ToDoListAssign this [int index] {
			get { 			
				BL__ToDoListAssign Node = new BL__ToDoListAssign (this.sequence[index-1] as IDataSource,false);
				return (Node); 
			}
			set {
				value.ChangeStatus = ChangeStatus.Updated;
				this.sequence[index - 1] = value.ExportData ();
			}
		}

		/// <summary>
		/// The New mark is written into the item's storage before its data is exported into the
		/// sequence.
		/// </summary>
		public void Add (BL__ToDoListAssign item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add (item.ExportData ());
		}

		/// <summary>
		/// Returns null when nothing matches or the match is not a node; a match is wrapped without
		/// copying.
		/// </summary>
		public BL__ToDoListAssign Find (BL__ToDoListAssign.BaseField field, object val) {
			IDataSourceNode node = this.sequence.Find (field, val) as IDataSourceNode;
			if (node == null) return (null);
			return ( new BL__ToDoListAssign(node,false) );
		}

		/// <summary>
		/// The position goes to XmlSequence.Insert unchanged, with none of the one-off adjustment
		/// the indexer applies.
		/// </summary>
		public void Insert(int position, BL__ToDoListAssign item) { 
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData()); 
		}
		public void Remove (BL__ToDoListAssign item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove (item.ExportData());
		}
		public int IndexOf(BL__ToDoListAssign item) { return this.sequence.IndexOf (item.ExportData()); }

		/// <summary>
		/// Each element is wrapped with the copying constructor before its status is read.
		/// Unchanged records are skipped, and the others are reduced by the record's GetChanges.
		/// The reduced copy carries no status of its own, so Add then marks every entry in the
		/// result New, including ones that were Updated.
		/// </summary>
		public BL__ToDoListAssignSequence GetChanges () {
			BL__ToDoListAssignSequence ChangesOnly = new BL__ToDoListAssignSequence(); 
			ChangesOnly.ChangesOnly = true;
			foreach (IDataSourceNode n in this.sequence) {
				BL__ToDoListAssign node = new BL__ToDoListAssign (n);
				if (node.ChangeStatus != ChangeStatus.Unchanged) ChangesOnly.Add(node.GetChanges());
			}
			return (ChangesOnly);
		}


	}

	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ToDoListAssign")]
	public class BL__ToDoListAssign : BaseNode, IProvidesSchema, ISupportsSaxda, IBL__ToDoListAssign {

		/// <summary>
		/// Storage key for a Hashtable of field names edited since import. It is kept inside the
		/// same XmlInfoSet as the field values and is also passed to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;

		/// <summary>
		/// Assigned only by the application constructor; the other constructors leave it null.
		/// </summary>
		IQueryEngineHost host = null;
		/// <summary>
		/// Names of schema fields that had data in imported sources. Only ImportData adds to it, so
		/// a field set just through its property still reports not present.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// AddField copies the current Fields array into a list, treating null as empty, appends
		/// one reference with the given aggregate, and stores a new array. Two calls therefore
		/// leave two entries.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails { public void AddField (BL__ToDoListAssign.BaseField field, AggregateType aggType) { List<FieldReference> Fields = (base.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(base.Fields); FieldReference Field = new FieldReference(field); Field.AggregateType = aggType; Fields.Add(Field); base.Fields = Fields.ToArray(); } }

		/// <summary>
		/// Storage is created before Schema and SchemaElementName are set, because both setters
		/// forward to it.
		/// </summary>
		public BL__ToDoListAssign(IApplicationRepository app) {
			this.storage = new XmlInfoSet();
			host = app.Host;
			
			this.Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ToDoListAssign";
      App = app;
		}

    /// <summary>
    /// Used by GetChanges to make an empty record of the same schema element without needing a
    /// host.
    /// </summary>
    public BL__ToDoListAssign(Schema schema, Schema.ComplexType ctype) {
      this.storage = new XmlInfoSet();
      this.Schema = schema;
      this.SchemaElementName = ctype.Name;
    }

		/// <summary>
		/// Leaves storage unassigned here.
		/// </summary>
		public BL__ToDoListAssign() {}
		public BL__ToDoListAssign(IDataSource source) : this(source,true) {}
		/// <summary>
		/// The source must implement IProvidesSchema or the casts throw. Schema and element name
		/// are set from the source after the import. This gives the copied storage the source's
		/// schema, even though ImportData read this.Schema from the fresh, empty storage.
		/// </summary>
		public BL__ToDoListAssign(IDataSource source,bool copy) { this.storage = new XmlInfoSet(); this.ImportData (source, copy); this.Schema = ((IProvidesSchema)source).Schema; this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName; }

		/// <summary>
		/// Carries only a field name; the implicit string conversion is how Sort and IsPresent turn
		/// a field into the key they use.
		/// </summary>
		[CeliumGenerated]
		public class BaseField {
			string field;
			public BaseField (string field) { this.field = field; }
			public static implicit operator string (BaseField bf) { return (bf.field); }
		}

	  /// <summary>
	  /// Starts from an empty record of the same element. A record that is Unchanged, or has no
	  /// changed-fields table, yields that empty record. Otherwise each listed field's value is
	  /// copied by name. For example, after setting Notes and Role, the result holds just Notes and
	  /// Role. Neither the status nor the table is copied, so the result reads as Unchanged.
	  /// </summary>
	  public BL__ToDoListAssign GetChanges () {
	    
      BL__ToDoListAssign Node = new BL__ToDoListAssign (this.Schema, this.Schema.FindElement (this.SchemaElementName));
			Node.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.Unchanged) { return (Node); }
			if (this.storage.Contains (ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string val in changedFields.Keys) {
					Node.storage [val] = this.storage [val];
				}
			} else {
				return (Node);
			}
			return (Node);
	  }

		/// <summary>
		/// The status is stored with the field values under its own key, and a missing key reads as
		/// Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get { 
				if (!this.storage.Contains ("___ChangeStatus")) return (ChangeStatus.Unchanged); 
				return ((ChangeStatus) this.storage["___ChangeStatus"]);
			}
			set { this.storage["___ChangeStatus"] = value; }
		}

		/// <summary>
		/// Forwards the explicit interface call to the base export.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }

		/// <summary>
		/// Each field gets its own subclass, but all of them carry only the name and can be used
		/// wherever a BaseField is expected.
		/// </summary>
		[CeliumGenerated]
		public class StaticField : BaseField { public StaticField (string a) : base (a) {}}
		[CeliumGenerated]
		public class UserField : BaseField { public UserField (string a) : base (a) {}}
		[CeliumGenerated]
		public class RoleField : BaseField { public RoleField (string a) : base (a) {}}
		[CeliumGenerated]
		public class NotesField : BaseField { public NotesField (string a) : base (a) {}}
		[CeliumGenerated]
		public class MoreField : BaseField { public MoreField (string a) : base (a) {}}
		[CeliumGenerated]
		public class RemoveMyAssignmentField : BaseField { public RemoveMyAssignmentField (string a) : base (a) {}}
		[CeliumGenerated]
		public class RemoveUserAssignmentField : BaseField { public RemoveUserAssignmentField (string a) : base (a) {}}
		[CeliumGenerated]
		public class KeepVisibleToMeField : BaseField { public KeepVisibleToMeField (string a) : base (a) {}}
		[CeliumGenerated]
		public class OnlyMakeVisibleField : BaseField { public OnlyMakeVisibleField (string a) : base (a) {}}
		[CeliumGenerated]
		public class IDField : BaseField { public IDField (string a) : base (a) {}}
		[CeliumGenerated]
		public class Predicate { public string Text; }
		[CeliumGenerated]
		public class Pred {
			/// <summary>
			/// Unlike the other string predicates, Static uses an empty quote, so the value appears
			/// unquoted, as in Static =abc.
			/// </summary>
			public static Predicate Static (string val) { string quote=""; Predicate p = new Predicate(); p.Text = "Static =" + quote + val.ToString() + quote; return (p); }
			public static Predicate User (string val) { string quote="\""; Predicate p = new Predicate(); p.Text = "User =" + quote + val.ToString() + quote; return (p); }
			public static Predicate Role (string val) { string quote="\""; Predicate p = new Predicate(); p.Text = "Role =" + quote + val.ToString() + quote; return (p); }
			public static Predicate Notes (string val) { string quote="\""; Predicate p = new Predicate(); p.Text = "Notes =" + quote + val.ToString() + quote; return (p); }
			public static Predicate RemoveMyAssignment (bool val) { string quote=""; Predicate p = new Predicate(); p.Text = "RemoveMyAssignment =" + quote + val.ToString() + quote; return (p); }
			public static Predicate RemoveUserAssignment (bool val) { string quote=""; Predicate p = new Predicate(); p.Text = "RemoveUserAssignment =" + quote + val.ToString() + quote; return (p); }
			public static Predicate KeepVisibleToMe (bool val) { string quote=""; Predicate p = new Predicate(); p.Text = "KeepVisibleToMe =" + quote + val.ToString() + quote; return (p); }
			public static Predicate OnlyMakeVisible (bool val) { string quote=""; Predicate p = new Predicate(); p.Text = "OnlyMakeVisible =" + quote + val.ToString() + quote; return (p); }
			public static Predicate ID (string val) { string quote="\""; Predicate p = new Predicate(); p.Text = "ID =" + quote + val.ToString() + quote; return (p); }
		}

		/// <summary>
		/// Shared field instances whose names match the storage keys used by the properties below.
		/// </summary>
		[CeliumGenerated]
		public class Fields {
			public static BL__ToDoListAssign.StaticField Static = new BL__ToDoListAssign.StaticField ("Static");
			public static BL__ToDoListAssign.UserField User = new BL__ToDoListAssign.UserField ("User");
			public static BL__ToDoListAssign.RoleField Role = new BL__ToDoListAssign.RoleField ("Role");
			public static BL__ToDoListAssign.NotesField Notes = new BL__ToDoListAssign.NotesField ("Notes");
			public static BL__ToDoListAssign.MoreField More = new BL__ToDoListAssign.MoreField ("More");
			public static BL__ToDoListAssign.RemoveMyAssignmentField RemoveMyAssignment = new BL__ToDoListAssign.RemoveMyAssignmentField ("RemoveMyAssignment");
			public static BL__ToDoListAssign.RemoveUserAssignmentField RemoveUserAssignment = new BL__ToDoListAssign.RemoveUserAssignmentField ("RemoveUserAssignment");
			public static BL__ToDoListAssign.KeepVisibleToMeField KeepVisibleToMe = new BL__ToDoListAssign.KeepVisibleToMeField ("KeepVisibleToMe");
			public static BL__ToDoListAssign.OnlyMakeVisibleField OnlyMakeVisible = new BL__ToDoListAssign.OnlyMakeVisibleField ("OnlyMakeVisible");
			public static BL__ToDoListAssign.IDField ID = new BL__ToDoListAssign.IDField ("ID");
		}

		/// <summary>
		/// Looks the element up through the host's schema on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType (AppObjects app) { return (app.Host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("BL__ToDoListAssign")); }
		public static Schema.ElementField GetFieldDef (AppObjects app, string fieldName) { return (app.Host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("BL__ToDoListAssign").FindField (fieldName)); }

		/// <summary>
		/// Uses the field's name, so it answers the same as the string overload.
		/// </summary>
		public bool IsPresent (BaseField field) { return(this.IsPresent ((string)field)); }
		public bool IsPresent (string fieldName) { return(this.initializedFields.Contains (fieldName)); }

		/// <summary>
		/// Anything but a node throws InvalidCastException. With copy, a new XmlInfoSet takes this
		/// record's current schema and element name before importing. Without copy, the given
		/// object becomes the storage, so setters on this record write into it, and the cast throws
		/// if it is not an XmlInfoSet. Present fields are read from the source's schema and added
		/// without clearing earlier entries, so repeated imports accumulate.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) { throw new InvalidCastException (); }
			if (copyData) {
				XmlInfoSet Copy = new XmlInfoSet();
        Copy.Schema = this.Schema;
				Copy.SchemaElementName = this.SchemaElementName;
				Copy.ImportData (data as IDataSourceNode, ChangedFieldsID);
				this.storage = Copy;
			} else {
				this.storage = (XmlInfoSet) data;
			}	
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData (field.Name) != null) this.initializedFields[field.Name] = true;
			}
		}

		public override Schema Schema {
			get { return (this.storage.Schema); }set { this.storage.Schema = value; }
		}
		public override string SchemaElementName {
			get { return (this.storage.SchemaElementName); }set { this.storage.SchemaElementName = value; }
		}
		/// <summary>
		/// Any property write sets the status to Updated, replacing New or Deleted. The
		/// changed-fields table is created when the key holds null or DBNull. Setting the same
		/// field twice leaves one entry.
		/// </summary>
		public override void ChangedField (string fieldName) {
			this.ChangeStatus = ChangeStatus.Updated;
			if (this.storage [ChangedFieldsID] == DBNull.Value || this.storage [ChangedFieldsID] == null) { this.storage [ChangedFieldsID] = new Hashtable (); }
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		/// <summary>
		/// Returns a new services object on each call, built from the given application's host.
		/// </summary>
		public BL__ToDoListAssignTypeServices Services(IApplicationRepository app) { return new BL__ToDoListAssignTypeServices (app.Host); }

		/// <summary>
		/// Null and DBNull both read as an empty string, so IsPresent is the way to tell a missing
		/// value from an empty one.
		/// </summary>
		public string Static {
			get { object val = this.storage["Static"]; if (val == null || val == DBNull.Value) { return (""); } return ((string)val); }
			set { this.storage["Static"] = ((string)value); this.ChangedField ("Static"); } 
		}
		public string User {
			get { object val = this.storage["User"]; if (val == null || val == DBNull.Value) { return (""); } return ((string)val); }
			set { this.storage["User"] = ((string)value); this.ChangedField ("User"); } 
		}
    #pragma warning disable 1591
		/// <summary>
		/// Stored as the enum name. A missing value reads as _Permissions.Developer, and text that
		/// names no member makes Enum.Parse throw ArgumentException.
		/// </summary>
		public _Permissions Role {
			get { object val = this.storage["Role"]; if (val == null || val == DBNull.Value) { return (_Permissions.Developer); } return ((_Permissions)Enum.Parse (typeof (_Permissions), val.ToString())); }
			set { this.storage["Role"] = value.ToString() ; this.ChangedField ("Role"); } 
		}
    #pragma warning restore 1591
		public string Notes {
			get { object val = this.storage["Notes"]; if (val == null || val == DBNull.Value) { return (""); } return ((string)val); }
			set { this.storage["Notes"] = ((string)value); this.ChangedField ("Notes"); } 
		}
		/// <summary>
		/// Each read builds a new wrapper around the stored value with copy false, and a missing
		/// value reads as null. Assigning null stores null, and any other value is stored as its
		/// exported data.
		/// </summary>
		public BL__ToDoListAssignMoreSequence More {
			get { object val = this.storage["More"]; if (val == null || val == DBNull.Value) { return (null); } return (new BL__ToDoListAssignMoreSequence ((val as IDataSource), false)); }
			set { this.storage["More"] = value==null?null:((ISupportsSaxda)value).ExportData(); this.ChangedField ("More"); } 
		}
		/// <summary>
		/// A missing value reads as false; a stored value that is not a boxed bool makes the
		/// unboxing cast throw InvalidCastException.
		/// </summary>
		public bool RemoveMyAssignment {
			get { object val = this.storage["RemoveMyAssignment"]; if (val == null || val == DBNull.Value) { return (false ); } return (((bool)val)); }
			set { this.storage["RemoveMyAssignment"] = ((bool)value); this.ChangedField ("RemoveMyAssignment"); } 
		}
		public bool RemoveUserAssignment {
			get { object val = this.storage["RemoveUserAssignment"]; if (val == null || val == DBNull.Value) { return (false ); } return (((bool)val)); }
			set { this.storage["RemoveUserAssignment"] = ((bool)value); this.ChangedField ("RemoveUserAssignment"); } 
		}
		public bool KeepVisibleToMe {
			get { object val = this.storage["KeepVisibleToMe"]; if (val == null || val == DBNull.Value) { return (false ); } return (((bool)val)); }
			set { this.storage["KeepVisibleToMe"] = ((bool)value); this.ChangedField ("KeepVisibleToMe"); } 
		}
		public bool OnlyMakeVisible {
			get { object val = this.storage["OnlyMakeVisible"]; if (val == null || val == DBNull.Value) { return (false ); } return (((bool)val)); }
			set { this.storage["OnlyMakeVisible"] = ((bool)value); this.ChangedField ("OnlyMakeVisible"); } 
		}
		/// <summary>
		/// Follows the same empty-string rule as the other string fields.
		/// </summary>
		public string ID {
			get { object val = this.storage["ID"]; if (val == null || val == DBNull.Value) { return (""); } return ((string)val); }
			set { this.storage["ID"] = ((string)value); this.ChangedField ("ID"); } 
		}
		/// <summary>
		/// Routes the interface import through the base single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData (IDataSource data) { base.ImportData (data); }
	}
	
	/// <summary>
	/// Holds only the host; Instance creates a new object on every call.
	/// </summary>
	[CeliumGenerated]
	public class BL__ToDoListRemindMeLaterTypeServices
	{
	  private IQueryEngineHost host;

		public static BL__ToDoListRemindMeLaterTypeServices Instance (AppObjects app) { return (new BL__ToDoListRemindMeLaterTypeServices (app.Host)); }

		public BL__ToDoListRemindMeLaterTypeServices (IQueryEngineHost host) {
			this.host = host;
		}	
	}

	/// <summary>
	/// Mirrors the assignment sequence member for member, with the same 1-based indexer, status
	/// marks and change extraction, for remind-me-later records.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ToDoListRemindMeLater")]
	public class BL__ToDoListRemindMeLaterSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator BL__ToDoListRemindMeLaterSequence(Array arr) { if (arr == null || arr.Length == 0) return (null); BL__ToDoListRemindMeLaterSequence Sequence = new BL__ToDoListRemindMeLaterSequence(); Sequence.AddArray (arr); return (Sequence); }

		public override XmlSequence GetSequence () { return sequence; }
		public override Type GetNodeType() { return typeof (BL__ToDoListRemindMeLater); }

		/// <summary>
		/// The sequence is created before the schema is set, because the Schema setter forwards to
		/// it.
		/// </summary>
		public BL__ToDoListRemindMeLaterSequence (IApplicationRepository app) { 
			this.sequence = new XmlSequence(); 
			IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "BL__ToDoListRemindMeLater";
		}
		public BL__ToDoListRemindMeLaterSequence () { this.sequence = new XmlSequence(); }
		public BL__ToDoListRemindMeLaterSequence (IDataSourceSequence seq) { this.sequence = new XmlSequence( seq); }
		public BL__ToDoListRemindMeLaterSequence (IDataSource source) : this(source,true) {}
		public BL__ToDoListRemindMeLaterSequence (IDataSource source, bool copy) { this.ImportData (source, copy); }

		public void Sort (bool ascDesc, BL__ToDoListRemindMeLater.BaseField field) { base.Sort (new object[]{ascDesc,(string)field}); }

		public int Count { get { return this.sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() { return this.sequence; }

		public override IDataSourceSequence ExportData() { return this.sequence; }

		public void ImportData (IDataSource data) { this.ImportData (data, true); }
		/// <summary>
		/// A lone node is wrapped as a one-element sequence. Copy imports into a new XmlSequence,
		/// while no copy adopts the source itself.
		/// </summary>
		public void ImportData (IDataSource data, bool copy) {
			if (data is IDataSourceNode) data = new XmlSequence (false, new object[]{ data }); 

			if (copy) { 
				if (!(data is IDataSourceSequence)) throw new InvalidCastException (); 
				XmlSequence Copy = new XmlSequence(false);
				Copy.ImportData (data as IDataSourceSequence);
				this.sequence = Copy;
			} else this.sequence = (XmlSequence) data;
		}

		public override Schema Schema {
			get {return this.sequence.Schema;} 
			set {this.sequence.Schema = value;}
		}

		public override string SchemaElementName {
			get {return this.sequence.SchemaElementName;} 
			set {this.sequence.SchemaElementName = value;}
		}

		/// <summary>
		/// The index is 1-based, and reads wrap the stored element without copying.
		/// </summary>
		public BL__ToDoListRemindMeLater this [int index] {
			get { 			
				BL__ToDoListRemindMeLater Node = new BL__ToDoListRemindMeLater (this.sequence[index-1] as IDataSource,false);
				return (Node); 
			}
			set {
				value.ChangeStatus = ChangeStatus.Updated;
				this.sequence[index - 1] = value.ExportData ();
			}
		}

		public void Add (BL__ToDoListRemindMeLater item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add (item.ExportData ());
		}

		public BL__ToDoListRemindMeLater Find (BL__ToDoListRemindMeLater.BaseField field, object val) {
			IDataSourceNode node = this.sequence.Find (field, val) as IDataSourceNode;
			if (node == null) return (null);
			return ( new BL__ToDoListRemindMeLater(node,false) );
		}

		/// <summary>
		/// The position is passed through without the one-off adjustment the indexer uses.
		/// </summary>
		public void Insert(int position, BL__ToDoListRemindMeLater item) { 
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData()); 
		}
		public void Remove (BL__ToDoListRemindMeLater item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove (item.ExportData());
		}
		public int IndexOf(BL__ToDoListRemindMeLater item) { return this.sequence.IndexOf (item.ExportData()); }

		/// <summary>
		/// Records that are not Unchanged are reduced by their own GetChanges, and Add then marks
		/// each result New.
		/// </summary>
		public BL__ToDoListRemindMeLaterSequence GetChanges () {
			BL__ToDoListRemindMeLaterSequence ChangesOnly = new BL__ToDoListRemindMeLaterSequence(); 
			ChangesOnly.ChangesOnly = true;
			foreach (IDataSourceNode n in this.sequence) {
				BL__ToDoListRemindMeLater node = new BL__ToDoListRemindMeLater (n);
				if (node.ChangeStatus != ChangeStatus.Unchanged) ChangesOnly.Add(node.GetChanges());
			}
			return (ChangesOnly);
		}


	}
}
