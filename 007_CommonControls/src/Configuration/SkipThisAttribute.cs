/*
 * Empty marker attribute with no data or logic of its own; default attribute usage rules apply.
 */
using System;

namespace CommonControls.Configuration
{
    public class SkipThisAttribute : Attribute
    {
        public SkipThisAttribute()
        {
        }
    }
}
