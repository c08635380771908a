/*
 * Gathers facts that identify the local machine: its name, its Windows version, the hardware
 * address of a network adapter and the serial number of a volume. The constructor reads the name,
 * the version and the address once and stores them in properties with private setters. Drive
 * serials and display names come from static calls made on demand. Reading the version first
 * narrows it from Environment.OSVersion and then refines it from the registry. Read failures give
 * an empty string or Unknown rather than an exception, for the exception types the code catches.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace MjLib
{
    /// <summary>Windows versions in the order they came out (so that they can be compared).</summary>
    public enum WinVer { Unknown, Win2000, XP, Vista, Win7, Win8, Win81, Win10, Win11 }

    /// <summary>
    /// This PC: name, Windows version, MAC address, drive serial number.
    /// </summary>
    public class MyPC
    {
        /// <summary>
        /// The values are captured at construction and nothing shown sets them again, so a later
        /// change, such as an adapter coming up, is not seen by this instance.
        /// </summary>
        public MyPC()
        {
            MyComputerName = GetMyComputerName();
            OS = GetOSVersion();
            MacAddress = GetMacAddress();
        }

        /// <summary>The MAC address of the first working network adapter (12 hex digits), or "".</summary>
        public string MacAddress { get; private set; }

        public string MyComputerName { get; private set; }

        public WinVer OS { get; private set; }

        public static string GetMyComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The volume serial number of the drive (e.g. "C:\"; "" for the Windows drive) as 8 hex
        /// digits, or "" when it cannot be read (not Windows, no such drive).
        /// </summary>
        public static string GetDriveSerialNumber(string _drive)
        {
            try
            {
                // A null or empty argument selects the root of the system directory, e.g.
                // "C:\Windows\system32" gives "C:\".
                string root = string.IsNullOrEmpty(_drive) ? Path.GetPathRoot(Environment.SystemDirectory) : _drive;
                if (string.IsNullOrEmpty(root))
                    return string.Empty;
                // The volume API expects a trailing backslash, so "D:" becomes "D:\".
                if (!root.EndsWith("\\"))
                    root += "\\";
                uint serial, maxLen, flags;
                // The name and file-system buffers are passed as null with size 0, so only the
                // serial is requested; a failed call, such as a missing or not-ready drive, gives
                // "".
                if (!GetVolumeInformation(root, null, 0, out serial, out maxLen, out flags, null, 0))
                    return string.Empty;
                // X8 pads to eight upper-case hex digits, e.g. 0x1A2B gives "00001A2B".
                return serial.ToString("X8");
            }
            catch (DllNotFoundException)
            {
                // Where kernel32.dll does not exist, as off Windows, the P/Invoke call throws this
                // instead of returning.
                return string.Empty;
            }
            catch (EntryPointNotFoundException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Any value without a case, Unknown included, maps to "Unknown".
        /// </summary>
        public static string GetOSName(WinVer _ver)
        {
            switch (_ver)
            {
                case WinVer.Win2000: return "Windows 2000";
                case WinVer.XP: return "Windows XP";
                case WinVer.Vista: return "Windows Vista";
                case WinVer.Win7: return "Windows 7";
                case WinVer.Win8: return "Windows 8";
                case WinVer.Win81: return "Windows 8.1";
                case WinVer.Win10: return "Windows 10";
                case WinVer.Win11: return "Windows 11";
                default: return "Unknown";
            }
        }

        private static WinVer GetOSVersion()
        {
            // Non-NT platforms, such as Unix, are reported as Unknown without going further.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return WinVer.Unknown;

            // Environment.OSVersion stops at 6.2 for a program without a compatibility manifest,
            // so Windows 8.1 and later are read from the registry.
            Version v = Environment.OSVersion.Version;
            if (v.Major < 5) return WinVer.Unknown;
            // In 5.x, minor 0 is Windows 2000 and every other minor (5.1, 5.2) is XP.
            if (v.Major == 5) return v.Minor == 0 ? WinVer.Win2000 : WinVer.XP;
            if (v.Minor == 0) return WinVer.Vista;
            if (v.Minor == 1) return WinVer.Win7;
            try
            {
                // OpenSubKey returns null when the key is absent, which the ?. operators below
                // absorb.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    object major = key?.GetValue("CurrentMajorVersionNumber");
                    // This DWORD comes back boxed as int and exists only from Windows 10 on; older
                    // systems fall to the CurrentVersion check.
                    if (major is int && (int)major >= 10)
                    {
                        int build;
                        int.TryParse(key.GetValue("CurrentBuildNumber") as string, out build);
                        // A build that fails to parse leaves 0 and counts as Windows 10; 22000 and
                        // above is Windows 11.
                        return build >= 22000 ? WinVer.Win11 : WinVer.Win10;
                    }
                    if (key?.GetValue("CurrentVersion") as string == "6.3")
                        return WinVer.Win81;
                }
            }
            catch (System.Security.SecurityException) { }
            // Reached for 6.2, and for 6.3 and later when the registry cannot be read or gives no
            // match.
            return WinVer.Win8;
        }

        private static string GetMacAddress()
        {
            try
            {
                // Takes the first adapter in enumeration order that is up, is not loopback, and
                // has a non-empty hardware address, which skips adapters such as tunnels.
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up
                        && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    .FirstOrDefault();
                // PhysicalAddress.ToString gives upper-case hex with no separators.
                return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
            }
            catch (NetworkInformationException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// CharSet.Unicode binds the wide-character form of the function.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer,
            int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags,
            StringBuilder fileSystemNameBuffer, int nFileSystemNameSize);
    }
}
