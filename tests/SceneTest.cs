using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state (frame time, input, saved preferences) is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with the example's scene after its first frame, with preferences of its own.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly string preferences = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    protected Scene scene;

    protected SceneTest()
    {
        PlayerPrefs.path = preferences;
        scene = new Scene();
        Engine.Frame();
    }

    public void Dispose()
    {
        File.Delete(preferences);
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
