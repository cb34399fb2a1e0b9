/*
 * Collects network information about the local Windows machine and applies DNS settings to it,
 * using WMI, DNS lookups, native IP Helper tables, Windows Firewall COM objects and external
 * commands (netsh, ipconfig, PowerShell). Init fills static address fields from WMI, and UdpServer
 * later compares its received MAC against MACAddress. DNS writes and reads go through one shared
 * action queue that a single worker thread drains in order, so netsh changes and PowerShell
 * queries never overlap. The port tables from GetTcpPorts/GetUdpPorts are grouped by owning
 * process id, and GetFirewallRuleNames separately maps ports to matching enabled ALLOW rules.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Management;

namespace Britetec.VidosLite
{
    /// <summary>
    /// Static helpers; the four public fields below hold shared state that Init overwrites and
    /// other classes read.
    /// </summary>
    public class NetUtilVL
    {
        /// <summary>
        /// IP addresses of the last IP-enabled adapter Init enumerated; null until Init finds one.
        /// </summary>
        public static String[] Adresses = null;
        /// <summary>
        /// Default gateways from the same adapter as Adresses; null if WMI reports none.
        /// </summary>
        public static String[] DefaultGateways = null;
        /// <summary>
        /// Subnet masks parallel to Adresses, as dotted strings.
        /// </summary>
        public static String[] SubnetMasks = null;
        /// <summary>
        /// Colon-separated MAC text, compared as a plain string against GetMacAddressString output
        /// in UdpServer, so both must use the same two-digit uppercase hex format.
        /// </summary>
        public static String MACAddress = "00:00:00:00:00:00";

        #region PortScan Declarations

        /// <summary>
        /// Called twice per query: first with a null buffer to learn the needed size in
        /// dwOutBufLen, then with a buffer of that size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("iphlpapi.dll", SetLastError = true)]
        static extern uint GetExtendedTcpTable(IntPtr pTcpTable, ref int dwOutBufLen, bool sort, int ipVersion, TCP_TABLE_CLASS tblClass, int reserved);

        /// <summary>
        /// Same two-call pattern as the TCP table; the row layout differs and carries no remote end
        /// or state.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("iphlpapi.dll", SetLastError = true)]
        static extern uint GetExtendedUdpTable(IntPtr pUdpTable, ref int dwOutBufLen, bool sort, int ipVersion, UDP_TABLE_CLASS tblClass, int reserved);

        /// <summary>
        /// One socket endpoint from the TCP or UDP table; the remote fields and State are only
        /// filled for TCP rows.
        /// </summary>
        public class PortInfo
        {
            public System.Net.IPAddress LocalAddress { get; set; }
            public int LocalPort { get; set; }
            public System.Net.IPAddress RemoteAddress { get; set; } // Only for TCP, null for UDP
            public int RemotePort { get; set; }                    // Only for TCP, 0 for UDP
            public System.Net.Sockets.ProtocolType Protocol { get; set; }
            public TcpState? State { get; set; } // null for UDP
            /// <summary>
            /// UDP has no listen state, so every UDP socket counts as a server; a TCP socket counts
            /// only when it is in Listen.
            /// </summary>
            public bool IsServer => Protocol == System.Net.Sockets.ProtocolType.Udp || (State == TcpState.Listen);
            /// <summary>
            /// Exact complement of IsServer for TCP rows; for UDP both IsServer is true and
            /// IsClient is false.
            /// </summary>
            public bool IsClient => Protocol == System.Net.Sockets.ProtocolType.Tcp && State != TcpState.Listen;
            public override string ToString()
            {
                // The ,5 alignment right-pads the port to five characters so lines from mixed
                // ports line up, e.g. "Tcp  Port    80  [Listen]  => Server".
                return Protocol == System.Net.Sockets.ProtocolType.Tcp 
                    ? $"{Protocol}  Port {LocalPort,5}  [{State}]  => {(IsServer ? "Server" : "Client")}" 
                    : $"{Protocol}  Port {LocalPort,5}  [Stateless]  => Server";
            }
        }

        // TCP enums and structs
        enum TCP_TABLE_CLASS
        {
            /// <summary>
            /// Value 5 asks Windows for every TCP row, listening and connected, each with its
            /// owning process id.
            /// </summary>
            TCP_TABLE_OWNER_PID_ALL = 5
        }

        /// <summary>
        /// Numbers match the native MIB_TCP_STATE values, which lets GetTcpPorts cast the raw row
        /// state directly.
        /// </summary>
        public enum TcpState
        {
            Closed = 1,
            Listen = 2,
            SynSent = 3,
            SynReceived = 4,
            Established = 5,
            FinWait1 = 6,
            FinWait2 = 7,
            CloseWait = 8,
            Closing = 9,
            LastAck = 10,
            TimeWait = 11,
            DeleteTcb = 12
        }

        /// <summary>
        /// Sequential layout mirrors the native row: six 32-bit fields, 24 bytes, read one after
        /// another from the table buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct MIB_TCPROW_OWNER_PID
        {
            /// <summary>
            /// Native TCP state number, cast to TcpState.
            /// </summary>
            public uint state;
            public uint localAddr;
            /// <summary>
            /// Only the low 16 bits are used and they are in network byte order; GetTcpPorts swaps
            /// the two bytes.
            /// </summary>
            public uint localPort;
            public uint remoteAddr;
            public uint remotePort;
            public int owningPid;
        }

        // UDP enums and structs
        enum UDP_TABLE_CLASS
        {
            /// <summary>
            /// Value 1 returns UDP rows with local address, port and owning process id.
            /// </summary>
            UDP_TABLE_OWNER_PID = 1
        }

        /// <summary>
        /// Native UDP row: three 32-bit fields, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct MIB_UDPROW_OWNER_PID
        {
            public uint localAddr;
            public uint localPort;
            public int owningPid;
        }

        #endregion

        /// <summary>
        /// Formats six bytes starting at start as colon-separated uppercase hex, e.g.
        /// {0x00,0x1A,0x2B,0x3C,0x4D,0x5E} gives "00:1A:2B:3C:4D:5E"; a null array gives "". The
        /// array must hold at least start + 6 bytes, otherwise indexing throws.
        /// </summary>
        public static string GetMacAddressString(byte[] arr, int start)
        {
            if (arr == null)
                return "";
            return System.String.Format(
                "{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                (uint)arr[start],
                (uint)arr[start + 1],
                (uint)arr[start + 2],
                (uint)arr[start + 3],
                (uint)arr[start + 4],
                (uint)arr[start + 5]);
        }

        public static string ToAddressString(uint address)
        {
            return string.Format(
                "{0}.{1}.{2}.{3}",
                (address >> 0) & 0xFF,
                (address >> 8) & 0xFF,
                (address >> 16) & 0xFF,
                (address >> 24) & 0xFF);
        }

		/// <summary>
		/// Returns the first IPv4 address the local host name resolves to, or "" when none exists
		/// or resolution throws (the error is logged).
		/// </summary>
		public static string GetMonitorWallIP()
		{
			string hostName = "";
			try
			{
				hostName = Dns.GetHostName();
				IPHostEntry ipHostEntry = Dns.GetHostEntry(hostName);
				IPAddress[] ip_adress_list = ipHostEntry.AddressList;

				//Die erste Internet-IP-Adresse des Rechners ermitteln
				for(int i=0; i < ip_adress_list.Length; i++)
				{
					// "InterNetwork" is AddressFamily.InterNetwork, i.e. IPv4; IPv6 entries are
					// skipped.
					if (ipHostEntry.AddressList[i].AddressFamily.ToString() == "InterNetwork")
					{
						return ip_adress_list[i].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to get own ip address: {0}", ex.ToString());
			}
			
			return "";
		}

		#region Adapter stuff

		/// <summary>
		/// Cache for GetNetworkInterfaceName; "" means not yet looked up.
		/// </summary>
		private static string s_networkInterfaceName = "";

		/// <summary>
		/// Looks up the adapter's connection name once via WMI and caches it; netsh and the
		/// PowerShell parser both address the adapter by this name.
		/// </summary>
		public static string GetNetworkInterfaceName()
		{
			if (s_networkInterfaceName == "")
			{
				// Set before the query so that a WMI failure or no matching adapter still leaves
				// "Ethernet" cached, and later calls skip the query entirely.
				s_networkInterfaceName = "Ethernet";
				try
				{
					string wmiQueryString = "SELECT * FROM Win32_NetworkAdapter";
					ObjectQuery myObjectQuery = new ObjectQuery(wmiQueryString);
					using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(myObjectQuery))
					{
						foreach (ManagementObject networkAdapter in searcher.Get())
						{
							// Adapters lacking AdapterType or Manufacturer (often virtual ones)
							// are skipped so ToString is never called on null.
							if (networkAdapter["AdapterType"] != null && networkAdapter["Manufacturer"] != null)
							{
								string adapterType = networkAdapter["AdapterType"].ToString();
								string manufacturer = networkAdapter["Manufacturer"].ToString();
								// Both checks are case-sensitive substring matches; the first
								// adapter passing them and having a NetConnectionID wins.
								if (adapterType.IndexOf("Ethernet") >= 0 && manufacturer.IndexOf("Intel") >= 0)
								{
									if (networkAdapter["NetConnectionID"] != null)
									{
										s_networkInterfaceName = networkAdapter["NetConnectionID"].ToString();
										break;
									}
								}
							}
						}
					}
				}
				catch
				{
					s_networkInterfaceName = "Ethernet";
				}
			}
			return s_networkInterfaceName;
		}

		#endregion

		#region Init

		/// <summary>
		/// Fills the static address fields from WMI; call before anything reads MACAddress or
		/// Adresses. All exceptions are swallowed, leaving earlier values in place.
		/// </summary>
		public static void Init()
        {
            try
            {
                // Only adapters with IP enabled are returned, which excludes disconnected or
                // unbound adapters.
                ManagementObjectSearcher objMOS = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
                ManagementObjectCollection objMOC = objMOS.Get();

                if (objMOC != null)
                {
                    // Each iteration overwrites the fields, so with several IP-enabled adapters
                    // the values of the last one enumerated remain.
                    foreach (ManagementObject objMO in objMOC)
                    {
                        // WMI returns these properties as string arrays; each may be null if the
                        // adapter has no such setting.
                        Adresses = (String[])objMO["IPAddress"];
                        SubnetMasks = (String[])objMO["IPSubnet"];
                        DefaultGateways = (String[])objMO["DefaultIPGateway"];
                        MACAddress = objMO["MACAddress"].ToString();
                        if (MACAddress == null || MACAddress.Length == 0)
                            MACAddress = "00:00:00:00:00:00";
                    }
                }

            }
            catch
            { }

            try
            {
                Int32 subnetMaskZeros = 0;
                if (SubnetMasks != null && SubnetMasks.Length != 0)
                {
                    string[] szSubnets = SubnetMasks[0].Split(".".ToCharArray());
                    foreach (string szSubnet in szSubnets)
                    {
                        if (szSubnet.Length > 0 && !szSubnet.StartsWith("0"))
                        {
                            subnetMaskZeros++;
                        }
                    }
                }
            }
            catch
            { }
        }

        #endregion

        #region DNS settings

        /// <summary>
        /// Pending DNS actions in FIFO order; also used as the lock for this list and
        /// s_dnsSettingsThreadRunning. The front item stays in the list while it runs.
        /// </summary>
        private static System.Collections.Generic.List<Action> s_dnsSettingsQueue = new System.Collections.Generic.List<Action>();
        /// <summary>
        /// Replaced by a new thread each time the queue is restarted; this initial instance is not
        /// started here.
        /// </summary>
        private static System.Threading.Thread s_dnsSettingsThread = new System.Threading.Thread(ProcessDnsSettingsQueue);
        /// <summary>
        /// True while a worker is draining the queue; read and written only under the queue lock,
        /// so at most one worker runs.
        /// </summary>
        private static bool s_dnsSettingsThreadRunning = false;

        /// <summary>
        /// Worker loop: runs the front action outside the lock so callers can keep enqueueing, then
        /// removes it. It exits, clearing the running flag under the same lock, when the queue is
        /// found empty, which lets the next enqueue start a fresh thread.
        /// </summary>
        private static void ProcessDnsSettingsQueue()
        {
            while (true)
            {
                Action action;
                lock (s_dnsSettingsQueue)
                {
                    if (s_dnsSettingsQueue.Count == 0)
                    {
                        s_dnsSettingsThreadRunning = false;
                        return;
                    }
                    action = s_dnsSettingsQueue[0];
                }
                // Runs without holding the lock; an action that throws ends the thread with the
                // flag still true and the action still queued.
                action();
                lock(s_dnsSettingsQueue)
                {
                    // Remove deletes the first matching item, which is the front one just run.
                    s_dnsSettingsQueue.Remove(s_dnsSettingsQueue[0]);
                }
            }
        }

        /// <summary>
        /// Queues a DNS write and starts a worker if none is running. With wait set, the caller
        /// joins the worker, which only ends once the queue is empty, so it also waits for any
        /// actions queued after this one.
        /// </summary>
        public static void SetDnsServerIPsAsync(bool wait)
        {
            lock (s_dnsSettingsQueue)
            {
                // No duplicate check here, unlike GetDnsServerSettingsAsync, so every call queues
                // another write.
                s_dnsSettingsQueue.Add(SetDnsServerIPsSync);
                if (!s_dnsSettingsThreadRunning)
                {
                    s_dnsSettingsThreadRunning = true;
                    s_dnsSettingsThread = new System.Threading.Thread(ProcessDnsSettingsQueue);
                    s_dnsSettingsThread.Start();
                }
            }
            // Read outside the lock, so this joins whichever thread was stored last.
            if (wait)
                s_dnsSettingsThread.Join();
        }

        /// <summary>
        /// Rewrites the adapter's IPv4 DNS servers from config: removes all, flushes the resolver
        /// cache, then sets the primary and optionally the secondary. Any failed step logs and
        /// returns, so later steps don't run.
        /// </summary>
        private static void SetDnsServerIPsSync()
        {
            // Skipped entirely unless at least one of the two license types has a positive count.
            if (LicenseManager.GetInstance().GetLicenseCount(LicenseManager.LicenseType.MIVOTRADevice) <= 0 &&
                LicenseManager.GetInstance().GetLicenseCount(LicenseManager.LicenseType.IxdalinDevice) <= 0)
                return;

            // A zero ipAddress in config makes this return without touching DNS.
            uint ownIp = Config.GetUInt32("ipAddress", 0);
            if (ownIp == 0)
                return;

            string networkInterfaceName = GetNetworkInterfaceName();
            // The name is placed inside double quotes in the netsh arguments, so a quote in it
            // would break the command line; such names are refused.
            if (networkInterfaceName.IndexOf('"') >= 0)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Invalid network adapter name");
                return;
            }

            Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Removing all DNS server IPs from network adapter {0}", networkInterfaceName);
            // Clearing first means an empty primaryDnsServerIp leaves the adapter with no static
            // DNS servers.
            if (!Britetec.Util.UtVL.ExecuteCommand("netsh", string.Format("interface ipv4 delete dnsserver \"{0}\" all", networkInterfaceName), 0))
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to delete all DNS server IPs");
                return;
            }

            Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Flushing DNS resolver cache");
            if (!Britetec.Util.UtVL.ExecuteCommand("ipconfig", "/flushdns", 0))
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to flush DNS resolver cache");
                return;
            }

            // The secondary server is only considered when a primary is set.
            string primaryDnsServerIp = Config.GetString("primaryDnsServerIp", "");
            if (primaryDnsServerIp != "")
            {
                IPAddress parsedDnsServerIp;
                // Validated before building the netsh command, so only a parsed IP address reaches
                // the command line.
                if (!IPAddress.TryParse(primaryDnsServerIp, out parsedDnsServerIp))
                {
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to set primary DNS server IP");
                    return;
                }
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Setting primary DNS server IP to {0} for network adapter {1}", primaryDnsServerIp, networkInterfaceName);
                // "static ... primary" replaces the list with this single address.
                if (!Britetec.Util.UtVL.ExecuteCommand("netsh", string.Format("interface ipv4 set dnsservers \"{0}\" static {1} primary", networkInterfaceName, primaryDnsServerIp), 0))
                {
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to set primary DNS server IP");
                    return;
                }

                string secondaryDnsServerIp = Config.GetString("secondaryDnsServerIp", "");
                if (secondaryDnsServerIp != "")
                {
                    if (!IPAddress.TryParse(secondaryDnsServerIp, out parsedDnsServerIp))
                    {
                        Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to set secondary DNS server IP");
                        return;
                    }
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Setting secondary DNS server IP to {0} for network adapter {1}", secondaryDnsServerIp, networkInterfaceName);
                    // index=2 places the secondary after the primary set above.
                    if (!Britetec.Util.UtVL.ExecuteCommand("netsh", string.Format("interface ipv4 add dnsservers \"{0}\" {1} index=2", networkInterfaceName, secondaryDnsServerIp), 0))
                    {
                        Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to set secondary DNS server IP");
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        /// Time of the last PowerShell query; MinValue lets the first call run immediately.
        /// </summary>
        private static DateTime s_getDnsServerSettingsSystemTime = DateTime.MinValue;

        /// <summary>
        /// Queues a DNS read unless the last queued item is already a read, so bursts of requests
        /// collapse into one pending read.
        /// </summary>
        public static void GetDnsServerSettingsAsync()
        {
            lock (s_dnsSettingsQueue)
            {
                // Delegates compare equal when they target the same static method, so a new Action
                // is enough for this check. A read that is currently running still sits at the end
                // of the queue, so a call made during it is also dropped.
                if (s_dnsSettingsQueue.Count == 0 || s_dnsSettingsQueue[s_dnsSettingsQueue.Count - 1] != new Action(GetDnsServerSettingsSync))
                {
                    s_dnsSettingsQueue.Add(GetDnsServerSettingsSync);
                    if (!s_dnsSettingsThreadRunning)
                    {
                        s_dnsSettingsThreadRunning = true;
                        s_dnsSettingsThread = new System.Threading.Thread(ProcessDnsSettingsQueue);
                        s_dnsSettingsThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the current DNS servers of the cached adapter from PowerShell and stores them in
        /// config. Runs at most once per 5 seconds; calls within that window do nothing.
        /// </summary>
        private static void GetDnsServerSettingsSync()
        {
            DateTime currentSystemTime = System.DateTime.Now;
            if ((currentSystemTime - s_getDnsServerSettingsSystemTime).TotalSeconds > 5.0)
            {
                s_getDnsServerSettingsSystemTime = currentSystemTime;
                string[] lines;
                // Output is a fixed-width table; column positions are taken from the header line,
                // not from separators.
                if (Britetec.Util.UtVL.ExecuteCommand("powershell", "-command \"Get-DnsClientServerAddress\"", 0, out lines))
                {
                    int totalLineLength = -1;
                    int interfaceAliasIndex = 0;
                    int interfaceIndexIndex = -1;
                    int interfaceAliasLength = -1;
                    int addressIndex = -1;
                    int interfaceIndexLength = -1;
                    int addressTypeLength = -1;
                    int serverAddressesIndex = -1;
                    int serverAddressesLength = -1;
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Get-DnsClientServerAddress response:");
                    foreach (string line in lines)
                    {
                        Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, line);
                        // Only a line beginning with "InterfaceAlias" counts as a header; if
                        // several appear, the last one's positions are kept.
                        if (line.IndexOf("InterfaceAlias") == interfaceAliasIndex)
                        {
                            totalLineLength = line.Length;
                            // LastIndexOf skips the "Interface" inside "InterfaceAlias" and finds
                            // the second column. E.g. header "InterfaceAlias Interface Address
                            // ServerAddresses" (48 chars) gives index 15, alias length 14,
                            // "Address" at 25, second-column length 25-15-1 = 9, family length
                            // 33-25-1 = 7 and server length 48-33 = 15.
                            interfaceIndexIndex = line.LastIndexOf("Interface");
                            interfaceAliasLength = interfaceIndexIndex - 1;
                            addressIndex = line.IndexOf("Address");
                            interfaceIndexLength = addressIndex - interfaceIndexIndex - 1;
                            serverAddressesIndex = line.IndexOf("ServerAddresses");
                            addressTypeLength = serverAddressesIndex - addressIndex - 1;
                            serverAddressesLength = line.Length - serverAddressesIndex;
                        }
                    }
                    // Every position must be present and every column at least one character wide,
                    // otherwise Substring below could fail or cut the wrong text.
                    if (totalLineLength < 0 || interfaceAliasLength < 1 ||
                        interfaceIndexIndex < 0 || interfaceIndexLength < 1 || addressIndex < 0 ||
                        addressTypeLength < 1 || serverAddressesIndex < 0 || serverAddressesLength < 1)
                        Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Unexpected response from Get-DnsClientServerAddress");
                    else
                    {
                        string networkInterfaceName = GetNetworkInterfaceName();
                        bool found = false;
                        string primaryDns = "";
                        string secondaryDns = "";
                        foreach (string line in lines)
                        {
                            // Only lines exactly as long as the header are parsed, which skips
                            // separator and continuation lines of other widths.
                            if (line.Length == totalLineLength)
                            {
                                // Compared exactly against the adapter connection name; the first
                                // IPv4 row for it is used.
                                string interfaceAlias = line.Substring(interfaceAliasIndex, interfaceAliasLength).Trim();
                                if (interfaceAlias == networkInterfaceName)
                                {
                                    string addressType = line.Substring(addressIndex, addressTypeLength).Trim();
                                    if (addressType == "IPv4")
                                    {
                                        found = true;
                                        string[] serverAddresses = line.Substring(serverAddressesIndex, serverAddressesLength).Trim().Replace("{", "").Replace("}", "").Split(new char[] { ',' });
                                        int index = 0;
                                        foreach (string serverAddress in serverAddresses)
                                        {
                                            if (index == 0)
                                                primaryDns = serverAddress.Trim();
                                            else if (index == 1)
                                                secondaryDns = serverAddress.Trim();
                                            else
                                                break;
                                            index++;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        if (!found)
                            Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Response from Get-DnsClientServerAddress could not be parsed correctly");
                        else
                        {
                            // The third SetString argument is whether a nonzero own IP is
                            // configured.
                            uint ownIp = Config.GetUInt32("ipAddress", 0);
                            Config.SetString("primaryDnsServerIp", primaryDns, ownIp != 0);
                            Config.SetString("secondaryDnsServerIp", secondaryDns, ownIp != 0);
                        }
                    }
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Reads the IPv4 TCP table (2 is AF_INET) and groups rows by owning process id, in
        /// ascending pid order. Failures are logged and give an empty or partly filled map.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<PortInfo>> GetTcpPorts()
        {
            var processToPortsMap = new System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<PortInfo>>();

            int buffSize = 0;
            // The size probe's return code is ignored; buffSize alone carries the result.
            try
            {
                // Initial call to get the required buffer size
                GetExtendedTcpTable(IntPtr.Zero, ref buffSize, true, 2, TCP_TABLE_CLASS.TCP_TABLE_OWNER_PID_ALL, 0);
            }
            catch(System.Exception exc)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to get tcp ports: {0}", exc.Message);
            }

            IntPtr buffPtr = IntPtr.Zero;

            try
            {
                // Unmanaged memory, freed in the finally block on every path, including the early
                // return below.
                buffPtr = Marshal.AllocHGlobal(buffSize);

                // The table can grow between the two calls; a nonzero result such as an
                // insufficient-buffer code is logged and yields an empty map.
                uint result = GetExtendedTcpTable(buffPtr, ref buffSize, true, 2, TCP_TABLE_CLASS.TCP_TABLE_OWNER_PID_ALL, 0);
                if (result != 0)
                {
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, $"[GetTcpPorts] GetExtendedTcpTable failed with error code: {result}");
                    return processToPortsMap;
                }

                // The buffer begins with a 32-bit row count, and the rows follow directly after it
                // at offset 4.
                int rowCount = Marshal.ReadInt32(buffPtr);
                IntPtr rowPtr = IntPtr.Add(buffPtr, 4);
                int rowSize = Marshal.SizeOf<MIB_TCPROW_OWNER_PID>();

                for (int i = 0; i < rowCount; i++)
                {
                    var row = Marshal.PtrToStructure<MIB_TCPROW_OWNER_PID>(rowPtr);
                    int processId = row.owningPid;

                    // Creates the list on first sight of a pid so several sockets of one process
                    // share a list.
                    if (!processToPortsMap.TryGetValue(processId, out var portList))
                    {
                        portList = new System.Collections.Generic.List<PortInfo>();
                        processToPortsMap[processId] = portList;
                    }

                    System.Net.IPAddress localIp = null;
                    // A zero address, as on sockets bound to all interfaces, is left as null
                    // instead of 0.0.0.0.
                    if (row.localAddr != 0)
                        localIp = new IPAddress(row.localAddr);
                    // Swaps the two low bytes from network order, e.g. a stored 0x5000 becomes
                    // 0x0050 = 80.
                    int localPort = ((int)row.localPort & 0xFF) << 8 | (((int)row.localPort >> 8) & 0xFF);
                    System.Net.IPAddress remoteIp = null;
                    if (row.remoteAddr != 0)
                        remoteIp = new IPAddress(row.remoteAddr);
                    int remotePort = ((int)row.remotePort & 0xFF) << 8 | (((int)row.remotePort >> 8) & 0xFF);
                    portList.Add(new PortInfo
                    {
                        LocalAddress = localIp,
                        LocalPort = localPort,
                        RemoteAddress = remoteIp,
                        RemotePort = remotePort,
                        Protocol = System.Net.Sockets.ProtocolType.Tcp,
                        State = (TcpState)row.state
                    });

                    // Steps by the marshalled struct size, 24 bytes for this row type.
                    rowPtr = IntPtr.Add(rowPtr, rowSize);
                }
            }
            catch (Exception ex)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to get tcp ports: {0}", ex.Message);
            }
            finally
            {
                if (buffPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(buffPtr);
            }

            return processToPortsMap;
        }
        /// <summary>
        /// UDP counterpart of GetTcpPorts: same buffer handling, 12-byte rows, and entries with no
        /// remote end and no state.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<PortInfo>> GetUdpPorts()
        {
            var processToPortsMap = new System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<PortInfo>>();

            int buffSize = 0;
            // As for TCP, only the size written by this probe is used.
            try
            {
                // Initial call to get the required buffer size
                GetExtendedUdpTable(IntPtr.Zero, ref buffSize, true, 2, UDP_TABLE_CLASS.UDP_TABLE_OWNER_PID, 0);
            }
            catch(System.Exception exc)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to get udp ports: {0}", exc.Message);
            }
            IntPtr buffPtr = IntPtr.Zero;

            try
            {
                buffPtr = Marshal.AllocHGlobal(buffSize);

                uint result = GetExtendedUdpTable(buffPtr, ref buffSize, true, 2, UDP_TABLE_CLASS.UDP_TABLE_OWNER_PID, 0);
                if (result != 0)
                {
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, $"[GetUdpPorts] GetExtendedUdpTable failed with error code: {result}");
                    return processToPortsMap;
                }

                // Same layout as the TCP table: count at offset 0, rows from offset 4.
                int rowCount = Marshal.ReadInt32(buffPtr);
                IntPtr rowPtr = IntPtr.Add(buffPtr, 4);
                int rowSize = Marshal.SizeOf<MIB_UDPROW_OWNER_PID>();

                for (int i = 0; i < rowCount; i++)
                {
                    var row = Marshal.PtrToStructure<MIB_UDPROW_OWNER_PID>(rowPtr);
                    int processId = row.owningPid;

                    if (!processToPortsMap.TryGetValue(processId, out var portList))
                    {
                        portList = new System.Collections.Generic.List<PortInfo>();
                        processToPortsMap[processId] = portList;
                    }

                    System.Net.IPAddress localIp = null;
                    if (row.localAddr != 0)
                        localIp = new IPAddress(row.localAddr);
                    // Same byte swap as for TCP ports.
                    int localPort = ((int)row.localPort & 0xFF) << 8 | (((int)row.localPort >> 8) & 0xFF);
                    portList.Add(new PortInfo
                    {
                        LocalAddress = localIp,
                        LocalPort = localPort,
                        RemoteAddress = null,
                        RemotePort = 0,
                        Protocol = System.Net.Sockets.ProtocolType.Udp,
                        State = null
                    });

                    rowPtr = IntPtr.Add(rowPtr, rowSize);
                }
            }
            catch (Exception ex)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to get udp ports: {0}", ex.Message);
            }
            finally
            {
                if (buffPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(buffPtr);
            }

            return processToPortsMap;
		}
            
        /// <summary>
        /// For each port in processNamesByPort, collects enabled ALLOW firewall rules of the
        /// matching protocol that could admit LAN traffic to that port and process, labelled [IN]
        /// or [OUT]. A port with any matching BLOCK rule ends up with no entry, and ports without
        /// rules are absent. Values in processNamesByPort are compared with names from
        /// TryGetProcessName, so they must be lowercase without ".exe".
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<string>> GetFirewallRuleNames(System.Collections.Generic.SortedDictionary<int, string> processNamesByPort, bool isTcp)
        {
            var portToRuleNames = new System.Collections.Generic.SortedDictionary<int, System.Collections.Generic.List<string>>();
            // Tracks BLOCK matches per port; once true it stays true, and the loop after the rule
            // scan removes any ALLOW names gathered before the block was seen.
            var portHasBlockingRule = new System.Collections.Generic.SortedDictionary<int, bool>();
            foreach (int port in processNamesByPort.Keys)
                portHasBlockingRule[port] = false;

            try
            {
                // Creates the firewall policy COM object from its ProgID; any COM error lands in
                // the catch below, which returns whatever was collected up to that point.
                NetFwTypeLib.INetFwPolicy2 firewallPolicy = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                
                NetFwTypeLib.NET_FW_IP_PROTOCOL_ expectedProtocol = isTcp
                    ? NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP
                    : NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                
                // Bit mask of the profiles active now; the Profiles filter tests rules against it.
                int activeProfiles = firewallPolicy.CurrentProfileTypes;
                
                foreach (NetFwTypeLib.INetFwRule rule in firewallPolicy.Rules)
                {
                    // Disabled rules never count, neither as allow nor as block.
                    if (!rule.Enabled) continue;

                    // Protocol filter: NET_FW_IP_PROTOCOL_ANY = 256
                    if (rule.Protocol != (int)NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY && rule.Protocol != (int)expectedProtocol)
                        continue;
                    
                    // Profile filter: NET_FW_PROFILE2_ALL = int.MaxValue (applies to all profiles)
                    bool profileApplies = (rule.Profiles & activeProfiles) != 0 || rule.Profiles == int.MaxValue;
                    if (!profileApplies)
                        continue;

                    // Interface type filter: must cover LAN (Ethernet/WiFi adapters).
                    // VPN-only, RemoteAccess-only, or Wireless-only rules are excluded.
                    if (!string.IsNullOrWhiteSpace(rule.InterfaceTypes) &&
                        rule.InterfaceTypes != "All" &&
                        rule.InterfaceTypes.IndexOf("Lan", StringComparison.OrdinalIgnoreCase) < 0)
                        continue;

                    // Interface GUID filter: rules bound to a specific network adapter GUID
                    // only apply to that particular adapter. Exclude them.
                    // COM may return "" or an empty object[] for unconstrained rules.
                    object[] interfaces = rule.Interfaces as object[];
                    if (interfaces != null && interfaces.Length > 0)
                        continue;

                    // Remote address filter: a rule locked to a specific or external IP
                    // (e.g. only allows 203.0.113.x) doesn't cover LAN traffic.
                    // Reject if RemoteAddresses is set to any non-wildcard value.
                    if (!string.IsNullOrWhiteSpace(rule.RemoteAddresses) &&
                        rule.RemoteAddresses != "*" &&
                        !rule.RemoteAddresses.Equals("Any", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // Local address filter: the rule must not be restricted to a specific local IP
                    // that may differ from the interface IP we enumerated.
                    if (!string.IsNullOrWhiteSpace(rule.LocalAddresses) &&
                        rule.LocalAddresses != "*" &&
                        !rule.LocalAddresses.Equals("Any", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // UWP / Microsoft Store app filter:
                    // Grouping="@{...}" indicates a system-managed rule keyed to a UWP package
                    // identity, not to unpackaged executables, so it doesn't cover native
                    // Win32 processes like VidosLite.
                    if (!string.IsNullOrWhiteSpace(rule.Grouping) &&
                        rule.Grouping.TrimStart().StartsWith("@{"))
                        continue;
                    
                    // Additional UWP check: the ApplicationName path includes
                    // "WindowsApps" for UWP apps.
                    if (!string.IsNullOrWhiteSpace(rule.ApplicationName) &&
                        rule.ApplicationName.IndexOf("\\WindowsApps\\", StringComparison.OrdinalIgnoreCase) >= 0)
                        continue;

                    // Local user owner filter (NetFwRule3+):
                    // Rules scoped to a specific Windows user are excluded.
                    NetFwTypeLib.INetFwRule3 rule3 = rule as NetFwTypeLib.INetFwRule3;
                    if (rule3 != null && !string.IsNullOrWhiteSpace(rule3.LocalUserOwner))
                    {
                        continue;
                    }

                    // Direction only changes the label; inbound and outbound rules are both
                    // collected.
                    bool isInbound = (rule.Direction == NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);

                    // Each rule that passed the filters is tested against every requested port.
                    foreach (int port in processNamesByPort.Keys)
                    {
                        // Empty or "*" local ports match every port; see RuleCoversPorts.
                        if (!RuleCoversPorts(rule.LocalPorts, port))
                            continue;

                        // If this rule scopes to a specific program/service, it must match
                        // the target process.
                        if (TryGetProcessName(rule, out string ruleProcessName))
                        {
                            // A rule tied to a program or service only counts for the port whose
                            // process name matches exactly; rules without one apply to all ports.
                            if (ruleProcessName != processNamesByPort[port])
                                continue;
                        }

                        // Marked before the check below, so a BLOCK rule also stops ALLOW rules
                        // listed later from being added for this port.
                        if (rule.Action == NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK)
                            portHasBlockingRule[port] = true;

                        // If this port is already blocked by a BLOCK rule,
                        // never list an ALLOW rule for it.
                        if (portHasBlockingRule[port])
                            continue;

                        if (rule.Action == NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW)
                        {
                            if (!portToRuleNames.TryGetValue(port, out var names))
                            {
                                names = new System.Collections.Generic.List<string>();
                                portToRuleNames[port] = names;
                            }
                            // E.g. an inbound allow rule named "Web" is listed as "[IN] Web".
                            names.Add((isInbound ? "[IN] " : "[OUT] ") + rule.Name);
                        }
                    }
                }
                
                // Remove ports that have a blocking rule
                foreach (int port in processNamesByPort.Keys)
                {
                    // Clears ALLOW names that were added before a later BLOCK rule for the same
                    // port.
                    if (portHasBlockingRule[port] == true)
                    {
                        portToRuleNames.Remove(port);
                    }
                }
            }
            catch (Exception ex)
            {
                Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "[FirewallChecker] Error querying firewall rules: " + ex.Message);
            }
			
            return portToRuleNames;
        }

        /// <summary>
        /// Derives a lowercase process name from a rule; serviceName wins over ApplicationName when
        /// both are set. E.g. "C:\Tools\App.EXE" gives "app". Returns false when the rule names
        /// neither.
        /// </summary>
        static bool TryGetProcessName(NetFwTypeLib.INetFwRule rule, out string processName)
        {
            processName = "";
            if(!string.IsNullOrWhiteSpace(rule.ApplicationName))
                processName = Path.GetFileName(rule.ApplicationName);
            if (!string.IsNullOrWhiteSpace(rule.serviceName))
                processName = rule.serviceName;
            
            // Lowercasing first makes the ".exe" removal case-insensitive; Replace removes every
            // occurrence, not just a suffix.
            processName = processName.ToLower().Replace(".exe", "");
            return processName != "";
        }

        /// <summary>
        /// Tests a comma-separated local port list of single ports and "a-b" ranges, e.g. "80, 443,
        /// 8000-8100" covers 8080 but not 8200. Entries that don't parse as numbers are skipped and
        /// never match.
        /// </summary>
        static bool RuleCoversPorts(string localPorts, int port)
        {
            if (string.IsNullOrEmpty(localPorts) || localPorts == "*")
                return true; // covers all ports

            foreach (var part in localPorts.Split(','))
            {
                string p = part.Trim();
                if (p.Contains("-"))
                {
                    var range = p.Split('-');
                    // Both range ends are inclusive; a reversed range such as "90-80" matches
                    // nothing.
                    if (range.Length == 2 && int.TryParse(range[0], out int start) && int.TryParse(range[1], out int end))
                    {
                        if (port >= start && port <= end)
                            return true;
                    }
                }
                else
                {
                    if (int.TryParse(p, out int singlePort) && singlePort == port)
                        return true;
                }
            }
            // No entry matched, e.g. a keyword-only value such as "RPC".
            return false;
        }
	}

    /// <summary>
    /// Listens on a fixed UDP port for 24-byte network-settings packets and raises
    /// NetworkSettingsChanged when a packet's MAC matches this machine's and no service user is
    /// configured. The socket is static, shared by all instances.
    /// </summary>
    public class UdpServer
    {
        #region Member variables
        private readonly Thread m_listenThread;
        /// <summary>
        /// Bound when the type is first used; if the port is taken, the type initializer throws and
        /// the type can't be used.
        /// </summary>
        private static readonly UdpClient s_udpClient = new UdpClient(1759);
        /// <summary>
        /// IP, subnet and gateway are passed as the raw 32-bit values read from the packet.
        /// </summary>
        public delegate void NetworkSettingsChangedDelegate(uint ip, uint subnet, uint gateway);
        public event NetworkSettingsChangedDelegate NetworkSettingsChanged;
        /// <summary>
        /// Cleared by Close; the listen loop checks it before each receive.
        /// </summary>
        private bool m_running = true;
        #endregion

        #region Construction, initialisation

        /// <summary>
        /// Starts listening immediately on a new foreground thread; Close must be called or that
        /// thread keeps the process alive while Receive blocks.
        /// </summary>
        public UdpServer()
        {
            this.m_listenThread = new Thread(this.ListenForClients);
            this.m_listenThread.Start();    
        }	

        /// <summary>
        /// Clearing the flag first means the receive interrupted by closing the socket leads to the
        /// loop ending instead of starting another wait.
        /// </summary>
        public void Close()
        {
            this.m_running = false;
            s_udpClient.Close();
        }

        #endregion

        /// <summary>
        /// Receive loop; any unexpected exception silently ends listening for good.
        /// </summary>
        private void ListenForClients()
        {
            try
            {
                var groupEp = new IPEndPoint(IPAddress.Any, 0);
                // Ends when Close clears the flag or the closed socket's Client becomes null.
                while (this.m_running && s_udpClient != null && s_udpClient.Client != null)
                {
                    // Reset each pass so a failed receive leaves a 1-byte array, which fails the
                    // length check below and is ignored.
                    byte[] d = new byte[1];
                    try
                    {
                        d = s_udpClient.Receive(ref groupEp);
                    }
                    catch (SocketException exc)
                    {
                        // 10004 is the Winsock interrupted-call code, seen when Close aborts a
                        // blocking Receive; other socket errors fall through to the length check.
                        if (exc.ErrorCode == 10004)
                        {
                            //Intended cancellation of receive call.
                            continue;
                        }
                    }

                    // Only exactly 24-byte packets are handled: MAC at the start, then IP, subnet
                    // and gateway as little-endian 32-bit values at offsets 8, 12 and 16.
                    if(d != null && d.Length == 24)
                    {
                        var mac = new byte[6];
						// mac is filled from the packet by ConvertArrayVL.Copy; the MAC check
						// below compares it in GetMacAddressString format.
						ConvertArrayVL.Copy(ref mac, 0, 6, d);
                        var ip = (uint)ConvertArrayVL.ToInt32(d, 8, 4, ByteOrderVL.LittleEndian);
                        var subnet = (uint)ConvertArrayVL.ToInt32(d, 12, 4, ByteOrderVL.LittleEndian);
                        var gateway = (uint)ConvertArrayVL.ToInt32(d, 16, 4, ByteOrderVL.LittleEndian);

                        // A zero IP packet is ignored, so no change is reported with an empty
                        // address.
                        if (ip != 0)
                        {
                            // Matching requires Init to have set MACAddress in the same uppercase
                            // colon format that GetMacAddressString produces.
                            if (NetUtilVL.GetMacAddressString(mac, 0) == NetUtilVL.MACAddress)
                            {
                                //check rights
                                string service = Config.GetString("users/service", "");
                                // The event fires only when the "users/service" config entry is
                                // empty; otherwise the packet is dropped.
                                if (service == "")
                                {
                                    //do it
                                    if (this.NetworkSettingsChanged != null)
                                        this.NetworkSettingsChanged(ip, subnet, gateway);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

namespace Britetec.VidosLite.Viewer
{
	/// <summary>
	/// Holds one version in two string forms and parses the second one as a hexadecimal 32-bit
	/// number for numeric use.
	/// </summary>
	public class MonitorWallSoftwareVersion
	{
		protected String m_asString; // als normaler String erhalten i.d.F. "4.0.0.2004"
		protected String m_asRcpVersionString; // Umrechung in String i.d.F. "1 0 4 0"
		/// <summary>
		/// Numeric form of the RCP string, parsed as base 16.
		/// </summary>
		protected UInt32 m_asUint32;

		/// <summary>
		/// Parses RcpVersionString with Convert.ToUInt32 in base 16: a non-hex string throws
		/// FormatException, more than eight hex digits throws OverflowException, and null gives 0.
		/// </summary>
		public MonitorWallSoftwareVersion(
			String FileVersionString, 
			String RcpVersionString)
		{
			m_asString = FileVersionString;
			m_asRcpVersionString = RcpVersionString;
			// Umrechnung von String i.d.F.: "01040010" in uint32: 0x01040010
			m_asUint32 = System.Convert.ToUInt32(m_asRcpVersionString, 16);
		}

		/// <summary>
		/// The file version string as passed in, unchanged.
		/// </summary>
		public String FileVersionFormat
		{
			get
			{
				return m_asString;
			}
		}

		/// <summary>
		/// The RCP version string as passed in, before parsing.
		/// </summary>
		public String RcpVersionFormat
		{
			get
			{
				return m_asRcpVersionString;
			}
		}

		/// <summary>
		/// The parsed value; versions can be compared numerically through it, since more
		/// significant fields sit in higher bytes.
		/// </summary>
		public UInt32 Uint32RcpFormat
		{
			get
			{
				return m_asUint32;
			}
		}
	}
}
