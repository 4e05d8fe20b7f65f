/*
 * Produces MD5 hash strings for an object array, a single object or a stream by passing each one
 * to the generic HashCalculators.CalculateHash with MD5CryptoServiceProvider as the algorithm
 * type, so the hashing work itself happens there.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace BraveRex.Serialize
{
    public static class MD5Calculator
    {
        /// <summary>
        /// Calculate the MD5 hash
        /// </summary>
        public static String CalculateMD5Hash(Object[] objs, String exludeNamespace, String action)
        {
            // The namespace and action arguments go on unchanged, with no null checks here.
            return HashCalculators.CalculateHash<MD5CryptoServiceProvider>(objs, exludeNamespace, action);
        }

        /// <summary>
        /// Calculate the MD5 hash
        /// </summary>
        public static String CalculateMD5Hash(Object obj, String exludeNamespace, String action)
        {
            return HashCalculators.CalculateHash<MD5CryptoServiceProvider>(obj, exludeNamespace, action);
        }


        /// <summary>
        /// Calculate the MD5 hash
        /// </summary>
        public static String CalculateMD5Hash(Stream stream)
        {
            // Stream input needs no namespace or action arguments.
            return HashCalculators.CalculateHash<MD5CryptoServiceProvider>(stream);
        }
    }
}
