/*
 * Names the two handler kinds, Plugin and Script. XML serialization writes each value by its
 * member name.
 */
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionHandlerType")]
    public enum ActionHandlerType
    {
        Plugin,
        Script
    }
}
