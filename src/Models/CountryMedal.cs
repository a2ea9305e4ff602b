namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One country's line of the medal standings, as FeederService reads it from the feed.
    /// </summary>
    public class CountryMedal
    {
        public int Rank { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        public int Gold { get; set; }
        public int Silver { get; set; }
        public int Bronze { get; set; }
        public int Total { get; set; }
        public int TotalCalculated { get; set; }
    }
}
