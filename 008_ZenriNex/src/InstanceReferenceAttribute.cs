using System;

namespace ZenriNex
{
    /// <summary>
    /// References an instance property of the instance of the parent window.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property |
        AttributeTargets.Field)]
    public class InstanceReferenceAttribute : Attribute
    {
        /// <summary>
        /// Dot-notation path of the property to get
        /// </summary>
        public string propertyPath;

        /// <summary>
        /// Specifies whether the property value will be editable.
        /// If not specified, the actual state of the underlying
        /// property will be used.
        /// </summary>
        public bool editable;

        public InstanceReferenceAttribute(string propertyPath)
        {
            this.propertyPath = propertyPath;
        }
        /// <summary>
        /// When this overload is not used, editable is false.
        /// </summary>
        public InstanceReferenceAttribute(string propertyPath, bool editable)
        {
            this.propertyPath = propertyPath;
            this.editable = editable;
        }
    }
}
