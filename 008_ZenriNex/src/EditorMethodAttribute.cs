using System;

namespace ZenriNex
{
    [AttributeUsage(AttributeTargets.Property |
        AttributeTargets.Field)]
    public class EditorMethodAttribute : Attribute
    {
        public string MethodName;
        /// <summary>
        /// User-specified string.  Use with control editors
        /// to specify behavior.
        /// </summary>
        public string Tag;

        /// <summary>
        /// The tag is passed on unchanged for editors to interpret.
        /// </summary>
        public EditorMethodAttribute(string editorMethod, string tag)
        {
            this.MethodName = editorMethod;
            this.Tag = tag;
        }
    }
}
