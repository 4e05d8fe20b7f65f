/*
 * Decrypts two embedded resources on first use and caches them in static fields: a check table and
 * a string table. The check-table method turns four bytes at a given position into an offset into
 * the assembly's own file bytes and reports whether the byte there is 128. The string method reads
 * a length-prefixed UTF-16 entry at a given byte position. Both tables are decrypted with CBC-mode
 * Rijndael, using an IV whose odd positions are overwritten with the assembly's public key token.
 * The file path comes from a three-step location search, and most remaining static members are
 * one-line wrappers that cast object arguments for a single framework call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
  internal class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
  {
    /// <summary>
    /// Manifest resource name passed to DecryptResource for the check table; it must match the
    /// embedded resource name exactly, or the table stays empty.
    /// </summary>
    private const string CheckTableResource = "50d0dfdf-4d59-435b-b50c-b7c1c55a6292";

    private const string StringTableResource = "0e67d123-7b37-4595-87e0-890235dead4d";

    // Placeholder key material; the real values are supplied with the build.
    private static readonly byte[] CheckTableKey = new byte[32];

    /// <summary>
    /// Base IV for the check table; DecryptResource works on a copy, so this array keeps its
    /// contents across calls.
    /// </summary>
    private static readonly byte[] CheckTableIV = new byte[16];

    /// <summary>
    /// 32 bytes, so the Rijndael decryptor runs with a 256-bit key.
    /// </summary>
    private static readonly byte[] StringTableKey = new byte[32];

    private static readonly byte[] StringTableIV = new byte[16];

    /// <summary>
    /// Cached contents of the assembly file. An empty array means "not loaded yet", so an empty
    /// file would be read again on every check.
    /// </summary>
    private static byte[] s_assemblyFileBytes = new byte[0];

    /// <summary>
    /// Decrypted check table. It is lazily filled, and an empty result makes the next call decrypt
    /// again.
    /// </summary>
    private static byte[] s_checkTable = new byte[0];

    private static byte[] s_stringTable = new byte[0];

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG()
    {
    }

    /// <summary>
    /// b is a byte position in the check table. For example, bytes 10 00 00 00 at b give offset 16
    /// (BitConverter uses the machine's byte order, little-endian on usual platforms), and the
    /// result is true only if file byte 16 equals 128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(int b)
    {
      if (s_checkTable.Length == 0)
        s_checkTable = DecryptResource(CheckTableResource, CheckTableKey, CheckTableIV);
      if (s_assemblyFileBytes.Length == 0)
      {
        Assembly assembly = typeof (BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG).Assembly;
        // An empty path from the location search makes FileStream throw, and this exception is not
        // caught here.
        s_assemblyFileBytes = ReadFileBytes(OMLLBMOGAMDOIKKPDPBMCPOIHENCCEHPAFED((object) assembly).ToString());
      }
      // If b is negative or b + 3 lies past the table, the read throws and offset stays 0, so file
      // byte 0 is tested instead.
      int offset = 0;
      try
      {
        byte[] offsetBytes = new byte[4];
        offsetBytes[0] = s_checkTable[b];
        offsetBytes[1] = s_checkTable[b + 1];
        offsetBytes[2] = s_checkTable[b + 2];
        offsetBytes[3] = s_checkTable[b + 3];
        offset = BitConverter.ToInt32(offsetBytes, 0);
      }
      catch
      {
      }
      try
      {
        // A negative offset or one past the file end throws here and gives false.
        if (s_assemblyFileBytes[offset] == 128)
          return true;
      }
      catch
      {
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int b)
    {
      if (s_stringTable.Length == 0)
        s_stringTable = DecryptResource(StringTableResource, StringTableKey, StringTableIV);
      // Each entry is a 4-byte length prefix followed by that many bytes of UTF-16 text. An entry
      // at b with length 10 holds 5 characters, and the next entry starts at b + 14.
      try
      {
        // A b outside the table (an absent table is empty), a negative length, or one that runs
        // past the end of the table, throws here and is turned into an empty string.
        int length = BitConverter.ToInt32(s_stringTable, b);
        byte[] bytes = new byte[length];
        Array.Copy((Array) s_stringTable, b + 4, (Array) bytes, 0, length);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Returns an empty array when the resource is absent. Otherwise it returns the decrypted bytes
    /// with padding removed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] DecryptResource(string resourceName, byte[] key, byte[] baseIV)
    {
      Assembly assembly = typeof (BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG).Assembly;
      // GetManifestResourceStream returns null when no resource has this name: the table is then
      // empty.
      Stream stream = assembly.GetManifestResourceStream(resourceName);
      if (stream == null)
        return new byte[0];
      BinaryReader reader = new BinaryReader(stream);
      // Rewinds before reading, so the whole resource is read no matter where the stream starts.
      reader.BaseStream.Position = 0L;
      byte[] encrypted = reader.ReadBytes((int) reader.BaseStream.Length);
      // Cloned so that writing the token into the IV leaves the static base IV unchanged for later
      // calls.
      byte[] iv = (byte[]) baseIV.Clone();
      byte[] token = assembly.GetName().GetPublicKeyToken();
      // Unsigned assemblies give no token, and then the base IV is used unchanged.
      if (token != null && token.Length > 0)
      {
        // Token bytes 0 to 7 go to IV positions 1, 3, ..., 15, and even positions keep the base
        // bytes. For example, token[0] lands in iv[1] and token[7] in iv[15]. The loop needs at
        // least eight token bytes.
        for (int i = 0; i < 8; i++)
          iv[2 * i + 1] = token[i];
      }
      // RijndaelManaged defaults to a 128-bit block and PKCS7 padding, which matches the 16-byte
      // IV.
      RijndaelManaged rijndael = new RijndaelManaged();
      rijndael.Mode = CipherMode.CBC;
      ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
      MemoryStream memoryStream = new MemoryStream();
      CryptoStream cryptoStream = new CryptoStream((Stream) memoryStream, decryptor, CryptoStreamMode.Write);
      cryptoStream.Write(encrypted, 0, encrypted.Length);
      // Decrypts the last block and strips its padding. Without it, ToArray would miss the final
      // block, and a bad key or data shows up here as a CryptographicException.
      cryptoStream.FlushFinalBlock();
      byte[] result = memoryStream.ToArray();
      memoryStream.Close();
      cryptoStream.Close();
      reader.Close();
      return result;
    }

    /// <summary>
    /// Base64 text holding UTF-16LE bytes. For example, "QQBCAA==" decodes to 41 00 42 00, which is
    /// "AB". Input that is not valid Base64 throws FormatException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string FECLLIABMIKDJGEICEBIGKEIIBMAJJFNLPBJ(string b)
    {
      byte[] bytes = Convert.FromBase64String(b);
      return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Tries three sources in order and returns the first that names an existing file, or "" if
    /// none does. Each step's exceptions, such as a failed cast or a null CodeBase, just move on to
    /// the next step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object OMLLBMOGAMDOIKKPDPBMCPOIHENCCEHPAFED(object b)
    {
      try
      {
        if (File.Exists(((Assembly) b).Location))
          return (object) ((Assembly) b).Location;
      }
      catch
      {
      }
      try
      {
        if (File.Exists(((Assembly) b).GetName().CodeBase.ToString().Replace("file:///", "")))
          return (object) ((Assembly) b).GetName().CodeBase.ToString().Replace("file:///", "");
      }
      catch
      {
      }
      try
      {
        // Reads a Location property by reflection on b's runtime type, so objects other than
        // Assembly that expose such a property also work.
        if (File.Exists(b.GetType().GetProperty("Location").GetValue(b, new object[0]).ToString()))
          return (object) b.GetType().GetProperty("Location").GetValue(b, new object[0]).ToString();
      }
      catch
      {
      }
      return (object) "";
    }

    /// <summary>
    /// Reads the whole file into a buffer of its length; FileShare.Read lets other readers open it
    /// at the same time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] ReadFileBytes(string path)
    {
      byte[] buffer;
      FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
      try
      {
        int offset = 0;
        int remaining = (int) stream.Length;
        buffer = new byte[remaining];
        // Stream.Read may return fewer bytes than asked, so the loop moves offset forward until
        // remaining reaches zero.
        while (remaining > 0)
        {
          int read = stream.Read(buffer, offset, remaining);
          offset += read;
          remaining -= read;
        }
      }
      finally
      {
        if (stream != null)
          stream.Dispose();
      }
      return buffer;
    }

    /// <summary>
    /// avh returns the literal's length, which is 25, so the first branch runs. Both branches
    /// return a new two-byte array {1, 2}.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal byte[] JMIKOKOCMDJABCHEEHIFFNKMKCMKEBHBKBGB()
    {
      string b = "{11111-22222-40001-00001}";
      byte[] e;
      if (avh((object) b) > 0)
      {
        e = new byte[2];
        e[0] = 1;
        e[1] = 2;
        return e;
      }
      byte[] h = new byte[2];
      h[0] = 1;
      h[1] = 2;
      return h;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal byte[] PBOCHPIMKKAJMPDHNIOPFFJBAAMHGMJGPPPE()
    {
      string b = "{11111-22222-40001-00002}";
      byte[] e;
      // The literal is not empty, so the first branch runs, and both branches build the same {1,
      // 2} array.
      if (b.Length > 0)
      {
        e = new byte[2];
        e[0] = 1;
        e[1] = 2;
        return e;
      }
      byte[] h = new byte[2];
      h[0] = 1;
      h[1] = 2;
      return h;
    }

    /// <summary>
    /// These overloads share one name and differ only by parameter list. Each casts its object
    /// arguments and makes one framework call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(RuntimeTypeHandle b)
    {
      return Type.GetTypeFromHandle(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, object e)
    {
      return ((Assembly) b).GetManifestResourceStream((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b)
    {
      return ((BinaryReader) b).BaseStream;
    }

    /// <summary>
    /// Sets a stream's position, used the way DecryptResource rewinds before reading.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, long e)
    {
      ((Stream) b).Position = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long auh(object b)
    {
      return ((Stream) b).Length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, int e)
    {
      return ((BinaryReader) b).ReadBytes(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aui(object b)
    {
      return ((Assembly) b).GetName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auj(object b)
    {
      return ((AssemblyName) b).GetPublicKeyToken();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, CipherMode e)
    {
      ((SymmetricAlgorithm) b).Mode = e;
    }

    /// <summary>
    /// Builds a decryptor with an explicit key and IV, taking the place of setting Key and IV
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, object e, object h)
    {
      return ((SymmetricAlgorithm) b).CreateDecryptor((byte[]) e, (byte[]) h);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, object e, int h, int o)
    {
      ((Stream) b).Write((byte[]) e, h, o);
    }

    /// <summary>
    /// Must come after the last Write and before reading the target MemoryStream, as in
    /// DecryptResource.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void auk(object b)
    {
      ((CryptoStream) b).FlushFinalBlock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aul(object b)
    {
      return ((MemoryStream) b).ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void aum(object b)
    {
      ((Stream) b).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void aun(object b)
    {
      ((BinaryReader) b).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int avt(object b, int e)
    {
      return BitConverter.ToInt32((byte[]) b, e);
    }

    /// <summary>
    /// Array.Copy with source, source index, destination, destination index and count, in that
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, int e, object h, int o, int r)
    {
      Array.Copy((Array) b, e, (Array) h, o, r);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL()
    {
      return (object) UnicodeEncoding.Unicode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awe(object b, object e, int h, int o)
    {
      return ((Encoding) b).GetString((byte[]) e, h, o);
    }

    /// <summary>
    /// Returns a constant true; its partner below returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL()
    {
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type atz(RuntimeTypeHandle b)
    {
      return Type.GetTypeFromHandle(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aub(object b, object e)
    {
      return ((Assembly) b).GetManifestResourceStream((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auo(object b)
    {
      return ((BinaryReader) b).BaseStream;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avr(object b, long e)
    {
      ((Stream) b).Position = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long aup(object b)
    {
      return ((Stream) b).Length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avu(object b, int e)
    {
      return ((BinaryReader) b).ReadBytes(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auq(object b)
    {
      return ((Assembly) b).GetName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aur(object b)
    {
      return ((AssemblyName) b).GetPublicKeyToken();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avy(object b, CipherMode e)
    {
      ((SymmetricAlgorithm) b).Mode = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awa(object b, object e, object h)
    {
      return ((SymmetricAlgorithm) b).CreateDecryptor((byte[]) e, (byte[]) h);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void awf(object b, object e, int h, int o)
    {
      ((Stream) b).Write((byte[]) e, h, o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void aus(object b)
    {
      ((CryptoStream) b).FlushFinalBlock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aut(object b)
    {
      return ((MemoryStream) b).ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void auu(object b)
    {
      ((Stream) b).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void auv(object b)
    {
      ((BinaryReader) b).Close();
    }

    /// <summary>
    /// Forwards to avp, which runs the three-step file location search.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auw(object b)
    {
      return avp(b);
    }

    /// <summary>
    /// Forwards to avq, which reads the whole file at the given path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aux(object b)
    {
      return avq(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int avv(object b, int e)
    {
      return BitConverter.ToInt32((byte[]) b, e);
    }

    /// <summary>
    /// Constant results, like the pair above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool awm()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool awn()
    {
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auy(object b)
    {
      return Convert.FromBase64String((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awk()
    {
      return (object) Encoding.Unicode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awg(object b, object e, int h, int o)
    {
      return ((Encoding) b).GetString((byte[]) e, h, o);
    }

    /// <summary>
    /// Returns Assembly.Location; ava below then checks that the path exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auz(object b)
    {
      return (object) ((Assembly) b).Location;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ava(object b)
    {
      return File.Exists((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avb(object b)
    {
      return ((Assembly) b).GetName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awb(object b, object e, object h)
    {
      return (object) ((string) b).Replace((string) e, (string) h);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avc(object b)
    {
      return (object) ((AssemblyName) b).CodeBase;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awc(object b, object e, object h)
    {
      return ((PropertyInfo) b).GetValue(e, (object[]) h);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int awh(object b, object e, int h, int o)
    {
      return ((Stream) b).Read((byte[]) e, h, o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avd(object b)
    {
      ((IDisposable) b).Dispose();
    }

    /// <summary>
    /// Returns the platform's default Rijndael object. Key and IV must be set through auc and aud
    /// before ave, because CreateDecryptor without arguments uses the current Key and IV.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awl()
    {
      return (object) Rijndael.Create();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object b, RuntimeFieldHandle e)
    {
      // Fills array b from the static data of field e; the array's type and length must match the
      // data's size, or the runtime throws.
      RuntimeHelpers.InitializeArray((Array) b, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void auc(object b, object e)
    {
      ((SymmetricAlgorithm) b).Key = (byte[]) e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void aud(object b, object e)
    {
      ((SymmetricAlgorithm) b).IV = (byte[]) e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ave(object b)
    {
      return ((SymmetricAlgorithm) b).CreateDecryptor();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void awi(object b, object e, int h, int o)
    {
      ((Stream) b).Write((byte[]) e, h, o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avf(object b)
    {
      ((Stream) b).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avg(object b)
    {
      return ((MemoryStream) b).ToArray();
    }

    /// <summary>
    /// String length; JMIKOKOCMDJABCHEEHIFFNKMKCMKEBHBKBGB uses it to choose a branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int avh(object b)
    {
      return ((string) b).Length;
    }

    /// <summary>
    /// aue, auf, avi and avj cover encoding text to bytes, hashing bytes, building an encryptor
    /// from the current Key and IV, and Base64 encoding.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aue(object b, object e)
    {
      return ((Encoding) b).GetBytes((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object auf(object b, object e)
    {
      return ((HashAlgorithm) b).ComputeHash((byte[]) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avi(object b)
    {
      return ((SymmetricAlgorithm) b).CreateEncryptor();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avj(object b)
    {
      return (object) Convert.ToBase64String((byte[]) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type aua(RuntimeTypeHandle b)
    {
      return Type.GetTypeFromHandle(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object aug(object b, object e)
    {
      return ((Assembly) b).GetManifestResourceStream((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avk(object b)
    {
      return ((BinaryReader) b).BaseStream;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avs(object b, long e)
    {
      ((Stream) b).Position = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avw(object b, int e)
    {
      return ((BinaryReader) b).ReadBytes(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avl(object b)
    {
      return ((AssemblyName) b).GetPublicKeyToken();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avz(object b, CipherMode e)
    {
      ((SymmetricAlgorithm) b).Mode = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object awd(object b, object e, object h)
    {
      return ((SymmetricAlgorithm) b).CreateDecryptor((byte[]) e, (byte[]) h);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avm(object b)
    {
      ((CryptoStream) b).FlushFinalBlock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void avn(object b)
    {
      ((BinaryReader) b).Close();
    }

    /// <summary>
    /// Same four-byte read as the check-table lookup, starting at position e.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int avx(object b, int e)
    {
      return BitConverter.ToInt32((byte[]) b, e);
    }

    /// <summary>
    /// Same argument order as the earlier Array.Copy overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void awj(object b, int e, object h, int o, int r)
    {
      Array.Copy((Array) b, e, (Array) h, o, r);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long avo(object b)
    {
      return ((Stream) b).Length;
    }

    /// <summary>
    /// Tail of the auw wrapper chain; b must be an Assembly or an object with a Location property.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avp(object b)
    {
      return OMLLBMOGAMDOIKKPDPBMCPOIHENCCEHPAFED(b);
    }

    /// <summary>
    /// Tail of the aux chain; b must be a string path, or the cast throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object avq(object b)
    {
      return ReadFileBytes((string) b);
    }
  }
}
