using System;

namespace ZenriNex
{
    /// <summary>
    /// Marker attribute with no data, used on classes, interfaces and enums.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Interface|AttributeTargets.Enum)]
    public class CeliumGeneratedAttribute:Attribute
    {
        public CeliumGeneratedAttribute()
        {

        }
    }
}
