/*
 * Holds a named test setting (a pattern type plus two pattern identifiers) and round-trips it
 * through XML with XmlSerializer. Serialize() renders the object to a string,
 * Serialize(directoryName) writes that string to a file, and Deserialize rebuilds an instance from
 * such a string. The element names come from the attributes, so PatternRandomId is stored as
 * PatternRandom.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Britetec.VidosLite.Viewer
{
    [XmlRoot(ElementName = "TestControl")]
    public class TestControl
    {
        /// <summary>
        /// These initialisers act as defaults: XmlSerializer builds objects through the
        /// parameterless constructor, so any element missing from the input leaves its value here.
        /// </summary>
        private string m_name = "";
        private TestPatternTypeEnum m_patternType = TestPatternTypeEnum.CTQ;
        private string m_patternRandomId = "";
        private string m_patternWellDefinedId = "";

        public TestControl()
        {
        }

        [XmlElement(ElementName = "Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlElement(ElementName = "PatternType")]
        public TestPatternTypeEnum PatternType
        {
            get { return m_patternType; }
            set { m_patternType = value; }
        }

        [XmlElement(ElementName = "PatternRandom")]
        public string PatternRandomId
        {
            get { return m_patternRandomId; }
            set { m_patternRandomId = value; }
        }

        [XmlElement(ElementName = "PatternWellDefined")]
        public string PatternWellDefinedId
        {
            get { return m_patternWellDefinedId; }
            set { m_patternWellDefinedId = value; }
        }

        public void Serialize(string directoryName)
        {
            // The file is TestControl.xml directly inside directoryName, and StreamWriter
            // overwrites an existing file.
            string   fileName = directoryName + @"\TestControl.xml";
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

        public static TestControl Deserialize(string str)
        {
            try
            {
                StringReader readStream = new StringReader(str);
                XmlSerializer deserializer = new XmlSerializer(typeof(TestControl));

                return (TestControl)deserializer.Deserialize(readStream);
            }
            catch
            {
                // Any failure, such as malformed XML or a different root element, returns null
                // instead of throwing, so callers must check for null.
                return null;
            }
        }
    }
}
