// Stand-in for System.Management (WMI), compiled into the viewer on Linux only. Mono's
// System.Management throws NotImplementedException from every query and watcher, and Linux has
// no WMI. These types answer as WMI does on a machine with nothing to report: every searcher
// and class returns an empty collection and the event watchers never fire, so the viewer's own
// "not found" paths run. The one exception is Win32_NetworkAdapterConfiguration, which this
// machine can tell: it lists the network adapters that are up with IPv4 (addresses, subnet masks,
// gateways, MAC address), as WMI lists those with IPEnabled. Declared in the assembly, these types
// take precedence over Mono's (CS0436).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            // A property that was never set gives null in this stub, whereas System.Management
            // throws a ManagementException for a name the object does not have.
            get { object value; return m_properties.TryGetValue(propertyName, out value) ? value : null; }
            set { m_properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>
        /// Any method name gives a new, empty parameters object here, whereas System.Management
        /// fills it from the in-parameters that the WMI class declares for that method.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        // No instance exists here, so no method can be invoked on one.
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            throw new InvalidOperationException("No WMI method " + methodName);
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            throw new InvalidOperationException("No WMI method " + methodName);
        }
    }

    public class InvokeMethodOptions { }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> m_objects = new List<ManagementBaseObject>();

        internal ManagementObjectCollection() { }

        internal ManagementObjectCollection(IEnumerable<ManagementBaseObject> objects)
        {
            m_objects.AddRange(objects);
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(m_objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose() { }

        public class ManagementObjectEnumerator : IEnumerator
        {
            private readonly List<ManagementBaseObject> m_objects;
            private int m_index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> objects)
            {
                m_objects = objects;
            }

            public ManagementBaseObject Current
            {
                get
                {
                    if (m_index < 0 || m_index >= m_objects.Count)
                        throw new InvalidOperationException("The enumerator is not positioned on an object");
                    return m_objects[m_index];
                }
            }

            object IEnumerator.Current { get { return Current; } }

            public bool MoveNext()
            {
                if (m_index < m_objects.Count)
                    m_index++;
                return m_index < m_objects.Count;
            }

            public void Reset()
            {
                m_index = -1;
            }
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class WqlEventQuery : ObjectQuery
    {
        public WqlEventQuery(string queryString) : base(queryString) { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) : this(new ObjectQuery(queryString)) { }

        /// <summary>
        /// The scope argument is dropped in this stub, whereas System.Management runs the query in
        /// the namespace that the scope names.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString) : this(new ObjectQuery(queryString)) { }

        public ManagementObjectSearcher(ObjectQuery query)
        {
            m_query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Only the class name is matched, so any WHERE clause or property list in the query is
            // ignored and every adapter built below comes back, unlike WMI, which filters and
            // selects by the query.
            if (m_query.QueryString.IndexOf("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase) >= 0)
                return new ManagementObjectCollection(GetNetworkAdapterConfigurations());
            return new ManagementObjectCollection();
        }

        private readonly ObjectQuery m_query;

        private static IEnumerable<ManagementBaseObject> GetNetworkAdapterConfigurations()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                IPInterfaceProperties properties = adapter.GetIPProperties();
                UnicastIPAddressInformation[] addresses = properties.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
                if (addresses.Length == 0)
                    continue;
                ManagementObject configuration = new ManagementObject();
                configuration["IPAddress"] = addresses.Select(a => a.Address.ToString()).ToArray();
                configuration["IPSubnet"] = addresses.Select(a => a.IPv4Mask.ToString()).ToArray();
                string[] gateways = properties.GatewayAddresses.Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork).Select(g => g.Address.ToString()).ToArray();
                configuration["DefaultIPGateway"] = gateways.Length > 0 ? gateways : null;
                configuration["MACAddress"] = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                yield return configuration;
            }
        }

        public void Dispose() { }
    }

    public class ManagementClass : ManagementObject
    {
        /// <summary>
        /// The path is ignored, and GetInstances returns an empty collection for any class.
        /// </summary>
        public ManagementClass(string path) { }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection();
        }
    }

    public class EventWatcherOptions
    {
        public TimeSpan Timeout { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher : IDisposable
    {
        public ManagementEventWatcher(WqlEventQuery query)
        {
            Options = new EventWatcherOptions();
        }

        public EventWatcherOptions Options { get; set; }

        public event EventArrivedEventHandler EventArrived;

        public void Start() { }

        public void Stop() { }

        public void Dispose() { }
    }
}
