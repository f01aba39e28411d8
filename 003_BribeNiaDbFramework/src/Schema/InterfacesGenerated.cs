/*
 * Wraps schema-described records in typed objects: FieldDefinitionWorkflowsStagesPrepareScript
 * keeps each field in an XmlInfoSet keyed by field name, and
 * FieldDefinitionWorkflowsStagesInlineScriptSequence keeps its items as exported nodes in an
 * XmlSequence. Property setters write the value and then call ChangedField, which marks the record
 * Modified and adds the field name to a table kept inside the same storage. GetChanges later reads
 * that table to build a node that holds only those fields. The nested Fields, Pred and
 * QueryRequest types turn field names into query pieces. In the sequence, Add, Insert, Remove and
 * the indexer setter set an item's change status before its data enters or leaves the list.
 */
using System;
using BribeNia.DbFramework;
using ZenriNex;
using static ZenriNex.QuerySource;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework.Schema;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;


namespace BribeNia.DbFramework.Schema
{
	#region FieldDefinitionWorkflowsStages

	/// <summary>
	/// Typed record whose values all live in the inherited storage, so Schema, SchemaElementName,
	/// the change status and the changed-field table are all read from and written to that one
	/// XmlInfoSet.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesPrepareScript")]
	public class FieldDefinitionWorkflowsStagesPrepareScript :
		BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionWorkflowsStagesPrepareScript
	{
		/// <summary>
		/// Set to true only on nodes built by GetChanges, marking them as partial records.
		/// </summary>
		public bool ChangesOnly;

		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of modified field names. It is
		/// also passed to XmlInfoSet.ImportData when data is copied in.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Assigned only by the IApplicationRepository constructor; the other constructors leave it
		/// null.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that held non-null data when ImportData ran. Property setters do
		/// not add to it.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Looks up the schema by its namespace key through the application host. The storage must
		/// exist before Schema and SchemaElementName are assigned, because both properties write
		/// into it.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript(IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();

			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesPrepareScript";

			this.App = app;
		}

		/// <summary>
		/// Binds to a given schema and element but sets neither App nor host. GetChanges uses this
		/// constructor for its result node.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Simple access constructor, but doesn't initialize anything!
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript()
		{}

		public FieldDefinitionWorkflowsStagesPrepareScript(IDataSource source) : this(source, true)
		{}

		/// <summary>
		/// The source must be both an IDataSourceNode and an IProvidesSchema. Otherwise ImportData
		/// throws InvalidCastException, or the `as` cast yields null. Schema and element name are
		/// copied from the source after the import.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		/// <summary>
		/// Returns a new node that is just the changes (modified fields) 
		/// for this node.  Full storage schema is maintained in the node, but
		/// only the modified fields have data in them.  This method assumes
		/// that the user has called ChangedField(fieldName) for every field that
		/// was changed.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript GetChanges()
		{
			// The result node has the same schema and element as this one, and starts with no
			// field values.
			FieldDefinitionWorkflowsStagesPrepareScript node = new FieldDefinitionWorkflowsStagesPrepareScript(Schema, this.Schema.FindElement(SchemaElementName));
			node.ChangesOnly = true;
			// An unmodified record yields an empty node, even if the changed-field table holds
			// entries.
			if (ChangeStatus == ChangeStatus.NoChange)
				return node;

			// If status is Modified but no field was ever recorded, the node is returned empty.
			// Example: after setting Script and ID, the table holds {Script, ID}, so the new node
			// holds just those two values.
			if (this.storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
				foreach (string fName in changedFields.Keys)
				{
					node.storage[fName] = this.storage[fName];
				}
				return node;
			}
			else
			{
				return node;
			}
		}

		/// <summary>
		/// Kept in storage under its own key. A record that never had a status reads as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!this.storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChange;

				return (ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}

		#region ISupportsSaxda Members

		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		#endregion

		#region Get/Set for fields, Support routines for output types




		/// <summary>
		/// Relies on BaseField's implicit conversion to string, so any Fields member can be passed.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// Only reports fields seen by ImportData. A value assigned through a setter does not make
		/// this true.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}



