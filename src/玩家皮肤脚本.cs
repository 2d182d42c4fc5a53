/*
 * Runs the skin draw screen: it spends saved points to pick a random flying-sword or treasure
 * skin, shows only the drawn skin and stores its index in PlayerPrefs. Points are read at Start
 * and written back after each draw and on leaving the screen. The label is refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class 玩家皮肤脚本 : MonoBehaviour
{
    public static 玩家皮肤脚本 接口;
    public GameObject[] 玩家飞剑皮肤组;
    public GameObject[] 玩家道宝皮肤组;
    public Text[] 皮肤属性加成标签;
    public Text 皮肤点数标签;
    public int 进入次数;
    public int 抽奖执行次数;
    public int 玩家皮肤点数;
    public int 玩家抽奖需求点数=3;
    public int 当前皮肤总数;
    public bool 玩家选择飞剑皮肤=false;
    public bool 玩家选择道宝皮肤=false;
    private void Start()
    {
        接口 = this;
        // GetInt returns 0 for a missing key, so the first launch grants 10 points and shows no
        // skin. Later launches show the saved indexes, which read as 0 if no draw was ever made.
        if (PlayerPrefs.GetInt("进入次数") == 0)
        {
            进入次数 = 1;
            玩家皮肤点数 = 10;
            PlayerPrefs.SetInt("进入次数", 进入次数);
            PlayerPrefs.SetInt("玩家皮肤点数", 玩家皮肤点数);
        }
        else
        {
            玩家飞剑皮肤组[PlayerPrefs.GetInt("玩家飞剑皮肤编号")].SetActive(true);
            玩家道宝皮肤组[PlayerPrefs.GetInt("玩家道宝皮肤编号")].SetActive(true);
            玩家皮肤点数 = PlayerPrefs.GetInt("玩家皮肤点数");
        }
    }
    public void 皮肤抽奖按钮方法()
    {
        // At a cost of 3, the 10 starting points allow three draws. If neither skin type has been
        // selected, the points are still spent and no skin changes.
        if(玩家皮肤点数>= 玩家抽奖需求点数)
        {
            玩家皮肤点数 -= 玩家抽奖需求点数;
            PlayerPrefs.SetInt("玩家皮肤点数", 玩家皮肤点数);
            玩家皮肤抽取方法();
            抽奖执行次数++;
        }
    }
    public void 返回按钮方法()
    {
        PlayerPrefs.SetInt("玩家皮肤点数", 玩家皮肤点数);
        SceneManager.LoadScene("选择角色场景");
    }
    void 玩家皮肤抽取方法()
    {
        if (玩家选择飞剑皮肤)
        {
            int t = UnityEngine.Random.Range(0, 玩家飞剑皮肤组.Length);
            PlayerPrefs.SetInt("玩家飞剑皮肤编号", t);
            for (int i = 0; i < 玩家飞剑皮肤组.Length; i++)
            {
                if (i == t) 玩家飞剑皮肤组[i].SetActive(true); else 玩家飞剑皮肤组[i].SetActive(false);
            }
        }
        else if (玩家选择道宝皮肤)
        {
            int i = UnityEngine.Random.Range(0, 玩家道宝皮肤组.Length);
            PlayerPrefs.SetInt("玩家道宝皮肤编号", i);
            for (int t = 0; t < 玩家道宝皮肤组.Length; t++)
            {
                if (t == i) 玩家道宝皮肤组[t].SetActive(true); else 玩家道宝皮肤组[t].SetActive(false);
            }
        }
    }
    public void 玩家选择抽取飞剑皮肤()
    {
        玩家选择飞剑皮肤 = true;
        玩家选择道宝皮肤 = false;
    }
    public void 玩家选择抽取道宝皮肤()
    {
        玩家选择飞剑皮肤 = false;
        玩家选择道宝皮肤 = true;
    }
    void Update()
    {
        皮肤点数标签.text = 玩家皮肤点数.ToString("0");
    }
}
