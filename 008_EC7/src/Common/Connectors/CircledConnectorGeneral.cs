using System;
using System.Xml.Serialization;

namespace EC7.Common.Connectors
{
    /// <summary>
    /// This class is marked for serialization, and Gamma defaults to 0 until it is set.
    /// </summary>
    [Serializable]
    public class CircledConnectorGeneral
    {
        /// <summary>
        /// współczynnik ugięcia śruby kołkowej [(kN)^(1/3)]
        /// </summary>
        public double Gamma { get; set; }
    }
}
