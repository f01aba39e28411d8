/*
 * Declares a schema reference record and three attributes for fields and properties. The
 * attributes record which kind of schema item a value refers to, which workspace object type it
 * points at, and which assembly to search for subtypes of a polymorphic member.
 */
using System;
using GenParser;

namespace ZenriNex
{
    [Serializable]
    public class SchemaRef
    {
        public string Uri;
        public string ComplexType;
        public string Field;
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SchemaReferenceAttribute : Attribute
    {
        public RefType ReferenceType;

        public SchemaReferenceAttribute(RefType refType)
        {
            ReferenceType = refType;
        }
        /// <summary>
        /// The last three names are aliases that share the values of the first three; SchemaOnly
        /// equals Schema, for example.
        /// </summary>
        public enum RefType
        {
            Schema, ComplexType, Element,
            SchemaOnly = Schema, SchemaComplexType = ComplexType, SchemaField = Element
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class WorkspaceObject : Attribute
    {
        public Type FindType;
        public WorkspaceObject(Type refType)
        {
            FindType = refType;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SupportsPolymorphismAttribute : Attribute
    {
        public System.Reflection.Assembly AssToSearch;

        /// <summary>
        /// Keeps only the assembly of the given type, not the type itself.
        /// </summary>
        public SupportsPolymorphismAttribute(Type assToSearch)
        {
            this.AssToSearch = assToSearch.Assembly;
        }
    }
}