		/// <summary>
		/// Resolves the schema and element through the host on every call; nothing is cached.
		/// </summary>
		static public ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesPrepareScript");
		}



		static public ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesPrepareScript").FindField(fieldName);
		}


		/// <summary>
		/// With copyData, a new XmlInfoSet is filled and this node's current schema binding is
		/// carried over. Without it, the source object itself becomes storage, so later writes go
		/// straight into it, and the source must be an XmlInfoSet or the cast throws.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet set = new XmlInfoSet();
				set.Schema = Schema;
				set.SchemaElementName = SchemaElementName;

				set.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = set;
			}
			else
			{
				this.storage = (XmlInfoSet)data;
			}
		
			// Walks the field list from the source's own schema, marking each field that has child
			// data as initialized.
			foreach (ZenriNex.Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(f.Name) != null)
				{
					initializedFields[f.Name] = true;
				}
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Every setter call records the field, even if the value is unchanged. Repeat calls for
		/// one name keep a single entry because it is a Hashtable key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Modified;
			// if the ChangedFieldsID is NULL, create a new table, otherwise, we'll use the existing one
			if (this.storage[ChangedFieldsID] == DBNull.Value ||
				this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();

			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		#endregion

		#region Auxilliary calls to table server

		/// <summary>
		/// Builds a new services object on the application host at each call.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScriptTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionWorkflowsStagesPrepareScriptTypeServices(app.Host);
		}

		#endregion

		#region public fields

		/// <summary>
		/// A missing or DBNull value reads as an empty string, so the getter cannot tell an absent
		/// value from an empty one.
		/// </summary>
		public string Script 
		{
			get
			{
				object val =  (object)storage["Script"];
				if (val == null || val == DBNull.Value)
					return "";

				return (string)val;
			}
			set
			{
				this.storage["Script"] = value;
				ChangedField("Script");
			}
		}


		public string _CreatedBy 
		{
			get
			{
				object val =  (object)storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
					return "";

				return (string)val;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}


		/// <summary>
		/// A missing or DBNull value reads as Utility.NullDate rather than throwing on the DateTime
		/// cast.
		/// </summary>
		public System.DateTime _CreatedDate 
		{
			get
			{
				object val =  (object)storage["_CreatedDate"];
				if (val == null || val == DBNull.Value)
					return Utility.NullDate;

				return (DateTime)val;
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
				object val =  (object)storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value)
					return "";

				return (string)val;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}


		public System.DateTime _ModifiedDate 
		{
			get
			{
				object val =  (object)storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value)
					return Utility.NullDate;

				return (DateTime)val;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}


		/// <summary>
		/// Read and written under the key "ID", the same name Fields.ID carries for queries.
		/// </summary>
		public string ID 
		{
			get
			{
				object val =  (object)storage["ID"];
				if (val == null || val == DBNull.Value)
					return "";

				return (string)val;
			}
			set
			{
				this.storage["ID"] = value;
				ChangedField("ID");
			}
		}


		void ZenriNex.ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
		#endregion

		#region public classes

		#region QueryRequest
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Adds a field to the list of fields to select.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is an array, so each call copies it into a list, appends the new
				// reference and stores a fresh array. Duplicates are not checked, and a null array
				// starts a new list.
				List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference reference = new FieldReference((string)field);
				reference.AggregateType = aggType;
				fields.Add(reference);
				this.Fields = fields.ToArray();
			}
		}
		#endregion

		#region BaseField
		/// <summary>
		/// Carries a field name. The implicit conversion lets field objects go anywhere a string
		/// name is expected.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		#endregion

		#region ScriptField
		[CeliumGenerated]
		public class ScriptField : BaseField
		{
			public ScriptField(string a) : base(a)
			{}
		}
		#endregion


		#region _CreatedByField
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a)
			{}
		}
		#endregion


		#region _CreatedDateField
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{}
		}
		#endregion


		#region _ModifiedByField
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{}
		}
		#endregion


		#region _ModifiedDateField
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{}
		}
		#endregion


		#region IDField
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
			{}
		}
		#endregion


		#region Predicate
		/// <summary>
		/// Holds a condition as plain text, as built by the Pred methods.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;

		}
		#endregion

		#region Pred
		[CeliumGenerated]
		public class Pred
		{


			/// <summary>
			/// Builds text of the form Script ="value", putting val's ToString between double
			/// quotes. A null val throws NullReferenceException.
			/// </summary>
			static public Predicate Script(string val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "Script =" + tick + val.ToString() + tick;
				return result;
			}

			static public Predicate _CreatedBy(string val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "_CreatedBy =" + tick + val.ToString() + tick;
				return result;
			}

			/// <summary>
			/// DateTime.ToString uses the current culture's format, so the predicate text varies
			/// with culture settings.
			/// </summary>
			static public Predicate _CreatedDate(System.DateTime val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "_CreatedDate =" + tick + val.ToString() + tick;
				return result;
			}

			static public Predicate _ModifiedBy(string val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "_ModifiedBy =" + tick + val.ToString() + tick;
				return result;
			}

			static public Predicate _ModifiedDate(System.DateTime val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "_ModifiedDate =" + tick + val.ToString() + tick;
				return result;
			}

			static public Predicate ID(string val)
			{
				string tick = "\"";
				Predicate result = new Predicate();
				result.Text = "ID =" + tick + val.ToString() + tick;
				return result;
			}

		}
		#endregion

		#region Fields
		/// <summary>
		/// One shared instance per field, each named exactly as its storage key, for use with
		/// IsPresent, AddField, Sort and Find.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			static public ScriptField Script = new ScriptField("Script");
			static public _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			static public _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			static public _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			static public _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			static public IDField ID = new IDField("ID");

		}
		#endregion

		#endregion
	}
	#endregion



	#region FieldDefinitionWorkflowsStagesInlineScript

	/// <summary>
	/// Holds only the host. Instance creates a new object on every call rather than sharing one.
	/// </summary>
	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesInlineScriptTypeServices
	{
		private IQueryEngineHost host;

		static public FieldDefinitionWorkflowsStagesInlineScriptTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionWorkflowsStagesInlineScriptTypeServices(app.Host);
		}

		public FieldDefinitionWorkflowsStagesInlineScriptTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}



	}
	#endregion


	#region FieldDefinitionWorkflowsStagesInlineScriptSequence

	/// <summary>
	/// Typed list over an XmlSequence whose elements are exported item nodes. Items are wrapped in
	/// FieldDefinitionWorkflowsStagesInlineScript objects only when read.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesInlineScript")]
	public class FieldDefinitionWorkflowsStagesInlineScriptSequence : 
		BaseSequence, 
		IProvidesSchema,
		ISupportsSaxda
	{
		public bool ChangesOnly;

		private XmlSequence sequence;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		static public implicit operator FieldDefinitionWorkflowsStagesInlineScriptSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionWorkflowsStagesInlineScriptSequence returnValue = new FieldDefinitionWorkflowsStagesInlineScriptSequence();
			returnValue.AddArray(arr);
			return returnValue;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflowsStagesInlineScript);
		}

		public FieldDefinitionWorkflowsStagesInlineScriptSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesInlineScript";
		}

		public FieldDefinitionWorkflowsStagesInlineScriptSequence()
		{
			this.sequence = new XmlSequence();
		}

		public FieldDefinitionWorkflowsStagesInlineScriptSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}

		public FieldDefinitionWorkflowsStagesInlineScriptSequence(IDataSource source) : this(source, true)
		{}

		public FieldDefinitionWorkflowsStagesInlineScriptSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the sort direction and field name to the base Sort as one object array.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesInlineScript.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}
		
		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}

		#region ISupportsSaxda Members

		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence, so copying works for both
		/// nodes and sequences. Without copy, the data object is kept as is and must be an
		/// XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, (ICollection)new object[]{ data });
			}

			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				this.sequence = (XmlSequence)seq;
			}
			else
			{
				this.sequence = (XmlSequence)data;
			}
		}
		#endregion

		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}


		/// <summary>
		/// The index is 1-based: index 1 reads element 0, and index 0 points before the list. The
		/// item is built with copy set to false.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript this[int index]
		{
			get
			{
				FieldDefinitionWorkflowsStagesInlineScript item = new FieldDefinitionWorkflowsStagesInlineScript(((ArrayList)this.sequence)[index - 1] as IDataSource, false);
				return item;
			}
			set
			{
				// The value is marked Modified before its data is exported into the slot.
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)this.sequence)[index-1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionWorkflowsStagesInlineScript item)
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			this.sequence.Add(item.ExportData());
		}

		public FieldDefinitionWorkflowsStagesInlineScript Find(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, object val)
		{
			IDataSourceNode item = this.sequence.Find((string)field, val) as IDataSourceNode;
			if (item == null) return null;
			return new FieldDefinitionWorkflowsStagesInlineScript((IDataSource)item, false);
		}

		/// <summary>
		/// Unlike the indexer, position is passed unchanged to ArrayList.Insert, so it is 0-based.
		/// </summary>
		public void Insert(int position, FieldDefinitionWorkflowsStagesInlineScript item)
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			((ArrayList)this.sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted, then its exported data is removed from the list.
		/// </summary>
		public void Remove(FieldDefinitionWorkflowsStagesInlineScript item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionWorkflowsStagesInlineScript item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Wraps each stored node with the one-argument constructor and keeps only those whose
		/// status is not NoChange. Each kept item is reduced with its own GetChanges before being
		/// added.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScriptSequence GetChanges()
		{
			FieldDefinitionWorkflowsStagesInlineScriptSequence seq = new FieldDefinitionWorkflowsStagesInlineScriptSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode nd in this.sequence)
			{
				FieldDefinitionWorkflowsStagesInlineScript obj = new FieldDefinitionWorkflowsStagesInlineScript((IDataSource)nd);
				if (obj.ChangeStatus != ChangeStatus.NoChange)
				{
					seq.Add(obj.GetChanges());
				}
			}

			return seq;
		}


	}
	#endregion
}
