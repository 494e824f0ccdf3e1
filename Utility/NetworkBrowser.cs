/*
 * Lists the computer names that the network announces, by calling NetServerEnum at level 100 for
 * workstations and servers. It copies each entry's name out of the unmanaged buffer into a managed
 * list, then frees the buffer. A failed call, or a missing DLL or entry point, gives a log line
 * and an empty or partial list instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Utility
{
    /// <summary>
    /// The computers that the local network announces, through Windows' NetServerEnum.
    /// </summary>
    public class NetworkBrowser
    {
        /// <summary>
        /// -1 lets the API allocate as large a buffer as all the entries need.
        /// </summary>
        private const int MAX_PREFERRED_LENGTH = -1;
        /// <summary>
        /// ORed together with SV_TYPE_SERVER, this asks for both kinds of machine (1 | 2 = 3).
        /// </summary>
        private const int SV_TYPE_WORKSTATION = 1;
        private const int SV_TYPE_SERVER = 2;

        /// <summary>
        /// Mirrors the native layout of an int platform id followed by a pointer to a Unicode name,
        /// which is marshalled into a string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SERVER_INFO_100
        {
            public int sv100_platform_id;
            public string sv100_name;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetServerEnum(string serverName, int level, out IntPtr bufPtr, int prefMaxLen,
            out int entriesRead, out int totalEntries, int serverType, string domain, IntPtr resumeHandle);

        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>
        /// The names of the workstations and servers; none, and a log line, where the call fails
        /// or does not exist.
        /// </summary>
        public List<string> getNetworkComputers()
        {
            List<string> computers = new List<string>();
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int entriesRead, totalEntries;
                // A null server name queries the local computer, and a null domain means its
                // primary domain.
                int ret = NetServerEnum(null, 100, out buffer, MAX_PREFERRED_LENGTH, out entriesRead, out totalEntries,
                    SV_TYPE_WORKSTATION | SV_TYPE_SERVER, null, IntPtr.Zero);
                if (ret != 0)
                {
                    RALRAREXLog.Log.Error("NetServerEnum failed: " + ret);
                    return computers;
                }
                // Entries lie back to back in the buffer, so entry i starts at buffer + i * size.
                // On 64-bit the size is 16 (a 4-byte int, 4 bytes of padding, then an 8-byte
                // pointer), so the third entry is at offset 32.
                int size = Marshal.SizeOf(typeof(SERVER_INFO_100));
                for (int i = 0; i < entriesRead; i++)
                {
                    SERVER_INFO_100 info = (SERVER_INFO_100)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(SERVER_INFO_100));
                    computers.Add(info.sv100_name);
                }
            }
            catch (Exception e)
            {
                RALRAREXLog.Log.Error("The network's computers cannot be listed here: " + e.Message);
            }
            finally
            {
                // The buffer is freed in finally, so it is also released when reading the entries
                // throws; it is freed only when the call allocated one.
                if (buffer != IntPtr.Zero)
                    NetApiBufferFree(buffer);
            }
            return computers;
        }
    }
}
