/*
 * Drives the start-menu scene. On Start it makes sure the six challenge-record files exist, loads
 * and sorts them into the static lists on 玩家记录类, and, when not yet connected, uploads the stored
 * best levels and fastest challenge times through 网络类.本地客户端. It then restores the volume and
 * joystick settings, counts achievements, and looks up and wires the menu buttons and panels.
 * After that, Update copies the slider, joystick toggles and nightmare flag into PlayerPrefs every
 * frame. The public challenge and score methods read the "是否噩梦模式" value that Update keeps writing,
 * so they depend on that per-frame sync.
 */
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

/// <summary>
/// Lives in the start scene. Shared state travels through PlayerPrefs keys and through the static
/// record lists on 玩家记录类, which other scenes read.
/// </summary>
public class 开始场景脚本 : MonoBehaviour
{
    /// <summary>
    /// Assigned at the start of Start, so it is only usable after this object's Start has run.
    /// </summary>
    public static 开始场景脚本 接口;  //静态实例
    /// <summary>
    /// The button fields below are overwritten in Start by GameObject.Find lookups, so whatever the
    /// inspector holds for them is replaced.
    /// </summary>
    [SerializeField] private Button 开始游戏按钮;
    [SerializeField] private Button 成就打开按钮;
    [SerializeField] private Slider 音量调节滑块;
    [SerializeField] private Button 成就关闭按钮;
    [SerializeField] private Button 制作打开按钮;
    [SerializeField] private Button 制作关闭按钮;
    [SerializeField] private Button 设置打开按钮;
    [SerializeField] private Button 设置关闭按钮;
    [SerializeField] private Button 噩梦普通切换;
    //成就界面和制作界面引用
    [SerializeField] private GameObject 游戏成就界面;
    [SerializeField] private GameObject 制作人员界面;
    [SerializeField] private GameObject 游戏设置界面;
    [SerializeField] private GameObject 噩梦开启界面;
    [SerializeField] private GameObject 游戏仙剑;

    /// <summary>
    /// Starts from its serialized value each time the scene loads, not from the stored "是否噩梦模式".
    /// Update then writes this value back over that key every frame.
    /// </summary>
    [SerializeField] private bool 噩梦普通判定;
    /// <summary>
    /// Mirrors AudioListener.volume after every frame's slider sync and is saved under "游戏整体声音".
    /// </summary>
    [SerializeField] public float 游戏整体声音 = 1f;

    /// <summary>
    /// Incremented once for each threshold met in 玩家成就判定方法 and shown by FixedUpdate through 成就点数标签.
    /// </summary>
    [SerializeField] private int 玩家成就点数;
    [SerializeField] private Text 成就点数标签;

    public 玩家记录类 玩家记录 { get; set; }
    [SerializeField] private Text 玩家游戏记录标签;   //玩家历史记录标签
    /// <summary>
    /// Not looked up with GameObject.Find in Start, so it must be assigned in the inspector. Start
    /// and several methods append to its text.
    /// </summary>
    [SerializeField] private Text 玩家挑战模式记录标签;   //玩家历史记录标签
    [SerializeField] private Text 玩家角色记录标签;   //玩家历史记录标签

    /// <summary>
    /// Indexed 0 to 47 by 玩家成就判定方法, so it needs at least 48 entries. Each entry is activated when
    /// its threshold is reached.
    /// </summary>
    [SerializeField] public GameObject[] 成就文字组;     //用于显示成就的游戏对象数组
    [SerializeField] private Toggle 固定摇杆开关;
    [SerializeField] private Toggle 跟随摇杆开关;

    /// <summary>
    /// Loaded from and written back to the "游戏打开次数" key during Start, one higher each run.
    /// </summary>
    public int 游戏打开次数;

