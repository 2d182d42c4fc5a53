using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh in a new save folder, as the host does.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("GAME_SERVER_REMOTE_ADDRESS", "127.0.0.1");
        // Quitting closes the static socket for good; each test gets a fresh one.
        网络类.本地客户端.客户端 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        网络类.本地客户端.网络连接判定 = false;
        Engine.sceneBuilder = null;
        Scenes.Start();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrames(1);
    }

    protected static T Script<T>() where T : Component => (T)UnityEngine.Object.FindObjectsOfType(typeof(T), true)[0];

    protected static string Run(string command) => Program.Run(command);

    public virtual void Dispose()
    {
        try { 网络类.本地客户端.客户端.Close(); } catch { }
        网络类.本地客户端.定时发送心跳.Enabled = false;
    }
}
