// Stand-in for the video SDK's DeviceConnector coclass (EvleDex.DeviceConnectorClass) and the device
// proxies it hands out, compiled into Interop.EvleDex on Linux in place of the ComImport declaration,
// which Mono can't create (no COM). Real devices are not rebuilt: a connect succeeds when the URL
// names a host that resolves (or, for file:// URLs, a file that exists) and fails otherwise, without
// talking to the device. The proxies of one host share one stand-in device (DeviceStandIn).
using System;
using System.Net.Security;
using System.Net.Sockets;

namespace EvleDex
{
    public class DeviceConnectorClass : DeviceConnector
    {
        public event _IDeviceConnectorEvents_ConnectResultEventHandler ConnectResult;

        public int DefaultTimeout { get; set; } = 10000;

        public bool EnablePing { get; set; } = true;

        /// <summary>
        /// Returns the connected proxy, or null when the URL names no reachable device.
        /// </summary>
        public IDeviceProxy Connect(string URL, string ProgID)
        {
            DeviceStandIn device = DeviceStandIn.Find(URL);
            return device == null ? null : new DeviceProxyStandIn(device, URL, ProgID, DefaultTimeout);
        }

        /// <summary>
        /// Reports the result through ConnectResult after the call has returned.
        /// </summary>
        public void ConnectAsync(string URL, string ProgID)
        {
            IDeviceProxy proxy = Connect(URL, ProgID);
            ConnectResultEnum result = proxy == null ? ConnectResultEnum.creConnectionUnavailable : ConnectResultEnum.creConnected;
            StandIn.Later(() => ConnectResult?.Invoke(result, URL, proxy));
        }

        public void CancelConnect(string URL)
        {
            throw StandIn.Absent();
        }
    }

    internal sealed class DeviceProxyStandIn : DeviceProxy, IDeviceInfo, IDeviceInfo3
    {
        private readonly DeviceStandIn device;
        private readonly int timeoutMs;
        private Certificates certificates;

        public DeviceProxyStandIn(DeviceStandIn device, string url, string progID, int timeoutMs)
        {
            this.device = device;
            this.timeoutMs = timeoutMs;
            URL = url;
            ProgID = progID;
        }

        public event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
        public event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;
        public event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        public event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;

        public ConnectResultEnum ConnectionState { get; private set; } = ConnectResultEnum.creConnected;
        public IDeviceInfo Info => this;
        public VideoInputs VideoInputs => device.VideoInputs;
        public VideoOutputs VideoOutputs => device.VideoOutputs;
        public IMediaDatabase MediaDatabase => device.MediaDatabase;
        public Relays Relays => device.Relays;
        public AudioInputs AudioInputs => device.AudioInputs;

        public void Disconnect()
        {
            ConnectionState = ConnectResultEnum.creConnectionTerminated;
            StandIn.Later(() => ConnectionStateChanged?.Invoke(this, ConnectResultEnum.creConnectionTerminated));
        }

        // The device's information: a stand-in device has no name of its own, so its name is its host.
        public string Name => device.Name;
        public string IPAddress => device.Address;
        public string URL { get; }
        public string ProgID { get; }

        /// <summary>
        /// The certificate that the host presents on a TLS connection to the URL's port (https
        /// only; 443 when none is given), read on first use; none when it can't be had.
        /// </summary>
        public Certificates Certificates
        {
            get
            {
                if (certificates == null)
                {
                    CertificatesStandIn found = new CertificatesStandIn();
                    Uri uri;
                    if (device.Address != null && Uri.TryCreate(URL, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttps)
                    {
                        try
                        {
                            using (TcpClient tcp = new TcpClient())
                            {
                                if (tcp.ConnectAsync(device.Address, uri.Port).Wait(timeoutMs))
                                    using (SslStream ssl = new SslStream(tcp.GetStream(), false, (s, c, chain, errors) => true))
                                    {
                                        ssl.ReadTimeout = ssl.WriteTimeout = timeoutMs;
                                        ssl.AuthenticateAsClient(uri.Host);
                                        found.Add(new CertificateStandIn(ssl.RemoteCertificate.GetRawCertData()));
                                    }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    certificates = found;
                }
                return certificates;
            }
        }

        int IDeviceProxy.DefaultTimeout { set => throw StandIn.Absent(); }
        AlarmInputs IDeviceProxy.AlarmInputs => throw StandIn.Absent();
        AudioOutputs IDeviceProxy.AudioOutputs => throw StandIn.Absent();
        object IDeviceProxy.CommandProcessor => throw StandIn.Absent();
        AlarmStateEnum IDeviceProxy.AlarmState => throw StandIn.Absent();
        object IDeviceProxy.GetInterface(string UUID) => throw StandIn.Absent();
        void IDeviceProxy.AcknowledgeAlarm() => throw StandIn.Absent();
        string IDeviceInfo.MacAddress => throw StandIn.Absent();
        DeviceTypeEnum IDeviceInfo.DeviceType => throw StandIn.Absent();
        DeviceSubtypeEnum IDeviceInfo.SubType => throw StandIn.Absent();
        string IDeviceInfo.Description => throw StandIn.Absent();
        bool IDeviceInfo.Audio => throw StandIn.Absent();
    }

    internal sealed class CertificatesStandIn : ListStandIn<Certificate>, Certificates
    {
    }

    internal sealed class CertificateStandIn : Certificate
    {
        public CertificateStandIn(byte[] buffer)
        {
            Buffer = buffer;
        }

        public byte[] Buffer { get; }
        public CertificateEncodingEnum Encoding => CertificateEncodingEnum.ceeX509_ASN;
        int ICertificate.BufferSize => throw StandIn.Absent();
    }
}
