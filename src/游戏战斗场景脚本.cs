/*
 * Runs one battle scene of a level-by-level fight. Start loads the run's starting stats and
 * settings from PlayerPrefs; Update then refreshes every label, bar and shop price each frame,
 * swaps the role's sword, treasure and skill objects, raises the low-health defence prompt and
 * ends with the win/loss check. Clearing a level shows the victory panel and a reward roll, and
 * the next-level button raises 关卡编号, grows the player's stats and then the enemy's, and rolls
 * orbs, talismans and the next prompt. Enemy values live in the float array 近程敌人1 of 敌人属性和AI脚本.接口,
 * where index 0 is what the health bar and defeat check read and index 1 is its maximum.
 * Time.timeScale is the shared pause state: panels, prompts, defeat and victory set it to 0, and
 * several methods act only when it is or is not 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The static 接口, set in Start, gives other code a handle to the most recently started instance.
/// All combat state is held in the public fields at the end of the class, and the methods below
/// read and write those fields directly.
/// </summary>
public class 游戏战斗场景脚本 : MonoBehaviour
{
    private void Start()
    {
        // Nightmare mode is on only when the stored string equals "噩梦" exactly. Any other value,
        // including an absent key, gives normal mode.
        if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦")
        {
            是否噩梦模式 = true;
        }
        else
        {
            是否噩梦模式 = false;
        }

        // The revive limit is the achievement points divided by 10 in integer division, plus 2.
        // For example, 35 points gives 3 + 2 = 5. With no points the else branch gives 2, the same
        // as the formula would, but 玩家成就点数 then keeps its default of 0.
        if (PlayerPrefs.GetInt("玩家最大成就点数") !=0)
        {
            玩家成就点数 = PlayerPrefs.GetInt("玩家最大成就点数");
            玩家复活次数限制 = (玩家成就点数 / 10   + 2);
        }
        else
        {
            玩家复活次数限制 = 2;
        }
        // Death count and total time start from their stored values. The exit and back methods
        // write them back only when they have grown, so across runs they act as running totals.
        玩家死亡次数 = PlayerPrefs.GetInt("玩家死亡次数");
        游戏总时间 = PlayerPrefs.GetFloat("游戏总时间");
        // The per-run clock starts at zero. 玩家属性更新 adds scaled deltaTime to it each frame, so
        // paused frames add nothing. It is added to 游戏总时间 when the scene is left.
        当局游戏时间 = 0;
        // Must run before any other code reads the static handle. Until then 接口 holds whichever
        // instance last ran Start, or null.
        接口 = this;
        //玩家自身属性获取
        {
            玩家最大体魄 = PlayerPrefs.GetFloat("玩家体魄");
            玩家最大灵力 = PlayerPrefs.GetFloat("玩家灵力");
            // Current 体魄 and 灵力 start full, equal to the stored maxima.
            玩家体魄 = 玩家最大体魄;
            玩家灵力 = 玩家最大灵力;
            玩家灵气 = PlayerPrefs.GetFloat("玩家灵气");
            关卡编号 = PlayerPrefs.GetInt("关卡编号");
            玩家攻杀 = PlayerPrefs.GetFloat("玩家攻杀");
            玩家攻击速度 = PlayerPrefs.GetFloat("玩家攻击速度");
            玩家角色类型 = PlayerPrefs.GetFloat("玩家角色类型");
            玩家拥有飞剑数 = PlayerPrefs.GetFloat("玩家拥有飞剑数");
            玩家拥有道源数 = PlayerPrefs.GetFloat("玩家拥有道源数");
        }
        // The listeners are added in code, so these five buttons must be assigned in the
        // inspector. A null button here would throw a NullReferenceException and stop the rest of
        // Start.
        游戏属性界面打开按钮.onClick.AddListener(游戏属性界面打开按钮方法);
        游戏属性界面关闭按钮.onClick.AddListener(游戏属性界面关闭按钮方法);
        红色防御按钮.onClick.AddListener(红色防御按钮方法);
        金色防御按钮.onClick.AddListener(金色防御按钮方法);
        黑色防御按钮.onClick.AddListener(黑色防御按钮方法);
        // Role type 3 begins with 0.8 reflect instead of 0. Each 被击灵珠 purchase adds 0.1 on top of
        // this starting value.
        if (玩家角色类型 == 3)
        {
            被击反噬 = 0.8f;
        }
     
    }

    /// <summary>
    /// Refreshes the attributes and orb panels every frame. Roles 1 and 2 show their sword count,
    /// and roles 3 and 4 show their source count, each followed by 玩家攻杀加成 to two decimals. A role
    /// type outside 1–4 leaves that label unchanged.
    /// </summary>
    public void 属性界面玩家属性更新()
    {
        玩家商品购买量显示.text = 玩家商品购买量.ToString();
        玩家属性界面体魄显示.text = 玩家体魄.ToString("0");
        玩家属性界面灵力显示.text = 玩家灵力.ToString("0");
        玩家属性界面攻杀显示.text = 玩家攻杀.ToString("0");
        玩家属性界面灵气显示.text = 玩家灵气.ToString("F2");
        if (玩家角色类型 == 1|| 玩家角色类型 == 2)
        {
            玩家属性界面飞剑数显示.text = 玩家拥有飞剑数.ToString("0") + "提升:" + 玩家攻杀加成.ToString("F2");
        }
        if (玩家角色类型 == 3 || 玩家角色类型 == 4)
        {
            玩家属性界面飞剑数显示.text = 玩家拥有道源数.ToString("0") + "提升:" + 玩家攻杀加成.ToString("F2");
        }
        玩家属性界面攻击速度显示.text = 玩家攻击速度.ToString("0");
        玩家防御次数显示.text ="玩家减伤次数:"+ 玩家减伤次数.ToString("0");
        灵珠数标签.text = "灵珠数:"+玩家拥有灵珠数.ToString();
        灵珠属性显示.text = "被击灵珠:" + 被击反噬 + "\n稳定灵珠:" + 伤害稳定+ "\n减伤灵珠:" +商店减伤 + "\n战神灵珠:" + 热血战神 + "\n金蝉灵珠:" + 金蝉羽翼;
        灵珠属性显示1.text = "暴击灵珠:" + 暴击伤害 + "\n吸血灵珠:" + 吸血伤害 + "\n体魄灵珠: " + 极致体魄 + "\n本源灵珠:" +本源之力+ "\n轮回灵珠:" + 死亡轮回;
    }
    /// <summary>
    /// Works in two parts. The first part runs only while the game is not paused: it activates the
    /// avatar for the role, shows the skill button once the skill is owned, and switches between
    /// the skill object and the sword or treasure objects according to the in-use flag. The second
    /// part runs even when paused and unlocks skill tiers from the count. It runs every frame from
    /// Update.
    /// </summary>
    public void 玩家攻击模式判断方法()
    {
        if (Time.timeScale != 0)
        {
            if (玩家角色类型 == 1)
            {
                飞剑玩家.SetActive(true);
                道宝玩家.SetActive(false);
                if (玩家是否拥有近程技能)
                {
                    游戏神通按钮显示.SetActive(true);
                }
                else
                {
                    游戏神通按钮显示.SetActive(false);
                }
                // While the skill is in use, the skill anchor replaces the sword anchor. Otherwise
                // the sword anchor is shown and 玩家近程仙剑数方法 turns on as many swords as the count
                // allows.
                if (玩家是否使用近程技能)
                {
                    近程技能坐标.SetActive(true);
                    近程仙剑坐标.SetActive(false);
                }
                else
                {
                    近程技能坐标.SetActive(false);
                    近程仙剑坐标.SetActive(true);
                    玩家近程仙剑数方法();
                }
            }
            else if (玩家角色类型 == 2)
            {
                飞剑玩家.SetActive(true);
                道宝玩家.SetActive(false);
                if (玩家是否拥有远程技能)
                {
                    游戏神通按钮显示.SetActive(true);
                }
                else
                {
                    游戏神通按钮显示.SetActive(false);
                }
                if (玩家是否使用远程技能)
                {
                    远程技能坐标.SetActive(true);
                    远程仙剑坐标.SetActive(false);
                }
                else
                {
                    远程仙剑坐标.SetActive(true);
                    玩家远程仙剑数方法();
                    远程技能坐标.SetActive(false);

                }
            }
            else if (玩家角色类型 == 3)
            {
                道宝玩家.SetActive(true);
                飞剑玩家.SetActive(false);
                // Role 3 also switches on 道宝无伤判定, and role 4 switches on 雷霆道宝伤害增幅 at 167. Neither
                // of these objects is switched off again in this method.
                道宝无伤判定.SetActive(true);
                法袍道宝坐标.SetActive(true);
                if (玩家是否拥有法袍技能)
                {
                    游戏神通按钮显示.SetActive(true);
                }
                else
                {
                    游戏神通按钮显示.SetActive(false);
                }
                if (玩家是否使用法袍技能)
                {
                    法袍技能坐标.SetActive(true);
                    法袍道宝坐标.SetActive(false);
                }
                else
                {
                    法袍技能坐标.SetActive(false);
                    法袍道宝坐标.SetActive(true);
                    玩家法袍道宝数方法();
                }

            }
            else if (玩家角色类型 == 4)
            {
                道宝玩家.SetActive(true);
                飞剑玩家.SetActive(false);
                雷霆道宝伤害增幅.SetActive(true);
                雷霆道宝坐标.SetActive(true);
                if (玩家是否拥有雷霆技能)
                {
                    游戏神通按钮显示.SetActive(true);
                }
                else
                {
                    游戏神通按钮显示.SetActive(false);
                }
                if (玩家是否使用雷霆技能)
                {
                    雷霆技能坐标.SetActive(true);
                    雷霆道宝坐标.SetActive(false);
                }
                else
                {
                    雷霆技能坐标.SetActive(false);
                    雷霆道宝坐标.SetActive(true);
                    玩家雷霆道宝数方法();

                }

            }
        }
        // Each 8 swords unlocks one more entry of 近程技能, up to 8 entries at 64 swords. For example,
        // 20 swords passes the ≥8 and ≥16 checks and activates entries 0 and 1. Entries are only
        // switched on here and never off, and owning any tier sets the owned flag that shows the
        // skill button.
        if (玩家角色类型 == 1)
        {
            if (玩家拥有飞剑数 >= 8)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 16)
            {
                玩家是否拥有近程技能 = true;
                近程技能[1].SetActive(true);
                近程技能[0].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 24)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 32)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
                近程技能[3].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 40)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
                近程技能[3].SetActive(true);
                近程技能[4].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 48)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
                近程技能[3].SetActive(true);
                近程技能[4].SetActive(true);
                近程技能[5].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 56)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
                近程技能[3].SetActive(true);
                近程技能[4].SetActive(true);
                近程技能[5].SetActive(true);
                近程技能[6].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 64)
            {
                玩家是否拥有近程技能 = true;
                近程技能[0].SetActive(true);
                近程技能[1].SetActive(true);
                近程技能[2].SetActive(true);
                近程技能[3].SetActive(true);
                近程技能[4].SetActive(true);
                近程技能[5].SetActive(true);
                近程技能[6].SetActive(true);
                近程技能[7].SetActive(true);
            }
        }
        // The same tiers apply to ranged swords: one 远程技能 entry per 8 swords, up to index 7.
        if (玩家角色类型 == 2)
        {
            if (玩家拥有飞剑数 >= 8)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 16)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 24)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 32)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
                远程技能[3].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 40)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
                远程技能[3].SetActive(true);
                远程技能[4].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 48)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
                远程技能[3].SetActive(true);
                远程技能[4].SetActive(true);
                远程技能[5].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 56)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
                远程技能[3].SetActive(true);
                远程技能[4].SetActive(true);
                远程技能[5].SetActive(true);
                远程技能[6].SetActive(true);
            }
            if (玩家拥有飞剑数 >= 64)
            {
                玩家是否拥有远程技能 = true;
                远程技能[0].SetActive(true);
                远程技能[1].SetActive(true);
                远程技能[2].SetActive(true);
                远程技能[3].SetActive(true);
                远程技能[4].SetActive(true);
                远程技能[5].SetActive(true);
                远程技能[6].SetActive(true);
                远程技能[7].SetActive(true);
            }
        }
        // Treasure roles count 道源 instead of swords. Role 3 unlocks 法袍技能 entries at each multiple
        // of 8 sources, and role 4 does the same with 雷霆技能 at 405.
        if (玩家角色类型 == 3)
        {
            if (玩家拥有道源数 >= 8)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
            }
            if (玩家拥有道源数 >= 16)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[1].SetActive(true);
                法袍技能[0].SetActive(true);
            }
            if (玩家拥有道源数 >= 24)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
            }
            if (玩家拥有道源数 >= 32)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
                法袍技能[3].SetActive(true);
            }
            if (玩家拥有道源数 >= 40)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
                法袍技能[3].SetActive(true);
                法袍技能[4].SetActive(true);
            }
            if (玩家拥有道源数 >= 48)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
                法袍技能[3].SetActive(true);
                法袍技能[4].SetActive(true);
                法袍技能[5].SetActive(true);
            }
            if (玩家拥有道源数 >= 56)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
                法袍技能[3].SetActive(true);
                法袍技能[4].SetActive(true);
                法袍技能[5].SetActive(true);
                法袍技能[6].SetActive(true);
            }
            if (玩家拥有道源数 >= 64)
            {
                玩家是否拥有法袍技能 = true;
                法袍技能[0].SetActive(true);
                法袍技能[1].SetActive(true);
                法袍技能[2].SetActive(true);
                法袍技能[3].SetActive(true);
                法袍技能[4].SetActive(true);
                法袍技能[5].SetActive(true);
                法袍技能[6].SetActive(true);
                法袍技能[7].SetActive(true);
            }
        }
        if (玩家角色类型 == 4)
        {
            if (玩家拥有道源数 >= 8)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
            }
            if (玩家拥有道源数 >= 16)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[1].SetActive(true);
                雷霆技能[0].SetActive(true);
            }
            if (玩家拥有道源数 >= 24)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
            }
            if (玩家拥有道源数 >= 32)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
                雷霆技能[3].SetActive(true);
            }
            if (玩家拥有道源数 >= 40)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
                雷霆技能[3].SetActive(true);
                雷霆技能[4].SetActive(true);
            }
            if (玩家拥有道源数 >= 48)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
                雷霆技能[3].SetActive(true);
                雷霆技能[4].SetActive(true);
                雷霆技能[5].SetActive(true);
            }
            if (玩家拥有道源数 >= 56)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
                雷霆技能[3].SetActive(true);
                雷霆技能[4].SetActive(true);
                雷霆技能[5].SetActive(true);
                雷霆技能[6].SetActive(true);
            }
            if (玩家拥有道源数 >= 64)
            {
                玩家是否拥有雷霆技能 = true;
                雷霆技能[0].SetActive(true);
                雷霆技能[1].SetActive(true);
                雷霆技能[2].SetActive(true);
                雷霆技能[3].SetActive(true);
                雷霆技能[4].SetActive(true);
                雷霆技能[5].SetActive(true);
                雷霆技能[6].SetActive(true);
                雷霆技能[7].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Runs every frame. It writes the HUD labels, clamps current 体魄 and 灵力 to their maxima, fills
    /// the two bars, advances the run clock and shows the defence charges and remaining resources.
    /// The 体 label shows the maximum, not the current value.
    /// </summary>
    public void 玩家属性更新()
    {
        玩家体魄显示.text = "体:" + 玩家最大体魄.ToString("0");
        玩家灵力显示.text = "灵:" + 玩家灵力.ToString("0");
        玩家灵气显示.text = "灵气:" + 玩家灵气.ToString("0");
                
        // The clamp runs after the labels are written but before the bars are set, so a bar never
        // goes past full. For example, with 体魄 150 and a maximum of 200, the health bar reads
        // 0.75.
        if (玩家体魄 > 玩家最大体魄)
        {
            玩家体魄 = 玩家最大体魄;
        }
        if (玩家灵力 > 玩家最大灵力)
        {
            玩家灵力 = 玩家最大灵力;
        }
        商店玩家灵气展示.text = "灵气:" + 玩家灵气.ToString("F2");
        玩家血条显示.value = 玩家体魄 / 玩家最大体魄;
        玩家蓝条显示.value = 玩家灵力 / 玩家最大灵力;
        当局游戏时间 += Time.deltaTime;
        玩家属性显示[0].text = "" + 黑色防御次数;
        玩家属性显示[1].text = "" + 金色防御次数;
        玩家属性显示[2].text = "" + 红色防御次数;
        玩家属性显示[3].text = "" + 玩家无敌次数;
        玩家剩余资源显示.text = "复活:" + 玩家复活次数限制+ "\n减伤:" + 玩家减伤次数+"\n灵珠:" + 玩家拥有灵珠数;
        // 玩家攻杀加成 is recomputed only once a count reaches 64. Below that it keeps its previous
        // value, which starts at 1.
        if (玩家拥有飞剑数 >= 64 ||玩家拥有道源数>=64)
        {
            // 关卡编号 / 关卡编号 is integer division, so the middle term is 0.5 for any nonzero level.
            // Dividing the float count by 100 is fractional: 64 gives 0.7 + 0.5 + 0.64 = 1.84.
            // Sword roles count their swords, treasure roles their sources.
            if (玩家角色类型 == 1 || 玩家角色类型 == 2) 玩家攻杀加成 = 0.7f + (关卡编号 / 关卡编号 * 0.5f) + 玩家拥有飞剑数 / 100;
            if (玩家角色类型 == 3 || 玩家角色类型 == 4) 玩家攻杀加成 = 0.7f + (关卡编号 / 关卡编号 * 0.5f) + 玩家拥有道源数 / 100;
        }
        // The run clock is shown in whole "days", rounded by the "0" format.
        当局游戏时间显示.text = "修仙时间: " + 当局游戏时间.ToString("0") + "天";
    }
    /// <summary>
    /// Chooses the level title from 关卡名称. Below 1000, each 100 levels selects the next name. From
    /// 1000 the thresholds are 1000, 1500, 2500, 5000 and 10000, and because those checks have no
    /// upper bound, the last one matching wins. For example, level 3000 matches ≥1000, ≥1500 and
    /// ≥2500 and ends on index 12, while level 250 gives index 2.
    /// </summary>
    public void 关卡名称更新()
    {
        if (是否噩梦模式)
        {
            if (关卡编号 < 100)
            {
                // Nightmare mode prefixes "噩梦". Any level below 100, including 0 or a negative
                // value, uses index 0.
                游戏关卡显示.text = "噩梦" + 关卡名称[0] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 100 && 关卡编号 <= 199)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[1] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 200 && 关卡编号 <= 299)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[2] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 300 && 关卡编号 <= 399)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[3] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 400 && 关卡编号 <= 499)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[4] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 500 && 关卡编号 <= 599)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[5] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 600 && 关卡编号 <= 699)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[6] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 700 && 关卡编号 <= 799)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[7] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 800 && 关卡编号 <= 899)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[8] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 900 && 关卡编号 <= 999)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[9] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 1000)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[10] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 1500)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[11] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 2500)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[12] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 5000)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[13] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 10000)
            {
                游戏关卡显示.text = "噩梦" + 关卡名称[14] + "-" + 关卡编号.ToString() + " ";
            }


        }
        else
        {
            if (关卡编号 < 100)
            {
                游戏关卡显示.text = 关卡名称[0] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 100 && 关卡编号 <= 199)
            {
                游戏关卡显示.text = 关卡名称[1] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 200 && 关卡编号 <= 299)
            {
                游戏关卡显示.text = 关卡名称[2] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 300 && 关卡编号 <= 399)
            {
                游戏关卡显示.text = 关卡名称[3] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 400 && 关卡编号 <= 499)
            {
                游戏关卡显示.text = 关卡名称[4] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 500 && 关卡编号 <= 599)
            {
                游戏关卡显示.text = 关卡名称[5] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 600 && 关卡编号 <= 699)
            {
                游戏关卡显示.text = 关卡名称[6] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 700 && 关卡编号 <= 799)
            {
                游戏关卡显示.text = 关卡名称[7] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 800 && 关卡编号 <= 899)
            {
                游戏关卡显示.text = 关卡名称[8] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 900 && 关卡编号 <= 999)
            {
                游戏关卡显示.text = 关卡名称[9] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 1000)
            {
                游戏关卡显示.text = 关卡名称[10] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 1500)
            {
                游戏关卡显示.text = 关卡名称[11] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 2500)
            {
                游戏关卡显示.text = 关卡名称[12] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 5000)
            {
                游戏关卡显示.text = 关卡名称[13] + "-" + 关卡编号.ToString() + " ";
            }
            if (关卡编号 >= 10000)
            {
                游戏关卡显示.text = 关卡名称[14] + "-" + 关卡编号.ToString() + " ";
            }
        }
    }
    /// <summary>
    /// The enemy bar is index 0 over index 1. If index 1 is 0, float division gives infinity or NaN
    /// rather than an exception.
    /// </summary>
    public void 敌人属性更新()
    {
        怪物血条显示.value = 敌人属性和AI脚本.接口.近程敌人1[0] / 敌人属性和AI脚本.接口.近程敌人1[1];
        怪物血条数值显示.text = 敌人属性和AI脚本.接口.近程敌人1[0].ToString("F1");
    }
    /// <summary>
    /// Flips the in-use flag of every owned skill. Each owned flag is set only by its own role's
    /// block in 玩家攻击模式判断方法, so a run normally flips one skill.
    /// </summary>
    public void 玩家神通技能方法()
    {
        if (玩家是否拥有近程技能)
        {
            玩家是否使用近程技能 = !玩家是否使用近程技能;
        }
        if (玩家是否拥有远程技能)
        {
            玩家是否使用远程技能 = !玩家是否使用远程技能;
        }
        if (玩家是否拥有法袍技能)
        {
            玩家是否使用法袍技能 = !玩家是否使用法袍技能;
        }
        if (玩家是否拥有雷霆技能)
        {
            玩家是否使用雷霆技能 = !玩家是否使用雷霆技能;
        }
    }
    /// <summary>
    /// Sets the combined flag but never clears it. Update clears it, together with the four in-use
    /// flags, once 灵力 reaches 0.
    /// </summary>
    public void 玩家是否使用技能判定方法()
    {
        if (玩家是否使用近程技能 == true || 玩家是否使用远程技能 == true || 玩家是否使用法袍技能 == true || 玩家是否使用雷霆技能 == true)
        {
            玩家是否使用技能 = true;
        }
    }
    
    
    /// <summary>
    /// Writes the whole list with BinaryFormatter to 玩家记录.dat under Application.persistentDataPath.
    /// </summary>
    public void 玩家记录保存(List<玩家挑战模式记录类> 玩家记录)
    {
        BinaryFormatter 保存信息 = new BinaryFormatter();
        FileStream 文件 = File.OpenWrite(Application.persistentDataPath + "/玩家记录.dat");
        保存信息.Serialize(文件, 玩家记录);
        文件.Close();
    }
    
    /// <summary>
    /// Runs each frame from Update whenever the stored challenge number is nonzero. Modes 1 and 4
    /// finish above level 20, modes 2 and 5 above 88, and modes 3 and 6 above 233; modes 4–6 use
    /// the nightmare lists and files. 挑战是否完成 makes each scene record at most one completion.
    /// Because 关卡编号 rises when the next-level button is pressed, "&gt; 20" is first true at level
    /// 21, right after level 20 is cleared.
    /// </summary>
    public void 玩家挑战模式判定()
    {
        //开始默认PlayerPrefs //挑战模式编号 0,普通20关 1,普通88关 2,普通233关 3，噩梦20关 : 4,噩梦88关 : 5,噩梦233关 : 6
            if (PlayerPrefs.GetInt("挑战模式编号") == 1)
            {
                if (关卡编号>20 &&挑战是否完成 == false)
                {
                // The flag is set first, so the rest of this block runs once even though Update
                // calls this method every frame.
                挑战是否完成 =true;
                if (玩家角色类型 == 1)
                    {
                        使用的角色类型 = "近程飞剑";
                    }
                    else if (玩家角色类型 == 2)
                    {
                        使用的角色类型 = "远程飞剑";

                    }
                    else if (玩家角色类型 == 3)
                    {
                        使用的角色类型 = "道宝法袍";

                    }
                    else if (玩家角色类型 == 4)
                    {
                        使用的角色类型 = "道宝雷霆";

                    }
                    // Shows the success panel and pauses the game with timeScale 0.
                    挑战模式成功显示.SetActive(true);
                    Time.timeScale = 0;
                    // The new entry holds the local time in the "G" general format, the run time
                    // as unformatted float text, and the role name picked just above. A role type
                    // outside 1–4 keeps the previous 使用的角色类型 value.
                    玩家记录类.玩家普通20关记录.Add(new 玩家挑战模式记录类
                    {
                        记录时间 = DateTime.Now.ToString("G"),
                        挑战所用时间 = 当局游戏时间.ToString(),
                        使用的玩法 = 使用的角色类型
                    });
                    挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString()+"天";
                    // File.Create truncates the file, so each save rewrites the whole list. When
                    // the file is absent, only an empty file is created here and the list is not
                    // written to it.
                    if (File.Exists(Application.persistentDataPath +"/玩家普通20关记录.dat"))
                    {
                        BinaryFormatter 格式化 = new BinaryFormatter();
                        FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家普通20关记录.dat");
                        格式化.Serialize(存储,玩家记录类.玩家普通20关记录);
                        存储.Close();
                        print("写入挑战成绩完成");
                    }
                    else
                    {
                        print("写入挑战成绩失败,存档不存在");
                        File.Create(Application.persistentDataPath + "/玩家普通20关记录.dat").Close();
                    }

            }
        }
        else if (PlayerPrefs.GetInt("挑战模式编号") == 2)
        {
            // Mode 2 follows the same steps with the 88-level list and file, though it pauses
            // before choosing the role name. The order does not change the result.
            if (关卡编号 > 88 && 挑战是否完成 == false)
            {
                挑战是否完成 = true;
                挑战模式成功显示.SetActive(true);
                Time.timeScale = 0;
                    if (玩家角色类型 == 1)
                    {
                        使用的角色类型 = "近程飞剑";
                    }
                    else if (玩家角色类型 == 2)
                    {
                        使用的角色类型 = "远程飞剑";

                    }
                    else if (玩家角色类型 == 3)
                    {
                        使用的角色类型 = "道宝法袍";

                    }
                    else if (玩家角色类型 == 4)
                    {
                        使用的角色类型 = "道宝雷霆";

                    }
                    玩家记录类.玩家普通88关记录.Add(new 玩家挑战模式记录类
                    {
                        记录时间 = DateTime.Now.ToString("G"),
                        挑战所用时间 = 当局游戏时间.ToString(),
                        使用的玩法 = 使用的角色类型

                    });
                    挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString() + "天";
                    if (File.Exists(Application.persistentDataPath + "/玩家普通88关记录.dat"))
                    {
                        BinaryFormatter 格式化 = new BinaryFormatter();
                        FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家普通88关记录.dat");
                        格式化.Serialize(存储, 玩家记录类.玩家普通88关记录);
                        存储.Close();
                    }
                    else
                    {
                        File.Create(Application.persistentDataPath + "/玩家普通88关记录.dat").Close();
                    }

            }
        }
        else if (PlayerPrefs.GetInt("挑战模式编号") == 3)
        {
            if (关卡编号 > 233 && 挑战是否完成 == false)
            {
                挑战是否完成 = true;
                挑战模式成功显示.SetActive(true);
                Time.timeScale = 0;
                    if (玩家角色类型 == 1)
                    {
                        使用的角色类型 = "近程飞剑";
                    }
                    else if (玩家角色类型 == 2)
                    {
                        使用的角色类型 = "远程飞剑";

                    }
                    else if (玩家角色类型 == 3)
                    {
                        使用的角色类型 = "道宝法袍";

                    }
                    else if (玩家角色类型 == 4)
                    {
                        使用的角色类型 = "道宝雷霆";

                    }
                    玩家记录类.玩家普通233关记录.Add(new 玩家挑战模式记录类
                    {
                        记录时间 = DateTime.Now.ToString("G"),
                        挑战所用时间 = 当局游戏时间.ToString(),
                        使用的玩法 = 使用的角色类型

                    });
                    挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString() + "天";
                    if (File.Exists(Application.persistentDataPath + "/玩家普通233关记录.dat"))
                    {
                        BinaryFormatter 格式化 = new BinaryFormatter();
                        FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家普通233关记录.dat");
                        格式化.Serialize(存储, 玩家记录类.玩家普通233关记录);
                        存储.Close();
                    }
                    else
                    {
                        File.Create(Application.persistentDataPath + "/玩家普通233关记录.dat").Close();
                    }
            }
        }
        else if(PlayerPrefs.GetInt("挑战模式编号") == 4)
        {
            // Mode 4 is the nightmare counterpart of mode 1 and uses the same level-20 threshold
            // with its own list and file.
            if (关卡编号 > 20 && 挑战是否完成 == false)
            {
                挑战是否完成 = true;
                挑战模式成功显示.SetActive(true);
                Time.timeScale = 0;
                    if (玩家角色类型 == 1)
                    {
                        使用的角色类型 = "近程飞剑";
                    }
                    else if (玩家角色类型 == 2)
                    {
                        使用的角色类型 = "远程飞剑";

                    }
                    else if (玩家角色类型 == 3)
                    {
                        使用的角色类型 = "道宝法袍";

                    }
                    else if (玩家角色类型 == 4)
                    {
                        使用的角色类型 = "道宝雷霆";

                    }
                    玩家记录类.玩家噩梦20关记录.Add(new 玩家挑战模式记录类
                    {
                        记录时间 = DateTime.Now.ToString("G"),
                        挑战所用时间 = 当局游戏时间.ToString(),
                        使用的玩法 = 使用的角色类型

                    });
                    挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString() + "天";
                    if (File.Exists(Application.persistentDataPath + "/玩家噩梦20关记录.dat"))
                    {
                        BinaryFormatter 格式化 = new BinaryFormatter();
                        FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家噩梦20关记录.dat");
                        格式化.Serialize(存储, 玩家记录类.玩家噩梦20关记录);
                        存储.Close();
                    }
                    else
                    {
                        File.Create(Application.persistentDataPath + "/玩家噩梦20关记录.dat").Close();
                    }

            }
        }
        else if (PlayerPrefs.GetInt("挑战模式编号") == 5)
        {
            if ( 关卡编号 >88 && 挑战是否完成 == false)
            {
                挑战是否完成 = true;
                挑战模式成功显示.SetActive(true);
                Time.timeScale = 0;
                    if (玩家角色类型 == 1)
                    {
                        使用的角色类型 = "近程飞剑";
                    }
                    else if (玩家角色类型 == 2)
                    {
                        使用的角色类型 = "远程飞剑";

                    }
                    else if (玩家角色类型 == 3)
                    {
                        使用的角色类型 = "道宝法袍";

                    }
                    else if (玩家角色类型 == 4)
                    {
                        使用的角色类型 = "道宝雷霆";

                    }
                    玩家记录类.玩家噩梦88关记录.Add(new 玩家挑战模式记录类
                    {
                        记录时间 = DateTime.Now.ToString("G"),
                        挑战所用时间 = 当局游戏时间.ToString(),
                        使用的玩法 = 使用的角色类型

                    });
                    挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString() + "天";
                    if (File.Exists(Application.persistentDataPath + "/玩家噩梦88关记录.dat"))
                    {
                        BinaryFormatter 格式化 = new BinaryFormatter();
                        FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家噩梦88关记录.dat");
                        格式化.Serialize(存储, 玩家记录类.玩家噩梦88关记录);
                        存储.Close();
                    }
                    else
                    {
                        File.Create(Application.persistentDataPath + "/玩家噩梦88关记录.dat").Close();
                    }

            }
        }
        else if (PlayerPrefs.GetInt("挑战模式编号") == 6)
        {
            if (关卡编号 > 233 && 挑战是否完成 == false)
            {
                挑战是否完成 = true;
                if (玩家角色类型 == 1)
                {
                    使用的角色类型 = "近程飞剑";
                }
                else if (玩家角色类型 == 2)
                {
                    使用的角色类型 = "远程飞剑";

                }
                else if (玩家角色类型 == 3)
                {
                    使用的角色类型 = "道宝法袍";

                }
                else if (玩家角色类型 == 4)
                {
                    使用的角色类型 = "道宝雷霆";

                }
                挑战模式成功显示.SetActive(true);
                Time.timeScale = 0;
                玩家记录类.玩家噩梦233关记录.Add(new 玩家挑战模式记录类
                {
                    记录时间 = DateTime.Now.ToString("G"),
                    挑战所用时间 = 当局游戏时间.ToString(),
                    使用的玩法 = 使用的角色类型

                });
                挑战时间记录标签.text = "您挑战用时:" + 当局游戏时间.ToString() + "天";
                if (File.Exists(Application.persistentDataPath + "/玩家噩梦233关记录.dat"))
                {
                    BinaryFormatter 格式化 = new BinaryFormatter();
                    FileStream 存储 = File.Create(Application.persistentDataPath + "/玩家噩梦233关记录.dat");
                    格式化.Serialize(存储, 玩家记录类.玩家噩梦233关记录);
                    存储.Close();
                }
                else
                {
                    File.Create(Application.persistentDataPath + "/玩家噩梦233关记录.dat").Close();
                }
            }
        }
        //开始默认PlayerPrefs //挑战模式编号 0,普通20关 1,普通88关 2,普通233关 3，噩梦20关 : 4,噩梦88关 : 5,噩梦233关 : 6
    }
    
    /// <summary>
    /// Activates the first N close-range swords only when the count equals N exactly, for N from 2
    /// to 8. The count is a float compared with ==, so a count of 1, above 8, or fractional matches
    /// nothing. For example, 本源之力 1.06 × 5 gives 5.3. Swords are switched on only, never off.
    /// </summary>
    public void 玩家近程仙剑数方法()
    {
        if (玩家拥有飞剑数 == 2)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
        }
        if (玩家拥有飞剑数 == 3)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);

            近程仙剑[2].SetActive(true);
        }
        if (玩家拥有飞剑数 == 4)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
            近程仙剑[2].SetActive(true);
            近程仙剑[3].SetActive(true);
        }
        if (玩家拥有飞剑数 == 5)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
            近程仙剑[2].SetActive(true);
            近程仙剑[3].SetActive(true);
            近程仙剑[4].SetActive(true);
        }
        if (玩家拥有飞剑数 == 6)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
            近程仙剑[2].SetActive(true);
            近程仙剑[3].SetActive(true);
            近程仙剑[4].SetActive(true);
            近程仙剑[5].SetActive(true);
        }
        if (玩家拥有飞剑数 == 7)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
            近程仙剑[2].SetActive(true);
            近程仙剑[3].SetActive(true);
            近程仙剑[4].SetActive(true);
            近程仙剑[5].SetActive(true);
            近程仙剑[6].SetActive(true);
        }
        if (玩家拥有飞剑数 == 8)
        {
            近程仙剑[0].SetActive(true);
            近程仙剑[1].SetActive(true);
            近程仙剑[2].SetActive(true);
            近程仙剑[3].SetActive(true);
            近程仙剑[4].SetActive(true);
            近程仙剑[5].SetActive(true);
            近程仙剑[6].SetActive(true);
            近程仙剑[7].SetActive(true);
        }
    }
    /// <summary>
    /// Same exact-count rule as 玩家近程仙剑数方法, applied to the ranged sword array.
    /// </summary>
    public void 玩家远程仙剑数方法()
    {
        if (玩家拥有飞剑数 == 2)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
        }
        if (玩家拥有飞剑数 == 3)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);

            远程仙剑[2].SetActive(true);
        }
        if (玩家拥有飞剑数 == 4)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
            远程仙剑[2].SetActive(true);
            远程仙剑[3].SetActive(true);
        }
        if (玩家拥有飞剑数 == 5)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
            远程仙剑[2].SetActive(true);
            远程仙剑[3].SetActive(true);
            远程仙剑[4].SetActive(true);
        }
        if (玩家拥有飞剑数 == 6)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
            远程仙剑[2].SetActive(true);
            远程仙剑[3].SetActive(true);
            远程仙剑[4].SetActive(true);
            远程仙剑[5].SetActive(true);
        }
        if (玩家拥有飞剑数 == 7)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
            远程仙剑[2].SetActive(true);
            远程仙剑[3].SetActive(true);
            远程仙剑[4].SetActive(true);
            远程仙剑[5].SetActive(true);
            远程仙剑[6].SetActive(true);
        }
        if (玩家拥有飞剑数 == 8)
        {
            远程仙剑[0].SetActive(true);
            远程仙剑[1].SetActive(true);
            远程仙剑[2].SetActive(true);
            远程仙剑[3].SetActive(true);
            远程仙剑[4].SetActive(true);
            远程仙剑[5].SetActive(true);
            远程仙剑[6].SetActive(true);
            远程仙剑[7].SetActive(true);
        }
    }
    /// <summary>
    /// For a source count n from 1 to 8, sets 玩家减伤 to 1 − 0.04n and shows the first n robe
    /// treasures from n = 2. For example, 3 sources give 0.88 with three treasures visible. A count
    /// outside 1–8 or a fractional count leaves 玩家减伤 unchanged.
    /// </summary>
    public void 玩家法袍道宝数方法()
    {
        if (玩家拥有道源数 == 1)
        {
            玩家减伤 = 0.96f;
        }
        if (玩家拥有道源数 == 2)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            玩家减伤 = 0.92f;
        }
        if (玩家拥有道源数 == 3)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            玩家减伤 = 0.88f;
        }
        if (玩家拥有道源数 == 4)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            法袍道宝[3].SetActive(true);
            玩家减伤 = 0.84f;
        }
        if (玩家拥有道源数 == 5)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            法袍道宝[3].SetActive(true);
            法袍道宝[4].SetActive(true);
            玩家减伤 = 0.8f;
        }
        if (玩家拥有道源数 == 6)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            法袍道宝[3].SetActive(true);
            法袍道宝[4].SetActive(true);
            法袍道宝[5].SetActive(true);
            玩家减伤 = 0.76f;
        }
        if (玩家拥有道源数 == 7)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            法袍道宝[3].SetActive(true);
            法袍道宝[4].SetActive(true);
            法袍道宝[5].SetActive(true);
            法袍道宝[6].SetActive(true);
            玩家减伤 = 0.72f;
        }
        if (玩家拥有道源数 == 8)
        {
            法袍道宝[0].SetActive(true);
            法袍道宝[1].SetActive(true);
            法袍道宝[2].SetActive(true);
            法袍道宝[3].SetActive(true);
            法袍道宝[4].SetActive(true);
            法袍道宝[5].SetActive(true);
            法袍道宝[6].SetActive(true);
            法袍道宝[7].SetActive(true);
            玩家减伤 = 0.68f;
        }
    }
    /// <summary>
    /// The loop runs while i is below the float count. A fractional count therefore rounds up: 5.3
    /// activates indices 0 to 5, six objects. A count above 8 activates nothing, and 0 activates
    /// none.
    /// </summary>
    public void 玩家雷霆道宝数方法()
    {
        if (玩家拥有道源数 <= 8)
        {
            for (int i = 0; i < 玩家拥有道源数; i++)
            {
                雷霆道宝[i].SetActive(true);
            }
        }
       
    }
    /// <summary>
    /// Called from Update while 玩家无敌判定 is set, time remains and the game is not paused. Each frame
    /// it moves the shield onto the active avatar, disables that avatar's collider and counts down
    /// scaled time. At zero it spends one charge, hides the shield, re-enables both colliders and
    /// resets the timer to 3 s, which keeps the timer positive for the next use.
    /// </summary>
    public void 玩家无敌时间判定方法()
    {
        if (玩家角色类型 == 1 || 玩家角色类型 == 2)
        {
            玩家无敌盾.transform.position = 飞剑玩家.transform.position;
            飞剑玩家.GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            玩家无敌盾.transform.position = 道宝玩家.transform.position;
            道宝玩家.GetComponent<CircleCollider2D>().enabled = false;
        }
        玩家无敌时间 -= Time.deltaTime;
        玩家无敌盾.SetActive(true);

        if (玩家无敌时间 <= 0f)
        {
            玩家无敌次数--;
            玩家无敌判定 = false;
            玩家无敌盾.SetActive(false);
            飞剑玩家.GetComponent<BoxCollider2D>().enabled = true;
            道宝玩家.GetComponent<CircleCollider2D>().enabled = true;
            玩家无敌时间 = 3f;
        }
    }
    /// <summary>
    /// Only raises the flag. The charge is spent when the 3 s run out in 玩家无敌时间判定方法, not when the
    /// button is pressed.
    /// </summary>
    public void 玩家无敌按钮方法()
    {
        if (玩家无敌次数 >= 1)
        {
            玩家无敌判定 = true;
            
        }
    }
    /// <summary>
    /// Grows the enemy after 关卡编号 has been raised. Both modes set index 0 equal to the new index 1,
    /// so each level's enemy starts at full health. The nightmare branch marks elites and bosses
    /// with 精英判定 and boss判定 instead of the rollback flags, so its multiplied values are not divided
    /// back at the next level.
    /// </summary>
    public void 怪物属性成长()
    {
        if (是否噩梦模式)
        {
            // Nightmare adds 11 × level to the maximum and 0.7 × level to the third entry. From
            // level 20, Random.Range(0, 30) == 1 gives a 1-in-30 elite (×2, ×1.2), and from level
            // 30, Range(0, 100) == 1 gives a 1-in-100 boss (×4, ×1.5).
            敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] + 关卡编号 * 11);
            敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
            敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] +关卡编号 * 0.7f);
            if (关卡编号 >= 20)
            {
                if (UnityEngine.Random.Range(0, 30) == 1)
                {
                    出现精英怪说明.SetActive(true);
                    敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] * 2);
                    敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                    敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] * 1.2f);
                    精英抽奖数++;
                    精英判定 = true;
                }
                else
                {
                    出现精英怪说明.SetActive(false);
                }
            }
            if (关卡编号 >= 30)
            {
                if (UnityEngine.Random.Range(0, 100) == 1)
                {
                    出现boss说明.SetActive(true);
                    敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] * 4);
                    敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                    敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] * 1.5f);
                    boss抽奖数++;
                    boss判定 = true;
                }
                else
                {
                    出现boss说明.SetActive(false);
                }
            }
        }
        else
        {
            // Normal mode first undoes last level's boss and elite multipliers, then adds the
            // growth. Division and multiplication commute, so when both rolls hit on the same
            // level, undoing them in this order still restores the base.
            if (boss属性回调)
            {
                boss属性回调 = false;
                // Divides maximum health by 20 and the third entry by 5, matching the ×20 and ×5 at
                // the boss roll.
                敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] /20);
                敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] / 5f);
            }
            if (精英怪属性回调)
            {
                精英怪属性回调 = false;
                // Divides maximum health by 8 and the third entry by 2, matching the ×8 and ×2 at
                // the elite roll.
                敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] / 8);
                敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] / 2f);

            }
            // Up to level 200, the maximum grows by 8 × level and the third entry by 0.5 × level;
            // above 200 they grow by 25 × level and 1 × level. For example, at level 150 a maximum
            // of 5000 becomes 6200, and the enemy's current value is set to 6200 as well.
            if (关卡编号 <= 200)
            {
                敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] + 关卡编号 * 8);
                敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] + 关卡编号 * 0.5f);
            }
            else
            {
                敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] + 关卡编号 * 25);
                敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] + 关卡编号 * 1f);
            }

            // The elite roll is 1 in 15 from level 20 and the boss roll is 1 in 50 from level 30.
            // Both can hit the same level, which gives ×160 on the maximum. Each hit sets its
            // rollback flag and raises the matching lottery count.
            if (关卡编号 >= 20)
            {
                if (UnityEngine.Random.Range(0, 15) == 1)
                {
                    出现精英怪说明.SetActive(true);
                    精英怪属性回调 = true;
                    敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] * 8);
                    敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                    敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] * 2);
                    精英抽奖数++;
                }
                else
                {
                    出现精英怪说明.SetActive(false);
                }
            }
            if (关卡编号 >= 30)
            {
                if (UnityEngine.Random.Range(0, 50) == 1)
                {
                    出现boss说明.SetActive(true);
                    boss属性回调 = true;
                    敌人属性和AI脚本.接口.近程敌人1[1] = (敌人属性和AI脚本.接口.近程敌人1[1] * 20);
                    敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
                    敌人属性和AI脚本.接口.近程敌人1[2] = (敌人属性和AI脚本.接口.近程敌人1[2] * 5);
                    boss抽奖数++;
                }
                else
                {
                    出现boss说明.SetActive(false);
                }
            }
        }
        
    }
    /// <summary>
    /// Grows the player after 关卡编号 has been raised and before the enemy grows. Because of that
    /// order, the enemy-based bonus at 1326 and 1360 divides last level's enemy maximum by the new
    /// level. 灵力 is refilled from the old maximum, but 体魄 heals from the new maximum, and overflow
    /// is clamped later in 玩家属性更新.
    /// </summary>
    public void 玩家属性成长()
    {
        if (是否噩梦模式)
        {
            玩家灵力 += 玩家最大灵力 / 5;
            // 关卡编号 is an int. Dividing it by the float 噩梦模式难度系数 gives a fractional result, while
            // 关卡编号 / 2 is integer division. At level 25 with the default divisor of 5, this line
            // adds 5 + 12 = 17. The tier line at 1334 adds 5 and the one at 1351 adds 12.5, for a
            // total of 34.5 灵气.
            玩家灵气 += (关卡编号 / 噩梦模式难度系数 + 关卡编号 / 2);
            if (关卡编号 >= 200)
            {
                玩家灵气 += 敌人属性和AI脚本.接口.近程敌人1[1]/关卡编号/噩梦模式难度系数;
            }
            if (关卡编号 < 20)
            {
                玩家灵气 += 关卡编号 * 2;
            }
            if(关卡编号 < 100 && 关卡编号>=20)
            {
                玩家灵气 += 关卡编号 *1f/噩梦模式难度系数;
            }
            if (关卡编号 <= 200 && 关卡编号 >= 100)
            {
                玩家灵气 += 关卡编号 * 0.5f/ 噩梦模式难度系数;
            }

            // 关卡编号 × 5 is computed as an int before the float division, so level 25 adds 125 / 5 =
            // 25 maximum 体魄. In 1343, 25 / 15 is integer 1, then divided by 5 gives 0.2 攻杀.
            玩家最大体魄 += (关卡编号 * 5/噩梦模式难度系数) ;
            玩家体魄 += 玩家最大体魄 / 5 / 噩梦模式难度系数;
            玩家攻杀 += 关卡编号 / 15/噩梦模式难度系数;
           
            if (关卡编号 > 500)
            {
                玩家灵气 += 关卡编号 * 5f/噩梦模式难度系数 ;
            }
            else
            {
                玩家灵气 += 关卡编号 * 2.5f / 噩梦模式难度系数;
            }
        }
        else
        {
            // Normal mode at level 25 gains 25 + 25 + 25 = 75 灵气 from 1357, 1368 and 1385, plus
            // 125 maximum 体魄 and 125 maximum 灵力. Role 3 also adds level × attack speed to the
            // maximum 体魄.
            玩家灵力 += 玩家最大灵力 / 10;
            玩家灵气 += 关卡编号;
            if(关卡编号 >= 300)
            {
                玩家灵气 += 敌人属性和AI脚本.接口.近程敌人1[1] / 关卡编号;
            }
            if(关卡编号 < 20)
            {
                玩家灵气 += 关卡编号 *2;
            }
            if(关卡编号 < 100 && 关卡编号>=20)
            {
                玩家灵气 += 关卡编号 * 1f;
            }
            if (关卡编号 <= 300 && 关卡编号 >= 100)
            {
                玩家灵气 += 关卡编号 * 0.5f;
            }

            玩家最大体魄 += 关卡编号 * 5 ;
            if (玩家角色类型 == 3)
            {
                玩家最大体魄 += 关卡编号 * 玩家攻击速度;
            }
            玩家最大灵力 += 关卡编号 * 5;
            玩家体魄 += 玩家最大体魄 / 5;
            // Integer division: levels 1–14 add no 攻杀, and level 25 adds 1.
            玩家攻杀 += 关卡编号 / 15;
            if (关卡编号 < 500)
            {
                玩家灵气 += 关卡编号 * 1f;
            }
            else
            {
                玩家灵气 += 关卡编号 * 2;
            }

        }
    }
    /// <summary>
    /// Runs every frame. At zero 体魄 with 死亡轮回 above 0, the first death of the level rolls
    /// Random.Range(1, 100), which gives 1–99. A roll at or below 死亡轮回 heals to full. For example,
    /// 死亡轮回 4 revives on rolls 1–4, 4 chances in 99. 玩家死亡判定 stays set until the next-level button,
    /// so any later death in the same level goes straight to the defeat panel.
    /// </summary>
    public void 胜负判定()
    {
        if (玩家体魄 <= 0)
        {
            if (死亡轮回 != 0 && !玩家死亡判定)
            {
                玩家死亡判定 = true;
                if (UnityEngine.Random.Range(1, 100) <= 死亡轮回)
                {
                    玩家体魄 = 玩家最大体魄;
                    玩家失败面板.SetActive(false);
                }
                else
                {
                    玩家失败面板.SetActive(true);
                    // A failed revive roll counts the death and pauses. On later frames 玩家死亡判定 is
                    // set, so the else branch runs and its panel check keeps the count from rising
                    // again.
                    玩家死亡次数++;
                    Time.timeScale = 0;
                }
            }
            else
            {
                // Counted once, when the defeat panel first shows; this runs every frame after.
                if (!玩家失败面板.activeSelf) 玩家死亡次数++;
                玩家失败面板.SetActive(true);
                Time.timeScale = 0;
            }
        }
        // Victory keeps running every frame while the enemy stays at or below 0. Talismans are
        // hidden, the elite and boss reward panels appear when exactly one claim is pending, and
        // the previous level is recorded on 敌人移动脚本. The actors are hidden and the game is paused.
        if (敌人属性和AI脚本.接口.近程敌人1[0] <= 0)
        {
            随机灵符隐藏方法();
            if (精英抽奖数 == 1)
            {
                精英怪奖励面板.SetActive(true);
            }
            if (boss抽奖数 == 1)
            {
                boss奖励面板.SetActive(true);
            }
            敌人移动脚本.接口.上一关关卡编号 = 关卡编号;
            玩家胜利面板.SetActive(true);
            下一关按钮.SetActive(true);
            游戏玩家.SetActive(false);
            游戏敌人.SetActive(false);
            // 抽奖数 limits the reward to one roll per victory; the next-level button sets it back to
            // 1. Range(1, 50) gives 1–49, and only 1–5 grant something, so about 5 victories in 49
            // get a reward. For example, a roll of 3 at level 40 adds 400 maximum 体魄. Any other
            // roll blanks the text.
            if (抽奖数 == 1)
            {
                抽奖数--;
                int 胜利抽奖数 = UnityEngine.Random.Range(1, 50);
                if (胜利抽奖数 == 1)
                {
                    玩家攻杀 += 关卡编号 * 2;
                    胜利界面随机奖励显示.text = "玩家攻杀增加:" + (关卡编号 * 2).ToString();
                }
                else if (胜利抽奖数 == 2)
                {
                    玩家体魄 = 玩家最大体魄;
                    胜利界面随机奖励显示.text = "体魄全部恢复了!";
                }
                else if (胜利抽奖数 == 3)
                {
                    玩家最大体魄 += 关卡编号 * 10 ;
                    胜利界面随机奖励显示.text = "玩家最大体魄增加:" + (关卡编号 * 10).ToString();
                }
                else if (胜利抽奖数 == 4)
                {
                    // The speed reward applies only while speed is 50 or less. Otherwise only the
                    // text changes.
                    if (玩家攻击速度 <= 50)
                    {
                        玩家攻击速度 += 2;
                        胜利界面随机奖励显示.text = "玩家攻击速度增加2点";
                    }
                    else
                    {
                        胜利界面随机奖励显示.text = "未知错误,攻速增加失败";
                    }

                }
                else if (胜利抽奖数 == 5)
                {
                    玩家灵气 += 关卡编号 * 3;
                    胜利界面随机奖励显示.text = "玩家灵气增加:" + (关卡编号 * 5).ToString();
                }
                else
                {
                    胜利界面随机奖励显示.text = "";
                }
            }
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Starts the next level. The order matters: state and prompts are reset first, then 关卡编号 is
    /// raised so that both growth methods use the new level, with the player growing before the
    /// enemy. Orbs, talismans and the low-health prompt roll are drawn next, the scene is re-shown,
    /// and 敌人技能模式判定 and 地图坐标随机 are called last.
    /// </summary>
    public void 下一关按钮方法()
    {
        
        抽奖数 = 1;
        玩家移动摇杆.SetActive(true);
        Time.timeScale = 1f;
        // Clearing the death flag lets one revive roll happen again in the new level.
        玩家死亡判定 = false;
        红色防御显示.SetActive(false);
        黑色防御显示.SetActive(false);
        金色防御显示.SetActive(false);
        关卡编号++;
        玩家属性成长();
        怪物属性成长();
        int 灵珠机率;
        // Range(0, 4) == 1 and Range(0, 10) == 1 give one orb with chance 1 in 4 in nightmare mode
        // and 1 in 10 in normal mode.
        if (是否噩梦模式)
        {
            灵珠机率 = UnityEngine.Random.Range(0, 4);
        }
        else
        {
            灵珠机率 = UnityEngine.Random.Range(0, 10);
        }
        if (灵珠机率 == 1)
        {
            玩家拥有灵珠数 += 1;
        }
        灵符出现次数 = 0;
        随机灵符出现方法();
        // Values 1, 2 and 3 select the red, black and gold prompts in 怪物随机爆炸方法, so 3 levels in 40
        // get a prompt. Any other value shows none.
        怪物随机爆炸 = UnityEngine.Random.Range(0, 40);
        // Re-arms the low-health check so it can fire once in the new level.
        敌人属性攻击出现判定 = false;
        玩家胜利面板.SetActive(false);
        游戏属性界面按钮显示.SetActive(true);
        游戏暂停界面按钮显示.SetActive(true);
        游戏玩家.SetActive(true);
        游戏敌人.SetActive(true);
        敌人技能模式判定.接口.Start();
        地图坐标随机.接口.地图切换方法();
        敌人技能模式判定.接口.随机出现技能数();
    }
    public void 属性界面打开方法()
    {
        属性界面显示.SetActive(true);
        灵珠界面显示.SetActive(false);
    }
    public void 灵珠界面打开方法()
    {
        灵珠界面显示.SetActive(true);
        属性界面显示.SetActive(false);
    }
    /// <summary>
    /// Mirrors each of the ten toggles onto its orb detail panel. Update calls this only while the
    /// orb page is open, and 灵珠切换开关 needs at least ten entries.
    /// </summary>
    public void 灵珠切换方法()
    {
        if (灵珠切换开关[0].isOn)
        {
            被击灵珠显示.SetActive(true);
        }
        else
        {
            被击灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[1].isOn)
        {
            暴击灵珠显示.SetActive(true);
        }
        else
        {
            暴击灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[2].isOn)
        {
            稳定灵珠显示.SetActive(true);
        }
        else
        {
            稳定灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[3].isOn)
        {
            吸血灵珠显示.SetActive(true);
        }
        else
        {
            吸血灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[4].isOn)
        {
            减伤灵珠显示.SetActive(true);
        }
        else
        {
            减伤灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[5].isOn)
        {
            体魄灵珠显示.SetActive(true);
        }
        else
        {
            体魄灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[6].isOn)
        {
            战神灵珠显示.SetActive(true);
        }
        else
        {
            战神灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[7].isOn)
        {
            本源灵珠显示.SetActive(true);
        }
        else
        {
            本源灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[8].isOn)
        {
            金蝉灵珠显示.SetActive(true);
        }
        else
        {
            金蝉灵珠显示.SetActive(false);
        }
        if (灵珠切换开关[9].isOn)
        {
            轮回灵珠显示.SetActive(true);
        }
        else
        {
            轮回灵珠显示.SetActive(false);
        }
    }
    /// <summary>
    /// Each orb follows the same rule. The price starts at 1 orb and rises by 1 per purchase, and a
    /// purchase is allowed only while the price is below 7. That gives six purchases, costing 1 + 2
    /// + … + 6 = 21 orbs in total. The level counter starts at 1, so after the first purchase the
    /// label reads level 2. This orb adds 0.1 to 被击反噬.
    /// </summary>
    public void 被击灵珠购买方法()
    {
        if (被击灵珠价格 < 7 && 玩家拥有灵珠数 >= 被击灵珠价格)
        {
            玩家拥有灵珠数 -= 被击灵珠价格;
            被击灵珠价格++;
            被击灵珠等级 += 1;
            被击反噬 += 0.1f;
            被击灵珠购买标签.text = "当前" + 被击灵珠等级 + "级被击灵珠" + 被击灵珠等级 * 10 + "%反伤" + "\n下级价格[" + 被击灵珠价格 + "]灵珠" + "\n下级效果+10%";
        }
    }
    /// <summary>
    /// Adds 0.1 to 暴击伤害, which starts at 1.5.
    /// </summary>
    public void 暴击灵珠购买方法()
    {
        if (暴击灵珠价格 < 7 && 玩家拥有灵珠数 >= 暴击灵珠价格)
        {
            玩家拥有灵珠数 -= 暴击灵珠价格;
            暴击灵珠价格++;
            暴击灵珠等级++;
            暴击伤害 += 0.1f;
            暴击灵珠购买标签.text = "当前" + 暴击灵珠等级 + "级暴击灵珠" + 暴击灵珠等级 * 10 + "%暴伤" + "\n下级价格[" + 暴击灵珠价格 + "]灵珠" + "\n下级效果+10%";
        }
    }
    /// <summary>
    /// Adds 0.1 to 伤害稳定, which starts at 0.7.
    /// </summary>
    public void 稳定灵珠购买方法()
    {
        if (稳定灵珠价格 < 7 && 玩家拥有灵珠数 >= 稳定灵珠价格)
        {
            玩家拥有灵珠数 -= 稳定灵珠价格;
            稳定灵珠价格++;
            稳定灵珠等级++;
            伤害稳定 += 0.1f;
            稳定灵珠购买标签.text = "当前" + 稳定灵珠等级 + "级稳定灵珠" + 稳定灵珠等级 * 10 + "%稳定" + "\n下级价格[" + 稳定灵珠价格 + "]灵珠" + "\n下级效果+10%";
        }
    }
    /// <summary>
    /// Adds 0.01 to 吸血伤害 per purchase.
    /// </summary>
    public void 吸血灵珠购买方法()
    {
        if (吸血灵珠价格 < 7 && 玩家拥有灵珠数 >= 吸血灵珠价格)
        {
            玩家拥有灵珠数 -= 吸血灵珠价格;
            吸血灵珠价格++;
            吸血灵珠等级++;
            吸血伤害 += 0.01f;
            吸血灵珠购买标签.text = "当前" + 吸血灵珠等级 + "级吸血灵珠" + 吸血灵珠等级 * 1 + "%吸血" + "\n下级价格[" + 吸血灵珠价格 + "]灵珠" + "\n下级效果+1%";
        }
    }
    /// <summary>
    /// Lowers 商店减伤 by 0.04 from its start of 0.5, so six purchases bring it to 0.26.
    /// </summary>
    public void 减伤灵珠购买方法()
    {
        if (减伤灵珠价格 < 7 && 玩家拥有灵珠数 >= 减伤灵珠价格)
        {
            玩家拥有灵珠数 -= 减伤灵珠价格;
            减伤灵珠价格++;
            减伤灵珠等级++;
            商店减伤 -= 0.04f;

            减伤灵珠购买标签.text = "当前" + 减伤灵珠等级 + "级减伤灵珠" + 减伤灵珠等级 * 4 + "%减伤" + "\n下级价格[" + 减伤灵珠价格 + "]灵珠" + "\n下级效果+4%";
        }
    }
    /// <summary>
    /// 极致体魄 grows by 0.1 each time, and the maximum 体魄 is multiplied by the new running total, so
    /// the effects compound. Two purchases multiply it by 1.1 and then by 1.2, which is ×1.32 in
    /// all.
    /// </summary>
    public void 体魄灵珠购买方法()
    {
        if (体魄灵珠价格 < 7 && 玩家拥有灵珠数 >= 体魄灵珠价格)
        {
            玩家拥有灵珠数 -= 体魄灵珠价格;
            体魄灵珠价格++;
            体魄灵珠等级++;
            极致体魄 += 0.1f;
            玩家最大体魄 *= 极致体魄;
            体魄灵珠购买标签.text = "当前" + 体魄灵珠等级 + "级体魄灵珠" + 体魄灵珠等级 * 10 + "%体魄" + "\n下级价格[" + 体魄灵珠价格 + "]灵珠" + "\n下级效果+10%";
        }
    }
    /// <summary>
    /// Compounds on 攻杀 the same way: 1.1, then 1.2, and so on.
    /// </summary>
    public void 战神灵珠购买方法()
    {
        if (战神灵珠价格 < 7 && 玩家拥有灵珠数 >= 战神灵珠价格)
        {
            玩家拥有灵珠数 -= 战神灵珠价格;
            战神灵珠价格++;
            战神灵珠等级++;
            热血战神 += 0.1f;
            玩家攻杀 *= 热血战神;
            战神灵珠购买标签.text = "当前" + 战神灵珠等级 + "级战神灵珠" + 战神灵珠等级 * 10 + "%攻杀" + "\n下级价格[" + 战神灵珠价格 + "]灵珠" + "\n下级效果+10%";
        }
    }
    /// <summary>
    /// Multiplies both counts by the running factor (1.06, then 1.12, …), which makes them
    /// fractional. For example, 5 swords become 5.3. The exact-count sword and robe methods then
    /// match no case, while the thunder loop rounds up.
    /// </summary>
    public void 本源灵珠购买方法()
    {
        if (本源灵珠价格 < 7 && 玩家拥有灵珠数 >= 本源灵珠价格)
        {
            玩家拥有灵珠数 -= 本源灵珠价格;
            本源灵珠价格++;
            本源灵珠等级++;
            本源之力 += 0.06f;
            玩家拥有飞剑数 *= 本源之力;
            玩家拥有道源数 *= 本源之力;
                本源灵珠购买标签.text = "当前" + 本源灵珠等级 + "级本源灵珠" + 本源灵珠等级 * 6 + "%飞剑和道源" + "\n下级价格[" + 本源灵珠价格 + "]灵珠" + "\n下级效果+6%";
        }
    }
    /// <summary>
    /// Adds 5 to the integer 金蝉羽翼 per purchase.
    /// </summary>
    public void 金蝉灵珠购买方法()
    {
        if (金蝉灵珠价格 < 7 && 玩家拥有灵珠数 >= 金蝉灵珠价格)
        {
            玩家拥有灵珠数 -= 金蝉灵珠价格;
            金蝉灵珠价格++;
            金蝉灵珠等级++;
            金蝉羽翼 +=  5;
            金蝉灵珠购买标签.text = "当前" + 金蝉灵珠等级 + "级金蝉灵珠" + 金蝉灵珠等级 * 2 + "%暴击几率" + "\n下级价格[" +金蝉灵珠价格  + "]灵珠" + "\n下级效果+5%";
        }
    }
    /// <summary>
    /// Adds 2 to the threshold that 胜负判定 compares against its 1–99 revive roll.
    /// </summary>
    public void 轮回灵珠购买方法()
    {
        if (轮回灵珠价格 < 7 && 玩家拥有灵珠数 >= 轮回灵珠价格)
        {
            玩家拥有灵珠数 -= 轮回灵珠价格;
            轮回灵珠价格++;
            轮回灵珠等级++;
            死亡轮回 += 2;
            轮回灵珠购买标签.text = "当前" + 轮回灵珠等级 + "级轮回灵珠" + 轮回灵珠等级 * 2 + "%复活" + "\n下级价格[" + 轮回灵珠价格 + "]灵珠" + "\n下级效果+2%";
        }
    }
    /// <summary>
    /// Range(1, 15) gives 1–14. Values 1 to 3 show that many of the first three talismans, and 4–14
    /// show none, so 3 levels in 14 get any talismans. Talismans are only switched on here;
    /// 随机灵符隐藏方法 hides them at victory.
    /// </summary>
    public void 随机灵符出现方法()
    {
        随机灵符数 = UnityEngine.Random.Range(1, 15);
        if (随机灵符数 == 1)
        {
            灵符数组[0].SetActive(true);

        }
        if (随机灵符数 == 2)
        {
            灵符数组[0].SetActive(true);
            灵符数组[1].SetActive(true);

        }
        if (随机灵符数 == 3)
        {
            灵符数组[0].SetActive(true);
            灵符数组[1].SetActive(true);
            灵符数组[2].SetActive(true);

        }
    }
    /// <summary>
    /// 灵符数组 must hold at least three entries, or this throws an IndexOutOfRangeException.
    /// </summary>
    public void 随机灵符隐藏方法()
    {
        灵符数组[0].SetActive(false);
        灵符数组[1].SetActive(false);
        灵符数组[2].SetActive(false);

    }
    /// <summary>
    /// A timeScale of 0.001 slows the game almost to a stop without reaching 0. Checks such as
    /// "timeScale != 0" in 玩家攻击模式判断方法, the invincibility timer and FixedUpdate still treat the game
    /// as running. A failed connect is caught and reported in the chat label, and the chat window
    /// opens either way.
    /// </summary>
    public void 聊天按钮方法()
    {
        Time.timeScale = 0.001f;
        try
        {
            if (网络类.本地客户端.网络连接判定 == false)
            {
                网络类.本地客户端.链接服务器();
            }

        }
        catch
        {
            聊天类.接口.战斗界面聊天信息.text = "网络异常";

        }
        聊天窗口显示.SetActive(true);
    }
    /// <summary>
    /// These two buttons flip the in-use flag without checking that the skill is owned, unlike
    /// 玩家神通技能方法.
    /// </summary>
    public void 近程技能按钮使用方法()
    {
        玩家是否使用近程技能 = !玩家是否使用近程技能;
    }
    public void 远程技能按钮使用方法()
    {
        玩家是否使用远程技能 = !玩家是否使用远程技能;
    }
    /// <summary>
    /// Opening the attributes screen pauses the game and hides both actors. Closing it resumes at
    /// timeScale 1, whatever the scale was before.
    /// </summary>
    public void 游戏属性界面打开按钮方法()
    {
        Time.timeScale = 0;
        游戏属性界面显示.SetActive(true);
        游戏玩家.SetActive(false);
        游戏敌人.SetActive(false);
    }
    public void 游戏属性界面关闭按钮方法()
    {
        游戏属性界面显示.SetActive(false);
        游戏玩家.SetActive(true);
        游戏敌人.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Appending "0" to the decimal text and parsing it multiplies the quantity by ten: 1 → 10 →
    /// 100. 100000 is still allowed and becomes 1000000. After that the check fails and only the
    /// message changes.
    /// </summary>
    public void 游戏购买加个零()
    {
        if (玩家商品购买量 <=100000)
        {
            玩家商品购买量 = Convert.ToInt32(玩家商品购买量 + "0");
        }
        else
        {
            商店购买说明.text = "我觉得你灵气不太够";
        }
    }
    /// <summary>
    /// Divides by ten only when the result stays a whole number of at least 1, so 10 returns to 1
    /// and 15 is left unchanged.
    /// </summary>
    public void 游戏购买减个零()
    {
        if (玩家商品购买量 >= 10 && 玩家商品购买量 % 10 == 0)
        {
            玩家商品购买量 = 玩家商品购买量 / 10;
        }
    }
    /// <summary>
    /// Adds the run time to the total and, for each stat, writes the stored best only when the
    /// current value is higher; GetFloat and GetInt read 0 when the key is absent. New best levels
    /// go out through 网络类.本地客户端 with code 3 in nightmare mode and 2 in normal mode. The per-role
    /// records follow, and then the application quits.
    /// </summary>
    public void 退出游戏按钮方法()
    {
        游戏总时间 += 当局游戏时间;
        if (玩家最大体魄 > PlayerPrefs.GetFloat("玩家最大体魄"))
        {
            PlayerPrefs.SetFloat("玩家最大体魄", 玩家最大体魄);
        }
        if (玩家灵气 > PlayerPrefs.GetFloat("玩家最大灵气"))
        {
            PlayerPrefs.SetFloat("玩家最大灵气", 玩家灵气);
        }
        if (玩家攻杀 > PlayerPrefs.GetFloat("玩家最大攻杀"))
        {
            PlayerPrefs.SetFloat("玩家最大攻杀", 玩家攻杀);
        }
        if (玩家攻击速度 > PlayerPrefs.GetFloat("玩家最大攻击速度"))
        {
            PlayerPrefs.SetFloat("玩家最大攻击速度", 玩家攻击速度);
        }
        // Each mode keeps its own best-level key, so only the key for the current mode is compared
        // and updated.
        if (关卡编号 >PlayerPrefs.GetInt("噩梦模式最大关卡编号") && 是否噩梦模式)
        {
            PlayerPrefs.SetInt("噩梦模式最大关卡编号", 关卡编号);
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(3,关卡编号.ToString()));
        }
        if (关卡编号 > PlayerPrefs.GetInt("最大关卡编号") && 是否噩梦模式==false)
        {
            PlayerPrefs.SetInt("最大关卡编号", 关卡编号);
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(2, 关卡编号.ToString()));
        }
        if (玩家死亡次数 >PlayerPrefs.GetInt("玩家死亡次数"))
        {
            PlayerPrefs.SetInt("玩家死亡次数", 玩家死亡次数);

        }
        if (游戏总时间 >PlayerPrefs.GetFloat("游戏总时间"))
        {
            PlayerPrefs.SetFloat("游戏总时间", 游戏总时间);

        }
        不同玩法最大关卡判定();
        Application.Quit();
    }
    /// <summary>
    /// Keeps one best-level key per role and mode. Role types outside 1–4 record nothing.
    /// </summary>
    public void 不同玩法最大关卡判定()
    {
        if (是否噩梦模式 == false)
        {
            if (玩家角色类型 == 1)
            {
                // The first time for a role, the level is stored without reporting it. Later it is
                // sent only when it beats the stored value. Codes 4–7 match role types 1–4 in normal
                // mode, 8–11 in nightmare mode.
                if (PlayerPrefs.HasKey("角色1最大关卡") == false)
                {
                    PlayerPrefs.SetInt("角色1最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("角色1最大关卡") && 关卡编号 > PlayerPrefs.GetInt("角色1最大关卡"))
                {
                    PlayerPrefs.SetInt("角色1最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(4, PlayerPrefs.GetInt("角色1最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 2)
            {
                if (PlayerPrefs.HasKey("角色2最大关卡") == false)
                {
                    PlayerPrefs.SetInt("角色2最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("角色2最大关卡") && 关卡编号 > PlayerPrefs.GetInt("角色2最大关卡"))
                {
                    PlayerPrefs.SetInt("角色2最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(5, PlayerPrefs.GetInt("角色2最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 3)
            {
                if (PlayerPrefs.HasKey("角色3最大关卡") == false)
                {
                    PlayerPrefs.SetInt("角色3最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("角色3最大关卡") && 关卡编号 > PlayerPrefs.GetInt("角色3最大关卡"))
                {
                    PlayerPrefs.SetInt("角色3最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(6, PlayerPrefs.GetInt("角色3最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 4)
            {
                if (PlayerPrefs.HasKey("角色4最大关卡") == false)
                {
                    PlayerPrefs.SetInt("角色4最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("角色4最大关卡") && 关卡编号 > PlayerPrefs.GetInt("角色4最大关卡"))
                {
                    PlayerPrefs.SetInt("角色4最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(7, PlayerPrefs.GetInt("角色4最大关卡").ToString()));
                }
            }
        }
        else if (是否噩梦模式 == true)
        {
            if (玩家角色类型 == 1)
            {
                if (PlayerPrefs.HasKey("噩梦角色1最大关卡") == false)
                {
                    PlayerPrefs.SetInt("噩梦角色1最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("噩梦角色1最大关卡") && 关卡编号 > PlayerPrefs.GetInt("噩梦角色1最大关卡"))
                {
                    PlayerPrefs.SetInt("噩梦角色1最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(8, PlayerPrefs.GetInt("噩梦角色1最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 2)
            {
                if (PlayerPrefs.HasKey("噩梦角色2最大关卡") == false)
                {
                    PlayerPrefs.SetInt("噩梦角色2最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("噩梦角色2最大关卡") && 关卡编号 > PlayerPrefs.GetInt("噩梦角色2最大关卡"))
                {
                    PlayerPrefs.SetInt("噩梦角色2最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(9, PlayerPrefs.GetInt("噩梦角色2最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 3)
            {
                if (PlayerPrefs.HasKey("噩梦角色3最大关卡") == false)
                {
                    PlayerPrefs.SetInt("噩梦角色3最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("噩梦角色3最大关卡") && 关卡编号 > PlayerPrefs.GetInt("噩梦角色3最大关卡"))
                {
                    PlayerPrefs.SetInt("噩梦角色3最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(10, PlayerPrefs.GetInt("噩梦角色3最大关卡").ToString()));
                }
            }
            else if (玩家角色类型 == 4)
            {
                if (PlayerPrefs.HasKey("噩梦角色4最大关卡") == false)
                {
                    PlayerPrefs.SetInt("噩梦角色4最大关卡", 关卡编号);
                }
                else if (PlayerPrefs.HasKey("噩梦角色4最大关卡") && 关卡编号 > PlayerPrefs.GetInt("噩梦角色4最大关卡"))
                {
                    PlayerPrefs.SetInt("噩梦角色4最大关卡", 关卡编号);
                    网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(11, PlayerPrefs.GetInt("噩梦角色4最大关卡").ToString()));
                }
            }
        }
    }
    
    /// <summary>
    /// Range(2, 4) returns 2 or 3. A 2 adds half the level to 攻杀 by integer division, so level 25
    /// adds 12. A 3 adds 2 × level to the maximum 体魄. Each claim lowers 精英抽奖数 by one and hides the
    /// panel.
    /// </summary>
    public void 精英怪抽奖按钮方法()
    {
        精英抽奖数--;
        int 随机数 = UnityEngine.Random.Range(2, 4);
        if (随机数 == 1)
        {
            玩家灵气+=关卡编号;
            精英怪抽奖奖励详情.text = "上次抽奖为[增加灵气:" + 关卡编号 * 10 + "]";
        }
        if (随机数 == 2)
        {
            玩家攻杀 +=关卡编号/2;
            精英怪抽奖奖励详情.text = "上次抽奖为[增加攻杀:" + 关卡编号 *3+ "]";
        }
        if (随机数 == 3)
        {
            玩家最大体魄+=关卡编号*2;
            精英怪抽奖奖励详情.text = "上次抽奖为[增加最大体魄:" + 关卡编号*5 + "]";
        }
        精英怪奖励面板.SetActive(false);
    }
    /// <summary>
    /// Runs every frame. When the enemy value falls to a fifth of its maximum or lower, for example
    /// 200 out of 1000, the prompt chosen by 怪物随机爆炸 is shown once per level. The joystick and menu
    /// buttons are hidden and the game pauses until the matching defence button is pressed. Outside
    /// that moment, the joystick is shown again every frame.
    /// </summary>
    public void 怪物随机爆炸方法()
    {
        if (敌人属性和AI脚本.接口.近程敌人1[0] <= 敌人属性和AI脚本.接口.近程敌人1[1]/5 && 敌人属性攻击出现判定 == false)
        {
            敌人属性攻击出现判定 = true;
            // Each prompt branch has an else that hides its own panel, so only the rolled prompt
            // stays visible.
            if (怪物随机爆炸 ==1)
            {
                红色防御显示.SetActive(true);
                玩家移动摇杆.SetActive(false);
                属性防御说明显示.SetActive(true);
                游戏属性界面按钮显示.SetActive(false);
                游戏暂停界面按钮显示.SetActive(false);
                Time.timeScale = 0;
            }
            else
            {
                红色防御显示.SetActive(false);
                属性防御说明显示.SetActive(false);
            }
            if (怪物随机爆炸 == 2)
            {
                黑色防御显示.SetActive(true);
                属性防御说明显示.SetActive(true);
                玩家移动摇杆.SetActive(false);
                游戏属性界面按钮显示.SetActive(false);
                游戏暂停界面按钮显示.SetActive(false);
                Time.timeScale = 0;
            }
            else
            {
                黑色防御显示.SetActive(false);
            }
            if (怪物随机爆炸 == 3)
            {
                金色防御显示.SetActive(true);
                属性防御说明显示.SetActive(true);
                玩家移动摇杆.SetActive(false);
                游戏属性界面按钮显示.SetActive(false);
                游戏暂停界面按钮显示.SetActive(false);
                Time.timeScale = 0;
            }
            else
            {
                金色防御显示.SetActive(false);
            }
        }
        else
        {
            玩家移动摇杆.SetActive(true);
            
        }
    }
    
    /// <summary>
    /// Acts only while paused on the red prompt. A red charge absorbs the blast. Without one, the
    /// player loses a third of current 体魄 and a sixth of attack speed, for example 90 → 60 and 12 →
    /// 10, and one sword if more than one is owned; the sword count drops even for treasure roles.
    /// The second block then resumes the game, because the first block changes neither timeScale
    /// nor the roll.
    /// </summary>
    public void 红色防御按钮方法()
    {
        if (Time.timeScale == 0 && 怪物随机爆炸 == 1)
        {
            if (红色防御次数 >=1)
            {
                红色防御次数--;
            }
            else
            {
                玩家体魄 -= 玩家体魄 / 3;
                玩家攻击速度 -= 玩家攻击速度 / 6;
                if (玩家拥有飞剑数 > 1)
                {
                    玩家拥有飞剑数 -= 1;
                }
            }
        }
        if (Time.timeScale == 0 && 怪物随机爆炸 == 1)
        {
            Time.timeScale = 1;
            玩家移动摇杆.SetActive(true);
            红色防御显示.SetActive(false);
            游戏属性界面按钮显示.SetActive(true);
            游戏暂停界面按钮显示.SetActive(true);
            属性防御说明显示.SetActive(false);
        }
    }
    /// <summary>
    /// Black counterpart of 红色防御按钮方法. It uses black charges and the same penalty.
    /// </summary>
    public void 黑色防御按钮方法()
    {
        if (Time.timeScale == 0 && 怪物随机爆炸 == 2)
        {
            if (黑色防御次数 >= 1)
            {
                黑色防御次数--;
            }
            else
            {
                玩家体魄 -= 玩家体魄 / 3;
                玩家攻击速度 -= 玩家攻击速度 / 6;
                if (玩家拥有飞剑数 > 1)
                {
                    玩家拥有飞剑数 -= 1;
            }
            }
        }
        if (Time.timeScale == 0 && 怪物随机爆炸 == 2)
        {
            Time.timeScale = 1;
            黑色防御显示.SetActive(false);
            玩家移动摇杆.SetActive(true);
            游戏属性界面按钮显示.SetActive(true);
            游戏暂停界面按钮显示.SetActive(true);
            属性防御说明显示.SetActive(false);
        }
    }
    /// <summary>
    /// Gold counterpart of 红色防御按钮方法. It uses gold charges and the same penalty.
    /// </summary>
    public void 金色防御按钮方法()
    {
        if (Time.timeScale == 0 && 怪物随机爆炸 == 3)
        {
            if (金色防御次数 >= 1)
            {
                金色防御次数 -= 1;
            }
            else
            {
                玩家体魄 -= 玩家体魄 / 3;
                玩家攻击速度 -= 玩家攻击速度 / 6;
                if (玩家拥有飞剑数 > 1)
                {
                    玩家拥有飞剑数 -= 1;
                }
            }
        }
        if (Time.timeScale == 0 && 怪物随机爆炸 == 3)
        {
            Time.timeScale = 1;
            玩家移动摇杆.SetActive(true);
            金色防御显示.SetActive(false);
            游戏属性界面按钮显示.SetActive(true);
            游戏暂停界面按钮显示.SetActive(true);
            属性防御说明显示.SetActive(false);
        }
    }
    /// <summary>
    /// The pause panel hides both actors and sets the timeScale to 0. Closing it sets the scale
    /// back to 1.
    /// </summary>
    public void 游戏暂停界面打开按钮方法()
    {
        游戏暂停界面显示.SetActive(true);
        游戏玩家.SetActive(false);
        游戏敌人.SetActive(false);
        Time.timeScale = 0;
    }
    public void 游戏暂停界面关闭那妞方法()
    {
        游戏暂停界面显示.SetActive(false);
        游戏玩家.SetActive(true);
        游戏敌人.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// The five boss rewards each grant one stat and lower boss抽奖数. 胜负判定 shows this panel only
    /// while the count is exactly 1, so a second boss before the first claim leaves the panel
    /// hidden.
    /// </summary>
    public void boss奖励按钮1方法()
    {
        玩家攻杀 += 关卡编号;
        boss抽奖数--;
        boss奖励面板.SetActive(false);
    }
    public void boss奖励按钮2方法()
    {
        // At level 30 this adds 60 灵气. Button 3 adds 4 × level maximum 体魄, button 4 refills 体魄,
        // and button 5 adds 2 attack speed without the cap used in the victory reward.
        玩家灵气 += 关卡编号*2;
        boss抽奖数--;
        boss奖励面板.SetActive(false);
    }
    public void boss奖励按钮3方法()
    {
        玩家最大体魄 += 关卡编号 * 4;
        boss抽奖数--;
        boss奖励面板.SetActive(false);
    }
    public void boss奖励按钮4方法()
    {
        玩家体魄 = 玩家最大体魄;
        boss抽奖数--;
        boss奖励面板.SetActive(false);
    }
    public void boss奖励按钮5方法()
    {
        
            玩家攻击速度 += 2;
        boss抽奖数--;
        boss奖励面板.SetActive(false);
    }
    /// <summary>
    /// Saves the same bests and sends the same records as 退出游戏按钮方法, then loads "开始场景" instead of
    /// quitting. 返回主界面按钮方法 reuses it.
    /// </summary>
    public void 返回按钮方法()
    {
        游戏总时间 += 当局游戏时间;
        if (玩家最大体魄 > PlayerPrefs.GetFloat("玩家最大体魄"))
        {
            PlayerPrefs.SetFloat("玩家最大体魄", 玩家最大体魄);
        }
        if (玩家灵气 > PlayerPrefs.GetFloat("玩家最大灵气"))
        {
            PlayerPrefs.SetFloat("玩家最大灵气", 玩家灵气);
        }
        if (玩家攻杀 > PlayerPrefs.GetFloat("玩家最大攻杀"))
        {
            PlayerPrefs.SetFloat("玩家最大攻杀", 玩家攻杀);
        }
        if (玩家攻击速度 > PlayerPrefs.GetFloat("玩家最大攻击速度"))
        {
            PlayerPrefs.SetFloat("玩家最大攻击速度", 玩家攻击速度);
        }
        if (关卡编号 > PlayerPrefs.GetInt("噩梦模式最大关卡编号") && 是否噩梦模式==true)
        {
            PlayerPrefs.SetInt("噩梦模式最大关卡编号", 关卡编号);
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(3, 关卡编号.ToString()));
        }
        if (关卡编号 > PlayerPrefs.GetInt("最大关卡编号") && 是否噩梦模式 == false)
        {
            PlayerPrefs.SetInt("最大关卡编号", 关卡编号);
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(2, 关卡编号.ToString()));
        }
        if (玩家死亡次数 > PlayerPrefs.GetInt("玩家死亡次数"))
        {
            PlayerPrefs.SetInt("玩家死亡次数", 玩家死亡次数);
        }
        if (游戏总时间 > PlayerPrefs.GetFloat("游戏总时间"))
        {
            PlayerPrefs.SetFloat("游戏总时间", 游戏总时间);

        }
        不同玩法最大关卡判定();
        SceneManager.LoadScene("开始场景");
    }
    public void 商店打开按钮方法()
    {
        游戏商店面板.SetActive(true);
    }
    public void 商店关闭按钮方法()
    {
        游戏商店面板.SetActive(false);
    }
    /// <summary>
    /// Refreshes all ten shop prices every frame to two decimals.
    /// </summary>
    public void 商店价格更新()
    {
        商品1价格显示.text = 商品1价格.ToString("F2");
        商品2价格显示.text = 商品2价格.ToString("F2");
        商品3价格显示.text = 商品3价格.ToString("F2");
        商品4价格显示.text = 商品4价格.ToString("F2");
        商品5价格显示.text = 商品5价格.ToString("F2");
        商品6价格显示.text = 商品6价格.ToString("F2");
        商品7价格显示.text = 商品7价格.ToString("F2");
        商品8价格显示.text = 商品8价格.ToString("F2");
        商品9价格显示.text = 商品9价格.ToString("F2");
        商品10价格显示.text = 商品10价格.ToString("F2");
    }
    /// <summary>
    /// What a batch of 玩家商品购买量 costs when each purchase raises the price by 涨价: with price 3,
    /// level 10 and quantity 2, item 1 costs 3 + (3 + 15) = 21.
    /// </summary>
    float 商品批量价格(float 价格, float 涨价)
    {
        return 价格 * 玩家商品购买量 + 涨价 * 玩家商品购买量 * (玩家商品购买量 - 1) / 2;
    }
    /// <summary>
    /// Shop purchases follow one pattern. The batch cost from 商品批量价格 is checked first, then the
    /// loop pays the current price and raises it once per unit. For example, at level 10 with a
    /// price of 3 and quantity 2, item 1 costs 21 and leaves the price at 33 with +60 攻杀. The
    /// else-if covers every case the first check fails, so the final else is never reached.
    /// </summary>
    public void 商品1购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品1价格, 关卡编号 * 1.5f))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品1价格;
                玩家攻杀 += 关卡编号 * 3;
                商品1价格 += 关卡编号 * 1.5f;
                商店购买说明.text = "购买成功,攻杀+" + (关卡编号 * 3);
            }
            
        }
        else if (玩家灵气 < 商品批量价格(商品1价格, 关卡编号 * 1.5f))
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    /// <summary>
    /// Item 2 adds 1 attack speed per unit, and its price rises by the level.
    /// </summary>
    public void 商品2购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品2价格, 关卡编号 * 1))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品2价格;
                玩家攻击速度 += 1;
                商品2价格 += 关卡编号 * 1;
                商店购买说明.text = "购买成功,攻击速度+1f";
            }
            
        }
        else if (玩家灵气 < 商品批量价格(商品2价格, 关卡编号 * 1))
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }   
    /// <summary>
    /// Item 3 adds 10 × level to the maximum 体魄 per unit.
    /// </summary>
    public void 商品3购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品3价格, 关卡编号 * 1))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品3价格;
                玩家最大体魄 += 关卡编号 * 10;
                商品3价格 += 关卡编号 * 1;
                商店购买说明.text = "购买成功,最大体魄+" + (关卡编号 * 10);

            }
            
        }
        else if (玩家灵气 < 商品批量价格(商品3价格, 关卡编号 * 1))
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    /// <summary>
    /// Item 4 heals half of the maximum 体魄 per unit. Overflow is clamped in 玩家属性更新.
    /// </summary>
    public void 商品4购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品4价格, 关卡编号))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品4价格;
                玩家体魄 += 玩家最大体魄/2;
                商品4价格 += 关卡编号;
                商店购买说明.text = "购买成功,恢复生命百分之50";

            }
            
        }
        else if (玩家灵气 < 商品批量价格(商品4价格, 关卡编号))
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    /// <summary>
    /// Item 5 raises its price by the level up to level 20 and by level / 1.05 after that, so level
    /// 42 adds 40 per unit. The batch check uses the same step. Sword roles gain a sword and
    /// treasure roles gain a source.
    /// </summary>
    public void 商品5购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品5价格, 关卡编号 <= 20 ? 关卡编号 : 关卡编号 / 1.05f))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品5价格;
                if (玩家角色类型 == 1 || 玩家角色类型 == 2)
                {
                    玩家拥有飞剑数 += 1;
                }
                if (玩家角色类型 == 3 || 玩家角色类型 == 4)
                {
                    玩家拥有道源数 += 1;
                }
                商店购买说明.text = "购买成功,本源之物+1";
                    if (关卡编号 <= 20)
                    {
                        商品5价格 += 关卡编号;
                    }
                    else
                    {
                        商品5价格 += 关卡编号 / 1.05f;
                    }
            }

        }
        else if (玩家灵气 < 商品5价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
    }
    /// <summary>
    /// Items 6 to 8 each buy one defence charge of one colour per unit: red, gold and black in that
    /// order. 2041–2122 spend these charges.
    /// </summary>
    public void 商品6购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品6价格, 关卡编号))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品6价格;
                红色防御次数 += 1;
                商品6价格 += 关卡编号;
                商店购买说明.text = "购买成功,红防御次数+1";
            }
            
        }
        else if (玩家灵气 < 商品6价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    public void 商品7购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品7价格, 关卡编号 * 1))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品7价格;
                金色防御次数 += 1;
                商品7价格 += 关卡编号 * 1;
                商店购买说明.text = "购买成功,金防御次数加1";
            }
            
        }
        else if (玩家灵气 < 商品7价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    public void 商品8购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品8价格, 关卡编号 * 1))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品8价格;
                黑色防御次数 += 1;
                商品8价格 += 关卡编号 * 1;
                商店购买说明.text = "购买成功,黑防御次数+1";
            }
            
        }
        else if (玩家灵气 < 商品8价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    /// <summary>
    /// Item 9 is priced from 灵气 itself. The check uses price × quantity with no growth term. Each
    /// unit halves the current 灵气, restores half of the maximum 灵力, and sets the price to 1.5 × the
    /// remaining 灵气. For example, with 100 灵气 and price 10, one unit leaves 50 灵气 and a price of
    /// 75.
    /// </summary>
    public void 商品9购买按钮方法()
    {
        if (玩家灵气 >= 商品9价格 * 玩家商品购买量)
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 玩家灵气 * 0.5f;
                玩家灵力 += 玩家最大灵力*0.5f;
                商品9价格 = 玩家灵气 * 1.5f;
                商店购买说明.text = "购买成功,灵力恢复百分之50";
            }
            
        }
        else if (玩家灵气 < 商品9价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    /// <summary>
    /// Item 10 adds one damage-reduction charge per unit, shown as 玩家减伤次数 on the resources label.
    /// </summary>
    public void 商品10购买按钮方法()
    {
        if (玩家灵气 >= 商品批量价格(商品10价格, 关卡编号 * 1))
        {
            for (int i = 0; i < 玩家商品购买量; i++)
            {
                玩家灵气 -= 商品10价格;
                玩家减伤次数 += 1;
                商品10价格 += 关卡编号 * 1;
                商店购买说明.text = "增加一次减伤50%的机会,被击生效.";
            }
            
        }
        else if (玩家灵气 < 商品10价格)
        {
            商店购买说明.text = "灵气不够哦,继续加油吧";
        }
        else
        {
            商店购买说明.text = ("");
        }
    }
    public void 返回主界面按钮方法()
    {
        返回按钮方法();
    }
    /// <summary>
    /// Per-frame driver. The challenge check runs only in a challenge mode, and skills are cut off
    /// once 灵力 is empty. The orb page and invincibility update only while active. Then all refresh
    /// methods run, with the low-health prompt before 胜负判定 so that a finishing blow in the same
    /// frame still reaches the win check last.
    /// </summary>
    private void Update()
    {
        if (PlayerPrefs.GetInt("挑战模式编号") != 0)
        {
            玩家挑战模式判定();
        }
        if (玩家灵力 <= 0)
        {
            玩家是否使用近程技能 = false;
            玩家是否使用远程技能 = false;
            玩家是否使用法袍技能 = false;
            玩家是否使用雷霆技能 = false;
            玩家是否使用技能 = false;
        }
        if (灵珠界面显示.activeSelf == true)
        {
            灵珠切换方法();
        }
        if (玩家无敌判定 && 玩家无敌时间 > 0 && UnityEngine.Time.timeScale !=0 )
        {
            玩家无敌时间判定方法();
        }
        属性界面玩家属性更新();
        玩家攻击模式判断方法();
        怪物随机爆炸方法();
        关卡名称更新();
        商店价格更新();
        玩家属性更新();
        敌人属性更新();
        玩家是否使用技能判定方法();
        胜负判定();
    }
    /// <summary>
    /// While any skill is in use, each physics step drains 0.13% of the maximum 灵力. At Unity's
    /// default 0.02 s fixed step that is 6.5% per second, so a full bar lasts about 15 s.
    /// FixedUpdate is not called while timeScale is 0.
    /// </summary>
    private void FixedUpdate()
    {
        if (UnityEngine.Time.timeScale != 0)
        {
            if (玩家是否使用近程技能 || 玩家是否使用远程技能 || 玩家是否使用法袍技能 || 玩家是否使用雷霆技能)
            {
                玩家灵力 -= 玩家最大灵力 * 0.0013f;
            }
        }
    }

    /// <summary>
    /// Damage factor set by 玩家法袍道宝数方法, from 0.96 at one source down to 0.68 at eight.
    /// </summary>
    public float 玩家减伤 = 1;
    public float 暴击伤害 = 1.5f;
    public float 伤害稳定 = 0.7f;
    public float 商店减伤 = 0.5f;
    public float 极致体魄 = 1;
    public float 热血战神 = 1;
    public float 本源之力 = 1;
    /// <summary>
    /// The counts are floats because 本源灵珠购买方法 multiplies them by a fractional factor.
    /// </summary>
    public float 玩家拥有飞剑数 = 1;
    public float 玩家拥有道源数 = 1;
    public float 玩家攻杀加成 = 1;
    public float 玩家减伤累计 = 1;
    /// <summary>
    /// Index order matches the level tiers in 关卡名称更新, which read indices 0 to 14, so the array
    /// needs all fifteen names.
    /// </summary>
    public string[] 关卡名称 = { "极诡剑域","天地剑宗", "九天剑道", "天之诡城", "十万魔剑", "道法自然", "雷域道宝", "神之领域", "极乐天地", "万佛之地", "天地无极", "诛天之境", "神魔领域", "三十六天", "天之尽头" };
    public float 当前场景敌人数 =1;
    public float 玩家无敌时间 = 3f;
    /// <summary>
    /// Quantity for shop batches. It moves only in powers of ten between 1 and 1000000 through the
    /// two buttons.
    /// </summary>
    public int 玩家商品购买量 = 1;
    public float 雷霆增幅倍率 = 1;
    public float 技能秒数计时=1;
    /// <summary>
    /// Divisor applied to most nightmare-mode player gains in 玩家属性成长.
    /// </summary>
    public float 噩梦模式难度系数 = 5;
    public int 玩家复活次数限制 = 2;
    /// <summary>
    /// Starting prices for the ten shop items. Each purchase raises them, except item 9, which is
    /// reset from 灵气.
    /// </summary>
    public float 商品1价格 = 3,
        商品2价格 = 3,
        商品3价格 = 5,
        商品4价格 = 5,
        商品5价格 = 30,
        商品6价格 = 10,
        商品7价格 = 10,
        商品8价格 = 10,
        商品9价格 = 10,
        商品10价格 = 10;
    /// <summary>
    /// One victory reward roll per level. 胜负判定 lowers it to 0, and 下一关按钮方法 sets it back to 1.
    /// </summary>
    public float 抽奖数 = 1;
    /// <summary>
    /// Orb prices in orbs. Each starts at 1 and rises by 1 per purchase, and purchases stop once a
    /// price reaches 7.
    /// </summary>
    public float 被击灵珠价格 = 1;
    public float 暴击灵珠价格 = 1;
    public float 稳定灵珠价格 = 1;
    public float 吸血灵珠价格 = 1;
    public float 减伤灵珠价格 = 1;
    public float 体魄灵珠价格 = 1;
    public float 战神灵珠价格 = 1;
    public float 本源灵珠价格 = 1;
    public float 金蝉灵珠价格 = 1;
    public float 轮回灵珠价格 = 1;
    public static 游戏战斗场景脚本 接口;

    [Header("玩家角色属性")]
    public float 玩家体魄;
    public float 玩家最大体魄;
    public float 玩家灵力;
    public float 玩家最大灵力;
    public float 玩家角色类型;
    /// <summary>
    /// 玩家灵气 is the shop currency. Level growth, rewards and bosses add to it, and shop items spend
    /// it.
    /// </summary>
    public float 玩家灵气 = 0, 玩家攻杀 = 0, 被击反噬 = 0, 吸血伤害 = 0;
    public int 金蝉羽翼 = 0;
    /// <summary>
    /// Revive threshold compared with a 1–99 roll on the first death of each level.
    /// </summary>
    public int 死亡轮回 = 0;
    public float 玩家攻击速度 = 0;
    public float 玩家拥有灵珠数 = 0;
    public bool 玩家死亡判定 = false;
    public int 玩家死亡次数 = 0;
    public int 玩家成就点数 = 0;
    public bool 玩家是否胜利 = false;
    public float 玩家减伤次数 = 0;
    public int 玩家无敌次数 = 0;
    public string 使用的角色类型;
    public Text 挑战时间记录标签, 测试标签;
    /// <summary>
    /// Set on the first challenge completion so that 玩家挑战模式判定 records it only once per scene.
    /// </summary>
    public bool 挑战是否完成;
    public bool 玩家是否拥有近程技能, 玩家是否拥有法袍技能, 玩家是否拥有雷霆技能, 玩家是否拥有远程技能;
    public float 远程技能每秒消耗灵力数;
    public bool 玩家是否使用技能, 玩家是否使用远程技能, 玩家是否使用近程技能, 玩家是否使用法袍技能, 玩家是否使用雷霆技能;
    public int 随机灵符数;
    public GameObject[] 灵符数组;
    public Text 广告状态标签,灵珠属性显示,灵珠属性显示1;
    public float[] 当前场景敌人体魄;
    public float 下一场景敌人总数;
    public int 战斗随机敌人数;

    /// <summary>
    /// An int, so the divisions by 2, by 15 and by itself in the growth code are integer divisions.
    /// </summary>
    public int 关卡编号;
    public float 当局游戏时间=0;
    public float 游戏总时间 = 0;

    public bool 精英判定=false;
    public bool boss判定=false;
    /// <summary>
    /// Pending elite and boss claims. Rolls in 怪物属性成长 raise them, the reward buttons lower them,
    /// and the panels appear only when a count equals 1.
    /// </summary>
    public float 精英抽奖数 = 0;
    public float boss抽奖数 = 0;
    /// <summary>
    /// Prompt roll from 0–39, where only 1, 2 and 3 select a prompt.
    /// </summary>
    public int 怪物随机爆炸;
    /// <summary>
    /// Defence charges bought in the shop. Each absorbs one matching prompt instead of the penalty.
    /// </summary>
    public float 红色防御次数 = 0;
    public float 金色防御次数 = 0;
    public float 黑色防御次数 = 0;
    public Button 红色防御按钮, 金色防御按钮, 黑色防御按钮, 游戏属性界面打开按钮, 游戏属性界面关闭按钮,精英抽奖按钮
        ,游戏暂停界面打开按钮,游戏暂停界面关闭按钮;
    public GameObject 挑战模式成功显示,道宝无伤判定,雷霆道宝伤害增幅, 聊天窗口显示, 小飞剑, 噩梦模式存档按钮, 游戏神通按钮显示,飞剑玩家,
        道宝玩家,近程技能坐标,远程技能坐标,法袍技能坐标,雷霆技能坐标,近程仙剑坐标,远程仙剑坐标,法袍道宝坐标,
        雷霆道宝坐标,玩家飞剑皮肤,下一关按钮,属性防御说明显示;
   public GameObject[] 近程仙剑,远程仙剑,近程技能,远程技能,法袍道宝,雷霆道宝,法袍技能,雷霆技能;
    public GameObject 游戏暂停界面按钮显示, 游戏属性界面按钮显示;
    public GameObject 出现精英怪说明, 出现boss说明;
    public GameObject 精英怪奖励面板, boss奖励面板;
    public GameObject 游戏暂停界面显示;
    public GameObject 玩家移动摇杆;
    public GameObject 灵珠界面显示;
    public GameObject 属性界面显示;
    public GameObject 游戏玩家;
    public GameObject 游戏敌人;
    public GameObject 玩家胜利面板;
    public GameObject 游戏属性界面显示;
    public GameObject 胜利界面随机奖励开关;
    /// <summary>
    /// Set by normal-mode elite and boss rolls so that the next level divides the multipliers back
    /// out before growing.
    /// </summary>
    public bool 精英怪属性回调;
    public bool boss属性回调;
    public bool 是否噩梦模式 = false;
    public bool 玩家无敌判定 =false;
    public GameObject 玩家失败面板;
    public GameObject 被击灵珠显示,暴击灵珠显示,稳定灵珠显示,吸血灵珠显示,减伤灵珠显示,
        体魄灵珠显示,战神灵珠显示,本源灵珠显示,金蝉灵珠显示,轮回灵珠显示;
    public GameObject 游戏商店面板;
    public GameObject 红色防御显示, 金色防御显示, 黑色防御显示;
    public GameObject 玩家无敌盾;
    /// <summary>
    /// Ten toggles in the orb order used by 灵珠切换方法.
    /// </summary>
    public Toggle[] 灵珠切换开关;
    public bool 玩家胜利判定 = false;
    public bool 敌人属性攻击出现判定;
    public Text 玩家商品购买量显示, 精英怪抽奖奖励详情;
    public Slider 玩家血条显示, 玩家蓝条显示, 怪物血条显示;
    public Text 怪物血条数值显示, 属性读取测试;
    public Text 玩家体魄显示, 玩家灵力显示, 玩家灵气显示,游戏关卡显示,
        玩家属性界面体魄显示,玩家属性界面灵力显示,玩家属性界面攻杀显示,玩家属性界面攻击速度显示,玩家属性界面飞剑数显示, 玩家属性界面灵气显示, 玩家防御次数显示;
    public Text 胜利界面随机奖励显示;
    public Text[] 玩家属性显示;
    public Text 商品1价格显示, 商品2价格显示, 商品3价格显示, 商品4价格显示,
                商品5价格显示, 商品6价格显示, 商品7价格显示, 商品8价格显示,
                商品9价格显示, 商品10价格显示;
    public Text 商店购买说明;
    public Text 被击灵珠购买标签, 暴击灵珠购买标签,稳定灵珠购买标签,吸血灵珠购买标签,
        减伤灵珠购买标签, 体魄灵珠购买标签,战神灵珠购买标签,本源灵珠购买标签,
        金蝉灵珠购买标签,轮回灵珠购买标签;
    public Text 商店玩家灵气展示,玩家剩余资源显示;
    public Text 当局游戏时间显示;
    public Text 灵珠数标签;
    /// <summary>
    /// Orb levels start at 1 and rise with each purchase. The purchase labels show them times the
    /// per-level step.
    /// </summary>
    public float 被击灵珠等级 = 1, 暴击灵珠等级 = 1, 稳定灵珠等级 = 1, 吸血灵珠等级 = 1,
        减伤灵珠等级 = 1, 体魄灵珠等级 = 1, 战神灵珠等级 = 1, 本源灵珠等级 = 1,
        金蝉灵珠等级 = 1, 轮回灵珠等级 = 1;
    public int 灵符出现次数;
}
