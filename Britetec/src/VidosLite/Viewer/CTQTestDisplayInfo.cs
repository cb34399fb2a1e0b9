using System.IO;
using System.Xml.Serialization;

namespace Britetec.VidosLite.Viewer
{
    [XmlRoot(ElementName = "TestDisplayInfo")]
    public class CTQTestDisplayInfo
    {
        /// <summary>
        /// Describes one display line for the test tool.
        /// </summary>
        public CTQTestDisplayInfo(int line, int width, int height, int displayRateHz, int renderRateHz)
        {
            Line = line;
            Width = width;
            Height = height;
            DisplayRateHz = displayRateHz;
            RenderRateHz = renderRateHz;
        }

        public CTQTestDisplayInfo()
        {
            Line = 0;
            Width = 0;
            Height = 0;
            DisplayRateHz = 0;
            RenderRateHz = 0;
        }

        [XmlElement(ElementName = "Line")]
        public int Line { get; set; }

        [XmlElement(ElementName = "Width")]
        public int Width { get; set; }

        [XmlElement(ElementName = "Height")]
        public int Height { get; set; }

        [XmlElement(ElementName = "DisplayRateHz")]
        public int DisplayRateHz { get; set; }

        [XmlElement(ElementName = "RenderRateHz")]
        public int RenderRateHz { get; set; }

        /// <summary>
        /// creates a represetative key value for this TestDisplayInfo
        /// Key = xxyyyyzzzzpprr where  xx = line, yyyy = Width, zzzz = Height, pp = Display Refresh Rate, rr = Render Refresh Rate
        /// result is formatted with leading padding of zero's to preserve length
        /// </summary>
        /// <returns>the key representing this setup info</returns>
        public string ToKey()
        {
            // Fixed-width fields: line 1, 1920x1080, 60 Hz display and 30 Hz render give
            // 01192010806030. Values wider than their field lengthen the key and break the fixed
            // layout.
            return string.Format("{0:D2}{1:D4}{2:D4}{3:D2}{4:D2}", Line, Width, Height, DisplayRateHz, RenderRateHz);
        }

        /// <summary>
        /// text representing this display info
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("[display info, {0}, {1}x{2}@{3}Hz, render rate {4}Hz]", Line, Width, Height, DisplayRateHz, RenderRateHz);
        }
        
        /// <summary>
        /// serializes the display info into an xml string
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
        /// <param name="str">xml string that represents a display info</param>
        /// <returns>instance of CTQTestDisplayInfo, or null on failure</returns>
        public static CTQTestDisplayInfo Deserialize(string str)
        {
            // Any parse error gives null instead of throwing.
            try
            {
                StringReader sr = new StringReader(str);
                XmlSerializer serializer = new XmlSerializer(typeof(CTQTestDisplayInfo));
                return (CTQTestDisplayInfo)serializer.Deserialize(sr);
            }
            catch
            {
                return null;
            }
        }
    }
}
