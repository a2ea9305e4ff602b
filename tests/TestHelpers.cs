using System.Net;
using System.Net.Sockets;
using System.Text;

// The forms share one display and the HTTP tests fixed ports, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Olympics_Medal_Standings.Tests
{
    /// <summary>
    /// An engine on loopback: records each NUL-ended "&lt;n&gt; &lt;command&gt;" and answers
    /// "&lt;n&gt; OK", or "&lt;n&gt; ERROR scene not found" for the scene named MISSING, each
    /// reply in two TCP segments.
    /// </summary>
    internal sealed class TestEngine : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> commands = new List<string>();

        public TestEngine()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public string[] Commands
        {
            get { lock (commands) return commands.ToArray(); }
        }

        private async Task Serve()
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            var buffer = new byte[65536];
            var command = new StringBuilder();
            int read;
            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                command.Append(Encoding.UTF8.GetString(buffer, 0, read));
                if (command[command.Length - 1] != '\0')
                {
                    continue;
                }
                var text = command.ToString().TrimEnd('\0');
                command.Clear();
                var number = text.Substring(0, text.IndexOf(' '));
                lock (commands) commands.Add(text.Substring(number.Length + 1));
                var reply = text.EndsWith("SCENE*MISSING") ? $"{number} ERROR scene not found\0" : $"{number} OK\0";
                var bytes = Encoding.UTF8.GetBytes(reply);
                await stream.WriteAsync(bytes, 0, 2);
                await Task.Delay(50);
                await stream.WriteAsync(bytes, 2, bytes.Length - 2);
            }
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>
    /// A playout server on localhost: records "METHOD path body" of each request, answers with the
    /// status it is given, and answers api/v1/rundown/get with the rundown it is given, or 404
    /// while it has none.
    /// </summary>
    internal sealed class TestPlayout : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> requests = new List<string>();

        public TestPlayout(string rundown = null, int status = 200)
        {
            listener.Prefixes.Add("http://localhost:5656/");
            listener.Prefixes.Add("http://localhost:3000/");
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    lock (requests) requests.Add($"{context.Request.HttpMethod} {context.Request.Url.Port}{context.Request.Url.AbsolutePath} {body}".Trim());
                    context.Response.StatusCode = status;
                    if (context.Request.Url.AbsolutePath == "/api/v1/rundown/get")
                    {
                        context.Response.StatusCode = rundown == null ? 404 : 200;
                        var bytes = Encoding.UTF8.GetBytes(rundown ?? "");
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    context.Response.Close();
                }
            });
        }

        public string[] Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>
    /// Base of the tests that make forms. A form would install the Windows Forms synchronization
    /// context on the test's thread, and with no message loop there an awaited job never resumes.
    /// </summary>
    public abstract class FormTest
    {
        protected FormTest()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }
    }

    internal static class Feed
    {
        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes a file below a delivery folder and dates the folder as given.</summary>
        public static void Write(string feed, string delivery, string file, string xml, int minutesAgo = 0)
        {
            var path = Path.Combine(feed, delivery, "xml", file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, xml);
            Directory.SetLastWriteTime(Path.Combine(feed, delivery), DateTime.Now.AddMinutes(-minutesAgo));
        }

        /// <summary>A DT_MEDALS file; each line is "rank|code|name|gold|silver|bronze|total".</summary>
        public static string Medals(params string[] lines)
        {
            var medalLines = lines.Select(line => line.Split('|')).Select(f =>
                $"<MedalLine Rank=\"{f[0]}\" SortRankTotal=\"{f[0]}\" Organisation=\"{f[1]}\"><Description OrganisationName=\"{f[2]}\"/>" +
                $"<MedalNumber Type=\"TOT\" Gold=\"{f[3]}\" Silver=\"{f[4]}\" Bronze=\"{f[5]}\" Total=\"{f[6]}\"/></MedalLine>");
            return "<OdfBody CompetitionCode=\"OG2024\" DocumentType=\"DT_MEDALS\"><Competition><MedalStandings>" +
                "<MedalSummary><MedalNumber Type=\"TOT\" Gold=\"1\" Silver=\"1\" Bronze=\"1\" Total=\"3\"/></MedalSummary>" +
                $"<MedalsTable>{string.Join("", medalLines)}</MedalsTable></MedalStandings></Competition></OdfBody>";
        }

        public static DataGridView Grid(int columns, params object[][] rows)
        {
            var grid = new DataGridView { AllowUserToAddRows = false, ColumnCount = columns };
            foreach (var row in rows)
            {
                grid.Rows.Add(row);
            }
            return grid;
        }

        public static object[][] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToArray();
        }
    }
}
