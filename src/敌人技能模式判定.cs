/*
 * Drives six enemy sword objects, three close and three ranged, from one component that follows
 * the GameObject in 绑定敌人位置. Start hides all six, 随机出现技能数 may switch some on, and nothing here
 * hides them again. Each Update follows the enemy, orbits the close swords, pushes the ranged
 * swords forward and re-aims them every 2 seconds, clamps them into a fixed box, then counts the
 * timer down. Moves are per frame, not scaled by Time.deltaTime, so their speed follows the frame
 * rate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 敌人技能模式判定 : MonoBehaviour
{
    //这个脚本需要，输入判定要出现的伤害技能和随机

    public static 敌人技能模式判定 接口;//随时准备调用，不用打开直接调用

    // Start is called before the first frame update

    public GameObject 绑定敌人位置;

    public GameObject 近程一号飞剑;
    public GameObject 近程二号飞剑;
    public GameObject 近程三号飞剑;

    public GameObject 远程一号飞剑;
    public GameObject 远程二号飞剑;
    public GameObject 远程三号飞剑;

    /// <summary>
    /// Seconds until the ranged swords pick new headings; Update subtracts Time.deltaTime and
    /// 敌人远程攻击 resets it to 2 once it reaches zero.
    /// </summary>
    public float 转向时间 = 2f;

    public void Start()
    {
        接口 = this;

        // All six references must be set in the inspector; a missing one throws here, and the
        // swords after it stay visible.
        近程一号飞剑.SetActive(false);
        近程二号飞剑.SetActive(false);
        近程三号飞剑.SetActive(false);
        远程一号飞剑.SetActive(false);
        远程二号飞剑.SetActive(false);
        远程三号飞剑.SetActive(false);
    }

    public void 敌人近程攻击()
    {
        // Turns each close sword 1.5 degrees about the z axis around its parent's position per
        // frame, which is 90 degrees a second at 60 frames per second.
        近程一号飞剑.transform.RotateAround(近程一号飞剑.transform.parent.position, Vector3.forward, 1.5f);
        近程二号飞剑.transform.RotateAround(近程二号飞剑.transform.parent.position, Vector3.forward, 1.5f);
        近程三号飞剑.transform.RotateAround(近程三号飞剑.transform.parent.position, Vector3.forward, 1.5f);
    }

    public void 敌人远程攻击()//远程攻击，随机进入一段时间转向一段时间
    {
        // Translate defaults to local space, so each ranged sword moves 4 units along its own up
        // direction, which is the heading set below.
        远程一号飞剑.transform.Translate(0, 4, 0);
        远程二号飞剑.transform.Translate(0, 4, 0);
        远程三号飞剑.transform.Translate(0, 4, 0);

        //旋转方向，不至于旋转方向出屏
        if (转向时间 <= 0)
        {
            转向时间 = 2;
            int 方向1 = Random.Range(0, 360);
            int 方向2 = Random.Range(0, 360);
            int 方向3 = Random.Range(0, 360);

            // 路线选择 is 0 to 3, and 0 matches no case, so on one draw in four the headings stay as
            // they are for another 2 seconds. Cases 2 and 3 only hand out the same three random
            // angles in another order.
            int 路线选择 = Random.Range(0, 4);
            switch (路线选择)
            {
                case 1:
                    远程一号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向1);
                    远程二号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向2);
                    远程三号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向3);
                    break;
                case 2:
                    远程一号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向3);
                    远程二号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向1);
                    远程三号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向2);
                    break;
                case 3:
                    远程一号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向2);
                    远程二号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向1);
                    远程三号飞剑.transform.rotation = Quaternion.Euler(0, 0, 方向3);
                    break;
            }

        }



    }//远程攻击，随机近程距离可变，但是时间太长避免时间太久，和敌人会分离，防止卡边


    //近程远程攻击
    //近程卡片就绑定敌人位置，因为是固定位置的
    //远程卡片锁定屏幕范围


    //远程飞剑位置，武器锁定
    public void 远程飞剑位置限制()
    {
        //远程敌人1，定在屏幕里面活动,不允许穿墙，也不允许动到底部,模拟地图边界
        if (远程一号飞剑.transform.position.x <= 100f)
        {
            // Each ranged sword is clamped to x 100 to 1000 and y 400 to 1650; for example (1020,
            // 300) becomes (1000, 400) after two checks. Assigning a Vector2 sets z to 0.
            远程一号飞剑.transform.position = new Vector2(100f, 远程一号飞剑.transform.position.y);
        }
        if (远程一号飞剑.transform.position.x >= 1000)
        {
            远程一号飞剑.transform.position = new Vector2(1000f, 远程一号飞剑.transform.position.y);
        }
        if (远程一号飞剑.transform.position.y >= 1650)
        {
            远程一号飞剑.transform.position = new Vector2(远程一号飞剑.transform.position.x, 1650);
        }
        if (远程一号飞剑.transform.position.y <= 400)
        {
            远程一号飞剑.transform.position = new Vector2(远程一号飞剑.transform.position.x, 400);
        }
       

        //远程敌人2，定在屏幕里面活动,不允许穿墙，也不允许动到底部
        if (远程二号飞剑.transform.position.x <= 100f)
        {
            远程二号飞剑.transform.position = new Vector2(100f, 远程二号飞剑.transform.position.y);
        }
        if (远程二号飞剑.transform.position.x >= 1000)
        {
            远程二号飞剑.transform.position = new Vector2(1000f, 远程二号飞剑.transform.position.y);
        }
        if (远程二号飞剑.transform.position.y >= 1650)
        {
            远程二号飞剑.transform.position = new Vector2(远程二号飞剑.transform.position.x, 1650);
        }
        if (远程二号飞剑.transform.position.y <= 400)
        {
            远程二号飞剑.transform.position = new Vector2(远程二号飞剑.transform.position.x, 400);
        }


        //远程敌人3，定在屏幕里面活动,不允许穿墙，也不允许动到底部
        if (远程三号飞剑.transform.position.x <= 100f)
        {
            远程三号飞剑.transform.position = new Vector2(100f, 远程三号飞剑.transform.position.y);
        }
        if (远程三号飞剑.transform.position.x >= 1000)
        {
            远程三号飞剑.transform.position = new Vector2(1000f, 远程三号飞剑.transform.position.y);
        }
        if (远程三号飞剑.transform.position.y >= 1650)
        {
            远程三号飞剑.transform.position = new Vector2(远程三号飞剑.transform.position.x, 1650);
        }
        if (远程三号飞剑.transform.position.y <= 400)
        {
            远程三号飞剑.transform.position = new Vector2(远程三号飞剑.transform.position.x, 400);
        }




        //铺设远程武器位置的时候需要万分注意，避免卡出屏幕，让玩家安心参与游戏
    }



    public void 随机出现技能数()//判定出现3个技能中的几个
    {
        // 出现几率 runs from 1 to 9, so only 1 and 5 pass, a two-in-nine chance per call.
        int 出现几率 = Random.Range(1, 10);
        if (出现几率 == 1 || 出现几率 == 5)
        {
            // 出现类型 is 1 or 2 with even odds, choosing close or ranged swords; each count draw is 1
            // to 3 and switches on that many, starting from the first sword.
            int 出现类型 = Random.Range(1, 3);

            //赋值一个近程或者远程技能
            if (出现类型 == 1)
            {
                int 技能1数量 = Random.Range(1, 4);

                switch (技能1数量)
                {
                    case 1:
                        近程一号飞剑.SetActive(true);//卡片1
                        break;
                    case 2:
                        近程一号飞剑.SetActive(true);//卡片1
                        近程二号飞剑.SetActive(true);//卡片2
                        break;
                    case 3:
                        近程一号飞剑.SetActive(true);//卡片1
                        近程二号飞剑.SetActive(true);//卡片2
                        近程三号飞剑.SetActive(true);//卡片3
                        break;
                }
            }
            if (出现类型 == 2)
            {
                int 技能2数量 = Random.Range(1, 4);

                switch (技能2数量)
                {
                    case 1:
                        远程一号飞剑.SetActive(true);//卡片1
                        break;
                    case 2:
                        远程一号飞剑.SetActive(true);//卡片1
                        远程二号飞剑.SetActive(true);//卡片2
                        break;
                    case 3:
                        远程一号飞剑.SetActive(true);//卡片1
                        远程二号飞剑.SetActive(true);//卡片2
                        远程三号飞剑.SetActive(true);//卡片3
                        break;
                }
            }

        }//卡片出现几率

    }

    // Update is called once per frame
    void Update()
    {
        // Throws every frame if 绑定敌人位置 is unset, and the calls below are then skipped.
        transform.position = 绑定敌人位置.transform.position;

        敌人近程攻击();
        敌人远程攻击();

        远程飞剑位置限制();

        // Counting down after 敌人远程攻击 means the check there sees the value left by the previous
        // frame.
        转向时间 -= Time.deltaTime;
    }
}
