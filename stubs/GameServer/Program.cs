// Stands in for the game's Pelsara server and its sign-in service: the console program, with a command reader on stdin.
using System;
using System.Threading;

namespace Pelsara.StandIn
{
    public static class Program
    {
        public const string Usage =
            "usage: GameServer <port> <secondPort>\n" +
            "  <port>        Pelsara WebSocket, and the sign-in endpoint POST http://127.0.0.1:<port>/auth/installationId/\n" +
            "  <secondPort>  a second Pelsara WebSocket port, where `retry` redirects the clients\n" +
            "commands on stdin:\n" + GameServer.Commands;

        public static int Main(string[] args)
        {
            int port, secondPort;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !int.TryParse(args[1], out secondPort))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var server = new GameServer();
            server.Start(port, secondPort);
            Console.WriteLine(Usage);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    server.Stop();
                    return 0;
                }

                Console.WriteLine(server.Execute(line));
            }

            // No more input (e.g. started with stdin closed): keep serving until the process is ended.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
