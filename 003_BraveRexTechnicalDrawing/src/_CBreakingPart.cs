/*
 * Describes break marks on a drawn part as plain data for XML serialization. CBreakingPart holds
 * the flag telling whether the mark sits on an exterior edge; CBreakingPart_OnEdge adds the index
 * of that edge, and CBreakingPart_Internal adds an angle plus four offsets and four point indices.
 * Every field is public and mirrored by a PropertyForSerialization_ property that gets and sets it
 * directly. Each class keeps a parameterless constructor so that XmlSerializer can create it when
 * reading.
 */
using System.Drawing.Drawing2D;

namespace BraveRex.TechnicalDrawing
{
    /// <summary>
    /// The XmlInclude attributes let XmlSerializer write and read subclass instances where a
    /// CBreakingPart is declared; a new subclass needs its own attribute here.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(CBreakingPart_OnEdge))]
    [System.Xml.Serialization.XmlInclude(typeof(CBreakingPart_Internal))]
    public class CBreakingPart
    {
        /// <summary>
        /// Static, so shared by every instance and not written by XmlSerializer, which ignores
        /// static members.
        /// </summary>
        public static float _s_ftExtensionLength = 5.0f;

        public bool fOnEdge;
        //true - place the breaking part on an exterior edge

        public bool PropertyForSerialization_fOnEdge
        {
            get
            {
                return fOnEdge;
            }
            set
            {
                fOnEdge = value;
            }
        }

        /// <summary>
        /// Used by XmlSerializer; leaves fOnEdge false.
        /// </summary>
        public CBreakingPart() { }

        /// <summary>
        /// Lets a subclass fix fOnEdge when it is built (CBreakingPart_OnEdge(int) sets it true).
        /// </summary>
        protected CBreakingPart(bool fOnEdge)
        {
            this.fOnEdge = fOnEdge;
        }
    }

    public class CBreakingPart_OnEdge : CBreakingPart
    {
        public int EdgeIx;

        public int PropertyForSerialization_EdgeIx
        {
            get
            {
                return EdgeIx;
            }
            set
            {
                EdgeIx = value;
            }
        }

        /// <summary>
        /// Leaves EdgeIx at 0 and fOnEdge false; when read back from XML both come from the
        /// serialized values rather than from the int constructor.
        /// </summary>
        public CBreakingPart_OnEdge() { }

        /// <summary>
        /// A break mark on the part's edge EdgeIx.
        /// </summary>
        public CBreakingPart_OnEdge(int iEdgeIx) : base(true)
        {
            EdgeIx = iEdgeIx;
        }
    }

    public class CBreakingPart_Internal : CBreakingPart
    {
        /// <summary>
        /// The offsets and point indices come in the four combinations of first/second and
        /// starting/ending, each offset matched by name with a point index.
        /// </summary>
        public float ftAngle;

        public float _1stStartingOffset;
        public float _2ndStartingOffset;
        public float _1stEndingOffset;
        public float _2ndEndingOffset;

        public int _1stStartingPointIx;
        public int _2ndStartingPointIx;
        public int _1stEndingPointIx;
        public int _2ndEndingPointIx;

        public float PropertyForSerialization_ftAngle
        {
            get
            {
                return ftAngle;
            }
            set
            {
                ftAngle = value;
            }
        }

        public float PropertyForSerialization__1stStartingOffset
        {
            get
            {
                return _1stStartingOffset;
            }
            set
            {
                _1stStartingOffset = value;
            }
        }

        public float PropertyForSerialization__2ndStartingOffset
        {
            get
            {
                return _2ndStartingOffset;
            }
            set
            {
                _2ndStartingOffset = value;
            }
        }

        public float PropertyForSerialization__1stEndingOffset
        {
            get
            {
                return _1stEndingOffset;
            }
            set
            {
                _1stEndingOffset = value;
            }
        }

        public float PropertyForSerialization__2ndEndingOffset
        {
            get
            {
                return _2ndEndingOffset;
            }
            set
            {
                _2ndEndingOffset = value;
            }
        }

        public int PropertyForSerialization_1stStartingPointIx
        {
            get
            {
                return _1stStartingPointIx;
            }
            set
            {
                _1stStartingPointIx = value;
            }
        }

        public int PropertyForSerialization_2ndStartingPointIx
        {
            get
            {
                return _2ndStartingPointIx;
            }
            set
            {
                _2ndStartingPointIx = value;
            }
        }

        public int PropertyForSerialization_1stEndingPointIx
        {
            get
            {
                return _1stEndingPointIx;
            }
            set
            {
                _1stEndingPointIx = value;
            }
        }

        public int PropertyForSerialization_2ndEndingPointIx
        {
            get
            {
                return _2ndEndingPointIx;
            }
            set
            {
                _2ndEndingPointIx = value;
            }
        }

        /// <summary>
        /// Leaves fOnEdge false and every angle, offset and index at 0 until the fields are set or
        /// deserialized; no constructor takes values.
        /// </summary>
        public CBreakingPart_Internal() { }
    }
}
