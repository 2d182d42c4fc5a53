/*
 * Handles each entry of a collider tagged 玩家 into this trigger: it plays the attached sound, then
 * takes health equal to the shared monster attack 近程敌人1[2] times 商店减伤, 玩家减伤 and a random 0.7 to
 * 1.3 spread, times 1.5 on a critical. While 玩家减伤次数 is at least 1, each hit also spends one
 * charge.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 技能伤害判定 : MonoBehaviour
{
    public AudioSource 攻击音效;

    void Start()
    {
        // Replaces any source assigned in the inspector with the AudioSource on this same
        // GameObject.
        攻击音效 = GetComponent<AudioSource>();
    }

   private  void OnTriggerEnter2D(Collider2D collision)
    {
        // Random.Range over ints excludes 50, so 几率 runs from 0 to 49 and only 1 makes a critical,
        // a one-in-fifty chance.
        int 几率 = Random.Range(0, 50);
        bool 是否暴击;

        float 波动伤害 = Random.Range(0.7f, 1.3f);

        if (几率 == 1)
        {
            是否暴击 = true;
        }
        else
        {
            是否暴击 = false;
        }
        if (collision.transform.tag== "玩家")
        {
            攻击音效.Play();

            if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1 && 是否暴击==false)
            {
                游戏战斗场景脚本.接口.玩家减伤次数 -= 1;
                游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 波动伤害 * 游戏战斗场景脚本.接口.玩家减伤;
              
                    return;
                
            }

            //这里不能写暴击之类的，因为扣血机制没有，在这种情况下，是不会减伤的
            else if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1)
            {
                if (是否暴击 == true)
                {
                    游戏战斗场景脚本.接口.玩家减伤次数 -= 1;
                    // Example: attack 2, spread 1.0 and both factors at 1 take 3 health and leave
                    // one charge fewer.
                    游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 波动伤害 * 1.5f * 游戏战斗场景脚本.接口.玩家减伤;
                    return;
                }

            }

            if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0 && 是否暴击==false)
            {
                游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤* 波动伤害 * 游戏战斗场景脚本.接口.玩家减伤;
            }
            else if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0)
            {
                if (是否暴击 == true)
                {
                    游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 波动伤害 * 1.5f * 游戏战斗场景脚本.接口.玩家减伤;
                }

            }
        }
    }
}
