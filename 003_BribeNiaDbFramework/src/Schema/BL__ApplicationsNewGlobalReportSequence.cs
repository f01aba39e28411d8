/*
 * Holds an ordered list of BL__ApplicationsNewGlobalReport records in one XmlSequence, through
 * which every count, lookup, edit, export and Schema or SchemaElementName access goes. Reads
 * through the indexer and Find wrap the stored node without copying, so changes made on the
 * returned record write into that node. Add, Insert, Remove and the indexer setter stamp a
 * ChangeStatus on the item before storing its exported data. GetChanges copies each stored node
 * into a record and collects the changed-field subsets of those not Unchanged into a new sequence
 * flagged ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema {
   using System;
   using ZenriNex;
   using System.Xml.Serialization;

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsNewGlobalReport")]
public class BL__ApplicationsNewGlobalReportSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {

   
   private XmlSequence sequence;
   public bool ChangesOnly = false;
   
   static public implicit operator BL__ApplicationsNewGlobalReportSequence(Array arr) 
   {
      // Converting a null or empty array gives null rather than an empty sequence.
      if (arr == null || arr.Length == 0) return null;
      BL__ApplicationsNewGlobalReportSequence seq1 = new BL__ApplicationsNewGlobalReportSequence();
      seq1.AddArray(arr);
      return seq1;
   }
   
   public override XmlSequence GetSequence()
   {
      return sequence;
   }
   
   public override Type GetNodeType()
   {
      return typeof(BL__ApplicationsNewGlobalReport);
   }
   
    public BL__ApplicationsNewGlobalReportSequence (IApplicationRepository app)
    {
       // Created before Schema is set, since the Schema setter forwards to this sequence.
       sequence = new XmlSequence();
       
       IQueryEngineHost eng = app.Host;
       this.Schema = eng.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");   
       SchemaElementName="BL__ApplicationsNewGlobalReport";
    }

    public BL__ApplicationsNewGlobalReportSequence()
    {
      sequence = new XmlSequence();
    }
   
    public BL__ApplicationsNewGlobalReportSequence(IDataSourceSequence seq)
    {
       sequence = new XmlSequence(seq);
    }
   
    public BL__ApplicationsNewGlobalReportSequence(IDataSource source)
    : this(source, true)
    {
    }
   
    public BL__ApplicationsNewGlobalReportSequence(IDataSource source, bool copy)
    {
      // No sequence is created here, because ImportData assigns one on both of its paths.
      ImportData(source, copy);
    }
   
    public void Sort(bool ascDesc, BL__ApplicationsNewGlobalReport.BaseField field) 
    {
       // The inherited Sort receives the direction flag and the field name, for example {true,
       // "Name"} for Fields.Name.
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
      return sequence; 
   }
   
   public override IDataSourceSequence ExportData()
   {
      // Returns the backing sequence itself, not a copy.
      return sequence; 
   }
   
   public void ImportData(IDataSource data)
   {
      this.ImportData(data, true);
   }

   public void ImportData(IDataSource data, bool copy)
   {
      // A lone node becomes a one-element sequence so the branches below only handle sequences.
      if (data is IDataSourceNode)
      {
         IDataSource[] srcArray = new IDataSource[1];
         srcArray[0] = data;
         data = new XmlSequence(false, srcArray);
      }
      if (copy)
      {
         // With copy set, a non-sequence throws; otherwise the data is imported into a fresh
         // XmlSequence that replaces the backing store.
         if (!(data is IDataSourceSequence)) throw new InvalidCastException();
         XmlSequence newSeq = new XmlSequence(false);
         newSeq.ImportData(data as IDataSourceSequence);
         this.sequence = newSeq;
      }
      else
      {
         // The argument is adopted as the backing store; a sequence of another type fails this
         // cast.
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

      public BL__ApplicationsNewGlobalReport this[int index] 
      {
         get 
         {
         // Index 1 maps to sequence[0]; the record is built with copy false, so its storage is the
         // stored node itself.
         BL__ApplicationsNewGlobalReport retNode = new BL__ApplicationsNewGlobalReport(sequence[index-1] as IDataSource, false);
         return retNode;
         } 
         set      
         { 
          // Marks the incoming record Changed, then puts its exported data into the slot.
          value.ChangeStatus = ChangeStatus.Changed;
         sequence[index-1] = value.ExportData();
         }
      }
      public void Add(BL__ApplicationsNewGlobalReport item)
      {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Add(item.ExportData());
      }
      public BL__ApplicationsNewGlobalReport Find(BL__ApplicationsNewGlobalReport.BaseField field, object val)
      {
      // A miss, or a result that isn't a node, gives null.
      IDataSourceNode node = sequence.Find(field,val) as IDataSourceNode; 
      if (node == null) return null;
      return new BL__ApplicationsNewGlobalReport(node, false);
      }   
      public void Insert(int position, BL__ApplicationsNewGlobalReport item)
      {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Insert(position, item.ExportData());
      }
      public void Remove(BL__ApplicationsNewGlobalReport item)
      {
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
      }
      public int IndexOf(BL__ApplicationsNewGlobalReport item)
      {
      return sequence.IndexOf(item.ExportData());
      }

   public BL__ApplicationsNewGlobalReportSequence GetChanges()
   {
   BL__ApplicationsNewGlobalReportSequence retVal = new BL__ApplicationsNewGlobalReportSequence();
   retVal.ChangesOnly = true;
   foreach (IDataSourceNode node in sequence) 
   {
   // The one-argument constructor copies the node, and each copy whose ChangeStatus isn't
   // Unchanged adds its changed fields to retVal through Add.
   BL__ApplicationsNewGlobalReport obj = new BL__ApplicationsNewGlobalReport(node); 
   if (obj.ChangeStatus != ChangeStatus.Unchanged)
   {
   retVal.Add(obj.GetChanges()); 
   }
   }
   return retVal;
   }
   }

} // namespace BribeNia.DbFramework.Schema
