using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// A medal count of one Type ("TOT" is the one read); a missing attribute stays null.
    /// </summary>
    public class MedalNumber
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Gold { get; set; }

        [XmlAttribute]
        public string Silver { get; set; }

        [XmlAttribute]
        public string Bronze { get; set; }

        [XmlAttribute]
        public string Total { get; set; }
    }
}
