// Stand-in for the game's server: the console program.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>
        /// GameServer [port] [--root REPO_DIR] [--roles FILE]
        /// port: 18080 by default; the game socket listens at port + 1. The repo root is found upward from the program's own folder when not given.
        /// --roles: the roles file (accounts and their roles, created roles are written to it); stubs/GameServer/data/roles.json by default.
        /// Reads commands from stdin: "quit" stops; other lines go to HttpServer.Command handlers (the game socket's
        /// "push" and "clients", GameSocketPush.cs).
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 18080;
            string root = null;
            string roles = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--root" && i + 1 < args.Length)
                    root = args[++i];
                else if (args[i] == "--roles" && i + 1 < args.Length)
                    roles = Path.GetFullPath(args[++i]);
                else
                {
                    int p;
                    if (int.TryParse(args[i], out p)) port = p;
                    else
                    {
                        Console.Error.WriteLine("usage: GameServer [port] [--root REPO_DIR] [--roles FILE]");
                        return 2;
                    }
                }
            }
            if (root == null)
                root = HttpServer.FindRepoRoot(AppContext.BaseDirectory) ?? HttpServer.FindRepoRoot(Directory.GetCurrentDirectory());
            if (root == null)
            {
                Console.Error.WriteLine("cant find the repository root, use --root");
                return 2;
            }

            var server = new HttpServer(port, root);
            server.GameSocketPort = port + 1;
            server.Start();
            // the game socket, at the port the login hands out
            var game_socket = new GameSocketServer(server);
            if (roles != null)
                game_socket.RolesPath = roles;
            game_socket.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit" || line == "exit")
                {
                    game_socket.Stop();
                    server.Stop();
                    return 0;
                }
                if (line.Length > 0)
                    server.RunCommand(line);
            }
            // stdin closed (started in the background): serve until killed
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
