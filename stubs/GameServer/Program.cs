// Stands in for the game's server and CDN: `dotnet run --project stubs/GameServer -- --port 8123 [--login-error <code>] [--user <file>]`.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8123;
            string loginError = null, userFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--login-error") loginError = args[i + 1];
                else if (args[i] == "--user") userFile = Path.GetFullPath(args[i + 1]);
                else { Console.Error.WriteLine("usage: GameServer [--port 8123] [--login-error <gs_error_code>] [--user <player file>]"); return 2; }
            }
            var server = new StandInServer(port) { LoginErrorCode = loginError };
            if (userFile != null) server.UserFile = userFile;
            server.Start();
            Console.WriteLine("Game server and CDN stand-in on " + server.Url + " (Ctrl+C stops it)");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
