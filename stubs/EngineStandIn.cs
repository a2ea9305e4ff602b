// Stand-in for the graphics engine, not the engine itself: it listens on 127.0.0.1, reads each
// "<n> <text>" command up to its NUL byte, prints it and answers "<n> OK" and a NUL. Loading a
// scene that was not named on the command line is answered "<n> ERROR scene not found".
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    public class EngineStandIn
    {
        private const string LoadScene = "RENDERER*MAIN_LAYER SET_OBJECT SCENE*";
        private readonly int port;
        private readonly HashSet<string> scenes;

        public EngineStandIn(int port, IEnumerable<string> scenes)
        {
            this.port = port;
            this.scenes = new HashSet<string>(scenes);
        }

        public async Task RunAsync()
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"engine: listening on 127.0.0.1:{port}, scenes: {string.Join(", ", scenes)}");
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                _ = ServeAsync(client);
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var command = new List<byte>();
                var buffer = new byte[4096];
                int read;
                try
                {
                    while ((read = await stream.ReadAsync(buffer)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            if (buffer[i] != 0)
                            {
                                command.Add(buffer[i]);
                                continue;
                            }
                            var reply = Answer(Encoding.UTF8.GetString(command.ToArray()));
                            command.Clear();
                            await stream.WriteAsync(Encoding.UTF8.GetBytes(reply + "\0"));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
            Console.WriteLine("engine: client gone");
        }

        private string Answer(string command)
        {
            Console.WriteLine($"engine: {command}");
            var space = command.IndexOf(' ');
            var number = space < 0 ? command : command[..space];
            var text = space < 0 ? "" : command[(space + 1)..];
            if (text.StartsWith(LoadScene) && !scenes.Contains(text[LoadScene.Length..]))
            {
                return $"{number} ERROR scene not found";
            }
            return $"{number} OK";
        }
    }
}
