/*
 * Drives one enemy in a 2D battle. It wanders in random directions inside a clamped rectangle and
 * periodically shows skill objects or a fast dash. When its trigger touches a "玩家"-tagged
 * collider, it deducts damage from the player and also reduces the shared 近程敌人1[0] based on the
 * player's stats. Start publishes the instance through the static 接口. FixedUpdate re-rolls look
 * and size on a level change, starts skills when 技能触发时间 runs out, then clamps and moves. Update
 * counts the timers down, hides expired skills and shows the hit effect, consuming the 攻击判定 and
 * 特效攻击判定 flags that a hit sets.
 */
using UnityEngine;
using UnityEngine.UI;
public class 敌人移动脚本 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so with several enemies it refers to whichever one ran Start last.
    /// </summary>
    public static 敌人移动脚本 接口;
    public float 技能触发时间;//技能触发所需时间
    public float 本次触发时间;//记录每次技能触发时间
    public float 判定时间;//本次触发时间达到判定时间，怪物技能判定为消失
    public bool 攻击判定;//玩家攻击特效判定
    public GameObject[] 敌人技能;//敌人技能组
    public bool 敌人技能2判定;//击退后方位代替AI方法判定
    public GameObject 无暴击;//普通攻击特效
    public GameObject 暴击;//暴击攻击特效
    public GameObject 玩家远程飞剑技能坐标;
    public Transform[] 远程技能坐标组;
    public int 随机敌人大小;//获取1-5随机数
    public AudioSource 攻击音效;
    public GameObject[] 敌人外观;//获取怪物外观模型
    public int 随机敌人外观数;
    public bool 是否暴击;
    public bool 是否触发技能;
    public float 伤害浮动;
    public bool 特效攻击判定;
    public int 随机技能2出现; //获取1-20随机数，随机出现的技能2
    public bool 速度回调;

    // Start is called before the first frame update
    void Start()
    {
        接口 = this;
    }

    public void 敌人技能实现方法()
    {
        // Integer Range excludes the max, so 结果 is 0..9. A 1 shows skill 0 and a 9 shows skill 1,
        // each with a 1-in-10 chance, and any other roll shows nothing.
        int 结果 = Random.Range(0, 10);
        // Kept in a field because 怪物移动方向 reads it too. A roll of 1 (a 1-in-20 chance from 0..19)
        // keeps direction changes at 0.1 s until the next roll.
        随机技能2出现 = Random.Range(0, 20);
        if (结果 == 1)
        {
            敌人技能[0].SetActive(true);
            // Both timers start equal. Update then ends the skill once 本次触发时间 has dropped 3 to 5
            // seconds below 判定时间.
            本次触发时间 = 技能触发时间;
            判定时间 = 本次触发时间;
        }
        if (结果 == 9)
        {
            敌人技能[1].SetActive(true);
            本次触发时间 = 技能触发时间;
            判定时间 = 本次触发时间;
        }
        if (随机技能2出现 == 1) //进入技能后！
        {
            // Dash: 30 units per physics step instead of 3.5, with a re-aim within 0.1 s.
            移动速度 = 30;
            改变方向时间 = 0.1f;
            本次触发时间 = 技能触发时间;
            判定时间 = 本次触发时间;
        }
        else
        {
            // Any other roll restores the normal speed, which ends a dash left over from the
            // previous roll.
            移动速度 = 3.5f;
        }
    }

    public void 随机敌人外观方法()
    {
        // Rolls 0..13. The loop leaves only the matching entry active, and a roll past the end of
        // 敌人外观 hides all of them.
        随机敌人外观数 = Random.Range(0, 14);
        for (int 第几个 = 0; 第几个 < 敌人外观.Length; 第几个++)
        {
            敌人外观[第几个].SetActive(第几个 == 随机敌人外观数);
        }
    }
    //怪物碰撞玩家方法
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "玩家")
        {
            敌人伤害计算();
        }
    }

    public void 敌人伤害计算()
    {
        // Rolls 0..49, so a crit happens only on a 1, a 1-in-50 chance. 伤害浮动 is drawn from 0.7 to
        // 1.3.
        int 结果 = Random.Range(0, 50);
        伤害浮动 = Random.Range(0.7f, 1.3f);
        if (结果 == 1) //1出现暴击
        {
            是否暴击 = true;
        }
        else //后面和暴击除外
        {
            是否暴击 = false;
        }
        攻击音效.Play();
        // Update picks up both flags: the first times the hit effect and the second rotates it
        // once.
        攻击判定 = true;
        特效攻击判定 = true;

        //怪物输出计算
        if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1 && 是否暴击 == false) //这个符号是触发减伤时
        {
            // Uses up one reduction charge.
            游戏战斗场景脚本.接口.玩家减伤次数--;
            // The player's loss is 近程敌人1[2] × 商店减伤 × 伤害浮动 × 玩家减伤. For example, 100 × 0.8 × 1.0 ×
            // 0.5 = 40, and the crit branches multiply this by 1.5 for 60.
            游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 伤害浮动 * 游戏战斗场景脚本.接口.玩家减伤;
            // Character type 3 multiplies the reduction of 近程敌人1[0] by 玩家拥有道源数 and calls 玩家被攻击方法.
            // Nightmare adds (近程敌人1[2] / 10) × 关卡编号 outside the product, e.g. 20 × 1 × 1.5 × 2 × 3
            // + 100 / 10 × 4 = 220.
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式) 
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数 + (敌人属性和AI脚本.接口.近程敌人1[2] / 10) * 游戏战斗场景脚本.接口.关卡编号;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式 == false)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            // Other character types take the plain product and do not call 玩家被攻击方法.
            if (游戏战斗场景脚本.接口.玩家角色类型 != 3) 
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬;
            }
        }
        else if (游戏战斗场景脚本.接口.玩家减伤次数 >= 1 && 是否暴击 == true) //这个符号是触发暴击时
        {
            // Crit with a charge: the player's loss carries an extra 1.5. The reduction of
            // 近程敌人1[0] keeps the 1.5 it has whenever a charge is used.
            游戏战斗场景脚本.接口.玩家减伤次数--;
            游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.玩家减伤;
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数 + (敌人属性和AI脚本.接口.近程敌人1[2] / 10) * 游戏战斗场景脚本.接口.关卡编号;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式 == false)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 != 3)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.被击反噬;
            }  
        }

         // With no charge left; a hit that used a charge above takes no second deduction.
         else if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0 && 是否暴击 == false)
        {
            // Without charges, the reduction of 近程敌人1[0] drops the 1.5 factor. With the same
            // numbers, type 3 outside nightmare gives 20 × 1 × 2 × 3 = 120.
            游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 伤害浮动 * 游戏战斗场景脚本.接口.玩家减伤;
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数 + (敌人属性和AI脚本.接口.近程敌人1[2] / 10) * 游戏战斗场景脚本.接口.关卡编号;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式 == false)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 != 3)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬;
            }
        }
        else if (游戏战斗场景脚本.接口.玩家减伤次数 <= 0 && 是否暴击 == true) 
        {
            // Here only the player's loss gets the crit 1.5; the reduction of 近程敌人1[0] matches the
            // non-crit branch.
            游戏战斗场景脚本.接口.玩家体魄 -= 敌人属性和AI脚本.接口.近程敌人1[2] * 游戏战斗场景脚本.接口.商店减伤 * 伤害浮动 * 1.5f * 游戏战斗场景脚本.接口.玩家减伤;
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数 + (敌人属性和AI脚本.接口.近程敌人1[2] / 10) * 游戏战斗场景脚本.接口.关卡编号;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 == 3 && 游戏战斗场景脚本.接口.是否噩梦模式 == false)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬 * 游戏战斗场景脚本.接口.玩家拥有道源数;
                玩家属性和操作脚本.接口.玩家被攻击方法();
            }
            if (游戏战斗场景脚本.接口.玩家角色类型 != 3)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 伤害浮动 * 游戏战斗场景脚本.接口.被击反噬;
            }
        }
    }

    //增加判定是否暴击，当时暴时与普通攻击时，开启攻击特效
    private void 攻击特效随机方向方法()
    {
        // Runs only while one of this component's own effect objects is visible. Clearing 特效攻击判定
        // limits it to one rotation per hit, and both objects get the same random Z angle 0..359.
        if (无暴击.activeSelf == true || 暴击.activeSelf == true)
        {
            if (特效攻击判定)
            {
                特效攻击判定 = false;
                int 方向 = Random.Range(0, 360);
                无暴击.transform.rotation = Quaternion.Euler(0, 0, 方向);
                暴击.transform.rotation = Quaternion.Euler(0, 0, 方向);
            }
        }
    }

    //怪物移动方向方法
    private void 怪物移动方向()
    {
        //怪物移动速度
        transform.Translate(0, 1f * 移动速度, 0);

        //怪物随机移动方向以及随机移动时间的时间
        改变方向时间 -= Time.deltaTime;
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this countdown is in real time,
        // while the Translate above moves a fixed distance per step along the local up axis.
        if (改变方向时间 <= 0)
        {
            int 乱数 = Random.Range(0, 360);
            transform.rotation = Quaternion.Euler(0, 0, 乱数);
            if (随机技能2出现 == 1) //为技能效果冲撞
            {
                改变方向时间 = 0.1f;
            }
            else
            {
                改变方向时间 = 1.5f;
            }
        }
    }

    //功能：怪物随机大小
    //怪物外观大小
    public void 随机敌人大小方法()
    {
        // Rolls 1..5 (the max is excluded), and each value maps to one fixed scale.
        随机敌人大小 = Random.Range(1, 6);
        if (随机敌人大小 == 1) //开始本身大小是128
        {
            transform.localScale = new Vector2(128, 128);
        }
        if (随机敌人大小 == 2)
        {
            transform.localScale = new Vector2(256, 256);
        }
        if (随机敌人大小 == 3)
        {
            transform.localScale = new Vector2(200, 200);
        }
        if (随机敌人大小 == 4)
        {
            transform.localScale = new Vector2(300, 300);
        }
        if (随机敌人大小 == 5)
        {
            transform.localScale = new Vector2(100, 100);
        }

    }
    //怪物移动范围限制
    private void 怪物移动范围限制()
    {
        // Clamps to x 100..1000 and y 400..1650. The nightmare version below uses the tighter x
        // 300..800 and y 500..1450.
        if (transform.position.x <= 100)
        {
            transform.position = new Vector2(100, transform.position.y);
        }
        if (transform.position.x >= 1000)
        {
            transform.position = new Vector2(1000, transform.position.y);
        }
        if (transform.position.y >= 1650)
        {
            transform.position = new Vector2(transform.position.x, 1650);
        }
        if (transform.position.y <= 400)
        {
            transform.position = new Vector2(transform.position.x, 400);
        }

    }
    //噩梦模式怪物移动范围限制
    private void 噩梦怪物移动范围限制()
    {
        if (transform.position.x <= 300)
        {
            transform.position = new Vector2(300, transform.position.y);
        }
        if (transform.position.x >= 800)
        {
            transform.position = new Vector2(800, transform.position.y);
        }
        if (transform.position.y >= 1450)
        {
            transform.position = new Vector2(transform.position.x, 1450);
        }
        if (transform.position.y <= 500)
        {
            transform.position = new Vector2(transform.position.x, 500);
        }

    }

    private void 攻击特效持续时间方法()
    {
        //判定是否暴击，防止特效同时出现
        if (是否暴击 == true)
        {
            // Shows the player's crit or normal effect (on 玩家属性和操作脚本.接口, not this component's
            // fields) for 攻击效果持续时间. At zero both hide, the timer resets to 0.2 s for the next hit,
            // and clearing 攻击判定 stops Update from calling this.
            攻击效果持续时间 -= Time.deltaTime;
            玩家属性和操作脚本.接口.暴击.SetActive(true);
            玩家属性和操作脚本.接口.无暴击.SetActive(false);
            if (攻击效果持续时间 <= 0)
            {
                攻击判定 = false;
                攻击效果持续时间 = 0.2f;
                玩家属性和操作脚本.接口.暴击.SetActive(false);
                玩家属性和操作脚本.接口.无暴击.SetActive(false);
            }
        }
        if (是否暴击 == false)
        {
            攻击效果持续时间 -= Time.deltaTime;
            玩家属性和操作脚本.接口.暴击.SetActive(false);
            玩家属性和操作脚本.接口.无暴击.SetActive(true);
            if (攻击效果持续时间 <= 0)
            {
                攻击判定 = false;
                攻击效果持续时间 = 0.2f;
                玩家属性和操作脚本.接口.暴击.SetActive(false);
                玩家属性和操作脚本.接口.无暴击.SetActive(false);
            }
        }
    }

    //封装FixedUpdate方法
    private void FixedUpdate()
    {
        // 上一关关卡编号 moves up one level per physics step, so a jump of several levels re-rolls look
        // and size once per step until it catches up.
        if (游戏战斗场景脚本.接口.关卡编号 > 上一关关卡编号)
        {
            上一关关卡编号++;
            随机敌人外观方法();
            随机敌人大小方法();
        }
        //怪物技能
        if (游戏战斗场景脚本.接口.关卡编号 >= 0 && 技能触发时间 <= 0)//第0个关卡进行判定-》很多误区
        {
            // Update counts 技能触发时间 down. At zero it is reset to a whole number 20..29 before the
            // roll, and 敌人技能实现方法 copies that into the skill timers.
            技能触发时间 = Random.Range(20, 30);
            敌人技能实现方法();
        }

        //怪物移动范围限制
        if (游戏战斗场景脚本.接口.是否噩梦模式 && 游戏战斗场景脚本.接口.boss判定 || 游戏战斗场景脚本.接口.精英判定)
        {
            噩梦怪物移动范围限制();
        }
        else
        {
            怪物移动范围限制();
        }
        // Clamping runs before moving, so one step can leave the enemy just outside the bounds
        // until the next FixedUpdate.
        怪物移动方向();
    }

    /// <summary>
    /// Starts at 1, so a level change is seen only once 关卡编号 passes 1.
    /// </summary>
    public int 上一关关卡编号 = 1;
    //怪物技能持续时间
    public float 技能持续时间 = 4f;

    //攻击效果持续时间
    public float 攻击效果持续时间 = 0.2f;

    //怪物移动速度
    public float 移动速度 = 3.5f;

    //怪物随机移动方向以及随机移动时间的时间
    public float 改变方向时间 = 1.2f;

    // Update is called once per frame
    void Update()
    {
        // Re-rolled every frame as 3, 4 or 5, so the cutoff varies from frame to frame.
        float 方向时间 = Random.Range(3, 6);
        技能触发时间 -= Time.deltaTime;
        //技能截断时间方法
        本次触发时间 -= Time.deltaTime;
        // For example, with 判定时间 at 25, after 3.2 s 本次触发时间 is 21.8, which is below 25 − 3 = 22 on
        // a roll of 3. Neither timer resets until the next trigger, so the skills are hidden again
        // on every frame after that.
        if (本次触发时间 < 判定时间 - 方向时间)//技能触发后会进入到怪物移动方向，所以通过Update来进行技能截断
        {
            敌人技能[0].SetActive(false);
            敌人技能[1].SetActive(false);
            敌人技能[2].SetActive(false);
            是否触发技能 = false;
        }
        if (攻击判定)
        {
            攻击特效持续时间方法();
        }

        if (特效攻击判定)//每次受击时攻击特效随机判定
        {
            攻击特效随机方向方法();
        }
    }
}
