// Stand-in of the game's HTTP server, run as its own program: listens on 127.0.0.1 until Ctrl+C.
using System;
using System.Threading;

namespace GameServer
{
    class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            GameServerHost host = GameServerHost.Start(string.IsNullOrEmpty(port) ? 5180 : int.Parse(port));
            Console.WriteLine("Game server stand-in on http://127.0.0.1:" + host.Port + "/");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            host.Stop();
        }
    }
}
