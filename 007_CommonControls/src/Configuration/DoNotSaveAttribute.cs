/*
 * Empty marker attribute; without AttributeUsage, it applies once to any kind of target.
 */
using System;

namespace CommonControls.Configuration
{
    public class DoNotSaveAttribute : Attribute
    {
        public DoNotSaveAttribute()
        {
        }
    }
}
