/*
 * Defines a services holder, a record class and a sequence of records for BL__InstallSampleApp.
 * The record keeps its fields, its change status and the names of changed fields in one
 * XmlInfoSet, and each setter marks it Modified. The sequence wraps an XmlSequence of exported
 * record data with 1-based indexing. Add, Insert, Remove and the index setter stamp a status on
 * the item before storing or removing its export. The sequence's GetChanges wraps each stored
 * node, skips unchanged ones and collects each record's partial copy.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System;
    using System.Collections;
	using System.Collections.Generic;
	using ZenriNex;
    using System.Xml.Serialization;
	
    /// <generated/>
	[CeliumGenerated]
	public class BL__InstallSampleAppTypeServices {
		
		/// <summary>
		/// Query engine host passed in by the constructor or by Instance.
		/// </summary>
		IQueryEngineHost host;
		
		/// <generated/>
		public static BL__InstallSampleAppTypeServices Instance(AppObjects app) {
			return new BL__InstallSampleAppTypeServices(app.Host);
		}

		public BL__InstallSampleAppTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}

    /// <generated/>
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__InstallSampleApp")]
	[CeliumGenerated]
	public class BL__InstallSampleAppSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Holds each item as exported node data; every member reads or replaces it.
		/// </summary>
		XmlSequence sequence;
		/// <summary>
		/// Set to true on sequences returned by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		
		/// <summary>
		/// A null or empty array becomes null, not an empty sequence; otherwise items are added
		/// through the base class's AddArray.
		/// </summary>
		public static implicit operator BL__InstallSampleAppSequence(Array arr) {
			if (((arr == null) 
						|| (arr.Length == 0))) {
				return null;
			}
			BL__InstallSampleAppSequence newSeq = new BL__InstallSampleAppSequence();
			newSeq.AddArray(arr);
			return newSeq;
		}

        /// <generated/>
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        /// <generated/>
        public override Type GetNodeType() {
            return typeof(BL__InstallSampleApp);
        }

        /// <generated/>
		public BL__InstallSampleAppSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__InstallSampleApp";
		}

		/// <summary>
		/// Empty sequence; no schema or element name is assigned here.
		/// </summary>
		public BL__InstallSampleAppSequence() {
			sequence = new XmlSequence();
		}
		
		/// <summary>
		/// Wraps the given sequence through XmlSequence's constructor; schema is not set here.
		/// </summary>
		public BL__InstallSampleAppSequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence(seq);
		}

		public BL__InstallSampleAppSequence(IDataSource source) : this(source, true) {
		}
		
		/// <summary>
		/// Unlike the record's constructor, schema and element name are not taken from the source
		/// here.
		/// </summary>
		public BL__InstallSampleAppSequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}

		/// <summary>
		/// Packs the direction flag and the field name into an object array for the base class's
		/// Sort.
		/// </summary>
		public void Sort(bool ascDesc, BL__InstallSampleApp.BaseField field) {
			this.Sort(new object[] {ascDesc, ((string)(field))});
		}
		
		public int Count {
			get {
				return sequence.Count;
			}
		}

		/// <summary>
		/// Both exports return the XmlSequence instance held in the field itself.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() {
			return this.sequence;
		}

		public override IDataSourceSequence ExportData() {
			return this.sequence;
		}

		/// <summary>
		/// Copies by default.
		/// </summary>
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		
		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so both a node and a
		/// sequence are accepted. With copy true, input that is not a sequence throws
		/// InvalidCastException, and the items are imported into a new XmlSequence. With copy false
		/// the input must already be an XmlSequence and is adopted as is.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if ((data is IDataSourceNode)) {
				data = new XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if ((!(data is IDataSourceSequence))) {
					throw new System.InvalidCastException();
				}
				XmlSequence xs = new XmlSequence(false);
				xs.ImportData(data as IDataSourceSequence);
				this.sequence = xs;
			}
			else {
				this.sequence = ((XmlSequence)(data));
			}
		}
		
		/// <summary>
		/// Stored on the XmlSequence, so a replaced sequence brings its own schema.
		/// </summary>
		public override Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}

		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Indexing is 1-based: this[1] reads sequence[0]. The getter wraps the stored node without
		/// copying, so writes through the returned record go into that stored node. The setter
		/// marks the value Modified before storing its export.
		/// </summary>
		public BL__InstallSampleApp this[int index] {
			get {
				BL__InstallSampleApp slice = new BL__InstallSampleApp(sequence[(index - 1)] as IDataSource, false);
                return slice;
			}
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[(index - 1)] = value.ExportData();
			}
		}

		/// <summary>
		/// Marks the item Added before storing, so the status is part of the exported data.
		/// </summary>
		public void Add(BL__InstallSampleApp item) {
            item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Searches by field name and value through XmlSequence.Find. A miss, or a result that is
		/// not a node, returns null; a hit is wrapped without copying.
		/// </summary>
		public BL__InstallSampleApp Find(BL__InstallSampleApp.BaseField field, object val) {
            IDataSourceNode n = (sequence.Find(((string)(field)), val) as IDataSourceNode);
			if ((n == null)) {
				return null;
			}
			return new BL__InstallSampleApp(n, false);
		}

		/// <summary>
		/// Passes position straight to XmlSequence.Insert, without the minus-one shift the indexer
		/// applies.
		/// </summary>
		public void Insert(int position, BL__InstallSampleApp item) {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Sets Removed on the item before XmlSequence.Remove matches and removes its export.
		/// </summary>
		public void Remove(BL__InstallSampleApp item) {
            item.ChangeStatus = ChangeStatus.Removed;
            sequence.Remove(item.ExportData());
		}

		/// <summary>
		/// Returns XmlSequence's own position, without the indexer's 1-based shift.
		/// </summary>
		public int IndexOf(BL__InstallSampleApp item) {
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node is wrapped with the copying constructor just to read its status, and nodes
		/// with None are skipped. Each remaining record's GetChanges result goes through Add, which
		/// sets it to Added. The result therefore holds the changed field values, but every entry's
		/// status is Added.
		/// </summary>
		public BL__InstallSampleAppSequence GetChanges() {
			BL__InstallSampleAppSequence seq = new BL__InstallSampleAppSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode nd in this.sequence) {
				BL__InstallSampleApp item = new BL__InstallSampleApp(nd);
				if ((item.ChangeStatus != ChangeStatus.None)) {
					seq.Add(item.GetChanges());
				}
			}
			return seq;
		}
	}
	
    /// <generated/>
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__InstallSampleApp")]
	[CeliumGenerated]
	public class BL__InstallSampleApp : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__InstallSampleApp
	{
		/// <summary>
		/// Marked true on the partial copies from GetChanges.
		/// </summary>
		public bool ChangesOnly;

		/// <summary>
		/// Key of the in-storage hashtable that lists changed field names.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		IQueryEngineHost host;

		/// <summary>
		/// Field names seen with data during ImportData; IsPresent reads it and nothing clears it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public BL__InstallSampleApp(IApplicationRepository app) 
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__InstallSampleApp";
			App = app;
		}

        public BL__InstallSampleApp(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public BL__InstallSampleApp() {
		}

        public BL__InstallSampleApp(IDataSource source) : this(source, true) {
        }

        /// <summary>
        /// ImportData replaces storage, so schema and element name are assigned after it; source
        /// must implement IProvidesSchema.
        /// </summary>
        public BL__InstallSampleApp(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }

        /// <summary>
        /// Copies only the fields listed under ___ChangedFields into a new record of the same
        /// schema element; an unchanged record gives an empty one whose own status reads None.
        /// </summary>
        public BL__InstallSampleApp GetChanges() {
            BL__InstallSampleApp stor = new BL__InstallSampleApp(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            stor.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None)) {
                return stor;
            }
            if (storage.Contains(BL__InstallSampleApp.ChangedFieldsID)) {
                Hashtable changedFields = ((Hashtable)(storage[BL__InstallSampleApp.ChangedFieldsID]));
                foreach (string fld in changedFields.Keys) {
                    stor.storage[fld] = this.storage[fld];
                }
                return stor;
            }
            return stor;
        }

        /// <summary>
        /// Read from the ___ChangeStatus storage entry, None when absent; the sequence's GetChanges
        /// filters on this value.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if ((storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.None;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        public bool IsPresent(BL__InstallSampleApp.BaseField field) {
            return this.IsPresent(((string)(field)));
        }

        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__InstallSampleApp");
        }

        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__InstallSampleApp").FindField(fieldName);
        }

        /// <summary>
        /// Takes node input only. Copying fills a new XmlInfoSet; otherwise the node must be an
        /// XmlInfoSet and becomes storage. Fields of the source's element that carry data are
        /// recorded for IsPresent.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if ((!(data is IDataSourceNode))) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet newinfo = new XmlInfoSet();
                newinfo.Schema = this.Schema;
                newinfo.SchemaElementName = this.SchemaElementName;
                newinfo.ImportData(data as IDataSourceNode, BL__InstallSampleApp.ChangedFieldsID);
                this.storage = newinfo;
            }
            else {
                this.storage = ((XmlInfoSet)(data));
            }
            foreach (Schema.ElementField ef in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(ef.Name) != null)) {
                    this.initializedFields[ef.Name] = true;
                }
            }
        }

        public override Schema Schema {
            get {
                return storage.Schema;
            }
            set {
                storage.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every setter lands here. The status becomes Modified whatever it was, and the name joins
        /// the hashtable, which is created on first use when the key reads null or DBNull.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if ((((storage[BL__InstallSampleApp.ChangedFieldsID] == System.DBNull.Value) 
                        || (storage[BL__InstallSampleApp.ChangedFieldsID] == null)) 
                        == true)) {
                storage[BL__InstallSampleApp.ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = ((Hashtable)(storage[BL__InstallSampleApp.ChangedFieldsID]));
            changedFields[fieldName] = true;
        }

        public BL__InstallSampleAppTypeServices Services(IApplicationRepository app) {
            return new BL__InstallSampleAppTypeServices(app.Host);
        }

		/// <summary>
		/// Stored as the enum member's name. Absent or DBNull reads as BugListManager, so an unset
		/// record and one set to BugListManager look alike. A stored string that is not a member
		/// name makes Enum.Parse throw ArgumentException.
		/// </summary>
		public SampleApp_DD SampleApp {
			get {
				object fld = storage["SampleApp"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return SampleApp_DD.BugListManager;
				}
				return ((SampleApp_DD)(Enum.Parse(typeof(SampleApp_DD), fld.ToString())));
			}
			set {
				// Stores the name via ToString(), which the getter parses back.
				storage["SampleApp"] = value.ToString();
				this.ChangedField("SampleApp");
			}
		}

		/// <summary>
		/// An absent ID reads as an empty string.
		/// </summary>
		public string ID {
			get {
				object fld = storage["ID"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

        void ISupportsSaxda.ImportData(IDataSource a) {
            base.ImportData(a);
        }
		
        /// <generated/>
        /// <summary>
        /// Use to invoke query src
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Appends one FieldReference with the aggregate by rebuilding Fields as a new array; a
            /// null Fields counts as empty.
            /// </summary>
            public void AddField(
                        BL__InstallSampleApp.BaseField field,
                        AggregateType aggType) {
                List<FieldReference> fields = (this.Fields == null ?
                            new List<FieldReference>() :
                            new List<FieldReference>(this.Fields));
                FieldReference fr = new FieldReference(
                            ((string)(field)));
                fr.AggregateType = aggType;
                fields.Add(fr);
                this.Fields = fields.ToArray();
            }
        }
        
		/// <generated/>
        [CeliumGenerated]
        public class BaseField {
            private string field;

            public BaseField(string field) {
                this.field = field;
            }

            /// <summary>
            /// A null token throws NullReferenceException.
            /// </summary>
            public static implicit operator string (BaseField bf) {
                return bf.field;
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class SampleAppField : BaseField {
            public SampleAppField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : 
                    base(a) {
            }
        }
        
		/// <generated/>
        [CeliumGenerated]
        public class Predicate {
			public string Text;
        }

		/// <generated/>
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Takes a string, not SampleApp_DD, so callers pass the member name. Example:
            /// SampleApp("BugListManager") gives SampleApp ="BugListManager", matching how the
            /// setter stores it.
            /// </summary>
            public static Predicate SampleApp(string val) {
                string qt = "\"";
                BL__InstallSampleApp.Predicate p = new BL__InstallSampleApp.Predicate();
                p.Text = ("SampleApp =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate ID(string val) {
                string qt = "\"";
                BL__InstallSampleApp.Predicate p = new BL__InstallSampleApp.Predicate();
                p.Text = ("ID =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class Fields {
			public Fields() {
			}

			/// <summary>
			/// Names match the storage keys the properties use, so Find and Sort address the right
			/// field.
			/// </summary>
			public static SampleAppField SampleApp = new SampleAppField("SampleApp");
			public static IDField ID = new IDField("ID");
		}
	}
}
#pragma warning restore 1591
