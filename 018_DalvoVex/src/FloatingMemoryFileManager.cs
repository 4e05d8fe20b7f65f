/*
 * Tracks which processes on the machine hold each license key, in a named shared-memory map from
 * SHA-256 key hashes to lists of process ids. Register and Unregister first update a per-process
 * table of wrapper ids for the raw key, then read the shared map, change this process's id in it
 * and write it back. Every read first drops the ids of processes that have exited. Callers go
 * through the single Instance, so each process keeps one wrapper table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DalvoVex
{

    public class FloatingMemoryFileManager : MemoryMappedFileManager<Dictionary<string, List<int>>>
    {
        public static FloatingMemoryFileManager Instance { get; } = new FloatingMemoryFileManager();

        private const string SharedMemoryName = "FloatingProcessMappings";
        private const long MemorySize = 1024 * 1024; // 1MB

        /// <summary>
        /// Wrapper ids per raw, unhashed key, kept in this process only; this process's id leaves
        /// the shared entry only once its set here is empty.
        /// </summary>
        private Dictionary<string, HashSet<string>> dicLicenseKeys = new Dictionary<string, HashSet<string>>();

        private FloatingMemoryFileManager()
            : base(SharedMemoryName, MemorySize)
        {
        }

        protected override Dictionary<string, List<int>> CreateEmptyData()
        {
            return new Dictionary<string, List<int>>();
        }

        /// <summary>
        /// The base class runs this on every read while it holds the mutex. Example: ids [10, 20,
        /// 30], where 20 has exited, become [10, 30]; a key whose ids have all exited is dropped.
        /// </summary>
        protected override void PerformCleanup(Dictionary<string, List<int>> licenses)
        {
            List<string> emptyLicenseKeys = new List<string>();

            bool bReWrite = false;
            // Remove dead processes for each license 
            foreach (var kvp in licenses)
            {
                var activePids = kvp.Value.Where(ProcessExists).ToList();

                if (activePids.Count < kvp.Value.Count && kvp.Value.RemoveAll(p => !activePids.Contains(p)) > 0)
                {
                    if (kvp.Value.Count == 0)
                        emptyLicenseKeys.Add(kvp.Key);

                    bReWrite = true;
                }
            }

            foreach (var emptyLicenseKey in emptyLicenseKeys)
            {
                licenses.Remove(emptyLicenseKey);
            }

            // Writing back from inside a read works because this thread already owns the named
            // mutex, and its owner can acquire it again.
            if (bReWrite)
                WriteToSharedMemory(licenses);
        }


        /// <summary>
        /// The wrapper id is recorded even when the method then returns false. That happens when
        /// this process id is already listed for the key, so a second wrapper in the same process
        /// adds nothing to shared memory.
        /// </summary>
        public bool RegisterLicense(string licenseKey, string licenseWrapperId)
        {
            if (string.IsNullOrEmpty(licenseKey) || string.IsNullOrEmpty(licenseWrapperId))
                return false;

            HashSet<string> set;
            if (dicLicenseKeys.TryGetValue(licenseKey, out set))
            {
                set.Add(licenseWrapperId);
            }
            else
            {
                dicLicenseKeys.Add(licenseKey, new HashSet<string>() { licenseWrapperId });
            }

            int processId = Process.GetCurrentProcess().Id;
            // Only the hash is placed in shared memory, not the raw key.
            licenseKey = HashLicenseKey(licenseKey);

            var licenses = ReadFromSharedMemory();

            if (!licenses.TryGetValue(licenseKey, out var pids))
            {
                licenses[licenseKey] = new List<int>() { processId };
            }
            else
            {
                if (!pids.Contains(processId))
                    pids.Add(processId);
                else
                    return false;
            }

            WriteToSharedMemory(licenses);
            return true;
        }

        /// <summary>
        /// Returns false while other wrappers in this process still hold the key. With wrappers A
        /// and B, removing A returns false; removing B then takes this process out of the shared
        /// entry. A key this process never registered skips the local check.
        /// </summary>
        public bool UnregisterLicense(string licenseKey, string licenseWrapperId)
        {
            if (string.IsNullOrEmpty(licenseKey) || string.IsNullOrEmpty(licenseWrapperId))
                return false;

            HashSet<string> set = null;
            if (dicLicenseKeys.TryGetValue(licenseKey, out set))
            {
                set.Remove(licenseWrapperId);
            }

            if (set != null)
            {
                if (set.Count > 0)
                    return false;

                dicLicenseKeys.Remove(licenseKey);
            }

            int processId = Process.GetCurrentProcess().Id;
            licenseKey = HashLicenseKey(licenseKey);

            var licenses = ReadFromSharedMemory();

            if (!licenses.TryGetValue(licenseKey, out var pids) || !pids.Remove(processId))
                return false;

            if (pids.Count == 0)
                licenses.Remove(licenseKey);

            WriteToSharedMemory(licenses);
            return true;

        }


        /// <summary>
        /// The answer comes from a read that prunes exited processes first, so a key held only by
        /// processes that have exited reports false.
        /// </summary>
        public bool IsLicenseActiveInAnyProcess(string licenseKey)
        {
            licenseKey = HashLicenseKey(licenseKey);

            var licenses = ReadFromSharedMemory();

            return licenses.TryGetValue(licenseKey, out var pids) && pids.Count > 0;
        }

        /// <summary>
        /// Either exception from the lookup counts as no running process with that id.
        /// </summary>
        private bool ProcessExists(int processId)
        {
            try
            {
                var process = Process.GetProcessById(processId);

                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the SHA-256 of the key's UTF-8 bytes as 64 uppercase hex characters, with the
        /// dashes from BitConverter removed.
        /// </summary>
        private string HashLicenseKey(string licenseKey)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hashBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(licenseKey));

                return BitConverter.ToString(hashBytes).Replace("-", "");
            }
        }
    }
}
