/*
 * Builds a machine identifier from the machine name and one non-loopback MAC address, hashed with
 * MD5 into 32 uppercase hex characters.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace TorvoBex.Utility
{
    public static class MachineHelper
    {
        /// <summary>
        /// 本机标识: 机器名与网卡物理地址的MD5
        /// </summary>
        public static string GetMachineKey()
        {
            // If enumeration throws or no adapter reports an address, the key is built from the
            // machine name with an empty MAC part.
            string mac = "";
            try
            {
                // Sorting and taking the lowest address makes the choice independent of adapter
                // enumeration order. Adapters without an address are dropped.
                mac = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString())
                    .Where(a => a != "")
                    .OrderBy(a => a)
                    .FirstOrDefault() ?? "";
            }
            catch (NetworkInformationException)
            {
            }
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
                // BitConverter gives dash-separated uppercase pairs, and removing the dashes
                // leaves 32 hex characters.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
