using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//敌人类型和AI脚本
public class 敌人属性和AI脚本:MonoBehaviour
{
    public static 敌人属性和AI脚本 接口;

    // Start is called before the first frame update
    void Start()
    {
        // Other scripts read the array as [0] current health, [1] max health and [2] attack, so
        // keep this order.
        接口 = this;
      

    }

   

    /// <summary>
    /// 不同类型的怪物，需要设定血量,AI不同，AI放在关卡刷写但是难度参数放在这里
    /// </summary>
    //敌人属性，由关卡创建贡献，此脚本属性多种多样
    ///攻击方式 攻击数

   
    public float[] 近程敌人1 = { 50f, 50f, 2f };



}
