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

    protected GameServer server;

    protected GameTest(bool online = false)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("GAME_SERVER_REMOTE_ADDRESS", "127.0.0.1");
        // Quitting closes the static socket for good; each test gets a fresh one.
        网络类.本地客户端.客户端 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        网络类.本地客户端.网络连接判定 = false;
        网络类.本地客户端.网络执行流程 = "";
        网络类.本地客户端.聊天界面聊天消息 = 网络类.本地客户端.战斗界面聊天消息 = null;
        foreach (var f in typeof(网络类.本地客户端).GetFields())
            if (f.Name.EndsWith("排行信息")) f.SetValue(null, "");
        if (online)
        {
            server = new GameServer();
            server.Start();
        }
        Scenes.Start();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrames(1);
    }

    static readonly string[] roleButtons = { "飞剑近程介绍/近程飞剑按钮", "飞剑远程介绍/远程飞剑按钮", "道宝法袍介绍/道宝法袍按钮", "道宝雷霆介绍/道宝雷霆按钮" };

    /// <summary>Picks the role in 选择角色场景, as the player does, and runs the battle's first frame.</summary>
    protected static 游戏战斗场景脚本 Battle(int role, bool nightmare = false)
    {
        if (nightmare) PlayerPrefs.SetString("是否噩梦模式", "噩梦");
        Load("选择角色场景");
        Run("click 选择角色界面/1/2/3/" + roleButtons[role - 1]);
        // The role's body shows in the first frame, and its swords start in the next.
        Engine.RunFrames(2);
        return 游戏战斗场景脚本.接口;
    }

    protected static float[] 敌人 => 敌人属性和AI脚本.接口.近程敌人1;

    /// <summary>Seeds Random so that the next crit roll of Range(0, n) is (or is not) 1; returns the damage wave drawn after it.</summary>
    protected static float Seed(bool crit, int n = 50)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            bool c = UnityEngine.Random.Range(0, n) == 1;
            float wave = UnityEngine.Random.Range(0.7f, 1.3f);
            if (c != crit) continue;
            UnityEngine.Random.InitState(seed);
            return wave;
        }
    }

    /// <summary>Waits for the client's receive thread to see what the server answered.</summary>
    protected static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++) System.Threading.Thread.Sleep(10);
        Assert.True(condition());
    }

    protected static T Script<T>() where T : Component => (T)UnityEngine.Object.FindObjectsOfType(typeof(T), true)[0];

    protected static string Run(string command) => Program.Play(command);

    public void Dispose() => StopNetwork();

    /// <summary>Closes the game's client and stops the server, then gives the client a fresh socket.</summary>
    protected void StopNetwork()
    {
        try { 网络类.本地客户端.客户端.Close(); } catch { }
        网络类.本地客户端.定时发送心跳.Enabled = false;
        server?.Dispose();
        server = null;
        // The closed socket's pending receives end by marking the client offline; they must do so
        // before the next test's client connects.
        for (int i = 0; i < 200 && 网络类.本地客户端.网络连接判定; i++) System.Threading.Thread.Sleep(10);
        System.Threading.Thread.Sleep(100);
        网络类.本地客户端.客户端 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        网络类.本地客户端.网络连接判定 = false;
    }
}
