/*
 * Stand-in for the framework's System.Management (WMI) off Windows, where Mono's copy throws
 * NotImplementedException. It holds only what NetWork calls, Dispose included, and answers the one
 * class it asks for, Win32_NetworkAdapterConfiguration, from this machine's network interfaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        private string _className;

        public ManagementClass(string path)
        {
            _className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (_className != "Win32_NetworkAdapterConfiguration")
            {
                throw new NotSupportedException("WMI class not served by the stand-in: " + _className);
            }
            List<ManagementObject> adapters = new List<ManagementObject>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                ManagementObject mo = new ManagementObject();
                mo.Properties["IPEnabled"] = ni.OperationalStatus == OperationalStatus.Up
                    && ni.GetIPProperties().UnicastAddresses.Count > 0;
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                // WMI gives no MacAddress for an adapter without one.
                mo.Properties["MacAddress"] = mac.Length == 0 ? null
                    : BitConverter.ToString(mac).Replace('-', ':');
                adapters.Add(mo);
            }
            return new ManagementObjectCollection(adapters);
        }

        // Holds nothing of the system's, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
            _objects.Clear();
        }
    }

    public class ManagementObject
    {
        internal Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }

        public void Dispose()
        {
            Properties.Clear();
        }
    }
}
