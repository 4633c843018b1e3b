/*
 * Reads identity data about the local machine for other code to use. It returns the DNS host name,
 * the environment machine name, an address resolved from the host name, and a MAC address read
 * through WMI.
 */
using System;
using System.Management; //  System.Management.dll

namespace ObdaLin.Framework
{
    /// <summary>
    /// 获取网络上的相关信息，如IP、MAC、机器名
    /// </summary>
    public class NetWork
    {
        /// <summary>
        /// 获取主机名
        /// </summary>
        /// <returns>主机名</returns>
        public static string GetHostName()
        {
            return System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// 获取机器名
        /// </summary>
        /// <returns>机器名</returns>
        public static string GetMachineName()
        {
            return System.Environment.MachineName;
        }

        /// <summary>
        /// 获取IP
        /// </summary>
        /// <returns>IP</returns>
        public static string GetIPAddress()
        {
            // With one address the first is returned. With more than one the second is always
            // chosen, whatever its kind. An empty list throws on the index.
            System.Net.IPHostEntry ipEntry = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
            if (ipEntry.AddressList.Length == 1)
            {
                return ipEntry.AddressList[0].ToString();
            }
            else
            {
                return ipEntry.AddressList[1].ToString();
            }
        }

        /// <summary>
        /// 获取Mac
        /// </summary>
        /// <returns>MAC</returns>
        public static string GetMacAddress()
        {
            string result="";
            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            // Every IP-enabled adapter overwrites the result, so the last one enumerated wins. An
            // empty string is returned when none is enabled.
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                // The WMI boolean is compared through its string form.
                if (managementObject["IPEnabled"].ToString() == "True")
                {
                    result = managementObject["MacAddress"].ToString();
                }
                managementObject.Dispose();
            }
            managementObjectCollection.Dispose();
            managementClass.Dispose();
            return result;
        }
    }
}
