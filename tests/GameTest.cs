using System;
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
        Engine.Clear();
        PlayerPrefs.file = Path.GetTempFileName();
        typeof(UIManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Console.SetOut(output);
        ui = Program.Build();
    }

    public void Dispose() => File.Delete(PlayerPrefs.file);
}
