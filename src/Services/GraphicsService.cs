/*
 * Drives a graphics engine through one EngineService instance: it connects, switches the main
 * output, loads a scene into the main layer, and starts or continues the default director. Most
 * calls return the command text together with the engine's raw reply. It also builds text
 * data-pool blocks from a medal-standings grid in two layouts, which are sent as strings through
 * SendDataPool. Every call goes through the same EngineService, so all of them depend on a
 * successful Connect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Olympics_Medal_Standings.Services
{
    public class GraphicsService
    {
        /// <summary>
        /// Every method here forwards to this single instance, so all callers share its connection
        /// state.
        /// </summary>
        private readonly EngineService _engine = new();

        public async Task<bool> Connect(string host, int port)
        {
            return await _engine.Connect(host, port);
        }

        public bool Connected => _engine.Connected;

        public async Task<string> PutEngineOnAir()
        {
            var response = await _engine.SendEngineCommand("MAIN SWITCH_EXTERNAL");
            // Only the command text and the raw reply are returned; the reply is not checked for
            // errors here, unlike in LoadScene.
            return $"Command: MAIN SWITCH_EXTERNAL Response: {response}";
        }

        public async Task<bool> LoadScene(string scene)
        {
            var command = $"RENDERER*MAIN_LAYER SET_OBJECT SCENE*{scene}";
            string response = await _engine.SendEngineCommand(command);
            // The scene counts as loaded unless no reply came back (engine not connected) or the
            // reply holds one of these error markers, matched without regard to case.
            if (response == "" || response.Contains(" ERROR ", StringComparison.CurrentCultureIgnoreCase)
                || response.Contains("ENGINE NOT FOUND", StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
            return true;
        }

        public async Task<string> Continue()
        {
            var response = await _engine.SendEngineCommand("MAIN_SCENE*STAGE*DIRECTOR*Default CONTINUE");
            return $"Command: MAIN_SCENE*STAGE*DIRECTOR*Default CONTINUE Response: {response}";
        }

        public async Task<string> StartAnimation()
        {
            var response = await _engine.SendEngineCommand("MAIN_SCENE*STAGE*DIRECTOR*Default START");
            return $"Command: MAIN_SCENE*STAGE*DIRECTOR*Default START Response: {response}";
        }

        public async Task<string> SendDataPool(string command)
        {
            return await _engine.SendDataPool(command);
        }

        public async Task ResetGraphics()
        {
            await _engine.ResetGraphics();
        }

        /// <summary>
        /// Reads grid rows in order and writes one block per row until resultCount blocks exist,
        /// then pads with hidden blocks so the list has resultCount entries. A row with no tricode
        /// in cell 1 becomes a hidden block. For example, 3 grid rows with resultCount 5 give 3 row
        /// blocks followed by 2 hidden ones.
        /// </summary>
        public string GetJALRINEXDataPool(DataGridView grid, int resultCount)
        {
            var sb = new StringBuilder();

            int index = 0;
            sb.Append("MEDAL_TABLE[1-10]={\r\n");
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    sb.Append("{ROW_ON=0;},\r\n");
                }
                else
                {
                    // Expects cells 0 to 6 to be rank, tricode, country, gold, silver, bronze and
                    // total; an empty cell is written as an empty value.
                    var rank = row.Cells[0].Value?.ToString();
                    var tricode = row.Cells[1].Value.ToString();
                    var country = row.Cells[2].Value?.ToString();
                    var gold = row.Cells[3].Value?.ToString();
                    var silver = row.Cells[4].Value?.ToString();
                    var bronze = row.Cells[5].Value?.ToString();
                    var total = row.Cells[6].Value?.ToString();
                    sb.Append($"{{ROW_ON=1;RANK={rank};TRICODE={tricode};COUNTRY={country};GOLD={gold};SILVER={silver};BRONZE={bronze};TOTAL={total};}},\r\n");
                }

                // Every row consumed counts toward resultCount, including rows written as hidden
                // blocks.
                ++index;
                // The check runs after counting, so a resultCount of zero or less never matches
                // and every grid row is written with no padding.
                if (index == resultCount)
                    break;
            }

            if (index < resultCount)
            {
                for (int i = index; i < resultCount; ++i)
                    sb.Append("{ROW_ON=0;},\r\n");
            }

            // Removes the last block's trailing comma and CRLF, which are three characters, then
            // closes the list. The header alone is longer than three characters, so this branch
            // always runs.
            if (sb.Length > 3)
            {
                sb.Remove(sb.Length - 3, 3);
                sb.Append("\r\n};");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same row walk, padding and trimming as GetJALRINEXDataPool, but with its own header and
        /// field names; cell 2 is never read.
        /// </summary>
        public string GetDorroNiaDataPool(DataGridView grid, int resultCount)
        {
            var sb = new StringBuilder();

            int index = 0;
            sb.Append("MEDAILLES[0-9]={\r\n");
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[1].Value == null || row.Cells[1].Value.ToString() == "")
                {
                    sb.Append("{LIGNE_ON=0;},\r\n");
                }
                else
                {
                    var rank = row.Cells[0].Value?.ToString();
                    var tricode = row.Cells[1].Value.ToString();
                    var gold = row.Cells[3].Value?.ToString();
                    var silver = row.Cells[4].Value?.ToString();
                    var bronze = row.Cells[5].Value?.ToString();
                    var total = row.Cells[6].Value?.ToString();
                    sb.Append($"{{LIGNE_ON=1;RANG={rank};DRAPEAU_TRICODE={tricode};OR={gold};ARGENT={silver};BRONZE={bronze};TOTAL={total};}},\r\n");
                }

                ++index;
                if (index == resultCount)
                    break;
            }

            if (index < resultCount)
            {
                for (int i = index; i < resultCount; ++i)
                    sb.Append("{LIGNE_ON=0;},\r\n");
            }

            // Removes the last block's trailing comma and CRLF before closing the list, just as
            // the other builder does.
            if (sb.Length > 3)
            {
                sb.Remove(sb.Length - 3, 3);
                sb.Append("\r\n};");
            }
            return sb.ToString();
        }
    }
}
