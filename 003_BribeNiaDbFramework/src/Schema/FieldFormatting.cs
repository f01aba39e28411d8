/*
 * Typed wrappers around a schema-bound record of display formatting settings and around a list of
 * such records. Both keep their data in the ZenriNex infoset types and find their schema through
 * the host by a fixed identifier. FieldFormatting reads and writes each column through
 * string-keyed storage and returns a type default when a value is null or DBNull. Every setter
 * records the column name, so GetChanges can build a node holding only the edited columns.
 * FieldFormattingSequence holds the nodes, stamps New, Modified or Removed on items as they are
 * added, replaced or removed, and gathers changed nodes in its own GetChanges. Nested field-name
 * objects, predicate builders and a query request helper let callers name columns and filters
 * without raw strings.
 */
namespace BribeNia.DbFramework.Schema {
using ZenriNex;

using BribeNia.DbFramework;

using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using System.Xml.Serialization;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

	/// <summary>
	/// Holds the query engine host for the record type; Instance builds a new object from the
	/// application's host on each call rather than reusing one.
	/// </summary>
	[CeliumGenerated()] public class FieldFormattingTypeServices {
		private ZenriNex.IQueryEngineHost host;
		public static FieldFormattingTypeServices  Instance(AppObjects app) { return new FieldFormattingTypeServices(app.Host); }
		public FieldFormattingTypeServices(ZenriNex.IQueryEngineHost host) { this.host = host; }
	}


