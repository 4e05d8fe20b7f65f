/*
 * Resolves a string key to a Type through a static dictionary that the static constructor builds
 * once, and looks up localized strings in the project resources. The static constructor runs
 * Initialize, reads three strings from an external table and maps two of them to types. The
 * indexer returns a fixed fallback type for unknown keys. GetString fetches text through untyped
 * helper methods using the resource culture, and turns a missing entry, a missing manager or a
 * thrown exception into a fallback string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using BraveRex.Common;
namespace BraveRex.Mapping
{
    internal partial class TypeMap
    {
        private static readonly string PrimaryTypeKey;

        private static readonly string BinaryTypeKey;

        /// <summary>
        /// Assigned by the static constructor and shared by every instance, because the indexer
        /// reads it without any per-instance state.
        /// </summary>
        private static Dictionary<string, Type> types;

        private static readonly string MissingResourceText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TypeMap()
        {
            Initialize();
            PrimaryTypeKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
                .BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(7468);
            BinaryTypeKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
                .BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(7480);
            MissingResourceText = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
                .BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(7492);
            // The dictionary is filled completely before it is assigned to types, so types is
            // never seen half-built. If PrimaryTypeKey and BinaryTypeKey were equal, the second
            // Add would throw, and the type would fail to initialize.
            Dictionary<string, Type> map = new Dictionary<string, Type>();
            map.Add(PrimaryTypeKey, TypeFromHandle(ResolveTypeHandle(16777522)));
            map.Add(BinaryTypeKey, TypeFromHandle(typeof (byte[]).TypeHandle));
            types = map;
        }

        public Type this[string key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unknown key raises KeyNotFoundException, which is caught below and answered
                // with a fixed default type. A null key raises ArgumentNullException instead,
                // which is not caught.
                try
                {
                    return types[key];
                }
                catch (KeyNotFoundException)
                {
                    return TypeFromHandle(ResolveTypeHandle(16777219));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string name)
        {
            string result;
            ResourceManager resourceManager = (ResourceManager)GetResourceManager();
            if (resourceManager != null)
            {
                try
                {
                    string text = (string)GetResourceString(resourceManager, name,
                        Properties.Resources.Culture);
                    // A null text means the name has no entry, so every missing name yields the
                    // same MissingResourceText.
                    result = text != null ? text : MissingResourceText;
                }
                catch (Exception e)
                {
                    // Any failure during the lookup becomes the exception's message, which is
                    // returned as if it were the resource text, so callers never see the
                    // exception.
                    result = (string)GetExceptionMessage(e);
                }
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeMap()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
                .OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            amp(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle
            (int token)
        {
            return
                CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK.IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM.
                    e53w34m968awCm9P85taUZe(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle
            (RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.
                OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
        {
            return Properties.Resources.ResourceManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(
            object manager, object name, object culture) => ((ResourceManager) manager).GetString((string) name, (CultureInfo) culture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) =>
            ((Exception) exception).Message;
    }
}
