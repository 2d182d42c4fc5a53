/*
 * Runs the character-selection screen. Start finds six buttons by hierarchy path and attaches a
 * handler to each. Four handlers each set a fixed starting build in the private fields and derive
 * 灵气 from the stored 玩家最大成就点数. They then write the build to PlayerPrefs through 玩家数据保存 and load
 * 游戏战斗场景. The other two handlers only switch to 开始场景 or 皮肤选择场景.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 选择角色场景脚本 : MonoBehaviour
{
    /// <summary>
    /// Fields filled by a selection handler and then saved; they start at zero, so a count that a
    /// handler leaves unset is saved as 0.
    /// </summary>
    private float 玩家体魄;
    private float 玩家灵力;
    private float 玩家角色类型;
    private float 玩家灵气;
    private float 玩家攻杀;
    private float 玩家攻击速度;
    private float 玩家拥有飞剑数;
    private float 玩家拥有道源数;
    private float 玩家拥有灵珠数;
    private int 关卡编号;
    private float 游戏时间;
    private int 玩家死亡次数;
    private bool 是否噩梦模式;
    /// <summary>
    /// Start replaces any Inspector assignment with a lookup, so the hierarchy paths there decide
    /// which buttons are used.
    /// </summary>
    [SerializeField]private Button 近程飞剑按钮;
    [SerializeField]private Button 远程飞剑按钮;
    [SerializeField]private Button 雷霆道宝按钮;
    [SerializeField]private Button 法袍道宝按钮;
    [SerializeField]private Button 返回开始按钮;
    [SerializeField]private Button 玩家皮肤按钮;
    // Start is called before the first frame update
    void Start()
    {
        // Time.time here is the seconds since the application started, taken when this scene
        // starts and later saved under 游戏时间.
        游戏时间 = Time.time;
        // If a path no longer matches an active object, Find returns null and GetComponent throws,
        // so the listeners after it are never added.
        近程飞剑按钮 = GameObject.Find("选择角色界面/1/2/3/飞剑近程介绍/近程飞剑按钮").GetComponent<Button>();
        远程飞剑按钮 = GameObject.Find("选择角色界面/1/2/3/飞剑远程介绍/远程飞剑按钮").GetComponent<Button>();
        雷霆道宝按钮 = GameObject.Find("选择角色界面/1/2/3/道宝雷霆介绍/道宝雷霆按钮").GetComponent<Button>();
        法袍道宝按钮 = GameObject.Find("选择角色界面/1/2/3/道宝法袍介绍/道宝法袍按钮").GetComponent<Button>();
        返回开始按钮 = GameObject.Find("选择角色界面/返回开始按钮").GetComponent<Button>();
        玩家皮肤按钮 = GameObject.Find("选择角色界面/玩家皮肤按钮").GetComponent<Button>();
        近程飞剑按钮.onClick.AddListener(近程飞剑方法);
        远程飞剑按钮.onClick.AddListener(远程飞剑方法);
        雷霆道宝按钮.onClick.AddListener(雷霆道宝方法);
        法袍道宝按钮.onClick.AddListener(法袍道宝方法);
        返回开始按钮.onClick.AddListener(返回开始方法);
        玩家皮肤按钮.onClick.AddListener(玩家皮肤方法);
    }
    /// <summary>
    /// Writes the fields to PlayerPrefs under keys matching their names; the death count is reset
    /// to 0 rather than taken from its field.
    /// </summary>
    public  void 玩家数据保存()
    {
        PlayerPrefs.SetFloat("游戏时间", 游戏时间);
        PlayerPrefs.SetFloat("玩家体魄", 玩家体魄);
        PlayerPrefs.SetFloat("玩家灵力", 玩家灵力);
        PlayerPrefs.SetFloat("玩家角色类型", 玩家角色类型);
        PlayerPrefs.SetFloat("玩家灵气", 玩家灵气);
        PlayerPrefs.SetFloat("玩家攻杀", 玩家攻杀);
        PlayerPrefs.SetFloat("玩家攻击速度", 玩家攻击速度);
        PlayerPrefs.SetFloat("玩家拥有飞剑数", 玩家拥有飞剑数);
        PlayerPrefs.SetFloat("玩家拥有道源数", 玩家拥有道源数);
        PlayerPrefs.SetInt("关卡编号", 关卡编号);
        PlayerPrefs.SetInt("玩家死亡次数", 0);
    }
      
    private void 近程飞剑方法()
    {
        玩家体魄 = 50;
        玩家灵力 = 10;
        // Integer division halves the stored points, so 7 gives 3; any value below 2 gives 0.
        if (PlayerPrefs.GetInt("玩家最大成就点数")>=2)
        {
            玩家灵气 = PlayerPrefs.GetInt("玩家最大成就点数")/2;
        }
        else
        {
            玩家灵气 = 0;
        }
        玩家攻杀 = 5;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 1;
        玩家拥有飞剑数 = 1;
        关卡编号 = 1;
        // Saving comes before the scene change because this object and its fields are gone once
        // the scene unloads.
        玩家数据保存();
        SceneManager.LoadScene("游戏战斗场景");
    }
    private void 远程飞剑方法()
    {
        玩家体魄 = 40;
        玩家灵力 = 10;
        if (PlayerPrefs.GetInt("玩家最大成就点数") >= 2)
        {
            玩家灵气 = PlayerPrefs.GetInt("玩家最大成就点数") / 2;
        }
        else
        {
            玩家灵气 = 0;
        }
        玩家攻杀 = 2;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 2;
        玩家拥有飞剑数 = 1;

        关卡编号 = 1;
        玩家数据保存();
        SceneManager.LoadScene("游戏战斗场景");
    }
    private void 雷霆道宝方法()
    {
        玩家体魄 = 10;
        玩家灵力 = 10;
        if (PlayerPrefs.GetInt("玩家最大成就点数") >= 2)
        {
            玩家灵气 = PlayerPrefs.GetInt("玩家最大成就点数") / 2;
        }
        else
        {
            玩家灵气 = 0;
        }
        玩家攻杀 = 1;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 4;
        // Types 3 and 4 get a 道源 instead of a flying sword, and 玩家拥有飞剑数 is left unchanged.
        玩家拥有道源数 = 1;
        关卡编号 = 1;
        玩家数据保存();
        SceneManager.LoadScene("游戏战斗场景");
    }
    private void 法袍道宝方法()
    {
        玩家体魄 = 70;
        玩家灵力 = 10;
        if (PlayerPrefs.GetInt("玩家最大成就点数") >= 2)
        {
            玩家灵气 = PlayerPrefs.GetInt("玩家最大成就点数") / 2;
        }
        else
        {
            玩家灵气 = 0;
        }
        玩家攻杀 = 5;
        玩家攻击速度 = 1.5f;
        玩家角色类型 = 3;
        玩家拥有道源数 = 1;

        关卡编号 = 1;
        玩家数据保存();
        SceneManager.LoadScene("游戏战斗场景");
    }
    private void 返回开始方法()
    {
        // Leaves without saving, so PlayerPrefs keep whatever was stored before.
        SceneManager.LoadScene("开始场景");
    }
    private void 玩家皮肤方法()
    {
        SceneManager.LoadScene("皮肤选择场景");
    }
}
