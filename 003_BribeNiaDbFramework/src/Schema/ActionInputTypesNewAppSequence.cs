/*
 * Wraps a list of ActionInputTypesNewApp records, stored as data nodes in one XmlSequence, and
 * offers typed list access, lookup, sorting, import/export and change extraction. Each typed item
 * is built on demand from a stored node, and each write stores the item's exported data rather
 * than the item itself. Add, Insert, Remove and the indexer setter stamp the item's ChangeStatus
 * before storing it. GetChanges later reads those stamps to build a sequence that holds only
 * changed records. Schema and SchemaElementName are forwarded to the inner sequence, so it must
 * exist before either is set.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
    //
    // Celium generated file starts here
    //
    [CeliumGenerated]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewApp")]
    public class ActionInputTypesNewAppSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
   {
   #region Construction
   /// <summary>
   /// Backing list for every member; ImportData can replace it with a new or adopted sequence.
   /// </summary>
   private XmlSequence sequence;
   /// <summary>
   /// Set to true only on the sequence that GetChanges returns.
   /// </summary>
   public bool ChangesOnly = false;
   public static implicit operator ActionInputTypesNewAppSequence(Array arr)
   {
     // A null or empty array converts to null, not to an empty sequence.
     if(arr==null || arr.Length==0)
       return null;
     ActionInputTypesNewAppSequence seq = new ActionInputTypesNewAppSequence();
     seq.AddArray(arr);
     return seq;
   }


   public override XmlSequence GetSequence()
     {
         return this.sequence;
     }

   public override System.Type GetNodeType()
     {
         return typeof(ActionInputTypesNewApp);
     }


   public ActionInputTypesNewAppSequence() : base()
    {
      this.sequence = new XmlSequence();
    }

    public ActionInputTypesNewAppSequence(IApplicationRepository app) : base()
    {
      // Created before the Schema assignment below, because the Schema setter writes into this
      // object.
      this.sequence = new XmlSequence();
      IQueryEngineHost host =app.Host;

      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "ActionInputTypesNewApp";
    }

    public ActionInputTypesNewAppSequence(IDataSourceSequence seq) : base()
    {
      // The argument is cast to ICollection, so a sequence that is not one throws
      // InvalidCastException.
      this.sequence = new XmlSequence((ICollection)seq);
    }

    public ActionInputTypesNewAppSequence(IDataSource source) : this(source, true) {}

    /// <summary>
    /// If copyData is false, then keep the reference without copying. IMPORANT: The caller
    /// needs to make sure the passed in value is not used in other places if copyData is false.
    /// </summary>
    /// <RETURNS></RETURNS>
    public ActionInputTypesNewAppSequence(IDataSource source, bool copy)
      {
         ImportData(source, copy);
      }
   #endregion

   #region Sort

   public void Sort(Boolean ascDesc, ActionInputTypesNewApp.BaseField field)
   {
       // Sends the direction flag and the field name, taken through BaseField's string conversion,
       // to the base sort as a two-element array.
       base.Sort(new Object[] { ascDesc, (String)field});
   }
   #endregion

    public int Count
    {
      get
      {
        return ((ArrayList)this.sequence).Count;
      }
    }

   #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

#endregion
        // overrides
        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        public void ImportData(IDataSource data, bool copy)
        {
          // A single node becomes a one-element sequence, so both branches below can treat it as a
          // list.
          if(data is IDataSourceNode)
              data = new XmlSequence(false, new Object[] { data });
          if (copy)
          {
            // Copying needs a sequence, so any other source throws here.
            if (!(data is IDataSourceSequence))
              throw new InvalidCastException();
            XmlSequence s = new XmlSequence(false);
            s.ImportData(data as IDataSourceSequence);
            // The new list replaces the old one, and the caller's source is left as it was.
            this.sequence = s;
          }
          else
            this.sequence = (XmlSequence)data;
        }
   public override ZenriNex.Schema Schema
    {
      get
      {
        return this.sequence.Schema;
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
    #region Array methods

        public ActionInputTypesNewApp this[int index]
        {
            get
            {
                // The index is 1-based, so this[1] reads list element 0. The item is built with
                // copy set to false over the stored node.
                ActionInputTypesNewApp item = new ActionInputTypesNewApp(((ArrayList)this.sequence)[index - 1] as IDataSource, false);
                return item;
            }
            set
            {
                // The value is marked Changed before its exported data overwrites the slot, so
                // GetChanges will pick it up.
                value.ChangeStatus = ChangeStatus.Changed;
                ((ArrayList)this.sequence)[index - 1] = value.ExportData();
            }
        }

        public void Add(ActionInputTypesNewApp item)
        {
            // Marked Added so that GetChanges includes the new record.
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Add(item.ExportData());
        }

        public ActionInputTypesNewApp Find(ActionInputTypesNewApp.BaseField field, object val)
        {
          // The result is null when no stored node matches the field value.
          IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
          if (node ==null)
            return null;
          else
            return new ActionInputTypesNewApp(node as IDataSource, false);
        }

        public void Insert(int position, ActionInputTypesNewApp item)
        {
            // The position goes straight to the list, so Insert(0, x) places x first.
            item.ChangeStatus = ChangeStatus.Added;
            ((ArrayList)this.sequence).Insert(position, item.ExportData());
        }

        public void Remove(ActionInputTypesNewApp item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            // The item is marked Deleted, and its exported data is then removed from the list.
            this.sequence.Remove(item.ExportData());
        }

        public int IndexOf(ActionInputTypesNewApp item)
        {
            // Matches on the item's exported data and returns the 0-based list position.
            return this.sequence.IndexOf(item.ExportData());
        }
        #endregion

        #region Changes

        public ActionInputTypesNewAppSequence GetChanges()
        {
            ActionInputTypesNewAppSequence seq = new ActionInputTypesNewAppSequence();
            seq.ChangesOnly = true;
            // Only records whose status is not Unchanged are added, each reduced by its own
            // GetChanges.
            foreach (IDataSourceNode data in this.sequence)
            {
                ActionInputTypesNewApp item = new ActionInputTypesNewApp(data as IDataSource);
                if (item.ChangeStatus != ChangeStatus.Unchanged)
                    seq.Add(item.GetChanges());
            }
            return seq;
        }

        #endregion
    //
    // Celium generated file ends here
    //
   }
}
