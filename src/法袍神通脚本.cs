/*
 * While colliders overlap this trigger, 攻击间隔 counts down. Each time it reaches zero, it resets to
 * 1.5 s, reduces the shared 近程敌人1[0] from the player's stats and calls 玩家被攻击方法. No tag is checked
 * and the callback runs for each overlapping collider, so more overlaps drain the timer faster.
 */
using UnityEngine;
using UnityEngine.UI;
public class 法袍神通脚本 : MonoBehaviour
{
    public float 攻击间隔 = 1.5f;
    float 伤害浮动;
    bool 是否暴击;
    private void OnTriggerStay2D(Collider2D collision)
    {
        攻击间隔 -= Time.deltaTime;
        if (攻击间隔 <= 0)
        {
            攻击间隔 = 1.5f;
            int 结果 = Random.Range(0, 50);
            伤害浮动 = Random.Range(0.7f, 1.3f);
            if (结果 == 1) //1出现暴击
            {
                是否暴击 = true;
            }
            else //后面和暴击除外
            {
                是否暴击 = false;
            }

            // The reduction is 玩家攻杀 × 伤害浮动 × 被击反噬 × 玩家拥有道源数, with an extra 1.5 whenever a charge
            // is left or the roll crits; charges are read here but not spent. For example, 20 × 1
            // × 2 × 3 = 120, or 180 with the 1.5.
            if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1 && 是否暴击 == false) //这个符号是触发减伤时
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            else if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1 && 是否暴击 == true) //这个符号是触发暴击时
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }

            if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0 && 是否暴击 == false)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            else if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0 && 是否暴击 == true)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
        }
    }
}
