/*
 * Checks the start, role-choice and skin scenes: save files and launch counting, achievements,
 * panels, settings, mode switches, challenge codes, record reading and writing, role base stats
 * and skin draws. Relaunch saves PlayerPrefs and restarts the game in the same save folder, so a
 * test can change stored values and see how the next launch reads them. Records live in static
 * lists on 玩家记录类 and in one .dat file per record list.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartSceneTests : GameTest
{
    /// <summary>
    /// GameObject.Find skips inactive objects, so this throws when the label's panel is closed.
    /// </summary>
    static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
    static GameObject[] 成就文字组 => Script<开始场景脚本>().成就文字组;

    static void Relaunch()
    {
        // Saving first carries values set directly on PlayerPrefs into the next launch.
        PlayerPrefs.Save();
        Scenes.Start();
    }

    [Fact]
    public void LaunchCreatesSavesCountsLaunchesAndFillsTheRecords()
    {
        // A fresh launch creates the six record files and counts itself as the first launch.
        Assert.Equal(6, Directory.GetFiles(dataPath, "*.dat").Length);
        Assert.Equal(1, PlayerPrefs.GetInt("游戏打开次数"));
        PlayerPrefs.SetInt("最大关卡编号", 250);
        PlayerPrefs.SetFloat("游戏整体声音", 0.25f);
        Relaunch();
        Assert.Equal(2, PlayerPrefs.GetInt("游戏打开次数"));
        // The stored volume is applied to AudioListener at launch.
        Assert.Equal(0.25f, AudioListener.volume);
        Run("click 开始界面/UI界面/设置打开按钮");
        Assert.Contains("普通模式最高关卡:250", Text("开始界面/游戏设置界面/玩家游戏记录标签"));
        Assert.Contains("游戏打开次数:2", Text("开始界面/游戏设置界面/玩家游戏记录标签"));
        // A role with no best shows [0].
        Assert.Contains("近程飞剑:[0]关", Text("开始界面/游戏设置界面/玩家角色记录标签"));
        Assert.Equal("点击我的成绩查看历史成绩", Text("开始界面/UI界面/挑战模式界面/玩家挑战模式记录标签"));
    }

    [Fact]
    public void AchievementsUnlockAtTheirThresholdsAndGrantSkinPoints()
    {
        PlayerPrefs.SetInt("最大关卡编号", 200);
        PlayerPrefs.SetInt("玩家死亡次数", 5);
        PlayerPrefs.SetFloat("玩家最大灵气", 500000);
        Relaunch();
        // 200 levels, 5 deaths and 500000 灵气 unlock eleven of the 48 achievements, for 11 points
        // and 5 skin points.
        var shown = Enumerable.Range(0, 48).Where(i => 成就文字组[i].activeSelf).ToArray();
        Assert.Equal(new[] { 0, 1, 28, 29, 30, 31, 32, 33, 34, 35, 37 }, shown);
        Assert.Equal(11, PlayerPrefs.GetInt("玩家最大成就点数"));
        Assert.Equal(5, PlayerPrefs.GetInt("玩家皮肤点数"));
        Run("click 开始界面/UI界面/成就打开按钮");
        Run("frames 1");
        Assert.Equal("11", Text("开始界面/游戏成就界面/成就点数/成就点数标签"));
        Assert.Equal(11, Script<游戏成就收集>().玩家成就点数);
        // Points already granted are not granted again.
        Relaunch();
        Assert.Equal(5, PlayerPrefs.GetInt("玩家皮肤点数"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        foreach (var (panel, open, close) in new[] { ("游戏成就界面", "UI界面/成就打开按钮", "游戏成就界面/成就关闭按钮"),
                     ("制作人员界面", "UI界面/制作打开按钮", "制作人员界面/制作关闭按钮"), ("游戏设置界面", "UI界面/设置打开按钮", "游戏设置界面/设置关闭按钮") })
        {
            // Find returns null for an inactive panel, so null means closed.
            Assert.Null(GameObject.Find("开始界面/" + panel));
            Run("click 开始界面/" + open);
            Assert.NotNull(GameObject.Find("开始界面/" + panel));
            Run("click 开始界面/" + close);
            Assert.Null(GameObject.Find("开始界面/" + panel));
        }
    }

    [Fact]
    public void SettingsSaveTheVolumeAndTheJoystick()
    {
        Run("click 开始界面/UI界面/设置打开按钮");
        Run("set 开始界面/游戏设置界面/音量调节滑块 0.4");
        Run("set 开始界面/游戏设置界面/跟随手指 true");
        Run("frames 1");
        // The slider sets and stores the volume, and the follow toggle stores 跟随.
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("游戏整体声音"));
        Assert.Equal("跟随", PlayerPrefs.GetString("摇杆类型"));
        // Switching to the fixed toggle stores 固定, and the next launch turns that toggle on from
        // the stored value.
        Run("set 开始界面/游戏设置界面/跟随手指 false");
        Run("set 开始界面/游戏设置界面/固定摇杆 true");
        Run("frames 1");
        Assert.Equal("固定", PlayerPrefs.GetString("摇杆类型"));
        Relaunch();
        Run("click 开始界面/UI界面/设置打开按钮");
        Assert.True(GameObject.Find("开始界面/游戏设置界面/固定摇杆").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void NightmareSwitchSavesTheModeAndShowsItsPanel()
    {
        Run("frames 1");
        // A fresh launch stores 普通 after a frame; the switch stores 噩梦 and shows the nightmare
        // panel.
        Assert.Equal("普通", PlayerPrefs.GetString("是否噩梦模式"));
        Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
        Run("frames 1");
        Assert.Equal("噩梦", PlayerPrefs.GetString("是否噩梦模式"));
        Assert.NotNull(GameObject.Find("开始界面/UI界面/噩梦模式界面/噩梦开启界面"));
    }

    [Fact]
    public void StartGameIsEndlessModeAndGoesToTheRoleChoice()
    {
        // Start game resets any challenge code to 0.
        PlayerPrefs.SetInt("挑战模式编号", 3);
        Run("click 开始界面/UI界面/开始游戏按钮");
        Assert.Equal(0, PlayerPrefs.GetInt("挑战模式编号"));
        Assert.Equal("选择角色场景", Engine.sceneName);
    }

    [Theory]
    [InlineData(false, 1, 2, 3)]
    [InlineData(true, 4, 5, 6)]
    public void ChallengeModesTakeTheirCodeByMode(bool nightmare, int code1, int code2, int code3)
    {
        int[] codes = { code1, code2, code3 };
        for (int i = 1; i <= 3; i++)
        {
            // Each challenge is chosen from a freshly loaded start scene, since choosing one
            // leaves for the role scene; nightmare codes are the normal ones plus 3.
            Load("开始场景");
            if (nightmare) Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
            Run("frames 1");
            Run($"call 开始场景脚本.挑战模式{i}方法");
            Assert.Equal(codes[i - 1], PlayerPrefs.GetInt("挑战模式编号"));
            Assert.Equal("选择角色场景", Engine.sceneName);
        }
    }

    [Fact]
    public void MyResultsShowTheSavedRecordsOrNotEnoughData()
    {
        const string label = "开始界面/UI界面/挑战模式界面/玩家挑战模式记录标签";
        Run("frames 1");
        Run("call 开始场景脚本.我的成绩2方法");
        // With no record the label names the record list and says there is not enough data.
        Assert.Equal("玩家普通88关数据不足!!!!", Text(label));
        Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
        Run("frames 1");
        // 测试用方法 writes sample records that the relaunch reads; the label then starts with the
        // first record's role and 12 days.
        Run("call 开始场景脚本.测试用方法");
        Relaunch();
        Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
        Run("frames 1");
        Run("call 开始场景脚本.我的成绩3方法");
        Assert.StartsWith("[使用玩法]近程飞剑\n[所用时间]12天", Text(label));
        Assert.Equal(4, 玩家记录类.玩家噩梦233关记录.Count);
    }

    [Fact]
    public void SaveFileToolsClearSaveAndWriteSamples()
    {
        string file = Path.Combine(dataPath, "玩家普通20关记录.dat");
        // Clearing deletes every .dat file; saving writes the lists back, here one normal 20
        // record.
        Run("call 开始场景脚本.清除存档文件");
        Assert.Empty(Directory.GetFiles(dataPath, "*.dat"));
        玩家记录类.玩家普通20关记录.Add(new 玩家挑战模式记录类 { 使用的玩法 = "远程飞剑", 挑战所用时间 = "30", 记录时间 = "x" });
        Run("call 开始场景脚本.玩家记录保存");
        Assert.NotEqual(0, new FileInfo(file).Length);
        Relaunch();
        // Writing samples after the relaunch keeps the one normal 20 record and gives the
        // nightmare 20 and 88 lists three each.
        Run("call 开始场景脚本.测试用方法");
        Relaunch();
        Assert.Equal("30", 玩家记录类.玩家普通20关记录.Single().挑战所用时间);
        Assert.Equal(3, 玩家记录类.玩家噩梦20关记录.Count);
        Assert.Equal(3, 玩家记录类.玩家噩梦88关记录.Count);
    }

    [Fact]
    public void MissingOrEmptyRecordFilesReadAsNoRecords()
    {
        File.Delete(Path.Combine(dataPath, "玩家普通88关记录.dat"));
        // Reading a missing file returns no records and creates the file; reading it again while
        // empty also returns none.
        var records = Script<开始场景脚本>().读取玩家挑战模式成绩("玩家普通88关记录");
        Assert.Empty(records);
        Assert.True(File.Exists(Path.Combine(dataPath, "玩家普通88关记录.dat")));
        Assert.Empty(Script<开始场景脚本>().读取玩家挑战模式成绩("玩家普通88关记录"));
    }
}

public class RoleAndSkinTests : GameTest
{
    [Theory]
    [InlineData("飞剑近程介绍/近程飞剑按钮", 1, 50, 5, 1, 0)]
    [InlineData("飞剑远程介绍/远程飞剑按钮", 2, 40, 2, 1, 0)]
    [InlineData("道宝法袍介绍/道宝法袍按钮", 3, 70, 5, 0, 1)]
    [InlineData("道宝雷霆介绍/道宝雷霆按钮", 4, 10, 1, 0, 1)]
    public void EachRoleSavesItsBaseStatsAndGoesToBattle(string button, int role, float 体魄, float 攻杀, float 飞剑, float 道源)
    {
        // Choosing a role stores its base stats and starts level 1 in the battle scene; 10 灵力, 1.5
        // attack speed and 3 灵气 are the same for all four roles.
        PlayerPrefs.SetInt("玩家最大成就点数", 7);
        Load("选择角色场景");
        Run("click 选择角色界面/1/2/3/" + button);
        Assert.Equal(role, PlayerPrefs.GetFloat("玩家角色类型"));
        Assert.Equal(体魄, PlayerPrefs.GetFloat("玩家体魄"));
        Assert.Equal(10, PlayerPrefs.GetFloat("玩家灵力"));
        Assert.Equal(攻杀, PlayerPrefs.GetFloat("玩家攻杀"));
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("玩家攻击速度"));
        Assert.Equal(3, PlayerPrefs.GetFloat("玩家灵气"));
        Assert.Equal(飞剑, PlayerPrefs.GetFloat("玩家拥有飞剑数"));
        Assert.Equal(道源, PlayerPrefs.GetFloat("玩家拥有道源数"));
        Assert.Equal(1, PlayerPrefs.GetInt("关卡编号"));
        Assert.Equal("游戏战斗场景", Engine.sceneName);
    }

    [Fact]
    public void RoleChoiceGoesBackOrToSkins()
    {
        Load("选择角色场景");
        Run("click 选择角色界面/返回开始按钮");
        Assert.Equal("开始场景", Engine.sceneName);
        Load("选择角色场景");
        Run("click 选择角色界面/玩家皮肤按钮");
        Assert.Equal("皮肤选择场景", Engine.sceneName);
    }

    [Fact]
    public void FirstVisitGrantsPointsAndADrawCostsThreeAndShowsTheSkin()
    {
        Load("皮肤选择场景");
        var 皮肤 = Script<玩家皮肤脚本>();
        // The first visit grants 10 skin points; a draw costs 3 and shows only the drawn skin of
        // the 16.
        Assert.Equal(10, PlayerPrefs.GetInt("玩家皮肤点数"));
        Run("call 玩家皮肤脚本.玩家选择抽取道宝皮肤");
        Run("call 玩家皮肤脚本.皮肤抽奖按钮方法");
        Assert.Equal(7, PlayerPrefs.GetInt("玩家皮肤点数"));
        int drawn = PlayerPrefs.GetInt("玩家道宝皮肤编号");
        Assert.Equal(new[] { drawn }, Enumerable.Range(0, 16).Where(i => 皮肤.玩家道宝皮肤组[i].activeSelf));
        Run("call 玩家皮肤脚本.返回按钮方法");
        Assert.Equal("选择角色场景", Engine.sceneName);
        // Reloading the scene reads back the 7 points and the drawn skin.
        Load("皮肤选择场景");
        Assert.Equal(7, Script<玩家皮肤脚本>().玩家皮肤点数);
        Assert.True(Script<玩家皮肤脚本>().玩家道宝皮肤组[drawn].activeSelf);
    }

    [Fact]
    public void ADrawWithNoTypeChosenStillCostsAndTooFewPointsDrawNothing()
    {
        Load("皮肤选择场景");
        // A draw with no type chosen still takes 3 of the fresh 10 but stores neither skin number.
        Run("call 玩家皮肤脚本.皮肤抽奖按钮方法");
        Assert.Equal(7, PlayerPrefs.GetInt("玩家皮肤点数"));
        Assert.False(PlayerPrefs.HasKey("玩家飞剑皮肤编号") || PlayerPrefs.HasKey("玩家道宝皮肤编号"));
        // With 2 points, below the cost of 3, the draw keeps the points and stores nothing.
        Script<玩家皮肤脚本>().玩家皮肤点数 = 2;
        Run("call 玩家皮肤脚本.玩家选择抽取飞剑皮肤");
        Run("call 玩家皮肤脚本.皮肤抽奖按钮方法");
        Assert.Equal(2, Script<玩家皮肤脚本>().玩家皮肤点数);
        Assert.False(PlayerPrefs.HasKey("玩家飞剑皮肤编号"));
    }
}
