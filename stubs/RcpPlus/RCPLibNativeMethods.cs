// Stand-in for the entry points of the native RCP+ library (not in the tree and can't be had)
// that the Wrapper calls through RCPLibNativeMethods: memory, the big-endian streams, clients, the
// network scan and the process-wide settings. Streams hold their bytes in unmanaged memory,
// as the wrapper copies into and out of the pointers these calls return.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using StandIn = rcpplus.StandInDevice;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    internal static unsafe class RCPLibNativeMethods
    {
        static readonly object s_filled = new object();

        public static void* new__1p_v(UIntPtr size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)(long)(ulong)size);
        }

        public static void delete__1p_v(IntPtr memory, UIntPtr size)
        {
            Marshal.FreeHGlobal(memory);
        }

        /// <summary>Appends count bytes to a buffer and returns where they start.</summary>
        static byte* Grow(ref byte* data, ref int size, ref int capacity, int count)
        {
            if (size + count > capacity)
            {
                capacity = Math.Max(capacity * 2, size + count);
                data = (byte*)Marshal.ReAllocHGlobal((IntPtr)data, (IntPtr)capacity);
            }
            byte* at = data + size;
            size += count;
            return at;
        }

        public static rcpplus.RcpInputStream* RcpInputStream_RcpInputStream(IntPtr memory)
        {
            var p = (rcpplus.RcpInputStream*)memory;
            p->capacity = 16;
            p->data = (byte*)Marshal.AllocHGlobal(p->capacity);
            p->size = 0;
            p->pos = 0;
            return p;
        }

        public static void RcpInputStream_RcpInputStream_destructor(rcpplus.RcpInputStream* p)
        {
            Marshal.FreeHGlobal((IntPtr)p->data);
            p->data = null;
        }

        /// <summary>Empties the stream and makes room for size bytes, which the caller fills.</summary>
        public static byte* RcpInputStream_Clear(rcpplus.RcpInputStream* p, UIntPtr size)
        {
            p->size = 0;
            p->pos = 0;
            return Grow(ref p->data, ref p->size, ref p->capacity, (int)size);
        }

        public static void RcpInputStream_AvailableSpaceCheck(rcpplus.RcpInputStream* p)
        {
            if (p == null || p->data == null) throw new ObjectDisposedException("RcpInputStream");
        }

        public static UIntPtr RcpInputStream_avilable(rcpplus.RcpInputStream* p)
        {
            return (UIntPtr)(p->size - p->pos);
        }

        /// <summary>Returns the next count bytes to read and moves past them.</summary>
        public static byte* RcpInputStream_GetPtr(rcpplus.RcpInputStream* p, UIntPtr count)
        {
            byte* at = p->data + p->pos;
            p->pos += Math.Min((int)count, p->size - p->pos);
            return at;
        }

        public static void RcpInputStream_wait(rcpplus.RcpInputStream* p)
        {
            lock (s_filled)
                while (p->size == p->pos) Monitor.Wait(s_filled);
        }

        internal static void Fill(rcpplus.RcpInputStream* p, byte[] data)
        {
            lock (s_filled)
            {
                Marshal.Copy(data, 0, (IntPtr)RcpInputStream_Clear(p, (UIntPtr)data.Length), data.Length);
                Monitor.PulseAll(s_filled);
            }
        }

        internal static byte[] ToArray(rcpplus.RcpOutputStream* p)
        {
            byte[] data = new byte[p->size];
            Marshal.Copy((IntPtr)p->data, data, 0, data.Length);
            return data;
        }

        public static rcpplus.RcpOutputStream* RcpOutputStream_RcpOutputStream(IntPtr memory)
        {
            var p = (rcpplus.RcpOutputStream*)memory;
            p->capacity = 16;
            p->data = (byte*)Marshal.AllocHGlobal(p->capacity);
            p->size = 0;
            return p;
        }

        public static void RcpOutputStream_RcpOutputStream_destructor(rcpplus.RcpOutputStream* p)
        {
            Marshal.FreeHGlobal((IntPtr)p->data);
            p->data = null;
        }

        /// <summary>Makes room for size more bytes at the end, which the caller fills.</summary>
        public static byte* RcpOutputStream_Clear(rcpplus.RcpOutputStream* p, UIntPtr size)
        {
            return Grow(ref p->data, ref p->size, ref p->capacity, (int)size);
        }

        public static void RcpOutputStream_write_byte(rcpplus.RcpOutputStream* p, byte v)
        {
            *Grow(ref p->data, ref p->size, ref p->capacity, 1) = v;
        }

        public static void RcpOutputStream_write_unsigned_short(rcpplus.RcpOutputStream* p, ushort v)
        {
            byte* at = Grow(ref p->data, ref p->size, ref p->capacity, 2);
            at[0] = (byte)(v >> 8);
            at[1] = (byte)v;
        }

        public static void RcpOutputStream_write_unsigned_int(rcpplus.RcpOutputStream* p, uint v)
        {
            byte* at = Grow(ref p->data, ref p->size, ref p->capacity, 4);
            for (int i = 0; i < 4; i++) at[i] = (byte)(v >> (24 - 8 * i));
        }

        public static void RcpOutputStream_write_int32(rcpplus.RcpOutputStream* p, int v)
        {
            RcpOutputStream_write_unsigned_int(p, (uint)v);
        }

        /// <summary>The text in UTF-16, big-endian, ended by a zero char.</summary>
        public static void RcpOutputStream_write_wstring_input(rcpplus.RcpOutputStream* p, char* text)
        {
            do RcpOutputStream_write_unsigned_short(p, *text); while (*text++ != 0);
        }

        /// <summary>The text's bytes, ended by a zero byte.</summary>
        public static void RcpOutputStream_write_string_input(rcpplus.RcpOutputStream* p, sbyte* text)
        {
            do RcpOutputStream_write_byte(p, (byte)*text); while (*text++ != 0);
        }

        /// <summary>A host id is an IP address, written as its bytes.</summary>
        public static void RcpOutputStream_write_hostid_input(rcpplus.RcpOutputStream* p, sbyte* host)
        {
            byte[] address = System.Net.IPAddress.Parse(new string(host)).GetAddressBytes();
            Marshal.Copy(address, 0, (IntPtr)RcpOutputStream_Clear(p, (UIntPtr)address.Length), address.Length);
        }

        static StandIn.Client NewClient(sbyte* url, sbyte* user, sbyte* password, uint sessionId, ushort num)
        {
            return new StandIn.Client
            {
                url = new string(url), user = user == null ? null : new string(user),
                password = password == null ? null : new string(password), sessionId = sessionId, num = num
            };
        }

        public static rcpplus.RcpClient* RcpClient_RcpClient(IntPtr memory, sbyte* url, sbyte* user, sbyte* password, uint sessionId, ushort num)
        {
            return StandIn.NewClient(memory, NewClient(url, user, password, sessionId, num));
        }

        /// <summary>A client on the same device and connection as source, with its own session id and num.</summary>
        public static rcpplus.RcpClient* RcpClient_RcpClient(IntPtr memory, rcpplus.RcpClient* source, uint sessionId, ushort num)
        {
            StandIn.Client s = StandIn.Get(source);
            var c = new StandIn.Client { url = s.url, user = s.user, password = s.password, sessionId = sessionId, num = num };
            rcpplus.RcpClient* result = StandIn.NewClient(memory, c);
            lock (StandIn.Sync)
            {
                c.device = s.device;
                c.clientId = s.clientId;
            }
            return result;
        }

        public static void RcpClient_RcpClient_destructor(rcpplus.RcpClient* client)
        {
            StandIn.Remove(client);
        }

        public static rcpplus.RtpStreamer* RtpStreamer_RtpStreamer(IntPtr memory, sbyte* url, sbyte* user, sbyte* password, uint sessionId, ushort num)
        {
            return (rcpplus.RtpStreamer*)RcpClient_RcpClient(memory, url, user, password, sessionId, num);
        }

        public static void AutoDetect_triggerScan(int mode, byte category, byte type, void* callback, void* key)
        {
            StandIn.TriggerScan((ScanMode)mode, category, type, (long)callback, (long)key);
        }

        public static void AutoDetect_releaseDetailBuffers()
        {
            StandIn.ReleaseDetails();
        }

        public static int AutoDetect_getDeviceCount()
        {
            lock (StandIn.Sync) return StandIn.Scan.Count;
        }

        public static uint AutoDetect_getDeviceAddress(int index)
        {
            return StandIn.ScannedAddress(index);
        }

        /// <summary>Fills details with the scan reply kept for the address; a status when there is none.</summary>
        public static int AutoDetect_getDeviceDetails(uint address, int index, rcpplus.RcpInputStream* details)
        {
            StandIn.Found found = StandIn.FindScanned(address, index);
            byte[] reply = found == null ? null : found.details;
            if (reply == null) return (int)MessageStatus.AddressNotFound;
            Fill(details, reply);
            return 0;
        }

        public static sbyte* AutoDetect_getXmlDeviceDetails(uint address, int index)
        {
            StandIn.Found found = StandIn.FindScanned(address, index);
            return StandIn.Hold(found == null ? null : found.xml);
        }

        public static sbyte* AutoDetect_getDeviceInfo(int index)
        {
            lock (StandIn.Sync) return StandIn.Hold(index >= 0 && index < StandIn.Scan.Count ? StandIn.Scan[index].info : null);
        }

        public static void AutoDetect_setIpAddress(byte* mac, uint ip, uint mask, uint gateway)
        {
            StandIn.Device d = StandIn.FindByMac(mac);
            if (d != null) StandIn.SetIpAddress(d, ip, mask, gateway);
        }

        public static void AutoDetect_setCommand(byte* mac, ushort command, rcpplus.RcpOutputStream* payload)
        {
            StandIn.Device d = StandIn.FindByMac(mac);
            if (d != null) StandIn.SetCommand(d, command, payload == null ? new byte[0] : ToArray(payload));
        }

        public static void RcpSystemImpl_setLoggingDirectory(sbyte* path)
        {
            StandIn.SetLogDirectory(new string(path));
        }

        public static void RcpSystemImpl_setLoggingFilter(sbyte* filter)
        {
            StandIn.SetLogFilter(new string(filter));
        }

        public static void RcpSystemImpl_setLoggingRetentionTime(int days)
        {
            StandIn.SetLogRetentionDays(days);
        }

        public static void RcpSystemImpl_destructor()
        {
            StandIn.Terminate();
        }

        public static int RcpSystemImpl_getInfo(int info, byte* buffer, int* length)
        {
            return StandIn.GetInfo((SystemInfo)info);
        }

        /// <summary>Options are text, as a C string.</summary>
        public static int RcpSystemImpl_setOption(int option, byte* data, int length)
        {
            return StandIn.SetOption(option, data == null ? "" : new string((sbyte*)data, 0, length).TrimEnd('\0'));
        }
    }
}
