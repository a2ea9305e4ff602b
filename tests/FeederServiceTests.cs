/*
 * Checks how FeederService chooses a delivery folder and a medal file under a feed directory, and
 * where it places Canada in what it returns. Each entry is read back as country code plus rank.
 * Feed.Write dates each delivery folder by minutesAgo, and that date decides which delivery counts
 * as newest.
 */
using Olympics_Medal_Standings.Services;

namespace Olympics_Medal_Standings.Tests
{
    public class FeederServiceTests
    {
        private const string MedalFile = "*DT_MEDALS*.xml";
        private readonly FeederService feeder = new FeederService();

        private string[] Codes(string feed, int numberOfResults = 10)
        {
            return feeder.GetCountryMedalsFromBroadcastDataFeed(feed, MedalFile, numberOfResults).Select(m => $"{m.CountryCode}{m.Rank}").ToArray();
        }

        [Fact]
        public void DeliveryFolder_IsTheNewestWithAMatchingFile_ElseTheOneBefore_AndItsGreatestFileName()
        {
            var feed = Feed.NewFolder();
            Feed.Write(feed, "D1", "OG_DT_MEDALS_1.xml", Feed.Medals("1|USA|United States|1|0|0|1"), minutesAgo: 20);
            Feed.Write(feed, "D1", "OG_DT_MEDALS_2.xml", Feed.Medals("1|CHN|China|1|0|0|1"), minutesAgo: 20);
            Feed.Write(feed, "D2", "OG_DT_RESULT_1.xml", "<OdfBody/>");
            // D2 is newer but has no medal file, so D1 is used. Of its two files, the greater name
            // _2 (China) is read, and Canada, absent from it, comes first with rank 0.
            Assert.Equal(new[] { "CAN0", "CHN1" }, Codes(feed));

            Feed.Write(feed, "D2", "OG_DT_MEDALS_1.xml", Feed.Medals("1|GBR|Great Britain|1|0|0|1"));
            // Once D2 holds a medal file, it is the newest match and replaces D1.
            Assert.Equal(new[] { "CAN0", "GBR1" }, Codes(feed));

            Feed.Write(feed, "D3", "OG_DT_RESULT_1.xml", "<OdfBody/>", minutesAgo: -5);
            Feed.Write(feed, "D4", "OG_DT_RESULT_1.xml", "<OdfBody/>", minutesAgo: -10);
            // D4 and D3 are dated into the future, so they are the newest and the one before;
            // neither holds a medal file, so nothing is returned, not even Canada.
            Assert.Empty(Codes(feed));
        }

        [Fact]
        public void Canada_IsAlwaysListed_TakingTheLastPlaceOfAFullList()
        {
            var feed = Feed.NewFolder();
            Feed.Write(feed, "D1", "OG_DT_MEDALS_1.xml", Feed.Medals(
                "1|USA|United States|3|0|0|3", "2|CHN|China|2|0|0|2", "3|GBR|Great Britain|1|0|0|1"));
            // With two places and Canada absent, Canada takes one place and only USA remains from
            // the file, with Canada listed first.
            Assert.Equal(new[] { "CAN0", "USA1" }, Codes(feed, 2));

            Feed.Write(feed, "D1", "OG_DT_MEDALS_2.xml", Feed.Medals(
                "1|USA|United States|3|0|0|3", "2|CHN|China|2|0|0|2", "3|CAN|Canada|1|0|0|1"));
            // Canada at rank 3, beyond the two places, takes the last place and keeps its own
            // rank.
            Assert.Equal(new[] { "USA1", "CAN3" }, Codes(feed, 2));

            // A feed directory that does not exist still yields Canada alone.
            Assert.Equal(new[] { "CAN0" }, Codes(Path.Combine(feed, "missing")));
        }
    }
}
