/*
 * On touching a "玩家" or "敌人1" collider, reads 灵符编号 from the parent's 灵符移动 and applies that charm's
 * penalty, then hides the parent so the charm is used up. Numbers 1 to 4 each have an effect on
 * both sides. 随机灵符方法 can also pick 0, which matches no branch and leaves the charm active.
 */
using UnityEngine;

public class 灵符伤害圈 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "玩家")
        {
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 1)
            {
                // Number 1 cuts 30%, from 玩家攻杀 here or from 近程敌人1[2] for an enemy; e.g. 50 becomes
                // 35.
                游戏战斗场景脚本.接口.玩家攻杀 -= 游戏战斗场景脚本.接口.玩家攻杀 * 0.3f;
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 2)
            {
                // Number 2 takes 30% of the maximum, not of the current value. For an enemy, 30%
                // of 近程敌人1[1] comes off 近程敌人1[0].
                游戏战斗场景脚本.接口.玩家体魄 -= 游戏战斗场景脚本.接口.玩家最大体魄 * 0.3f;
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 3)
            {
                // Number 3 enlarges whatever touched it by 1.3 on every axis.
                Vector3 size = collision.gameObject.transform.localScale;
                collision.gameObject.transform.localScale = new Vector3(size.x * 1.3f, size.y * 1.3f, size.z * 1.3f);
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 4)
            {
                // Number 4 clears the player's 玩家无敌次数. For an enemy, it sets 近程敌人1[0] straight to
                // 7.
                游戏战斗场景脚本.接口.玩家无敌次数 = 0;
                transform.parent.gameObject.SetActive(false);
            }
        }
        if (collision.transform.tag == "敌人1")
        {
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 1)
            {
                敌人属性和AI脚本.接口.近程敌人1[2] -= 敌人属性和AI脚本.接口.近程敌人1[2] * 0.3f;
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 2)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 敌人属性和AI脚本.接口.近程敌人1[1] * 0.3f;
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 3)
            {
                Vector3 size = collision.gameObject.transform.localScale;
                collision.gameObject.transform.localScale = new Vector3(size.x * 1.3f, size.y * 1.3f, size.z * 1.3f);
                transform.parent.gameObject.SetActive(false);
            }
            if (transform.parent.GetComponent<灵符移动>().灵符编号 == 4)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] = 7;
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
