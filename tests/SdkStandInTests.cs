using System;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The program's video jobs, run over the video SDK's stand-in (stubs/EvleDex).
    /// </summary>
    public class SdkStandInTests
    {
        /// <summary>
        /// A self-signed certificate (CN=127.0.0.1, EC P-256, PKCS#12 without password) for a TLS
        /// server in place of the device's own web server.
        /// </summary>
        private const string LocalServerPfx =
            "MIIDfgIBAzCCA0gGCSqGSIb3DQEHAaCCAzkEggM1MIIDMTCCAicGCSqGSIb3DQEHBqCCAhgwggIUAgEAMIICDQYJKoZIhvcN" +
            "AQcBMBwGCiqGSIb3DQEMAQMwDgQIddLRM8dfE2MCAggAgIIB4LfGB0Nsvrhp1q1pEsuvZRkZWQ0J6cN2Izx3yQZaB+fvu0OZ" +
            "HRgW67gk9nZ82g+zX5jYA1TT2MimSlCD43ZqS935UQIX+V66za3ruUPjdmUmFGsDiyE7C5/JWaQwDNvAXLao3LU2G0moOVVz" +
            "147/z4ReNeZuVvcaEfBYBS9ZI+wUDoC9jrIfZsh2eB8nOSbFV6gTys4i9BDmuQ1DyOvo2p93WOR27Wv0yLQWhU6Xw1SwaU3q" +
            "Fv1hrlQhWwDCPfmmXmItWEJw0G3zh7osGXsTct1P5Apn8X4icqtW2VW9DQ9+hnAMkODGqcC1uh+mAcWnlixF3e4SBDI8Ax8b" +
            "uFVMDUym8Pf5g8sWEXkoGlYNzx9/GjWsvK9xE7UegeBWwBtawQ69nqXBkX7eGsRTYb30GFqDvoyZe2PU35aKvHnyOlJWzy3R" +
            "589DyTriHxyPSfNaJiTvVBxWycfaqjcW2QzNXLK+vc3q99wGiJGzIqFN6anLnssJdoi92s+g11cmm4JelXL1llN3DylzVsFk" +
            "PSqgfxyBwz1VArtUEpHWlnPloxTP773y4454jFEpovBIPCviAiAse+wGTYG+Woa0c9acVMLeSRE8ZKAA/62H4KgEAzt2Agzk" +
            "SUVPmnUcdtcZ/wwSzDCCAQIGCSqGSIb3DQEHAaCB9ASB8TCB7jCB6wYLKoZIhvcNAQwKAQKggbQwgbEwHAYKKoZIhvcNAQwB" +
            "AzAOBAgciXqWYet38QICCAAEgZBzbjw/dShWN3mUwM96RiAwpIXu4F6X8UFGJZR99JP/qJdGzUVS9LvyxOnUN+LubUvjsKiE" +
            "R9p6ZEes5Klkab7DUxtkAXWhc/DazuYF1GmjnamY9PsxWFzodFtd7kEgnfmkr+xFZKczlqEjsFzGFOFpw1prLrEaYsx48GFw" +
            "qoLQfhT0gYMtAtlz0UeP8PuEuioxJTAjBgkqhkiG9w0BCRUxFgQUFxI9yrBUap5wRQkwS7l57ehZHl8wLTAhMAkGBSsOAwIa" +
            "BQAEFGc1Sd/Ise4Si97varUeK/watU9lBAj0GQwOiaeEGA==";

        [Fact]
        public void ThermalOverloadTurnsLoadBalancingOff()
        {
            TemperatureRegulator regulator = new TemperatureRegulator(0);
            regulator.SetIFrameOnlyMode(true);
            bool enabled = new EvleDex.CoreClass().LoadBalancingConfiguration.Enabled;
            regulator.SetIFrameOnlyMode(false);
            regulator.Stop();

            Assert.False(enabled);
            Assert.True(new EvleDex.CoreClass().LoadBalancingConfiguration.Enabled);
        }

        [Fact]
        public void CertificateOfTheLocalWebServerIsExtracted()
        {
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(LocalServerPfx), "");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 443);
            listener.Start();
            try
            {
                Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (SslStream ssl = new SslStream(client.GetStream()))
                        ssl.AuthenticateAsServer(certificate);
                });
                string raw, sha1, sha256, info;

                Assert.True(CertificateExtractor.GetCertificate(out raw, out sha1, out sha256, out info));
                Assert.Equal(certificate.Thumbprint.ToLowerInvariant(), sha1);
                Assert.Contains("CN=127.0.0.1", info);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
