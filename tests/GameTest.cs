using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty world with the build's scenes, and reads what the game logs.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Build();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected static Transform[] Named(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
}
