/*
 * Chat panel controller. Update copies the chat text and connection state from the network client
 * every frame, and hides the send button while a 10-second cooldown runs. Sending runs 玩家输入解析 and
 * sends its output with code 1. That method censors the input against a '|'-separated word list
 * loaded in Start. It cuts the input, with spaces removed, into chunks of 1, 2, 3 and 4
 * characters, masks each chunk that equals a listed word, and keeps the chunking that masked the
 * most characters.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;



public class 聊天类 : MonoBehaviour
{

    public Image 网络状态显示;
    public Text 聊天界面聊天信息;
    public Text 战斗界面聊天信息;
    public Text 在线人数显示;
    /// <summary>
    /// Set in Start, so it refers to whichever instance started last.
    /// </summary>
    public static 聊天类 接口;
    public Text 消息冷却显示;
    public bool 能否发言判定 = true;
    public float 发言冷却时间 = 10;
    public GameObject 消息发送按钮;
    public InputField 玩家输入框;
    public Text 玩家输入信息;
    public Text 玩家信息输入框;
    public int 本地在线人数;
    public string 屏蔽过的信息;
    public string 敏感词段;//屏蔽字符

    public string[] 屏蔽过的信息字节;
    public string[] 分隔的敏感字节;
    public string[] 分隔的玩家字节;
    public string[] 解析好的敏感字节;

    public string[] 单字节解析;
    public string[] 双字节解析;
    public string[] 三字节解析;
    public string[] 四字节解析;

    void Start()
    {
        接口 = this;
        // Must run before 玩家输入解析, which reads this array.
        解析好的敏感字节 = 敏感字读取();
    }
    public string[] 敏感字读取()
    {
        TextAsset 敏感词字典 = (TextAsset)Resources.Load("敏感词", typeof(TextAsset));
        分隔的敏感字节 = 敏感词字典.text.Split('|');
        return 分隔的敏感字节;
    }
    public void 玩家输入解析()
    {
        string 一字节解析 = "";
        string 两字节解析 = "";
        string 三字节拼接 = "";
        string 四字节拼接 = "";

        int 一命中计数 = 0;
        int 二命中计数 = 0;
        int 三命中计数 = 0;
        int 四命中计数 = 0;
        string 去除多余字符 = 玩家输入信息.text.Replace(" ", "");
        // The pattern matches non-overlapping runs of n characters and appends '/' to each. With
        // n=2, "abcde" becomes "ab/cd/e" and splits to ab, cd, e; with n=1, "abc" splits to a, b,
        // c and a trailing empty string.
        string 一字符 = Regex.Replace(去除多余字符, @"(?<=.{0}).{1}", "$0/");//每一字符加/
        单字节解析 = 一字符.Split('/');
        string 二字符 = Regex.Replace(去除多余字符, @"(?<=.{0}).{2}", "$0/");
        双字节解析 = 二字符.Split('/');
        string 三字符 = Regex.Replace(去除多余字符, @"(?<=.{0}).{3}", "$0/");
        三字节解析 = 三字符.Split('/');
        string 四字符 = Regex.Replace(去除多余字符, @"(?<=.{0}).{4}", "$0/");
        四字节解析 = 四字符.Split('/');
        // The last split element is not checked. It is either the empty string after a trailing
        // '/' or a shorter leftover run.
        for (int i = 0; i < 单字节解析.Length - 1; i++)
        {
            // Only word-list entries from index 1 through Length-2 are compared.
            for (int j = 1; j < 解析好的敏感字节.Length - 1; j++)
            {

                if (单字节解析[i] == 解析好的敏感字节[j] && 单字节解析[i] != " ")
                {
                    单字节解析[i] = Regex.Replace(单字节解析[i], 解析好的敏感字节[j], "*");
                    // Each count grows by the chunk length, so the four counts all measure masked
                    // characters.
                    一命中计数 += 1;
                }
            }
        }

        for (int i = 0; i < 单字节解析.Length; i++)
        {
            一字节解析 += 单字节解析[i];
        }
        for (int i = 0; i < 双字节解析.Length - 1; i++)
        {
            for (int j = 1; j < 解析好的敏感字节.Length - 1; j++)
            {
                if (双字节解析[i] == 解析好的敏感字节[j] && 单字节解析[i] != " ")
                {
                    双字节解析[i] = Regex.Replace(双字节解析[i], 解析好的敏感字节[j], "**");
                    二命中计数 += 2;
                }
            }
        }

        for (int i = 0; i < 双字节解析.Length; i++)
        {
            两字节解析 += 双字节解析[i];
        }
        for (int i = 0; i < 三字节解析.Length - 1; i++)
        {
            for (int j = 1; j < 解析好的敏感字节.Length - 1; j++)
            {
                if (三字节解析[i] == 解析好的敏感字节[j] && 单字节解析[i] != " ")
                {
                    三字节解析[i] = Regex.Replace(三字节解析[i], 解析好的敏感字节[j], "***");
                    三命中计数 += 3;
                }
            }
        }

        for (int i = 0; i < 三字节解析.Length; i++)
        {
            三字节拼接 += 三字节解析[i];
        }

        for (int i = 0; i < 四字节解析.Length - 1; i++)
        {
            for (int j = 1; j < 解析好的敏感字节.Length - 1; j++)
            {
                if (四字节解析[i] == 解析好的敏感字节[j] && 单字节解析[i] != " ")
                {
                    四字节解析[i] = Regex.Replace(四字节解析[i], 解析好的敏感字节[j], "****");
                    四命中计数 += 4;
                }
            }
        }

        for (int i = 0; i < 四字节解析.Length; i++)
        {
            四字节拼接 += 四字节解析[i];
        }

        // Sorting and reversing leaves the largest count at index 0. Example: counts 1, 4, 0, 0
        // select 两字节解析. On a tie the shorter chunking wins, and with no hits at all 一字节解析, the
        // space-stripped input, is sent.
        int[] 命中敏感词计数 = { 一命中计数, 二命中计数, 三命中计数, 四命中计数 };
        Array.Sort(命中敏感词计数);
        Array.Reverse(命中敏感词计数);

        if (一命中计数 == 命中敏感词计数[0]) { 屏蔽过的信息 = 一字节解析; }
        else
        if (二命中计数 == 命中敏感词计数[0]) { 屏蔽过的信息 = 两字节解析; }
        else
        if (三命中计数 == 命中敏感词计数[0]) { 屏蔽过的信息 = 三字节拼接; }
        else
        if (四命中计数 == 命中敏感词计数[0]) { 屏蔽过的信息 = 四字节拼接; }

    }
    public void 发送消息方法()
    {
        if (能否发言判定 == true)
        {
            // The censor fills 屏蔽过的信息, which the next line sends.
            玩家输入解析();
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(1, 屏蔽过的信息));
            能否发言判定 = false;
            // After the first send, input is capped at 12 characters.
            玩家输入框.characterLimit = 12;
            玩家输入框.text = "";
        }
        else
        {
            // Update reassigns this Text each frame, so this notice is replaced by the next frame.
            聊天界面聊天信息.text += "\n" + "*********冷却中***********" + " " + "\n";
        }

    }
    public void 发言冷却时间方法()
    {
        // Called from Update each frame during cooldown. Unscaled time keeps it counting even when
        // Time.timeScale is 0.
        发言冷却时间 -= Time.unscaledDeltaTime;
        消息冷却显示.text = 发言冷却时间.ToString("0");
        if (发言冷却时间 <= 0)
        {
            能否发言判定 = true;
            // Resets to a fixed 10 seconds, discarding any value set in the inspector.
            发言冷却时间 = 10;
        }
    }
    public void 返回按钮()
    {
        游戏战斗场景脚本.接口.聊天窗口显示.SetActive(false);
        // Restores normal game speed when the chat window closes.
        Time.timeScale = 1;
    }
    void Update()
    {
        聊天界面聊天信息.text = 网络类.本地客户端.聊天界面聊天消息;
        战斗界面聊天信息.text = 网络类.本地客户端.战斗界面聊天消息;
        print(网络类.本地客户端.网络连接判定);
        if (网络类.本地客户端.网络连接判定)
        {
            Debug.Log("网络在线");
            网络状态显示.color = new Color(0, 255, 0);
        }
        else
        {
            Debug.Log("网络掉线");
            // Appended after the reassignment above, so the notice appears once, at the end of the
            // chat text.
            聊天界面聊天信息.text += "服务器好像掉线了";
            网络状态显示.color = new Color(255, 0, 0);
        }

        if (能否发言判定 == false)
        {
            消息发送按钮.SetActive(false);
            发言冷却时间方法();
        }
        else
        {
            消息发送按钮.SetActive(true);
            消息冷却显示.text = "";
        }
    }
}
