/*
 * A wandering charm that shows one randomly chosen child from 灵符组 and, half the time, a red
 * circle. Each frame it moves 1.1 × 移动速度 along its local up axis, turns to a random angle every
 * 1.5 s, then clamps to x 100..1000 and y 250..1650. Re-rolls happen only while the shared 灵符出现次数
 * is at most 4, and each roll raises it, so all charms together stop re-rolling once it passes 4.
 */
using UnityEngine;

public class 灵符移动 : MonoBehaviour
{
    public static 灵符移动 接口;
    public int 灵符编号;
    public int 是否有红圈;
    public GameObject 红圈显示;
    public GameObject[] 灵符组;
    // Start is called before the first frame update
    void Start()
    {
        接口 = this;
    }

    public void 随机灵符方法()
    {
        // Range excludes the max, so 灵符编号 indexes 灵符组 directly, 0 included.
        灵符编号 = Random.Range(0, 灵符组.Length);
        for (int 第几个 = 0; 第几个 < 灵符组.Length; 第几个++)
        {
            灵符组[第几个].SetActive(第几个 == 灵符编号);
        }
        // Rolls 1 or 2, an even chance of showing 红圈显示.
        是否有红圈 = Random.Range(1, 3);
        if (是否有红圈 == 1)
        {
            红圈显示.SetActive(true);
        }
        if (是否有红圈 == 2)
        {
            红圈显示.SetActive(false);
        }
    }
    private void 灵符移动范围限制()
    {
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
        if (transform.position.y <= 250)
        {
            transform.position = new Vector2(transform.position.x, 250);
        }

    }

    private void 灵符移动方向()
    {
        //物体移动速度
        transform.Translate(0, 1.1f * 移动速度, 0);

        //物体随机移动方向以及随机移动时间的时间
        改变方向时间 -= Time.deltaTime;
        // Movement runs per frame rather than per second, so the distance covered depends on frame
        // rate, while this countdown uses real time.
        if (改变方向时间 <= 0)
        {
            int 乱数 = Random.Range(0, 360);
            transform.rotation = Quaternion.Euler(0, 0, 乱数);
            改变方向时间 = 1.5f;
        }
    }

    //物体移动速度
    public float 移动速度 = 2f;

    //物体随机移动方向以及随机移动时间的时间
    public float 改变方向时间 = 2f;

    // Update is called once per frame
    void Update()
    {
        if (游戏战斗场景脚本.接口.灵符出现次数 <= 4)
        {
            游戏战斗场景脚本.接口.灵符出现次数++;
            随机灵符方法();
        }
        灵符移动方向();
        灵符移动范围限制();
    }
}
