/*
 * xUnit tests that play battles through the GameTest helpers. Battle(n) builds a battle and
 * returns the object whose fields the tests set and read, and Run sends text commands: frames,
 * touch, stay, drag, release, call and show. Seed(crit) returns a factor that the next hit is
 * multiplied by. The argument n picks the player's setup, not the level: 1 uses 近程仙剑 under
 * 玩家/飞剑玩家, 2 uses 远程仙剑, and 3 and 4 use 玩家/道宝玩家, with the 法袍 and 雷霆 objects. Several fields take
 * effect only on a frame, so a change is followed by Run("frames n"), and PlayerPrefs values set
 * before Battle are read by the new battle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// Both helpers look the object up by its slash-separated path on every call, so they read
    /// whatever the latest Battle or Run left in the scene.
    /// </summary>
    static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
    static Vector3 Position(string path) => GameObject.Find(path).transform.position;

    [Fact]
    public void BattleStartsWithTheRolesStatsTheHudAndItsSkin()
    {
        // This is set before Battle so the new battle reads skin 3; further down, exactly one of
        // the 16 skin objects, index 3, must be active.
        PlayerPrefs.SetInt("玩家飞剑皮肤编号", 3);
        var 战斗 = Battle(1);
        Assert.Equal((50f, 5f, 1f, 1), (战斗.玩家体魄, 战斗.玩家攻杀, 战斗.玩家拥有飞剑数, 战斗.关卡编号));
        Assert.Equal("体:50", Text("战斗界面/玩家体魄显示"));
        // The show command's output is split into lines, and one line must read exactly this path
        // and text, including the two-space indent.
        Assert.Contains("  战斗界面/玩家体魄显示: 体:50", Run("show").Split('\n'));
        Assert.Equal("极诡剑域-1 ", Text("战斗界面/游戏关卡显示"));
        Assert.Equal("30.00", Text("战斗界面/商品5价格显示"));
        Assert.Equal("1提升:1.00", Text("战斗界面/玩家属性界面飞剑数显示"));
        Assert.Equal(1f, 战斗.玩家血条显示.value);
        // The bar changes only on a frame: it reads 1 at 50 and 0.5 at 25, which agrees with 玩家体魄
        // divided by 50.
        战斗.玩家体魄 = 25;
        Run("frames 1");
        Assert.Equal(0.5f, 战斗.玩家血条显示.value);
        var 皮肤 = 玩家属性和操作脚本.接口.玩家飞剑皮肤组;
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 16).Where(i => 皮肤[i].activeSelf));
        // Setup 1 builds 飞剑玩家 and leaves out 道宝玩家.
        Assert.NotNull(GameObject.Find("玩家/飞剑玩家"));
        Assert.Null(GameObject.Find("玩家/道宝玩家"));
        // The argument does not set the level: a nightmare Battle(3) still shows level 1, with 噩梦
        // in front of the text and the trailing space kept.
        Load("开始场景");
        Assert.Equal("噩梦极诡剑域-1 ", Battle(3, nightmare: true).游戏关卡显示.text);
    }

    [Fact]
    public void TheJoystickFromTheSettingsMovesThePlayerInsideTheArena()
    {
        Battle(1);
        // The fixed stick is the default. The follow stick is absent until 摇杆类型 is 跟随 before a
        // battle.
        Assert.Null(GameObject.Find("战斗界面/玩家移动摇杆/跟随摇杆"));
        // The player starts at x 550 and gains 65 in 10 frames, which is 6.5 a frame. Another 100
        // frames would pass 1000, so it stops there, at the right bound.
        Run("drag 战斗界面/玩家移动摇杆/固定摇杆 350 250");
        Run("frames 10");
        Assert.Equal(550 + 65, Position("玩家").x, 2);
        Run("frames 100");
        Assert.Equal(1000, Position("玩家").x, 2);
        Run("release 战斗界面/玩家移动摇杆/固定摇杆");
        PlayerPrefs.SetString("摇杆类型", "跟随");
        Battle(2);
        Assert.Null(GameObject.Find("战斗界面/玩家移动摇杆/固定摇杆"));
        // The follow stick is pressed at (500, 500) and dragged straight down to (500, 300). x
        // stays 550 while y is held at the lower bound, 250.
        Run("drag 战斗界面/玩家移动摇杆/跟随摇杆 500 500");
        Run("drag 战斗界面/玩家移动摇杆/跟随摇杆 500 300");
        Run("frames 100");
        Assert.Equal(new Vector3(550, 250, 0), Position("玩家"));
    }

    [Fact]
    public void ASwordHitSpreadsCritsAndStealsLife()
    {
        var 战斗 = Battle(1);
        Run("touch 玩家/飞剑玩家/近程仙剑坐标/近程仙剑0 敌人");
        // With 玩家攻杀 5, the hit lowers the index-0 value of 敌人 by between 5 × 0.7 = 3.5 and 5 × 1.3
        // = 6.5. The 1e-4 absorbs float rounding.
        Assert.InRange(50 - 敌人[0], 5 * 0.7f - 1e-4f, 5 * 1.3f + 1e-4f);
        敌人[0] = 50;
        // 金蝉羽翼 99 gives the crit factor 1.5, and 伤害稳定 1.3 makes the hit exact: 5 × 1.5 × 1.3 =
        // 9.75. 吸血伤害 0.1 then returns 0.975 to 玩家体魄.
        战斗.金蝉羽翼 = 99;
        战斗.伤害稳定 = 1.3f;
        战斗.吸血伤害 = 0.1f;
        战斗.玩家体魄 = 10;
        Run("touch 玩家/飞剑玩家/近程仙剑坐标/近程仙剑0 敌人");
        Assert.Equal(50 - 5 * 1.5f * 1.3f, 敌人[0], 3);
        Assert.Equal(10 + 5 * 1.5f * 0.1f * 1.3f, 战斗.玩家体魄, 3);
        // With 玩家是否使用技能 true the same hit is multiplied by 8, so 9.75 × 8 = 78.
        战斗.玩家是否使用技能 = true;
        敌人[0] = 50;
        Run("touch 玩家/飞剑玩家/近程仙剑坐标/近程仙剑0 敌人");
        Assert.Equal(50 - 5 * 1.5f * 1.3f * 8, 敌人[0], 3);
        // A hit that is not critical steals life without the crit factor.
        (战斗.金蝉羽翼, 战斗.玩家体魄, 敌人[0]) = (0, 10, 50);
        // Without the crit, life stolen is 5 × 0.1 × 1.3 × 8 = 5.2, so 玩家体魄 goes from 10 to 15.2.
        Run("touch 玩家/飞剑玩家/近程仙剑坐标/近程仙剑0 敌人");
        Assert.Equal(10 + 5 * 0.1f * 1.3f * 8, 战斗.玩家体魄, 3);
    }

    [Fact]
    public void SwordsOrbitOrFlyAndMoreSwordsAndSkillSlotsComeWithTheCount()
    {
        var 战斗 = Battle(1);
        var before = Position("玩家/飞剑玩家/近程仙剑坐标/近程仙剑0");
        Run("frames 10");
        var after = Position("玩家/飞剑玩家/近程仙剑坐标/近程仙剑0");
        // The sword moves between frames but stays 80 from 飞剑玩家, so it circles at that radius.
        Assert.NotEqual(before, after);
        Assert.Equal(80, (after - Position("玩家/飞剑玩家")).magnitude, 2);
        // The count is read on a frame. Three swords activate three 近程仙剑 and still leave 游戏神通按钮显示
        // hidden.
        战斗.玩家拥有飞剑数 = 3;
        Run("frames 1");
        Assert.Equal(3, 战斗.近程仙剑.Count(s => s.activeSelf));
        Assert.False(战斗.游戏神通按钮显示.activeSelf);
        // At 16 swords two 近程技能 slots and the 游戏神通按钮显示 button are active.
        战斗.玩家拥有飞剑数 = 16;
        Run("frames 2");
        Assert.Equal(2, 战斗.近程技能.Count(s => s.activeSelf));
        Assert.True(战斗.游戏神通按钮显示.activeSelf);
        Battle(2);
        // With setup 2, the local y of the first 远程仙剑 changes within 3 frames.
        float y = 游戏战斗场景脚本.接口.远程仙剑[0].transform.localPosition.y;
        Run("frames 3");
        Assert.NotEqual(y, 游戏战斗场景脚本.接口.远程仙剑[0].transform.localPosition.y);
    }

    [Fact]
    public void TheRobeReflectsContactDamageAndItsOrbStrikes()
    {
        var 战斗 = Battle(3);
        Run("frames 1");
        var 道源 = GameObject.Find("玩家/道宝玩家/法袍道宝坐标/法袍道宝0/道源").transform;
        // No crit is forced. Both contact losses below are scaled by the returned factor.
        float wave = Seed(crit: false);
        // The contact hurts both sides: 敌人 loses 5 × wave × 0.8, and 玩家体魄, which starts at 70 with
        // setup 3, loses 2 × 0.5 × wave × 0.96.
        Run("touch 玩家/道宝玩家 敌人");
        Assert.Equal(50 - 5 * wave * 0.8f, 敌人[0], 3);
        Assert.Equal(70 - 2 * 0.5f * wave * 0.96f, 战斗.玩家体魄, 3);
        // The contact throws 道源 200 away from its parent, and it is back on the parent within 20
        // frames.
        Assert.Equal(200, (道源.position - 道源.parent.position).magnitude, 1);
        Run("frames 20");
        Assert.Equal(道源.parent.position, 道源.position);
    }

    [Fact]
    public void TheRobeSkillHurtsTheEnemyEveryOneAndAHalfSecondsItStaysAndTheThunderSkillStrikes()
    {
        var 战斗 = Battle(3);
        战斗.玩家拥有道源数 = 8;
        Run("frames 2");
        // The skill needs 8 道源 and two frames to set up before it is cast.
        Run("call 游戏战斗场景脚本.玩家神通技能方法");
        Run("frames 1");
        // Seventy stays in 法袍技能坐标 do no damage, and ten more do, so the first hit lands between
        // the 71st and the 80th stay.
        for (int i = 0; i < 70; i++) Run("stay 玩家/道宝玩家/法袍技能坐标 敌人");
        Assert.Equal(50, 敌人[0]);
        for (int i = 0; i < 10; i++) Run("stay 玩家/道宝玩家/法袍技能坐标 敌人");
        // The range runs from the lowest spread without a crit, 5 × 0.7 × 0.8 × 8 = 22.4, to the
        // highest spread with a crit, 5 × 1.3 × 1.5 × 0.8 × 8 = 62.4.
        Assert.InRange(50 - 敌人[0], 5 * 0.7f * 0.8f * 8 - 1e-3f, 5 * 1.3f * 1.5f * 0.8f * 8 + 1e-3f);
        // The thunder skill, switched on, strikes from its slots.
        战斗 = Battle(4);
        // With 8 道源 and 玩家灵力 100 the thunder skill is cast. After 150 frames it is on, 雷霆道宝坐标 is
        // hidden, and 敌人 has been hit.
        战斗.玩家拥有道源数 = 8;
        战斗.玩家灵力 = 100;
        Run("frames 2");
        Run("call 游戏战斗场景脚本.玩家神通技能方法");
        Run("frames 150");
        Assert.True(战斗.玩家是否使用雷霆技能 && !战斗.雷霆道宝坐标.activeSelf);
        Assert.True(敌人[0] < 50);
    }

    [Fact]
    public void ThunderIsDrawnAsABoltAndScaledByTheZone()
    {
        var 战斗 = Battle(4);
        战斗.伤害稳定 = 1.3f;
        战斗.吸血伤害 = 0.1f;
        var 道宝 = 战斗.雷霆道宝[0].GetComponent<LineRenderer>();
        // A stay in zone 6 sets 雷霆增幅倍率 to 5, which is the factor in the expected loss 1.3 × 5 =
        // 6.5.
        Run("stay 雷霆道宝伤害增幅/雷霆增幅6 敌人");
        Assert.Equal(5f, 战斗.雷霆增幅倍率);
        // Frames are stepped until the strike lands, and the point count is recorded while the
        // bolt is drawn. The bolt must have 17 points and be switched off once the damage is done.
        int drawn = 0;
        for (int i = 0; i < 200 && 敌人[0] == 50; i++)
        {
            Run("frames 1");
            if (道宝.enabled) drawn = 道宝.positionCount;
        }
        Assert.Equal(17, drawn);
        Assert.False(道宝.enabled);
        // No crit factor enters: 50 − 6.5 = 43.5, and 玩家体魄 gets 10 + 6.5 × 0.1 = 10.65.
        Assert.Equal(50 - 1.3f * 5, 敌人[0], 3);
        Assert.Equal(10 + 1.3f * 5 * 0.1f, 战斗.玩家体魄, 3);
        // In skill mode a strike, eight times as strong, comes after half a second's wait and half a
        // second's bolt, and the wait starts again after it.
        (敌人[0], 敌人[1], 战斗.玩家体魄, 战斗.玩家是否使用技能) = (1000, 1000, 10, true);
        // Starting at 1000 lets the loop wait for the first change. The strike takes 1.3 × 5 × 8 =
        // 52 and returns 5.2, so 玩家体魄 goes from 10 to 15.2.
        for (int i = 0; i < 200 && 敌人[0] == 1000; i++) Run("frames 1");
        Assert.Equal(1000 - 1.3f * 5 * 8, 敌人[0], 3);
        Assert.Equal(10 + 1.3f * 5 * 8 * 0.1f, 战斗.玩家体魄, 3);
        Run("frames 20");
        Assert.False(道宝.enabled);
        Assert.Equal(1000 - 1.3f * 5 * 8, 敌人[0], 3);
    }

    /// <summary>
    /// Zone 6 gives 5, as the thunder test checks. These zones are entered by 道宝玩家 instead of 敌人
    /// and set the same field.
    /// </summary>
    [Theory]
    [InlineData("雷霆增幅1", 0.5f)]
    [InlineData("雷霆增幅2", 0.8f)]
    [InlineData("雷霆增幅3", 1.5f)]
    [InlineData("雷霆增幅4", 2.2f)]
    [InlineData("雷霆增幅5", 3f)]
    public void EachZoneSetsItsMultiplier(string zone, float multiplier)
    {
        Battle(4);
        Run($"stay 雷霆道宝伤害增幅/{zone} 玩家/道宝玩家");
        Assert.Equal(multiplier, 游戏战斗场景脚本.接口.雷霆增幅倍率);
    }

    /// <summary>
    /// Each row gives the charges before, whether Seed forces a crit, the loss per unit of wave,
    /// and the charges left. A charge does not lower the loss, each contact uses at most one, and a
    /// crit turns 2 × 0.5 = 1 into 1.5.
    /// </summary>
    [Theory]
    [InlineData(0, false, 2 * 0.5f, 0)]
    [InlineData(1, false, 2 * 0.5f, 0)]
    [InlineData(0, true, 2 * 0.5f * 1.5f, 0)]
    [InlineData(2, true, 2 * 0.5f * 1.5f, 1)]
    public void EnemyContactTakesOneDeductionWithChargesAndCrits(float charges, bool crit, float damage, float chargesLeft)
    {
        var 战斗 = Battle(1);
        战斗.玩家减伤次数 = charges;
        float wave = Seed(crit);
        Run("touch 玩家/飞剑玩家 敌人");
        Assert.Equal(50 - damage * wave, 战斗.玩家体魄, 3);
        Assert.Equal(chargesLeft, 战斗.玩家减伤次数);
    }

    [Fact]
    public void EnemySkillSwordsAndAreasHurtThePlayer()
    {
        var 战斗 = Battle(1);
        var 技能 = 敌人技能模式判定.接口;
        技能.近程一号飞剑.SetActive(true);
        Run("frames 1");
        float wave = Seed(crit: false);
        // The enemy's 近程一号飞剑 takes 2 × 0.5 × wave, the same as a contact without a crit.
        Run("touch 敌人技能模式判定/近程一号飞剑 玩家/飞剑玩家");
        Assert.Equal(50 - 2 * 0.5f * wave, 战斗.玩家体魄, 3);
        战斗.玩家体魄 = 50;
        战斗.玩家减伤次数 = 1;
        敌人移动脚本.接口.敌人技能[0].SetActive(true);
        // Only the player's stay counts down the two seconds, not the enemy's own.
        for (int i = 0; i < 10; i++) Run("stay 敌人/敌人技能0 敌人");
        // After 99 stays of 飞剑玩家, 玩家体魄 is still 50. Two more stays bring a loss of 1, and that hit
        // uses up the single charge in 玩家减伤次数.
        for (int i = 0; i < 99; i++) Run("stay 敌人/敌人技能0 玩家/飞剑玩家");
        Assert.Equal(50, 战斗.玩家体魄);
        for (int i = 0; i < 2; i++) Run("stay 敌人/敌人技能0 玩家/飞剑玩家");
        Assert.Equal(49, 战斗.玩家体魄, 3);
        Assert.Equal(0, 战斗.玩家减伤次数);
    }

    [Fact]
    public void TheEnemyRoamsInsideItsBoundsAndRollsSkills()
    {
        Battle(1);
        var 移动 = 敌人移动脚本.接口;
        for (int i = 0; i < 50; i++)
        {
            Run("frames 20");
            var p = 移动.transform.position;
            // The position is checked every 20 frames over 1000 frames. It must stay within 30 of
            // the box from 100 to 1000 in x and 400 to 1650 in y.
            Assert.InRange(p.x, 100 - 30, 1000 + 30);
            Assert.InRange(p.y, 400 - 30, 1650 + 30);
        }
        // Random is reseeded with 0, 1, 2 and so on and the roll is called again. A loop ends only
        // when some seed makes a skill appear.
        for (int seed = 0; !移动.敌人技能[0].activeSelf; seed++)
        {
            Random.InitState(seed);
            移动.敌人技能实现方法();
        }
        for (int seed = 0; !敌人技能模式判定.接口.远程一号飞剑.activeSelf && !敌人技能模式判定.接口.近程一号飞剑.activeSelf; seed++)
        {
            Random.InitState(seed);
            敌人技能模式判定.接口.随机出现技能数();
        }
    }

    [Fact]
    public void ArenaBoundsHoldThePlayerTheEnemyAndTheNightmareBox()
    {
        var 战斗 = Battle(1);
        var 移动 = 敌人移动脚本.接口;
        // The enemy is kept still, so only the bounds move it: the player at (2000, −50) is put
        // back to (1000, 250), and the enemy at (0, 2000) to (100, 1650).
        移动.技能触发时间 = 100;
        移动.移动速度 = 0;
        GameObject.Find("玩家").transform.position = new Vector3(2000, -50, 0);
        移动.transform.position = new Vector3(0, 2000, 0);
        Run("frames 1");
        Assert.Equal(new Vector3(1000, 250, 0), Position("玩家"));
        Assert.Equal(new Vector3(100, 1650, 0), 移动.transform.position);
        // With 精英判定 true the enemy's box shrinks by 200 at both checked edges, so the enemy ends
        // at (300, 1450).
        战斗.精英判定 = true;
        Run("frames 1");
        Assert.Equal(new Vector3(300, 1450, 0), 移动.transform.position);
    }

    [Fact]
    public void TalismansAppearWanderAndTakeEffect()
    {
        var 战斗 = Battle(1);
        while (战斗.随机灵符数 < 1 || 战斗.随机灵符数 > 3) 战斗.随机灵符出现方法();
        // The loop above rerolls until 随机灵符数 is 1 to 3, and exactly that many of 灵符数组 must then be
        // active.
        Assert.Equal(战斗.随机灵符数, 战斗.灵符数组.Count(o => o.activeSelf));
        var 灵符 = 战斗.灵符数组[0];
        var start = 灵符.transform.position;
        Run("frames 200");
        Assert.NotEqual(start, 灵符.transform.position);
        Assert.InRange(灵符.transform.position.y, 250, 1650);
        var 灵符组 = 灵符.GetComponent<灵符移动>().灵符组;
        // Every kind in 灵符组 is switched on. The red one raises 玩家攻杀 from 5 to 6.5 and hides the
        // talisman, so each later case switches it on again.
        foreach (var kind in 灵符组) kind.SetActive(true);
        灵符.SetActive(true);
        Run("touch 灵符0/红色灵符 玩家/飞剑玩家");
        Assert.Equal(6.5f, 战斗.玩家攻杀, 3);
        Assert.False(灵符.activeSelf);
        // Green takes 玩家体魄 from 10 to 25, blue gives one 玩家无敌次数, and gold scales 飞剑玩家 to 0.7 in x.
        // The kind name is the assert's message.
        foreach (var (kind, check) in new (string, System.Func<bool>)[] {
                     ("绿色灵符", () => 战斗.玩家体魄 == 10 + 15), ("蓝色灵符", () => 战斗.玩家无敌次数 == 1),
                     ("金色灵符", () => Mathf.Abs(GameObject.Find("玩家/飞剑玩家").transform.localScale.x - 0.7f) < 1e-4) })
        {
            战斗.玩家体魄 = 10;
            灵符.SetActive(true);
            Run($"touch 灵符0/{kind} 玩家/飞剑玩家");
            Assert.True(check(), kind);
        }
        灵符.SetActive(true);
        // When 敌人 touches the red talisman, its index-2 value becomes 2.6.
        Run("touch 灵符0/红色灵符 敌人");
        Assert.Equal(2.6f, 敌人[2], 3);
    }

    [Fact]
    public void TheRingTakesItsEffectByTheTalismansNumber()
    {
        var 战斗 = Battle(1);
        var 灵符 = 战斗.灵符数组[0].GetComponent<灵符移动>();
        灵符.gameObject.SetActive(true);
        Run("frames 1");
        // With 灵符出现次数 5, numbers 1 and 2 leave 0.7 of 玩家攻杀 5 and of 玩家体魄 50, which is 3.5 and 35.
        // Number 4 clears 玩家无敌次数 from 2, and number 0 leaves the talisman active.
        战斗.灵符出现次数 = 5;
        foreach (var (number, check) in new (int, System.Func<bool>)[] {
                     (1, () => Mathf.Abs(战斗.玩家攻杀 - 3.5f) < 1e-4), (2, () => 战斗.玩家体魄 == 35), (4, () => 战斗.玩家无敌次数 == 0), (0, () => 灵符.gameObject.activeSelf) })
        {
            战斗.玩家无敌次数 = 2;
            灵符.灵符编号 = number;
            灵符.gameObject.SetActive(true);
            灵符.红圈显示.SetActive(true);
            Run("touch 灵符0/灵符伤害圈 玩家/飞剑玩家");
            Assert.True(check(), number.ToString());
        }
    }

    [Fact]
    public void WinShowsTheVictoryPanelAndLosingTheDefeatPanel()
    {
        var 战斗 = Battle(1);
        // Setting the index-0 value of 敌人 to 0 wins on the next frame. With 精英抽奖数 1 the elite
        // reward shows instead of the boss one, 抽奖数 is 0, and Time.timeScale is 0.
        战斗.精英抽奖数 = 1;
        敌人[0] = 0;
        Run("frames 1");
        Assert.True(战斗.玩家胜利面板.activeSelf && 战斗.下一关按钮.activeSelf && 战斗.精英怪奖励面板.activeSelf);
        Assert.False(战斗.boss奖励面板.activeSelf || 战斗.游戏玩家.activeSelf || 战斗.游戏敌人.activeSelf);
        Assert.Equal(0, 战斗.抽奖数);
        Assert.Equal(0, Time.timeScale);
        战斗 = Battle(2);
        // The defeat panel shows on the next frame, while 玩家死亡次数 is checked only after 5 more
        // frames.
        战斗.玩家体魄 = 0;
        Run("frames 1");
        Assert.True(战斗.玩家失败面板.activeSelf);
        Run("frames 5");
        Assert.Equal(1, 战斗.玩家死亡次数);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheReviveRollRevivesOncePerLevel()
    {
        var 战斗 = Battle(1);
        // 死亡轮回 99 lets the first death revive to 50. A second death in the same level shows the
        // defeat panel.
        战斗.死亡轮回 = 99;
        战斗.玩家体魄 = -1;
        Run("frames 1");
        Assert.Equal(50, 战斗.玩家体魄);
        Assert.False(战斗.玩家失败面板.activeSelf);
        战斗.玩家体魄 = -1;
        Run("frames 1");
        Assert.True(战斗.玩家失败面板.activeSelf);
    }

    [Fact]
    public void NextLevelGrowsBothSidesAndRerollsTheLevel()
    {
        var 战斗 = Battle(1);
        敌人[0] = 0;
        Run("frames 1");
        // The next level sets timeScale back to 1, raises 玩家最大体魄 from 50 to 60, activates one map
        // of 地图组, and rerolls the two random counts within 0 to 39 and 1 to 14.
        Run("call 游戏战斗场景脚本.下一关按钮方法");
        Assert.Equal(2, 战斗.关卡编号);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((66f, 66f, 3f), (敌人[0], 敌人[1], 敌人[2]));
        Assert.Equal((60f, 8f), (战斗.玩家最大体魄, 战斗.玩家灵气));
        Assert.True(战斗.游戏玩家.activeSelf && 战斗.游戏敌人.activeSelf && !战斗.玩家胜利面板.activeSelf);
        Assert.Single(地图坐标随机.接口.地图组, m => m.activeSelf);
        Assert.InRange(战斗.怪物随机爆炸, 0, 39);
        Assert.InRange(战斗.随机灵符数, 1, 14);
        Assert.Equal(1, 战斗.抽奖数);
        // Seed 1 makes the 60 further levels repeatable, and at least one 玩家拥有灵珠数 must come out of
        // them.
        Random.InitState(1);
        for (int i = 0; i < 60; i++) Run("call 游戏战斗场景脚本.下一关按钮方法");
        Assert.True(战斗.玩家拥有灵珠数 > 0);
    }

    [Fact]
    public void NightmareGrowthAndBoostsStay()
    {
        var 战斗 = Battle(1, nightmare: true);
        // In nightmare the step gives 72 and 3.4 where normal mode gives 66 and 3, and 玩家灵气
        // becomes 6.4. With 精英怪属性回调 set, the next step adds 33 to 72.
        战斗.下一关按钮方法();
        Assert.Equal((72f, 3.4f), (敌人[1], 敌人[2]));
        Assert.Equal(6.4f, 战斗.玩家灵气, 3);
        战斗.精英怪属性回调 = true;
        战斗.下一关按钮方法();
        Assert.Equal(72 + 33, 敌人[1]);
    }

    /// <summary>
    /// The elite's attack is halved, 20 / 2 + 3 = 13, and the boss's is divided by five, 30 / 5 + 3
    /// = 9. The maximum drops to 148 either way, and both flags are cleared.
    /// </summary>
    [Theory]
    [InlineData(true, false, 800, 20, 100 + 48, 20 / 2 + 3)]
    [InlineData(false, true, 2000, 30, 100 + 48, 30 / 5 + 3)]
    public void NormalModeTakesEliteAndBossBoostsBackTheNextLevel(bool elite, bool boss, float max, float attack, float newMax, float newAttack)
    {
        var 战斗 = Battle(1);
        战斗.关卡编号 = 5;
        (战斗.精英怪属性回调, 战斗.boss属性回调) = (elite, boss);
        (敌人[1], 敌人[2]) = (max, attack);
        战斗.下一关按钮方法();
        Assert.Equal(newMax, 敌人[1], 3);
        Assert.Equal(newAttack, 敌人[2], 3);
        Assert.False(战斗.精英怪属性回调 || 战斗.boss属性回调);
    }

    [Fact]
    public void AttackBonusCountsTheRolesOwnSwordsOrSources()
    {
        var 战斗 = Battle(1);
        // After one frame, 64 swords give 玩家攻杀加成 1.84, and 70 道源 with setup 4 give 1.9.
        战斗.玩家拥有飞剑数 = 64;
        Run("frames 1");
        Assert.Equal(1.84f, 战斗.玩家攻杀加成, 3);
        战斗 = Battle(4);
        战斗.玩家拥有道源数 = 70;
        Run("frames 1");
        Assert.Equal(1.9f, 战斗.玩家攻杀加成, 3);
    }
}
