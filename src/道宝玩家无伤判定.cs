/*
 * For character type 3, any collider entering this trigger reflects damage onto the enemy and
 * calls the player-hit method. Each FixedUpdate orbits the object two degrees around its parent.
 */
using UnityEngine;
public class 道宝玩家无伤判定 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式)
        {
            // Nightmare mode adds 近程敌人1[2]/10 times 关卡编号, outside the 0.5 factor.
            敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数*0.5f+ 敌人属性和AI脚本.接口.近程敌人1[2]/10*游戏战斗场景脚本.接口.关卡编号;
            玩家属性和操作脚本.接口.玩家被攻击方法();
        }
        if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && !游戏战斗场景脚本.接口.是否噩梦模式)
        {
            敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数*0.5f;
            玩家属性和操作脚本.接口.玩家被攻击方法();
        }
    }
    private void FixedUpdate()
    {
        gameObject.transform.RotateAround(transform.parent.position, new Vector3(0, 0, 1), 2);
    }
}
