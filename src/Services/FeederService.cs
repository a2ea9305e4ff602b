/*
 * Reads broadcast-feed XML files from a directory tree and turns them into display lists: medal
 * standings, individual results, team-name results, paired team results and Canadian medal
 * winners. Every public method first picks a subdirectory: the newest of the two most recently
 * written ones, unless it lacks a matching file. It then takes the matching file with the highest
 * name and parses it. Medal standings go through XmlSerializer into OdfBody and are trimmed to a
 * requested count that always keeps Canada. The other files are walked with LINQ to XML.
 * Discipline and sub-event names come back through out parameters, which start as empty strings.
 */
using Olympics_Medal_Standings.Models;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Olympics_Medal_Standings.Services
{
    /// <summary>
    /// Has no fields, so calls share no state, can run in any order, and each call reads the file
    /// system again.
    /// </summary>
    internal class FeederService
    {
        /// <summary>
        /// Returns an empty list if a subdirectory or file can't be found. A missing directory
        /// still goes through FilterCountryMedals, so it yields just a Canada placeholder.
        /// </summary>
        public IList<CountryMedal> GetCountryMedalsFromBroadcastDataFeed(string directory, string medalFile, int numberOfResults)
        {
            List<CountryMedal> countryMedals = new List<CountryMedal>();

            if (Directory.Exists(directory))
            {
                // Only the two subdirectories with the latest LastWriteTime are considered. Older
                // ones are never searched, even if they hold the file.
                var mostRecentDirectories = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.LastWriteTime).Take(2).ToArray();

                // With two candidates, the newest wins only if its tree holds a matching file.
                // Otherwise the second is taken without checking it. For example, newest A has no
                // file and B does, so B is used. If neither has one, B is used and the file lookup
                // below comes back null. Zero subdirectories gives null.
                var subDirectory = mostRecentDirectories.Length switch
                {
                    1 => mostRecentDirectories[0],
                    2 => mostRecentDirectories[0].GetFiles(medalFile, SearchOption.AllDirectories).Length > 0 ? mostRecentDirectories[0] : mostRecentDirectories[1],
                    _ => null,
                };

                if (subDirectory == null)
                {
                    // These early returns skip FilterCountryMedals, so no Canada placeholder is
                    // added in these cases.
                    return countryMedals;
                }

                // Picks the match whose name sorts highest under the default string comparer, not
                // the most recently written one, across all nested folders.
                var file = subDirectory.GetFiles(medalFile, SearchOption.AllDirectories).MaxBy(f => f.Name);
                if (file == null)
                {
                    return countryMedals;
                }

                //read the medal standings from the xml file
                var xmlSerializer = new XmlSerializer(typeof(OdfBody));
                using var reader = new XmlTextReader(file.FullName);
                // With a null resolver, the reader fetches no external entities or DTDs referenced
                // by the file.
                reader.XmlResolver = null;
                // A file that doesn't match the OdfBody shape makes Deserialize throw, and nothing
                // here catches it.
                var odfBody = (OdfBody)xmlSerializer.Deserialize(reader);
                reader.Close();

                // Only the first Competition and its first MedalStandings are read. SortRankTotal
                // must parse as an integer, or int.Parse throws when the query is enumerated.
                var medalStandings = odfBody.Competition[0].MedalStandings[0].MedalsTable.OrderBy(mt => int.Parse(mt.SortRankTotal));


                // Each country is paired with its "TOT" MedalNumber entry. A country without one
                // leaves medals null, and reading its counts would throw. Missing Gold, Silver or
                // Bronze become 0, but Total must be present. For example, Gold "3", Silver
                // absent, Bronze "2", Total "5" gives 3, 0, 2 and 5, with TotalCalculated copied
                // from Total.
                countryMedals.AddRange(medalStandings.Select(country => new
                {
                    country,
                    medals = country.MedalNumber.FirstOrDefault(mn => mn.Type == "TOT")
                }
                ).Select(a => new CountryMedal
                {
                    Rank = int.Parse(a.country.SortRankTotal),
                    CountryCode = a.country.Organisation,
                    Country = a.country.Description.FirstOrDefault().OrganisationName,
                    Gold = a.medals.Gold != null ? int.Parse(a.medals.Gold) : 0,
                    Silver = a.medals.Silver != null ? int.Parse(a.medals.Silver) : 0,
                    Bronze = a.medals.Bronze != null ? int.Parse(a.medals.Bronze) : 0,
                    Total = int.Parse(a.medals.Total),
                    TotalCalculated = int.Parse(a.medals.Total)
                }));
            }

            // Runs when the directory is missing or after a successful parse, so these results
            // always contain Canada.
            countryMedals = FilterCountryMedals(countryMedals, numberOfResults).ToList();

            return countryMedals;
        }

        /// <summary>
        /// Sorts, takes the first numberToDisplay entries, then makes sure Canada is present.
        /// Canada replaces the last entry if the list is full, or is appended if it isn't.
        /// </summary>
        private IEnumerable<CountryMedal> FilterCountryMedals(IEnumerable<CountryMedal> countryMedals, int numberToDisplay)
        {
            // Equal ranks are ordered by more golds, then silvers, then bronzes. For example, two
            // countries at rank 5 with 2 and 1 golds come out in that order.
            var sortedCountryMedals = countryMedals.OrderBy(x => x.Rank).ThenByDescending(x => x.Gold).ThenByDescending(x => x.Silver).ThenByDescending(x => x.Bronze).ToList();

            var filteredList = sortedCountryMedals.Take(numberToDisplay).ToList();

            // Canada is looked up in the full sorted list, not the cut-down one, so its real
            // standing is used even when it ranks below the cutoff.
            var canadaCountryMedal = sortedCountryMedals.FirstOrDefault(x => x.CountryCode == "CAN");

            if (canadaCountryMedal == null)
            {
                // This placeholder carries rank 0, so the final sort puts it ahead of every
                // positive rank.
                canadaCountryMedal = new CountryMedal
                {
                    Rank = 0,
                    CountryCode = "CAN",
                    Country = "Canada",
                    Gold = 0,
                    Silver = 0,
                    Bronze = 0,
                    Total = 0,
                    TotalCalculated = 0
                };
            }

            // For example, with numberToDisplay 10 and Canada at rank 14, ranks 1 to 9 stay, the
            // tenth is dropped and Canada is added, still giving 10 entries. With only 6 entries
            // and no Canada, the list grows to 7.
            if (!filteredList.Any(x => x.CountryCode == "CAN"))
            {
                //if Canada is not in the list and the list is full, remove the last one and add Canada
                if (filteredList.Count == numberToDisplay)
                {
                    filteredList.RemoveAt(numberToDisplay - 1);
                }

                filteredList.Add(canadaCountryMedal);
            }

            // Re-sorting places the added Canada entry by its own rank, at the end in the rank-14
            // example.
            return filteredList.OrderBy(x => x.Rank).ThenByDescending(x => x.Gold).ThenByDescending(x => x.Silver).ThenByDescending(x => x.Bronze);
        }

        /// <summary>
        /// Uses the same directory and file selection as the medal standings method. Then it reads
        /// the event names and one entry per Result element that has a Description.
        /// </summary>
        public IList<IndividualResult> GetIndividualResultsFromBroadcastDataFeed(string directory, string individualResultFile, int numberOfResults, out string disciplineName, out string subEventName)
        {
            IList<IndividualResult> individualResults = new List<IndividualResult>();
            // The out parameters are set before any return, as C# requires, so callers get empty
            // strings when nothing is found.
            disciplineName = string.Empty;
            subEventName = string.Empty;

            if (Directory.Exists(directory))
            {
                var mostRecentDirectories = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.LastWriteTime).Take(2).ToArray();

                var subDirectory = mostRecentDirectories.Length switch
                {
                    1 => mostRecentDirectories[0],
                    2 => mostRecentDirectories[0].GetFiles(individualResultFile, SearchOption.AllDirectories).Length > 0 ? mostRecentDirectories[0] : mostRecentDirectories[1],
                    _ => null,
                };

                if (subDirectory == null)
                {
                    return individualResults;
                }

                var file = subDirectory.GetFiles(individualResultFile, SearchOption.AllDirectories).MaxBy(f => f.Name);
                if (file == null)
                {
                    return individualResults;
                }

                //read the individual results from the xml file
                var doc = XDocument.Load(file.FullName);

                // The first SportDescription anywhere in the document supplies both names. An
                // absent attribute leaves its name empty.
                var sportDescription = doc.Descendants("SportDescription").FirstOrDefault();

                if (sportDescription != null)
                {
                    disciplineName = sportDescription.Attribute("DisciplineName")?.Value ?? string.Empty;
                    subEventName = sportDescription.Attribute("SubEventName")?.Value ?? string.Empty;
                }

                // Results are taken in document order, not sorted by rank.
                foreach (var resultElement in doc.Descendants("Result"))
                {
                    // The explicit cast turns a missing Rank attribute into null and then 0. A
                    // non-integer value throws FormatException.
                    var rank = (int?)resultElement.Attribute("Rank") ?? 0;
                    var result = resultElement.Attribute("Result")?.Value ?? string.Empty;

                    //descendants Description
                    var description = resultElement.Descendants("Description").FirstOrDefault();
                    // Results with no Description anywhere beneath them are skipped, so the list
                    // can be shorter than the number of Result elements.
                    if (description != null)
                    {
                        var firstName = description.Attribute("GivenName")?.Value ?? string.Empty;
                        var lastName = description.Attribute("FamilyName")?.Value ?? string.Empty;
                        var organisation = description.Attribute("Organisation")?.Value ?? string.Empty;

                        individualResults.Add(new IndividualResult
                        {
                            Rank = rank,
                            Result = result,
                            FirstName = firstName,
                            LastName = lastName,
                            CountryCode = organisation
                        });
                    }
                }
            }
            return individualResults;
        }

        /// <summary>
        /// Same selection steps as the other readers. It yields one team row per Result whose first
        /// Competitor has a direct Description and at least one Athlete.
        /// </summary>
        public IList<TeamNameResult> GetTeamNameResultsFromBroadcastDataFeed(string directory, string teamNameResultFile, int numberOfResults, 
            out string disciplineName, out string subEventName)
        {
            IList<TeamNameResult> teamNameResults = new List<TeamNameResult>();
            disciplineName = string.Empty;
            subEventName = string.Empty;
            if (Directory.Exists(directory))
            {
                var mostRecentDirectories = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.LastWriteTime).Take(2).ToArray();

                var subDirectory = mostRecentDirectories.Length switch
                {
                    1 => mostRecentDirectories[0],
                    2 => mostRecentDirectories[0].GetFiles(teamNameResultFile, SearchOption.AllDirectories).Length > 0 ? mostRecentDirectories[0] : mostRecentDirectories[1],
                    _ => null,
                };

                if (subDirectory == null)
                {
                    return teamNameResults;
                }

                var file = subDirectory.GetFiles(teamNameResultFile, SearchOption.AllDirectories).MaxBy(f => f.Name);
                if (file == null)
                {
                    return teamNameResults;
                }

                //read the team results from the xml file
                var doc = XDocument.Load(file.FullName);

                var sportDescription = doc.Descendants("SportDescription").FirstOrDefault();

                if (sportDescription != null)
                {
                    disciplineName = sportDescription.Attribute("DisciplineName")?.Value ?? string.Empty;
                    subEventName = sportDescription.Attribute("SubEventName")?.Value ?? string.Empty;
                }

                // Rank handling matches the individual reader: a missing Rank becomes 0.
                foreach (var resultElement in doc.Descendants("Result"))
                {
                    var rank = (int?)resultElement.Attribute("Rank") ?? 0;
                    var result = resultElement.Attribute("Result")?.Value ?? string.Empty;

                    //get each Competitor element
                    var competitor = resultElement.Descendants("Competitor").FirstOrDefault();
                    if (competitor != null)
                    {
                        //teamName
                        var description = competitor.Element("Description");

                        if (description != null)
                        {
                            var teamName = description.Attribute("TeamName")?.Value ?? string.Empty;

                            //athletes
                            var firstAthlete = competitor.Descendants("Athlete").Select(a => a.Element("Description")).FirstOrDefault();
                            if (firstAthlete != null)
                            {
                                var organisation = firstAthlete.Attribute("Organisation")?.Value ?? string.Empty;

                                teamNameResults.Add(new TeamNameResult
                                {
                                    Rank = rank,
                                    Result = result,
                                    TeamName = teamName,
                                    CountryCode = organisation
                                });
                            }
                        }
                    }
                }
            }
            return teamNameResults;
        }

        /// <summary>
        /// Same selection steps as the other readers. Result elements are then read two at a time
        /// to build one row per pair. Rank is not read.
        /// </summary>
        public IList<TeamResult> GetTeamResultsFromBroadcastDataFeed(string directory, string teamResultFile, int numberOfResults, out string disciplineName, out string subEventName)
        {
            IList<TeamResult> teamResults = new List<TeamResult>();
            disciplineName = string.Empty;
            subEventName = string.Empty;

            if (Directory.Exists(directory))
            {
                var mostRecentDirectories = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.LastWriteTime).Take(2).ToArray();

                var subDirectory = mostRecentDirectories.Length switch
                {
                    1 => mostRecentDirectories[0],
                    2 => mostRecentDirectories[0].GetFiles(teamResultFile, SearchOption.AllDirectories).Length > 0 ? mostRecentDirectories[0] : mostRecentDirectories[1],
                    _ => null,
                };

                if (subDirectory == null)
                {
                    return teamResults;
                }

                var file = subDirectory.GetFiles(teamResultFile, SearchOption.AllDirectories).MaxBy(f => f.Name);
                if (file == null)
                {
                    return teamResults;
                }

                //read the team results from the xml file
                var doc = XDocument.Load(file.FullName);

                var sportDescription = doc.Descendants("SportDescription").FirstOrDefault();

                if (sportDescription != null)
                {
                    disciplineName = sportDescription.Attribute("DisciplineName")?.Value ?? string.Empty;
                    subEventName = sportDescription.Attribute("SubEventName")?.Value ?? string.Empty;
                }

                // The results are loaded into a list so that they can be indexed in pairs.
                var results = doc.Descendants("Result").ToList();
                //step through the results (they are listed in two groups - results[n] and results[n+1])
                for (int i = 0; i < results.Count; i += 2)
                {
                    var result1 = results[i].Attribute("Result")?.Value ?? string.Empty;

                    // The country code is read from the first Description under the result that
                    // names an Organisation: the athlete's, as a team's own Description names none.
                    var organisation1 = results[i].Descendants("Description").FirstOrDefault(d => d.Attribute("Organisation") != null)?.Attribute("Organisation")?.Value ?? string.Empty;

                    // These stay empty when the last Result has no partner.
                    var result2 = string.Empty;
                    var organisation2 = string.Empty;

                    // With an odd count, for example 5 results, the pairs are (0,1) and (2,3), and
                    // 4 is paired with empty values.
                    if (i + 1 < results.Count)
                    {
                        result2 = results[i + 1].Attribute("Result")?.Value ?? string.Empty;
                        organisation2 = results[i + 1].Descendants("Description").FirstOrDefault(d => d.Attribute("Organisation") != null)?.Attribute("Organisation")?.Value ?? string.Empty;
                    }

                    teamResults.Add(new TeamResult
                    {
                        Result1 = result1,
                        Result2 = result2,
                        CountryCode1 = organisation1,
                        CountryCode2 = organisation2,
                    });
                }
            }

            return teamResults;
        }

        /// <summary>
        /// Same selection steps as the other readers. It returns one row for each Canadian
        /// individual medallist and for each athlete of a Canadian team, tagged with the event name
        /// and medal.
        /// </summary>
        public IList<WinnerResult> GetMedalWinnersFromBroadcastDataFeed(string directory, string medalWinnersFile, int numberOfResults, out string disciplineName)
        {
            IList<WinnerResult> medalWinners = new List<WinnerResult>();
            disciplineName = string.Empty;

            if (Directory.Exists(directory))
            {
                var mostRecentDirectories = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.LastWriteTime).Take(2).ToArray();

                var subDirectory = mostRecentDirectories.Length switch
                {
                    1 => mostRecentDirectories[0],
                    2 => mostRecentDirectories[0].GetFiles(medalWinnersFile, SearchOption.AllDirectories).Length > 0 ? mostRecentDirectories[0] : mostRecentDirectories[1],
                    _ => null,
                };

                if (subDirectory == null)
                {
                    return medalWinners;
                }

                var file = subDirectory.GetFiles(medalWinnersFile, SearchOption.AllDirectories).MaxBy(f => f.Name);
                if (file == null)
                {
                    return medalWinners;
                }

                //read the medal winners from the xml file
                var doc = XDocument.Load(file.FullName);

                // The out name is only the first three characters of the first Discipline's Code.
                // For example, "ABCDEF" becomes "ABC", a shorter code is kept whole, and a missing
                // one is empty.
                var discipline = doc.Descendants("Discipline").FirstOrDefault();

                if (discipline != null)
                {
                    var code = discipline.Attribute("Code")?.Value ?? string.Empty;
                    disciplineName = new string(code.Take(3).ToArray());
                }

                // Each Event supplies the event name for every medal row found beneath it.
                foreach (var eventElement in doc.Descendants("Event"))
                {
                    var eventName = eventElement.Attribute("EventName")?.Value ?? string.Empty;

                    foreach (var medalElement in eventElement.Descendants("Medal"))
                    {
                        //get only results for Canada
                        foreach (var competitor in medalElement.Descendants("Competitor").Where(c => c.Attribute("Organisation")?.Value == "CAN"))
                        {
                            // A TeamName on the competitor's first Description marks a team. Each
                            // team athlete then becomes a separate row sharing the same medal and
                            // event.
                            if (competitor.Descendants("Description").FirstOrDefault()?.Attribute("TeamName")?.Value != null)
                            {
                                foreach (var athleteElement in competitor.Descendants("Athlete"))
                                {
                                    //descendants Description
                                    var description = athleteElement.Descendants("Description").FirstOrDefault();
                                    // Athletes with no Description are left out, so a team can
                                    // produce fewer rows than it has athletes.
                                    if (description != null)
                                    {
                                        var firstName = description.Attribute("GivenName")?.Value ?? string.Empty;
                                        var lastName = description.Attribute("FamilyName")?.Value ?? string.Empty;
                                        var organisation = description.Attribute("Organisation")?.Value ?? string.Empty;
                                        // For example, "ME_GOLD" becomes "GOLD", and GetMedalRank
                                        // turns it into 1. A missing Code gives an empty medal and
                                        // rank 0 through the null-conditional chain.
                                        var medal = medalElement.Attribute("Code")?.Value.Replace("ME_", string.Empty) ?? string.Empty;

                                        medalWinners.Add(new WinnerResult
                                        {
                                            Rank = GetMedalRank(medal),
                                            Result = medal,
                                            FirstName = firstName,
                                            LastName = lastName,
                                            CountryCode = organisation,
                                            EventName = eventName
                                        });
                                    }
                                }
                            }
                            else
                            {
                                //descendants Description
                                var description = competitor.Descendants("Description").FirstOrDefault();
                                // Individual medallists take their names and country from the
                                // Competitor's first Description. The Organisation here is read
                                // again from that Description, not from the Competitor.
                                if (description != null)
                                {
                                    var firstName = description.Attribute("GivenName")?.Value ?? string.Empty;
                                    var lastName = description.Attribute("FamilyName")?.Value ?? string.Empty;
                                    var organisation = description.Attribute("Organisation")?.Value ?? string.Empty;
                                    var medal = medalElement.Attribute("Code")?.Value.Replace("ME_", string.Empty) ?? string.Empty;

                                    medalWinners.Add(new WinnerResult
                                    {
                                        Rank = GetMedalRank(medal),
                                        Result = medal,
                                        FirstName = firstName,
                                        LastName = lastName,
                                        CountryCode = organisation,
                                        EventName = eventName
                                    });
                                }
                            }
                        }
                    }
                }
            }

            return medalWinners;
        }

        /// <summary>
        /// Matches are exact and case-sensitive, so "Gold", an empty code or any other value maps
        /// to 0.
        /// </summary>
        private int GetMedalRank(string medalCode)
        {
            return medalCode switch
            {
                "GOLD" => 1,
                "SILVER" => 2,
                "BRONZE" => 3,
                _ => 0
            };
        }
    }
}
