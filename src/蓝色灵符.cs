/*
 * On touch, gives the player one more 玩家无敌次数, or for "敌人1" resets 近程敌人1[0] to 近程敌人1[1], then hides
 * the parent.
 */
using UnityEngine;

public class 蓝色灵符 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "玩家")
        {
            游戏战斗场景脚本.接口.玩家无敌次数 += 1;
            transform.parent.gameObject.SetActive(false);
        }
        if (collision.transform.tag == "敌人1")
        {
            敌人属性和AI脚本.接口.近程敌人1[0] = 敌人属性和AI脚本.接口.近程敌人1[1];
            transform.parent.gameObject.SetActive(false);
        }
    }
}
