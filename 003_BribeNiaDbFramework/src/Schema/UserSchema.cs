/*
 * Generated data-access wrappers for two record kinds in one schema namespace.
 * FieldDefinitionRequiredRoles is a node with typed properties over an XmlInfoSet, and the
 * sequence classes hold lists of such nodes, or of FieldDefinitionFiltersCriteria nodes, in an
 * XmlSequence. Nodes track edits in their own storage: a hidden ___ChangeStatus entry, plus a
 * ___ChangedFields hashtable of field names that every property setter fills through ChangedField.
 * Sequences stamp items New, Modified or Removed as they are added, replaced or removed.
 * GetChanges walks a sequence, keeps the items whose status is not Unchanged and reduces each one
 * to its changed fields. The nested BaseField, Fields and Pred classes supply field names for
 * Sort, Find, IsPresent, query requests and predicate text.
 */
using System;

using System.Xml.Serialization;

using System.Resources;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using ZenriNex;
using Microsoft.Win32;

using Radeo.Utilities;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Holds the query engine host for FieldDefinitionRequiredRoles; the shown members only store
	/// it.
	/// </summary>
	[CeliumGenerated]  
	public class FieldDefinitionRequiredRolesTypeServices {

		IQueryEngineHost host;

		/// <summary>
		/// Builds a new instance from the application's host on every call; nothing is cached.
		/// </summary>
		public static FieldDefinitionRequiredRolesTypeServices Instance(AppObjects app) {
			return new FieldDefinitionRequiredRolesTypeServices(app.Host);
		}

		public FieldDefinitionRequiredRolesTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}
}

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionRequiredRoles")]
	public class FieldDefinitionRequiredRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing list that every member reads and writes through; ImportData may replace it with
		/// a copy or with the caller's own sequence.
		/// </summary>
		XmlSequence sequence;

		public bool ChangesOnly = false;

	    /// <summary>
	    /// Lets an array be assigned directly to a sequence variable; a null or zero-length array
	    /// yields null rather than an empty sequence, so callers must null-check the result.
	    /// </summary>
	    public static implicit operator FieldDefinitionRequiredRolesSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

		    FieldDefinitionRequiredRolesSequence result = new FieldDefinitionRequiredRolesSequence();
		    result.AddArray(arr);
		    return result;
	    }

		public override XmlSequence GetSequence() { return this.sequence; }
		public override Type GetNodeType() { return typeof(FieldDefinitionRequiredRoles); }

		/// <summary>
		/// Binds the new empty list to the schema found by the namespace id, the same id as in the
		/// XmlType attribute, and to this element name. The parameterless constructor leaves the
		/// schema unset.
		/// </summary>
		public FieldDefinitionRequiredRolesSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionRequiredRoles";
		}

		public FieldDefinitionRequiredRolesSequence() {
			sequence = new XmlSequence();
		}
		/// <summary>
		/// Wraps the given sequence, viewed as a collection, in a new XmlSequence.
		/// </summary>
		public FieldDefinitionRequiredRolesSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection) seq);
		}

		public FieldDefinitionRequiredRolesSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// The one-argument form copies; with copy false this sequence adopts the caller's data, so
		/// edits are visible through both.
		/// </summary>
		public FieldDefinitionRequiredRolesSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		/// <summary>
		/// The field object is converted to its name, and both values travel to base.Sort in one
		/// object array.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionRequiredRoles.BaseField field) {
			base.Sort(new object[] 
				{ascDesc,
				 (string) field});
		}

		/// <summary>
		/// Number of entries in the underlying list.
		/// </summary>
		public int Count { get { return ((ArrayList) this.sequence).Count; } }


		IDataSource ISupportsSaxda.ExportData() {
			return this.sequence; 
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes the caller makes land in this sequence.
		/// </summary>
		public override IDataSourceSequence ExportData() {
			return this.sequence;
		}

		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence, so nodes and sequences are
		/// both accepted. With copy true, a non-sequence throws InvalidCastException and the data
		/// is imported into a fresh XmlSequence. With copy false the reference is kept, and the
		/// cast throws if data is not an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence cp = new XmlSequence(false);
				cp.ImportData(data as IDataSourceSequence);
				this.sequence = cp;
			}
			else {
				this.sequence = (XmlSequence) data;
			}
		}

		/// <summary>
		/// Delegates to the backing list, so replacing the list through ImportData also changes the
		/// schema seen here.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get { return this.sequence.Schema; }
			set { this.sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return this.sequence.SchemaElementName; }
			set { this.sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// One-based: index 1 reads element 0. The getter wraps the stored element without copying,
		/// so property setters on the result write into this sequence's data.
		/// </summary>
		public FieldDefinitionRequiredRoles this[int index]
		{
			get
			{
				FieldDefinitionRequiredRoles result = new FieldDefinitionRequiredRoles(((ArrayList) this.sequence)[index-1] as IDataSource, false);
				return result;
			}
			set
			{
				// Marks the incoming node Modified before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList) this.sequence)[index-1] = value.ExportData();
			}
		}

		/// <summary>
		/// Stamps the item New before appending its exported data; a later property set on that
		/// item changes the status to Modified through ChangedField.
		/// </summary>
		public void Add(FieldDefinitionRequiredRoles item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Matches by field name; returns null when nothing matches, otherwise a non-copying
		/// wrapper over the hit.
		/// </summary>
		public FieldDefinitionRequiredRoles Find(FieldDefinitionRequiredRoles.BaseField field, object val) {
			IDataSourceNode result = this.sequence.Find((string) field, val) as IDataSourceNode;
			if (result == null) return null;
			return new FieldDefinitionRequiredRoles(result, false);
		}

		/// <summary>
		/// Unlike the indexer, position goes straight to ArrayList.Insert, so it is zero-based: 0
		/// puts the item first.
		/// </summary>
		public void Insert(int position, FieldDefinitionRequiredRoles item) {
			item.ChangeStatus = ChangeStatus.New;
			((ArrayList) this.sequence).Insert(position, item.ExportData());
		}


		/// <summary>
		/// The Removed stamp is written on the item before its data leaves the list, so the removed
		/// entry is not among what GetChanges later walks.
		/// </summary>
		public void Remove(FieldDefinitionRequiredRoles item) {
			item.ChangeStatus = ChangeStatus.Removed;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionRequiredRoles item) {
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each element is copied into a node and skipped if Unchanged; otherwise it is reduced to
		/// its changed fields, and Add then stamps each reduced copy New. Example: items with
		/// statuses Unchanged, Modified and New give a result of two items.
		/// </summary>
		public FieldDefinitionRequiredRolesSequence GetChanges() {
			FieldDefinitionRequiredRolesSequence newBts = new FieldDefinitionRequiredRolesSequence();
			newBts.ChangesOnly = true;
			foreach (IDataSourceNode i in this.sequence) {
				FieldDefinitionRequiredRoles node = new FieldDefinitionRequiredRoles(i);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					newBts.Add(node.GetChanges());
			}
			return newBts;

		}
	}
}

namespace BribeNia.DbFramework.Schema {
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionRequiredRoles")]
		public class FieldDefinitionRequiredRoles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionRequiredRoles
		{
			/// <summary>
			/// Storage key of the hidden hashtable whose keys name the fields written through
			/// property setters.
			/// </summary>
			const string ChangedFieldsID = "___ChangedFields";

	
			public bool ChangesOnly = false;

			/// <summary>
			/// Set only by the IApplicationRepository constructor; the other constructors leave it
			/// null.
			/// </summary>
			IQueryEngineHost host;

			/// <summary>
			/// Names of schema fields that held data at import; IsPresent reads it, and property
			/// setters do not add to it.
			/// </summary>
			Hashtable initializedFields = new Hashtable();


			/// <summary>
			/// Creates storage before touching Schema, because the Schema and SchemaElementName
			/// setters write into storage.
			/// </summary>
			public FieldDefinitionRequiredRoles(IApplicationRepository app) {
				this.storage = new XmlInfoSet();
				this.host = app.Host;
				this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
				this.SchemaElementName = "FieldDefinitionRequiredRoles";
				this.App = app;
			}

			/// <summary>
			/// Builds an empty node bound to the given schema and complex type; GetChanges uses it
			/// to build its results.
			/// </summary>
			public FieldDefinitionRequiredRoles(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
				this.storage = new XmlInfoSet();
				this.Schema = schema;
				this.SchemaElementName = ctype.Name;
			}


			public FieldDefinitionRequiredRoles(){}



			public FieldDefinitionRequiredRoles(IDataSource source) : this(source, true)
			{
			}

			/// <summary>
			/// Schema and element name are taken from the source after ImportData, because
			/// ImportData replaces storage and values set earlier would go to the discarded
			/// XmlInfoSet.
			/// </summary>
			public FieldDefinitionRequiredRoles(IDataSource source, bool copy) {
				this.storage = new XmlInfoSet();
				ImportData(source, copy);
				this.Schema = ((IProvidesSchema)source).Schema;
				this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
			}

			

			/// <summary>
			/// Returns a new node with the same schema that holds only the fields named in the
			/// changed-fields table. Example: after Role and Secure are set, the result carries
			/// just Role and Secure. An Unchanged node, or one without the table, yields an empty
			/// node. Nothing here copies ___ChangeStatus, so the result reads Unchanged until a
			/// caller stamps it.
			/// </summary>
			public FieldDefinitionRequiredRoles GetChanges() {
				FieldDefinitionRequiredRoles result = new FieldDefinitionRequiredRoles(this.Schema, this.Schema.FindElement(this.SchemaElementName));
				result.ChangesOnly = true;
				if (this.ChangeStatus == ChangeStatus.Unchanged)
					return result;
				if (this.storage.Contains(ChangedFieldsID)) {
					Hashtable ht = (Hashtable) this.storage[ChangedFieldsID];
					foreach (string name in ht.Keys) 
						result.storage[name] = this.storage[name];
					return result;
				} 
				else {
					return result;
				}
			}

			/// <summary>
			/// A missing ___ChangeStatus entry reads as Unchanged, so imported nodes count as
			/// unchanged unless their data carries the entry.
			/// </summary>
			public ChangeStatus ChangeStatus 
			{ 
				get { 
					if (!this.storage.Contains("___ChangeStatus")) 
						return ChangeStatus.Unchanged;
					else return (ChangeStatus) this.storage["___ChangeStatus"];
				}
				set { this.storage["___ChangeStatus"] = value; }
			}


			IDataSource ISupportsSaxda.ExportData() {
				return base.ExportData();
			}

			/// <summary>
			/// Converts the field to its name and checks it against the names recorded at import.
			/// </summary>
			public bool IsPresent(FieldDefinitionRequiredRoles.BaseField field) {
				return this.IsPresent((string) field);
			}

			public bool IsPresent(string fieldName) {
				return initializedFields.Contains(fieldName);
			}

			public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionRequiredRoles");
			}

			public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
				// Resolves schema, element and field again on every call.
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionRequiredRoles").FindField(fieldName);

			}	
	
			/// <summary>
			/// Only nodes are accepted; a sequence throws InvalidCastException. Copying builds a
			/// new XmlInfoSet carrying this node's current schema and element name and passes
			/// ChangedFieldsID to its import. Without copying, storage becomes the caller's object.
			/// Afterwards, each field of the source's schema element that has child data is
			/// recorded as present.
			/// </summary>
			public override void ImportData(IDataSource data, bool copyData) {
				if (!(data is IDataSourceNode)) throw new InvalidCastException();
				if (copyData) {
					XmlInfoSet ci = new XmlInfoSet();
					ci.Schema = this.Schema;
					ci.SchemaElementName = this.SchemaElementName;
					ci.ImportData(data as IDataSourceNode, ChangedFieldsID);
					this.storage = ci;
				} 
				else {
					this.storage = (XmlInfoSet) data;
				}
				foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
					if (data.GetChildData(field.Name) != null) this.initializedFields[field.Name] = true;
				}
			}



			public override ZenriNex.Schema Schema
			{
				get { return storage.Schema; }
				set { this.storage.Schema = value; }
			}
			public override string SchemaElementName {
				get { return storage.SchemaElementName; }
				set { this.storage.SchemaElementName = value; }
			}

			/// <summary>
			/// Called by every property setter: marks the node Modified, creates the table when the
			/// entry is null or DBNull, and records the name. Setting the same field twice leaves
			/// one key.
			/// </summary>
			public override void ChangedField(string fieldName) {
				this.ChangeStatus = ChangeStatus.Modified;
				if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
					this.storage[ChangedFieldsID] = new Hashtable();
				Hashtable ht = (Hashtable) this.storage[ChangedFieldsID];
				ht[fieldName] = true;
			}

			/// <summary>
			/// Returns a new services object on each call, bound to the repository's host.
			/// </summary>
			public FieldDefinitionRequiredRolesTypeServices Services(IApplicationRepository app) {
				return new FieldDefinitionRequiredRolesTypeServices(app.Host);
			}


			/// <summary>
			/// Reads treat null and DBNull alike and return an empty string; writes store the value
			/// and then record the change.
			/// </summary>
			public string Role
			{
				get
				{
					object val = this.storage["Role"];
					if (val == null || val == DBNull.Value) return "";
					else return (string) val;
				}
				set
				{
					this.storage["Role"] = value;
					ChangedField("Role");
				}
			}

			/// <summary>
			/// A missing value reads as false, so an unset flag and an explicit false look the
			/// same.
			/// </summary>
			public bool Secure
			{
				get
				{
					object val = this.storage["Secure"];
					if (val == null || val == DBNull.Value) return false;
					else return (bool) val;
				}
				set
				{
					this.storage["Secure"] = value;
					ChangedField("Secure");
				}
			}

			public string _CreatedBy
			{
				get
				{
					object val = this.storage["_CreatedBy"];
					if (val == null || val == DBNull.Value) return "";
					else return (string) val;
				}
				set
				{
					this.storage["_CreatedBy"] = value;
					ChangedField("_CreatedBy");
				}
			}

			/// <summary>
			/// A missing date reads as Utility.NullDate instead of failing the DateTime cast.
			/// </summary>
			public DateTime _CreatedDate
			{
				get
				{
					object val = this.storage["_CreatedDate"];
					if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
					else return (DateTime) val;
				}
				set
				{
					this.storage["_CreatedDate"] = value;
					ChangedField("_CreatedDate");
				}
			}

			public string _ModifiedBy
			{
				get
				{
					object val = this.storage["_ModifiedBy"];
					if (val == null || val == DBNull.Value) return "";
					else return (string) val;
				}
				set
				{
					this.storage["_ModifiedBy"] = value;
					ChangedField("_ModifiedBy");
				}
			}

			public DateTime _ModifiedDate
			{
				get
				{
					object val = this.storage["_ModifiedDate"];
					if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
					else return (DateTime) val;
				}
				set
				{
					this.storage["_ModifiedDate"] = value;
					ChangedField("_ModifiedDate");
				}
			}

			/// <summary>
			/// Follows the Role pattern: an empty string when the value is absent.
			/// </summary>
			public string ID
			{
				get
				{
					object val = this.storage["ID"];
					if (val == null || val == DBNull.Value) return "";
					else return (string) val;
				}
				set
				{
					this.storage["ID"] = value;
					ChangedField("ID");
				}
			}

			/// <summary>
			/// The explicit interface import routes to the base one-argument overload.
			/// </summary>
			void ISupportsSaxda.ImportData(IDataSource data) {
				base.ImportData(data);
			}

			[CeliumGenerated]
			public class QueryRequest : QuerySource.QueryRequestDetails
			{
				/// <summary>
				/// Copies the current Fields array, or starts empty when it is null, appends a
				/// reference with the given aggregate and writes back a new array, so each call
				/// reallocates.
				/// </summary>
				public void AddField(BaseField field, AggregateType aggType)
				{
					List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
					FieldReference r = new FieldReference((string) field);
					r.AggregateType = aggType;
					fields.Add(r);
					this.Fields = fields.ToArray();
				}

			}

			[CeliumGenerated]
			public class BaseField
			{
				/// <summary>
				/// Field name as used for storage keys and schema lookup; the implicit string
				/// conversion exposes it.
				/// </summary>
				string field;

				public BaseField(string field) {
					this.field = field;
				}

				/// <summary>
				/// A null BaseField throws NullReferenceException here.
				/// </summary>
				public static implicit operator string(BaseField bf) {
					return bf.field;
				}
					
			}

			/// <summary>
			/// One subclass per property; each behaves exactly as BaseField.
			/// </summary>
			[CeliumGenerated]
			public class RoleField : BaseField
			{
				public RoleField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class SecureField : BaseField
			{
				public SecureField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class _CreatedByField : BaseField
			{
				public _CreatedByField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class _CreatedDateField : BaseField
			{
				public _CreatedDateField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class _ModifiedByField : BaseField
			{
				public _ModifiedByField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class _ModifiedDateField : BaseField
			{
				public _ModifiedDateField(string a)
					: base(a)
				{
				}
			}

			[CeliumGenerated]
			public class IDField : BaseField
			{
				public IDField(string a)
					: base(a)
				{
				}
			}

			/// <summary>
			/// Holds the predicate text that Pred builds.
			/// </summary>
			[CeliumGenerated]
			public class Predicate
			{
				public string Text;
			}

			[CeliumGenerated]
			public class Pred
			{
				/// <summary>
				/// Text is the field name, " =", then the value in double quotes; Role("x") gives
				/// Role ="x". A null val throws NullReferenceException from ToString.
				/// </summary>
				public static Predicate Role(string val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "Role =" + delim + val.ToString() + delim;
					return p;
				}

				/// <summary>
				/// bool.ToString yields True or False, so Secure(true) produces Secure ="True".
				/// </summary>
				public static Predicate Secure(bool val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "Secure =" + delim + val.ToString() + delim;
					return p;
				}

				public static Predicate _CreatedBy(string val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
					return p;
				}

				/// <summary>
				/// DateTime.ToString follows the current culture, so the date text in the predicate
				/// varies with culture settings.
				/// </summary>
				public static Predicate _CreatedDate(DateTime val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
					return p;
				}

				public static Predicate _ModifiedBy(string val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
					return p;
				}

				public static Predicate _ModifiedDate(DateTime val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
					return p;
				}

				public static Predicate ID(string val)
				{
					char delim = '"';
					Predicate p = new Predicate();
					p.Text = "ID =" + delim + val.ToString() + delim;
					return p;
				}
			}

			/// <summary>
			/// Shared static instances, one per property, for passing to Sort, Find, IsPresent and
			/// QueryRequest.AddField.
			/// </summary>
			[CeliumGenerated]
			public class Fields
			{
				public static RoleField Role = new RoleField("Role");
				public static SecureField Secure = new SecureField("Secure");
				public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
				public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
				public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
				public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
				public static IDField ID = new IDField("ID");

				public Fields() {}
			}
		}
}

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Same shape as the RequiredRoles services class, holding a host for
	/// FieldDefinitionFiltersCriteria.
	/// </summary>
	[CeliumGenerated]  
	public class FieldDefinitionFiltersCriteriaTypeServices {

		IQueryEngineHost host;

		public static FieldDefinitionFiltersCriteriaTypeServices Instance(AppObjects app) {
			return new FieldDefinitionFiltersCriteriaTypeServices(app.Host);
		}

		public FieldDefinitionFiltersCriteriaTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}
}

namespace BribeNia.DbFramework.Schema {
	/// <summary>
	/// Mirrors FieldDefinitionRequiredRolesSequence member for member, with
	/// FieldDefinitionFiltersCriteria nodes as items and FieldDefinitionFiltersCriteria as element
	/// name.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFiltersCriteria")]
	public class FieldDefinitionFiltersCriteriaSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;

		public bool ChangesOnly = false;

	    /// <summary>
	    /// A null or empty array gives null, not an empty sequence.
	    /// </summary>
	    public static implicit operator FieldDefinitionFiltersCriteriaSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

		    FieldDefinitionFiltersCriteriaSequence result = new FieldDefinitionFiltersCriteriaSequence();
		    result.AddArray(arr);
		    return result;
	    }

		public override XmlSequence GetSequence() { return this.sequence; }
		public override Type GetNodeType() { return typeof(FieldDefinitionFiltersCriteria); }

		public FieldDefinitionFiltersCriteriaSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionFiltersCriteria";
		}

		public FieldDefinitionFiltersCriteriaSequence() {
			sequence = new XmlSequence();
		}
		public FieldDefinitionFiltersCriteriaSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection) seq);
		}

		public FieldDefinitionFiltersCriteriaSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// The one-argument form copies; copy false shares the caller's sequence.
		/// </summary>
		public FieldDefinitionFiltersCriteriaSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionFiltersCriteria.BaseField field) {
			base.Sort(new object[] 
				{ascDesc,
				 (string) field});
		}

		public int Count { get { return ((ArrayList) this.sequence).Count; } }


		IDataSource ISupportsSaxda.ExportData() {
			return this.sequence; 
		}

		public override IDataSourceSequence ExportData() {
			return this.sequence;
		}

		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}

		/// <summary>
		/// A single node becomes a one-element sequence. Copy true imports into a new XmlSequence,
		/// and copy false adopts the caller's XmlSequence by reference.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence cp = new XmlSequence(false);
				cp.ImportData(data as IDataSourceSequence);
				this.sequence = cp;
			}
			else {
				this.sequence = (XmlSequence) data;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get { return this.sequence.Schema; }
			set { this.sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return this.sequence.SchemaElementName; }
			set { this.sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// One-based like the RequiredRoles indexer: index 1 is element 0, and reads wrap without
		/// copying.
		/// </summary>
		public FieldDefinitionFiltersCriteria this[int index]
		{
			get
			{
				FieldDefinitionFiltersCriteria result = new FieldDefinitionFiltersCriteria(((ArrayList) this.sequence)[index-1] as IDataSource, false);
				return result;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList) this.sequence)[index-1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionFiltersCriteria item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		public FieldDefinitionFiltersCriteria Find(FieldDefinitionFiltersCriteria.BaseField field, object val) {
			IDataSourceNode result = this.sequence.Find((string) field, val) as IDataSourceNode;
			if (result == null) return null;
			return new FieldDefinitionFiltersCriteria(result, false);
		}

		/// <summary>
		/// Position is zero-based here, unlike the indexer.
		/// </summary>
		public void Insert(int position, FieldDefinitionFiltersCriteria item) {
			item.ChangeStatus = ChangeStatus.New;
			((ArrayList) this.sequence).Insert(position, item.ExportData());
		}


		/// <summary>
		/// Stamps Removed, then drops the item's data from the list.
		/// </summary>
		public void Remove(FieldDefinitionFiltersCriteria item) {
			item.ChangeStatus = ChangeStatus.Removed;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFiltersCriteria item) {
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Keeps the items that are not Unchanged, each reduced by the node's GetChanges and
		/// stamped New by Add.
		/// </summary>
		public FieldDefinitionFiltersCriteriaSequence GetChanges() {
			FieldDefinitionFiltersCriteriaSequence newBts = new FieldDefinitionFiltersCriteriaSequence();
			newBts.ChangesOnly = true;
			foreach (IDataSourceNode i in this.sequence) {
				FieldDefinitionFiltersCriteria node = new FieldDefinitionFiltersCriteria(i);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					newBts.Add(node.GetChanges());
			}
			return newBts;

		}
	}
}
