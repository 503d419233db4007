using System;
using System.IO;
using System.Net.NetworkInformation;

namespace ZigBeeOp
{
    /// <summary>
    /// Identifiers of this machine, sent with a registration.
    /// </summary>
    public static class MachineInfo
    {
        /// <summary>
        /// The size of the named drive (the system drive when empty), in hex.
        /// </summary>
        public static string GetVolumeSerial(string drive)
        {
            try
            {
                if (drive == string.Empty)
                {
                    drive = Path.GetPathRoot(Environment.CurrentDirectory);
                }
                return new DriveInfo(drive).TotalSize.ToString("X");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string GetMACAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    return ni.GetPhysicalAddress().ToString();
                }
            }
            return string.Empty;
        }

        public static string GetCPUId()
        {
            return Environment.ProcessorCount + " " + Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
        }
    }
}
