/*
 * Base for the game tests: each test gets a fresh temporary data folder, new Facebook and in-app
 * singletons and cleared static progress, then starts in an empty scene. Parallel runs are turned
 * off because these statics and the host are shared. Dispose returns to the empty scene and
 * deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AVSharedScripts;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and services, with the scenes the start builds.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A unique folder for each test, so saved files never carry over.
    /// </summary>
    readonly string m_DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Scenes.Register();
        Host.Scenes["Empty"] = () => { };
        Application.persistentDataPath = m_DataPath;
        AVFacebook.Instance = new AVFacebook();
        AVInAppUnity.Instance = new AVInAppUnity();
        Mission.Progress.Clear();
        REMain.DebugLogs.Clear();
        TempData.GameState = GameState.MainMenu;
        TempData.ScoreThisRun = 0;
        Start("Empty");
    }

    protected static void Start(string scene)
    {
        Host.Start(scene);
        // One frame runs after loading, so the scene has updated once before the test inspects it.
        Host.Frame();
    }

    /// <summary>User actions, as the start takes them.</summary>
    protected static void Do(params string[] lines)
    {
        foreach (var line in lines)
            Program.Run(line);
    }

    protected static GameObject Named(string name)
    {
        return Host.AllGameObjects().First(go => go.name == name);
    }

    protected static string Text(string name)
    {
        return Named(name).GetComponent<tk2dTextMesh>().text;
    }

    protected static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port, which is read back before the listener
        // stops.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        Host.Start("Empty");
        if (Directory.Exists(m_DataPath))
            Directory.Delete(m_DataPath, true);
    }
}
