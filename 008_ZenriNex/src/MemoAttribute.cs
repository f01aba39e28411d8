/*
 * Marker attribute with no data, allowed on properties and fields.
 */
using System;

namespace ZenriNex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field )]
    public class MemoAttribute : Attribute
    {
        public MemoAttribute()
        {
        }
    }
}
