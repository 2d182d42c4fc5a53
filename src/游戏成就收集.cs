using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 游戏成就收集 : MonoBehaviour
{
    //玩家判断成就完成情况
    public static 游戏成就收集 接口;
    public int 玩家成就点数;
    // Start is called before the first frame update
    void Start()
    {
        接口 = this;

        // GetInt returns 0 for a missing key. A negative stored value is skipped, so the field
        // keeps its default of 0 in both cases.
        if (PlayerPrefs.GetInt("玩家最大成就点数") >= 0)
        {
            玩家成就点数 = PlayerPrefs.GetInt("玩家最大成就点数");
        }
    }

    public void 玩家成就判定()
    {

    }

}
