/*
 * Runs the client against a local GameServer the harness starts for every test, checking the fixed
 * 1024-byte packet format, how received packets fill the client's static 排行信息 and chat fields,
 * what the game uploads at launch, quit and return, the chat window with its masking and cooldown,
 * and reconnecting. Ask plays a second player: it opens its own TCP connection, sends one packet
 * built by the client's own encoder and reads one whole packet back. The tests take the reflection
 * order of the fields ending in 排行信息 to match packet types 2 to 17 and the sixteen ranking
 * methods, so the nth field serves type n + 2.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using 客户端类 = 网络类.本地客户端;

public class NetworkTests : GameTest
{
    /// <summary>
    /// online: true makes the harness start a GameServer before the scene, so the client connects
    /// at launch.
    /// </summary>
    public NetworkTests() : base(online: true) { }

    /// <summary>Another player: sends one packet as the game does and reads the server's answer.</summary>
    static string Ask(int type, string body)
    {
        // ReceiveTimeout makes a missing answer fail the read after five seconds instead of
        // hanging the test.
        using var other = new TcpClient("127.0.0.1", GameServer.Port) { ReceiveTimeout = 5000 };
        other.GetStream().Write(客户端类.发送消息封装(type, body));
        var answer = new byte[1024];
        // Every packet is 1024 bytes, so reading exactly that many consumes one whole answer.
        other.GetStream().ReadExactly(answer);
        // The body starts after the 8-byte header of type and length, and its UTF-8 byte count is
        // the int at offset 4.
        return Encoding.UTF8.GetString(answer, 8, BitConverter.ToInt32(answer, 4));
    }

    static byte[] Packet(int type, string body, int? length = null)
    {
        var packet = 客户端类.发送消息封装(type, body);
        // Overwriting the length at offset 4 forges a header that disagrees with the body, for the
        // drop checks.
        if (length != null) BitConverter.GetBytes(length.Value).CopyTo(packet, 4);
        return packet;
    }

    [Fact]
    public void LaunchUploadsAllBestsAndTheLeaderboardShowsThem()
    {
        // These bests, and the sample records 测试用方法 writes, are uploaded when the game launches
        // again after the network restart.
        PlayerPrefs.SetInt("最大关卡编号", 250);
        PlayerPrefs.SetInt("噩梦角色4最大关卡", 31);
        Run("call 开始场景脚本.测试用方法");
        PlayerPrefs.Save();
        StopNetwork();
        server = new GameServer();
        server.Start();
        Scenes.Start();
        WaitFor(() => 客户端类.噩梦233关排行信息.Length > 0);
        // The sample records show in the challenge rankings as day counts, and the role-4
        // nightmare ranking holds the one best of 31.
        Assert.Contains("[22]天", 客户端类.噩梦20关排行信息);
        Assert.Contains("[12]天", 客户端类.噩梦233关排行信息);
        Assert.Equal("第1名 道友1 [31]关\n", 客户端类.噩梦雷霆关卡排行信息);
        // Type 2 with body 100 reports this other player's best and answers with the normal
        // ranking, where 250 is first.
        Assert.StartsWith("第1名 道友1 [250]关", Ask(2, "100"));
        Run("call 排行榜.普通关卡按钮方法");
        WaitFor(() => 客户端类.普通关卡排行信息.Contains("道友2 [100]关"));
        Run("call 排行榜类.普通关卡排行方法");
        Assert.Equal("第1名 道友1 [250]关\n第2名 道友2 [100]关\n", Script<排行榜类>().噩梦关卡排名显示.text);
        Assert.Equal("道友为:[250]关", Script<排行榜类>().关卡成绩.text);
    }

    [Fact]
    public void EachOfTheSixteenRankingsShowsItsListAndThePlayersBest()
    {
        var rankings = new[] { "普通关卡排行方法", "噩梦关卡排行方法", "普通近程关卡排行方法", "普通远程关卡排行方法", "普通法袍关卡排行方法", "普通雷霆关卡排行方法",
            "噩梦近程关卡排行方法", "噩梦远程排行方法", "噩梦法袍排行方法", "噩梦雷霆关卡排行方法", "普通20关排行方法", "普通88关排行方法", "普通233关排行方法",
            "噩梦20关排行方法", "噩梦88关排行方法", "噩梦233关排行方法" };
        var keys = new[] { "最大关卡编号", "噩梦模式最大关卡编号", "角色1最大关卡", "角色2最大关卡", "角色3最大关卡", "角色4最大关卡",
            "噩梦角色1最大关卡", "噩梦角色2最大关卡", "噩梦角色3最大关卡", "噩梦角色4最大关卡" };
        // Each key gets 100 + i so every ranking's expected best is distinct: key 3, 角色2最大关卡,
        // shows [103].
        for (int i = 0; i < keys.Length; i++) PlayerPrefs.SetInt(keys[i], 100 + i);
        WaitFor(() => 客户端类.噩梦雷霆关卡排行信息.Length > 0);
        var fields = typeof(客户端类).GetFields().Where(f => f.Name.EndsWith("排行信息")).ToArray();
        for (int i = 0; i < 16; i++)
        {
            // A marker in the ith field and a call to the ith method check that each method shows
            // its own field; the six challenge rankings, from i = 10, show no record while the
            // record lists are empty.
            fields[i].SetValue(null, "榜" + i);
            Run("call 排行榜类." + rankings[i]);
            Assert.Equal("榜" + i, Script<排行榜类>().噩梦关卡排名显示.text);
            Assert.Equal(i < 10 ? $"道友为:[{100 + i}]关" : "道友没有有效记录", Script<排行榜类>().关卡成绩.text);
        }
        // A challenge record shows its time in days instead; the list is cleared afterwards
        // because it is static and outlives the test.
        玩家记录类.玩家噩梦88关记录.Add(new 玩家挑战模式记录类 { 挑战所用时间 = "61" });
        Run("call 排行榜类.噩梦88关排行方法");
        Assert.Equal("道友为:[61]天", Script<排行榜类>().关卡成绩.text);
        玩家记录类.玩家噩梦88关记录.Clear();
    }

    [Fact]
    public void QuittingReportsImprovedBestsAndClosesTheConnection()
    {
        PlayerPrefs.SetInt("噩梦角色2最大关卡", 3);
        var 战斗 = Battle(2, nightmare: true);
        // With a stored best of 3, reaching level 9 in nightmare improves both the mode's and role
        // 2's best.
        战斗.关卡编号 = 9;
        WaitFor(() => 客户端类.噩梦雷霆关卡排行信息.Length > 0);
        Run("call 游戏战斗场景脚本.退出游戏按钮方法");
        Assert.True(Application.isQuitting);
        Assert.True(客户端类.客户端.SafeHandle.IsClosed);
        Assert.Equal(9, PlayerPrefs.GetInt("噩梦模式最大关卡编号"));
        Assert.Equal(9, PlayerPrefs.GetInt("噩梦角色2最大关卡"));
        // The game closes right after sending, so only its first report is sure to be read.
        WaitFor(() => Ask(3, "0").Contains("[9]关"));
    }

    [Fact]
    public void BackToStartReportsImprovedBestsWithTheModesCodes()
    {
        PlayerPrefs.SetInt("噩梦角色4最大关卡", 3);
        var 战斗 = Battle(4, nightmare: true);
        // Role 4's nightmare best rises from 3 to 12 on return.
        战斗.关卡编号 = 12;
        Run("call 游戏战斗场景脚本.返回按钮方法");
        Assert.Equal("开始场景", Engine.sceneName);
        // Types 3 and 11 are the nightmare overall and nightmare role-4 rankings, fields 1 and 9;
        // their normal-mode counterparts, types 2 and 7, must not carry 12.
        WaitFor(() => Ask(3, "0").Contains("[12]关") && Ask(11, "0").Contains("[12]关"));
        Assert.DoesNotContain("[12]关", Ask(7, "0") + Ask(2, "0"));
    }

    [Fact]
    public void ChatSendsMaskedLinesShowsThemAndCoolsDown()
    {
        var 战斗 = Battle(1);
        using var other = new TcpClient("127.0.0.1", GameServer.Port) { ReceiveTimeout = 5000 };
        var line = new byte[1024];
        // The other client first asks for a ranking and reads the answer, so the next packet it
        // reads is the chat broadcast.
        other.GetStream().Write(客户端类.发送消息封装(2, "0"));
        other.GetStream().ReadExactly(line);
        Run("call 游戏战斗场景脚本.聊天按钮方法");
        Run("frames 1");
        var 聊天 = 聊天类.接口;
        // Opening chat slows time to 0.001 instead of stopping it.
        Assert.Equal(0.001f, Time.timeScale);
        Run("type 战斗界面/聊天窗口显示/玩家输入框 你好 笨蛋");
        Run("call 聊天类.发送消息方法");
        other.GetStream().ReadExactly(line);
        // The broadcast is type 1, with the sender's name before the masked text; the typed space
        // is gone.
        Assert.Equal((1, "道友1:你好**\n"), (BitConverter.ToInt32(line, 0), Encoding.UTF8.GetString(line, 8, BitConverter.ToInt32(line, 4))));
        WaitFor(() => 客户端类.战斗界面聊天消息 == "道友1:你好**\n");
        Run("frames 1");
        Assert.Equal("道友1:你好**\n", 聊天.聊天界面聊天信息.text);
        Assert.Equal("道友1:你好**\n", 聊天.战斗界面聊天信息.text);
        Assert.Equal(new Color(0, 255, 0), 聊天.网络状态显示.color);
        Assert.Equal("", 聊天.玩家输入框.text);
        // The input box is cleared after sending and takes at most 12 characters.
        Assert.Equal(12, 聊天.玩家输入框.characterLimit);
        Assert.False(聊天.能否发言判定);
        // A second send during the cooldown appends the cooldown notice.
        Run("call 聊天类.发送消息方法");
        Assert.EndsWith("*********冷却中*********** \n", 聊天.聊天界面聊天信息.text);
        // Ten seconds, at the chat's time scale of 0.001 and after it at the battle's.
        Run("frames 250");
        Run("call 聊天类.返回按钮");
        Assert.False(战斗.聊天窗口显示.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // After chat closes, 245 frames are not enough, but 10 more end the cooldown.
        Run("frames 245");
        Assert.False(聊天.能否发言判定);
        Run("frames 10");
        Assert.True(聊天.能否发言判定);
        // A line that arrives while the window is closed shows on the battle panel.
        other.GetStream().Write(客户端类.发送消息封装(1, "再会"));
        // The other client's line comes back under its own name and shows on the battle panel
        // after a frame.
        WaitFor(() => 客户端类.战斗界面聊天消息 == "道友2:再会\n");
        Run("frames 1");
        Assert.Equal("道友2:再会\n", 聊天.战斗界面聊天信息.text);
    }

    [Theory]
    [InlineData("滚开", "*开")]
    [InlineData("你好 笨蛋", "你好**")]
    [InlineData("王八蛋呀", "***呀")]
    [InlineData("狗娘养的", "****")]
    [InlineData("你笨蛋了", "你笨蛋了")]
    public void SensitiveWordsOfOneToFourCharactersAreMaskedWhereTheirChunkStarts(string typed, string sent)
    {
        Battle(1);
        Run("call 游戏战斗场景脚本.聊天按钮方法");
        Run("frames 1");
        Run("type 战斗界面/聊天窗口显示/玩家输入框 " + typed);
        // 玩家输入解析 is called directly, so the masked result can be read without sending it; the word
        // masked in the second case passes unchanged in the last, where it doesn't start the
        // chunk.
        聊天类.接口.玩家输入解析();
        Assert.Equal(sent, 聊天类.接口.屏蔽过的信息);
    }

    [Fact]
    public void ChatOpenConnectsWhenOfflineAndTheLightShowsTheState()
    {
        // With no server when chat opens, the light turns red and the offline notice is appended.
        StopNetwork();
        Battle(1);
        Run("call 游戏战斗场景脚本.聊天按钮方法");
        Run("frames 1");
        Assert.Equal(new Color(255, 0, 0), 聊天类.接口.网络状态显示.color);
        Assert.EndsWith("服务器好像掉线了", 聊天类.接口.聊天界面聊天信息.text);
        server = new GameServer();
        server.Start();
        Run("call 聊天类.返回按钮");
        // Reopening chat with the server running connects at once, before any frame, and the next
        // frame turns the light green.
        Run("call 游戏战斗场景脚本.聊天按钮方法");
        Assert.True(客户端类.网络连接判定);
        Run("frames 1");
        Assert.Equal(new Color(0, 255, 0), 聊天类.接口.网络状态显示.color);
    }

    [Fact]
    public void TheClientConnectsAndSendsAHeartbeatEverySecond()
    {
        // The flow log starts with the connect message and later logs a heartbeat.
        Assert.True(客户端类.网络连接判定);
        Assert.StartsWith("成功链接服务器\n", 客户端类.网络执行流程);
        WaitFor(() => 客户端类.网络执行流程.Contains("成功发送心跳"));
    }

    [Fact]
    public void WithoutALocalServerTheClientConnectsToTheRemoteAddressSetting()
    {
        StopNetwork();
        // With no local server the client connects to the address in GAME_SERVER_REMOTE_ADDRESS,
        // here a listener on a second loopback address.
        var remote = new TcpListener(System.Net.IPAddress.Parse("127.0.0.2"), GameServer.Port);
        remote.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_REMOTE_ADDRESS", "127.0.0.2");
        客户端类.链接服务器();
        Assert.True(客户端类.网络连接判定);
        using var accepted = remote.AcceptTcpClient();
        Assert.True(accepted.Connected);
        remote.Stop();
        // A packet that arrives in two reads is parsed once it is whole.
        var packet = 客户端类.发送消息封装(2, "第1名 道友1 [7]关\n");
        // 10 + 1014 = 1024 bytes: the first write holds the header and part of the body, and the
        // pause lets the client's receive see the two writes apart.
        accepted.GetStream().Write(packet, 0, 10);
        System.Threading.Thread.Sleep(100);
        accepted.GetStream().Write(packet, 10, 1014);
        WaitFor(() => 客户端类.普通关卡排行信息 == "第1名 道友1 [7]关\n");
    }

    [Fact]
    public void PacketsAreTypeLengthAndBodyInOneKilobyte()
    {
        var packet = 客户端类.发送消息封装(1, "hi");
        // Type 1 and body length 2 are little-endian int32s, followed by the body bytes and zero
        // padding up to 1024.
        Assert.Equal(1024, packet.Length);
        Assert.Equal(new byte[] { 1, 0, 0, 0, 2, 0, 0, 0, (byte)'h', (byte)'i', 0 }, packet.Take(11));
        // 1024 minus the 8-byte header leaves 1016 body bytes, so 1017 ASCII characters overflow
        // and throw.
        Assert.Throws<ArgumentException>(() => 客户端类.发送消息封装(1, new string('a', 1017)));
    }

    [Fact]
    public void EveryTypeFromOneToSeventeenIsParsedIntoItsField()
    {
        WaitFor(() => 客户端类.噩梦雷霆关卡排行信息.Length > 0);
        var fields = typeof(客户端类).GetFields().Where(f => f.Name.EndsWith("排行信息")).ToArray();
        客户端类.聊天界面聊天消息 = "a";
        // Type 1 appends to the chat window's text, "a" + "b", but replaces the battle panel's.
        客户端类.接收消息解析(Packet(1, "b"));
        Assert.Equal(("ab", "b"), (客户端类.聊天界面聊天消息, 客户端类.战斗界面聊天消息));
        for (int type = 2; type <= 17; type++)
        {
            // Type n fills field n - 2, e.g. type 2 fills the first, 普通关卡排行信息.
            客户端类.接收消息解析(Packet(type, "榜" + type));
            Assert.Equal("榜" + type, fields[type - 2].GetValue(null));
        }
    }

    [Fact]
    public void ABadLengthOrAnUnknownTypeIsDropped()
    {
        WaitFor(() => 客户端类.噩梦雷霆关卡排行信息.Length > 0);
        客户端类.普通关卡排行信息 = "原样";
        // 1017 is over the 1016-byte body limit and -1 is negative; both are dropped and logged,
        // leaving the field as it was.
        客户端类.接收消息解析(Packet(2, "坏", length: 1017));
        客户端类.接收消息解析(Packet(2, "坏", length: -1));
        Assert.Equal("原样", 客户端类.普通关卡排行信息);
        Assert.Contains("接收到的消息长度无效,已丢弃", 客户端类.网络执行流程);
        // An unknown type 18 and a 7-byte buffer, shorter than the 8-byte header, leave the field
        // unchanged too.
        客户端类.接收消息解析(Packet(18, "坏", length: 5000));
        客户端类.接收消息解析(new byte[7]);
        Assert.Equal("原样", 客户端类.普通关卡排行信息);
    }
}
