// Stand-ins for the two outside programs that Olympics Medal Standings drives and that are not to
// be had here: the graphics engine (TCP, EngineStandIn) and the HTML playout server (HTTP,
// PlayoutStandIn). Not the real programs: each prints what it is sent and answers just enough for
// the window's jobs to run by hand.
//
// dotnet run --project stubs -- [--port 6100] [SCENE ...]
// The scenes named are the ones the engine stand-in can load; any other is answered with an error.
using StandIns;

var port = 6100;
var scenes = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[++i]);
    }
    else
    {
        scenes.Add(args[i]);
    }
}

await Task.WhenAll(new EngineStandIn(port, scenes).RunAsync(), new PlayoutStandIn().RunAsync());
