// The start: builds the scene, runs frames in real time (20 ms each) while a thread reads typed
// lines, and prints the screen 1.5 s after each line. End of input ends the program.
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        GameScene.Build(args);
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string typed;
            while ((typed = System.Console.ReadLine()) != null)
            {
                lines.Add(typed);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!lines.IsCompleted)
        {
            if (!lines.TryTake(out string line))
            {
                Run(1);
                continue;
            }
            GameScene.Command(line);
            Run(75);
            foreach (string row in GameScene.Screen())
            {
                System.Console.WriteLine(row);
            }
            System.Console.WriteLine();
        }
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
            Thread.Sleep(20);
        }
    }
}
