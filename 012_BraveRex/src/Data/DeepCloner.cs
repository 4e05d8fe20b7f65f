/*
 * Deep-copies BaseData objects by writing them to an in-memory stream and reading them back, with
 * either BinaryFormatter or XmlSerializer. Neither method throws: a failure returns default(T) and
 * leaves a message in the static LastError. Both methods share LastError, so read it right after
 * the call you are checking.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace BraveRex.Data
{
    public static class DeepCloner
    {
        private static readonly string mNullOriginalError;
        private static readonly string mBinaryFormatterError;
        private static readonly string mXmlSerializerError;

        private static string mLastError;

        public static string LastError => mLastError;

        public static T DeepClone<T>(this T original)
                        where T : BaseData
        {
            // Cleared on entry so that a success does not leave an earlier message behind; a null
            // original also returns default with LastError empty.
            mLastError = string.Empty;
            if (original == null)
            {
                mLastError = string.Empty;
                return default(T);
            }

            var bf = new BinaryFormatter();
            if (bf == null)
            {
                mLastError = mBinaryFormatterError;
                return default(T);
            }

            try
            {
                using var ms = new MemoryStream();
                // BinaryFormatter needs every object in the graph to be marked Serializable, as
                // DataCell is; otherwise the SerializationException message is stored in
                // LastError.
                bf.Serialize(ms, original);
                // Serialize leaves the stream position at the end; rewinding to the start lets
                // Deserialize read the copy back.
                _ = ms.Seek(0, SeekOrigin.Begin);
                return (T)bf.Deserialize(ms);
            }
            catch (SerializationException exc)
            {
                mLastError = exc.Message;
                return default(T);
            }
            catch (Exception exc)
            {
                mLastError = exc.Message;
                return default(T);
            }
        }

        public static T XMLClone<T>(T original)
                                where T : BaseData
        {
            if (original == null)
            {
                mLastError = mNullOriginalError;
                return default(T);
            }

            // The serializer is built for the static type T, and XmlSerializer copies only public
            // read-write members, so state held only in private fields does not reach the clone.
            var bf = new XmlSerializer(typeof(T));
            if (bf == null)
            {
                mLastError = mXmlSerializerError;
                return default(T);
            }

            try
            {
                using var ms = new MemoryStream();
                bf.Serialize(ms, original);
                _ = ms.Seek(0, SeekOrigin.Begin);
                return (T)bf.Deserialize(ms);
            }
            catch (Exception exc)
            {
                // Unlike DeepClone, this method writes LastError only when it fails and never
                // clears it.
                mLastError = exc.Message;
                return default(T);
            }
        }

        static DeepCloner()
        {
            mLastError = string.Empty;
            mNullOriginalError = nameof(mNullOriginalError);
            mBinaryFormatterError = nameof(mBinaryFormatterError);
            mXmlSerializerError = nameof(mXmlSerializerError);
        }
    }
}
