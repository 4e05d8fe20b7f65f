/*
 * Groups helper routines: Windows data-protection wrappers that carry encrypted bytes inside a
 * string, a setter for the process's TLS protocols, and a reversible XOR-plus-Base36 encoding of
 * integers into short tokens.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using static DalvoVex.QLM.CacheToken;

namespace DalvoVex
{
    public class Utils
    {
        public static string Protect(string str, List<byte> entropy)
        {
            return Protect(str, entropy, true);
        }
        /// <summary>
        /// Each encrypted byte becomes one char with a code from 0 to 255, so Unprotect can turn
        /// the string back into the same bytes. Null input or a protection failure gives null; the
        /// shorter overload uses the current user's scope.
        /// </summary>
        public static string Protect(string str, List<byte> entropy, bool userScope)
        {
            if (str == null || entropy == null) return null;
            try
            {
                var chars = Encoding.UTF8.GetBytes(str);
                var encripted = ProtectedData.Protect(chars, entropy.ToArray(), userScope ? DataProtectionScope.CurrentUser : DataProtectionScope.LocalMachine);
                List<char> list = new List<char>();
                for (int i = 0; i < encripted.Length; i++)
                {
                    list.Add(Convert.ToChar(encripted[i]));
                }
                return new string(list.ToArray());
            }
            catch (CryptographicException)
            {
                return null;
            }
        }


        public static string Unprotect(string str, List<byte> entropy)
        {
            return Unprotect(str, entropy, true);
        }
        /// <summary>
        /// Needs the same entropy and scope as Protect, and the same user for user scope; otherwise
        /// the data-protection call fails and null is returned.
        /// </summary>
        public static string Unprotect(string str, List<byte> entropy, bool userScope)
        {
            if (str == null || entropy == null) return null;
            try
            {
                var chars = new byte[str.Length];
                for (var i = 0; i < str.Length; i++)
                    chars[i] = Convert.ToByte(str[i]);

                var encripted = ProtectedData.Unprotect(chars, entropy.ToArray(), userScope ? DataProtectionScope.CurrentUser : DataProtectionScope.LocalMachine);
                return Encoding.UTF8.GetString(encripted);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the process-wide setting, so later connections made through it offer only TLS
        /// 1.2 and 1.3.
        /// </summary>
        public static void EnsureSecurityProtocol()
        {
            // Force specific security protocols (TLS 1.2, TLS 1.3)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
        }


        /// <summary>
        /// XOR with the same key undoes itself: value 5 with key 3 gives 6 and token "6", and
        /// UnprotectInt gives back 6 XOR 3 = 5. Negative values pass through their unsigned bit
        /// pattern.
        /// </summary>
        public static string ProtectInt(int value, uint key)
        {
            uint obfuscated = (uint)value ^ key;
            return ToBase36(obfuscated); // Convert to Base36 for a compact token
        }

        /// <summary>
        /// The result is assigned only when decoding succeeds. Invalid characters or a value too
        /// large for uint return false.
        /// </summary>
        public static bool UnprotectInt(string token, uint key, ref int res)
        {
            if (string.IsNullOrEmpty(token)) return false;
            try
            {
                uint obfuscated = FromBase36(token);
                uint reversed = obfuscated ^ key;
                res = (int)reversed;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string ToBase36(uint n)
        {
            if (n == 0) return "0";

            // 36^6 is below uint's maximum and 36^7 is above it, so seven digits always suffice.
            char[] chars = new char[7]; // Max 7 characters for a Base36 uint
            char[] digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            int index = chars.Length;

            // Digits fill from the right: 100 gives remainder 28 ('S'), then 2, producing "2S".
            for (uint v = n; v > 0; v /= 36)
            {
                chars[--index] = digits[v % 36];
            }

            return new string(chars, index, chars.Length - index);
        }

        // Convert Base36 to uint
        private static uint FromBase36(string token)
        {
            uint result = 0;
            foreach (char c in token)
            {
                uint value;
                if (c >= '0' && c <= '9') value = (uint)(c - '0');
                else if (c >= 'A' && c <= 'Z') value = (uint)(c - 'A' + 10);
                else if (c >= 'a' && c <= 'z') value = (uint)(c - 'a' + 10);
                else throw new ArgumentException("Invalid character in token.");

                // Upper- and lowercase letters decode alike; "2S" decodes as 2 * 36 + 28 = 100.
                // The checked arithmetic makes a token too large for uint throw instead of
                // wrapping.
                result = checked(result * 36 + value);
            }
            return result;
        }
    }
}
