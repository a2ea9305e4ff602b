/*
 * Reads the OrganisationName attribute of a MedalLine's Description element.
 */
using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Models
{
    public class Description
    {
        [XmlAttribute]
        public string OrganisationName { get; set; }
    }
}
