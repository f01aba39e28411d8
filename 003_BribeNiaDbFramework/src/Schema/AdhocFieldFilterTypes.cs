/*
 * Filter modes for an ad hoc field: no filter, single value, range, relative date range, maximum,
 * minimum and multiple values. The XML stores member names.
 */
using System.Xml.Serialization;
using ZenriNex;
using System;

namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "AdhocFieldFilterTypes")]
    public enum AdhocFieldFilterTypes
    {
        NoFilter,
        SingleValue,
        Range,
        RelDateRange,
        Maximum,
        Minimum,
        MultipleValues
    }
}