    void Start()
    {
        // Set first so other scripts reading the static instance during this frame see this
        // object.
        接口 = this;
        print( Application.persistentDataPath );
        // Runs before reading so each of the six .dat paths exists; a missing file is created
        // empty and then reads back as an empty list.
        创建存档文件();
        try
        {
            // A file that fails to deserialize, or a time string that Convert.ToSingle cannot
            // parse while sorting, throws here. The rest of Start still runs, with the label
            // showing the failure text.
            读取保存的数据();
        }
        catch
        {
            玩家挑战模式记录标签.text = "流为空";
        }
        // The upload is attempted only while 网络连接判定 is false. On any failure the catch leaves it
        // false, so the next run of Start tries again.
        if (网络类.本地客户端.网络连接判定 ==false)
        {
            try
            {
                网络类.本地客户端.链接服务器();
                print("链接成功");
                // Every record is wrapped by 发送消息封装 with a numeric code and a string value, and
                // all the pieces are appended to one byte list. Codes 2 to 11 carry the best
                // levels per mode and per role. Codes 12 to 17 carry the first challenge time of
                // each record list.
                List<byte> 成就数据列表 = new List<byte>();
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(2,PlayerPrefs.GetInt("最大关卡编号").ToString()));
                print("添加最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(3,PlayerPrefs.GetInt("噩梦模式最大关卡编号").ToString()));
                print("添加噩梦模式最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(4,PlayerPrefs.GetInt("角色1最大关卡").ToString()));
                print("添加角色1最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(5, PlayerPrefs.GetInt("角色2最大关卡").ToString()));
                print("添加角色2最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(6,PlayerPrefs.GetInt("角色3最大关卡").ToString()));
                print("添加角色三最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(7, PlayerPrefs.GetInt("角色4最大关卡").ToString()));
                print("添加角色4最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(8, PlayerPrefs.GetInt("噩梦角色1最大关卡").ToString()));
                print("添加噩梦角色1最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(9, PlayerPrefs.GetInt("噩梦角色2最大关卡").ToString()));
                print("添加噩梦角色2最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(10, PlayerPrefs.GetInt("噩梦角色3最大关卡").ToString()));
                print("添加噩梦角色3最大关卡编号成功");
                成就数据列表.AddRange(网络类.本地客户端.发送消息封装(11, PlayerPrefs.GetInt("噩梦角色4最大关卡").ToString()));
                print("添加噩梦角色4最大关卡编号成功");
                // 读取保存的数据 sorted each list by ascending time, so index 0 is the fastest run. An
                // empty list is skipped, and its code is not sent at all.
                if (玩家记录类.玩家普通20关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(12,
                        玩家记录类.玩家普通20关记录[0].挑战所用时间));
                    print("添加普通20关挑战时间成功");
                }

                if (玩家记录类.玩家普通88关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(13,
                        玩家记录类.玩家普通88关记录[0].挑战所用时间));
                    print("添加普通88关挑战时间成功");
                }
                if (玩家记录类.玩家普通233关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(14,
                        玩家记录类.玩家普通233关记录[0].挑战所用时间));
                    print("添加普通233关挑战时间成功");
                }                
                
                if (玩家记录类.玩家噩梦20关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(15,
                        玩家记录类.玩家噩梦20关记录[0].挑战所用时间));
                    print("添加噩梦20关挑战时间成功");
                }
                if (玩家记录类.玩家噩梦88关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(16,
                        玩家记录类.玩家噩梦88关记录[0].挑战所用时间));
                    print("添加噩梦88关挑战时间成功");
                }
                if (玩家记录类.玩家噩梦233关记录.Count != 0)
                {
                    成就数据列表.AddRange(网络类.本地客户端.发送消息封装(17,
                        玩家记录类.玩家噩梦233关记录[0].挑战所用时间));
                    print("添加噩梦233关挑战时间成功");
                }
                
                
                
                // All messages go out in one Send call as a single concatenated buffer.
                byte[] 成就数据 = 成就数据列表.ToArray();
                print("转换成功");
                print("最终发送字节:"+ 成就数据.Length);
                网络类.本地客户端.客户端.Send(成就数据);
            }
            catch
            {
                网络类.本地客户端.网络连接判定 = false;
                print("链接失败");
            }
        }
        // Zero marks the plain game; the challenge methods below store 1 to 6 instead.
        PlayerPrefs.SetInt("挑战模式编号", 0);
        // GetFloat returns 0 when the key was never saved. The first-launch branch below replaces
        // that with full volume.
        音量调节滑块.value = PlayerPrefs.GetFloat("游戏整体声音");
        游戏打开次数 = PlayerPrefs.GetInt("游戏打开次数");
        // Example: on a fresh install the count reads 0, so volume becomes 1 and the count is
        // saved as 1. On the next launch the count reads 1, the saved slider value is kept, and 2
        // is stored.
        if (游戏打开次数 == 0)
        {
            游戏打开次数 += 1;
            AudioListener.volume = 1f;
            音量调节滑块.value = AudioListener.volume;
            PlayerPrefs.SetInt("游戏打开次数", 游戏打开次数);
        }
        else
        {
            游戏打开次数 += 1;
            AudioListener.volume = 音量调节滑块.value;
            PlayerPrefs.SetInt("游戏打开次数", 游戏打开次数);
        }
        // Restores normal time in case a previous scene left the game paused or slowed.
        Time.timeScale = 1;
        // Runs before the lookups below because it only needs 成就文字组, which comes from the
        // inspector. 成就点数标签 is filled later by FixedUpdate.
        玩家成就判定方法();
        // GameObject.Find only returns active objects and matches the hierarchy path exactly.
        // Renaming or moving any of these objects breaks the lookup with a null reference.
        开始游戏按钮 = GameObject.Find("开始界面/UI界面/开始游戏按钮").GetComponent<Button>();
        成就打开按钮 = GameObject.Find("开始界面/UI界面/成就打开按钮").GetComponent<Button>();
        成就关闭按钮 = GameObject.Find("开始界面/游戏成就界面/成就关闭按钮").GetComponent<Button>();
        制作打开按钮 = GameObject.Find("开始界面/UI界面/制作打开按钮").GetComponent<Button>();
        制作关闭按钮 = GameObject.Find("开始界面/制作人员界面/制作关闭按钮").GetComponent<Button>();
        噩梦普通切换 = GameObject.Find("开始界面/UI界面/噩梦模式界面/噩梦普通切换").GetComponent<Button>();
        成就点数标签 = GameObject.Find("开始界面/游戏成就界面/成就点数/成就点数标签").GetComponent<Text>();
        设置打开按钮 = GameObject.Find("开始界面/UI界面/设置打开按钮").GetComponent<Button>();
        设置关闭按钮 = GameObject.Find("开始界面/游戏设置界面/设置关闭按钮").GetComponent<Button>();
        玩家游戏记录标签 = GameObject.Find("开始界面/游戏设置界面/玩家游戏记录标签").GetComponent<Text>();
        玩家角色记录标签 = GameObject.Find("开始界面/游戏设置界面/玩家角色记录标签").GetComponent<Text>();
        固定摇杆开关 = GameObject.Find("开始界面/游戏设置界面/固定摇杆").GetComponent<Toggle>();
        跟随摇杆开关 = GameObject.Find("开始界面/游戏设置界面/跟随手指").GetComponent<Toggle>();
        开始游戏按钮.onClick.AddListener(开始游戏方法);
        成就打开按钮.onClick.AddListener(成就打开方法);
        成就关闭按钮.onClick.AddListener(成就关闭方法);
        制作打开按钮.onClick.AddListener(制作打开方法);
        制作关闭按钮.onClick.AddListener(制作关闭方法);
        设置打开按钮.onClick.AddListener(设置打开方法);
        设置关闭按钮.onClick.AddListener(设置关闭方法);
        噩梦普通切换.onClick.AddListener(噩梦普通切换方法);
        // The panels are found while still active and only hidden afterwards. Swapping these two
        // steps would make Find return null.
        噩梦开启界面 = GameObject.Find("开始界面/UI界面/噩梦模式界面/噩梦开启界面");
        游戏设置界面 = GameObject.Find("开始界面/游戏设置界面");
        游戏成就界面 = GameObject.Find("开始界面/游戏成就界面");
        制作人员界面 = GameObject.Find("开始界面/制作人员界面");
        游戏仙剑 = GameObject.Find("游戏仙剑");
        游戏成就界面.SetActive(false);
        制作人员界面.SetActive(false);
        游戏设置界面.SetActive(false);
        噩梦开启界面.SetActive(false);
        // Only the toggle matching the stored value is switched on. With no stored value neither
        // toggle is changed here.
        if (PlayerPrefs.GetString("摇杆类型") == "固定")
        {
            固定摇杆开关.isOn = true;
        }
        if (PlayerPrefs.GetString("摇杆类型") == "跟随")
        {
            跟随摇杆开关.isOn = true;

        }
        // Built once at startup from PlayerPrefs, so values changed later in this scene are not
        // reflected until the scene reloads. The total time uses two decimals, for example 3.14159
        // becomes "3.14".
        玩家游戏记录标签.text = "游戏总时间:" + PlayerPrefs.GetFloat("游戏总时间").ToString("F2") + "天" +
                          "\n普通模式最高关卡:" + PlayerPrefs.GetInt("最大关卡编号") +
                          "\n噩梦模式最高关卡:" + PlayerPrefs.GetInt("噩梦模式最大关卡编号") +
                          "\n玩家死亡次数:" + PlayerPrefs.GetInt("玩家死亡次数") +
                          "\n游戏打开次数:" + PlayerPrefs.GetInt("游戏打开次数");
        玩家角色记录标签.text = "普通玩法最高关卡" +
                          "\n近程飞剑:[" + PlayerPrefs.GetInt("角色1最大关卡") + "]关" +
                          "\n远程飞剑:[" + PlayerPrefs.GetInt("角色2最大关卡") + "]关" +
                          "\n雷霆法袍:[" + PlayerPrefs.GetInt("角色3最大关卡") + "]关" +
                          "\n雷霆道宝:[" + PlayerPrefs.GetInt("角色4最大关卡") + "]关" +
                          "\n噩梦玩法最高关卡" +
                          "\n近程飞剑:[" + PlayerPrefs.GetInt("噩梦角色1最大关卡") + "]关" +
                          "\n远程飞剑:[" + PlayerPrefs.GetInt("噩梦角色2最大关卡") + "]关" +
                          "\n雷霆法袍:[" + PlayerPrefs.GetInt("噩梦角色3最大关卡") + "]关" +
                          "\n雷霆道宝:[" + PlayerPrefs.GetInt("噩梦角色4最大关卡") + "]关";
        // Appends rather than replaces, so any text set earlier in Start, such as the read-failure
        // message, stays in front.
        玩家挑战模式记录标签.text += "点击我的成绩查看历史成绩";
    }

    /// <summary>
    /// Resets the challenge number to 0 before loading the role-selection scene, which marks an
    /// ordinary run rather than a challenge.
    /// </summary>
    private void 开始游戏方法()
    {
        PlayerPrefs.SetInt("挑战模式编号", 0);
        SceneManager.LoadScene("选择角色场景");
    }

    /// <summary>
    /// Returns the list stored in the named .dat file under persistentDataPath. A missing file is
    /// created empty and an empty file gives an empty list, so callers never get null from those
    /// two cases. A non-empty file must hold a BinaryFormatter-serialized List of 玩家挑战模式记录类, or
    /// Deserialize throws to the caller.
    /// </summary>
    public List<玩家挑战模式记录类> 读取玩家挑战模式成绩(string 读取的记录)
    {
        List<玩家挑战模式记录类> 读取的记录表 = new List<玩家挑战模式记录类>();
        if (System.IO.File.Exists(Application.persistentDataPath + "/" + 读取的记录 + ".dat") == false)
        {
            print("存档不存在");
            System.IO.File.Create(Application.persistentDataPath + "/" + 读取的记录 + ".dat").Close();
        }
        else
        {
            print("存档存在");
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream fs = System.IO.File.OpenRead(Application.persistentDataPath + "/" + 读取的记录 + ".dat");
            // Deserialize on a zero-length stream would throw, which is why the length is checked
            // first.
            if (fs.Length != 0)
            {
                读取的记录表 = (List<玩家挑战模式记录类>)bf.Deserialize(fs);
                print(读取的记录 + "文件长度:" +fs.Length + "\n");
                fs.Close();
            }
            else
            {
                print(读取的记录 + "文件长度:" +fs.Length + "\n");
                fs.Close();
            }
            print("读取成功");
        }
        return 读取的记录表;
    }

    /// <summary>
    /// The three challenge methods are not wired in Start. Each stores a challenge number, 1 to 3
    /// in normal mode or 4 to 6 in nightmare mode, and then loads role selection. Example: 挑战模式2方法
    /// in nightmare mode stores 5.
    /// </summary>
    public void 挑战模式1方法()
    {
        if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦")
        {
            PlayerPrefs.SetInt("挑战模式编号", 4);
            SceneManager.LoadScene("选择角色场景");
        }
        else
        {
            PlayerPrefs.SetInt("挑战模式编号", 1);
            SceneManager.LoadScene("选择角色场景");
        }
    }

    public void 挑战模式2方法()
    {
        if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦")
        {
            PlayerPrefs.SetInt("挑战模式编号", 5);
            SceneManager.LoadScene("选择角色场景");
        }
        else
        {
            PlayerPrefs.SetInt("挑战模式编号", 2);
            SceneManager.LoadScene("选择角色场景");
        }
    }

    public void 挑战模式3方法()
    {
        if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦")
        {
            PlayerPrefs.SetInt("挑战模式编号", 6);
            SceneManager.LoadScene("选择角色场景");
        }
        else
        {
            PlayerPrefs.SetInt("挑战模式编号", 3);
            SceneManager.LoadScene("选择角色场景");
        }
    }

    /// <summary>
    /// Writes only the 玩家普通20关记录 list back to its file. It creates the file first if needed and
    /// reports that on the challenge label.
    /// </summary>
    public void 玩家记录保存()
    {
        BinaryFormatter bf = new BinaryFormatter();
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通20关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家普通20关记录.dat").Close();
            玩家挑战模式记录标签.text = "创建存档成功";
        }
        FileStream fs = System.IO.File.OpenWrite(Application.persistentDataPath + "/玩家普通20关记录.dat");
        print(fs.Length);
        bf.Serialize(fs, 玩家记录类.玩家普通20关记录);
        fs.Close();
    }

    /// <summary>
    /// Deletes whichever of the six record files exist. The in-memory lists on 玩家记录类 are left as
    /// they are, so they still hold the loaded records until the next load.
    /// </summary>
    public void 清除存档文件()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通20关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家普通20关记录.dat");
            print("删除存档成功");
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通88关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家普通88关记录.dat");
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通233关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家普通233关记录.dat");
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦20关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家噩梦20关记录.dat");
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦88关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家噩梦88关记录.dat");
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦233关记录.dat"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/玩家噩梦233关记录.dat");
        }
    }

    /// <summary>
    /// Touches each of the six record files so later reads and writes find an existing, possibly
    /// empty, file.
    /// </summary>
    public void 创建存档文件()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通20关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家普通20关记录.dat").Close();
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通88关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家普通88关记录.dat").Close();
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家普通233关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家普通233关记录.dat").Close();
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦20关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦20关记录.dat").Close();
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦88关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦88关记录.dat").Close();
        }

        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦233关记录.dat") == false)
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦233关记录.dat").Close();
        }
    }

    /// <summary>
    /// Appends fixed sample records to the three nightmare lists and serializes each list to its
    /// file. If a file is missing it is only created and left empty, and the appended records stay
    /// in memory only.
    /// </summary>
    public void 测试用方法()
    {
        玩家记录类.玩家噩梦20关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "22", 记录时间 = "19982"});
        玩家记录类.玩家噩梦20关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "25", 记录时间 = "19982"});
        玩家记录类.玩家噩梦20关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "29", 记录时间 = "19982"});
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦20关记录.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = System.IO.File.OpenWrite(Application.persistentDataPath + "/玩家噩梦20关记录.dat");
            print(fs.Length);
            bf.Serialize(fs, 玩家记录类.玩家噩梦20关记录);
            fs.Close();
            玩家挑战模式记录标签.text += "写入噩梦20存档成功";
        }
        else
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦20关记录.dat").Close();
            玩家挑战模式记录标签.text += "创建噩梦20存档成功\n";
        }


        玩家记录类.玩家噩梦88关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "52", 记录时间 = "19982"});
        玩家记录类.玩家噩梦88关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "72", 记录时间 = "19982"});
        玩家记录类.玩家噩梦88关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "82", 记录时间 = "19982"});
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦88关记录.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = System.IO.File.OpenWrite(Application.persistentDataPath + "/玩家噩梦88关记录.dat");
            print(fs.Length);
            bf.Serialize(fs, 玩家记录类.玩家噩梦88关记录);
            fs.Close();
            玩家挑战模式记录标签.text += "写入噩梦88存档成功";
        }
        else
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦88关记录.dat").Close();
            玩家挑战模式记录标签.text += "创建噩梦88存档成功";
        }

        玩家记录类.玩家噩梦233关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "52", 记录时间 = "19982"});
        玩家记录类.玩家噩梦233关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "12", 记录时间 = "19982"});
        玩家记录类.玩家噩梦233关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "55", 记录时间 = "19982"});
        玩家记录类.玩家噩梦233关记录.Add(new 玩家挑战模式记录类()
            {使用的玩法 = "近程飞剑", 挑战所用时间 = "992", 记录时间 = "19982"});
        if (System.IO.File.Exists(Application.persistentDataPath + "/玩家噩梦233关记录.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = System.IO.File.OpenWrite(Application.persistentDataPath + "/玩家噩梦233关记录.dat");
            print(fs.Length);
            bf.Serialize(fs, 玩家记录类.玩家噩梦233关记录);
            fs.Close();
            玩家挑战模式记录标签.text += "写入噩梦233存档成功";
        }
        else
        {
            System.IO.File.Create(Application.persistentDataPath + "/玩家噩梦233关记录.dat").Close();
            玩家挑战模式记录标签.text += "创建噩梦233存档成功";
        }
    }

    /// <summary>
    /// Loads all six record files into the static lists. Each list is then sorted by its time
    /// string read as a number, ascending. Example: times "25", "22", "29" become 22, 25, 29. A
    /// plain string sort would put "100" before "25", which the numeric key avoids.
    /// Convert.ToSingle uses the current culture and throws on text that is not a number.
    /// </summary>
    public void 读取保存的数据()
    {
        玩家记录类.玩家普通20关记录 = 读取玩家挑战模式成绩("玩家普通20关记录");
        玩家记录类.玩家普通20关记录 = 玩家记录类.玩家普通20关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();

        玩家记录类.玩家普通88关记录 = 读取玩家挑战模式成绩("玩家普通88关记录");
        玩家记录类.玩家普通88关记录 = 玩家记录类.玩家普通88关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();

        玩家记录类.玩家普通233关记录 = 读取玩家挑战模式成绩("玩家普通233关记录");
        玩家记录类.玩家普通233关记录 = 玩家记录类.玩家普通233关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();

        玩家记录类.玩家噩梦20关记录 = 读取玩家挑战模式成绩("玩家噩梦20关记录");
        玩家记录类.玩家噩梦20关记录 = 玩家记录类.玩家噩梦20关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();

        玩家记录类.玩家噩梦88关记录 = 读取玩家挑战模式成绩("玩家噩梦88关记录");
        玩家记录类.玩家噩梦88关记录 = 玩家记录类.玩家噩梦88关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();

        玩家记录类.玩家噩梦233关记录 = 读取玩家挑战模式成绩("玩家噩梦233关记录");
        玩家记录类.玩家噩梦233关记录 = 玩家记录类.玩家噩梦233关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
    }

    /// <summary>
    /// Shows the 20-level records for the mode Update last stored. The nightmare and normal checks
    /// are separate ifs, so if the stored value is neither "噩梦" nor "普通" the label is left
    /// unchanged. The list is re-sorted before printing so the fastest entry comes first.
    /// </summary>
    public void 我的成绩1方法()
    {
        try
        {
            if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦20关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家噩梦20关记录 = 玩家记录类.玩家噩梦20关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                // One block per record, separated by a blank line.
                foreach (var o in 玩家记录类.玩家噩梦20关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + o.使用的玩法 +
                                          "\n[所用时间]" + o.挑战所用时间 + "天" +
                                          "\n[达成时间]" + o.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦20关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家噩梦20关数据不足!!!!";
            }

            if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通20关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家普通20关记录 = 玩家记录类.玩家普通20关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                foreach (var o in 玩家记录类.玩家普通20关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + o.使用的玩法 +
                                          "\n[所用时间]" + o.挑战所用时间 + "天" +
                                          "\n[达成时间]" + o.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通20关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家普通20关数据不足!!!!";
            }
        }
        catch
        {
            玩家挑战模式记录标签.text = "数据不足";
        }
    }

    /// <summary>
    /// Same flow as 我的成绩1方法, but for the 88-level lists.
    /// </summary>
    public void 我的成绩2方法()
    {
        try
        {
            if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦88关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家噩梦88关记录 = 玩家记录类.玩家噩梦88关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                foreach (var p in 玩家记录类.玩家噩梦88关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + p.使用的玩法 +
                                          "\n[所用时间]" + p.挑战所用时间 + "天" +
                                          "\n[达成时间]" + p.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦88关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家噩梦88关数据不足!!!!";
            }

            if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通88关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家普通88关记录 = 玩家记录类.玩家普通88关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                foreach (var p in 玩家记录类.玩家普通88关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + p.使用的玩法 +
                                          "\n[所用时间]" + p.挑战所用时间 + "天" +
                                          "\n[达成时间]" + p.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通88关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家普通88关数据不足!!!!";
            }
        }
        catch
        {
            玩家挑战模式记录标签.text = "数据不足";
        }
    }
    /// <summary>
    /// Same flow as 我的成绩1方法, but for the 233-level lists.
    /// </summary>
    public void 我的成绩3方法()
    {
        try
        {
            if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦233关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家噩梦233关记录 = 玩家记录类.玩家噩梦233关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                foreach (var p in 玩家记录类.玩家噩梦233关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + p.使用的玩法 +
                                          "\n[所用时间]" + p.挑战所用时间 + "天" +
                                          "\n[达成时间]" + p.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "噩梦" && 玩家记录类.玩家噩梦233关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家噩梦233关数据不足!!!!";
            }

            if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通233关记录.Count != 0)
            {
                玩家挑战模式记录标签.text = "";
                玩家记录类.玩家普通233关记录 = 玩家记录类.玩家普通233关记录.OrderBy(t => Convert.ToSingle(t.挑战所用时间)).ToList();
                foreach (var p in 玩家记录类.玩家普通233关记录)
                {
                    玩家挑战模式记录标签.text += "[使用玩法]" + p.使用的玩法 +
                                          "\n[所用时间]" + p.挑战所用时间 + "天" +
                                          "\n[达成时间]" + p.记录时间 +
                                          "\n\n";
                }
            }
            else if (PlayerPrefs.GetString("是否噩梦模式") == "普通" && 玩家记录类.玩家普通233关记录.Count == 0)
            {
                玩家挑战模式记录标签.text = "玩家普通233关记录数据不足!!!!";
            }

        }
        catch
        {
            玩家挑战模式记录标签.text = "数据不足";
        }
    }
    /// <summary>
    /// The open and close handlers below only toggle panel visibility. They were wired to their
    /// buttons in Start.
    /// </summary>
    private void 成就打开方法()
    {
        游戏成就界面.SetActive(true);
    }

    private void 成就关闭方法()
    {
        游戏成就界面.SetActive(false);
    }

    private void 制作打开方法()
    {
        制作人员界面.SetActive(true);
    }

    private void 制作关闭方法()
    {
        制作人员界面.SetActive(false);
    }

    private void 设置打开方法()
    {
        游戏设置界面.SetActive(true);
    }

    private void 设置关闭方法()
    {
        游戏设置界面.SetActive(false);
    }

    /// <summary>
    /// Called every frame from Update. If both toggles are on, "跟随" is written last and wins.
    /// </summary>
    private void 摇杆切换方法()
    {
        if (固定摇杆开关.isOn == true)
        {
            PlayerPrefs.SetString("摇杆类型", "固定");
        }

        if (跟随摇杆开关.isOn == true)
        {
            PlayerPrefs.SetString("摇杆类型", "跟随");
        }
    }

    /// <summary>
    /// Only flips the flag. Update turns it into the PlayerPrefs mode string and the panel
    /// visibility on the next frame.
    /// </summary>
    private void 噩梦普通切换方法()
    {
        噩梦普通判定 = !噩梦普通判定;
    }

    /// <summary>
    /// Each check is independent, so reaching a high threshold also satisfies every lower one for
    /// the same stat. Example: 最大关卡编号 = 350 activates entries 0, 1 and 2 and adds 3 points. The
    /// stats checked are the best level, attack, physique, attack speed, aura and death count,
    /// covering 48 thresholds in total.
    /// </summary>
    private void 玩家成就判定方法()
    {
        if (PlayerPrefs.GetInt("最大关卡编号") >= 100)
        {
            成就文字组[0].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 200)
        {
            成就文字组[1].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 300)
        {
            成就文字组[2].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 400)
        {
            成就文字组[3].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 500)
        {
            成就文字组[4].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 600)
        {
            成就文字组[5].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 700)
        {
            成就文字组[6].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 800)
        {
            成就文字组[7].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 900)
        {
            成就文字组[8].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 1500)
        {
            成就文字组[9].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("最大关卡编号") >= 2500)
        {
            成就文字组[10].SetActive(true);
            玩家成就点数++;
        }

        // These stats are read as floats; the level and death thresholds use GetInt. A key never
        // saved reads as 0 and unlocks nothing.
        if (PlayerPrefs.GetFloat("玩家最大攻杀") >= 50)
        {
            成就文字组[11].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻杀") >= 500)
        {
            成就文字组[12].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻杀") >= 5000)
        {
            成就文字组[13].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻杀") >= 50000)
        {
            成就文字组[14].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻杀") >= 500000)
        {
            成就文字组[15].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大体魄") >= 100)
        {
            成就文字组[16].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大体魄") >= 500)
        {
            成就文字组[17].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大体魄") >= 5000)
        {
            成就文字组[18].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大体魄") >= 50000)
        {
            成就文字组[19].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大体魄") >= 500000)
        {
            成就文字组[20].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 20)
        {
            成就文字组[21].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 40)
        {
            成就文字组[22].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 60)
        {
            成就文字组[23].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 80)
        {
            成就文字组[24].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 90)
        {
            成就文字组[25].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 150)
        {
            成就文字组[26].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大攻击速度") >= 1500)
        {
            成就文字组[27].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 100)
        {
            成就文字组[28].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 500)
        {
            成就文字组[29].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 2500)
        {
            成就文字组[30].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 5000)
        {
            成就文字组[31].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 10000)
        {
            成就文字组[32].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 50000)
        {
            成就文字组[33].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 100000)
        {
            成就文字组[34].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 500000)
        {
            成就文字组[35].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetFloat("玩家最大灵气") >= 5200000)
        {
            成就文字组[36].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 5)
        {
            成就文字组[37].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 10)
        {
            成就文字组[38].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 20)
        {
            成就文字组[39].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 30)
        {
            成就文字组[40].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 40)
        {
            成就文字组[41].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 50)
        {
            成就文字组[42].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 60)
        {
            成就文字组[43].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 70)
        {
            成就文字组[44].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 80)
        {
            成就文字组[45].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 90)
        {
            成就文字组[46].SetActive(true);
            玩家成就点数++;
        }

        if (PlayerPrefs.GetInt("玩家死亡次数") >= 99)
        {
            成就文字组[47].SetActive(true);
            玩家成就点数++;
        }

        // Skin points are only granted when the current count beats the stored best, and then for
        // half the increase, using integer division on each side. Example: the stored best is 5
        // and the count is 9, so 9/2 - 5/2 = 4 - 2 = 2 points are added, and 9 becomes the new
        // best.
        if (PlayerPrefs.GetInt("玩家最大成就点数") < 玩家成就点数)
        {
            PlayerPrefs.SetInt("玩家皮肤点数", 玩家成就点数 / 2 - PlayerPrefs.GetInt("玩家最大成就点数") / 2 + PlayerPrefs.GetInt("玩家皮肤点数"));
            PlayerPrefs.SetInt("玩家最大成就点数", 玩家成就点数);
        }
    }

    /// <summary>
    /// Runs every frame, so any slider movement takes effect at once and is saved under "游戏整体声音".
    /// That is the value Start reads back on the next launch.
    /// </summary>
    private void 游戏整体音量方法()
    {
        AudioListener.volume = 音量调节滑块.value;
        游戏整体声音 = AudioListener.volume;
        PlayerPrefs.SetFloat("游戏整体声音", 游戏整体声音);
    }

    /// <summary>
    /// Writes the joystick choice and mode string to PlayerPrefs every frame. The 我的成绩 and 挑战模式
    /// methods read that mode string, so it always matches 噩梦普通判定.
    /// </summary>
    void Update()
    {
        游戏整体音量方法();
        摇杆切换方法();
        if (噩梦普通判定 == true)
        {
            PlayerPrefs.SetString("是否噩梦模式", "噩梦");
            噩梦开启界面.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString("是否噩梦模式", "普通");
            噩梦开启界面.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the achievement count label, and turns 游戏仙剑 2 degrees about its z axis per fixed
    /// step. That is 100 degrees per second with a 0.02 s fixed step.
    /// </summary>
    void FixedUpdate()
    {
        成就点数标签.text = 玩家成就点数.ToString();
        游戏仙剑.transform.Rotate(0,0,2);
    }
}
