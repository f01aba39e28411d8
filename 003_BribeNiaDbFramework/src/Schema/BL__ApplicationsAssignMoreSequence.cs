/*
 * Keeps an ordered collection of BL__ApplicationsAssignMore records on top of one XmlSequence.
 * Every count, lookup, edit and export goes through that sequence, and Schema and
 * SchemaElementName forward to it as well. Records are rebuilt from sequence nodes on each read,
 * while Add, Insert, Remove and the indexer setter first stamp a ChangeStatus on the item and then
 * store its exported data. GetChanges walks the sequence and gathers the changed part of each
 * record that isn't Unchanged into a fresh sequence flagged ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema {
   using System;
   using ZenriNex;
   using System.Xml.Serialization;

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsAssignMore")]
public class BL__ApplicationsAssignMoreSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {

   
   /// <summary>
   /// Backing store for every member; ImportData replaces it as a whole rather than refilling it.
   /// </summary>
   private XmlSequence sequence;
   /// <summary>
   /// GetChanges sets this on the sequence it returns.
   /// </summary>
   public bool ChangesOnly = false;
   
   static public implicit operator BL__ApplicationsAssignMoreSequence(Array arr) 
   {
      // A null or empty array converts to null, not to an empty sequence; otherwise the elements
      // are added through the inherited AddArray.
      if (arr == null || arr.Length == 0) return null;
      BL__ApplicationsAssignMoreSequence seq1 = new BL__ApplicationsAssignMoreSequence();
      seq1.AddArray(arr);
      return seq1;
   }
   
   public override XmlSequence GetSequence()
   {
      return sequence;
   }
   
   public override Type GetNodeType()
   {
      return typeof(BL__ApplicationsAssignMore);
   }
   
    public BL__ApplicationsAssignMoreSequence (IApplicationRepository app)
    {
       // Created before Schema is assigned, because the Schema setter writes through to this
       // sequence and would fail if it were still unset.
       sequence = new XmlSequence();
       
       IQueryEngineHost eng = app.Host;
       this.Schema = eng.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");   
       SchemaElementName="BL__ApplicationsAssignMore";
    }

    public BL__ApplicationsAssignMoreSequence()
    {
      sequence = new XmlSequence();
    }
   
    public BL__ApplicationsAssignMoreSequence(IDataSourceSequence seq)
    {
       sequence = new XmlSequence(seq);
    }
   
    public BL__ApplicationsAssignMoreSequence(IDataSource source)
    : this(source, true)
    {
    }
   
    public BL__ApplicationsAssignMoreSequence(IDataSource source, bool copy)
    {
      // ImportData assigns sequence on both of its paths, so no XmlSequence is created here first.
      ImportData(source, copy);
    }
   
    public void Sort(bool ascDesc, BL__ApplicationsAssignMore.BaseField field) 
    {
       // The inherited Sort receives a two-element array holding the direction flag and the field
       // converted to its name string.
       Sort(new Object[]{ascDesc,(string)field});
    }
  
   public int Count
   {
      get
      {
         return sequence.Count; 
      }      
   }
   
   IDataSource ISupportsSaxda.ExportData()
   {
      // Both ExportData forms return the live backing sequence itself, so changes made through the
      // result show up in this collection.
      return sequence; 
   }
   
   public override IDataSourceSequence ExportData()
   {
      return sequence; 
   }
   
   public void ImportData(IDataSource data)
   {
      this.ImportData(data, true);
   }

   public void ImportData(IDataSource data, bool copy)
   {
      // A single node is wrapped in a one-element XmlSequence so that both branches below only
      // deal with sequences.
      if (data is IDataSourceNode)
      {
         IDataSource[] srcArray = new IDataSource[1];
         srcArray[0] = data;
         data = new XmlSequence(false, srcArray);
      }
      if (copy)
      {
         // With copy set, anything that still isn't a sequence is rejected; otherwise its data is
         // imported into a new XmlSequence, which then replaces the backing store.
         if (!(data is IDataSourceSequence)) throw new InvalidCastException();
         XmlSequence newSeq = new XmlSequence(false);
         newSeq.ImportData(data as IDataSourceSequence);
         this.sequence = newSeq;
      }
      else
      {
         // Without copy, the argument itself becomes the backing store; a sequence of any type
         // other than XmlSequence fails this cast with InvalidCastException.
         this.sequence = (XmlSequence)data;
      }
   }
   
   public override Schema Schema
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

      public BL__ApplicationsAssignMore this[int index] 
      {
         get 
         {
         // The indexer counts from one: index 1 reads sequence[0], and index 0 asks the sequence
         // for position -1.
         BL__ApplicationsAssignMore retNode = new BL__ApplicationsAssignMore(sequence[index-1] as IDataSource, false);
         return retNode;
         } 
         set      
         { 
          // The item is marked Changed before its data is written into the slot.
          value.ChangeStatus = ChangeStatus.Changed;
         sequence[index-1] = value.ExportData();
         }
      }
      public void Add(BL__ApplicationsAssignMore item)
      {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Add(item.ExportData());
      }
      public BL__ApplicationsAssignMore Find(BL__ApplicationsAssignMore.BaseField field, object val)
      {
      // Null comes back when the sequence finds nothing or returns something that isn't a node.
      IDataSourceNode node = sequence.Find(field,val) as IDataSourceNode; 
      if (node == null) return null;
      return new BL__ApplicationsAssignMore(node, false);
      }   
      public void Insert(int position, BL__ApplicationsAssignMore item)
      {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Insert(position, item.ExportData());
      }
      public void Remove(BL__ApplicationsAssignMore item)
      {
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
      }
      public int IndexOf(BL__ApplicationsAssignMore item)
      {
      return sequence.IndexOf(item.ExportData());
      }

   public BL__ApplicationsAssignMoreSequence GetChanges()
   {
   BL__ApplicationsAssignMoreSequence retVal = new BL__ApplicationsAssignMoreSequence();
   retVal.ChangesOnly = true;
   // Each node is wrapped as a record, and only records whose status isn't Unchanged contribute;
   // their GetChanges result is appended through Add.
   foreach (IDataSourceNode node in sequence) 
   {
   BL__ApplicationsAssignMore obj = new BL__ApplicationsAssignMore(node); 
   if (obj.ChangeStatus != ChangeStatus.Unchanged)
   {
   retVal.Add(obj.GetChanges()); 
   }
   }
   return retVal;
   }
   }

} // namespace BribeNia.DbFramework.Schema
