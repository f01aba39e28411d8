/*
 * Wraps records of the BL__WorkflowMessagesCancel schema element, which has four string fields
 * (EnteredBy, EnteredWhen, Explanation and ID), so callers can read, edit, query and collect them
 * with change tracking. The sequence class holds one XmlSequence of node data and hands out node
 * objects that, when made without copying, write straight into that shared data. Each node keeps
 * its field values, its change status and a table of changed field names together in one
 * XmlInfoSet, keyed by name. Property setters, Add, Insert and Remove stamp a status, and
 * GetChanges on either class reads those stamps to build a result holding only changed records and
 * fields. Nested helpers supply typed field names, equality predicate text and aggregate field
 * lists for queries.
 */
namespace BribeNia.AlleRix.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Security.Principal;
	using System.Xml.Serialization;
	using System.Xml;

	#region DbfschemaSchema
	#region BL__WorkflowMessagesCancel classes

	/// <summary>
	/// Typed list over one XmlSequence. Every member reads or replaces the private sequence field,
	/// so Schema and SchemaElementName live on that sequence, and after ImportData swaps it they
	/// report the new sequence's values.
	/// </summary>
	[global::ZenriNex.CeliumGenerated, global::System.Xml.Serialization.XmlType(TypeName = "BL__WorkflowMessagesCancel", Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
	public class BL__WorkflowMessagesCancelSequence : global::ZenriNex.BaseSequence, global::ZenriNex.IProvidesSchema, global::ZenriNex.ISupportsSaxda
	{
		#region constructors

			private global::ZenriNex.XmlSequence sequence ;
			/// <summary>
			/// Set to true only by GetChanges, to mark a result holding just changed records;
			/// nothing in this class reads it.
			/// </summary>
			public bool ChangesOnly;

			/// <summary>
			/// A null or empty array yields null rather than an empty sequence; otherwise a new
			/// sequence is filled through the base AddArray.
			/// </summary>
			public static implicit operator BL__WorkflowMessagesCancelSequence(System.Array arr)
			{
				if (arr == null || arr.Length == 0)
					return null;

				BL__WorkflowMessagesCancelSequence s = new BL__WorkflowMessagesCancelSequence();
				s.AddArray(arr);
				return s;
			}

			public override ZenriNex.XmlSequence GetSequence()
			{
				return sequence;
			}

			public override Type GetNodeType()
			{
				return typeof(BL__WorkflowMessagesCancel);
			}

			/// <summary>
			/// The sequence must exist before Schema and SchemaElementName are set, because both
			/// properties write through to it.
			/// </summary>
			public BL__WorkflowMessagesCancelSequence(global::ZenriNex.IApplicationRepository app)
			{
				this.sequence = new global::ZenriNex.XmlSequence();
				global::ZenriNex.IQueryEngineHost host = app.Host;
				Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
				this.SchemaElementName = "BL__WorkflowMessagesCancel";
			}
			
	        /// <summary>
	        /// Schema and SchemaElementName are not assigned here, so they keep whatever a new
	        /// XmlSequence starts with.
	        /// </summary>
	        public BL__WorkflowMessagesCancelSequence()
			{
				this.sequence = new global::ZenriNex.XmlSequence();
			}
			/// <summary>
			/// The cast requires seq to implement ICollection, otherwise it throws
			/// InvalidCastException.
			/// </summary>
			public BL__WorkflowMessagesCancelSequence(global::ZenriNex.IDataSourceSequence seq)
			{
				this.sequence = new global::ZenriNex.XmlSequence((System.Collections.ICollection)seq);
			}

			/// <summary>
			/// Copies the source by default; ImportData holds the copy rules.
			/// </summary>
			public BL__WorkflowMessagesCancelSequence(global::ZenriNex.IDataSource source): this(source, true) {}

			public BL__WorkflowMessagesCancelSequence(global::ZenriNex.IDataSource source, bool copy)
			{
				ImportData(source, copy);
			}

			/// <summary>
			/// Hands the direction flag and the field name, as a two-element object array, to the
			/// base Sort; BaseField converts implicitly to its name string.
			/// </summary>
			public void Sort(bool ascDesc, BL__WorkflowMessagesCancel.BaseField field)
			{
				base.Sort(new object[] { ascDesc, (string)field });
			}
		#endregion

		#region Counts the number of elements

			public int Count
			{
				get { return ((System.Collections.ArrayList)sequence).Count; }
			}
		#endregion

		#region Data import/export methods

			global::ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
			{
				return sequence as global::ZenriNex.IDataSource;
			}

			public override global::ZenriNex.IDataSourceSequence ExportData()
			{
				return sequence;
			}

			public void ImportData(global::ZenriNex.IDataSource data)
			{
				ImportData(data, true);
			}

			/// <summary>
			/// A single node is first wrapped in a one-element sequence, so both branches see a
			/// sequence. With copy true the data must be a sequence (else InvalidCastException),
			/// and a new XmlSequence filled by its ImportData replaces the current one. With copy
			/// false the object itself becomes the backing sequence, so it must be an XmlSequence
			/// or the cast throws; a wrapped node satisfies this.
			/// </summary>
			public void ImportData(global::ZenriNex.IDataSource data, bool copy)
			{
				if (data is global::ZenriNex.IDataSourceNode)
                {
                    data = new ZenriNex.XmlSequence(false, (System.Collections.ICollection)new object[] { data });
                }

				if (copy)
				{
					if (! (data is global::ZenriNex.IDataSourceSequence))
						throw new InvalidCastException();

					global::ZenriNex.XmlSequence newSequence = new global::ZenriNex.XmlSequence(false);
					newSequence.ImportData(data as global::ZenriNex.IDataSourceSequence);
					sequence = newSequence;
				}
				else
				{
					sequence = (global::ZenriNex.XmlSequence)(object)data;
				}
			}

			public override ZenriNex.Schema Schema
			{
				get
				{
					return sequence.Schema;
				}
				set
				{
					sequence.Schema = value;
				}
			}

			public override string SchemaElementName
			{
				get
				{
					return sequence.SchemaElementName;
				}
				set
				{
					sequence.SchemaElementName = value;
				}
			}
		#endregion

		#region accesors

			/// <summary>
			/// Indexing is one-based: index 1 reads ArrayList element 0, and index 0 makes
			/// ArrayList throw ArgumentOutOfRangeException. The returned node wraps the element
			/// without copying, so its setters change the stored element. The setter marks the
			/// value Changed before storing its exported data in that slot.
			/// </summary>
			public BL__WorkflowMessagesCancel this[int index]
			{
				get
				{
					BL__WorkflowMessagesCancel node = new BL__WorkflowMessagesCancel(((System.Collections.ArrayList)sequence)[index-1] as global::ZenriNex.IDataSource, false);
					return node;
				}
				set
				{
					value.ChangeStatus = global::ZenriNex.ChangeStatus.Changed;
					((System.Collections.ArrayList)sequence)[index-1] = value.ExportData();
				}
			}

			/// <summary>
			/// The item is stamped New before its exported data is appended, so GetChanges will
			/// pick it up.
			/// </summary>
			public void Add(BL__WorkflowMessagesCancel item)
			{
				item.ChangeStatus = global::ZenriNex.ChangeStatus.New;
				sequence.Add(item.ExportData());
			}

			/// <summary>
			/// Looks up by field name and value; returns null on no match, else a non-copying
			/// wrapper around the matched node.
			/// </summary>
			public BL__WorkflowMessagesCancel Find(BL__WorkflowMessagesCancel.BaseField field, object val)
			{
				global::ZenriNex.IDataSourceNode node = sequence.Find((string)field, val) as global::ZenriNex.IDataSourceNode;
				if (node == null)
					return null;
				else
					return new BL__WorkflowMessagesCancel(node, false);
			}

			/// <summary>
			/// The position goes to ArrayList.Insert unchanged, so it counts from zero, unlike the
			/// indexer.
			/// </summary>
			public void Insert(int position, BL__WorkflowMessagesCancel item)
			{
				item.ChangeStatus = global::ZenriNex.ChangeStatus.New;
				((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
			}

			/// <summary>
			/// The item is stamped Delete first, then its exported data is removed from the
			/// sequence.
			/// </summary>
			public void Remove(BL__WorkflowMessagesCancel item)
			{
				item.ChangeStatus = global::ZenriNex.ChangeStatus.Delete;
				sequence.Remove(item.ExportData ());
			}
			
			public int IndexOf(BL__WorkflowMessagesCancel item)
			{
				return sequence.IndexOf(item.ExportData ());
			}
		#endregion

		#region misc
			/// <summary>
			/// Each element is wrapped with the copying constructor, and only those whose status is
			/// not Original contribute their own GetChanges result. Add then stamps every added
			/// record New. Example: three records, one with Explanation edited, give a one-record
			/// result holding only Explanation.
			/// </summary>
			public BL__WorkflowMessagesCancelSequence GetChanges()
			{
				BL__WorkflowMessagesCancelSequence r = new BL__WorkflowMessagesCancelSequence();
				r.ChangesOnly = true;
				foreach (global::ZenriNex.IDataSourceNode elem in sequence)
				{
					BL__WorkflowMessagesCancel n = new BL__WorkflowMessagesCancel(elem as global::ZenriNex.IDataSource);
					if ( n.ChangeStatus != global::ZenriNex.ChangeStatus.Original )
					{
						r.Add(n.GetChanges());
					}
				}

				return r;
			}
			
			
		#endregion

	}

	
	/// <summary>
	/// Single record. Its values sit in storage under field-name keys, next to the
	/// "___ChangeStatus" entry and the changed-field table.
	/// </summary>
	[global::ZenriNex.CeliumGenerated, global::System.Xml.Serialization.XmlType(TypeName = "BL__WorkflowMessagesCancel", Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
	public class BL__WorkflowMessagesCancel : global::ZenriNex.BaseNode, global::ZenriNex.IProvidesSchema, global::ZenriNex.ISupportsSaxda, Interfaces.IBLWorkflowMessagesCancel
	{
		#region constructors
			/// <summary>
			/// Key of the changed-field table inside storage; it is also passed to
			/// XmlInfoSet.ImportData when copying.
			/// </summary>
			private const string ChangedFieldsID = "___ChangedFields";
			public bool ChangesOnly = false;
			/// <summary>
			/// Assigned only by the constructor that takes an application repository.
			/// </summary>
			private global::ZenriNex.IQueryEngineHost host = null;
			/// <summary>
			/// Names of fields found non-null during ImportData; IsPresent reads it.
			/// </summary>
			private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

			/// <summary>
			/// Storage is created first because the Schema and SchemaElementName setters write into
			/// it.
			/// </summary>
			public BL__WorkflowMessagesCancel(global::ZenriNex.IApplicationRepository app)
			{
				this.storage = new global::ZenriNex.XmlInfoSet();
				this.host = app.Host;
				this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
				this.SchemaElementName = "BL__WorkflowMessagesCancel";
				this.App = app;
			}

			/// <summary>
			/// Builds an empty record for a given schema type; GetChanges uses it for its result.
			/// </summary>
			public BL__WorkflowMessagesCancel(global::ZenriNex.Schema schema, global::ZenriNex.Schema.ComplexType ctype)
			{
				this.storage = new global::ZenriNex.XmlInfoSet();
				this.Schema = schema;
				this.SchemaElementName = ctype.Name;
			}

	        public BL__WorkflowMessagesCancel()
			{
				
			}

			public BL__WorkflowMessagesCancel(global::ZenriNex.IDataSource source): this(source, true) {}

			/// <summary>
			/// ImportData runs before Schema and SchemaElementName are taken from the source. The
			/// source must also implement IProvidesSchema, otherwise the as cast yields null and
			/// the property access throws.
			/// </summary>
			public BL__WorkflowMessagesCancel(global::ZenriNex.IDataSource source, bool copy)
			{
				this.storage = new global::ZenriNex.XmlInfoSet();
				ImportData(source, copy);
				this.Schema = (source as global::ZenriNex.IProvidesSchema).Schema;
				this.SchemaElementName = (source as global::ZenriNex.IProvidesSchema).SchemaElementName;
			}

			/// <summary>
			/// The result has the same schema element and ChangesOnly set. An Original record, or
			/// one with no changed-field table, gives an empty result. Otherwise only the keys in
			/// that table are copied: after setting ID and Explanation, exactly those two values
			/// are copied.
			/// </summary>
			public BL__WorkflowMessagesCancel GetChanges()
			{
				BL__WorkflowMessagesCancel newNode = new BL__WorkflowMessagesCancel(this.Schema, this.Schema.FindElement(this.SchemaElementName));
				newNode.ChangesOnly = true;

				if (ChangeStatus == global::ZenriNex.ChangeStatus.Original )
					return newNode;

				if (storage.Contains(ChangedFieldsID))
				{
					System.Collections.Hashtable changedFields = (System.Collections.Hashtable)(object)storage[ChangedFieldsID];
					foreach ( string fieldName in changedFields.Keys )
					{
						newNode.storage[fieldName] = this.storage[fieldName];
					}
					return newNode;
				}
				
				return newNode;
			}

			/// <summary>
			/// A missing entry reads as Original, so a freshly imported record without a status
			/// counts as unchanged.
			/// </summary>
			public global::ZenriNex.ChangeStatus ChangeStatus
			{
				get
				{
					if (!storage.Contains("___ChangeStatus"))
						return global::ZenriNex.ChangeStatus.Original;
					else
						return (global::ZenriNex.ChangeStatus) storage["___ChangeStatus"];
				}
				set
				{
					storage["___ChangeStatus"] = value;
				}
			}

			global::ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
			{
				return base.ExportData();
			}

			void ZenriNex.ISupportsSaxda.ImportData(global::ZenriNex.IDataSource data)
			{
				base.ImportData(data);
			}

			public bool IsPresent(BL__WorkflowMessagesCancel.BaseField field)
			{
				return IsPresent ( (string) field );
			}

			/// <summary>
			/// A field assigned later through its property still returns false unless it was
			/// present at import, since setters do not add to initializedFields.
			/// </summary>
			public bool IsPresent(string fieldName)
			{
				return initializedFields.Contains ( fieldName );
			}

			/// <summary>
			/// Static lookups needing no instance; they use the same schema key and element name as
			/// the constructors, and GetFieldDef goes one step further to the named field.
			/// </summary>
			public static global::ZenriNex.Schema.ComplexType GetCType(AppObjects app)
			{
				return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesCancel");
			}

			public static global::ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
			{
				return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesCancel").FindField(fieldName);
			}

		#endregion

		#region Data import/export methods


			/// <summary>
			/// Data must be a node. When copying, a new XmlInfoSet takes this record's schema and
			/// element name, imports the node and replaces storage. Otherwise the node itself
			/// becomes storage, so it must be an XmlInfoSet. Then every field defined for the
			/// source's element is marked present when its child data is non-null. Names marked by
			/// earlier imports are not cleared.
			/// </summary>
			public override void ImportData(global::ZenriNex.IDataSource data, bool copyData)
			{
				if (!(data is global::ZenriNex.IDataSourceNode))
					throw new InvalidCastException();
				
				if (copyData)
				{
					global::ZenriNex.XmlInfoSet newChild = new global::ZenriNex.XmlInfoSet();
					newChild.Schema = this.Schema;
					newChild.SchemaElementName = this.SchemaElementName;
					newChild.ImportData(data as global::ZenriNex.IDataSourceNode, ChangedFieldsID);

					this.storage = newChild;
				}
				else
				{
					this.storage = (global::ZenriNex.XmlInfoSet)(object)data;
				}
				
				foreach(ZenriNex.Schema.ElementField field in (data as global::ZenriNex.IProvidesSchema).Schema.FindElement((data as global::ZenriNex.IProvidesSchema).SchemaElementName).Fields.Values)
					if (data.GetChildData(field.Name) != null)
						initializedFields[field.Name] = true;
			}

			public override ZenriNex.Schema Schema
			{
				get
				{
					return storage.Schema;
				}
				set
				{
					storage.Schema = value;
				}
			}

			public override string SchemaElementName
			{
				get
				{
					return storage.SchemaElementName;
				}
				set
				{
					storage.SchemaElementName = value;
				}
			}

			/// <summary>
			/// Marks the record Changed and creates the table on first use, when the entry is null
			/// or DBNull. Recording a name is idempotent: setting Explanation twice leaves one key.
			/// </summary>
			public override void ChangedField(string fieldName)
			{
				 ChangeStatus = global::ZenriNex.ChangeStatus.Changed;
				if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				{
					storage[ChangedFieldsID] = new System.Collections.Hashtable();
				}
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)(object)storage[ChangedFieldsID];
				changedFields[fieldName] = true;
			}

		#endregion

		#region query request class

	        [global::ZenriNex.CeliumGenerated]
			public class QueryRequest : global::ZenriNex.QuerySource.QueryRequestDetails
			{
				/// <summary>
				/// Rebuilds the Fields array with one more entry rather than growing it in place.
				/// Example: Fields holding two references becomes a new three-element array; a null
				/// Fields starts from an empty list, giving one element.
				/// </summary>
				public void AddField(BL__WorkflowMessagesCancel.BaseField field, global::ZenriNex.AggregateType aggType)
				{
					System.Collections.Generic.List<global::ZenriNex.FieldReference> newFields = base.Fields == null ? new System.Collections.Generic.List<global::ZenriNex.FieldReference>() : new System.Collections.Generic.List<global::ZenriNex.FieldReference>(base.Fields);
					global::ZenriNex.FieldReference newField = new global::ZenriNex.FieldReference((string) field);
					newField.AggregateType = aggType;
					newFields.Add(newField);
					base.Fields = newFields.ToArray();
				}
			}
	        #endregion

				/// <summary>
				/// Holds a field name. The implicit string conversion lets typed field objects go
				/// wherever a name string is expected.
				/// </summary>
				[global::ZenriNex.CeliumGenerated]
	        	public class BaseField
        		{
        			private string field;
			        public BaseField(string field) { this.field = field; }
				    public static implicit operator string(BaseField bf) { return bf.field;}
   	        	}

				/// <summary>
				/// Each field subclass only passes its name on to BaseField.
				/// </summary>
				[global::ZenriNex.CeliumGenerated]
  	        	public class EnteredByField : BaseField
   	        	{
			        public EnteredByField(string a): base(a) {}
   	        	}
				[global::ZenriNex.CeliumGenerated]
  	        	public class EnteredWhenField : BaseField
   	        	{
			        public EnteredWhenField(string a): base(a) {}
   	        	}
				[global::ZenriNex.CeliumGenerated]
  	        	public class ExplanationField : BaseField
   	        	{
			        public ExplanationField(string a): base(a) {}
   	        	}
				[global::ZenriNex.CeliumGenerated]
  	        	public class IDField : BaseField
   	        	{
			        public IDField(string a): base(a) {}
   	        	}

		#region Predicate class

				[global::ZenriNex.CeliumGenerated]
				public class Predicate
				{
					public string Text;
				}

				/// <summary>
				/// Text is the field name, " =", then the value in double quotes: EnteredBy("abc")
				/// gives EnteredBy ="abc". The value must not be null, since calling ToString on
				/// null throws NullReferenceException.
				/// </summary>
				[global::ZenriNex.CeliumGenerated]
				public class Pred
				{
					public static Predicate EnteredBy(System.String val)
					{
						string quote = "\"";
						Predicate pred = new Predicate();
						pred.Text = "EnteredBy =" + quote + val.ToString() + quote;
						return pred;
					}
					public static Predicate EnteredWhen(System.String val)
					{
						string quote = "\"";
						Predicate pred = new Predicate();
						pred.Text = "EnteredWhen =" + quote + val.ToString() + quote;
						return pred;
					}
					public static Predicate Explanation(System.String val)
					{
						string quote = "\"";
						Predicate pred = new Predicate();
						pred.Text = "Explanation =" + quote + val.ToString() + quote;
						return pred;
					}
					public static Predicate ID(System.String val)
					{
						string quote = "\"";
						Predicate pred = new Predicate();
						pred.Text = "ID =" + quote + val.ToString() + quote;
						return pred;
					}
				}

		#endregion
		#region Fields class

			/// <summary>
			/// Shared instances whose names match the storage keys used by the properties below.
			/// </summary>
			[global::ZenriNex.CeliumGenerated]
			public class Fields
			{
				public static BL__WorkflowMessagesCancel.EnteredByField EnteredBy = new BL__WorkflowMessagesCancel.EnteredByField("EnteredBy");
				public static BL__WorkflowMessagesCancel.EnteredWhenField EnteredWhen = new BL__WorkflowMessagesCancel.EnteredWhenField("EnteredWhen");
				public static BL__WorkflowMessagesCancel.ExplanationField Explanation = new BL__WorkflowMessagesCancel.ExplanationField("Explanation");
				public static BL__WorkflowMessagesCancel.IDField ID = new BL__WorkflowMessagesCancel.IDField("ID");

			}
		#endregion


		#region accessors

			/// <summary>
			/// The getter returns an empty string when the entry is missing or DBNull. The setter
			/// writes the value, then ChangedField marks the record Changed and records the name
			/// for GetChanges.
			/// </summary>
			public string EnteredBy
			{
				get
				{
					object val = storage["EnteredBy"];
					if (val == null || val == DBNull.Value)
						return "";
					else
						return (string) val;
				}

				set
				{
					storage["EnteredBy"] = value;
					ChangedField("EnteredBy");
				} 
			}

			/// <summary>
			/// Same pattern as EnteredBy; the value is kept as a plain string with no date parsing.
			/// </summary>
			public string EnteredWhen
			{
				get
				{
					object val = storage["EnteredWhen"];
					if (val == null || val == DBNull.Value)
						return "";
					else
						return (string) val;
				}

				set
				{
					storage["EnteredWhen"] = value;
					ChangedField("EnteredWhen");
				} 
			}

			public string Explanation
			{
				get
				{
					object val = storage["Explanation"];
					if (val == null || val == DBNull.Value)
						return "";
					else
						return (string) val;
				}

				set
				{
					storage["Explanation"] = value;
					ChangedField("Explanation");
				} 
			}

			/// <summary>
			/// Same pattern; setting ID also counts as a change, so it appears in GetChanges output
			/// like any other field.
			/// </summary>
			public string ID
			{
				get
				{
					object val = storage["ID"];
					if (val == null || val == DBNull.Value)
						return "";
					else
						return (string) val;
				}

				set
				{
					storage["ID"] = value;
					ChangedField("ID");
				} 
			}

		#endregion
	}
	#endregion

	#endregion
}
