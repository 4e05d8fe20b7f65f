/*
 * Collects static helpers: string-array joins, lookups and filters, assertion checks that throw a
 * plain Exception, a Hashtable copy, assembly-based naming and directory lookup, ellipsis trimming
 * of long text, a cached en-US culture, XML serialization to and from strings, and conversion
 * between values and type-name strings. The methods stand alone, except that several check their
 * arguments through assert and GetEnUs keeps its culture in the shared static s_en_us.
 */
#pragma warning disable 1591

#region Using Directives

using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Runtime.CompilerServices;

#endregion

namespace DalvoVex.QLM
{
    public class GeneralUtils
    {
        #region String Functions
        private const string ClassRevision = "$Revision: 1.1 $";
        private const int DEFAULT_TRIM_LEN = 40;

        /** 
         * join an array of strings with _delim between each element
         * return "string(0) + delim + string(1) ... string(N-2) + _delim + string(N-1)"
         * */
        public static string strfrom_array(string[] _stra, string _delim)
        {
            // An empty array gives "" and a one-element array gives that element with no
            // delimiter, e.g. {"a","b","c"} with "," gives "a,b,c".
            String _rs = "";

            for (int _i = 0; _i < _stra.Length; _i++)
            {
                _rs += _stra[_i];
                if (_i < _stra.Length - 1)
                {
                    _rs += _delim;
                }
            }

            return _rs;
        }

        /*
         * returns the index of 'val' within array or -1 if val does not exist.
         */
        public static int stra_index(string[] _stra, string _val)
        {
            for (int _i = 0; _i < _stra.Length; _i++)
            {
                if (_stra[_i] == _val)
                    return _i;
            }
            return -1;
        }

        /*
         * returns the index of 'val' within array or -1 if val does not exist.
         */
        public static int stra_index_I(string[] _stra, string _val)
        {
            for (int _i = 0; _i < _stra.Length; _i++)
            {
                // Both sides are lowered with the current culture, so "ABC" matches "abc"; a null
                // array element throws.
                if (_stra[_i].ToLower() == _val.ToLower())
                    return _i;
            }
            return -1;
        }

        public static bool is_filtered( string[] _filters, String _str)
        {
            assert(_filters != null);

            // Only the input is lowered, so filters must already be lowercase to match.
            string _istr = _str.ToLower();
            for (int _i = 0; _i < _filters.Length; _i++)
                if (_istr == _filters[_i])
                    return true;
            return false;
        }

        public static bool is_filtered_start( string[] _filters, String _str)
        {
            assert(_filters != null);

            string _istr = _str.ToLower();
            // This is a prefix test in the current culture, so an empty filter matches every
            // string.
            for (int _i = 0; _i < _filters.Length; _i++)
                if (_istr.StartsWith(_filters[_i]))
                    return true;
            return false;
        }
        
        public static string filter_suffix( string[] _filters, String _str)
        {
            assert(_filters != null);

            for (int _i = 0; _i < _filters.Length; _i++)
            {
                // Filters are tried in array order, and the first one found past position 0 cuts
                // the text before it, e.g. {".tmp"} on "data.tmp" gives "data". A filter found
                // only at the very start leaves the text whole.
                int _pos = _str.IndexOf(_filters[_i]);
                if (_pos > 0)
                    return _str.Substring(0, _pos);
            }
            return _str;
        }

        #endregion String Functions

        #region Assert Functions

        public static void assert(bool _cond)
        {
            // Every overload throws System.Exception when the condition is false; this one passes
            // an empty message.
            _assert(_cond, "", 2);
        }

        public static void assert(bool _cond, string _msg)
        {
            if (!_cond)
            {
                string _str = "";
                throw new Exception(_str + _msg);
            }
        }

        public static void assert(bool _cond, String _format, params object[] _args)
        {
            if (!_cond)
            {
                string _str = "";
                TextWriter _str2 = new StringWriter();
                // The message is built with composite formatting, so _format uses {0}-style
                // placeholders filled from _args.
                _str2.Write(_format, _args);
                throw new Exception(_str + _str2.ToString());
            }
        }

