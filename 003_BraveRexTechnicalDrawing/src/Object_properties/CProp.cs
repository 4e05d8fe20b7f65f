/*
 * Defines named property values: a base that holds a name, and subclasses that each add one value
 * of a set type, such as string, bool, int, float, colour, bitmap or object. Int and float also
 * have variants that carry a min and a max. Every public field has a matching
 * PropertyForSerialization_ property whose getter and setter just read and write that field, so
 * both routes reach the same value. Each class has a public parameterless constructor, so an
 * instance can be created empty and filled in afterwards through those properties.
 */
namespace BraveRex.TechnicalDrawing.Object_properties
{
    /// <summary>
    /// Base for every property kind; sName stays null when the parameterless constructor is used.
    /// </summary>
    public class CProp
    {
        public string sName;

        public string PropertyForSerialization_sName
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }

        public CProp()
        {
        }

        /// <summary>
        /// Stores only the name; the named subclass constructors pass theirs through here.
        /// </summary>
        public CProp(string sName)
        {
            this.sName = sName;
        }

    }

    public class CProp_String : CProp
    {
        public string s;

        public string PropertyForSerialization_s
        {
            get
            {
                return s;
            }
            set
            {
                s = value;
            }
        }

        public CProp_String()
        {
        }

        /// <summary>
        /// Sets both name and value, whereas the parameterless constructor leaves both null.
        /// </summary>
        public CProp_String(string sName, string s)
            : base(sName)
        {
            this.s = s;
        }

    }


    public class CProp_Bool : CProp
    {
        /// <summary>
        /// Starts as false; the named constructor sets no value, so f stays false until it or its
        /// property is assigned.
        /// </summary>
        public bool f;

        public bool PropertyForSerialization_f
        {
            get
            {
                return f;
            }
            set
            {
                f = value;
            }
        }

        public CProp_Bool() { }

        public CProp_Bool(string sName)
            : base(sName)
        {
        }

    }

    /// <summary>
    /// Has only a parameterless constructor, so sName and i start as null and 0 and must be set
    /// afterwards.
    /// </summary>
    public class CProp_Int : CProp
    {
        public int i;

        public int PropertyForSerialization_i
        {
            get
            {
                return i;
            }
            set
            {
                i = value;
            }
        }

        public CProp_Int()
        {
        }

    }

    /// <summary>
    /// The setters store iMin, iMax and i exactly as given; nothing here keeps i within iMin..iMax
    /// or checks that iMin is at most iMax.
    /// </summary>
    public class CProp_IntMinMax : CProp_Int
    {
        public int iMin;
        public int iMax;

        public int PropertyForSerialization_iMin
        {
            get
            {
                return iMin;
            }
            set
            {
                iMin = value;
            }
        }

        public int PropertyForSerialization_iMax
        {
            get
            {
                return iMax;
            }
            set
            {
                iMax = value;
            }
        }

        public CProp_IntMinMax()
        {
        }

    }

    public class CProp_Float : CProp
    {
        public float ft;

        public float PropertyForSerialization_ft
        {
            get
            {
                return ft;
            }
            set
            {
                ft = value;
            }
        }

        public CProp_Float()
        {
        }

        /// <summary>
        /// Takes the name and the value together, unlike the int kind, which has no such
        /// constructor.
        /// </summary>
        public CProp_Float(string sName, float ft)
            : base(sName)
        {
            this.ft = ft;
        }

    }

    /// <summary>
    /// As with the int range, ftMin and ftMax are stored as given and do not bound ft here.
    /// </summary>
    public class CProp_FloatMinMax : CProp_Float
    {
        public float ftMin;
        public float ftMax;

        public float PropertyForSerialization_ftMin
        {
            get
            {
                return ftMin;
            }
            set
            {
                ftMin = value;
            }
        }

        public float PropertyForSerialization_ftMax
        {
            get
            {
                return ftMax;
            }
            set
            {
                ftMax = value;
            }
        }

        public CProp_FloatMinMax()
        {
        }

    }

    public class CProp_Colour : CProp
    {
        /// <summary>
        /// Until assigned this is default(Color), that is Color.Empty; the named constructor sets
        /// only sName.
        /// </summary>
        public System.Drawing.Color c;

        public System.Drawing.Color PropertyForSerialization_c
        {
            get
            {
                return c;
            }
            set
            {
                c = value;
            }
        }

        public CProp_Colour()
        {
        }

        public CProp_Colour(string sName)
            : base(sName)
        {
        }

    }

    /// <summary>
    /// Carries only the inherited name and has no value field of its own.
    /// </summary>
    public class CProp_LineT : CProp
    {
        public CProp_LineT()
        {
        }

        public CProp_LineT(string sName)
            : base(sName)
        {
        }

    }

    public class CProp_Image : CProp
    {
        /// <summary>
        /// Holds a reference, so the getter hands back the same Bitmap object that was stored.
        /// </summary>
        public System.Drawing.Bitmap bmp;

        public System.Drawing.Bitmap PropertyForSerialization_bmp
        {
            get
            {
                return bmp;
            }
            set
            {
                bmp = value;
            }
        }

        public CProp_Image()
        {
        }

        public CProp_Image(string sName)
            : base(sName)
        {
        }

    }

    public class CProp_Object : CProp
    {
        /// <summary>
        /// Typed as object, so any value fits; value types are boxed when stored and need a cast
        /// when read back.
        /// </summary>
        public object o;

        public object PropertyForSerialization_o
        {
            get
            {
                return o;
            }
            set
            {
                o = value;
            }
        }

        public CProp_Object()
        {
        }

        public CProp_Object(string sName)
            : base(sName)
        {
        }

    }

}
