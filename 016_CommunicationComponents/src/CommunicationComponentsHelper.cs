using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.IO.Compression;
using CommunicationComponents.Properties;

namespace CommunicationComponents
{
    /// <summary>This is the CommuncationCoponentsHelper class.</summary>
    public class CommunicationComponentsHelper
    {
        /// <summary>Converts a file into Base64 String</summary>
        /// <param name="fileName">Source file</param>
        /// <returns>Base64 string of file</returns>
        public static string Serialize(string fileName)
        {
            string serialized;

            using (FileStream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[reader.Length];
                // A single Read call is trusted to fill the whole array. The cast to int limits
                // files to int.MaxValue bytes.
                reader.Read(bytes, 0, (int)reader.Length);
                serialized = Convert.ToBase64String(bytes);
            }

            return serialized;
        }

        /// <summary>Converts a Base64 string into file</summary>
        /// <param name="fileName">Destination file</param>
        /// <param name="serializedFile">Base64 string</param>
        public static void DeSerialize(String fileName, string serializedFile)
        {
            // File.Create truncates an existing file before the Base64 is decoded. Invalid Base64
            // therefore still leaves an empty file behind.
            FileStream writer = File.Create(fileName);
            try
            {
                byte[] bytes = Convert.FromBase64String(serializedFile);
                writer.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
        }

        /// <summary>Generates a random query string.</summary>
        /// <returns>A random query string.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.QueryStringRandomizer()</code>
        /// </example>
        public static string QueryStringRandomizer()
        {
            string qString;

            try
            {
                DateTime timestamp = DateTime.Now;
                // The seed is only the millisecond part of the clock, 0 to 999. Calls in the same
                // millisecond produce the same value.
                Random random = new Random(timestamp.Millisecond);
                int rand;
                // Next(1, int.MaxValue) returns 1 to int.MaxValue - 1, so the value is never 0.
                // This keeps 0 recognisable as the fallback below.
                qString = Resources._r + '=' + (rand = random.Next(1, int.MaxValue)).ToString();
            }
            catch(Exception)
            {
                // Adding an int to a string concatenates, so this yields the name, '=' and then
                // "0".
                qString = Resources._r + '=' + 0;
            }

            return qString;
        }

        /// <summary>Returns the Culture info of the current thread.</summary>
        /// <returns>CultureInfo object.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.GetCurrentCultureUI()</code>
        /// </example>
        public static CultureInfo GetCurrentCultureUI()
        {
            // Resources.Culture, when it is set, takes precedence over the thread's UI culture.
            return Resources.Culture ?? Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>Returns a query string containing the culture info of the current thread.</summary>
        /// <returns>Query string.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.GetCultureInfoQueryString()</code>
        /// </example>
        public static string GetCultureInfoQueryString()
        {
            // Relies on CultureInfo.ToString returning the culture name, for example "en-US".
            return Resources._culture + GetCurrentCultureUI();
        }

        /// <summary>Checks whether a string is a valid Base64 string or not.</summary>
        /// <param name="str">Input string.</param>
        /// <returns>True or False.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.IsBase64String("AfZcfA1==");</code>
        /// </example>
        public static bool IsBase64String(string str)
        {
            bool result;
            try
            {
                // Only the decode matters here. The MemoryStream is discarded. A null input throws
                // and is reported as false.
                new MemoryStream(Convert.FromBase64String(str));
                result = true;
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>Return the converted Base64 string of the input string.</summary>
        /// <param name="data">Input string.</param>
        /// <returns>Base64 string.</returns>
        public static string base64Encode(string data)
        {
            string result = null;
            try
            {
                // This array is replaced on the next line. Its size is also wrong for non-ASCII
                // text, because UTF-8 can use up to 4 bytes per char.
                var bytes = new byte[data.Length];
                bytes = Encoding.UTF8.GetBytes(data);
                result = Convert.ToBase64String(bytes);
            }
            catch
            {
                // A null input throws inside the try, so it comes back as null instead of an
                // exception.
                result = null;
            }

            return result;
        }

        /// <summary>Returns the converted string of input Base64 String</summary>
        /// <param name="data">Input Base64 string</param>
        /// <returns>String</returns>
        public static string base64Decode(string data)
        {
            var result = null as string;

            try
            {
                var encoder = new UTF8Encoding();
                var decoder = encoder.GetDecoder();

                var todecode_byte = Convert.FromBase64String(data);

                // Counting chars first sizes the array exactly. For example, 3 UTF-8 bytes for
                // "é!" give 2 chars.
                var charCount = decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);

                var decoded_char = new char[charCount];

                decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);

                result = new String(decoded_char);
            }
            catch
            {
                // Invalid Base64 or null input both return null. Invalid UTF-8 sequences are
                // replaced silently, not reported.
                result = null;
            }

            return result;
        }

        /// <summary>Compresses the input data.</summary>
        /// <param name="fileName">Input File</param>
        /// <returns>String</returns>
        public static string CompressFile(string fileName)
        {
            string compressedText;
            using (FileStream srcFile = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[srcFile.Length];
                // As in Serialize, a single Read is assumed to return the whole file.
                srcFile.Read(bytes, 0, (int)srcFile.Length);
                compressedText = Compress(bytes);
            }

            return compressedText;
        }

        /// <summary>Compresses the input data.</summary>
        /// <param name="buffer">Input data</param>
        /// <returns>String</returns>
        public static string Compress(byte[] buffer)
        {
            MemoryStream zippedStream = new MemoryStream();
            // leaveOpen is true so zippedStream stays usable once the GZipStream is disposed.
            // Disposing is what flushes the final compressed block and GZip footer, so the length
            // is read only after the using block ends.
            using (GZipStream zipStream = new GZipStream(zippedStream, CompressionMode.Compress, true))
            {
                zipStream.Write(buffer, 0, buffer.Length);
            }
            // Rewinds to the start because writing left the position at the end, and a read from
            // there would copy nothing.
            zippedStream.Position = 0;
            byte[] zippedSeq = new byte[zippedStream.Length];
            zippedStream.Read(zippedSeq, 0, zippedSeq.Length);
            return Convert.ToBase64String(zippedSeq);
        }

        /// <summary>Compresses a string <paramref name="text"/>using GZipStream.</summary>
        /// <param name="text">Input string</param>
        /// <returns>String</returns>
        public static string Compress(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            return Compress(bytes);
        }

        /// <summary>Decompresses a compressed string using GZipStream.</summary>
        /// <param name="compressedText">Input compressed string</param>
        /// <returns>Decompressed string</returns>
        public static string Decompress(string compressedText)
        {
            // The input must be the Base64 output of Compress. Otherwise FromBase64String or the
            // GZip read throws.
            var gzBuffer = Convert.FromBase64String(compressedText);
            return Encoding.UTF8.GetString(Decompress(gzBuffer));
        }

        /// <summary>Decompresses an array of byte using GZipStream.</summary>
        /// <param name="gzBuffer">Input compressed byte array</param>
        /// <returns>Decompressed array of byte</returns>
        public static byte[] Decompress(byte[] gzBuffer)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(gzBuffer, 0, gzBuffer.Length);
                var decompressed = new List<byte>();
                var buffer = new byte[256];
                var read = 0;
                ms.Position = 0;
                // The GZipStream is created without leaveOpen, so disposing it also closes ms. The
                // outer using then disposes it a second time, which MemoryStream tolerates.
                using (var zip = new GZipStream(ms, CompressionMode.Decompress))
                    do
                    {
                        // Reads at most 128 bytes per pass into a 256-byte buffer, so only its
                        // first half is used. The loop ends when Read returns 0, which marks the
                        // end of the GZip stream.
                        read = zip.Read(buffer, 0, 128);
                        int loop = 0;
                        while (loop < read)
                        {
                            // Appends byte by byte into a growing list. An empty but valid GZip
                            // payload yields an empty array, while input that is not GZip makes
                            // Read throw.
                            decompressed.Add(buffer[loop]);
                            ++loop;
                        }
                    } while (read > 0);
                return decompressed.ToArray();
            }
        }

