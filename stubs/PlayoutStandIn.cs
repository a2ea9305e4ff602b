// Stand-in for the HTML playout server, not the server itself: on localhost:5656 it prints direct
// playout items, keeps the last posted rundown (only in memory), hands it back, moves a focus over
// its templates and prints what play and stop would act on; on localhost:3000 it prints the medal
// board it is sent.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace StandIns
{
    public class PlayoutStandIn
    {
        private JsonNode rundown;
        private int focus = -1;

        public async Task RunAsync()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:5656/");
            listener.Prefixes.Add("http://localhost:3000/");
            listener.Start();
            Console.WriteLine("playout: listening on localhost:5656 and localhost:3000");
            while (true)
            {
                var context = await listener.GetContextAsync();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"playout: {e.Message}");
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var body = new StreamReader(request.InputStream).ReadToEnd();
            var templates = rundown?["templates"] as JsonArray;
            switch ($"{request.HttpMethod} {request.Url.Port} {request.Url.AbsolutePath}")
            {
                case "POST 5656 /api/v1/directplayout":
                    var item = JsonNode.Parse(body);
                    Console.WriteLine($"playout: direct {item["relativeTemplatePath"]} {Fields(item)}");
                    break;
                case "POST 5656 /api/v1/rundown/json":
                    rundown = JsonNode.Parse(body)["content"];
                    focus = -1;
                    Console.WriteLine("playout: rundown");
                    foreach (var template in (rundown["templates"] as JsonArray) ?? new JsonArray())
                    {
                        Console.WriteLine($"  {template["itemID"]} {template["description"]} out {template["out"]}: {Fields(template)}");
                    }
                    break;
                case "GET 5656 /api/v1/rundown/get":
                    if (rundown == null)
                    {
                        context.Response.StatusCode = 404;
                        return;
                    }
                    var answer = Encoding.UTF8.GetBytes(rundown.ToJsonString());
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    break;
                case "GET 5656 /api/v1/rundown/focusFirst":
                    focus = templates?.Count > 0 ? 0 : -1;
                    Console.WriteLine($"playout: focus {Focused(templates)}");
                    break;
                case "GET 5656 /api/v1/rundown/focusNext":
                    focus = Math.Min(focus + 1, (templates?.Count ?? 0) - 1);
                    Console.WriteLine($"playout: focus {Focused(templates)}");
                    break;
                case "GET 5656 /api/v1/item/play":
                    Console.WriteLine($"playout: play {Focused(templates)}");
                    break;
                case "GET 5656 /api/v1/item/stop":
                    Console.WriteLine($"playout: stop {Focused(templates)}");
                    break;
                case "POST 3000 /update":
                    var board = JsonNode.Parse(body);
                    Console.WriteLine($"board: {board["title"]}");
                    foreach (var row in board["data"].AsArray())
                    {
                        Console.WriteLine($"  {row["rank"]} {row["countryCode"]} {row["gold"]} {row["silver"]} {row["bronze"]} {row["total"]}");
                    }
                    break;
                default:
                    Console.WriteLine($"playout: not found {request.HttpMethod} {request.Url}");
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        private string Focused(JsonArray templates)
        {
            var item = focus >= 0 && templates != null && focus < templates.Count ? templates[focus] : null;
            return item == null ? "(nothing focused)" : $"{item["description"]} {item["itemID"]}";
        }

        private static string Fields(JsonNode item)
        {
            return string.Join("; ", item["DataFields"].AsArray()
                .Where(f => f["field"] != null)
                .Select(f => $"{f["field"]}={f["value"]}"));
        }
    }
}
