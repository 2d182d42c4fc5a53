using UnityEngine;

//地图随机切换脚本
public class 地图坐标随机 : MonoBehaviour
{
    public static 地图坐标随机 接口;
    public GameObject[] 地图组;//获取地图

    void Start()
    {
        接口 = this;
    }

    public void 地图切换方法()
    {
        // Shows one map at random and hides the others.
        int 随机地图数 = Random.Range(0, 地图组.Length);
        for (int 第几个 = 0; 第几个 < 地图组.Length; 第几个++)
        {
            地图组[第几个].SetActive(第几个 == 随机地图数);
        }
    }
}
