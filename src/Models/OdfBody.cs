using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// Root of an ODF DT_MEDALS file, as XmlSerializer maps it; what the code does not read is
    /// left out and ignored.
    /// </summary>
    [XmlRoot("OdfBody")]
    public class OdfBody
    {
        [XmlElement("Competition")]
        public List<Competition> Competition { get; set; }
    }
}
