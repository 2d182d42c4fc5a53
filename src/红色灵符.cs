/*
 * On touch, raises 玩家攻杀 by 30% for "玩家", or 近程敌人1[2] for "敌人1" (e.g. 50 to 65), then hides the
 * parent object.
 */
using UnityEngine;

public class 红色灵符 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "玩家")
        {
            游戏战斗场景脚本.接口.玩家攻杀 += 游戏战斗场景脚本.接口.玩家攻杀 * 0.3f;
            transform.parent.gameObject.SetActive(false);
        }
        if (collision.transform.tag == "敌人1")
        {
            敌人属性和AI脚本.接口.近程敌人1[2] += 敌人属性和AI脚本.接口.近程敌人1[2] * 0.3f;
            transform.parent.gameObject.SetActive(false);
        }
    }
}
