// Stand-in for the client and streamer entry points of the native RCP+ library (not in the
// tree and can't be had) that the Wrapper calls through the MarshalInterop_* classes. Requests go to
// the in-process device stand-in of rcpplus.cs; callbacks are function pointers of
// rcpplus.ResponseCallback with the caller's key, called before sendRequest returns.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using StandIn = rcpplus.StandInDevice;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    internal static unsafe class MarshalInterop_sendRequest
    {
        public static int sendRequest(rcpplus.RcpClient* client, int timeout, uint opCode, rcpplus.RcpOutputStream* payload, rcpplus.RcpInputStream* response)
        {
            StandIn.Client c = StandIn.Get(client);
            return StandIn.Request(c, timeout, opCode, c.sessionId, c.num, payload, response, 0, 0);
        }

        public static int sendRequest(rcpplus.RcpClient* client, int timeout, uint opCode, rcpplus.RcpInputStream* response)
        {
            return sendRequest(client, timeout, opCode, null, response);
        }

        public static int sendRequest(rcpplus.RcpClient* client, int timeout, uint opCode, rcpplus.RcpOutputStream* payload, long callback, long key)
        {
            StandIn.Client c = StandIn.Get(client);
            return StandIn.Request(c, timeout, opCode, c.sessionId, c.num, payload, null, callback, key);
        }

        public static int sendRequest(rcpplus.RcpClient* client, int timeout, uint opCode, uint sessionId, ushort num,
            rcpplus.RcpOutputStream* payload, long callback, long key)
        {
            return StandIn.Request(StandIn.Get(client), timeout, opCode, sessionId, num, payload, null, callback, key);
        }
    }

    /// <summary>
    /// The client connects to its device to subscribe; an empty list of command codes subscribes
    /// to the messages of every command.
    /// </summary>
    internal static unsafe class MarshalInterop_subscribeMessageCallback
    {
        public static long subscribeMessageCallback(rcpplus.RcpClient* client, long callback, long key, uint* opCodes, int count)
        {
            StandIn.Client c = StandIn.Get(client);
            int status;
            StandIn.Connect(c, StandIn.ConnectTimeout, out status);
            uint[] codes = new uint[count];
            for (int i = 0; i < count; i++) codes[i] = opCodes[i];
            lock (StandIn.Sync) c.messages.Add(new StandIn.Subscription { callback = callback, key = key, opCodes = codes });
            return key;
        }
    }

    /// <summary>A callback of 0 stands for any callback.</summary>
    internal static unsafe class MarshalInterop_unsubscribeMessageCallback
    {
        public static void unsubscribeMessageCallback(rcpplus.RcpClient* client, long callback, long key)
        {
            StandIn.Client c = StandIn.Get(client);
            lock (StandIn.Sync) c.messages.RemoveAll(s => s.key == key && (callback == 0 || s.callback == callback));
        }
    }

    internal static unsafe class MarshalInterop_disconnect
    {
        public static void disconnect(rcpplus.RcpClient* client)
        {
            StandIn.Client c = StandIn.Get(client);
            lock (StandIn.Sync)
            {
                c.device = null;
                c.video = null;
            }
        }
    }

    /// <summary>The device keeps the uploaded image; a null path aborts, and the device drops it.</summary>
    internal static unsafe class MarshalInterop_startFirmwareUpload
    {
        public static int startFirmwareUpload(rcpplus.RcpClient* client, sbyte* path)
        {
            StandIn.Client c = StandIn.Get(client);
            if (path != null) return StandIn.Upload(c, new string(path));
            StandIn.AbortUpload(c);
            return 0;
        }

        public static int startFirmwareUpload(rcpplus.RcpClient* client, long path)
        {
            return startFirmwareUpload(client, (sbyte*)path);
        }
    }

    internal static unsafe class MarshalInterop_getNum
    {
        public static ushort getNum(rcpplus.RcpClient* client)
        {
            return StandIn.Get(client).num;
        }
    }

    internal static unsafe class MarshalInterop_setNum
    {
        public static void setNum(rcpplus.RcpClient* client, ushort value)
        {
            StandIn.Get(client).num = value;
        }
    }

    internal static unsafe class MarshalInterop_getSessionId
    {
        public static uint getSessionId(rcpplus.RcpClient* client)
        {
            return StandIn.Get(client).sessionId;
        }
    }

    internal static unsafe class MarshalInterop_setSessionId
    {
        public static void setSessionId(rcpplus.RcpClient* client, uint value)
        {
            StandIn.Get(client).sessionId = value;
        }
    }

    /// <summary>The stand-in device keeps no accounts: a client that reached it has level 1, else 0.</summary>
    internal static unsafe class MarshalInterop_getPrivilegeLevel
    {
        public static int getPrivilegeLevel(rcpplus.RcpClient* client)
        {
            return StandIn.Connected(StandIn.Get(client)) ? 1 : 0;
        }
    }

    /// <summary>The id the device gave the client when it connected; 0 before.</summary>
    internal static unsafe class MarshalInterop_getClientId
    {
        public static ushort getClientId(rcpplus.RcpClient* client)
        {
            return StandIn.Get(client).clientId;
        }
    }

    internal static unsafe class MarshalInterop_isEncrypted
    {
        public static bool isEncrypted(rcpplus.RcpClient* client)
        {
            Uri uri;
            return Uri.TryCreate(StandIn.Get(client).url, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttps;
        }
    }

    /// <summary>This machine's IPv4 address, packed with the first byte lowest.</summary>
    internal static class MarshalInterop_getOwnAddress
    {
        public static uint getOwnAddress()
        {
            return StandIn.PackOwnAddress();
        }
    }

    internal static unsafe class MarshalInterop_getOwnUrl
    {
        static IntPtr s_url;

        public static sbyte* getOwnUrl()
        {
            IntPtr url = Marshal.StringToHGlobalAnsi("rcpp://" + StandIn.OwnAddress());
            Marshal.FreeHGlobal(System.Threading.Interlocked.Exchange(ref s_url, url));
            return (sbyte*)url;
        }
    }

    internal static class MarshalInterop_setConnectTimeout
    {
        public static void setConnectTimeout(int time)
        {
            StandIn.ConnectTimeout = time;
        }
    }

    internal static unsafe class MarshalInterop_setLiveCheckInterval
    {
        public static void setLiveCheckInterval(rcpplus.RcpClient* client, int interval)
        {
            StandIn.Get(client).liveCheckInterval = interval;
        }
    }

    /// <summary>
    /// ConnectionStatus is 1 when the client reached its device; the protocol is version 3; the
    /// stand-in device has no certificate, so CertificateInfo has 0 bytes.
    /// </summary>
    internal static unsafe class MarshalInterop_getInfo
    {
        public static int getInfo(rcpplus.RcpClient* client, ClientInfo info, long buffer, int length)
        {
            switch (info)
            {
                case ClientInfo.ConnectionStatus: return StandIn.Connected(StandIn.Get(client)) ? 1 : 0;
                case ClientInfo.ProtocolVersion: return 3;
                case ClientInfo.CertificateInfo: return 0;
            }
            return -1;
        }
    }

    /// <summary>
    /// The device takes the video connection and answers it; having no video source, it sends no
    /// RTP packets to the receivers.
    /// </summary>
    internal static unsafe class MarshalInterop_connectVideo
    {
        public static void connectVideo(rcpplus.RtpStreamer* streamer, int timeout, ushort flags, byte coder,
            uint transmitChannels, uint receiveChannels, long callback, long key)
        {
            StandIn.Client c = StandIn.Get(&streamer->client);
            int status;
            StandIn.Device d = StandIn.Connect(c, timeout, out status);
            string video = string.Format("coder {0}, flags {1}, transmit {2}, receive {3}", coder, (ConnectFlags)flags,
                (ConnectChannels)transmitChannels, (ConnectChannels)receiveChannels);
            if (d != null) lock (StandIn.Sync) c.video = video;
            StandIn.Write(string.Format("RCP+ video connection to {0}: {1} -> {2}", c.host ?? "(invalid address)", video,
                d == null ? "error 0x" + status.ToString("X") : "ok"), d == null);
            StandIn.Deliver(callback, key, 0, (byte)(d == null ? MessageAction.ClientError : MessageAction.Reply), status, 0,
                c.clientId, c.num, c.sessionId, new byte[0]);
        }
    }

    internal static unsafe class MarshalInterop_setVideoTimeout
    {
        public static void setVideoTimeout(rcpplus.RtpStreamer* streamer, int timeout)
        {
            StandIn.Get(&streamer->client).videoTimeout = timeout;
        }
    }

    internal static unsafe class MarshalInterop_disconnectVideo
    {
        public static void disconnectVideo(rcpplus.RtpStreamer* streamer)
        {
            StandIn.Client c = StandIn.Get(&streamer->client);
            lock (StandIn.Sync)
            {
                if (c.video == null) return;
                c.video = null;
            }
            StandIn.Write("RCP+ video connection to " + c.host + " ended", false);
        }
    }

    internal static unsafe class MarshalInterop_subscribeReceiverCallback
    {
        public static long subscribeReceiverCallback(rcpplus.RtpStreamer* streamer, bool raw, long callback, long key)
        {
            StandIn.Client c = StandIn.Get(&streamer->client);
            lock (StandIn.Sync) c.receivers.Add(new StandIn.Subscription { callback = callback, key = key, raw = raw });
            return key;
        }
    }

    /// <summary>A key of 0 removes every receiver of that kind (raw or not).</summary>
    internal static unsafe class MarshalInterop_unsubscribeReceiverCallback
    {
        public static void unsubscribeReceiverCallback(rcpplus.RtpStreamer* streamer, bool raw, long callback, long key)
        {
            StandIn.Client c = StandIn.Get(&streamer->client);
            lock (StandIn.Sync) c.receivers.RemoveAll(s => s.raw == raw && (key == 0 || s.key == key) && (callback == 0 || s.callback == callback));
        }
    }
}
