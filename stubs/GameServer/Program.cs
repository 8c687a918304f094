// Stand-in for the game's rank/login server, not the real one: starts a Server on 127.0.0.1 and
// runs until killed or Ctrl+C.
using System;
using System.Threading;

namespace GameServer {

    public static class Program {

        /// <summary>Usage: GameServer [port] (11001 by default).</summary>
        public static int Main(string[] args) {
            int port = Server.DefaultPort;
            if (args.Length > 0 && !int.TryParse(args[0], out port)) {
                Console.Error.WriteLine("usage: GameServer [port]");
                return 2;
            }
            Server server = new Server(port);
            server.Start();
            Console.WriteLine("GameServer (stand-in) listening on 127.0.0.1:" + server.Port);

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => {
                e.Cancel = true;
                quit.Set();
            };
            quit.WaitOne();
            server.Stop();
            Console.WriteLine("GameServer stopped");
            return 0;
        }
    }
}
