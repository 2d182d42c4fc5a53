using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 怪物技能伤害脚本 : MonoBehaviour
{
    float 接触时间 = 2f;  //技能持续伤害，每2s进行检测一次

    private void OnTriggerStay2D(Collider2D other)//进入此区域的玩家
    {
        //进入此区域2S受到一次伤害
        // Only the player's stay brings the next hit closer, not that of other colliders.
        if (other.tag == "玩家") 接触时间 -= Time.deltaTime;
        if (other.tag == "玩家" && 接触时间 <= 0)
        {
            接触时间 = 2f;

            if (other.transform.tag == "玩家")
            {
                

                if (游戏战斗场景脚本.接口.玩家减伤次数 >0)
                {
                    // One charge absorbs one tick, scaled by 商店减伤. The return stops the unscaled
                    // hit below from also landing.
                    游戏战斗场景脚本.接口.玩家减伤次数--;
                    游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤;
                    return;//函数加返回命令只会读一个；
                }
                游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2];
            }
        }
    }
}
