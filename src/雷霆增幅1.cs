/*
 * While a collider stays inside, sets the shared 雷霆增幅倍率 to 0.5.
 */
using UnityEngine;

public class 雷霆增幅1 : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D collision)
    {
        游戏战斗场景脚本.接口.雷霆增幅倍率 = 0.5f;
    }
}
