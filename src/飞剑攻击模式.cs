/*
 * Moves a flying sword each physics step according to character type and active skill. Type 1 and
 * the melee skill orbit the sword around its grandparent by 玩家攻击速度 degrees per step, and type 2
 * sweeps it along its local y axis. The ranged skill spins it and flies it between the enemy's
 * 远程技能坐标组 points. The checks are independent, so more than one mode can run in the same step.
 */
using UnityEngine;
public class 飞剑攻击模式 : MonoBehaviour
{
    public float 改变方向时间 = 0.3f;
    public float 移动速度 = 5;
    public GameObject 玩家;
    public GameObject 敌人;
    public int i = 0;
    

    void 飞剑近程攻击模式()
    {
        transform.RotateAround(transform.parent.transform.parent.transform.position, new Vector3(0, 0, 1), 游戏战斗场景脚本.接口.玩家攻击速度);
    }
    void 飞剑远程攻击模式()
    {
        transform.Translate(0, 3 * 游戏战斗场景脚本.接口.玩家攻击速度, 0);
        // The bounds use localPosition, so the sword reverses at 5 and 0 relative to its parent;
        // rotating to 180 turns Translate's local up into down.
        if (transform.localPosition.y >= 5)
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        if (transform.localPosition.y <= 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }
    void 飞剑近程技能模式()
    {
        transform.RotateAround(transform.parent.transform.parent.transform.position, new Vector3(0, 0, 1), 游戏战斗场景脚本.接口.玩家攻击速度);
    }
    void 飞剑远程技能模式()
    {
        transform.Rotate(0, 0, 30);
        if (i <= 5 && 游戏战斗场景脚本.接口.玩家灵力 > 0)
        {
            do
            {
                transform.position = Vector2.MoveTowards(transform.position, 敌人移动脚本.接口.远程技能坐标组[i].position,200 * 游戏战斗场景脚本.接口.玩家攻击速度/3 * Time.deltaTime);
                if (transform.position == 敌人移动脚本.接口.远程技能坐标组[i].position)
                {
                    i = Random.Range(0, 敌人移动脚本.接口.远程技能坐标组.Length);
                }
            } while (transform.position == 敌人移动脚本.接口.远程技能坐标组[i].position && i == 敌人移动脚本.接口.远程技能坐标组.Length);
        }
    }
  
    void FixedUpdate()
    {
        if (游戏战斗场景脚本.接口.玩家角色类型 == 1 && !游戏战斗场景脚本.接口.玩家是否使用近程技能)
        {
            飞剑近程攻击模式();
        }
        if (游戏战斗场景脚本.接口.玩家角色类型 == 2 && !游戏战斗场景脚本.接口.玩家是否使用远程技能)
        {
            飞剑远程攻击模式();
        }
        if (游戏战斗场景脚本.接口.玩家是否使用近程技能)
        {
            飞剑近程技能模式();
        }
        if (游戏战斗场景脚本.接口.玩家是否使用远程技能)
        {
            飞剑远程技能模式();
        }
    } 
}
