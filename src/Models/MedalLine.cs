using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One country of the medals table; the attributes stay strings and FeederService parses them.
    /// </summary>
    public class MedalLine
    {
        [XmlAttribute]
        public string SortRankTotal { get; set; }

        [XmlAttribute]
        public string Organisation { get; set; }

        [XmlElement("Description")]
        public List<Description> Description { get; set; }

        [XmlElement("MedalNumber")]
        public List<MedalNumber> MedalNumber { get; set; }
    }
}