        private static void _assert(bool _cond, string _msg, int _level)
        {
            if (!_cond)
            {
                string _str = "";
                throw new Exception(_str + _msg);
            }
        }

        public static void assert(params bool[] _cond)
        {
            // The checks run in argument order and stop at the first false one, whose zero-based
            // position goes into the message; assert_null does the same for the first null.
            for (int _i = 0; _i < _cond.Length; _i++)
            {
                _assert(_cond[_i], " (parameter " + _i, 2);
            }
        }

        public static void assert_null(params object[] _objs)
        {
            for (int _i = 0; _i < _objs.Length; _i++)
            {
                _assert(_objs[_i] != null, " (parameter " + _i, 2);
            }
        }

        #endregion Assert Functions

        #region Tick Functions
        public static void DummyTick(string _msg, int _count, int _max)
        {
        }
        #endregion Tick Functions

        #region Hashtable Functions
        public static void copy_Hashtable(Hashtable _src, Hashtable _sink)
        {
            assert(_src != null);
            assert(_sink != null);
            IEnumerator key = _src.Keys.GetEnumerator();
            while (key.MoveNext())
            {
                // Every key must be a string or the cast throws. Add throws if _sink already holds
                // a key, which can leave a partial copy; _src is not changed.
                string _s = (string)key.Current;
                _sink.Add(_s, _src[_s]);
            }
        }
        #endregion Hashtable Functions

        #region Object Signatures

        public static string Signature( System.Type _reftype )
        {
            // Returns "" when the assembly or its name is missing; otherwise joins the assembly
            // name with parts of its version behind fixed labels.
            System.Reflection.Assembly _ass = _reftype.Assembly;
            if ( _ass == null )
                return "";

            System.Reflection.AssemblyName _name = _ass.GetName();
            if ( _name == null )
                return "";

            return _name.Name+" MAJOR: "+_name.Version.Major+" MINOR: "+_name.Version.MajorRevision+" COMP: "+_name.Version.Minor+" REVN: ";
        }

        #endregion Object Signatures

        #region Directory Functions

        public static string GetHomeDir(System.Type _type,string _suffix)
        {
            string _return = "";

            // A null or empty suffix becomes a backslash, so an assembly at C:\app\x.dll yields
            // "C:\app\".
            if ( IsEmpty(_suffix) )
                _suffix = "\\";

            System.Reflection.Assembly _ass = _type.Assembly;
            if ( _ass != null )
            {
                _return = Path.GetDirectoryName(_ass.Location) + _suffix;
            }
            return (_return);
        }

        public static string GetDirName(string _fullpath,char _seperator)
        {
            string _return = _fullpath;
            // Returns the text before the last separator, e.g. "a/b/c.txt" with '/' gives "a/b";
            // when there is no separator the whole path comes back.
            int _pos = _fullpath.LastIndexOf(_seperator);
            if ( _pos >=0 && _pos < _fullpath.Length)
                _return = _fullpath.Substring(0,_pos);
            return _return;
        }

        #endregion Directory Functions

        #region Elipsis Functions
        public static string TrimElipsis(string _str,int _start,int _end)
        {
            if ( _end >= _str.Length )
                _end = _str.Length - 1;

            int _l = _end - _start + 1;

            if ( _str.Length <= _l )
                return(_str);

            // Text that already fits, or an inclusive window shorter than three characters, is
            // returned untouched because there is no room for the three dots.
            if ( _l < 3 )
                return (_str);

            string _ns = _str.Substring(_start,_l);

            // The dots take the place of the window's first three characters when the front was
            // cut and its last three when the end was cut, so the window keeps its length.
            if ( _start > 0 )
                _ns = "..." + _ns.Substring(3);
            
            if ( _end < _str.Length - 1)
                _ns = _ns.Substring(0,_ns.Length - 3) + "...";
            
            return _ns;
        }

        public static string TrimElipsis(string _str)
        {
            // With the default of 40 the window spans indices 0 to 40, so a 100-character string
            // becomes its first 38 characters plus "...", 41 in all.
            return TrimElipsis(_str,0,DEFAULT_TRIM_LEN);
        }

