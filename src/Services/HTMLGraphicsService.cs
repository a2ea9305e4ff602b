/*
 * Turns the rows of a WinForms DataGridView into Newtonsoft JSON for HTML graphics templates, and
 * exchanges that JSON with playout services on localhost over HTTP. Each graphic (medal standings,
 * individual results, team-name results, team versus and winner results) has three builders. Send
 * methods make one item that carries a play command. Build methods wrap a single item with the
 * fixed ID "00001" in a project envelope. Update methods parse a rundown string, append an item
 * with a random ID to its templates array and wrap the result. The medal board builder emits a
 * plain title-and-data object instead, and the HTTP methods post these strings, fetch the rundown
 * and send play, stop and focus commands; the only shared state is the static Random behind
 * GenerateRandomID.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;


namespace Olympics_Medal_Standings.Services
{
    /// <summary>
    /// Holds no per-instance state, so one instance can build any number of payloads. Each builder
    /// reads the grid afresh on every call and returns a string. Each HTTP method creates and
    /// disposes its own HttpClient within the call.
    /// </summary>
    public class HTMLGraphicsService
    {
        /// <summary>
        /// Created once for the type and shared by every call to GenerateRandomID, so successive
        /// IDs come from one sequence rather than from a new instance per call.
        /// </summary>
        static Random random = new();

        /// <summary>
        /// Builds a string of `length` decimal digits, each picked on its own. The default of 5
        /// gives one of 100,000 values from 00000 to 99999, and leading zeros are kept because the
        /// result stays a string. Nothing compares the result with earlier IDs, so two calls may
        /// return the same string. A length of 0 returns an empty string, and a negative length
        /// makes Enumerable.Repeat throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GenerateRandomID(int length = 5)
        {
            const string chars = "0123456789";
            // Repeat yields the digit set `length` times, Select maps each copy to one random
            // character from it, and ToArray feeds the string constructor. Next(s.Length) returns
            // 0 to 9, so every index is valid.
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Produces a single rundown item that loads MEDAL_STANDINGS.html and carries a play
        /// command, serialized as indented JSON. Header fields come first (transition, day, loop).
        /// Each grid row then adds a caption, and rows with a country also add six text fields and
        /// a divider. Unlike the Build and Update versions, the row counter here advances for blank
        /// rows as well, so blank rows use up field numbers and count toward resultCount.
        /// </summary>
        public string SendMedalStandingsJson(DataGridView grid, int resultCount, string subTitle, string transitionSeconds, bool isLooping)
        {
            // The order of the Add calls below is the order of the entries in the output array:
            // headers first, then each row's caption, its fields and a divider.
            JArray dataFields = new JArray();

            // Zero-based slot counter. It picks each row's field numbers and caption text and is
            // compared with resultCount after every row.
            int index = 0;

            // Header numbers are fixed, while row n uses f(6n+2) to f(6n+7): row 0 is f2 to f7 and
            // row 10 is f62 to f67. transitionSeconds goes in as text without parsing, so any
            // string is accepted here, whereas Build and Update call int.Parse on it.
            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            // subTitle is written to f1 under the title "Day" exactly as passed; a null subTitle
            // becomes a JSON null.
            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Day" },
                { "value", subTitle }
            });

            // The checkbox value is the string "1" or "0", not a JSON boolean, and the same
            // encoding is used by every builder in this class.
            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            // Rows are visited in the order of grid.Rows, and cell indexes are positional, so the
            // grid must have at least seven columns or the Cells indexer throws
            // ArgumentOutOfRangeException.
            foreach (DataGridViewRow row in grid.Rows)
            {
                // A row counts as blank when its country cell (index 1) is null or its ToString is
                // empty. A cell holding only spaces is not blank and is written out as a country.
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    // A blank row gets only a caption, with no fields and no divider, so it takes
                    // up no field numbers in the output even though it still advances the counter
                    // below.
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Country" }
                    });
                }
                else
                {
                    // The caption uses index + 1, so the first slot reads "Country 1". Because the
                    // counter also grows on blank rows, a blank first row makes the next filled
                    // row "Country 2".
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Country {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // Only cell 1 is checked above. A null value in cells 0 and 3–6 gives an
                    // empty rank ("X." below) or a null value. Cell 2 is never read.
                    string position = row.Cells[0].Value?.ToString();
                    // No null-conditional operator is used here because the blank check above has
                    // already ruled out a null country cell.
                    string countryCode = row.Cells[1].Value.ToString();
                    string gold = row.Cells[3].Value?.ToString();
                    string silver = row.Cells[4].Value?.ToString();
                    string bronze = row.Cells[5].Value?.ToString();
                    string total = row.Cells[6].Value?.ToString();

                    // A missing rank becomes "X.", and any other rank gets a trailing dot, so a
                    // cell holding 3 is written as "3.".
                    if (string.IsNullOrEmpty(position))
                    {
                        position = "X.";
                    }
                    else
                    {
                        position += ".";
                    }

                    // Slot n takes six numbers in a row: rank 6n+2, code 6n+3, gold 6n+4, silver
                    // 6n+5, bronze 6n+6 and total 6n+7. For n = 2 that is f14 to f19.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", position }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "Gold Count" },
                        { "value", gold }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Silver Count" },
                        { "value", silver }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Bronze Count" },
                        { "value", bronze }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 7}" },
                        { "ftype", "textfield" },
                        { "title", "Total Count" },
                        { "value", total }
                    });

                    // The divider has no field number and only marks the end of a filled row's
                    // group.
                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });
                }

                // The counter grows for every row, blank or filled. With rows [filled, blank,
                // filled], the third row gets slot 2, fields f14 to f19 and the caption "Country
                // 3", while f8 to f13 are never written.
                index += 1;

                // The check comes after the increment, so resultCount 5 stops after five rows. A
                // count of 0 or below never matches, so every row is processed.
                if (index == resultCount)
                {
                    break;
                }

            }

            // The target is fixed at server OVERLAY, channel 1, layer 10. This Send shape uses
            // relativeTemplatePath and command, while Build and Update use relpath and out and add
            // an itemID.
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "relativeTemplatePath", "/olympics/MEDAL_STANDINGS.html" },
                { "DataFields", dataFields},
                { "command", "play"}
            };

            // JToken.ToString writes indented JSON.
            return rundownItem.ToString();
        }

        /// <summary>
        /// Emits a plain {title, data} object with one entry per filled row and no field numbers,
        /// captions or rundown keys. Blank rows are skipped entirely and do not count toward
        /// resultCount. The rank is passed as it stands, without the trailing dot that the
        /// standings builders add.
        /// </summary>
        public string SendMedalBoardJson(DataGridView grid, int resultCount, string subTitle)
        {
            var jRows = new JArray();

            var index = 0;
            // Cells 0 and 3 to 6 are read with ?. below, so only the country cell must be non-null
            // for a row to be written.
            foreach (DataGridViewRow row in grid.Rows)
            {
                // This is the same blank test used elsewhere, inverted: only rows that have a
                // country are kept.
                if (row.Cells[1].Value != null && row.Cells[1].Value.ToString() != "")
                {
                    string position = row.Cells[0].Value?.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string gold = row.Cells[3].Value?.ToString();
                    string silver = row.Cells[4].Value?.ToString();
                    string bronze = row.Cells[5].Value?.ToString();
                    string total = row.Cells[6].Value?.ToString();

                    // Null cell values become JSON nulls rather than empty strings, so a reader of
                    // "data" has to accept null for rank and for the four counts.
                    var jRow = new JObject
                    {
                        { "rank", position },
                        { "countryCode", countryCode },
                        { "gold", gold },
                        { "silver", silver },
                        { "bronze", bronze },
                        { "total", total }
                    };
                    jRows.Add(jRow);

                    // Only kept rows are counted, so resultCount 3 returns the first three
                    // countries even when blank rows fall between them; 0 or below keeps them all.
                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // "title" carries subTitle unchanged, and "data" holds the rows in grid order.
            var jTemplate = new JObject
            {
                { "title", subTitle },
                { "data", jRows }
            };

            return jTemplate.ToString();

        }

        /// <summary>
        /// Makes a one-item rundown for the medal standings graphic and wraps it in the project
        /// envelope. Rows are numbered as in the Send version, but the counter advances only on
        /// filled rows, so blank rows leave no gap in field numbers or captions and do not count
        /// toward resultCount. The counter's final value then sizes the out time used when
        /// isPlayAll is set.
        /// </summary>
        public string BuildMedalStandingsJson(DataGridView grid, int resultCount, string subTitle, string transitionSeconds, bool isLooping, bool isPlayAll)
        {
            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Day" },
                { "value", subTitle }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
                {
                    // Blank rows still add a "No Country" caption but do not take a slot here.
                    // With rows [filled, blank, filled], the third row becomes "Country 2" with
                    // fields f8 to f13.
                    if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                    {
                        dataFields.Add(new JObject
                        {
                            { "ftype", "caption" },
                            { "value", "No Country" }
                        });
                    }
                    else
                    {
                        JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Country {index + 1}" }
                        };
                        dataFields.Add(jCaption);

                        // As in the Send version, only the country cell is certain to be non-null
                        // here; a null rank becomes "X." and null counts become JSON nulls.
                        string position = row.Cells[0].Value?.ToString();
                        string countryCode = row.Cells[1].Value.ToString();
                        string gold = row.Cells[3].Value?.ToString();
                        string silver = row.Cells[4].Value?.ToString();
                        string bronze = row.Cells[5].Value?.ToString();
                        string total = row.Cells[6].Value?.ToString();

                        if (string.IsNullOrEmpty(position))
                        {
                            position = "X.";
                        }
                        else
                        {
                            position += ".";
                        }

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 2}" },
                            { "ftype", "textfield" },
                            { "title", "Rank" },
                            { "value", position }
                        });

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 3}" },
                            { "ftype", "textfield" },
                            { "title", "Country Code" },
                            { "value", countryCode }
                        });

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 4}" },
                            { "ftype", "textfield" },
                            { "title", "Gold Count" },
                            { "value", gold }
                        });

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 5}" },
                            { "ftype", "textfield" },
                            { "title", "Silver Count" },
                            { "value", silver }
                        });

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 6}" },
                            { "ftype", "textfield" },
                            { "title", "Bronze Count" },
                            { "value", bronze }
                        });

                        dataFields.Add(new JObject
                        {
                            { "field", $"f{(index * 6) + 7}" },
                            { "ftype", "textfield" },
                            { "title", "Total Count" },
                            { "value", total }
                        });

                        dataFields.Add(new JObject
                        {
                            { "ftype", "divider" }
                        });

                        // The counter sits inside the filled branch, so after the loop it equals
                        // the number of countries written, which the out-time formula below relies
                        // on.
                        index += 1;

                        if (index == resultCount)
                        {
                            break;
                        }
                    }
                }

            // Out time in milliseconds: each country adds the transition seconds times 1000 plus
            // 500, and a fixed 5600 is added once. With 10 countries and "3", that is 10 × 3500 +
            // 5600 = 40600. int.Parse runs even when isPlayAll is false, so a non-integer
            // transition throws FormatException and an out-of-range one throws OverflowException
            // before anything is returned.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 500)) + 5600;

            string clock;
            // Without play-all, the item carries the literal "manual" instead of a duration.
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // itemID is the fixed "00001"; only the Update methods draw a random ID. uicolor is
            // "4" for standings, "3" for the individual and winner items and "6" for the team
            // items.
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "4" },
                { "out", clock },
                { "description", "Medal Standings" },
                { "relpath", "/olympics/MEDAL_STANDINGS.html" },
                { "itemID", "00001" },
                { "DataFields", dataFields},                
            };

            // The item goes into a one-element templates array, so this envelope describes a
            // rundown that holds only this graphic.
            var templates = new JArray();
            templates.Add(rundownItem);

            // The "comment" entry is a constant string and sits next to "templates" inside
            // content.
            var template = new JObject {
                {"comment", "sent from BDF"},
                {"templates", templates }
            };

            // Project and file are constant strings in every envelope this class builds; only
            // content changes.
            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", template },
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Rebuilds the standings item as BuildMedalStandingsJson does, then appends it to the
        /// templates of an existing rundown instead of starting a new one. existingRundown is
        /// parsed first, and the new item gets a random five-digit itemID. The whole parsed object
        /// becomes the envelope's content, so its other keys are carried over unchanged.
        /// </summary>
        public string UpdateMedalStandingsJson(DataGridView grid, int resultCount, string subTitle, string transitionSeconds, bool isLooping, bool isPlayAll, string existingRundown)
        {
            // A null or empty rundown returns an empty string before any parsing or grid access.
            // GetJsonRundown returns an empty string on a failed status, so passing that result
            // here yields an empty string as well.
            if (string.IsNullOrEmpty(existingRundown))
            {
                return string.Empty;
            }
            // JObject.Parse throws JsonReaderException if the text is not valid JSON or its root
            // is not an object, for example a bare array.
            var json = JObject.Parse(existingRundown);

            // A new random ID is drawn on each call, unlike the fixed "00001" of the Build
            // methods, so items appended over several calls carry varying IDs.
            var itemId = GenerateRandomID();

            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Day" },
                { "value", subTitle }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            

            // The row loop matches BuildMedalStandingsJson: blank rows get a caption only, and
            // just filled rows advance the counter and count toward resultCount.
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Country" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                    {
                        { "ftype", "caption" },
                        { "value", $"Country {index + 1}" }
                    };
                    dataFields.Add(jCaption);

                    string position = row.Cells[0].Value?.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string gold = row.Cells[3].Value?.ToString();
                    string silver = row.Cells[4].Value?.ToString();
                    string bronze = row.Cells[5].Value?.ToString();
                    string total = row.Cells[6].Value?.ToString();

                    if (string.IsNullOrEmpty(position))
                    {
                        position = "X.";
                    }
                    else
                    {
                        position += ".";
                    }

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", position }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "Gold Count" },
                        { "value", gold }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Silver Count" },
                        { "value", silver }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Bronze Count" },
                        { "value", bronze }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 7}" },
                        { "ftype", "textfield" },
                        { "title", "Total Count" },
                        { "value", total }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // Same formula as the Build version. For example, 5 countries with "2" gives 5 × 2500
            // + 5600 = 18100 ms, and int.Parse throws on a non-integer even when isPlayAll is
            // false.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 500)) + 5600;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // The keys match the Build item plus "dataformat": "json", with the random itemId in
            // place of "00001"; only the key order differs.
            JObject rundownItem = new JObject {
                { "description", "Medal Standings" },
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "out", clock },
                { "dataformat", "json" },
                { "uicolor", "4" },
                { "relpath", "/olympics/MEDAL_STANDINGS.html" },
                { "itemID", itemId },
                { "DataFields", dataFields}
            };

            // The `as JArray` cast yields null both when templates is missing and when it holds a
            // non-array value, so both cases reach the else branch.
            var templatesArray = json["templates"] as JArray;

            if (templatesArray != null)
            {
                templatesArray.Add(rundownItem); // Add a new item to the end of the templates array
            }
            else
            {
                // If templates is not an array, set it as a new array containing the new item.
                json["templates"] = new JArray(rundownItem);
            }

            // Unlike Build, content is the whole parsed rundown with the new item at the end of
            // its templates, not a new comment-and-templates object.
            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", json},
            };

            return envelopeObj.ToString();
            
        }

        //Medal Results--------------------------------------------------------------------------------------------
        public string SendIndividualResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults)
        {
            // Builds one individual-results item with a play command for RESULTS_INDIVIDUAL.html.
            // Five header fields come first. Each row then adds a caption, and filled rows also
            // add five text fields and a divider. As in the other Send methods, the counter
            // advances on blank rows too, so they take up slots and count toward resultCount.
            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            // Event sits at f66 among the headers. Row n's fields here run from f(6n+2) to
            // f(6n+6), so row 9 ends at f60.
            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            // The dropdown value is showResults as given. This Send variant attaches no items
            // list, whereas the Build and Update variants add the two Show/Hide options.
            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },                
                { "title", "Loop Graphic" },
                { "value", showResults }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                // Blank means an empty or null country cell (index 1). Such a row gets only a "No
                // Athlete" caption.
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Athlete {index + 1}" }
                        };
                    
                    dataFields.Add(jCaption);

                    // Every cell is read here without a null check, so a filled country cell next
                    // to a null rank, name or result cell throws NullReferenceException, and the
                    // grid needs at least five columns.
                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string lastname = row.Cells[3].Value.ToString();
                    string result = row.Cells[4].Value.ToString();

                    // The rank always gets a trailing dot, so an empty rank cell gives ".". Five
                    // fields fill 6n+2 to 6n+6, so row 1 takes f8 to f12.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });
                }

                // The counter grows for blank rows too. With resultCount 3 and the second row
                // blank, only two athletes are output and their fields are f2 to f6 and f14 to
                // f18.
                index += 1;

                if (index == resultCount)
                {
                    break;
                }

            }

            // The item has the same shape as the standings Send item apart from the template path.
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "relativeTemplatePath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "DataFields", dataFields},
                { "command", "play"}
            };

            return rundownItem.ToString();
        }

        /// <summary>
        /// Uses the same row layout as the Send version, but blank rows no longer take slots, and
        /// the dropdown carries its two options. The finished item gets an out time and sits alone
        /// in a new envelope. The counter counts only the athletes written, which feeds the
        /// out-time formula.
        /// </summary>
        public string BuildIndividualResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults, bool isPlayAll)
        {
            JArray dataFields = new JArray();

            int index = 0;

            // These are the options for the f70 dropdown, and each entry's text and value are the
            // same string. The same two-entry list is built again in each Build and Update method
            // of the results graphics.
            var items = new JArray();
            items.Add(new JObject { { "text", "Show Results" }, { "value", "Show Results" } });
            items.Add(new JObject { { "text", "Hide Results" }, { "value", "Hide Results" } });

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            // Here the dropdown's title is "Show Results", and its value is whatever showResults
            // holds, even a string that matches neither option.
            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },
                { "title", "Show Results" },
                { "value", showResults },
                { "items", items }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Athlete {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // A null in any of cells 0 to 4 of a filled row throws NullReferenceException,
                    // as in the Send version.
                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string lastname = row.Cells[3].Value.ToString();
                    string result = row.Cells[4].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    // Only filled rows are counted, so blank rows between athletes do not use up
                    // resultCount or leave gaps in the field numbers.
                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }

            }

            // Results use longer steps than standings: each athlete adds T × 1000 + 1700 ms, and a
            // fixed 6800 is added once. With 8 athletes and "4", that is 8 × 5700 + 6800 = 52400.
            // Zero athletes still gives 6800.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // uicolor "3" and the description mark this as the individual-results item, and itemID
            // is the fixed "00001".
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "3" },
                { "out", clock },
                { "description", "Results Individual" },
                { "relpath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "itemID", "00001" },
                { "DataFields", dataFields},

            };

            var templates = new JArray();
            templates.Add(rundownItem);

            var template = new JObject {
                {"comment", "sent from BDF"},
                {"templates", templates }
            };

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", template },
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Appends an individual-results item to an existing rundown. The steps follow
        /// UpdateMedalStandingsJson: check the rundown, parse it, draw a random itemID, build the
        /// fields, append the item and wrap the result.
        /// </summary>
        public string UpdateIndividualResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults, bool isPlayAll, string existingRundown)
        {
            // A null or empty value defaults to "Hide Results", one of the two dropdown options
            // below. This happens before the rundown check, and UpdateTeamNameResultsJson defaults
            // to "Show Results" instead.
            if (string.IsNullOrEmpty(showResults))
            {
                showResults = "Hide Results";
            }
            if (string.IsNullOrEmpty(existingRundown))
            {
                return string.Empty;
            }
            // The rundown text must parse as a JSON object; otherwise JObject.Parse throws and no
            // envelope is built.
            var json = JObject.Parse(existingRundown);

            var itemId = GenerateRandomID();

            JArray dataFields = new JArray();

            int index = 0;

            var items = new JArray();
            items.Add(new JObject { { "text", "Show Results" }, { "value", "Show Results" } });
            items.Add(new JObject { { "text", "Hide Results" }, { "value", "Hide Results" } });

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },
                { "title", "Show Results" },
                { "value", showResults },
                { "items", items }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                    {
                        { "ftype", "caption" },
                        { "value", $"Athlete {index + 1}" }
                    };
                    dataFields.Add(jCaption);

                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string lastname = row.Cells[3].Value.ToString();
                    string result = row.Cells[4].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // Same formula as BuildIndividualResultsJson: 3 athletes with "5" give 3 × 6700 + 6800
            // = 26900 ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "3" },
                { "out", clock },
                { "description", "Results Individual" },
                { "relpath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "itemID", itemId },
                { "DataFields", dataFields}
            };

            // A missing templates key and a non-array value both come back null from the cast. In
            // either case, templates is replaced by a new one-item array, and any non-array value
            // there is dropped.
            var templatesArray = json["templates"] as JArray;

            if (templatesArray != null)
            {
                templatesArray.Add(rundownItem); // Add a new item to the end of the templates array
            }
            else
            {
                // If templates is not an array, set it as a new array containing the new item.
                json["templates"] = new JArray(rundownItem);
            }

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", json},
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Works like SendIndividualResultsJson but for team rows. Four cells are read and three
        /// fields are written per filled row, still into RESULTS_INDIVIDUAL.html. Blank rows get a
        /// "No Team" caption and, as in every Send method, still advance the counter.
        /// </summary>
        public string SendTeamNameResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults)
        {
            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            // The dropdown takes showResults as passed, with no options list, matching the
            // individual Send variant.
            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },
                { "title", "Loop Graphic" },
                { "value", showResults }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Team {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // A null in any of cells 0 to 3 of a filled row throws NullReferenceException,
                    // so the grid needs at least four columns.
                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string result = row.Cells[3].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    // Result uses 6n+6, the same number Result has in the individual layout, which
                    // fits the shared RESULTS_INDIVIDUAL template. Row 0 therefore writes only f2,
                    // f3 and f6, and row 1 writes f8, f9 and f12.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });
                }

                // Blank team rows advance the counter here as well, so they use up both slots and
                // resultCount.
                index += 1;

                if (index == resultCount)
                {
                    break;
                }

            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "relativeTemplatePath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "DataFields", dataFields},
                { "command", "play"}
            };

            return rundownItem.ToString();
        }

        /// <summary>
        /// Builds the team-name item in an envelope. The layout is the same as in the Send version,
        /// with three fields per team at 6n+2, 6n+3 and 6n+6, but the counter advances only on
        /// filled rows. The item also gets the two dropdown options and an out time.
        /// </summary>
        public string BuildTeamNameResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults, bool isPlayAll)
        {
            JArray dataFields = new JArray();

            int index = 0;

            var items = new JArray();
            items.Add(new JObject { { "text", "Show Results" }, { "value", "Show Results" } });
            items.Add(new JObject { { "text", "Hide Results" }, { "value", "Hide Results" } });

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },
                { "title", "Show Results" },
                { "value", showResults },
                { "items", items }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Team {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // A filled row still needs non-null values in cells 0 to 3, or ToString
                    // throws.
                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string result = row.Cells[3].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    // Only teams that are written are counted, so the out time below depends on
                    // filled rows alone.
                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }

            }

            // Team names share the results timing: 4 teams with "6" give 4 × 7700 + 6800 = 37600
            // ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // uicolor is "6" and the description is "Results Team", while the path stays the
            // individual-results template that the field numbers above match.
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "6" },
                { "out", clock },
                { "description", "Results Team" },
                { "relpath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "itemID", "00001" },
                { "DataFields", dataFields},

            };

            var templates = new JArray();
            templates.Add(rundownItem);

            var template = new JObject {
                {"comment", "sent from BDF"},
                {"templates", templates }
            };

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", template },
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Appends a team-name item with a random itemID to the parsed rundown, following the same
        /// steps as the other Update methods.
        /// </summary>
        public string UpdateTeamNameResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, string showResults, bool isPlayAll, string existingRundown)
        {
            // A null or empty value defaults to "Show Results" here, while
            // UpdateIndividualResultsJson defaults to "Hide Results".
            if (string.IsNullOrEmpty(showResults))
            {
                showResults = "Show Results";
            }
            if (string.IsNullOrEmpty(existingRundown))
            {
                return string.Empty;
            }
            // This parse throws on text that is not a JSON object, after showResults has already
            // been defaulted.
            var json = JObject.Parse(existingRundown);

            var itemId = GenerateRandomID();

            JArray dataFields = new JArray();

            int index = 0;

            var items = new JArray();
            items.Add(new JObject { { "text", "Show Results" }, { "value", "Show Results" } });
            items.Add(new JObject { { "text", "Hide Results" }, { "value", "Hide Results" } });

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            dataFields.Add(new JObject
            {
                { "field", "f70" },
                { "ftype", "dropdown" },
                { "title", "Show Results" },
                { "value", showResults },
                { "items", items }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                    {
                        { "ftype", "caption" },
                        { "value", $"Team {index + 1}" }
                    };
                    dataFields.Add(jCaption);

                    string position = row.Cells[0].Value.ToString();
                    string countryCode = row.Cells[1].Value.ToString();
                    string firstname = row.Cells[2].Value.ToString();
                    string result = row.Cells[3].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // Same results formula: 2 teams with "10" give 2 × 11700 + 6800 = 30200 ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "6" },
                { "out", clock },
                { "description", "Results Team" },
                { "relpath", "/olympics/RESULTS_INDIVIDUAL.html" },
                { "itemID", itemId },
                { "DataFields", dataFields}
            };

            // A missing or non-array templates value makes the else branch replace it with a
            // one-item array.
            var templatesArray = json["templates"] as JArray;

            if (templatesArray != null)
            {
                templatesArray.Add(rundownItem); // Add a new item to the end of the templates array
            }
            else
            {
                // If templates is not an array, set it as a new array containing the new item.
                json["templates"] = new JArray(rundownItem);
            }

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", json},
            };

            return envelopeObj.ToString();

        }

        // Results Team

        public string SendTeamResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping)
        {
            // Builds a head-to-head item for RESULTS_TEAM.html with four header fields and, for
            // each filled row, two country/result pairs. Cell 1 serves as both the blank test and
            // result1, so a row whose first result is empty counts as blank even when its
            // countries are filled. The counter advances on blank rows, as in the other Send
            // methods.
            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Team {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // The columns here are country1, result1, country2 and result2 in cells 0 to
                    // 3. A null in cell 0, 2 or 3 of a filled row throws NullReferenceException.
                    string country1 = row.Cells[0].Value.ToString();
                    string result1 = row.Cells[1].Value.ToString();
                    string country2 = row.Cells[2].Value.ToString();
                    string result2 = row.Cells[3].Value.ToString();

                    // The pairs fill 6n+2 to 6n+5, so row 1 writes f8 to f11, and 6n+6 and 6n+7
                    // are not used by this layout.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Country 1" },
                        { "value", country1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Result 1" },
                        { "value", result1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "Country 2" },
                        { "value", country2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Result 2" },
                        { "value", result2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });
                }

                // The counter grows for blank rows too, so with resultCount 4 a blank row among
                // the first four leaves only three matches in the output.
                index += 1;

                if (index == resultCount)
                {
                    break;
                }

            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "relativeTemplatePath", "/olympics/RESULTS_TEAM.html" },
                { "DataFields", dataFields},
                { "command", "play"}
            };

            return rundownItem.ToString();
        }

        /// <summary>
        /// Builds the team-versus item in an envelope. The four fields per filled row match the
        /// Send version, but only filled rows advance the counter, which then sets the out time
        /// when isPlayAll is set.
        /// </summary>
        public string BuildTeamResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, bool isPlayAll)
        {
            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Team {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // A filled row needs non-null values in cells 0, 2 and 3 as well, since each
                    // is converted with ToString.
                    string country1 = row.Cells[0].Value.ToString();
                    string result1 = row.Cells[1].Value.ToString();
                    string country2 = row.Cells[2].Value.ToString();
                    string result2 = row.Cells[3].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Country 1" },
                        { "value", country1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Result 1" },
                        { "value", result1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "Country 2" },
                        { "value", country2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Result 2" },
                        { "value", result2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    // Counted only for written matches, so both the slot numbers and the out time
                    // ignore blank rows.
                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }

            }

            // Team items reuse the results timing: 6 matches with "3" give 6 × 4700 + 6800 = 35000
            // ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // The description is "Team Versus", the path is RESULTS_TEAM.html, and itemID is the
            // fixed "00001".
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "6" },
                { "out", clock },
                { "description", "Team Versus" },
                { "relpath", "/olympics/RESULTS_TEAM.html" },
                { "itemID", "00001" },
                { "DataFields", dataFields},

            };

            var templates = new JArray();
            templates.Add(rundownItem);

            var template = new JObject {
                {"comment", "sent from BDF"},
                {"templates", templates }
            };

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", template },
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Appends a team-versus item with a random itemID to the parsed rundown. An empty rundown
        /// returns an empty string before the grid is read.
        /// </summary>
        public string UpdateTeamResultsJson(DataGridView grid, int resultCount, string discipline, string eventName, string transitionSeconds, bool isLooping, bool isPlayAll, string existingRundown)
        {
            if (string.IsNullOrEmpty(existingRundown))
            {
                return string.Empty;
            }
            // The rundown must parse as a JSON object; otherwise this throws before any fields are
            // built.
            var json = JObject.Parse(existingRundown);

            var itemId = GenerateRandomID();

            JArray dataFields = new JArray();

            int index = 0;

            dataFields.Add(new JObject
            {
                { "field", "f81" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f66" },
                { "ftype", "textfield" },
                { "title", "Event" },
                { "value", eventName }
            });

            dataFields.Add(new JObject
            {
                { "field", "f68" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Team" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                    {
                        { "ftype", "caption" },
                        { "value", $"Team {index + 1}" }
                    };
                    dataFields.Add(jCaption);

                    string country1 = row.Cells[0].Value.ToString();
                    string result1 = row.Cells[1].Value.ToString();
                    string country2 = row.Cells[2].Value.ToString();
                    string result2 = row.Cells[3].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Country 1" },
                        { "value", country1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Result 1" },
                        { "value", result1 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "Country 2" },
                        { "value", country2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Result 2" },
                        { "value", result2 }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // Same results formula: 1 match with "8" gives 9700 + 6800 = 16500 ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            JObject rundownItem = new JObject {
                
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "6" },
                { "out", clock },
                { "description", "Team Versus" },
                { "relpath", "/olympics/RESULTS_TEAM.html" },
                { "itemID", itemId },
                { "DataFields", dataFields}
                
            };

            // A missing or non-array templates value is replaced by a new array that holds only
            // this item.
            var templatesArray = json["templates"] as JArray;

            if (templatesArray != null)
            {
                templatesArray.Add(rundownItem); // Add a new item to the end of the templates array
            }
            else
            {
                // If templates is not an array, set it as a new array containing the new item.
                json["templates"] = new JArray(rundownItem);
            }

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", json},
            };

            return envelopeObj.ToString();

        }

        //Medal Winner Results--------------------------------------------------------------------------------------------

        public string SendWinnerResultsJson(DataGridView grid, string discipline, string transitionSeconds, bool isLooping)
        {
            // Builds a winner-results item for WINNER_RESULTS.html with no limit passed in by the
            // caller; the cap is a local 20. The header fields use f181, f1 and f168 rather than
            // the f81 and f68 of the other graphics, and blank rows advance the counter as in the
            // other Send methods.
            JArray dataFields = new JArray();

            int index = 0;
            // With a fixed cap of 20, the slots reach at most f(6·19+7) = f121, which stays below
            // the header numbers f168 and f181.
            int resultCount = 20;

            dataFields.Add(new JObject
            {
                { "field", "f181" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f168" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                // Cell 1 holds the result in this grid, so a row counts as blank when its result
                // is empty.
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Athlete {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // The cell order differs from the other results grids: rank, result, country,
                    // first name, last name and event. A null in any of these six cells of a
                    // filled row throws NullReferenceException.
                    string position = row.Cells[0].Value.ToString();
                    string result = row.Cells[1].Value.ToString();
                    string countryCode = row.Cells[2].Value.ToString();
                    string firstname = row.Cells[3].Value.ToString();
                    string lastname = row.Cells[4].Value.ToString();
                    string eventName = row.Cells[5].Value.ToString();

                    // Six fields per winner fill 6n+2 to 6n+7, so row 0 writes f2 to f7 and row 1
                    // writes f8 to f13.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    // Event is a per-row field at 6n+7, so each winner row carries its own event
                    // text.
                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 7}" },
                        { "ftype", "textfield" },
                        { "title", "Event" },
                        { "value", eventName }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });
                }

                // Blank rows count toward the cap of 20 here, so at most 20 rows are read, whether
                // blank or filled.
                index += 1;

                if (index == resultCount)
                {
                    break;
                }

            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "relativeTemplatePath", "/olympics/WINNER_RESULTS.html" },
                { "DataFields", dataFields},
                { "command", "play"}
            };

            return rundownItem.ToString();
        }

        /// <summary>
        /// Builds the winner item in an envelope with the same fixed cap of 20. Here only filled
        /// rows count toward it, so up to 20 winners are written even when blank rows fall between
        /// them.
        /// </summary>
        public string BuildWinnerResultsJson(DataGridView grid, string discipline, string transitionSeconds, bool isLooping, bool isPlayAll)
        {
            JArray dataFields = new JArray();

            int index = 0;
            int resultCount = 20;

            dataFields.Add(new JObject
            {
                { "field", "f181" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f168" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                        {
                            { "ftype", "caption" },
                            { "value", $"Athlete {index + 1}" }
                        };
                    dataFields.Add(jCaption);

                    // The cell order is the same as in SendWinnerResultsJson, and any null among
                    // cells 0 to 5 of a filled row throws.
                    string position = row.Cells[0].Value.ToString();
                    string result = row.Cells[1].Value.ToString();
                    string countryCode = row.Cells[2].Value.ToString();
                    string firstname = row.Cells[3].Value.ToString();
                    string lastname = row.Cells[4].Value.ToString();
                    string eventName = row.Cells[5].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 7}" },
                        { "ftype", "textfield" },
                        { "title", "Event" },
                        { "value", eventName }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }

            }

            // With the full 20 winners and "2", the out time is 20 × 3700 + 6800 = 80800 ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            // uicolor "3" is shared with the individual results item, while the description and
            // path set this one apart.
            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "3" },
                { "out", clock },
                { "description", "Winner Results" },
                { "relpath", "/olympics/WINNER_RESULTS.html" },
                { "itemID", "00001" },
                { "DataFields", dataFields},

            };

            var templates = new JArray();
            templates.Add(rundownItem);

            var template = new JObject {
                {"comment", "sent from BDF"},
                {"templates", templates }
            };

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", template },
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Appends a winner item with a random itemID to the parsed rundown, keeping the cap of 20
        /// filled rows.
        /// </summary>
        public string UpdateWinnerResultsJson(DataGridView grid, string discipline, string transitionSeconds, bool isLooping, bool isPlayAll, string existingRundown)
        {
            if (string.IsNullOrEmpty(existingRundown))
            {
                return string.Empty;
            }
            var json = JObject.Parse(existingRundown);

            var itemId = GenerateRandomID();

            JArray dataFields = new JArray();

            int index = 0;
            int resultCount = 20;

            dataFields.Add(new JObject
            {
                { "field", "f181" },
                { "ftype", "textfield" },
                { "title", "Transition (s)" },
                { "value", transitionSeconds }
            });

            dataFields.Add(new JObject
            {
                { "field", "f1" },
                { "ftype", "textfield" },
                { "title", "Discipline" },
                { "value", discipline }
            });

            dataFields.Add(new JObject
            {
                { "field", "f168" },
                { "ftype", "checkbox" },
                { "title", "Loop Graphic" },
                { "value", isLooping ? "1" : "0" }
            });

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    dataFields.Add(new JObject
                    {
                        { "ftype", "caption" },
                        { "value", "No Athlete" }
                    });
                }
                else
                {
                    JObject jCaption = new JObject
                    {
                        { "ftype", "caption" },
                        { "value", $"Athlete {index + 1}" }
                    };
                    dataFields.Add(jCaption);

                    string position = row.Cells[0].Value.ToString();
                    string result = row.Cells[1].Value.ToString();
                    string countryCode = row.Cells[2].Value.ToString();
                    string firstname = row.Cells[3].Value.ToString();
                    string lastname = row.Cells[4].Value.ToString();
                    string eventName = row.Cells[5].Value.ToString();

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 2}" },
                        { "ftype", "textfield" },
                        { "title", "Rank" },
                        { "value", $"{position}." }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 3}" },
                        { "ftype", "textfield" },
                        { "title", "Country Code" },
                        { "value", countryCode }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 4}" },
                        { "ftype", "textfield" },
                        { "title", "First Name" },
                        { "value", firstname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 5}" },
                        { "ftype", "textfield" },
                        { "title", "Last Name" },
                        { "value", lastname }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 6}" },
                        { "ftype", "textfield" },
                        { "title", "Result" },
                        { "value", result }
                    });

                    dataFields.Add(new JObject
                    {
                        { "field", $"f{(index * 6) + 7}" },
                        { "ftype", "textfield" },
                        { "title", "Event" },
                        { "value", eventName }
                    });

                    dataFields.Add(new JObject
                    {
                        { "ftype", "divider" }
                    });

                    index += 1;

                    if (index == resultCount)
                    {
                        break;
                    }
                }
            }

            // Same results formula: 12 winners with "3" give 12 × 4700 + 6800 = 63200 ms.
            int totalOutMilliseconds = (index * ((int.Parse(transitionSeconds) * 1000) + 1700)) + 6800;

            string clock;
            if (!isPlayAll)
            {
                clock = "manual";
            }
            else
            {
                clock = totalOutMilliseconds.ToString();
            }

            JObject rundownItem = new JObject {
                { "casparServer", "OVERLAY" },
                { "casparChannel", "1" },
                { "casparLayer", "10" },
                { "webplayoutLayer", "10" },
                { "uicolor", "3" },
                { "out", clock },
                { "description", "Winner Results" },
                { "relpath", "/olympics/WINNER_RESULTS.html" },
                { "itemID", itemId },
                { "DataFields", dataFields}
            };

            // A missing or non-array templates value is replaced by a one-item array holding this
            // winner item.
            var templatesArray = json["templates"] as JArray;

            if (templatesArray != null)
            {
                templatesArray.Add(rundownItem); // Add a new item to the end of the templates array
            }
            else
            {
                // If templates is not an array, set it as a new array containing the new item.
                json["templates"] = new JArray(rundownItem);
            }

            var envelopeObj = new JObject
            {
                {"project", "Olympics"},
                {"file", "Paris"},
                {"content", json},
            };

            return envelopeObj.ToString();

        }

        /// <summary>
        /// Posts a ready JSON string as UTF-8 application/json to localhost:5656 at
        /// api/v1/directplayout. The string is sent as given, with no parsing or validation here.
        /// </summary>
        public async Task SendJsonDirectPlayout(string json)
        {

            // Host and port are fixed locals in each HTTP method, so pointing at another server
            // means changing every method.
            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                // BaseAddress ends in a slash so that the relative path below is appended to it
                // instead of replacing its last segment.
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                // A failure status, like an unreachable server, reaches the caller as an
                // HttpRequestException.
                var result = await client.PostAsync("api/v1/directplayout", content);
                result.EnsureSuccessStatusCode();
            }
        }


        /// <summary>
        /// Same as SendJsonDirectPlayout but to port 3000 on the "update" path, with the same
        /// status check.
        /// </summary>
        public async Task SendJsonDirectPlayoutAlt(string json)
        {

            string host = "localhost";
            // Port 3000 is the only one in this class that differs from the 5656 used by the other
            // HTTP methods.
            int port = 3000;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                // This path has no api/v1 prefix, unlike the endpoints on port 5656.
                var result = await client.PostAsync("update", content);
                result.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Fetches the current rundown as raw text. A non-success status returns an empty string
        /// instead of throwing, and every Update builder returns an empty string for such input.
        /// Connection failures still come out of GetAsync as HttpRequestException.
        /// </summary>
        public async Task<string> GetJsonRundown()
        {
            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");

                var result = await client.GetAsync("api/v1/rundown/get");

                if (result.IsSuccessStatusCode)
                {
                    // The body is returned without parsing; the Update builders parse it later
                    // with JObject.Parse.
                    return await result.Content.ReadAsStringAsync();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Posts a built or updated envelope to the rundown endpoint. A failure status reaches the
        /// caller as an HttpRequestException.
        /// </summary>
        public async Task SendJsonBuildRundown(string json)
        {

            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                // The body is posted as it stands, so an empty string from an Update builder is
                // sent as an empty body.
                var result = await client.PostAsync("api/v1/rundown/json", content);
                result.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Plays the current item with a GET request. A refused command reaches the caller as an
        /// HttpRequestException.
        /// </summary>
        public async Task PlayItem()
        {

            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                // This request has no body and no query, so it names no item.
                var response = await client.GetAsync("api/v1/item/play");
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Stops the current item with a GET request. The status is checked as in PlayItem.
        /// </summary>
        public async Task StopItem()
        {

            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                // A GET with no body, like PlayItem, so it names no item either.
                var response = await client.GetAsync("api/v1/item/stop");
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Moves focus to the first rundown item. The status is checked as in PlayItem.
        /// </summary>
        public async Task FocusFirst()
        {

            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                // This is the same bodiless GET pattern as PlayItem.
                var response = await client.GetAsync("api/v1/rundown/focusFirst");
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Moves focus to the next rundown item. The status is checked as in PlayItem.
        /// </summary>
        public async Task FocusNext()
        {

            string host = "localhost";
            int port = 5656;

            //send to server
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri($"http://{host}:{port}/");
                // This is the same bodiless GET pattern as PlayItem.
                var response = await client.GetAsync("api/v1/rundown/focusNext");
                response.EnsureSuccessStatusCode();
            }
        }

    }
}
