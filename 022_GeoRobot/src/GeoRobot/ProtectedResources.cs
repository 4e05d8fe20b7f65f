/*
 * Serves lookups from two encrypted tables embedded as resources in the assembly. IsFlagSet and
 * GetString each decrypt their table through DecryptResource on first use and cache it in a static
 * field. IsFlagSet also caches the raw bytes of the assembly's own file, found by
 * GetAssemblyLocation and read by ReadAllBytes. Each flag entry is a 4-byte index into that file
 * image, and the flag is set when the byte there equals 128. Lookup errors are swallowed and give
 * false or "".
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace GeoRobot
{
    class ProtectedResources
    {
        /// <summary>
        /// Raw bytes of this assembly's file, loaded once by IsFlagSet.
        /// </summary>
        static byte[] ModuleImage;
        /// <summary>
        /// If decryption yields no bytes, this stays empty and decryption is retried on each call.
        /// </summary>
        static byte[] Flags;
        static byte[] Strings;

        /// <summary>
        /// Keys and IV templates for DecryptResource, which clones the IVs rather than writing to
        /// them.
        /// </summary>
        static readonly byte[] FlagsKey = new byte[32];
        static readonly byte[] FlagsIv = new byte[16];
        static readonly byte[] StringsKey = new byte[32];
        static readonly byte[] StringsIv = new byte[16];

        /// <summary>
        /// An empty array marks each cache as unloaded, since the lookups test Length == 0 rather
        /// than null.
        /// </summary>
        static ProtectedResources()
        {
            ModuleImage = new byte[0];
            Flags = new byte[0];
            Strings = new byte[0];
        }

        static internal bool IsFlagSet(int offset)
        {
            if (Flags.Length == 0)
            {
                Flags = DecryptResource("b2203e21-05f1-4349-8cb2-31c9e801d6ae", FlagsKey, FlagsIv);
            }
            if (ModuleImage.Length == 0)
            {
                ModuleImage = ReadAllBytes(GetAssemblyLocation(typeof(ProtectedResources).Assembly).ToString());
            }
            // If the 4 bytes at offset are 10 00 00 00 on a little-endian machine, position is 16
            // and the result depends on ModuleImage[16]. An offset past the table leaves position
            // at 0, so byte 0 is tested instead.
            int position = 0;
            try
            {
                position = BitConverter.ToInt32(Flags, offset);
            }
            catch
            {
            }
            try
            {
                // A negative or too-large position throws here and yields false.
                if (ModuleImage[position] == 128)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        static internal string GetString(int offset)
        {
            if (Strings.Length == 0)
            {
                Strings = DecryptResource("3cabd338-3fad-4e85-b698-345565616059", StringsKey, StringsIv);
            }
            // Each entry is a 4-byte length followed by that many UTF-16 bytes, so a length of 10
            // gives 5 characters. A bad offset (an absent table is empty) or a bad length returns "".
            try
            {
                int length = BitConverter.ToInt32(Strings, offset);
                byte[] data = new byte[length];
                Array.Copy(Strings, offset + 4, data, 0, length);
                return Encoding.Unicode.GetString(data, 0, data.Length);
            }
            catch
            {
                return "";
            }
        }

        static internal string DecodeBase64Unicode(string value)
        {
            byte[] bytes = Convert.FromBase64String(value);
            return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Returns the first of three candidate paths that exists on disk: Location, then the
        /// CodeBase with its prefix stripped, then a Location property found by reflection. Each
        /// attempt's exception is swallowed, and "" is returned if none exists.
        /// </summary>
        static internal object GetAssemblyLocation(object assembly)
        {
            try
            {
                if (File.Exists(((Assembly)assembly).Location))
                {
                    return ((Assembly)assembly).Location;
                }
            }
            catch
            {
            }
            try
            {
                string codeBasePath = ((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "");
                if (File.Exists(codeBasePath))
                {
                    return codeBasePath;
                }
            }
            catch
            {
            }
            try
            {
                string location = assembly.GetType().GetProperty("Location").GetValue(assembly, new object[0]).ToString();
                if (File.Exists(location))
                {
                    return location;
                }
            }
            catch
            {
            }
            return "";
        }

        internal byte[] GetFirstBlock()
        {
            return new byte[] { 1, 2 };
        }

        internal byte[] GetSecondBlock()
        {
            return new byte[] { 1, 2 };
        }

        static byte[] DecryptResource(string resourceName, byte[] key, byte[] ivTemplate)
        {
            Assembly assembly = typeof(ProtectedResources).Assembly;
            // An absent resource is an empty table.
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                return new byte[0];
            }
            BinaryReader reader = new BinaryReader(stream);
            reader.BaseStream.Position = 0L;
            byte[] encrypted = reader.ReadBytes((int)reader.BaseStream.Length);

            // Cloning keeps the static template unchanged across calls. For a signed assembly,
            // token bytes 0 to 7 fill the odd IV positions 1, 3, ..., 15, so token[7] lands in
            // iv[15], and the even positions keep the template.
            byte[] iv = (byte[])ivTemplate.Clone();
            byte[] token = assembly.GetName().GetPublicKeyToken();
            if (token != null && token.Length > 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    iv[2 * i + 1] = token[i];
                }
            }

            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            // A wrong key or corrupt data makes FlushFinalBlock throw. That call sits outside the
            // callers' try blocks, so the exception reaches their callers.
            ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
            MemoryStream output = new MemoryStream();
            CryptoStream crypto = new CryptoStream(output, decryptor, CryptoStreamMode.Write);
            crypto.Write(encrypted, 0, encrypted.Length);
            crypto.FlushFinalBlock();
            byte[] result = output.ToArray();
            output.Close();
            crypto.Close();
            reader.Close();
            return result;
        }

        /// <summary>
        /// Read may return fewer bytes than requested, so the loop advances index and shrinks
        /// remaining until the whole file is in the buffer.
        /// </summary>
        static byte[] ReadAllBytes(string path)
        {
            byte[] buffer;
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                int index = 0;
                int remaining = (int)stream.Length;
                buffer = new byte[remaining];
                while (remaining > 0)
                {
                    int read = stream.Read(buffer, index, remaining);
                    index += read;
                    remaining -= read;
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
            return buffer;
        }
    }
}
