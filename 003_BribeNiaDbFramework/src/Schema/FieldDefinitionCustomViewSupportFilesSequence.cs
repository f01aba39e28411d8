/*
 * Keeps a typed list of FieldDefinitionCustomViewSupportFiles items in an XmlSequence. Each item
 * goes into the list as the data its ExportData returns, and each read through the indexer or Find
 * builds a new wrapper. Add, Insert, Remove and the indexer setter set a ChangeStatus on the item
 * before its data enters or leaves the list. GetChanges later walks the stored nodes and keeps
 * those whose status is not NoChange. Schema and element name are stored on the sequence itself,
 * so the sequence must exist before either is set.
 */
namespace BribeNia.DbFramework.Schema
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using ZenriNex;
   using ZenriNex;
   using System.Runtime.CompilerServices;
   using System.Xml.Serialization;

   //
   // FieldDefinitionCustomViewSupportFilesSequence
   //
   [CeliumGeneratedAttribute]
   [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionCustomViewSupportFiles")]
   public class FieldDefinitionCustomViewSupportFilesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
   {
	   /// <summary>
	   /// Backing list for all reads and writes, including Schema and SchemaElementName; both
	   /// ExportData methods hand out this same object.
	   /// </summary>
	   private XmlSequence sequence;
	   /// <summary>
	   /// Set to true on results of GetChanges.
	   /// </summary>
	   public bool ChangesOnly;

	   //------------------------------------------------------
	   // Constructors
	   //------------------------------------------------------

	   //-- CAUTION! -- IReference implicit operator -----------------
	   public static implicit operator FieldDefinitionCustomViewSupportFilesSequence(Array arr)
	   {
		   // A null or empty array converts to null, not to an empty sequence.
		   if (arr == null || arr.Length == 0) return null;
		   FieldDefinitionCustomViewSupportFilesSequence retVal = new FieldDefinitionCustomViewSupportFilesSequence();
		   retVal.AddArray(arr);
		   return retVal;
	   }

	   public override XmlSequence GetSequence()
	   {
		   return this.sequence;
	   }

	   public override Type GetNodeType()
	   {
		   return typeof(FieldDefinitionCustomViewSupportFiles);
	   }

	   public FieldDefinitionCustomViewSupportFilesSequence(IApplicationRepository app)
	   {
		   // Created before Schema is set, because the Schema setter writes into this sequence.
		   sequence = new XmlSequence();
		   IQueryEngineHost host = app.Host;
		   // Looks up the schema under the same namespace as the XmlType attribute.
		   Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		   this.SchemaElementName = "FieldDefinitionCustomViewSupportFiles";
	   }
	   public FieldDefinitionCustomViewSupportFilesSequence()
	   {
		   // Leaves Schema and element name unset.
		   sequence = new XmlSequence();
	   }
	   public FieldDefinitionCustomViewSupportFilesSequence(IDataSourceSequence seq)
	   {
		   sequence = new XmlSequence(seq);
	   }

	   public FieldDefinitionCustomViewSupportFilesSequence(IDataSource source)
		   : this(source, true)
	   {
	   }

	   public FieldDefinitionCustomViewSupportFilesSequence(IDataSource source, bool copy)
	   {
		   // ImportData assigns the sequence field, so no empty sequence is made first.
		   this.ImportData(source, copy);
	   }

	   //------------------------------------------------------
	   // Functionality
	   //------------------------------------------------------
	   public void Sort(bool ascDesc, FieldDefinitionCustomViewSupportFiles.BaseField field)
	   {
		   // Passes the direction flag and the field's string name as the two sort arguments.
		   base.Sort(new object[] { ascDesc, (string)field });
	   }

	   public int Count
	   {
		   get
		   {
			   // Relies on the XmlSequence being castable to ArrayList, as the indexer and Insert
			   // also do.
			   return ((ArrayList)this.sequence).Count;
		   }
	   }

	   IDataSource ISupportsSaxda.ExportData()
	   {
		   return this.sequence;
	   }

	   public override IDataSourceSequence ExportData()
	   {
		   // Returns the live sequence, not a copy, so changes made through it show in this
		   // object.
		   return this.sequence;
	   }
	   public void ImportData(IDataSource data)
	   {
		   this.ImportData(data, true);
	   }

	   public void ImportData(IDataSource data, bool copy)
	   {
		   if (data is IDataSourceNode)
		   {
			   // A single node is wrapped in a one-element sequence so both paths below accept it.
			   data = new XmlSequence(false, new object[] { data });
		   }
		   // With copy false the source itself becomes the backing list, so it must already be an
		   // XmlSequence or the cast throws, and later edits are shared with the caller.
		   if (copy)
		   {
			   // Copying needs a sequence source; anything else throws.
			   if (!(data is IDataSourceSequence))
				   throw new InvalidCastException();

			   XmlSequence retVal = new XmlSequence(false);
			   retVal.ImportData(data as IDataSourceSequence);
			   sequence = retVal;
		   }
		   else
			   sequence = (XmlSequence)data;
	   }

	   public override Schema Schema
	   {
		   get { return sequence.Schema; }
		   set { sequence.Schema = value; }
	   }

	   public override string SchemaElementName
	   {
		   get { return sequence.SchemaElementName; }
		   set { sequence.SchemaElementName = value; }
	   }

	   //-- schema based indexer -------------------------------
	   public FieldDefinitionCustomViewSupportFiles this[int index]
	   {
		   //-- schema based indexer type retrieval -------------
		   get
		   {
			   // The index is one-based: index 1 reads list element 0, and a new wrapper is built
			   // on each call.
			   FieldDefinitionCustomViewSupportFiles retVal = new FieldDefinitionCustomViewSupportFiles(((ArrayList)this.sequence)[index - 1] as IDataSource, false);
			   return retVal;
		   }
		   //-- schema based indexer type assignment ------------
		   set
		   {
			   // Marks the value Modified before storing its exported data at the same one-based
			   // slot.
			   value.ChangeStatus = ChangeStatus.Modified;
			   ((ArrayList)this.sequence)[index - 1] = value.ExportData();
		   }
	   }

	   //-- IList methods --------------------------------------
	   public void Add(FieldDefinitionCustomViewSupportFiles item)
	   {
		   // The item is marked Inserted before its exported data is appended.
		   item.ChangeStatus = ChangeStatus.Inserted;
		   this.sequence.Add(item.ExportData());
	   }

	   public FieldDefinitionCustomViewSupportFiles Find(FieldDefinitionCustomViewSupportFiles.BaseField field, object val)
	   {
		   // Matches on the field's string name; no match returns null.
		   IDataSourceNode retData = this.sequence.Find((string)field, val) as IDataSourceNode;
		   if (retData == null)
			   return null;

		   return new FieldDefinitionCustomViewSupportFiles(retData, false);
	   }

	   public void Insert(int position, FieldDefinitionCustomViewSupportFiles item)
	   {
		   // Position is passed to the list unchanged, so here 0 is the first slot.
		   item.ChangeStatus = ChangeStatus.Inserted;
		   ((ArrayList)this.sequence).Insert(position, item.ExportData());
	   }

	   public void Remove(FieldDefinitionCustomViewSupportFiles item)
	   {
		   // Status is set before the exported data is removed; Remove and IndexOf both match by
		   // that exported data.
		   item.ChangeStatus = ChangeStatus.Deleted;
		   this.sequence.Remove(item.ExportData());
	   }

	   public int IndexOf(FieldDefinitionCustomViewSupportFiles item)
	   {
		   return this.sequence.IndexOf(item.ExportData());
	   }
	   
		//
		// GetChanges
		//
	   public FieldDefinitionCustomViewSupportFilesSequence GetChanges()
	   {
		   FieldDefinitionCustomViewSupportFilesSequence retVal = new FieldDefinitionCustomViewSupportFilesSequence();
		   retVal.ChangesOnly = true;
		   // Each stored node is rewrapped to read its status, and retVal.Add then marks every
		   // gathered change as Inserted in the result.
		   foreach (IDataSourceNode node in this.sequence)
		   {
			   FieldDefinitionCustomViewSupportFiles item = new FieldDefinitionCustomViewSupportFiles(node);
			   if (item.ChangeStatus != ChangeStatus.NoChange)
			   {
				   retVal.Add(item.GetChanges());
			   }
		   }
		   return retVal;
	   }
   }
}
