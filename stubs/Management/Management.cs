// Stands in for the framework's System.Management (WMI), which Mono does not implement. Only the
// members that ZenmeRen (Win32.GetMACAddress) and ProductPointServiceUpdater (parent process id)
// call. A WQL query is answered from the machine itself: Win32_Process from /proc,
// Win32_NetworkAdapter from /sys/class/net.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class WqlObjectQuery
    {
        public WqlObjectQuery(string queryText)
        {
            QueryString = queryText;
        }

        public string QueryString { get; }
    }

    public class ManagementObjectSearcher
    {
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectSearcher(WqlObjectQuery query) : this(query.QueryString)
        {
        }

        /// <summary>
        /// "SELECT columns FROM class [WHERE condition AND ...]", each condition either
        /// "Property = value" or "Property IS NOT NULL".
        /// </summary>
        public ManagementObjectCollection Get()
        {
            // The selected columns are ignored: every row keeps all its properties, where WMI
            // returns only the columns named.
            Match m = Regex.Match(_query, @"^\s*select\s+.+?\s+from\s+(\w+)(?:\s+where\s+(.+?))?\s*$",
                                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                throw new ArgumentException("Invalid query: " + _query);
            List<ManagementObject> result = new List<ManagementObject>();
            foreach (Dictionary<string, object> row in Rows(m.Groups[1].Value))
            {
                if (!m.Groups[2].Success || Matches(row, m.Groups[2].Value))
                    result.Add(new ManagementObject(row));
            }
            return new ManagementObjectCollection(result);
        }

        private static bool Matches(Dictionary<string, object> row, string where)
        {
            foreach (string condition in Regex.Split(where, @"\s+and\s+", RegexOptions.IgnoreCase))
            {
                Match notNull = Regex.Match(condition, @"^\s*(\w+)\s+is\s+not\s+null\s*$", RegexOptions.IgnoreCase);
                Match equals = Regex.Match(condition, @"^\s*(\w+)\s*=\s*'?([^']*?)'?\s*$");
                object value;
                if (notNull.Success)
                {
                    if (!row.TryGetValue(notNull.Groups[1].Value, out value) || value == null)
                        return false;
                }
                else if (equals.Success)
                {
                    if (!row.TryGetValue(equals.Groups[1].Value, out value) || value == null ||
                        !string.Equals(value.ToString(), equals.Groups[2].Value, StringComparison.OrdinalIgnoreCase))
                        return false;
                }
                else
                    throw new ArgumentException("Invalid condition: " + condition);
            }
            return true;
        }

        private static IEnumerable<Dictionary<string, object>> Rows(string className)
        {
            if (className.Equals("Win32_Process", StringComparison.OrdinalIgnoreCase))
                return Processes();
            if (className.Equals("Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
                return NetworkAdapters();
            // Only these two classes are known; any other, and a bad query or condition, throw
            // ArgumentException, where WMI throws ManagementException.
            throw new ArgumentException("Invalid class: " + className);
        }

        private static IEnumerable<Dictionary<string, object>> Processes()
        {
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                uint id;
                if (!uint.TryParse(Path.GetFileName(dir), out id))
                    continue;
                string[] status;
                try
                {
                    status = File.ReadAllLines(Path.Combine(dir, "status"));
                }
                catch (IOException)
                {
                    continue; // the process ended meanwhile
                }
                foreach (string line in status)
                {
                    // Only ProcessId and ParentProcessId are filled; reading any other
                    // Win32_Process property throws.
                    if (line.StartsWith("PPid:"))
                        yield return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                        {
                            { "ProcessId", id },
                            { "ParentProcessId", uint.Parse(line.Substring(5).Trim()) },
                        };
                }
            }
        }

        /// <summary>
        /// MACAddress as WMI gives it (upper case, colons). PNPDeviceID is null for an interface
        /// without a device (loopback, bridges, tunnels); on a PCI bus it is
        /// "PCI\VEN_xxxx&amp;DEV_xxxx\slot", otherwise "BUS\device".
        /// </summary>
        private static IEnumerable<Dictionary<string, object>> NetworkAdapters()
        {
            if (!Directory.Exists("/sys/class/net"))
                yield break;
            foreach (string dir in Directory.GetDirectories("/sys/class/net"))
            {
                string address = ReadValue(Path.Combine(dir, "address"));
                yield return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "MACAddress", string.IsNullOrEmpty(address) ? null : address.ToUpperInvariant() },
                    { "PNPDeviceID", PnpDeviceId(Path.Combine(dir, "device")) },
                };
            }
        }

        private static string PnpDeviceId(string deviceLink)
        {
            if (!Directory.Exists(deviceLink))
                return null;
            string device = RealPath(deviceLink);
            // A virtio adapter sits on its PCI transport, which is what Windows lists.
            if (Bus(device) == "virtio")
                device = Path.GetDirectoryName(device);
            if (Bus(device) == "pci")
                return string.Format("PCI\\VEN_{0}&DEV_{1}\\{2}", ReadValue(Path.Combine(device, "vendor")).Substring(2),
                                     ReadValue(Path.Combine(device, "device")).Substring(2),
                                     Path.GetFileName(device)).ToUpperInvariant();
            return (Bus(device) + "\\" + Path.GetFileName(device)).ToUpperInvariant();
        }

        private static string Bus(string deviceDir)
        {
            string subsystem = Path.Combine(deviceDir, "subsystem");
            return Directory.Exists(subsystem) ? Path.GetFileName(RealPath(subsystem)) : "";
        }

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr realpath(string path, byte[] resolved);

        /// <summary>The path with every symbolic link in it resolved.</summary>
        private static string RealPath(string path)
        {
            byte[] buffer = new byte[4097];
            if (realpath(path, buffer) == IntPtr.Zero)
                return "";
            return Encoding.UTF8.GetString(buffer, 0, Array.IndexOf(buffer, (byte)0));
        }

        private static string ReadValue(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator
        {
            private readonly List<ManagementObject> _objects;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> objects)
            {
                _objects = objects;
            }

            public ManagementObject Current
            {
                get { return _objects[_index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++_index < _objects.Count;
            }

            public void Reset()
            {
                _index = -1;
            }
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                // An unknown property throws KeyNotFoundException here; System.Management throws
                // ManagementException.
                if (!_properties.TryGetValue(propertyName, out value))
                    throw new KeyNotFoundException(propertyName);
                return value;
            }
        }

        public void Dispose()
        {
        }
    }
}
