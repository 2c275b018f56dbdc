// Stands in for the Unity player: sets up the engine stand-in, creates App, runs frames and reads commands from stdin.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace UnityPlayer
{
    public static class Program
    {
        public const float dt = 1f / 30f;

        public static bool fast;
        public static long frame_count;

        static readonly BlockingCollection<string> _lines = new BlockingCollection<string>();
        static volatile bool _stdin_eof;
        static readonly Stopwatch _clock = Stopwatch.StartNew();
        static double _next_frame_ms;

        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            string data_dir = null, persistent_dir = null, platform = null;
            bool editor = false;
            long max_frames = -1;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data": data_dir = args[++i]; break;
                    case "--persistent": persistent_dir = args[++i]; break;
                    case "--platform": platform = args[++i]; break;
                    case "--editor": editor = true; break;
                    case "--frames": max_frames = long.Parse(args[++i]); break;
                    case "--fast": fast = true; break;
                    default:
                        Console.Error.WriteLine("usage: UnityPlayer [--data DIR] [--persistent DIR] [--platform Android|IPhonePlayer|...] [--editor] [--frames N] [--fast]");
                        return 2;
                }
            }
            Settings.Apply(data_dir, persistent_dir, platform, editor);
            HookAssemblyResolve();

            CreateApp();
            Frame();
            StandInLoop.Focus(true);

            // Ctrl+C leaves like the player's close button: the loop ends and OnApplicationQuit goes out
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; StandInLoop.quit_requested = true; };
            var reader = new Thread(ReadStdin) { IsBackground = true, Name = "stdin" };
            reader.Start();

            bool interactive = !Console.IsInputRedirected;
            while (!StandInLoop.quit_requested)
            {
                if (max_frames >= 0 && frame_count >= max_frames)
                    break;
                // Nothing from stdin: the player keeps playing when it is on a terminal or the input has ended;
                // a piped script whose lines keep coming runs frames only by its own commands (frames, wait), so its
                // runs repeat; while its input pauses the player keeps playing too, as Unity's never stops its frames
                // (GamePlugins' daemon thread takes 3 s without an Update for a dead loop).
                string line;
                if (!_lines.TryTake(out line))
                {
                    if (interactive || _stdin_eof)
                    {
                        Frame();
                        continue;
                    }
                    if (!_lines.TryTake(out line, 20))
                    {
                        Frame();
                        continue;
                    }
                }
                if (!Commands.Run(line))
                    break;
            }
            // as the player does on leaving: OnApplicationQuit to every behaviour
            StandInLoop.Quit();
            Console.Out.Flush();
            // the player ends the process on leaving, with the threads the game started (GamePlugins' daemon thread)
            Environment.Exit(0);
            return 0;
        }

        static void ReadStdin()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                _lines.Add(line);
            _stdin_eof = true;
        }

        /// One player frame at the steady step; waits for real time unless --fast.
        public static void Frame()
        {
            if (fast)
            {
                // still let the asynchronous downloads move between frames
                Thread.Sleep(1);
            }
            else
            {
                double now = _clock.Elapsed.TotalMilliseconds;
                if (_next_frame_ms > now)
                    Thread.Sleep((int)(_next_frame_ms - now));
                _next_frame_ms = Math.Max(now, _next_frame_ms) + dt * 1000.0;
            }
            try
            {
                StandInLoop.Frame(dt);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("frame {0}: {1}", frame_count, e);
            }
            frame_count++;
        }

        /// The root GameObject with the App component, the main camera and the UI root, as the player's first scene holds them.
        static void CreateApp()
        {
            Assembly game = Assembly.Load("Assembly-CSharp");
            Type app_type = game.GetType("App");
            if (app_type == null)
                throw new Exception("Assembly-CSharp has no type App");
            var go = new GameObject("App");
            go.AddComponent(app_type);
            // and the camera every new scene holds, tagged MainCamera (BaseApp.Init takes Camera.main for the game's camera)
            var cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            // and the screen-sized UI root the first scene holds as an instantiated prefab (the skill bars place
            // themselves by its size: SkillUtils.GetSkillRefinedPosition)
            var refined = new GameObject("UguiRefined(Clone)");
            refined.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        }

        /// The game loads GameBase and GamePlugins with Assembly.Load(byte[]): each gets its own load context, whose
        /// references fall back here. Answer with the assembly already loaded under that name (the game's own
        /// GameBase for GamePlugins, Assembly-CSharp, UnityEngine), else with a dll beside the player (protobuf-net).
        static void HookAssemblyResolve()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                Assembly found = AppDomain.CurrentDomain.GetAssemblies()
                    .LastOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    return found;
                string path = Path.Combine(AppContext.BaseDirectory, name + ".dll");
                if (File.Exists(path))
                    return System.Runtime.Loader.AssemblyLoadContext.Default.LoadFromAssemblyPath(path);
                return null;
            };
        }
    }
}
