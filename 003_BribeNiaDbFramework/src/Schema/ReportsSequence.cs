/*
 * Wraps an XmlSequence of Reports nodes as a list with change tracking. Add and Insert mark items
 * Added and Remove marks them Deleted before the underlying node is stored or removed. The indexer
 * and Find rebuild Reports objects around stored nodes on demand. GetChanges walks every node and
 * collects the changed part of each non-Unchanged row into a new sequence flagged ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema
{
   [ZenriNex.CeliumGeneratedAttribute()]
   [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Reports")]
   public class ReportsSequence : ZenriNex.BaseSequence, ZenriNex.ISupportsSaxda, ZenriNex.IProvidesSchema
   {
      private ZenriNex.XmlSequence sequence;
      /// <summary>
      /// A null or empty array converts to null rather than to an empty sequence.
      /// </summary>
      public static implicit operator ReportsSequence (System.Array arr)
      {
         if(arr == null || arr.Length == 0)
            return null;

         ReportsSequence ret = new ReportsSequence();
         ret.AddArray(arr);
         return (ret);
      }

      public override ZenriNex.XmlSequence GetSequence()
      {
         return this.sequence;
      }

      public override System.Type GetNodeType()
      {
         return typeof(Reports);
      }
      
      public ReportsSequence(ZenriNex.IApplicationRepository app)
      {
         this.sequence=new ZenriNex.XmlSequence();
         ZenriNex.IQueryEngineHost host=app.Host;
         this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         this.SchemaElementName="Reports";
      }

      public ReportsSequence()
      {   		
         this.sequence=new ZenriNex.XmlSequence();
      }

      /// <summary>
      /// Takes the nodes from any collection-backed sequence; Schema and SchemaElementName are left
      /// unset here.
      /// </summary>
      public ReportsSequence(ZenriNex.IDataSourceSequence seq)
      {
         System.Collections.ICollection eSeq=(System.Collections.ICollection)seq;
         this.sequence=new ZenriNex.XmlSequence(eSeq);
      }
      public ReportsSequence(ZenriNex.IDataSource source) : this(source, true)
      {
      }

      public ReportsSequence(ZenriNex.IDataSource source, bool copy)
      {
         this.ImportData(source, copy);
      }
      public bool ChangesOnly;

      public void Sort(bool ascDesc, Reports.BaseField field)
      {
         // Passes the direction flag and the field name to the base sort as a two-element argument
         // array.
         base.Sort(new object[]{ascDesc, (string)field});
      }

      public int Count
      {
         get
         {
            return ((System.Collections.ArrayList)sequence).Count;
         }
      }

      ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
      {
         return this.sequence;
      }

      public override ZenriNex.IDataSourceSequence ExportData()
      {
      return sequence;
      }

      public void ImportData(ZenriNex.IDataSource data)
      {
         this.ImportData(data, true);
      }

      public void ImportData(ZenriNex.IDataSource data, bool copy)
      {
         // A single node is wrapped into a one-item sequence, so both import paths below receive a
         // sequence.
         if(data is ZenriNex.IDataSourceNode)
         {
            data = new ZenriNex.XmlSequence(false, new object[]{data});
         }

         if(copy)
         {
            // With copy true only a sequence is accepted; anything else raises
            // InvalidCastException.
            if(!(data is ZenriNex.IDataSourceSequence)) throw new System.InvalidCastException();
            ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
            newSequence.ImportData(data as ZenriNex.IDataSourceSequence);
            this.sequence=newSequence;
         }
         else
         {
            // Without copying, data must be an XmlSequence, which this object then shares.
            this.sequence=(ZenriNex.XmlSequence)data;
         }
      }

      public override ZenriNex.Schema Schema
      {
         get
         {
            return this.sequence.Schema;
         }
         set
         {
            this.sequence.Schema=value;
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
            this.sequence.SchemaElementName=value;
         }
      }
      /// <summary>
      /// Indexes from 1: this[1] reads the item stored at position 0. Reads pass false for copy;
      /// the setter marks the item Changed before storing its exported data.
      /// </summary>
      public Reports this[int index]
      {
         get
         {
            Reports val = new Reports(((System.Collections.ArrayList)sequence)[index-1] as ZenriNex.IDataSource, false);
            return val;
         }
         set
         {
            value.ChangeStatus=ZenriNex.ChangeStatus.Changed;
            ((System.Collections.ArrayList)sequence)[index-1]=value.ExportData();
         }
      }

      public void Add(Reports item)
      {
         item.ChangeStatus=ZenriNex.ChangeStatus.Added;
         this.sequence.Add(item.ExportData());
      }


      /// <summary>
      /// Returns null when no node has the given field value.
      /// </summary>
      public Reports Find(Reports.BaseField field, object val)
      {
         ZenriNex.IDataSourceNode node = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
         if(node==null)
            return null;
         return new Reports((ZenriNex.IDataSource)node, false);
      }

      /// <summary>
      /// position goes straight to ArrayList.Insert, so it counts from 0, unlike the indexer.
      /// </summary>
      public void Insert(int position, Reports item)
      {
         item.ChangeStatus=ZenriNex.ChangeStatus.Added;
         ((System.Collections.ArrayList)this.sequence).Insert(position, item.ExportData());
      }

      public void Remove(Reports item)
      {
         item.ChangeStatus=ZenriNex.ChangeStatus.Deleted;
         this.sequence.Remove(item.ExportData());
      }

      public int IndexOf(Reports item)
      {
         return this.sequence.IndexOf(item.ExportData());
      }

      public  ReportsSequence GetChanges()
      {
         ReportsSequence changesSet = new ReportsSequence();
         changesSet.ChangesOnly=true;
         // Each node is rebuilt through the one-argument Reports constructor; Add then marks every
         // collected change set Added, so unchanged rows are skipped entirely.
         foreach(ZenriNex.IDataSourceNode data in this.sequence)
         {
            Reports rowObject = new Reports(data as ZenriNex.IDataSource);
            if(rowObject.ChangeStatus==ZenriNex.ChangeStatus.Unchanged)
               continue;
            changesSet.Add(rowObject.GetChanges());
         }
         return changesSet;
      }
   }
}