        /// <summary>Decompresses an array of byte using GZipStream.</summary>
        /// <param name="targetFileName">Output file</param>
        /// <param name="serializedFile">Input compressed Base64 string</param>
        public static void Decompress(string targetFileName, string serializedFile)
        {
            using (FileStream writer = File.Create(targetFileName))
            {
                // The target file is created and truncated before decoding. A failure here leaves
                // an empty file.
                byte[] compressedBytes = Convert.FromBase64String(serializedFile);
                byte[] bytes = Decompress(compressedBytes);
                writer.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>Decompresses an array of byte using GZipStream.</summary>
        /// <param name="targetFileName">Output file</param>
        /// <param name="gzBuffer">Input compressed byte array</param>
        public static void Decompress(string targetFileName, byte[] gzBuffer)
        {
            using (FileStream writer = File.Create(targetFileName))
            {
                byte[] bytes = Decompress(gzBuffer);
                writer.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>Decompresses an array of byte using GZipStream.</summary>
        /// <param name="sourceFileName">Input compresses file</param>
        /// <returns>Decompressed Array of byte</returns>
        public static byte[] DecompressFile(string sourceFileName)
        {
            byte[] buffer;
            using (FileStream srcFile = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
            {
                byte[] gzBuffer = new byte[srcFile.Length];
                // The whole compressed file is held in memory before it is decompressed.
                srcFile.Read(gzBuffer, 0, (int)srcFile.Length);
                buffer = Decompress(gzBuffer);
            }
            return buffer;
        }

        private static string StreamToXmlString(MemoryStream stream)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(stream.ToArray());
        }

        private static byte[] XmlStringToBytes(string xml)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(xml);
        }

        /// <summary>Serialize an Object to an XML string.</summary>
        /// <typeparam name="T">Generic type.</typeparam>
        /// <param name="obj">Input object to be serialized.</param>
        /// <returns>Serialized XML string.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.SerializeObject(object)</code>
        /// </example>
        public static string SerializeObject<T>(T obj)
        {
            try
            {
                string outputXml = null;
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(T));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
                xs.Serialize(xmlTextWriter, obj);
                // BaseStream is the same MemoryStream passed to the writer. The writer is never
                // flushed or closed before the bytes are read.
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                // The writer's UTF8Encoding is created without a preamble, so the returned string
                // does not start with a U+FEFF character.
                outputXml = StreamToXmlString(memoryStream);
                return outputXml;
            }
            catch(Exception)
            {
                // Any serialization failure, including a type XmlSerializer cannot handle, comes
                // back as an empty string, so callers cannot tell it apart from a real result.
                return String.Empty;
            }
        }

        /// <summary>Deserialize an XML string to an Object.</summary>
        /// <typeparam name="T">Generic type.</typeparam>
        /// <param name="xml">Input XML string to be deserialized</param>
        /// <returns>Generic object.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.DeserializeObject(xmlstring)</code>
        /// </example>
        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(XmlStringToBytes(xml));
            // This writer wraps the stream but is never written to. Deserialize reads memoryStream
            // directly from position 0.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            // Malformed XML or a root element that does not match T makes Deserialize throw, and
            // this method does not catch it.
            return (T)serializer.Deserialize(memoryStream);
        }

        /// <summary>Converts <paramref name="inArr"/> into a delimited string.</summary>
        /// <param name="inArr">Input string array.</param>
        /// <param name="delimiter">Delimiter character to be used.</param>
        /// <returns>Result string containing array elements separated by the delimiter.</returns>
        /// <example>
        /// 	<code>string [ ] array = new string [ ] {"Value1", "Value2"}; string result = CommunicationComponentsHelper.StringArrayToDelimitedString(array, ";");</code>
        /// </example>
        public static string StringArrayToDelimitedString(string[] inArr, string delimiter)
        {
            // A null array gives null, not an empty string. Null elements inside the array are
            // joined as empty strings.
            if(inArr != null)
                return String.Join(delimiter, inArr);

            return null;
        }

        /// <summary>Converts a delimited string into an array of string.</summary>
        /// <param name="inStr">Input string.</param>
        /// <param name="delimiter">Delimiter character to be used.</param>
        /// <returns>Result string array.</returns>
        /// <example>
        /// 	<code>CommunicationComponentsHelper.DelimitedStringToStringArray("Value1;Value2", ";");</code>
        /// </example>
        public static string[] DelimitedStringToStringArray(string inStr, string delimiter)
        {
            if(inStr != null)
                return inStr.Split(new string[] { delimiter }, StringSplitOptions.None);

            return null;
        }
    }
}
