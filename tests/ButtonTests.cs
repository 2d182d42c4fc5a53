/*
 * Drives the battle scene's buttons through Run and checks the fields of the battle script: shop,
 * quantity, spirit orbs, explosion defences, elite and boss rewards, skills, invincibility, pause
 * panels, challenge completion, returning to the start scene and the nightmare save. Most tests
 * pick a role with Battle, then set fields directly to reach the state they need before calling a
 * button method. The starting 50 体魄, 5 攻杀 and 1.5 attack speed seen here are role 1's base stats.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ButtonTests : GameTest
{
    [Fact]
    public void TheShopSellsTenGoodsByQuantityAndOpensAndCloses()
    {
        var 战斗 = Battle(1);
        Run("call 游戏战斗场景脚本.商店打开按钮方法");
        Assert.True(战斗.游戏商店面板.activeSelf);
        战斗.玩家灵气 = 1000;
        // One press of 游戏购买加个零 multiplies the quantity by ten, from 1 to 10.
        Run("call 游戏战斗场景脚本.游戏购买加个零");
        Assert.Equal(10, 战斗.玩家商品购买量);
        Run("call 游戏战斗场景脚本.商品10购买按钮方法");
        Assert.Equal(10, 战斗.玩家减伤次数);
        // Goods 10 costs 10 for its first unit and one more for each after, so ten units cost 10 +
        // 11 + … + 19 = 145, leaving 855.
        Assert.Equal(1000 - (10 + 11 + 12 + 13 + 14 + 15 + 16 + 17 + 18 + 19), 战斗.玩家灵气);
        // 游戏购买减个零 divides by ten, taking 10 back to 1 so each of the goods below is bought once.
        Run("call 游戏战斗场景脚本.游戏购买减个零");
        Assert.Equal(1, 战斗.玩家商品购买量);
        // Each entry pairs a goods number with the stat one unit of it changes from role 1's base
        // values, e.g. 攻杀 from 5 to 8 and 体魄 from 50 to 80.
        var goods = new (int n, System.Func<bool> check)[] {
            (1, () => 战斗.玩家攻杀 == 8), (2, () => 战斗.玩家攻击速度 == 2.5f), (3, () => 战斗.玩家最大体魄 == 60), (4, () => 战斗.玩家体魄 == 50 + 30),
            (5, () => 战斗.玩家拥有飞剑数 == 2), (6, () => 战斗.红色防御次数 == 1), (7, () => 战斗.金色防御次数 == 1), (8, () => 战斗.黑色防御次数 == 1),
            (9, () => 战斗.玩家灵力 == 15) };
        foreach (var (n, check) in goods)
        {
            // Resetting 玩家灵力 to 10 before every purchase gives goods 9 a known start, so its check
            // of 15 shows it adds 5.
            战斗.玩家灵力 = 10;
            Run($"call 游戏战斗场景脚本.商品{n}购买按钮方法");
            Assert.True(check(), "商品" + n);
        }
        Run("call 游戏战斗场景脚本.商店关闭按钮方法");
        Assert.False(战斗.游戏商店面板.activeSelf);
    }

    [Fact]
    public void APurchaseThatCantBePaidChangesNothing()
    {
        var 战斗 = Battle(1);
        // With 25 and a quantity of 10, goods 1 can't be paid, so 玩家灵气 and 攻杀 both stay as they
        // were and the shop text shows the refusal.
        战斗.玩家灵气 = 25;
        战斗.玩家商品购买量 = 10;
        Run("call 游戏战斗场景脚本.商品1购买按钮方法");
        Assert.Equal((25f, 5f), (战斗.玩家灵气, 战斗.玩家攻杀));
        Assert.Equal("灵气不够哦,继续加油吧", 战斗.商店购买说明.text);
        // Each purchase raises the price: at level 10 two cost 3 + (3 + 15) = 21.
        (战斗.关卡编号, 战斗.玩家灵气, 战斗.玩家商品购买量, 战斗.商店购买说明.text) = (10, 20, 2, "");
        Run("call 游戏战斗场景脚本.商品1购买按钮方法");
        Assert.Equal((20f, 5f), (战斗.玩家灵气, 战斗.玩家攻杀));
        Assert.Equal("灵气不够哦,继续加油吧", 战斗.商店购买说明.text);
    }

    [Fact]
    public void TheQuantityStaysWithinItsBounds()
    {
        var 战斗 = Battle(1);
        // Eight presses would reach 10^8 from 1, but the quantity stops at 1000000 and the text
        // shows the warning instead.
        for (int i = 0; i < 8; i++) Run("call 游戏战斗场景脚本.游戏购买加个零");
        Assert.Equal(1000000, 战斗.玩家商品购买量);
        Assert.Equal("我觉得你灵气不太够", 战斗.商店购买说明.text);
        战斗.玩家商品购买量 = 1;
        // Dividing at 1 leaves 1, so the quantity never drops to zero.
        Run("call 游戏战斗场景脚本.游戏购买减个零");
        Assert.Equal(1, 战斗.玩家商品购买量);
    }

    [Fact]
    public void SpiritOrbsUpgradeUpToPriceSevenAndThePanelShowsTheToggledOnes()
    {
        var 战斗 = Battle(1);
        // Ten orbs bought seven times each spend all 210, which is 21 per orb.
        战斗.玩家拥有灵珠数 = 210;
        foreach (var orb in new[] { "被击", "暴击", "稳定", "吸血", "减伤", "体魄", "战神", "本源", "金蝉", "轮回" })
            for (int i = 0; i < 7; i++) Run($"call 游戏战斗场景脚本.{orb}灵珠购买方法");
        Assert.Equal(0, 战斗.玩家拥有灵珠数);
        // 被击's price and 轮回's level both read 7 after seven purchases.
        Assert.Equal((7f, 7f), (战斗.被击灵珠价格, 战斗.轮回灵珠等级));
        Assert.Equal((0.6f, 2.1f, 30, 12), (战斗.被击反噬, 战斗.暴击伤害, 战斗.金蝉羽翼, 战斗.死亡轮回));
        Assert.Equal(0.26f, 战斗.商店减伤, 3);
        Assert.Equal("当前7级轮回灵珠14%复活\n下级价格[7]灵珠\n下级效果+2%", 战斗.轮回灵珠购买标签.text);
        Run("call 游戏战斗场景脚本.灵珠界面打开方法");
        // Toggle index 3 matches 吸血, the fourth orb in the purchase list above; its panel shows
        // only after a frame has run.
        战斗.灵珠切换开关[3].isOn = true;
        Run("frames 1");
        Assert.True(战斗.吸血灵珠显示.activeSelf);
        Assert.False(战斗.被击灵珠显示.activeSelf || 战斗.属性界面显示.activeSelf);
        Run("call 游戏战斗场景脚本.属性界面打开方法");
        Assert.True(战斗.属性界面显示.activeSelf && !战斗.灵珠界面显示.activeSelf);
    }

    [Theory]
    [InlineData(1, "红色防御按钮")]
    [InlineData(2, "黑色防御按钮")]
    [InlineData(3, "金色防御按钮")]
    public void AnExplosionIsAnsweredByItsDefenceSpentOrTheDamageTaken(int colour, string button)
    {
        var 战斗 = Battle(1);
        // Setting 怪物随机爆炸 and 敌人[0], the first value of 近程敌人1, makes the next frame raise the
        // explosion, which stops time and hides the joystick.
        战斗.怪物随机爆炸 = colour;
        敌人[0] = 10;
        Run("frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.False(战斗.玩家移动摇杆.activeSelf);
        // A button not matching the explosion's colour leaves the game paused.
        Run($"click 战斗界面/{(colour == 1 ? "黑色防御按钮" : "红色防御按钮")}");
        Assert.Equal(0, Time.timeScale);
        (战斗.红色防御次数, 战斗.黑色防御次数, 战斗.金色防御次数) = (1, 1, 1);
        // The matching button, with a charge of each colour, resumes time, spends one of the three
        // charges and takes no health.
        Run($"click 战斗界面/{button}");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, 战斗.红色防御次数 + 战斗.黑色防御次数 + 战斗.金色防御次数);
        Assert.Equal(50, 战斗.玩家体魄);
        Battle(1);
        战斗 = 游戏战斗场景脚本.接口;
        (战斗.怪物随机爆炸, 战斗.玩家拥有飞剑数) = (colour, 2);
        敌人[0] = 10;
        Run("frames 1");
        Run($"click 战斗界面/{button}");
        Assert.Equal((50 - 50 / 3f, 1.25f, 1f), (战斗.玩家体魄, 战斗.玩家攻击速度, 战斗.玩家拥有飞剑数));
    }

    [Fact]
    public void EliteDrawAndBossRewards()
    {
        var 战斗 = Battle(1);
        战斗.关卡编号 = 10;
        战斗.精英抽奖数 = 1;
        战斗.精英怪奖励面板.SetActive(true);
        // One elite draw at level 10 raises either 攻杀 from 5 to 10 or max 体魄 from 50 to 70, spends
        // the draw and closes the panel.
        Run("call 游戏战斗场景脚本.精英怪抽奖按钮方法");
        Assert.True(战斗.玩家攻杀 == 10 || 战斗.玩家最大体魄 == 70);
        Assert.Equal(0, 战斗.精英抽奖数);
        Assert.False(战斗.精英怪奖励面板.activeSelf);
        (战斗.玩家攻杀, 战斗.玩家最大体魄, 战斗.玩家体魄, 战斗.boss抽奖数) = (5, 50, 1, 1);
        战斗.boss奖励面板.SetActive(true);
        // After all five boss rewards, 体魄, set to 1 beforehand, matches the raised max of 90, and
        // the panel is closed.
        for (int i = 1; i <= 5; i++) Run($"call 游戏战斗场景脚本.boss奖励按钮{i}方法");
        Assert.Equal((15f, 20f, 90f, 90f, 3.5f), (战斗.玩家攻杀, 战斗.玩家灵气, 战斗.玩家最大体魄, 战斗.玩家体魄, 战斗.玩家攻击速度));
        Assert.False(战斗.boss奖励面板.activeSelf);
    }

    [Fact]
    public void TheSkillButtonTogglesOwnedSkillsAndSpiritDrainsUntilAllAreOff()
    {
        var 战斗 = Battle(1);
        // Without swords the skill button does nothing; with 8 swords and two frames run, the same
        // call turns the near skill on.
        Run("call 游戏战斗场景脚本.玩家神通技能方法");
        Assert.False(战斗.玩家是否使用近程技能);
        战斗.玩家拥有飞剑数 = 8;
        Run("frames 2");
        Run("call 游戏战斗场景脚本.玩家神通技能方法");
        Run("frames 1");
        Assert.True(战斗.玩家是否使用近程技能 && 战斗.玩家是否使用技能 && 战斗.近程技能坐标.activeSelf && !战斗.近程仙剑坐标.activeSelf);
        // One frame of the skill drains 0.13% of 10 spirit, leaving 9.987.
        Assert.Equal(10 - 10 * 0.0013f, 战斗.玩家灵力, 4);
        // By 800 frames the drain has turned both skill flags off.
        Run("frames 800");
        Assert.False(战斗.玩家是否使用近程技能 || 战斗.玩家是否使用技能);
        Run("call 游戏战斗场景脚本.远程技能按钮使用方法");
        Assert.True(战斗.玩家是否使用远程技能);
        Run("call 游戏战斗场景脚本.近程技能按钮使用方法");
        Assert.True(战斗.玩家是否使用近程技能);
    }

    [Fact]
    public void TheInvincibilityButtonShieldsForThreeSecondsAndSpendsACharge()
    {
        var 战斗 = Battle(1);
        // With no charges the button leaves 玩家无敌判定 false.
        Run("call 游戏战斗场景脚本.玩家无敌按钮方法");
        Assert.False(战斗.玩家无敌判定);
        战斗.玩家无敌次数 = 1;
        Run("call 游戏战斗场景脚本.玩家无敌按钮方法");
        Run("frames 1");
        Assert.True(战斗.玩家无敌盾.activeSelf);
        // While shielded, the touch command finds no contact between the player and an enemy;
        // after 150 frames the shield is gone, the charge spent and contact returns.
        Assert.StartsWith("no contact", Run("touch 玩家/飞剑玩家 敌人"));
        Run("frames 150");
        Assert.False(战斗.玩家无敌盾.activeSelf);
        Assert.Equal(0, 战斗.玩家无敌次数);
        Assert.StartsWith("touch", Run("touch 玩家/飞剑玩家 敌人"));
    }

    [Fact]
    public void PauseAndAttributePanelsOpenAndClose()
    {
        var 战斗 = Battle(1);
        // Pause hides the player and stops time; closing shows the enemies again and restores time
        // scale 1.
        Run("call 游戏战斗场景脚本.游戏暂停界面打开按钮方法");
        Assert.True(战斗.游戏暂停界面显示.activeSelf && !战斗.游戏玩家.activeSelf && Time.timeScale == 0);
        Run("call 游戏战斗场景脚本.游戏暂停界面关闭那妞方法");
        Assert.True(!战斗.游戏暂停界面显示.activeSelf && 战斗.游戏敌人.activeSelf && Time.timeScale == 1);
        Run("click 战斗界面/游戏属性界面打开按钮");
        Assert.True(战斗.游戏属性界面显示.activeSelf && Time.timeScale == 0);
        Run("click 战斗界面/游戏属性界面关闭按钮");
        Assert.True(!战斗.游戏属性界面显示.activeSelf && Time.timeScale == 1);
    }

    [Theory]
    [InlineData(1, 20, "玩家普通20关记录")]
    [InlineData(2, 88, "玩家普通88关记录")]
    [InlineData(3, 233, "玩家普通233关记录")]
    [InlineData(4, 20, "玩家噩梦20关记录")]
    [InlineData(5, 88, "玩家噩梦88关记录")]
    [InlineData(6, 233, "玩家噩梦233关记录")]
    public void AFinishedChallengeShowsSuccessAndSavesItsRecord(int code, int levels, string file)
    {
        // (code - 1) % 3 + 1 maps codes 4 to 6 onto challenge methods 1 to 3, e.g. code 5 calls
        // 挑战模式2方法; nightmare codes need the start scene reloaded and the switch pressed before the
        // call.
        Run($"call 开始场景脚本.挑战模式{(code - 1) % 3 + 1}方法");
        if (code > 3)
        {
            Load("开始场景");
            Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
            Run("frames 1");
            Run($"call 开始场景脚本.挑战模式{code - 3}方法");
        }
        Assert.Equal(code, PlayerPrefs.GetInt("挑战模式编号"));
        Run("click 选择角色界面/1/2/3/飞剑远程介绍/远程飞剑按钮");
        Run("frames 1");
        var 战斗 = 游戏战斗场景脚本.接口;
        // Reaching exactly the challenge's level count isn't success yet; one level more and two
        // frames show the success panel, stop time and write the record file.
        战斗.关卡编号 = levels;
        Run("frames 1");
        Assert.False(战斗.挑战模式成功显示.activeSelf);
        战斗.关卡编号 = levels + 1;
        Run("frames 2");
        Assert.True(战斗.挑战模式成功显示.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.StartsWith("您挑战用时:", 战斗.挑战时间记录标签.text);
        Assert.NotEqual(0, new FileInfo(Path.Combine(dataPath, file + ".dat")).Length);
        Load("开始场景");
        if (code > 3) Run("click 开始界面/UI界面/噩梦模式界面/噩梦普通切换");
        Run("frames 1");
        // Back at the start, 我的成绩 for the same slot reads that file and shows the ranged-sword
        // role that played.
        Run($"call 开始场景脚本.我的成绩{(code - 1) % 3 + 1}方法");
        Assert.StartsWith("[使用玩法]远程飞剑", GameObject.Find("开始界面/UI界面/挑战模式界面/玩家挑战模式记录标签").GetComponent<Text>().text);
    }

    [Fact]
    public void BackToStartKeepsOnlyLargerBestsAndARolesFirstBestIsStoredWithoutAReport()
    {
        // Stored bests of level 5 and 攻杀 100 beat the battle's level 4 and role 2's 攻杀, so they
        // stay, while 最大体魄 80 has no stored value and is written.
        PlayerPrefs.SetInt("最大关卡编号", 5);
        PlayerPrefs.SetFloat("玩家最大攻杀", 100);
        var 战斗 = Battle(2);
        战斗.玩家最大体魄 = 80;
        战斗.关卡编号 = 4;
        Run("call 游戏战斗场景脚本.返回主界面按钮方法");
        Assert.Equal("开始场景", Engine.sceneName);
        Assert.Equal((5, 100f, 80f), (PlayerPrefs.GetInt("最大关卡编号"), PlayerPrefs.GetFloat("玩家最大攻杀"), PlayerPrefs.GetFloat("玩家最大体魄")));
        // Role 2's first best, 4, is stored per role, and the client stays unconnected.
        Assert.Equal(4, PlayerPrefs.GetInt("角色2最大关卡"));
        Assert.False(网络类.本地客户端.客户端.Connected);
    }

    [Fact]
    public void NightmareSaveAndLoadUseTheSameKeys()
    {
        // Values are saved, scrambled to 1 or 0 and loaded, so any key the save and load disagree
        // on would show the scrambled value.
        var 战斗 = Battle(1, nightmare: true);
        (战斗.玩家最大体魄, 战斗.关卡编号, 战斗.商品3价格, 战斗.轮回灵珠等级, 战斗.玩家减伤次数) = (321, 42, 77, 4, 2);
        敌人[2] = 9;
        PlayerPrefs.SetString("玩家选择皮肤", "飞剑3");
        Run("call 游戏存档.玩家噩梦模式存档");
        (战斗.玩家最大体魄, 战斗.关卡编号, 战斗.商品3价格, 战斗.轮回灵珠等级, 战斗.玩家减伤次数) = (1, 1, 1, 1, 0);
        敌人[2] = 1;
        Run("call 游戏存档.玩家噩梦模式读档");
        Assert.Equal((321f, 42, 77f, 4f, 2f, 9f), (战斗.玩家最大体魄, 战斗.关卡编号, 战斗.商品3价格, 战斗.轮回灵珠等级, 战斗.玩家减伤次数, 敌人[2]));
        Assert.Equal("飞剑3", PlayerPrefs.GetString("玩家选择皮肤"));
    }
}
