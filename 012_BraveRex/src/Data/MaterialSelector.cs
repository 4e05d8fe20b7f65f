/*
 * Specializes the generic selector for Material items, adding only a parameterless constructor.
 */
using System;
using System.Timers;
using System.Windows;
using System.Xml.Serialization;

namespace BraveRex.Data
{
    [Serializable()]

    public class MaterialSelector : Selector<Material> 
    {        
        public MaterialSelector() : base()
        {
        }
    }
}
