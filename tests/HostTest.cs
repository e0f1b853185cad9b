using System;
using System.IO;
using UnityEngine;
using Xunit;

// What the tests of the host's scenes share: a fresh save folder, the engine reset, the printed output
// kept, and no exception caught by the engine by the end.
public abstract class HostTest : IDisposable
{
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter stdout = Console.Out, stderr = Console.Error;

    protected HostTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Console.SetOut(output);
        Console.SetError(output);
        Engine.Reset();
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
        Assert.Empty(Engine.Exceptions);
    }

    protected static string Run(string line) => Commands.Run(line);

    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 3600 && !done(); i++)
            Engine.Frame();
        Assert.True(done());
    }

    /// <summary>Starts the host with the tutorial seen ("Help" set): it goes on to GamePlay.</summary>
    protected static void StartInGamePlay()
    {
        PlayerPrefs.SetInt("Help", 1);
        Commands.Setup();
        Until(() => Engine.ActiveSceneName == "GamePlay");
        Run("frames 2");
    }
}
