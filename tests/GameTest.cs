using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new game: saved state in a folder of its own, the log recorded, and no exception thrown
/// inside the game loop.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> Log = new List<string>();
    readonly List<string> m_Exceptions = new List<string>();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stackTrace, LogType type)
    {
        Log.Add(message);
        if (type == LogType.Exception)
            m_Exceptions.Add(message);
    }

    /// <summary>Starts the game as the example does and runs until the map has started.</summary>
    protected void StartGame()
    {
        Host.Start();
        Engine.Frames(2);
    }

    protected static T Get<T>() { return CocoRoot.GetInstance<T>(); }

    protected static GameObject Find(string name)
    {
        GameObject found = Host.Find(name);
        Assert.True(found != null, "no active object named " + name);
        return found;
    }

    protected static void Click(string name) { EventSystem.Click(Find(name), CocoMainController.UICamera); }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Engine.Reset();
        CocoRoot.Clear();
        if (Directory.Exists(DataPath))
            Directory.Delete(DataPath, true);
        Assert.Empty(m_Exceptions);
    }
}
