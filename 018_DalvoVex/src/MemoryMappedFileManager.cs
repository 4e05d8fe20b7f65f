/*
 * Stores one object of type T as UTF-8 JSON in a named memory-mapped region that is shared by
 * every process using the same name. A named mutex serializes each read and write. Subclasses
 * supply the empty value and a cleanup step that runs on every successful read, before the data is
 * returned.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Linq;

namespace DalvoVex
{
    using System.IO;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json;

    public abstract class MemoryMappedFileManager<T> where T : class
    {
        protected MemoryMappedFile memoryMappedFile;
        private readonly Mutex mutex; // to ensure thread-safety
        private readonly long memorySize;

        protected MemoryMappedFileManager(string sharedMemoryName, long memorySize)
        {
            this.memorySize = memorySize;
            // The mutex name is built from the region name, so every process that opens the same
            // region shares the same lock.
            this.mutex = new Mutex(false, $"{sharedMemoryName}Mutex");
            this.memoryMappedFile = MemoryMappedFile.CreateOrOpen(sharedMemoryName, memorySize);
        }

        /// <summary>
        /// Null or empty content gives a fresh empty object. Any exception from reading, parsing or
        /// cleanup, including a write the cleanup makes, also ends in an empty object, so callers
        /// never see an exception from this method.
        /// </summary>
        protected T ReadFromSharedMemory() // Read data from shared memory
        {
            mutex.WaitOne();
            try
            {
                using (var accessor = memoryMappedFile.CreateViewStream())
                using (var reader = new StreamReader(accessor, Encoding.UTF8, true, 1024, true))
                {
                    var jsonData = reader.ReadToEnd();

                    if (string.IsNullOrEmpty(jsonData))
                        return CreateEmptyData();

                    var data = JsonConvert.DeserializeObject<T>(jsonData);

                    if (data == null)
                        return CreateEmptyData();

                    PerformCleanup(data);

                    return data;
                }
            }
            catch (Exception)
            {
                // If we can't read the data, assume empty licenses
                // This handles the case where shared memory is corrupted or inaccessible
                return CreateEmptyData();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        protected void WriteToSharedMemory(T data) // Write data to shared memory
        {
            mutex.WaitOne();
            try
            {
                using (var accessor = memoryMappedFile.CreateViewStream())
                {
                    var jsonData = JsonConvert.SerializeObject(data);
                    var dataBytes = Encoding.UTF8.GetBytes(jsonData);

                    // The size is checked before anything is written, so an oversized object
                    // leaves the previous contents in place.
                    if (dataBytes.Length > memorySize)
                        throw new InvalidOperationException("Data exceeds shared memory size.");

                    accessor.Seek(0, SeekOrigin.Begin);
                    accessor.Write(dataBytes, 0, dataBytes.Length);

                    // Clear remaining space
                    if (dataBytes.Length < memorySize)
                    {
                        // Zeroing the rest keeps a shorter document from being followed by the
                        // tail of an older, longer one; 200 new bytes written over 300 old bytes
                        // would otherwise leave 100 stale ones.
                        var remainingBytes = new byte[memorySize - dataBytes.Length];
                        accessor.Write(remainingBytes, 0, remainingBytes.Length);
                    }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        protected abstract T CreateEmptyData(); // Abstract method to create empty data
        protected abstract void PerformCleanup(T data); // Abstract method to perform cleanup of dead processes

    }
}
