// Stand-in for the native RCP+ library, which is not in the tree and can't be had: the structs
// that the Wrapper points at, the callback types it hands over, and a plain in-process device that
// answers requests in place of the real devices (which are not rebuilt). A device stands for
// each host that a client reaches: a write stores its payload under (opcode without the Write
// bit, num), a read returns what is stored there. Every request is written as a line to Log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using MivoTra.VideoSystems.RcppNet.Wrapper;

namespace rcpplus
{
    public unsafe struct RcpOutputStream
    {
        public byte* data;
        public int size;
        public int capacity;
    }

    public unsafe struct RcpInputStream
    {
        public byte* data;
        public int size;
        public int capacity;
        public int pos;
    }

    /// <summary>A handle of a client; its state is held by the stand-in.</summary>
    public struct RcpClient
    {
        public int id;
    }

    public struct RtpStreamer
    {
        public RcpClient client;
    }

    /// <summary>Receives an answer, a message or a scan reply; key is the caller's own value.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void ResponseCallback(IntPtr key, uint opCode, byte action, int status, int transactionId,
        ushort clientId, ushort num, uint sessionId, RcpInputStream* payload);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void RtpCallback(IntPtr key, int payloadType, RcpInputStream* payload);

    /// <summary>
    /// The in-process device stand-in and the library's state. Log gets one line for each request
    /// (the program may point it at its own logger); a logging directory set through RcpSystem
    /// also gets the lines, in files rcpplus-yyyyMMdd.log.
    /// </summary>
    public static class StandInDevice
    {
        public static Action<string> Log = Console.WriteLine;

        internal class Device
        {
            public IPAddress address, subnet = IPAddress.Any, gateway = IPAddress.Any;
            public byte[] mac;
            public ushort lastClientId;
            public byte[] firmware;
            public readonly Dictionary<long, byte[]> values = new Dictionary<long, byte[]>();
        }

        internal class Subscription
        {
            public long callback, key;
            public uint[] opCodes;
            public bool raw;
        }

        internal class Client
        {
            public string url, host, user, password, video;
            public uint sessionId;
            public ushort num, clientId;
            public int liveCheckInterval = -1, videoTimeout = -1;
            public Device device;
            public readonly List<Subscription> messages = new List<Subscription>(), receivers = new List<Subscription>();
        }

        internal class Found
        {
            public IPAddress address;
            public byte[] details;
            public string xml, info;
        }

        internal static readonly object Sync = new object();
        static readonly Dictionary<int, Client> s_clients = new Dictionary<int, Client>();
        static readonly Dictionary<string, Device> s_devices = new Dictionary<string, Device>();
        internal static readonly List<Found> Scan = new List<Found>();
        static readonly List<IntPtr> s_held = new List<IntPtr>();
        static readonly Dictionary<int, string> s_options = new Dictionary<int, string>();
        static int s_lastClient, s_transactions, s_packets;
        static uint s_scans;
        internal static int ConnectTimeout = -1;
        static string s_logDirectory;
        static int s_logTypes = 2, s_logRetention = 7 * 24 * 60 * 60;

        internal static unsafe RcpClient* NewClient(IntPtr memory, Client c)
        {
            Uri uri;
            c.host = Uri.TryCreate(c.url, UriKind.Absolute, out uri) && uri.Host.Length > 0 ? uri.DnsSafeHost : null;
            lock (Sync)
            {
                ((RcpClient*)memory)->id = ++s_lastClient;
                s_clients.Add(s_lastClient, c);
            }
            return (RcpClient*)memory;
        }

        internal static unsafe Client Get(RcpClient* client)
        {
            lock (Sync) return s_clients[client->id];
        }

        internal static unsafe void Remove(RcpClient* client)
        {
            lock (Sync) s_clients.Remove(client->id);
        }

        static IPAddress Resolve(string host, int timeout, out int status)
        {
            IPAddress address;
            status = 0;
            if (IPAddress.TryParse(host, out address)) return address;
            try
            {
                Task<IPAddress[]> lookup = Dns.GetHostAddressesAsync(host);
                if (lookup.Wait(timeout)) return lookup.Result.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ?? lookup.Result[0];
                status = (int)MessageStatus.ResponseTimeout;
            }
            catch (Exception)
            {
                status = (int)MessageStatus.AddressNotFound;
            }
            return null;
        }

        /// <summary>Reaches the client's device; null with the status when its URL names no reachable host.</summary>
        internal static Device Connect(Client c, int timeout, out int status)
        {
            status = 0;
            lock (Sync) if (c.device != null) return c.device;
            if (c.host == null)
            {
                status = (int)MessageStatus.InvalidAddress;
                return null;
            }
            // Only the host name is resolved here; no network connection is opened and nothing is
            // sent, whereas the RCP+ library connects to the device itself, so any name that
            // resolves, or any literal address, counts as reachable in this stub.
            IPAddress address = Resolve(c.host, ConnectTimeout >= 0 ? ConnectTimeout : timeout, out status);
            if (address == null) return null;
            lock (Sync)
            {
                Device d;
                if (!s_devices.TryGetValue(address.ToString(), out d))
                {
                    byte[] a = address.GetAddressBytes();
                    d = new Device { address = address, mac = new byte[] { 2, 0, a[a.Length - 4], a[a.Length - 3], a[a.Length - 2], a[a.Length - 1] } };
                    s_devices.Add(address.ToString(), d);
                }
                c.device = d;
                c.clientId = ++d.lastClientId;
                return d;
            }
        }

        internal static bool Connected(Client c)
        {
            lock (Sync) return c.device != null;
        }

        /// <summary>Sends one request and hands the answer to the response stream and to the callback.</summary>
        internal static unsafe int Request(Client c, int timeout, uint opCode, uint sessionId, ushort num,
            RcpOutputStream* payload, RcpInputStream* response, long callback, long key)
        {
            byte[] data = payload == null ? new byte[0] : RCPLibNativeMethods.ToArray(payload);
            int status;
            Device d = Connect(c, timeout, out status);
            byte[] answer = new byte[0];
            var messages = new List<KeyValuePair<Client, Subscription>>();
            int transaction;
            OpCode op = (OpCode)opCode;
            lock (Sync)
            {
                transaction = ++s_transactions;
                s_packets++;
                if (d != null && op.IsWriteCommand())
                {
                    d.values[(long)op.ToReadCommand() << 16 | num] = data;
                    foreach (Client other in s_clients.Values.Where(o => o.device == d))
                        foreach (Subscription s in other.messages.Where(s => s.opCodes.Length == 0 || s.opCodes.Any(m => ((OpCode)m).ToReadCommand() == op.ToReadCommand())))
                            messages.Add(new KeyValuePair<Client, Subscription>(other, s));
                }
                else if (d != null && !d.values.TryGetValue((long)op << 16 | num, out answer))
                    answer = new byte[0];
            }
            Write(string.Format("RCP+ request to {0}: {1} 0x{2:X8} type 0x{3:X2} num {4} session {5}, {6} bytes {7}-> {8}",
                c.host ?? "(invalid address)", op.IsWriteCommand() ? "write" : "read", opCode, (opCode >> 8) & 0xFF, num, sessionId,
                data.Length, string.Concat(data.Select(b => b.ToString("X2") + " ")), d == null ? "error 0x" + status.ToString("X") : "ok"), status != 0);
            if (response != null) RCPLibNativeMethods.Fill(response, answer);
            byte action = (byte)(d == null ? MessageAction.ClientError : MessageAction.Reply);
            Deliver(callback, key, opCode, action, status, transaction, c.clientId, num, sessionId, answer);
            foreach (var m in messages)
                Deliver(m.Value.callback, m.Value.key, (uint)op.ToReadCommand(), (byte)MessageAction.Message, 0, transaction, m.Key.clientId, num, sessionId, data);
            return status;
        }

        internal static unsafe void Deliver(long callback, long key, uint opCode, byte action, int status, int transactionId,
            ushort clientId, ushort num, uint sessionId, byte[] payload)
        {
            if (callback == 0) return;
            RcpInputStream* stream = RCPLibNativeMethods.RcpInputStream_RcpInputStream((IntPtr)RCPLibNativeMethods.new__1p_v((UIntPtr)sizeof(RcpInputStream)));
            try
            {
                RCPLibNativeMethods.Fill(stream, payload);
                Marshal.GetDelegateForFunctionPointer<ResponseCallback>(new IntPtr(callback))(
                    new IntPtr(key), opCode, action, status, transactionId, clientId, num, sessionId, stream);
            }
            finally
            {
                RCPLibNativeMethods.RcpInputStream_RcpInputStream_destructor(stream);
                RCPLibNativeMethods.delete__1p_v((IntPtr)stream, (UIntPtr)sizeof(RcpInputStream));
            }
        }

        internal static void Write(string line, bool failure)
        {
            Action<string> log = Log;
            if (log != null) log(line);
            string directory = s_logDirectory;
            if (directory == null || (s_logTypes < 2 && !failure)) return;
            lock (Sync) File.AppendAllText(Path.Combine(directory, "rcpplus-" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                DateTime.Now.ToString("HH:mm:ss.fff ") + line + Environment.NewLine);
        }

        internal static int Upload(Client c, string path)
        {
            int status;
            Device d = Connect(c, ConnectTimeout, out status);
            if (d != null && !File.Exists(path)) status = (int)MessageStatus.BadParameter;
            // The image is only kept in memory on the device object and the device's stored values
            // stay as they were, unlike the library's upload, which sends the file to the device.
            if (status == 0) lock (Sync) d.firmware = File.ReadAllBytes(path);
            Write(string.Format("RCP+ firmware upload to {0}: {1} -> {2}", c.host ?? "(invalid address)", path,
                status == 0 ? d.firmware.Length + " bytes" : "error 0x" + status.ToString("X")), status != 0);
            return status;
        }

        internal static void AbortUpload(Client c)
        {
            lock (Sync)
            {
                if (c.device == null || c.device.firmware == null) return;
                c.device.firmware = null;
            }
            Write("RCP+ firmware upload to " + c.host + " aborted, the uploaded image is dropped", false);
        }

        static uint Pack(IPAddress address)
        {
            byte[] a = address.GetAddressBytes();
            return (uint)(a[0] | a[1] << 8 | a[2] << 16 | a[3] << 24);
        }

        /// <summary>The devices reached so far answer a scan. Fields that a stand-in can't know stay 0.</summary>
        internal static unsafe void TriggerScan(ScanMode mode, byte category, byte type, long callback, long key)
        {
            var replies = new List<byte[]>();
            lock (Sync)
            {
                s_scans++;
                Scan.Clear();
                foreach (Device d in s_devices.Values.Where(d => d.address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork))
                {
                    var reply = new List<byte>();
                    foreach (uint v in new uint[] { 0, s_scans }) reply.AddRange(BitConverter.GetBytes(v).Reverse());
                    reply.AddRange(d.mac);
                    reply.AddRange(new byte[2]);
                    foreach (IPAddress a in new[] { d.address, d.subnet, d.gateway }) reply.AddRange(BitConverter.GetBytes(Pack(a)).Reverse());
                    reply.AddRange(new byte[] { 0, (byte)s_clients.Values.Count(c => c.device == d), 0, 0 });
                    string mac = BitConverter.ToString(d.mac);
                    Scan.Add(new Found
                    {
                        address = d.address,
                        details = (mode & ScanMode.KeepDetails) != 0 ? reply.ToArray() : null,
                        xml = (mode & ScanMode.KeepXmlDetails) == 0 ? null : new System.Xml.Linq.XElement("device",
                            new System.Xml.Linq.XElement("ip", d.address), new System.Xml.Linq.XElement("mac", mac),
                            new System.Xml.Linq.XElement("subnet", d.subnet), new System.Xml.Linq.XElement("gateway", d.gateway)).ToString(),
                        info = d.address + " " + mac
                    });
                    replies.Add(reply.ToArray());
                }
            }
            Write(string.Format("RCP+ scan, mode {0}, category 0x{1:X2}, type 0x{2:X2}: {3} devices", mode, category, type, replies.Count), false);
            for (int i = 0; i < replies.Count; i++)
                Deliver(callback, key, 0, (byte)MessageAction.Reply, 0, 0, 0, (ushort)i, 0, replies[i]);
        }

        internal static Found FindScanned(uint address, int index)
        {
            lock (Sync) return Scan.Where(f => Pack(f.address) == address).ElementAtOrDefault(index);
        }

        internal static uint ScannedAddress(int index)
        {
            lock (Sync) return Pack(Scan[index].address);
        }

        internal static unsafe sbyte* Hold(string text)
        {
            if (text == null) return null;
            IntPtr p = Marshal.StringToHGlobalAnsi(text);
            lock (Sync) s_held.Add(p);
            return (sbyte*)p;
        }

        internal static void ReleaseDetails()
        {
            lock (Sync)
            {
                s_held.ForEach(Marshal.FreeHGlobal);
                s_held.Clear();
                Scan.ForEach(f => f.details = null);
                Scan.ForEach(f => f.xml = null);
            }
        }

        internal static unsafe Device FindByMac(byte* mac)
        {
            lock (Sync) foreach (Device d in s_devices.Values)
                if (Enumerable.Range(0, 6).All(i => d.mac[i] == mac[i])) return d;
            return null;
        }

        /// <summary>The device takes the new address; its clients lose their connection to it.</summary>
        internal static void SetIpAddress(Device d, uint ip, uint mask, uint gateway)
        {
            lock (Sync)
            {
                s_devices.Remove(d.address.ToString());
                d.address = new IPAddress(ip);
                d.subnet = new IPAddress(mask);
                d.gateway = new IPAddress(gateway);
                s_devices[d.address.ToString()] = d;
                foreach (Client c in s_clients.Values.Where(c => c.device == d)) c.device = null;
            }
            Write(string.Format("RCP+ set address of {0}: {1} mask {2} gateway {3}", BitConverter.ToString(d.mac), d.address, d.subnet, d.gateway), false);
        }

        /// <summary>A command sent by hardware address is taken by the device as a write of that command.</summary>
        internal static void SetCommand(Device d, ushort command, byte[] payload)
        {
            lock (Sync) d.values[(long)command << 32] = payload;
            Write(string.Format("RCP+ command 0x{0:X4} to {1}, {2} bytes", command, BitConverter.ToString(d.mac), payload.Length), false);
        }

        internal static int SetOption(int option, string text)
        {
            if (!Enum.IsDefined(typeof(SystemOption), option)) return (int)MessageStatus.BadParameter;
            int number;
            switch ((SystemOption)option)
            {
                case SystemOption.LoggingDirectory:
                    return SetLogDirectory(text);
                case SystemOption.SetLoggingFilter:
                    return SetLogFilter(text);
                case SystemOption.SetLoggingRetentionTime:
                    if (!int.TryParse(text, out number) || number < 0) return (int)MessageStatus.BadParameter;
                    s_logRetention = number;
                    PurgeLogs();
                    return 0;
            }
            lock (Sync) s_options[option] = text;
            return 0;
        }

        internal static int SetLogDirectory(string path)
        {
            if (path.Length > 0 && !Directory.Exists(path)) return (int)MessageStatus.BadParameter;
            s_logDirectory = path.Length > 0 ? path : null;
            PurgeLogs();
            return 0;
        }

        /// <summary>The stand-in has two log types: 1 logs the failed requests, 2 every request.</summary>
        internal static int SetLogFilter(string filter)
        {
            int types;
            if (!int.TryParse(filter, out types) || types < 1 || types > 2) return (int)MessageStatus.BadParameter;
            s_logTypes = types;
            return 0;
        }

        internal static void SetLogRetentionDays(int days)
        {
            s_logRetention = days * 24 * 60 * 60;
            PurgeLogs();
        }

        static void PurgeLogs()
        {
            string directory = s_logDirectory;
            if (directory == null) return;
            foreach (string file in Directory.GetFiles(directory, "rcpplus-*.log"))
                if (File.GetLastWriteTime(file) < DateTime.Now.AddSeconds(-s_logRetention)) File.Delete(file);
        }

        internal static int GetInfo(SystemInfo info)
        {
            lock (Sync)
                switch (info)
                {
                    case SystemInfo.RcpClientCount: return s_clients.Count;
                    case SystemInfo.ActiveConnectionCount: return s_clients.Values.Count(c => c.device != null);
                    case SystemInfo.TimerCount: return 0; // the stand-in runs no timers
                    case SystemInfo.RcpPacketCount: return s_packets;
                    case SystemInfo.Timestamp: return (int)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalMilliseconds;
                    case SystemInfo.SecurityWarning: return 0; // the stand-in makes no TLS connections
                }
            return -1;
        }

        /// <summary>Ends the library as a whole: connections, devices, scan results and options go.</summary>
        internal static void Terminate()
        {
            ReleaseDetails();
            lock (Sync)
            {
                foreach (Client c in s_clients.Values)
                {
                    c.device = null;
                    c.video = null;
                }
                s_devices.Clear();
                Scan.Clear();
                s_options.Clear();
                s_packets = 0;
            }
            Write("RCP+ library terminated", false);
        }

        internal static IPAddress OwnAddress()
        {
            foreach (var n in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                if (n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && n.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                    foreach (var a in n.GetIPProperties().UnicastAddresses)
                        if (a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return a.Address;
            return IPAddress.Loopback;
        }

        internal static uint PackOwnAddress()
        {
            return Pack(OwnAddress());
        }
    }
}