        public static string TrimElipsisReverse(string _str,int _max)
        {
            // Keeps the tail: a 100-character string with _max 30 gives the window 70 to 99, shown
            // as "..." plus the final 27 characters.
            int _start = _str.Length - _max;
            if ( _start < 0 )
                _start = 0;
            return TrimElipsis(_str,_start,_str.Length - 1);
        }
        #endregion Elipsis Functions

        #region Culture Functions
        protected static CultureInfo s_en_us;

        public static CultureInfo GetEnUs()
        {
            // The culture is created on the first call and reused afterwards, which gives fixed
            // en-US formatting whatever the machine's settings are.
            if (s_en_us == null)
            {
                s_en_us = new CultureInfo("en-US");            
            }
            return s_en_us;
        }

        #endregion Culture Functions

        #region String Functions
        /// <summary>
        /// Returns true if a string null or of zero length
        /// </summary>
        /// <param name="_str">The string to test</param>
        public static bool IsEmpty(String _str)
        {
            if (_str == null || _str == "")
                return true;

            return false;
        }

        #endregion String Functions

        #region Xml Functions
        public static T xmlLoad<T>(String _str)
        {
            return (T)GeneralUtils.xmlLoad(typeof(T), _str);
        }

        public static object xmlLoad(System.Type _type, string _str)
        {
            object _return = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(_type);
                StringReader r = new StringReader(_str);
                XmlReader xr = XmlReader.Create(r);
                _return = serializer.Deserialize(xr);
            }
            catch (Exception ex)
            {
                // XmlSerializer reports bad input through an outer exception whose inner one holds
                // the detail. Both messages are joined into a new Exception that keeps the
                // original as its inner exception; other errors are rethrown.
                if (ex.InnerException != null)
                {
                    string _e = string.Format("Deserializing\n{0}\n{1}", ex.Message, ex.InnerException.Message);
                    throw new Exception(_e, ex);
                }
                throw ex;
            }
            return _return;
        }

        public static string xmlSave( Object _obj)
        {
            XmlSerializer serializer = new XmlSerializer(_obj.GetType());
            TextWriter output = new StringWriter();
            serializer.Serialize(output, _obj);
            return output.ToString();
        }
        #endregion
        #region library functions

        public static int GetDotNetBitSize()
        {
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, which gives 32 or 64.
            return IntPtr.Size * 8;
        }

        #endregion library functions

        #region array functions

        public static List<string> GetStringList(IEnumerable _values,List<string> _sink)
        {            
            // A null sink gets a new list; otherwise the strings are appended to the caller's
            // list, which is also returned. Non-string and null elements are skipped.
            if ( _sink == null)
                _sink = new List<string>();

            foreach(var _v in _values )
            {
                if (_v is string)
                    _sink.Add((string)_v);
            }
            return _sink;
        }


        public static object DecodeType(string _typestr,string _value)
        {
            // A null type name gives null, but a null value with a type name fails the assert.
            if ( _typestr == null )
                return null;

            assert(_value != null);

            // Type names match case-insensitively, so "Int32" with "42" gives a boxed int 42.
            // Parse errors from bad or out-of-range text pass through to the caller.
            string _ts = _typestr.ToLower();
            object _return = null;

            if ( _ts == "boolean" )
                _return = Boolean.Parse(_value);
            else
            if ( _ts == "int16" )
                _return = Int16.Parse(_value);
            else
            if ( _ts == "int32" )
                _return = Int32.Parse(_value);
            else
            if ( _ts == "uint32" )
                _return = UInt32.Parse(_value);
            else
            if ( _ts == "int64" )
                _return = Int64.Parse(_value);
            else
            if ( _ts == "string" )
                _return = _value;
            else
                throw new Exception("Unknown Type:"+_typestr);

            return _return;
        }

        public static string EncodeType(object _value)
        {
            // Null becomes the text "null", which DecodeType with "string" reads back as that
            // text, not as null.
            if ( _value == null )
                return "null";

            return (_value.ToString() );
         
        }
        #endregion array functions

    }

}
