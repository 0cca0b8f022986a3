// Stand-in for the Unity player executable: loads the first scene (Scene.Build, which starts SGGame), then runs the
// frame loop paced at about 60 frames a second, executing the commands typed on stdin between frames (Commands).
// Before the scene it brings up the SDK plugin and the platform sign-in server (StandIns).
//   dotnet run --project stubs/Player [-- --frames N] [--fast]
//   --frames N  stop after N frames;  --fast  don't pace frames to real time
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        private static readonly ConcurrentQueue<string> sInput = new ConcurrentQueue<string>();

        public static int Main(string[] args)
        {
            long maxFrames = -1;
            bool fast = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length)
                {
                    maxFrames = long.Parse(args[++i], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--fast")
                {
                    fast = true;
                }
            }

            IDisposable platform = StandIns.Start(Console.Out.WriteLine);
            Console.Out.WriteLine("Player: loading scene 0");
            Scene.Build();

            Thread reader = new Thread(ReadInput);
            reader.IsBackground = true;
            reader.Name = "stdin";
            reader.Start();

            Run(maxFrames, fast);
            Console.Out.WriteLine("Player: stopped at frame " + Time.frameCount);
            if (platform != null)
            {
                platform.Dispose();
            }
            return 0;
        }

        private static void ReadInput()
        {
            try
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    sInput.Enqueue(line);
                }
            }
            catch (Exception)
            {
            }
        }

        // The frame loop: commands, then one engine frame, then wait out the rest of the frame time.
        public static void Run(long maxFrames, bool fast)
        {
            Stopwatch clock = Stopwatch.StartNew();
            long frames = 0;
            double next = 0;
            while (!Engine.QuitRequested && (maxFrames < 0 || frames < maxFrames))
            {
                string line;
                while (sInput.TryDequeue(out line))
                {
                    string output = Commands.Run(line);
                    if (output.Length > 0)
                    {
                        Console.Out.WriteLine(output);
                    }
                    if (Engine.QuitRequested)
                    {
                        return;
                    }
                }
                Engine.Step();
                frames++;
                if (!fast)
                {
                    next += Engine.FrameTime * 1000.0;
                    double wait = next - clock.Elapsed.TotalMilliseconds;
                    if (wait > 1)
                    {
                        Thread.Sleep((int)wait);
                    }
                    else if (wait < -250)
                    {
                        next = clock.Elapsed.TotalMilliseconds;
                    }
                }
            }
        }
    }
}
