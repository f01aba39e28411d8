#pragma warning disable 1591
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq;

using ZenriNex;
using static ZenriNex.Schema;
using static ZenriNex.QuerySource;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
namespace BribeNia.DbFramework.Schema
{
/// <summary>
/// Thin holder of the query engine host. Instance creates a new object on every call.
/// </summary>
[ZenriNex.CeliumGenerated()]
public class FieldDefinitionFeaturesKanbanOptionsTypeServices
{
    IQueryEngineHost host;

    public static FieldDefinitionFeaturesKanbanOptionsTypeServices Instance(AppObjects app)
    {
        return new FieldDefinitionFeaturesKanbanOptionsTypeServices(app.Host);
    }

    public FieldDefinitionFeaturesKanbanOptionsTypeServices(ZenriNex.IQueryEngineHost host)
    {
         this.host = host;
    }
}

/// <summary>
/// Ordered collection of kanban option nodes held in an XmlSequence. Add, Insert, Remove and the
/// indexer stamp each item's ChangeStatus so GetChanges can pick them out.
/// </summary>
[ZenriNex.CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27",
                                  TypeName = "FieldDefinitionFeaturesKanbanOptions")]
public class FieldDefinitionFeaturesKanbanOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
{
    XmlSequence sequence;
    public bool ChangesOnly;

    /// <summary>
    /// Null or empty arrays convert to null rather than an empty sequence, so callers must
    /// null-check the result.
    /// </summary>
    public static implicit operator FieldDefinitionFeaturesKanbanOptionsSequence(System.Array arr)
    {
        if (arr == null || arr.Length == 0)
            return null;
        FieldDefinitionFeaturesKanbanOptionsSequence seq = new FieldDefinitionFeaturesKanbanOptionsSequence();
        seq.AddArray(arr);
        return seq;
    }

    public override XmlSequence GetSequence()
    {
        return sequence;
    }

    public override Type GetNodeType()
    {
        return typeof(FieldDefinitionFeaturesKanbanOptions);
    }

    public FieldDefinitionFeaturesKanbanOptionsSequence(ZenriNex.IApplicationRepository app)
    {
        sequence = new XmlSequence();
        IQueryEngineHost host = app.Host;
        this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        this.SchemaElementName = "FieldDefinitionFeaturesKanbanOptions";
    }

    /// <summary>
    /// The schema is not set here, so Schema and SchemaElementName stay whatever the XmlSequence
    /// defaults to.
    /// </summary>
    public FieldDefinitionFeaturesKanbanOptionsSequence()
    {
        sequence = new XmlSequence();
    }

    public FieldDefinitionFeaturesKanbanOptionsSequence(IDataSourceSequence seq)
    {
        sequence = new XmlSequence(seq);
    }

    public FieldDefinitionFeaturesKanbanOptionsSequence(IDataSource source): this(source,true){ }

    public FieldDefinitionFeaturesKanbanOptionsSequence(IDataSource source, bool copy)
    {
        ImportData(source,copy);
    }

    /// <summary>
    /// Sorts all the elements in the sequence.
    /// </summary>
    /// <param name="ascDesc">true for sorting the elements in the ascending order, false for descending order.</param>
    /// <param name="field">The field that has to be used as the key for sorting.</param>
    public void Sort(bool ascDesc, FieldDefinitionFeaturesKanbanOptions.BaseField field)
    {
        base.Sort(ascDesc, (string)field);
    }

    /// <summary>
    /// Number of elements in the sequence.
    /// </summary>
    public int Count
    {
        get { return sequence.Count; }
    }

    /// <summary>
    /// Required by the ISupportSaxda Interface. This method is explicitly implemented to maintain clean separation between Saxda Interface and XmlSupport Provided locally.
    /// Do not call this method directly. Call only by Query Engine.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
    {
        return sequence;
    }

    /// <summary>
    /// This method has to be implemented in all classes because IDataSource has to return a IDataSource.
    /// </summary>
    public override ZenriNex.IDataSourceSequence ExportData()
    {
        return sequence;
    }

    /// <summary>
    /// Imports the data.
    /// </summary>
    /// <param name="data">The data.</param>
    public void ImportData(ZenriNex.IDataSource data)
    {
        ImportData(data, true);
    }

    /// <summary>
    /// Imports the data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="copy">if set to <c>true</c> [copy].</param>
    ///<exception cref="System.InvalidCastException">The data to be copied is not a sequence.</exception>
    public void ImportData(ZenriNex.IDataSource data, bool copy)
    {
        // A single node is wrapped into a one-element sequence, so a node is accepted wherever a
        // sequence is.
        if (data is ZenriNex.IDataSourceNode)
            data = new XmlSequence(false, new object[] { data });

        if(copy)
        {
            if(!(data is IDataSourceSequence))
                throw new InvalidCastException();
            XmlSequence stt=new XmlSequence(false);
            stt.ImportData(data as IDataSourceSequence);
            sequence=stt;
        }
        else
            sequence = (ZenriNex.XmlSequence)data;
    }

