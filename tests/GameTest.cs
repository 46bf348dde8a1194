using System;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new scene, built by the example's own code, with empty PlayerPrefs.
public abstract class GameTest : IDisposable
{
    protected readonly UIManager ui;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        // The world, the pending Invokes and PlayerPrefs are static and outlive a test, so each
        // test clears them.
        Engine.Clear();
        PlayerPrefs.file = Path.GetTempFileName();
        // The static instance is reset so that the manager built next can become the instance.
        typeof(UIManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The output is captured because tests check sounds, ads, purchases and links through the
        // printed lines.
        Console.SetOut(output);
        ui = Program.Build();
    }

    public void Dispose() => File.Delete(PlayerPrefs.file);

    // Typed lines, as the example's loop runs them: each line, then a frame.
    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Do(line);
            Engine.Frame(Program.FrameTime);
        }
    }

    protected static bool Shows(string name) => Program.Shown().Contains(name);
    protected static Level Level(int number) => GameObject.Find(number.ToString()).GetComponent<Level>();
}