	/// <summary>
	/// Ordered list of FieldFormatting nodes backed by an XmlSequence. Every read and write goes to
	/// that inner sequence, so replacing it through ImportData swaps out the data, schema and
	/// element name at once.
	/// </summary>
	[CeliumGenerated()] [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldFormatting")]
	public class FieldFormattingSequence: BaseSequence, IProvidesSchema, ISupportsSaxda {
		XmlSequence sequence;
		/// <summary>
		/// Set to true only on sequences returned by GetChanges, marking that they hold changed
		/// nodes rather than the full list.
		/// </summary>
		public bool ChangesOnly;
		 /// <summary>
		 /// A null or empty array converts to null rather than to an empty sequence; for example a
		 /// zero-length array gives null, so callers must check before using Count.
		 /// </summary>
		 public static implicit operator FieldFormattingSequence(System.Array arr) { if(arr == null || arr.Length == 0) return null; FieldFormattingSequence ts = new FieldFormattingSequence(); ts.AddArray(arr); return ts; }
		public override ZenriNex.XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType() { return typeof(FieldFormatting); }

		/// <summary>
		/// Binds the new, empty sequence to the record schema found by its fixed identifier, then
		/// names the element it describes. Both setters write through to the inner sequence, so it
		/// must exist first.
		/// </summary>
		public FieldFormattingSequence(ZenriNex.IApplicationRepository app) {
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			Schema = (ZenriNex.Schema)host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldFormatting";
		}
		/// <summary>
		/// Leaves Schema and SchemaElementName unset on the inner sequence.
		/// </summary>
		public FieldFormattingSequence() { sequence = new ZenriNex.XmlSequence(); }
		public FieldFormattingSequence(ZenriNex.IDataSourceSequence seq) { sequence = new XmlSequence((ICollection)seq); }
		public FieldFormattingSequence(ZenriNex.IDataSource source): this(source, true) {}
		/// <summary>
		/// ImportData assigns the inner sequence here, so no sequence is built beforehand.
		/// </summary>
		public FieldFormattingSequence(ZenriNex.IDataSource source, bool copy) { ImportData(source, copy); }
		/// <summary>
		/// The field object converts to its column name implicitly, so the sort runs on the name
		/// string.
		/// </summary>
		public void Sort(bool ascDesc, FieldFormatting.BaseField field) { Sort(ascDesc, (string)field); }
		public int Count { get {
			return sequence.Count;
		} }

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() { return sequence; }
		public override ZenriNex.IDataSourceSequence ExportData() { return sequence; }
		public void ImportData(ZenriNex.IDataSource data) { ImportData(data, true); }
		/// <summary>
		/// Accepts either a single node or a sequence. A node is first wrapped in a one-element
		/// sequence, so importing one record gives a Count of 1. With copy, the data goes into a
		/// new XmlSequence and later edits do not reach the source; a non-sequence then throws
		/// InvalidCastException. Without copy, the source is cast to XmlSequence and adopted as it
		/// is, so both objects share the same items, and a source of another type fails on the
		/// cast.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy) {
			if(data is IDataSourceNode) data = new XmlSequence(false, (ICollection)new object[] { data }); 
			if(copy) {
				if(!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence cSeq = new XmlSequence(false);
				cSeq.ImportData(data as IDataSourceSequence);
				sequence = cSeq;
			} else {
				sequence = (XmlSequence)data;
			}
		}

		/// <summary>
		/// Schema and element name live on the inner sequence, not on this object, so they change
		/// whenever ImportData replaces that sequence.
		/// </summary>
		public override Schema Schema { get {
			return sequence.Schema;
		}
		set {
			sequence.Schema = value;
		} }
		
		public override string SchemaElementName { get {
			return sequence.SchemaElementName;
		}
		set {
			sequence.SchemaElementName = value;
		} }
		
		/// <summary>
		/// The indexer is one-based: this[1] reads sequence[0], and this[0] asks for sequence[-1].
		/// Reading wraps the stored node without copying, so setting properties on the result edits
		/// the data inside this sequence. Writing marks the given item Modified before storing its
		/// exported data in place.
		/// </summary>
		public FieldFormatting this[int index] { get {
			FieldFormatting __n = new FieldFormatting(sequence[index-1] as IDataSource, false);
			return __n;
		}
		set {
			value.ChangeStatus = ChangeStatus.Modified;
			sequence[index-1] = value.ExportData();
		} }
		
		/// <summary>
		/// Add and Insert stamp the item New before storing it. Insert passes position straight to
		/// the inner sequence, without the one-based shift the indexer applies.
		/// </summary>
		public void Add(FieldFormatting item) { item.ChangeStatus = ChangeStatus.New; sequence.Add(item.ExportData()); }
		/// <summary>
		/// Matches on the column name and value through the inner sequence and wraps the hit
		/// without copying, so edits on the result change the stored node; null means no match.
		/// </summary>
		public FieldFormatting Find(FieldFormatting.BaseField field, object val) { IDataSourceNode __n = sequence.Find((string)field, val) as IDataSourceNode;	if(__n == null) return null;	return new FieldFormatting(__n, false); }
		public void Insert(int position, FieldFormatting item) { item.ChangeStatus = ChangeStatus.New; sequence.Insert(position, item.ExportData()); }
		/// <summary>
		/// The item is stamped Removed before it is taken out, which also changes the status on the
		/// caller's object.
		/// </summary>
		public void Remove(FieldFormatting item) { item.ChangeStatus = ChangeStatus.Removed; sequence.Remove(item.ExportData()); }
		/// <summary>
		/// For IndexOf and Remove, the inner sequence does the matching on the value the item
		/// exports.
		/// </summary>
		public int IndexOf(FieldFormatting item) { return sequence.IndexOf(item.ExportData()); }

		/// <summary>
		/// Builds a copied FieldFormatting for each stored node, keeps those whose status is
		/// anything but NoChange, and adds each one's own GetChanges result. Adding goes through
		/// Add, which stamps the reduced copies New. Unchanged nodes are skipped, so a list with no
		/// edits yields an empty sequence, not null.
		/// </summary>
		public FieldFormattingSequence GetChanges() {
			FieldFormattingSequence seq = new FieldFormattingSequence();
			seq.ChangesOnly = true;
			foreach(IDataSourceNode item in sequence) {
				FieldFormatting n = new FieldFormatting(item);
				if(n.ChangeStatus != ChangeStatus.NoChange) seq.Add(n.GetChanges());
			}
			return seq;
		}
	}
	/// <summary>
	/// One record of formatting settings for a displayed field, stored in an XmlInfoSet keyed by
	/// column name. Bookkeeping lives in the same storage under reserved keys: the change status
	/// and a Hashtable of edited column names.
	/// </summary>
	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldFormatting")]
	public class FieldFormatting: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldFormatting {
		/// <summary>
		/// Reserved storage key for the Hashtable of edited column names; ImportData passes it on
		/// when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		/// <summary>
		/// Names of the columns that had data when imported. IsPresent reads only this table, and
		/// the property setters never add to it.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Builds an empty record bound to the schema found by its fixed identifier. Storage is
		/// created first because the Schema and element name setters write into it.
		/// </summary>
		public FieldFormatting(ZenriNex.IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = (ZenriNex.Schema)host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldFormatting";
			App = app;
		}
		/// <summary>
		/// Builds an empty record for a given schema and complex type, taking the element name from
		/// the type; GetChanges uses this to make its result.
		/// </summary>
		public FieldFormatting(Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public FieldFormatting() {}
		public FieldFormatting(ZenriNex.IDataSource source): this(source, true) {}
		/// <summary>
		/// ImportData runs before Schema and SchemaElementName are taken from the source. The
		/// source must provide a schema, or the casts throw InvalidCastException.
		/// </summary>
		public FieldFormatting(ZenriNex.IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns a new record of the same schema and element that holds only the columns named in
		/// the edited-columns table, copied from this storage. An unchanged record, or one stamped
		/// New or Removed with no recorded edits, gives a record with no columns. For example,
		/// after setting FontBold and FontName, only those two values are copied. The result's own
		/// status is never set here, so it reads NoChange.
		/// </summary>
		public FieldFormatting GetChanges() {
			FieldFormatting ret = new FieldFormatting(Schema, Schema.FindElement(SchemaElementName));
			ret.ChangesOnly = true;
			if(ChangeStatus == ChangeStatus.NoChange) return ret;
			if(storage.Contains(ChangedFieldsID)) {
				Hashtable ht = (Hashtable)storage[ChangedFieldsID];
				foreach(string fieldName in ht.Keys) {
					ret.storage[fieldName] = storage[fieldName];
				}
				return ret;
			}
			return ret;
		}
		/// <summary>
		/// The status is kept in storage under a reserved key; when that key is absent the record
		/// counts as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus { get {
			if(!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChange;
			return (ChangeStatus)storage["___ChangeStatus"];
		} set {
			storage["___ChangeStatus"] = value;
		}	}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() { return base.ExportData(); }

		/// <summary>
		/// Reports only whether the column had data at import time; a value set later through a
		/// property still reads as not present.
		/// </summary>
		public bool IsPresent(FieldFormatting.BaseField field) { return IsPresent((string)field); }
		public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }

		/// <summary>
		/// Each call looks the schema up again through the host; GetFieldDef goes one step further
		/// and returns one column's definition by name.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldFormatting"); }
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldFormatting").FindField(fieldName); }

		/// <summary>
		/// Only nodes are accepted; anything else throws InvalidCastException. With copyData, a new
		/// XmlInfoSet takes this record's current schema and element name, then copies the node,
		/// passing the edited-columns key along. Without it, the node is cast to XmlInfoSet and
		/// shared, so edits write straight into the source. Afterwards every column of the source's
		/// schema element that has non-null child data is marked present.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
			if(!(data is IDataSourceNode)) throw new InvalidCastException();
			if(copyData) {
				XmlInfoSet n = new XmlInfoSet();
				n.Schema = Schema;
				n.SchemaElementName = SchemaElementName;
				n.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = n;
			} else {
				storage = (XmlInfoSet)data;
			}
			foreach(Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if(data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
			}
		}

		/// <summary>
		/// Both properties read and write the storage object, so they follow any replacement made
		/// by ImportData.
		/// </summary>
		public override Schema Schema { get {
			return storage.Schema;
		}
		set {
			storage.Schema = value;
		} }
		
		public override string SchemaElementName { get {
			return storage.SchemaElementName;
		}
		set {
			storage.SchemaElementName = value;
		} }
		
		/// <summary>
		/// Called by every property setter. It sets the status to Modified unconditionally, so
		/// editing a record just added as New turns it Modified. The edited-columns table is
		/// created when the key holds null or DBNull, and a name recorded twice stays a single
		/// entry.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Modified;
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		public FieldFormattingTypeServices Services(ZenriNex.IApplicationRepository app) { return new FieldFormattingTypeServices(app.Host); }

		/// <summary>
		/// Each getter maps null or DBNull to a default: false for flags, 0 for numbers, an empty
		/// string for text, Utility.NullDate for dates, and ViewRecord or TopLevel for the two enum
		/// columns. Otherwise it casts the stored object, which throws InvalidCastException if the
		/// object has another type.
		/// </summary>
		public bool ShowTitle { get {
			object val = storage["ShowTitle"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["ShowTitle"] = value;
			ChangedField("ShowTitle");
		} }
		
		/// <summary>
		/// Stored as a boxed double, so the getter's cast needs exactly a double in storage; a
		/// boxed int would fail to unbox.
		/// </summary>
		public double FontSizeEm { get {
			object val = storage["FontSizeEm"];
			if(val == null || val == DBNull.Value) return 0;
			return (double)val;
		} set {
			storage["FontSizeEm"] = value;
			ChangedField("FontSizeEm");
		} }
		
		public bool FontBold { get {
			object val = storage["FontBold"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["FontBold"] = value;
			ChangedField("FontBold");
		} }
		
		public bool FontItalics { get {
			object val = storage["FontItalics"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["FontItalics"] = value;
			ChangedField("FontItalics");
		} }
		
		public bool FontSmallCaps { get {
			object val = storage["FontSmallCaps"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["FontSmallCaps"] = value;
			ChangedField("FontSmallCaps");
		} }
		
		public bool FontUnderline { get {
			object val = storage["FontUnderline"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["FontUnderline"] = value;
			ChangedField("FontUnderline");
		} }
		
		public string FontColor { get {
			object val = storage["FontColor"];
			if(val == null || val == DBNull.Value) return "";
			return (string)val;
		} set {
			storage["FontColor"] = value;
			ChangedField("FontColor");
		} }
		
		public string FontName { get {
			object val = storage["FontName"];
			if(val == null || val == DBNull.Value) return "";
			return (string)val;
		} set {
			storage["FontName"] = value;
			ChangedField("FontName");
		} }
		
		public bool ShowAsImage { get {
			object val = storage["ShowAsImage"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["ShowAsImage"] = value;
			ChangedField("ShowAsImage");
		} }
		
		public double ImageWidth { get {
			object val = storage["ImageWidth"];
			if(val == null || val == DBNull.Value) return 0;
			return (double)val;
		} set {
			storage["ImageWidth"] = value;
			ChangedField("ImageWidth");
		} }
		
		public bool ShowAsLink { get {
			object val = storage["ShowAsLink"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["ShowAsLink"] = value;
			ChangedField("ShowAsLink");
		} }
		
		/// <summary>
		/// The enum is stored as its name string and parsed back on read; for example, setting
		/// ViewRecord stores "ViewRecord". A stored string that is not a member name makes
		/// Enum.Parse throw ArgumentException.
		/// </summary>
		public FieldFormattingLinkType_DD LinkType { get {
			object val = storage["LinkType"];
			if(val == null || val == DBNull.Value) return FieldFormattingLinkType_DD.ViewRecord;
			return (FieldFormattingLinkType_DD)Enum.Parse(typeof(FieldFormattingLinkType_DD), val.ToString());
		} set {
			storage["LinkType"] = value.ToString();
			ChangedField("LinkType");
		} }
		
		public FieldFormattingTotalProcessing_DD TotalProcessing { get {
			object val = storage["TotalProcessing"];
			if(val == null || val == DBNull.Value) return FieldFormattingTotalProcessing_DD.TopLevel;
			return (FieldFormattingTotalProcessing_DD)Enum.Parse(typeof(FieldFormattingTotalProcessing_DD), val.ToString());
		} set {
			storage["TotalProcessing"] = value.ToString();
			ChangedField("TotalProcessing");
		} }
		
		public bool ShowAsSimpleText { get {
			object val = storage["ShowAsSimpleText"];
			if(val == null || val == DBNull.Value) return false;
			return (bool)val;
		} set {
			storage["ShowAsSimpleText"] = value;
			ChangedField("ShowAsSimpleText");
		} }
		
		public double LineHeight { get {
			object val = storage["LineHeight"];
			if(val == null || val == DBNull.Value) return 0;
			return (double)val;
		} set {
			storage["LineHeight"] = value;
			ChangedField("LineHeight");
		} }
		
		public double XPadding { get {
			object val = storage["XPadding"];
			if(val == null || val == DBNull.Value) return 0;
			return (double)val;
		} set {
			storage["XPadding"] = value;
			ChangedField("XPadding");
		} }
		
		public double YPadding { get {
			object val = storage["YPadding"];
			if(val == null || val == DBNull.Value) return 0;
			return (double)val;
		} set {
			storage["YPadding"] = value;
			ChangedField("YPadding");
		} }
		
		public string _CreatedBy { get {
			object val = storage["_CreatedBy"];
			if(val == null || val == DBNull.Value) return "";
			return (string)val;
		} set {
			storage["_CreatedBy"] = value;
			ChangedField("_CreatedBy");
		} }
		
		/// <summary>
		/// An absent date reads as Utility.NullDate, so a missing date is tested by comparing
		/// against that value.
		/// </summary>
		public System.DateTime _CreatedDate { get {
			object val = storage["_CreatedDate"];
			if(val == null || val == DBNull.Value) return Utility.NullDate;
			return (System.DateTime)val;
		} set {
			storage["_CreatedDate"] = value;
			ChangedField("_CreatedDate");
		} }
		
		public string _ModifiedBy { get {
			object val = storage["_ModifiedBy"];
			if(val == null || val == DBNull.Value) return "";
			return (string)val;
		} set {
			storage["_ModifiedBy"] = value;
			ChangedField("_ModifiedBy");
		} }
		
		public System.DateTime _ModifiedDate { get {
			object val = storage["_ModifiedDate"];
			if(val == null || val == DBNull.Value) return Utility.NullDate;
			return (System.DateTime)val;
		} set {
			storage["_ModifiedDate"] = value;
			ChangedField("_ModifiedDate");
		} }
		
		/// <summary>
		/// Stored and returned as a string; an unset ID reads as an empty string.
		/// </summary>
		public string ID { get {
			object val = storage["ID"];
			if(val == null || val == DBNull.Value) return "";
			return (string)val;
		} set {
			storage["ID"] = value;
			ChangedField("ID");
		} }
		
		/// <summary>
		/// Explicit interface form that forwards to the base class's one-argument import.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}
		/// <summary>
		/// Query request details for this record type, with a helper that adds typed field
		/// references.
		/// </summary>
		[CeliumGenerated()]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the current Fields array into a list, or starts an empty one when it is null.
			/// It then appends a reference for the named column with the given aggregate and
			/// assigns a new array back. Duplicates are not checked, so adding the same column
			/// twice lists it twice.
			/// </summary>
			public void AddField(FieldFormatting.BaseField field, ZenriNex.AggregateType aggType) { 
				List<FieldReference> fields = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				fields.Add(fr);
				Fields = fields.ToArray();
			}}


		/// <summary>
		/// Wraps a column name. The implicit conversion to string lets Sort, Find, IsPresent and
		/// AddField take these objects where a name is expected.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			string field;
			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator string(FieldFormatting.BaseField bf) { return bf.field; }
		}
		/// <summary>
		/// One subclass per column, so each column has its own type while all of them convert to
		/// the same kind of name string.
		/// </summary>
		[CeliumGenerated()]
		public class ShowTitleField: FieldFormatting.BaseField {
			public ShowTitleField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontSizeEmField: FieldFormatting.BaseField {
			public FontSizeEmField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontBoldField: FieldFormatting.BaseField {
			public FontBoldField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontItalicsField: FieldFormatting.BaseField {
			public FontItalicsField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontSmallCapsField: FieldFormatting.BaseField {
			public FontSmallCapsField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontUnderlineField: FieldFormatting.BaseField {
			public FontUnderlineField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontColorField: FieldFormatting.BaseField {
			public FontColorField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class FontNameField: FieldFormatting.BaseField {
			public FontNameField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class ShowAsImageField: FieldFormatting.BaseField {
			public ShowAsImageField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class ImageWidthField: FieldFormatting.BaseField {
			public ImageWidthField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class ShowAsLinkField: FieldFormatting.BaseField {
			public ShowAsLinkField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class LinkTypeField: FieldFormatting.BaseField {
			public LinkTypeField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class TotalProcessingField: FieldFormatting.BaseField {
			public TotalProcessingField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class ShowAsSimpleTextField: FieldFormatting.BaseField {
			public ShowAsSimpleTextField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class LineHeightField: FieldFormatting.BaseField {
			public LineHeightField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class XPaddingField: FieldFormatting.BaseField {
			public XPaddingField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class YPaddingField: FieldFormatting.BaseField {
			public YPaddingField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class _CreatedByField: FieldFormatting.BaseField {
			public _CreatedByField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class _CreatedDateField: FieldFormatting.BaseField {
			public _CreatedDateField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class _ModifiedByField: FieldFormatting.BaseField {
			public _ModifiedByField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class _ModifiedDateField: FieldFormatting.BaseField {
			public _ModifiedDateField(String a) : base(a) {}}
		[CeliumGenerated()]
		public class IDField: FieldFormatting.BaseField {
			public IDField(String a) : base(a) {}}
		/// <summary>
		/// Carries the filter text produced by the Pred builders.
		/// </summary>
		[CeliumGenerated()]
		public class Predicate {
			public string Text;
		}
		/// <summary>
		/// Each builder forms text from the column name, then " =", then the value. Text, enum-name
		/// and date columns wrap the value in double quotes, and the others use none:
		/// FontColor("red") gives FontColor ="red" and FontBold(true) gives FontBold =True. Values
		/// are rendered by ToString with the current culture, so a double such as 1.5 or a date can
		/// come out differently between cultures. A null string value throws NullReferenceException
		/// from ToString.
		/// </summary>
		[CeliumGenerated()]
		public class Pred {
			public static FieldFormatting.Predicate ShowTitle(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ShowTitle ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontSizeEm(double val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontSizeEm ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontBold(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontBold ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontItalics(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontItalics ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontSmallCaps(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontSmallCaps ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontUnderline(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontUnderline ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontColor(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontColor ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate FontName(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "FontName ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate ShowAsImage(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ShowAsImage ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate ImageWidth(double val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ImageWidth ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate ShowAsLink(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ShowAsLink ="+sep+val.ToString()+sep; return p;} 
			/// <summary>
			/// LinkType and TotalProcessing take a plain string rather than the enum, so the caller
			/// supplies the stored member name, for example "ViewRecord".
			/// </summary>
			public static FieldFormatting.Predicate LinkType(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "LinkType ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate TotalProcessing(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "TotalProcessing ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate ShowAsSimpleText(bool val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ShowAsSimpleText ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate LineHeight(double val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "LineHeight ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate XPadding(double val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "XPadding ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate YPadding(double val) { string sep=""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "YPadding ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate _CreatedBy(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "_CreatedBy ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate _CreatedDate(DateTime val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "_CreatedDate ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate _ModifiedBy(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "_ModifiedBy ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate _ModifiedDate(DateTime val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "_ModifiedDate ="+sep+val.ToString()+sep; return p;} 
			public static FieldFormatting.Predicate ID(string val) { string sep="\""; FieldFormatting.Predicate p = new FieldFormatting.Predicate(); p.Text = "ID ="+sep+val.ToString()+sep; return p;} 
		}
		/// <summary>
		/// Static instances naming every column, for passing to Sort, Find, IsPresent and AddField.
		/// </summary>
		[CeliumGenerated()]
		public class Fields {
			public static FieldFormatting.ShowTitleField ShowTitle = new FieldFormatting.ShowTitleField("ShowTitle");
			public static FieldFormatting.FontSizeEmField FontSizeEm = new FieldFormatting.FontSizeEmField("FontSizeEm");
			public static FieldFormatting.FontBoldField FontBold = new FieldFormatting.FontBoldField("FontBold");
			public static FieldFormatting.FontItalicsField FontItalics = new FieldFormatting.FontItalicsField("FontItalics");
			public static FieldFormatting.FontSmallCapsField FontSmallCaps = new FieldFormatting.FontSmallCapsField("FontSmallCaps");
			public static FieldFormatting.FontUnderlineField FontUnderline = new FieldFormatting.FontUnderlineField("FontUnderline");
			public static FieldFormatting.FontColorField FontColor = new FieldFormatting.FontColorField("FontColor");
			public static FieldFormatting.FontNameField FontName = new FieldFormatting.FontNameField("FontName");
			public static FieldFormatting.ShowAsImageField ShowAsImage = new FieldFormatting.ShowAsImageField("ShowAsImage");
			public static FieldFormatting.ImageWidthField ImageWidth = new FieldFormatting.ImageWidthField("ImageWidth");
			public static FieldFormatting.ShowAsLinkField ShowAsLink = new FieldFormatting.ShowAsLinkField("ShowAsLink");
			public static FieldFormatting.LinkTypeField LinkType = new FieldFormatting.LinkTypeField("LinkType");
			public static FieldFormatting.TotalProcessingField TotalProcessing = new FieldFormatting.TotalProcessingField("TotalProcessing");
			public static FieldFormatting.ShowAsSimpleTextField ShowAsSimpleText = new FieldFormatting.ShowAsSimpleTextField("ShowAsSimpleText");
			public static FieldFormatting.LineHeightField LineHeight = new FieldFormatting.LineHeightField("LineHeight");
			public static FieldFormatting.XPaddingField XPadding = new FieldFormatting.XPaddingField("XPadding");
			public static FieldFormatting.YPaddingField YPadding = new FieldFormatting.YPaddingField("YPadding");
			public static FieldFormatting._CreatedByField _CreatedBy = new FieldFormatting._CreatedByField("_CreatedBy");
			public static FieldFormatting._CreatedDateField _CreatedDate = new FieldFormatting._CreatedDateField("_CreatedDate");
			public static FieldFormatting._ModifiedByField _ModifiedBy = new FieldFormatting._ModifiedByField("_ModifiedBy");
			public static FieldFormatting._ModifiedDateField _ModifiedDate = new FieldFormatting._ModifiedDateField("_ModifiedDate");
			public static FieldFormatting.IDField ID = new FieldFormatting.IDField("ID");
		}
	}
	/// <summary>
	/// Same shape as the services class above, holding the host for the FeatureModuleList type;
	/// Instance makes a new object on each call.
	/// </summary>
	[CeliumGenerated()]
	public class FeatureModuleListTypeServices {
		private ZenriNex.IQueryEngineHost host;
		public static FeatureModuleListTypeServices  Instance(AppObjects app) { return new FeatureModuleListTypeServices(app.Host); }
		public FeatureModuleListTypeServices(ZenriNex.IQueryEngineHost host) { this.host = host; }
	}
	}
