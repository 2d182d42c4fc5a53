/*
 * Applies the player's sword hits to the first melee enemy, then briefly shows a crit or
 * normal-hit marker. OnTriggerEnter2D handles each contact tagged 敌人1: it rolls for a crit and a
 * damage spread, subtracts damage from 近程敌人1[0] and adds lifesteal to 玩家体魄. It also sets 攻击判定, and
 * while that flag is set, Update runs the marker countdown every frame until the countdown
 * expires.
 */
using UnityEngine;

public class 玩家仙剑攻击判定 : MonoBehaviour
{
    AudioSource 攻击音效;
    float 攻击效果持续时间 = 0.2f;
    bool 攻击判定;
    bool 是否暴击;
    void Start()
    {
        攻击音效 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Random.Range with ints excludes the max, so i is 1..99; a 金蝉羽翼 of 20 gives a crit on 20
        // of the 99 possible rolls.
        int i = Random.Range(1, 100);
        // Float Range includes both ends, so the spread multiplier Sx lies between 伤害稳定 and 1.3.
        float Sx= Random.Range(游戏战斗场景脚本.接口.伤害稳定, 1.3f);
        // The crit flag changes only on an enemy, so 攻击效果持续时间方法 shows the outcome of the hit
        // that landed.
        if (other.transform.tag == "敌人1") 是否暴击 = i <= 游戏战斗场景脚本.接口.金蝉羽翼;
        if (other.transform.tag == "敌人1"&&游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            攻击判定 = true;
            攻击音效.Play();
            // Damage is applied only while the enemy value is at least zero.
            if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0 && 是否暴击)
            {
                // A skill hit deals eight times a normal hit: with 攻杀 10, 加成 1.5, 暴击伤害 2 and Sx 1,
                // it deals 10*1.5*2*1*8 = 240, and a 吸血伤害 of 0.1 heals 24.
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * Sx*8;
                if(游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 8;
                }
            }
            else if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * Sx*8;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 8;
                }
            }
        }
        else if(other.transform.tag == "敌人1" && !游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            攻击判定 = true;
            攻击音效.Play();
            if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0 && 是否暴击)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * Sx;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * 游戏战斗场景脚本.接口.吸血伤害 * Sx;
                }
            }
            else if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * Sx;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.吸血伤害 * Sx;
                }
            }
        }
    }
    void 攻击效果持续时间方法()
    {
        if (是否暴击)
        {
            攻击效果持续时间 -= Time.deltaTime;
            敌人移动脚本.接口.暴击.SetActive(true);
            敌人移动脚本.接口.无暴击.SetActive(false);
            // A new hit does not restart the countdown. It starts at 0.2 s after load and is reset
            // to 0.3 s each time it expires, when both markers are hidden.
            if (攻击效果持续时间 <= 0)
            {
                攻击判定 = false;
                攻击效果持续时间 = 0.3f;
                敌人移动脚本.接口.暴击.SetActive(false);
                敌人移动脚本.接口.无暴击.SetActive(false);
            }
        }
        if (!是否暴击)
        {
            攻击效果持续时间 -= Time.deltaTime;
            敌人移动脚本.接口.暴击.SetActive(false);
            敌人移动脚本.接口.无暴击.SetActive(true);
            if (攻击效果持续时间 <= 0)
            {
                攻击判定 = false;
                攻击效果持续时间 = 0.3f;
                敌人移动脚本.接口.暴击.SetActive(false);
                敌人移动脚本.接口.无暴击.SetActive(false);
            }
        }
    }

    void Update()
    {
        if (攻击判定)
        {
            攻击效果持续时间方法();
        }
    }
}
