/*
 * An XML-serializable record for one encoder of a viewer line in a CTQ test setup: its size and
 * rate divisors, resolution, frame rate and bit rate. It can produce a fixed-order key and a
 * readable text form, and round-trip to and from an XML string.
 */
using System.IO;
using System.Xml.Serialization;

namespace Britetec.VidosLite.Viewer
{
    [XmlRoot(ElementName = "TestVocsInfo")]
    public class CTQTestVocsInfo
    {
        public CTQTestVocsInfo(int line, int encoder, int sizeDivisor, int rateDivisor, int width, int height, int frameRateFps, int bitRateKbps)
        {
            Line = line;
            Encoder = encoder;
            SizeDivisor = sizeDivisor;
            RateDivisor = rateDivisor;
            Width = width;
            Height = height;
            FrameRateFps = frameRateFps;
            BitRateKbps = bitRateKbps;
        }

        /// <summary>
        /// XmlSerializer needs this constructor; every value starts at zero.
        /// </summary>
        public CTQTestVocsInfo()
        {
            Line = 0;
            Encoder = 0;
            SizeDivisor = 0;
            RateDivisor = 0;
            Width = 0;
            Height = 0;
            FrameRateFps = 0;
            BitRateKbps = 0;
        }

        [XmlElement(ElementName = "Line")]
        public int Line { get; set; }

        [XmlElement(ElementName = "Encoder")]
        public int Encoder { get; set; }

        [XmlElement(ElementName = "Width")]
        public int Width { get; set; }

        [XmlElement(ElementName = "Height")]
        public int Height { get; set; }

        [XmlElement(ElementName = "SizeDivisor")]
        public int SizeDivisor { get; set; }

        [XmlElement(ElementName = "RateDivisor")]
        public int RateDivisor { get; set; }

        [XmlElement(ElementName = "FrameRateFps")]
        public int FrameRateFps { get; set; }

        [XmlElement(ElementName = "BitRateKbps")]
        public int BitRateKbps { get; set; }

        public string ToKey()
        {
            return string.Format("{0:D2}{1:D2}{2:D2}{3:D2}{4:D4}{5:D4}{6:D2}{7:D6}", Line, Encoder, SizeDivisor, RateDivisor, Width, Height, FrameRateFps, BitRateKbps);
        }

        public override string ToString()
        {
            return string.Format("[vocs info, {0}.{1}, size/{2}, rate/{3}, {4}x{5}@{6}fps, {7}kbps]", Line, Encoder, SizeDivisor, RateDivisor, Width, Height, FrameRateFps, BitRateKbps);
        }

        public string Serialize()
        {
            StringWriter sw = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// Returns null on any failure, including a null or malformed string.
        /// </summary>
        public static CTQTestVocsInfo Deserialize(string str)
        {
            try
            {
                StringReader sr = new StringReader(str);
                XmlSerializer serializer = new XmlSerializer(typeof(CTQTestVocsInfo));
                return (CTQTestVocsInfo)serializer.Deserialize(sr);
            }
            catch
            {
                return null;
            }
        }
    }
}
