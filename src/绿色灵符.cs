/*
 * On touch, raises 玩家体魄 by 30% of 玩家最大体魄, or for "敌人1" adds 30% of 近程敌人1[1] to 近程敌人1[0], then
 * hides the parent.
 */
using UnityEngine;

public class 绿色灵符 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "玩家")
        {
            游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家最大体魄 * 0.3f;
            transform.parent.gameObject.SetActive(false);
        }
        if (collision.transform.tag == "敌人1")
        {
            敌人属性和AI脚本.接口.近程敌人1[0] += 敌人属性和AI脚本.接口.近程敌人1[1] * 0.3f;
            transform.parent.gameObject.SetActive(false);
        }
    }
}
