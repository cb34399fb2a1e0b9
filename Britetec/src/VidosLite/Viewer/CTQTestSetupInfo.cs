using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// setup info: consists of hardware, software version, cameo aspect ratio (usually ignoring any layout transforms) and mulliple display & vocs infos
    /// document root related to the query for all test setups in support of the BRITETEC+ CTQ tool
    /// the collections are exposed as arrays to the xml serializer
    /// </summary>
    [XmlRoot(ElementName = "TestSetupInfo")]
    public class CTQTestSetupInfo
    {
        private List<CTQTestDisplayInfo> m_testDisplayInfos = (new List<CTQTestDisplayInfo>());
        private List<CTQTestVocsInfo> m_testVocsInfos = new List<CTQTestVocsInfo>();

        /// <summary>
        /// setup info constructor
        /// </summary>
        /// <param name="model">model of this server</param>
        /// <param name="softwareVersion">software version of vidos</param>
        /// <param name="cameoAspectX">horizontal cameo aspect ratio (layout transform ignored)</param>
        /// <param name="cameoAspectY">vertical cameo aspect ratio (layout transform ignored)</param>
        /// <param name="renderingMode">software, hardware or passthrough rendering mode</param>
        public CTQTestSetupInfo(string model, string softwareVersion, int cameoAspectX, int cameoAspectY, RenderingModeType renderingMode)
        {
            // Spaces are removed from the model so it cannot add spaces to the key; a null model
            // throws here.
            Model = model.Replace(" ", "");
            SoftwareVersion = softwareVersion;
            CameoAspectX = cameoAspectX;
            CameoAspectY = cameoAspectY;
            RenderingMode = renderingMode;
        }

        /// <summary>
        /// empty constructor, required by the xml serializer
        /// </summary>
        public CTQTestSetupInfo()
        {
            Model = "";
            SoftwareVersion = "";
            CameoAspectX = 0;
            CameoAspectY = 0;
            RenderingMode = RenderingModeType.Default;
        }

        public void AddTestDisplayInfo(CTQTestDisplayInfo testDisplayInfo)
        {
            m_testDisplayInfos.Add(testDisplayInfo);
        }

        public void AddTestVocsInfo(CTQTestVocsInfo testVocsInfo)
        {
            m_testVocsInfos.Add(testVocsInfo);
        }

        [XmlElement(ElementName="Model")]
        public string Model { get; set; }

        [XmlElement(ElementName="SoftwareVersion")]
        public string SoftwareVersion { get; set; }

        [XmlElement(ElementName = "CameoAspectX")]
        public int CameoAspectX { get; set; }

        [XmlElement(ElementName = "CameoAspectY")]
        public int CameoAspectY { get; set; }

        [XmlElement(ElementName = "RenderingMode")]
        public RenderingModeType RenderingMode { get; set; }

        [XmlArray(ElementName = "TestDisplayInfos")]
        [XmlArrayItem(ElementName = "TestDisplayInfo")]
        public CTQTestDisplayInfo[] TestDisplayInfos
        {
            // Returns a copy, so changing the array does not change the setup; use the Add methods
            // instead.
            get { return m_testDisplayInfos.ToArray(); }
            set
            {
                // Null clears the list; any other array replaces it with a copy.
                if (value == null) m_testDisplayInfos.Clear();
                else m_testDisplayInfos = new List<CTQTestDisplayInfo>(value);
            }
        }

        [XmlArray(ElementName="TestVocsInfos")]
        [XmlArrayItem(ElementName="TestVocsInfo")]
        public CTQTestVocsInfo[] TestVocsInfos
        {
            get { return m_testVocsInfos.ToArray(); }
            set
            {
                if (value == null) m_testVocsInfos.Clear();
                else m_testVocsInfos = new List<CTQTestVocsInfo>(value);
            }
        }

        /// <summary>
        /// combines all the individual integrities into a hopefully unique key defining this setup
        /// </summary>
        /// <returns>string representing a single key for this setup</returns>
        public string ToKey()
        {
            StringBuilder sb = new StringBuilder();
            // The key is joined with underscores: model, software version, aspect ratio, rendering
            // mode, then each display key and each stream key in the order they were added.
            // Changing that order changes the key.
            sb.AppendFormat("{0}_{1}_{2}x{3}_{4}", Model, SoftwareVersion, CameoAspectX, CameoAspectY, RenderingMode.ToString());
            foreach (CTQTestDisplayInfo testDisplayInfo in m_testDisplayInfos) sb.AppendFormat("_{0}", testDisplayInfo.ToKey());
            foreach (CTQTestVocsInfo testVocsInfo in m_testVocsInfos) sb.AppendFormat("_{0}", testVocsInfo.ToKey());
            return sb.ToString();
        }

        /// <summary>
        /// text representation of this setup
        /// </summary>
        /// <returns>string text in a human readable format</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Shows UHD only if the first display is wider than 1920 pixels, and FHD otherwise,
            // including when there is no display.
            sb.AppendFormat("[setup info, {0}, {1}, {2} display(s), {3}, cameo aspect {4}:{5}, {6}]",
                Model, SoftwareVersion, m_testDisplayInfos.Count, (m_testDisplayInfos.Count > 0 && m_testDisplayInfos[0].Width > 1920) ? "UHD" : "FHD", CameoAspectX, CameoAspectY, RenderingMode.ToString());
            foreach (CTQTestDisplayInfo testDisplayInfo in m_testDisplayInfos) sb.AppendFormat(", {0}", testDisplayInfo.ToString());
            foreach (CTQTestVocsInfo testVocsInfo in m_testVocsInfos) sb.AppendFormat(", {0}", testVocsInfo.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// serializes the setup into an xml string
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            StringWriter sw = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// static deserializer
        /// </summary>
        /// <param name="str">xml string that represents a test setup</param>
        /// <returns>instance of CTQTestSetupInfo, or null on failure</returns>
        public static CTQTestSetupInfo Deserialize(string str)
        {
            // Any parse error gives null instead of throwing.
            try
            {
                StringReader sr = new StringReader(str);
                XmlSerializer serializer = new XmlSerializer(typeof(CTQTestSetupInfo));
                return (CTQTestSetupInfo)serializer.Deserialize(sr);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// query for encoding profiles, in support of the BRITETEC+ CTQ Tool
    /// </summary>
    [XmlRoot(ElementName = "TestRampInfo")]
    public class CTQTestRampInfo
    {
        /// <summary>
        /// query ramp constructor
        /// </summary>
        /// <param name="vocsActive">vocs on or off</param>
        /// <param name="codec">h.264 or HEVC</param>
        /// <param name="gopStructure">cbr or vbr</param>
        /// <param name="width">width in px</param>
        /// <param name="height">height in px</param>
        /// <param name="frameRateFps">frame rate in fps</param>
        /// <param name="bitRateKbps">bit rate in kbps</param>
        public CTQTestRampInfo(bool vocsActive, string codec, string gopStructure, int width, int height, int frameRateFps, int bitRateKbps)
        {
            VocsActive = vocsActive;
            Codec = codec;
            GopStructure = gopStructure;
            Width = width;
            Height = height;
            FrameRateFps = frameRateFps;
            BitRateKbps = bitRateKbps;
        }

        /// <summary>
        /// empty constructor, required by the xml serializer
        /// </summary>
        public CTQTestRampInfo()
        {
            VocsActive = false;
            Codec = "";
            GopStructure = "";
            Width = 0;
            Height = 0;
            FrameRateFps = 0;
            BitRateKbps = 0;
        }

        [XmlElement(ElementName = "VocsActive")]
        public bool VocsActive { get; set; }

        [XmlElement(ElementName = "Codec")]
        public string Codec { get; set; }

        [XmlElement(ElementName = "GopStructure")]
        public string GopStructure { get; set; }

        [XmlElement(ElementName = "Width")]
        public int Width { get; set; }

        [XmlElement(ElementName = "Height")]
        public int Height { get; set; }

        [XmlElement(ElementName = "FrameRateFps")]
        public int FrameRateFps { get; set; }

        [XmlElement(ElementName = "BitRateKbps")]
        public int BitRateKbps { get; set; }

        /// <summary>
        /// creates a represetative key value for this test ramp info
        /// Key = xyabbbbccccddeeeeee where x = vocs active, y = codec type, a = ramp gop structure type, b = ramp final width, c = ramp final height, d = ramp framerate, e = ramp bitrate  
        /// result is formatted with leading padding of zero's to preserve length
        /// </summary>
        /// <returns>the key representing this ramp info</returns>
        public string ToKey()
        {
            // The flag is written as True or False and codec and GOP text as given, so only the
            // numeric fields have a fixed width.
            return string.Format("{0}{1}{2}{3:D4}{4:D4}{5:D2}{6:D6}", VocsActive, Codec, GopStructure, Width, Height, FrameRateFps, BitRateKbps);
        }

        /// <summary>
        /// text representing this ramp info
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("[ramp info, vocs {0}, {1}, {2}, {3}x{4}@{5}fps, {6}kbps]", VocsActive ? "on" : "off", Codec, GopStructure, Width, Height, FrameRateFps, BitRateKbps);
        }

        /// <summary>
        /// serializes the ramp info into an xml string
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            StringWriter sw = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// static deserializer
        /// </summary>
        /// <param name="str">xml string that represents a ramp info</param>
        /// <returns>instance of CTQTestRampInfo, or null on failure</returns>
        public static CTQTestRampInfo Deserialize(string str)
        {
            // Any parse error gives null instead of throwing.
            try
            {
                StringReader sr = new StringReader(str);
                XmlSerializer serializer = new XmlSerializer(typeof(CTQTestRampInfo));
                return (CTQTestRampInfo)serializer.Deserialize(sr);
            }
            catch
            {
                return null;
            }
        }
    }
}
