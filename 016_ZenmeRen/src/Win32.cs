/*
 * Wraps two host-identity lookups: the Kernel32 GetVolumeInformation call used for the volume
 * serial number, and a WMI query that returns a network adapter's MAC address.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenmeRen
{
	/// <summary>
	/// Contains Win32 API declarations and wrappers.
	/// </summary>

    class Win32
    {
        /// <summary>
        /// SetLastError lets a caller read the failure code through Marshal after a false return,
        /// as VolumeSerialNumber does.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetVolumeInformation(
            string RootPathName,
            StringBuilder VolumeNameBuffer,
            int VolumeNameSize,
            out uint VolumeSerialNumber,
            out uint MaximumComponentLength,
            out uint FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            int nFileSystemNameSize);


        /// <summary>
        /// Takes the MAC of the first adapter, in WMI enumeration order, whose PNPDeviceID contains
        /// "PCI\", and converts colons to dashes. For example, "00:1A:2B:3C:4D:5E" becomes
        /// "00-1A-2B-3C-4D-5E". If no adapter matches, it returns an empty string.
        /// </summary>
        public static string GetMACAddress()
        {
            System.Management.ManagementObjectSearcher mgmtObjSearcher =
                new System.Management.ManagementObjectSearcher(
                    "Select MACAddress,PNPDeviceID FROM Win32_NetworkAdapter WHERE MACAddress IS NOT NULL AND PNPDeviceID IS NOT NULL");
            System.Management.ManagementObjectCollection collMgmtObj = mgmtObjSearcher.Get();
            string macAddress = string.Empty;
            foreach (System.Management.ManagementObject mgmtObj in collMgmtObj)
            {
                // After a match, later adapters are not inspected, but every object is still
                // disposed.
                if (macAddress == string.Empty)
                {
                    string tmpPnPDeviceIdString = mgmtObj["PNPDeviceID"].ToString();
                    if (tmpPnPDeviceIdString.Contains("PCI\\"))
                    {
                        macAddress = mgmtObj["MACAddress"].ToString();
                    }
                }
                mgmtObj.Dispose();
            }
            macAddress = macAddress.Replace(":", "-");
            return macAddress;
        }
    }
}
