namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One athlete's line of an individual event's results.
    /// </summary>
    public class IndividualResult
    {
        public int Rank { get; set; }
        public string Result { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CountryCode { get; set; }
    }
}
