/*
 * Pins the exact data pool text that GraphicsService builds from a medal grid. The text comes in
 * the English MEDAL_TABLE form from GetJALRINEXDataPool and the French MEDAILLES form from
 * GetDorroNiaDataPool.
 */
using Olympics_Medal_Standings.Services;

namespace Olympics_Medal_Standings.Tests
{
    public class GraphicsServiceTests
    {
        [Fact]
        public void DataPool_HidesBlankRows_WhichCountTowardTheResultCount_InBothLanguages()
        {
            var service = new GraphicsService();
            // The second row has an empty code and null cells, which makes it a blank row.
            var grid = Feed.Grid(7,
                new object[] { 1, "USA", "United States", 3, 2, 1, 6 },
                new object[] { null, "", null, null, null, null, null },
                new object[] { 2, "CAN", "Canada", 1, 1, 1, 3 },
                new object[] { 3, "GBR", "Great Britain", 1, 0, 0, 1 });

            // With a result count of 3, the blank row fills the second place as {ROW_ON=0;} and
            // the fourth row, GBR, is left out. Entries end in a comma and CRLF, except the last.
            Assert.Equal("MEDAL_TABLE[1-10]={\r\n" +
                "{ROW_ON=1;RANK=1;TRICODE=USA;COUNTRY=United States;GOLD=3;SILVER=2;BRONZE=1;TOTAL=6;},\r\n" +
                "{ROW_ON=0;},\r\n" +
                "{ROW_ON=1;RANK=2;TRICODE=CAN;COUNTRY=Canada;GOLD=1;SILVER=1;BRONZE=1;TOTAL=3;}\r\n};",
                service.GetJALRINEXDataPool(grid, 3));
            Assert.Equal("MEDAILLES[0-9]={\r\n" +
                "{LIGNE_ON=1;RANG=1;DRAPEAU_TRICODE=USA;OR=3;ARGENT=2;BRONZE=1;TOTAL=6;},\r\n" +
                "{LIGNE_ON=0;},\r\n" +
                "{LIGNE_ON=1;RANG=2;DRAPEAU_TRICODE=CAN;OR=1;ARGENT=1;BRONZE=1;TOTAL=3;}\r\n};",
                service.GetDorroNiaDataPool(grid, 3));
        }

        [Fact]
        public void DataPool_WritesTheEmptyCellsOfAFilledRowAsEmptyValues_InBothLanguages()
        {
            var service = new GraphicsService();
            // Null cells in a row that has a code are written as empty values, as in COUNTRY= and
            // SILVER=.
            var grid = Feed.Grid(7, new object[] { 2, "AIN", null, 1, null, 1, 2 });

            Assert.Equal("MEDAL_TABLE[1-10]={\r\n{ROW_ON=1;RANK=2;TRICODE=AIN;COUNTRY=;GOLD=1;SILVER=;BRONZE=1;TOTAL=2;}\r\n};",
                service.GetJALRINEXDataPool(grid, 1));
            Assert.Equal("MEDAILLES[0-9]={\r\n{LIGNE_ON=1;RANG=2;DRAPEAU_TRICODE=AIN;OR=1;ARGENT=;BRONZE=1;TOTAL=2;}\r\n};",
                service.GetDorroNiaDataPool(grid, 1));
        }
    }
}
