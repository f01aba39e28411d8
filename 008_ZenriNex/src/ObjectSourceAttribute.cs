using System;

namespace ZenriNex
{
    /// <summary>
    /// References a .NET object path via a content discovery function
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ObjectSourceAttribute : Attribute
    {
        /// <summary>
        /// The type of object being returned.
        /// </summary>
        public Type ObjType;
        /// <summary>
        /// The attribute to use to figure out what object to reference based on the placeholder
        /// object being passed in.  If null, the placeholder object will be used directly.
        /// </summary>
        public Type ContentHintAttribute;

        public ObjectSourceAttribute(Type objType) : this(objType, null)
        {
        }

        /// <summary>
        /// A null contentHintAttribute means the placeholder object is used directly.
        /// </summary>
        public ObjectSourceAttribute(Type objType, Type contentHintAttribute)
        {
            this.ObjType = objType;
            this.ContentHintAttribute = contentHintAttribute;
        }
    }
}