    /// <summary>
    /// Get or Set the Schema for this Node.
    /// </summary>
    public override ZenriNex.Schema Schema
    {
        get { return this.sequence.Schema; }
        set { this.sequence.Schema = value; }
    }

    /// <summary>
    /// Get or set the Schema Table for this Node.
    /// </summary>
    public override System.String SchemaElementName
    {
        get { return this.sequence.SchemaElementName; }
        set { this.sequence.SchemaElementName = value; }
    }

    /// <summary>
    /// Used by the Enumerator to get to the "FieldDefinitionFeaturesKanbanOptions" at the specified position.
    /// </summary>
    /// <param name="index">Position of the "FieldDefinitionFeaturesKanbanOptions" to be retrieved.</param>
    /// <returns>"FieldDefinitionFeaturesKanbanOptions" object as IDataSource.</returns>
    /// <remarks>Note that The sequence index begins at 1, not 0. </remarks>
    public FieldDefinitionFeaturesKanbanOptions this[int index]
    {
        get{
            // Index is 1-based, so 1 maps to sequence[0]. The returned wrapper shares the node, so
            // edits on it change the sequence in place.
            FieldDefinitionFeaturesKanbanOptions cobj = new FieldDefinitionFeaturesKanbanOptions(this.sequence[index - 1] as IDataSource, false);
            return cobj;
        }
        set{
            // The status is stamped on the incoming item before its data is stored, so the stored
            // node carries Update.
            value.ChangeStatus = ChangeStatus.Update;
            this.sequence[index-1] = (object)value.ExportData();
        }
    }

    /// <summary>
    /// Adds the specified "FieldDefinitionFeaturesKanbanOptions" to the collection.
    /// </summary>
    /// <param name="item">Item.</param>
    /// <remarks>This item will be added to the end of the sequence.</remarks>
    public void Add(FieldDefinitionFeaturesKanbanOptions item)
    {
        item.ChangeStatus = ChangeStatus.Insert;
        // The status is set before ExportData so that the exported node carries Insert.
        this.sequence.Add((object)item.ExportData());
    }

    /// <summary>
    /// Finds the first occurrence of the given value for the given column Name
    /// </summary>
    /// <param name="field">Field-name.</param>
    /// <param name="val">Value.</param>
    /// <returns>"FieldDefinitionFeaturesKanbanOptions" object as IDataSource. Null if an element with the given is value is not found. </returns>
    public FieldDefinitionFeaturesKanbanOptions Find(FieldDefinitionFeaturesKanbanOptions.BaseField field, object val)
    {
        // The BaseField token is passed straight to the sequence's Find, which matches on the
        // first node holding val in that field.
        IDataSourceNode foundItem = this.sequence.Find(field, val) as IDataSourceNode;
        if (foundItem == null)
            return null;
        return new FieldDefinitionFeaturesKanbanOptions(foundItem, false);
    }

    /// <summary>
    /// Inserts a "FieldDefinitionFeaturesKanbanOptions" to the collection in the specified position.
    /// </summary>
    /// <param name="position">Position.</param>
    /// <param name="item">Item.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">if specified position is invalid (less than 0 or more than the number of "FieldDefinitionFeaturesKanbanOptions" elements).</exception>
    public void Insert(int position, FieldDefinitionFeaturesKanbanOptions item)
    {
        // Unlike the indexer, position here is passed through unchanged to the sequence's Insert.
        item.ChangeStatus = ChangeStatus.Insert;
        this.sequence.Insert(position, item.ExportData());
    }

    /// <summary>
    /// Removes a "FieldDefinitionFeaturesKanbanOptions" from the collection.
    /// </summary>
    /// <param name="item">Item.</param>
    public void Remove(FieldDefinitionFeaturesKanbanOptions item)
    {
        // The Delete status is set on the item's data before removal. A copied item's data will
        // not match any stored node.
        item.ChangeStatus = ChangeStatus.Delete;
        sequence.Remove(item.ExportData());
    }

    /// <summary>
    /// Returns the index of the element.
    /// </summary>
    /// <param name="item">Element.</param>
    /// <returns>returns -1 if the element does not exist in the sequence.</returns>
    public int IndexOf(FieldDefinitionFeaturesKanbanOptions item)
    {
        return sequence.IndexOf(item.ExportData());
    }

    /// <summary>
    /// returns all the changes (Inserts, Updates and deletion)
    /// </summary>
    public FieldDefinitionFeaturesKanbanOptionsSequence GetChanges()
    {
        // The change set is built from the sequence's current nodes, and each changed record is
        // reduced to its changed fields.
        FieldDefinitionFeaturesKanbanOptionsSequence cseq = new FieldDefinitionFeaturesKanbanOptionsSequence();
        cseq.ChangesOnly = true;
        foreach (IDataSourceNode node in sequence)
        {
            FieldDefinitionFeaturesKanbanOptions cobj = new FieldDefinitionFeaturesKanbanOptions(node);
            if (cobj.ChangeStatus != ChangeStatus.None)
                cseq.Add(cobj.GetChanges());
        }
        return cseq;
    }
}
}
