using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// The text player's console: game time follows the wall clock; commands are read one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var player = new Player(Console.Out);
        player.Start();
        player.Execute("show Start");
        Console.WriteLine("commands: show [path], tap <path>, swipe <path> left|right, type <path> <text>, wait <seconds>, pause, resume, quit");

        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!player.Ended)
        {
            double now = clock.Elapsed.TotalSeconds;
            player.Frame((float)(now - last));
            last = now;
            if (now >= waitUntil)
            {
                if (lines.TryTake(out string line, 33))
                {
                    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                    waitUntil = clock.Elapsed.TotalSeconds + player.Execute(line);
                }
                else if (lines.IsCompleted) player.Quit();
            }
            else Thread.Sleep(33);
        }
    }
}
