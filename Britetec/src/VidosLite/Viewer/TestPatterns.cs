using System.IO;
using System.Xml.Serialization;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Building block of a test setup, stored like TestControl as XML, one file per item named
    /// "&lt;Class&gt;_&lt;Id&gt;.xml"; the Stimulator finds the class by the file name's first part.
    /// The element names are the file format.
    /// </summary>
    public abstract class TestItem
    {
        private string m_id = "";

        [XmlElement(ElementName = "Id")]
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public void Serialize(string directoryName)
        {
            string fileName = directoryName + @"\" + GetType().Name + "_" + Id + ".xml";
            StreamWriter writeStream = new StreamWriter(fileName);
            writeStream.WriteLine(Serialize());
            writeStream.Close();
        }

        public string Serialize()
        {
            StringWriter writeStream = new StringWriter();
            XmlSerializer writer = new XmlSerializer(this.GetType());
            writer.Serialize(writeStream, this);

            return writeStream.ToString();
        }

        /// <summary>
        /// Returns null when the text is no valid item of type T.
        /// </summary>
        protected static T Deserialize<T>(string str) where T : TestItem
        {
            try
            {
                StringReader readStream = new StringReader(str);
                XmlSerializer deserializer = new XmlSerializer(typeof(T));
                return (T)deserializer.Deserialize(readStream);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A video source: device url and proxy ProgID, and the video input (Line, -1: first) and
    /// encoder to use.
    /// </summary>
    [XmlRoot(ElementName = "TestSource")]
    public class TestSource : TestItem
    {
        [XmlElement(ElementName = "Url")]
        public string Url = "";
        [XmlElement(ElementName = "ProgId")]
        public string ProgId = "";
        [XmlElement(ElementName = "Line")]
        public int Line = 0;
        [XmlElement(ElementName = "Coder")]
        public int Coder = 0;

        public static TestSource Deserialize(string str) { return Deserialize<TestSource>(str); }
    }

    /// <summary>
    /// Sources that a tile shows one after the other, each for DwellTimeS seconds.
    /// </summary>
    [XmlRoot(ElementName = "TestSourceSalvo")]
    public class TestSourceSalvo : TestItem
    {
        [XmlArray(ElementName = "SourceIds")]
        public string[] SourceIds = new string[0];
        [XmlElement(ElementName = "DwellTimeS")]
        public int DwellTimeS = 10;

        public static TestSourceSalvo Deserialize(string str) { return Deserialize<TestSourceSalvo>(str); }
    }

    /// <summary>
    /// A layout of a line: Columns x Rows tiles plus Thumbnails.
    /// </summary>
    [XmlRoot(ElementName = "TestLayout")]
    public class TestLayout : TestItem
    {
        [XmlElement(ElementName = "Line")]
        public int Line = 0;
        [XmlElement(ElementName = "Columns")]
        public int Columns = 1;
        [XmlElement(ElementName = "Rows")]
        public int Rows = 1;
        [XmlElement(ElementName = "Thumbnails")]
        public int Thumbnails = 0;

        public static TestLayout Deserialize(string str) { return Deserialize<TestLayout>(str); }
    }

    /// <summary>
    /// A tile: line and coder (1-based).
    /// </summary>
    [XmlRoot(ElementName = "TestTile")]
    public class TestTile : TestItem
    {
        [XmlElement(ElementName = "Line")]
        public int Line = 0;
        [XmlElement(ElementName = "Coder")]
        public int Coder = 0;

        public static TestTile Deserialize(string str) { return Deserialize<TestTile>(str); }
    }

    /// <summary>
    /// A source salvo shown on one tile.
    /// </summary>
    [XmlRoot(ElementName = "TestPatternSingleTile")]
    public class TestPatternSingleTile : TestItem
    {
        [XmlElement(ElementName = "TileId")]
        public string TileId = "";
        [XmlElement(ElementName = "SourceSalvoId")]
        public string SourceSalvoId = "";

        public static TestPatternSingleTile Deserialize(string str) { return Deserialize<TestPatternSingleTile>(str); }
    }

    /// <summary>
    /// A layout with a single tile pattern for each of its tiles.
    /// </summary>
    [XmlRoot(ElementName = "TestPatternMultipleTiles")]
    public class TestPatternMultipleTiles : TestItem
    {
        [XmlElement(ElementName = "LayoutId")]
        public string LayoutId = "";
        [XmlArray(ElementName = "PatternSingleTileIds")]
        public string[] PatternSingleTileIds = new string[0];

        public static TestPatternMultipleTiles Deserialize(string str) { return Deserialize<TestPatternMultipleTiles>(str); }
    }

    /// <summary>
    /// Layouts stepped through every DwellTimeS seconds, their tiles fed from source salvos picked
    /// at random.
    /// </summary>
    [XmlRoot(ElementName = "TestPatternRandom")]
    public class TestPatternRandom : TestItem
    {
        [XmlArray(ElementName = "LayoutIds")]
        public string[] LayoutIds = new string[0];
        [XmlArray(ElementName = "SourceSalvoIds")]
        public string[] SourceSalvoIds = new string[0];
        [XmlElement(ElementName = "DwellTimeS")]
        public int DwellTimeS = 30;

        public static TestPatternRandom Deserialize(string str) { return Deserialize<TestPatternRandom>(str); }
    }

    /// <summary>
    /// Multiple tile patterns stepped through in order, every DwellTimeS seconds.
    /// </summary>
    [XmlRoot(ElementName = "TestPatternWellDefined")]
    public class TestPatternWellDefined : TestItem
    {
        [XmlArray(ElementName = "PatternMultipleTilesIds")]
        public string[] PatternMultipleTilesIds = new string[0];
        [XmlElement(ElementName = "DwellTimeS")]
        public int DwellTimeS = 30;

        public static TestPatternWellDefined Deserialize(string str) { return Deserialize<TestPatternWellDefined>(str); }
    }
}
