namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One head-to-head pairing: two sides, each with its country and result.
    /// </summary>
    public class TeamResult
    {
        public string Result1 { get; set; }
        public string Result2 { get; set; }
        public string CountryCode1 { get; set; }
        public string CountryCode2 { get; set; }
    }
}
