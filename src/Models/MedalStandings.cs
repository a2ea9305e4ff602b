/*
 * Maps the MedalsTable wrapper element, whose MedalLine children XmlSerializer collects into one
 * list.
 */
using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    public class MedalStandings
    {
        [XmlArray("MedalsTable")]
        [XmlArrayItem("MedalLine")]
        public List<MedalLine> MedalsTable { get; set; }
    }
}
