namespace Olympics_Medal_Standings.Models
{
    /// <summary>
    /// One Canadian medallist: the medal (Result) and its order (Rank, gold first).
    /// </summary>
    public class WinnerResult
    {
        public int Rank { get; set; }
        public string Result { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CountryCode { get; set; }
        public string EventName { get; set; }
    }
}
