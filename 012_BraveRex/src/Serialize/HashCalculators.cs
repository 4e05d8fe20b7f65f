using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace BraveRex.Serialize
{
    /// <summary>
    /// HashCalculators class provides methods for computing hash code for any set of objects serializable by XmlSerializer.
    /// </summary>
    public static class HashCalculators
    {
        #region Debug fields
        /// <summary>
        /// Save serialized file (containing all serialized objects) before xml nodes exclusion to Workspace.SubFolderType.AppDataRoot static folder.
        /// </summary>
        public static bool dumpBeforeExclusion = false;
        /// <summary>
        /// Save serialized file (containing all serialized objects) after xml nodes exclusion to Workspace.SubFolderType.AppDataRoot static folder.
        /// </summary>
        public static bool dumpAfterExclusion = false;
        /// <summary>
        /// Save serialized file (containing all serialized objects) after computing hash code to Workspace.SubFolderType.AppDataRoot static folder.
        /// </summary>
        public static bool dumpAfterComputing = false;

        private static string namespacePrefix = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20210);

        /// <summary>
        /// Indicates whether it's neccessary to serialize all(after modifications also) objects into <see cref="MemoryStream"/> and dump output <see cref="MemoryStream"/> into to Workspace.SubFolderType.AppDataRoot static folder on any stage.
        /// </summary>
        public static bool dumpNeeded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // When any dump flag is on, XML is written to disk while each hash is computed.
                return dumpBeforeExclusion || dumpAfterExclusion || dumpAfterComputing;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Calculate hash for collection of objects including excluded namespace cutting.
        /// </summary>
        /// <typeparam name="T">Type of  <see cref="HashAlgorithm"/> to compute hash.</typeparam>
        /// <param name="objs">Collection of objects to calculate hash.</param>
        /// <param name="exludeNamespace">Value of i.e. "xmlns:xsi" attribute.</param>
        /// <param name="action">File mask prefix for saving files. Pass null value to use default mask.</param>
        /// <returns>Hash of collection of objects.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHash<T>(object[] objs, string exludeNamespace, string action)
            where T : HashAlgorithm, new()
        {
            if (objs == null || objs.Length == 0)
            {
                // An empty or null array yields an empty string, not the hash of empty input.
                return string.Empty;
            }
            bool exclude = (object)exludeNamespace != null && exludeNamespace.Length > 0;
            string hash;
            try
            {
                XmlSerializer[] serializers = new XmlSerializer[objs.Length];
                for (int index = 0; index < objs.Length; index++)
                {
                    object obj = objs[index];
                    // Null entries get no serializer and are skipped below, so they add nothing to
                    // the hash.
                    if (obj != null)
                    {
                        serializers[index] = new XmlSerializer(obj.GetType());
                    }
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    for (int index = 0; index < objs.Length; index++)
                    {
                        if (objs[index] == null)
                        {
                            continue;
                        }
                        // Each object is appended after the previous output. Exclusion for it
                        // begins at startPos, so earlier objects, which were already cut, are not
                        // searched again.
                        long startPos = stream.Length;
                        // The position is set to the current end because cutting shortens the
                        // stream without moving its position back.
                        stream.Seek(startPos, SeekOrigin.Begin);
                        serializers[index].Serialize(stream, objs[index]);
                        if (exclude)
                        {
                            if (dumpBeforeExclusion)
                            {
                                WriteStream(stream, action);
                            }
                            CutExcludedNamespace(stream, exludeNamespace, startPos);
                            if (dumpAfterExclusion)
                            {
                                WriteStream(stream, action);
                            }
                        }
                    }
                    // The hash covers the whole stream, meaning every object's XML after cutting,
                    // in array order.
                    hash = CalculateHash<T>(stream);
                    if (dumpAfterComputing)
                    {
                        WriteStream(stream, action);
                    }
                }
            }
            catch (SerializationException ex)
            {
                // A SerializationException returns its message instead of throwing, so callers
                // can't tell such an error from a hash by the type of the result.
                return ex.Message;
            }
            catch (Exception)
            {
                throw;
            }
            return hash;
        }
        /// <summary>
        /// Calculate hash for single object including excluded namespace cutting.
        /// </summary>
        /// <typeparam name="T">Type of  <see cref="HashAlgorithm"/> to compute hash.</typeparam>
        /// <param name="obj">Object to calculate hash.</param>
        /// <param name="exludeNamespace">Value of i.e. "xmlns:xsi" attribute.</param>
        /// <param name="action">File mask prefix for saving files. Pass null value to use default mask.</param>
        /// <returns>Hash of the object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHash<T>(object obj, string exludeNamespace, string action)
            where T : HashAlgorithm, new()
        {
            bool exclude = (object)exludeNamespace != null && exludeNamespace.Length > 0;
            string hash;
            try
            {
                // A null obj throws here, and the exception reaches the caller.
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, obj);
                    if (exclude)
                    {
                        if (dumpBeforeExclusion)
                        {
                            WriteStream(stream, action);
                        }
                        // The whole stream is searched, but the first line is never cut.
                        CutExcludedNamespace(stream, exludeNamespace, 0L);
                        if (dumpAfterExclusion)
                        {
                            WriteStream(stream, action);
                        }
                    }
                    hash = CalculateHash<T>(stream);
                    if (dumpAfterComputing)
                    {
                        WriteStream(stream, action);
                    }
                }
            }
            catch (SerializationException ex)
            {
                return ex.Message;
            }
            catch (Exception)
            {
                throw;
            }
            return hash;
        }
        /// <summary>
        /// Calculate hash for given  <see cref="Stream"/>.
        /// </summary>
        /// <typeparam name="T">Type of  <see cref="HashAlgorithm"/> to compute hash.</typeparam>
        /// <param name="stream"> <see cref="Stream"/> to compute hash.</param>
        /// <returns>Hash of <see cref="Stream"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHash<T>(Stream stream)
            where T : HashAlgorithm, new()
        {
            try
            {
                byte[] hashBytes;
                long position = stream.Position;
                // Hashing always starts from offset 0, whatever the current position is, and the
                // caller's position is restored afterwards.
                stream.Seek(0L, SeekOrigin.Begin);
                using (T algorithm = Activator.CreateInstance<T>())
                {
                    hashBytes = algorithm.ComputeHash(stream);
                }
                stream.Seek(position, SeekOrigin.Begin);
                StringBuilder builder = new StringBuilder();
                for (int index = 0; index < hashBytes.Length; index++)
                {
                    // Each hash byte is formatted on its own and appended in order, so the
                    // result's length depends on the algorithm T and the format string.
                    builder.Append(hashBytes[index].ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20142)));
                }
                return builder.ToString();
            }
            catch (SerializationException ex)
            {
                return ex.Message;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Cut any namespace by defined namespace value.
        /// </summary>
        /// <param name="stream"> <see cref="MemoryStream"/> to cut modernization namespace.</param>
        /// <param name="exludeNamespace">Value of i.e. "xmlns:xsi" attribute.</param>
        /// <param name="startPos">Start position to search excluded namespace.</param>
        /// <returns><see cref="true"/> namespace containing node finded, otherwise <see cref="false"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CutExcludedNamespace(MemoryStream stream, string exludeNamespace, long startPos)
        {
            if (string.IsNullOrEmpty(exludeNamespace))
            {
                return false;
            }
            // The Buffer works directly on the stream's internal array, so writes through it
            // change the stream.
            Buffer buffer = new Buffer(stream, startPos);
            if (!buffer.IsValid)
            {
                return false;
            }
            string search = namespacePrefix + exludeNamespace;
            // There has to be room for at least one match after Start; otherwise nothing is cut
            // and the stream is left as it is.
            if (buffer.End - search.Length <= buffer.Start)
            {
                return false;
            }
            List<long> cuts = new List<long>();
            long found = FindString(buffer, search, buffer.Start);
            while (found >= 0)
            {
                long cutStart = found;
                long cutEnd = found + search.Length;
                if (ExtendCutToElementBounds(buffer, ref cutStart, ref cutEnd))
                {
                    // The next search resumes after the removed line, so one line is never
                    // recorded as two overlapping cuts.
                    found = cutEnd;
                    cuts.Add(cutStart);
                    cuts.Add(cutEnd);
                }
                else
                {
                    // When the match can't be widened to a whole line, the search steps one byte
                    // forward so the same match isn't found again.
                    found++;
                }
                found = FindString(buffer, search, found);
            }
            long end = buffer.End;
            // Cut ranges are applied from last to first, each shifting the tail that follows it
            // left over the removed bytes. Going backwards keeps earlier cut offsets valid,
            // because only bytes after them have moved. Example: cuts [10,20) and [40,50) in 60
            // bytes. First 50..59 moves to 40, so end is 50; then 20..49 moves to 10, so end is
            // 40.
            for (int index = cuts.Count - 2; index >= 0; index -= 2)
            {
                long source = cuts[index + 1];
                long target = cuts[index];
                while (source < end)
                {
                    buffer[target] = buffer[source];
                    source++;
                    target++;
                }
                end = target;
            }
            // The bytes are compacted inside the array returned by GetBuffer, so the stream must
            // be shortened to the new end or the old tail would stay in the hashed content.
            stream.SetLength(end);
            return true;
        }
        /// <summary>
        /// Extend cutting segment to neighbour new line chars.
        /// </summary>
        /// <param name="buffer">Cutting buffer to process.</param>
        /// <param name="cutStart">Start of cutting segment.</param>
        /// <param name="cutEnd">End of cutting segment.</param>
        /// <returns><see cref="true"/> if segment was extended to whole line, otherwise <see cref="false"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExtendCutToElementBounds(Buffer buffer, ref long cutStart, ref long cutEnd)
        {
            if (!buffer.IsValid || cutStart < buffer.Start || cutEnd > buffer.End)
            {
                return false;
            }
            while (cutStart > buffer.Start && buffer[cutStart] != 13 && buffer[cutStart] != 10)
            {
                cutStart--;
            }
            // A match on the first line of the segment is not cut, because no line break lies
            // before it. This keeps the XML declaration line of each serialized object.
            if (cutStart == buffer.Start)
            {
                return false;
            }
            // cutStart rests on the line break that ends the previous line, so that break is kept
            // and the cut starts at the first byte of the matching line.
            cutStart++;
            while (cutEnd < buffer.End && buffer[cutEnd] != 10 && buffer[cutEnd] != 13)
            {
                cutEnd++;
            }
            // A CR LF pair is treated as one line end, so both bytes are removed together. Reading
            // cutEnd + 1 needs a byte after the CR; a CR as the final byte would read past End.
            if (cutEnd < buffer.End && buffer[cutEnd] == 13 && buffer[cutEnd + 1] == 10)
            {
                cutEnd++;
            }
            // A match on a line with no line break after it, such as the last line of the stream,
            // is not cut.
            if (cutEnd == buffer.End)
            {
                return false;
            }
            // End is exclusive, so it moves past the terminating LF (or lone CR) and the line
            // break is removed with the line.
            cutEnd++;
            return true;
        }
        /// <summary>
        /// Return pointer to searching string in <see cref="Buffer"/>.
        /// </summary>
        /// <param name="buffer"><see cref="Buffer"/> to search string.</param>
        /// <param name="str">String to search.</param>
        /// <param name="startPos">Position in bufffer to start search.</param>
        /// <returns>If string found return pointer to string in <see cref="Buffer"/>, otherwise return <see cref="long"/> particular equals -1.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long FindString(Buffer buffer, string str, long startPos)
        {
            long last = buffer.End - str.Length;
            // The loop stops before End - str.Length, so a match ending exactly at End is never
            // found. Example: End 100 with a 10-char string tests positions up to 89.
            for (long position = startPos; position < last; position++)
            {
                // Bytes are compared with chars one to one, so only single-byte (ASCII) search
                // strings can match the UTF-8 output. The first char is checked first, then the
                // rest from the end back to index 1.
                if (buffer[position] != str[0])
                {
                    continue;
                }
                int i = str.Length - 1;
                while (i > 0 && buffer[position + i] == str[i])
                {
                    i--;
                }
                if (i == 0)
                {
                    return position;
                }
            }
            return -1L;
        }
        /// <summary>
        /// Write <see cref="MemoryStream"/> to specefied test file.
        /// </summary>
        /// <param name="stream"><see cref="MemoryStream"/> to write in dump file.</param>
        /// <param name="fileMask">Suffix to append before test file extension.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteStream(MemoryStream stream, string fileMask)
        {
            if ((object)fileMask == null)
            {
                fileMask = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20150);
            }
            string basePath = string.Concat(Workspace.GetDataFolder(Workspace.SubFolderType.AppDataRoot), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20172), fileMask);
            string path = basePath + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20186);
            int index = 1;
            // Existing dumps are never overwritten. A number is appended and raised until a free
            // file name is found.
            while (File.Exists(path))
            {
                path = basePath + index.ToString() + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(20198);
                index++;
            }
            FileStream file = new FileStream(path, FileMode.Create);
            try
            {
                // ToArray copies the whole content whatever the position, so the dumped file holds
                // all objects written so far.
                stream.Seek(0L, SeekOrigin.Begin);
                byte[] data = stream.ToArray();
                file.Write(data, 0, data.Length);
            }
            finally
            {
                if (file != null)
                {
                    file.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// Provides methods for buffering segments of <see cref="MemoryStream"/> to Read.
        /// </summary>
        public class Buffer
        {
            #region Fields
            private byte[] buf = null;
            private long _start = 0L;
            private long _end = 0L;
            #endregion

            #region Methods
            /// <summary>
            /// Initializes buffer over content of <see cref="MemoryStream"/>.
            /// </summary>
            /// <param name="stream"> <see cref="MemoryStream"/> to initialize.</param>
            /// <param name="startPos">Pointer positon in <see cref="MemoryStream"/> to initialize.</param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Buffer(MemoryStream stream, long startPos)
            {
                if (stream != null)
                {
                    _end = stream.Length;
                    _start = startPos;
                    if (IsValid)
                    {
                        // The array from GetBuffer can be longer than Length. Start and End limit
                        // access to the written part.
                        buf = stream.GetBuffer();
                    }
                }
            }
            #region Public properties
            /// <summary>
            /// Segment buffer start.
            /// </summary>
            public long Start
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _start;
                }
            }
            /// <summary>
            /// Segment buffer end.
            /// </summary>
            public long End
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _end;
                }
            }
            /// <summary>
            /// Value of specific byte <see cref="Buffer"/> (Similar by [] operator of ordinary array).
            /// </summary>
            /// <param name="index">Index in the buffer.</param>
            public byte this[long index]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return buf[index];
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    buf[index] = value;
                }
            }
            /// <summary>
            /// Check validity of buffer   length. Specially add for checking bad position of pointer
            /// </summary>
            public bool IsValid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Start must be non-negative and strictly below End. An empty segment, or a
                    // start at or past the stream length, is invalid and the array is never
                    // fetched.
                    return _start >= 0L && _start < _end;
                }
            }
            #endregion
            #endregion
        }
    }
}
