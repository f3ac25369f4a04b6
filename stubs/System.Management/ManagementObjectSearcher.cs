// Stand-in for Windows' WMI (the System.Management package), used when building off Windows.
// It answers only a Win32_OperatingSystem query: one object whose SerialNumber is this
// machine's id from /etc/machine-id, or no object where that file is missing.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private const string MachineIdPath = "/etc/machine-id";
        private readonly string _queryString;

        public ManagementObjectSearcher(string queryString)
        {
            _queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var collection = new ManagementObjectCollection();
            if (_queryString.Contains("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase) && File.Exists(MachineIdPath))
            {
                collection.Add(new ManagementObject(new Dictionary<string, object>
                {
                    ["SerialNumber"] = File.ReadAllText(MachineIdPath).Trim()
                }));
            }
            return collection;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        private readonly IDictionary<string, object> _properties;

        public ManagementObject(IDictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName] => _properties[propertyName];
    }
}
