/*
 * Drives the player object each physics step: it reads one of two on-screen joysticks, moves the
 * object, clamps it to a fixed rectangle, and turns the hit effects after the player is struck.
 * Start publishes the instance through 接口 and reads saved preferences to pick the joystick and the
 * visible skin. FixedUpdate then calls 玩家操作 before 玩家移动范围限制, so the clamp sees the moved position.
 * When 玩家被攻击方法 is called from outside, it sets 特效攻击判定, which FixedUpdate uses to give both hit
 * effects one random rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class 玩家属性和操作脚本 : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it is null before any instance starts and afterwards holds the last
	/// instance started.
	/// </summary>
	public static 玩家属性和操作脚本 接口;
	public Joystick 跟随摇杆;
	public Joystick 固定摇杆;
	public float x轴;
	public float y轴;
	public bool 跟随摇杆判定;

	public GameObject 跟随摇杆显示;
	public GameObject 固定摇杆显示;

	public GameObject [] 玩家飞剑皮肤组 ;
    public GameObject [] 玩家道宝皮肤组;

    public GameObject 无暴击;
	public GameObject 暴击;
	public bool 特效攻击判定;

    public int 玩家飞剑皮肤数;
    public int 玩家道宝皮肤数;
    void Start()
    {
    	接口 = this;
    	玩家飞剑皮肤数 = 玩家飞剑皮肤组.Length;
        玩家道宝皮肤数 = 玩家道宝皮肤组.Length;
        // A missing key returns an empty string, so any value other than "跟随" selects the fixed
        // joystick. Only the chosen display is activated; the other keeps its scene state.
        if (PlayerPrefs.GetString("摇杆类型") == "跟随")
        {
    		跟随摇杆判定 = true;
    		跟随摇杆显示.SetActive(true);
    	}
    	else
        {
    		跟随摇杆判定 = false;
    		固定摇杆显示.SetActive(true);
    	}     
        玩家皮肤切换方法1();
    }

    public void 玩家操作()
    {
    	if(跟随摇杆判定)
        {
    		x轴 = 跟随摇杆.Horizontal;
    		y轴 = 跟随摇杆.Vertical;
    		// At full deflection Translate moves 6.5 units per fixed step in local space; for
    		// example, Horizontal 0.5 gives 3.25 units on x.
    		transform.Translate(x轴 * 6.5f * 1, y轴 * 6.5f * 1, 0);
    	}
    	else 
        {
    		x轴 = 固定摇杆.Horizontal;
    		y轴 = 固定摇杆.Vertical;
    		transform.Translate(x轴 * 6.5f * 1, y轴 * 6.5f * 1, 0);
    	}
    }

    public void 玩家被攻击方法()
    {
    	try
        {
    		// If this call throws, the exception is swallowed and the flag stays unset, so no
    		// effect rotation follows.
    		玩家道源攻击.接口.玩家被击();
    		特效攻击判定 = true;
    	}
    	catch
        { 
    	}
    }

    /// <summary>
    /// Clamps one axis at a time, x to 100–1000 and y to 250–1650; for example, (1003, 200) becomes
    /// (1000, 200) and then (1000, 250). Assigning a Vector2 also sets z to 0.
    /// </summary>
    private void 玩家移动范围限制()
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
    		transform.position = new Vector2(transform.position.x,1650);
    	}
    	if (transform.position.y <= 250)
        {
    		transform.position = new Vector2(transform.position.x, 250);
    	}
    }

    /// <summary>
    /// Indexes entries 0 through 15 directly, so the array needs at least 16 entries.
    /// </summary>
    private void 玩家皮肤切换方法()
    {
    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 0)
        {
    		玩家飞剑皮肤组[0].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[0].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 1)
        {
    		玩家飞剑皮肤组[1].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[1].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 2)
        {
    		玩家飞剑皮肤组[2].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[2].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 3)
        {
    		玩家飞剑皮肤组[3].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[3].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 4)
        {
    		玩家飞剑皮肤组[4].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[4].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 5)
        {
    		玩家飞剑皮肤组[5].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[5].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 6)
        {
    		玩家飞剑皮肤组[6].SetActive(true);
    	}
    	else 
        {
    		玩家飞剑皮肤组[6].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 7)
        {
    		玩家飞剑皮肤组[7].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[7].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 8)
        {
    		玩家飞剑皮肤组[8].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[8].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 9)
        {
    		玩家飞剑皮肤组[9].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[9].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 10)
        {
    		玩家飞剑皮肤组[10].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[10].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 11)
        {
    		玩家飞剑皮肤组[11].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[11].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 12)
        {
    		玩家飞剑皮肤组[12].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[12].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 13)
        {
    		玩家飞剑皮肤组[13].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[13].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 14)
        {
    		玩家飞剑皮肤组[14].SetActive(true);
    	}
    	else
        {
    		玩家飞剑皮肤组[14].SetActive(false);
    	}

    	if (PlayerPrefs.GetInt("玩家皮肤编号", 0) == 15)
        {
    		玩家飞剑皮肤组[15].SetActive(true);
    	}
    	else
        {
            玩家飞剑皮肤组[15].SetActive(false);
    	}
    }

    private void 玩家皮肤切换方法1()
    {
        // The role type is read as a float. A value of 1 or 2 picks the sword group and 3 or 4 the
        // treasure group; any other value touches neither group.
        if (PlayerPrefs.GetFloat("玩家角色类型", 0) == 1 || PlayerPrefs.GetFloat("玩家角色类型", 0) == 2)
        {
            for (int b = 0; b < 玩家飞剑皮肤数; b++)
            {
                // The loop stops at the match, so later entries keep their state. A saved index at
                // or past the count deactivates every entry.
                if (b == PlayerPrefs.GetInt("玩家飞剑皮肤编号", 0))
                {
                    玩家飞剑皮肤组[b].SetActive(true);
                    break;
                }
                else
                {
                    玩家飞剑皮肤组[b].SetActive(false);
                }
            }
        }

        if (PlayerPrefs.GetFloat("玩家角色类型", 0) == 3 || PlayerPrefs.GetFloat("玩家角色类型", 0) == 4)
        {
            for (int b = 0; b < 玩家道宝皮肤数; b++)
            {
                if (b == PlayerPrefs.GetInt("玩家道宝皮肤编号", 0))
                {
                    玩家道宝皮肤组[b].SetActive(true);
                    break;
                }
                else
                {
                    玩家道宝皮肤组[b].SetActive(false);
                }
            }
        }
    }

    private void 攻击特效随机方向方法()
    {
    	// If neither effect is active, the flag stays set and this check repeats each fixed step.
    	if(无暴击.activeSelf || 暴击.activeSelf)
        {
    		if (特效攻击判定)
            {
    			特效攻击判定 = false;
    			// The integer overload excludes 360, giving 0–359 degrees, and both effects get
    			// the same angle.
    			int 转动随机数 = Random.Range(0, 360);
    			无暴击.transform.rotation = Quaternion.Euler(0, 0, 转动随机数);
    			暴击.transform.rotation = Quaternion.Euler(0, 0, 转动随机数);
    		}
    	}
    }
    
    void FixedUpdate()
    {
    	玩家操作();
    	玩家移动范围限制();

    	if (特效攻击判定)
        {
    		攻击特效随机方向方法();
    	}
    }
}
