/*
 * Drives an orbiting orb that strikes the object named 敌人 and snaps back. Each FixedUpdate turns
 * the parent one degree around its own parent while the orb counter-rotates. 玩家法袍道源攻击方法, also
 * reached through 玩家被击, jumps the orb to the enemy and starts 0.3 s return and marker timers.
 */
using UnityEngine;
public class 玩家道源攻击 : MonoBehaviour
{
    public static 玩家道源攻击 接口;
    public GameObject 道源父物体;
    public bool 攻击判定 = false;
    public bool 是否计时 = false;
    public float 返回初始位置时间 = 0.3f;
    public float 攻击特效出现时间=0.3f;
    public AudioSource 攻击音效;
    public Transform 敌人位置;
    public Transform 初始位置;
    void Start()
    {
        接口 = this;
        道源父物体 =transform.parent.gameObject;
        攻击音效 = GetComponent<AudioSource>();
        初始位置 = transform.parent.transform;
    }
    public void 玩家法袍道源攻击方法()
    {
        // A 200-unit step from the parent's position reaches the enemy whenever the enemy is
        // within 200 units.
        transform.position = Vector3.MoveTowards(初始位置.position, 敌人位置.position, 200f);
        是否计时 = true;
        攻击音效.Play();
        攻击判定 = true;
    }
    public void 玩家被击()
    {
        玩家法袍道源攻击方法();
    }
    public void 攻击特效持续方法()
    {
        攻击特效出现时间 -= Time.deltaTime;
        敌人移动脚本.接口.无暴击.SetActive(true);
        if (攻击特效出现时间 <= 0)
        {
            攻击特效出现时间 = 0.3f;
            攻击判定 = false;
            敌人移动脚本.接口.无暴击.SetActive(false);
        }
    }
    void FixedUpdate()
    {
        敌人位置 = GameObject.Find("敌人").transform;
        道源父物体.transform.RotateAround(this.transform.parent.transform.parent.position, new Vector3(0, 0, 1), 1);
        this.transform.Rotate(0, 0, -1);
        if (是否计时)
        {
            if (返回初始位置时间 >= 0)
            {
                返回初始位置时间 -= Time.deltaTime;
                if (返回初始位置时间 <= 0)
                {
                    是否计时 = false;
                    返回初始位置时间 = 0.3f;
                    // 初始位置 is the parent transform, so the orb returns to wherever the orbit has
                    // carried the parent.
                    transform.position = 初始位置.position;
                }
            }
        }
        if (攻击判定)
        {
            攻击特效持续方法();
        }
    }
}
