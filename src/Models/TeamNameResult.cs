namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One team's line of a team event's results.
    /// </summary>
    public class TeamNameResult
    {
        public int Rank { get; set; }
        public string Result { get; set; }
        public string TeamName { get; set; }
        public string CountryCode { get; set; }
    }
}
