/*
 * Maps a Competition element's repeated MedalStandings children for XmlSerializer, with no wrapper
 * element.
 */
using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    public class Competition
    {
        [XmlElement("MedalStandings")]
        public List<MedalStandings> MedalStandings { get; set; }
    }
}
