using System;

namespace ZenriNex
{
    /// <summary>
    /// Marker attribute with no data, used on types and members, once per piece of a partial class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CeliumGeneratedAttribute:Attribute
    {
        public CeliumGeneratedAttribute()
        {

        }
    }
}
