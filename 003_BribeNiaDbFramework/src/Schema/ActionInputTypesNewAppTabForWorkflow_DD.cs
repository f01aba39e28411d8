/*
 * A two-valued Yes/No choice mapped to an XML schema type. XmlSerializer writes the member name,
 * so renaming a member changes the XML.
 */
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionInputTypesNewAppTabForWorkflow_DD")]
    public enum ActionInputTypesNewAppTabForWorkflow_DD
    {
        Yes,
        No
    }
}
