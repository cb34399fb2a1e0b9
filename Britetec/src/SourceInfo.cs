/*
 * Describes one video source and derives the strings other code needs from it. Setting Url,
 * Encoder, EncoderLine or either ONVIF field recomputes Hash. The hash is built from the host and
 * port plus either the ONVIF transport and profile token or the line and coder. MD5 is used until
 * it throws once, after which every hash in the process is SHA-1. GetParameters turns flags and
 * view settings into name/value pairs, and GetUrlWithParameters appends them after spaces, which
 * GetHostWithPort cuts off again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Britetec
{
    public class DeviceProxyInfo
    {
        /// <summary>
        /// Starts with an empty ProxyType and null maps, so readers must check Encoders and
        /// VideoProfileTokens for null.
        /// </summary>
        public DeviceProxyInfo()
        {
            ProxyType = "";
            Encoders = null;
            VideoProfileTokens = null;
        }

        public string ProxyType
        {
            get;
            set;
        }

        public SortedDictionary<int, List<int>> Encoders
        {
            get;
            set;
        }

        public SortedDictionary<int, SortedDictionary<int, string>> VideoProfileTokens
        {
            get;
            set;
        }
    }

    public class SourceInfo
    {
        #region Member variables

        private string m_url = "";
        private int m_encoder = 1;
        private int m_encoderLine = 1;
        private string m_onvifTransportProtocol = "";
        private string m_onvifProfileToken = "";

        public string MitaLiaConnectProgID = "";

        public int ViewType = 0; //0 = none, 1 = fisheye, 2 = PTZ
        /// <summary>
        /// Fisheye view uses CenterX, CenterY and Scale; PTZ view uses Pan, Tilt and Scale.
        /// GetParameters emits them only when they differ from 0.5/0.5/1 or 0/0/1. Scale starts at
        /// 0, so a fresh source with either view type already emits them.
        /// </summary>
        public double CenterX = 0.0;
        public double CenterY = 0.0;
        public double Pan = 0.0;
        public double Tilt = 0.0;
        public double Scale = 0.0;
        /// <summary>
        /// Values of 0 and below mean no preset; only positive values reach GetParameters.
        /// </summary>
        public int Preset = -1;

        public EvleDex.IDataStream VideoDataStream = null;
        public EvleDex.IDataStream AudioDataStream = null;
        public bool AllowAudio = false;
        public bool MetadataOverlayEnabled = false;
        /// <summary>
        /// A bit set read by GetParameters, which lists the bits it tests.
        /// </summary>
        public int Flags = 0;

        /// <summary>
        /// Empty until one of the five hashed setters runs.
        /// </summary>
        private string m_hash = "";
        private Object m_proxyInfoMutex = new Object();
        private DeviceProxyInfo m_proxyInfo = null;

        #endregion

        #region Properties

        public string Url
        {
            get
            {
                return m_url;
            }
            set
            {
                // Every hashed setter recomputes Hash from all fields, so the final hash does not
                // depend on the order in which they are set. Url must not be null, since
                // GetHostWithPort calls ToLower on it.
                m_url = value;
                UpdateHash();
            }
        }

        public int Encoder
        {
            get
            {
                return m_encoder;
            }
            set
            {
                m_encoder = value;
                UpdateHash();
            }
        }

        public int EncoderLine
        {
            get
            {
                return m_encoderLine;
            }
            set
            {
                m_encoderLine = value;
                UpdateHash();
            }
        }

        public string OnvifTransportProtocol
        {
            get
            {
                return m_onvifTransportProtocol;
            }
            set
            {
                m_onvifTransportProtocol = value;
                UpdateHash();
            }
        }

        public string OnvifProfileToken
        {
            get
            {
                return m_onvifProfileToken;
            }
            set
            {
                m_onvifProfileToken = value;
                UpdateHash();
            }
        }

        public string HostWithPort
        {
            get
            {
                return GetHostWithPort(m_url);
            }
        }

        public static string GetHostWithPort(string url)
        {
            // Tested before any stripping; any URL starting with rtsp in any case, which includes
            // rtsps, keeps its path below.
            bool rtsp = (url.ToLower().IndexOf("rtsp") == 0);
            //Remove the onvif device service path
            string result = url.Replace("/onvif/device_service", "");

            //Remove scheme
            int posT = result.IndexOf("://");
            if (posT >= 0)
                result = result.Substring(posT + 3);

            //remove credentials 
            int credPost = result.IndexOf("@");
            if (credPost >= 0)
                result = result.Substring(credPost + 1);

            if (!rtsp)
            {
                //remove directory part
                int posD = result.IndexOf("/");
                if (posD >= 0)
                    result = result.Substring(0, posD);
            }

            //To support unexpected space after host with port.
            int posSpace = result.IndexOf(" ");
            if (posSpace >= 0)
                result = result.Substring(0, posSpace);

            return result;
        }

        public string Hash
        {
            get
            {
                return m_hash;
            }
        }

        private void UpdateHash()
        {
            // A non-empty profile token selects the ONVIF form. Otherwise the line and coder
            // identify the stream, so the same host with different coders gets different hashes.
            if(OnvifProfileToken != "")
                m_hash = CalcHash(HostWithPort, OnvifTransportProtocol, OnvifProfileToken);
            else
                m_hash = CalcHash(HostWithPort, EncoderLine, Encoder);
        }

        public static string CalcHash(string hostWithPort, string onvifTransportProtocol, string onvifProfileToken)
        {
            // An empty MD5 result means MD5 has just failed, so SHA-1 is used instead. Hashes made
            // before and after that switch differ for the same input (32 against 40 hex
            // characters).
            if (s_md5HashSupported)
            {
                string md5Hash = CalcHashMD5(hostWithPort, onvifTransportProtocol, onvifProfileToken);
                if(md5Hash != "")
                    return md5Hash;
            }

            return CalcHashSHA1(hostWithPort, onvifTransportProtocol, onvifProfileToken);
        }

        public static string CalcHash(string hostWithPort, int encoderLine, int encoder)
        {
            if (s_md5HashSupported)
            {
                string md5Hash = CalcHashMD5(hostWithPort, encoderLine, encoder);
                if (md5Hash != "")
                    return md5Hash;
            }

            return CalcHashSHA1(hostWithPort, encoderLine, encoder);
        }

        private static string CalcHashSHA1(string hostWithPort, string onvifTransportProtocol, string onvifProfileToken)
        {
            var crypt = System.Security.Cryptography.SHA1.Create();
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Format("{0}_{1}_{2}", hostWithPort, onvifTransportProtocol, onvifProfileToken));
            crypt.ComputeHash(bytes);

            StringBuilder sb = new StringBuilder();
            // Lowercase hex, two characters per byte.
            for (int i = 0; i < crypt.Hash.Length; i++)
                sb.Append(crypt.Hash[i].ToString("x2"));

            return sb.ToString();
        }

        private static string CalcHashSHA1(string hostWithPort, int encoderLine, int encoder)
        {
            var crypt = System.Security.Cryptography.SHA1.Create();
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Format("{0}_{1}_{2}", hostWithPort, System.Math.Max(1, encoderLine), System.Math.Max(1, encoder)));
            crypt.ComputeHash(bytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < crypt.Hash.Length; i++)
                sb.Append(crypt.Hash[i].ToString("x2"));

            return sb.ToString();
        }

        /// <summary>
        /// Static and shared by all instances; it becomes false the first time MD5 throws, and
        /// nothing here sets it back to true.
        /// </summary>
        private static bool s_md5HashSupported = true;
        private static string CalcHashMD5(string hostWithPort, string onvifTransportProtocol, string onvifProfileToken)
        {
            if (!s_md5HashSupported)
                return "";

            try
            {
                var crypt = System.Security.Cryptography.MD5.Create();
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Format("{0}_{1}_{2}", hostWithPort, onvifTransportProtocol, onvifProfileToken));
                crypt.ComputeHash(bytes);

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < crypt.Hash.Length; i++)
                    sb.Append(crypt.Hash[i].ToString("x2"));

                return sb.ToString();
            }
            catch
            {
                // Any exception from MD5 disables it for the rest of the process, and the caller
                // falls back to SHA-1.
                s_md5HashSupported = false;
                return "";
            }
        }

        private static string CalcHashMD5(string hostWithPort, int encoderLine, int encoder)
        {
            if (!s_md5HashSupported)
                return "";

            try
            {
                var crypt = System.Security.Cryptography.MD5.Create();
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Format("{0}_{1}_{2}", hostWithPort, System.Math.Max(1, encoderLine), System.Math.Max(1, encoder)));
                crypt.ComputeHash(bytes);

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < crypt.Hash.Length; i++)
                    sb.Append(crypt.Hash[i].ToString("x2"));

                return sb.ToString();
            }
            catch
            {
                s_md5HashSupported = false;
                return "";
            }
        }

        /// <summary>
        /// Builds parameters in a fixed order: type; then either the ONVIF token and transport, or
        /// line, coder, protocol and multicast; then audio, preset and view settings.
        /// </summary>
        public List<Tuple<string, string>> GetParameters()
        {
            List<Tuple<string, string>> parameters = new List<Tuple<string, string>>();

            // For example, 'GCA.X.DeviceProxy' becomes type 'X'.
            if (MitaLiaConnectProgID != "")
                parameters.Add(new Tuple<string, string>("type", MitaLiaConnectProgID.Replace("GCA.", "").Replace(".DeviceProxy", "")));

            if (OnvifProfileToken != "")
            {
                parameters.Add(new Tuple<string, string>("onvifProfileToken", OnvifProfileToken));
                if (OnvifTransportProtocol != "")
                    parameters.Add(new Tuple<string, string>("onvifTransportProtocol", OnvifTransportProtocol));
            }
            else
            {
                // The protocol is tcp when bit 8 is set or the URL starts with http, unless bit
                // 131072 forces it off. Multicast is chosen when tcp is off and either bit 32 is
                // clear or bit 65536 is set. Examples: Flags 0 on an RTSP URL gives udp with
                // multicast true; Flags 32 gives udp with multicast false; Flags 32|65536 gives
                // udp with multicast true.
                bool httpFlag = (m_url.ToLower().IndexOf("http") == 0);
                bool udpFlag = ((Flags & 32) != 0);
                bool ipv4MulticastTriedFlag = ((Flags & 65536) != 0);
                bool tcpFlag = ((Flags & 8) != 0) || httpFlag;
                if ((Flags & 131072) != 0)
                    tcpFlag = false;
                bool multicastFlag = false;
                if (!tcpFlag)
                    if (!udpFlag || ipv4MulticastTriedFlag)
                        multicastFlag = true;

                parameters.Add(new Tuple<string, string>("line", this.EncoderLine.ToString()));
                parameters.Add(new Tuple<string, string>("coder", this.Encoder.ToString()));
                parameters.Add(new Tuple<string, string>("protocol", tcpFlag ? "tcp" : "udp"));
                parameters.Add(new Tuple<string, string>("multicast", multicastFlag ? "true" : "false"));
            }

            // Audio is requested when either the LeftPTZKey or the RightPTZKey encoder flag is
            // set.
            if (((Flags & (int)VidosLite.Viewer.EncoderFlagsEnum.LeftPTZKey) != 0) ||
                ((Flags & (int)VidosLite.Viewer.EncoderFlagsEnum.RightPTZKey) != 0))
                parameters.Add(new Tuple<string, string>("audio", "1"));

            if (this.Preset > 0)
                parameters.Add(new Tuple<string, string>("preset", this.Preset.ToString()));

            if (ViewType == 1 && (CenterX != 0.5 || CenterY != 0.5 || Scale != 1.0))
            {
                // {0:F6} formats with the current culture, so the decimal separator follows the
                // machine's regional settings.
                parameters.Add(new Tuple<string, string>("centerX", string.Format("{0:F6}", CenterX)));
                parameters.Add(new Tuple<string, string>("centerY", string.Format("{0:F6}", CenterY)));
                parameters.Add(new Tuple<string, string>("scale", string.Format("{0:F6}", Scale)));
            }
            else if (ViewType == 2 && (Pan != 0 || Tilt != 0 || Scale != 1))
            {
                parameters.Add(new Tuple<string, string>("pan", string.Format("{0:F6}", Pan)));
                parameters.Add(new Tuple<string, string>("tilt", string.Format("{0:F6}", Tilt)));
                parameters.Add(new Tuple<string, string>("scale", string.Format("{0:F6}", Scale)));
            }

            return parameters;
        }

        public static string GetUrlWithParameters(string url, List<Tuple<string,string>> parameters)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(url);
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                    sb.AppendFormat(" {0}={1}", parameter.Item1, parameter.Item2);
            }

            return sb.ToString();
        }

        /// <summary>
        /// The lock guards only the read and swap of the reference; once handed out, the
        /// DeviceProxyInfo and its dictionaries are not covered by it.
        /// </summary>
        public DeviceProxyInfo ProxyInfo
        {
            get
            {
                lock (m_proxyInfoMutex)
                {
                    return m_proxyInfo;
                }
            }

            set
            {
                lock(m_proxyInfoMutex)
                {
                    m_proxyInfo = value;
                }
            }
        }
        #endregion
    }
}
