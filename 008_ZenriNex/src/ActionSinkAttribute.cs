using System;

namespace ZenriNex
{
    /// <summary>
    /// Specifies that a property is populated via a content discovery function
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ActionSinkAttribute : Attribute
    {
        /// <summary>
        /// The name of the schema provider method that populates the property
        /// </summary>
        public string MethodName;

        /// <summary>
        /// User-set Tag
        /// </summary>
        public object Tag;

        public ActionSinkAttribute(string schemaProviderMethod) : this(schemaProviderMethod, null)
        {
        }

        /// <summary>
        /// Both values are stored as given.
        /// </summary>
        public ActionSinkAttribute(string schemaProviderMethod, object tag)
        {
            this.MethodName = schemaProviderMethod;
            this.Tag = tag;
        }
    }
}
