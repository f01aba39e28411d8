/*
 * Lists ten kinds of action component for the schema namespace. The XML holds member names, so
 * renaming one breaks data already written.
 */
using System.Xml.Serialization;
using ZenriNex;
using System;

namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionTypes")]
    public enum ActionTypes
    {
        Action,
        Verb,
        Calculator,
        Query,
        Exporter,
        Importer,
        RecordLayoutService,
        NodePreparer,
        ExternalDataSource,
        GenericDataService
    }
}
