/*
 * Button handlers for a leaderboard panel. Each handler copies one ranking string already cached
 * on 网络类.本地客户端 into the ranking Text, and writes the player's own result into 关卡成绩. Boards based
 * on levels read the best level from a PlayerPrefs key. The 20, 88 and 233 boards instead show the
 * time of the first entry in the matching 玩家记录类 list, or a no-record message when that list is
 * empty. Nothing is sent from here.
 */
using UnityEngine;
using UnityEngine.UI;

public class 排行榜类 : MonoBehaviour
{
    /// <summary>
    /// Despite its name, this Text receives every board, normal and nightmare alike.
    /// </summary>
    public Text 噩梦关卡排名显示;
    public Text 关卡成绩;
    public void 普通关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通关卡排行信息;
        // GetInt returns 0 for a missing key, so a player with no saved progress sees level 0.
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("最大关卡编号") + "]关";
    }
    public void 噩梦关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("噩梦模式最大关卡编号") + "]关";
    }
    public void 普通近程关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通近程关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("角色1最大关卡") + "]关";
    }
    public void 普通远程关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通远程关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("角色2最大关卡") + "]关";
    }
    public void 普通法袍关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通法袍关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("角色3最大关卡") + "]关";
    }
    public void 普通雷霆关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通雷霆关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("角色4最大关卡") + "]关";
    }
    public void 噩梦近程关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦近程关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("噩梦角色1最大关卡") + "]关";
    }
    public void 噩梦远程排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦远程关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("噩梦角色2最大关卡") + "]关";
    }
    public void 噩梦法袍排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦法袍关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("噩梦角色3最大关卡") + "]关";
    }
    public void 噩梦雷霆关卡排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦雷霆关卡排行信息;
        关卡成绩.text = "道友为:[" + PlayerPrefs.GetInt("噩梦角色4最大关卡") + "]关";
    }

    public void 普通20关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通20关排行信息;
        // Only element 0 is shown. The Count check keeps an empty list from being indexed.
        if(玩家记录类.玩家普通20关记录.Count!=0)
        关卡成绩.text = "道友为:[" + 玩家记录类.玩家普通20关记录[0].挑战所用时间 + "]天";
        else
        关卡成绩.text = "道友没有有效记录";
    }
    public void 普通88关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通88关排行信息;
        if (玩家记录类.玩家普通88关记录.Count != 0)
            关卡成绩.text = "道友为:[" + 玩家记录类.玩家普通88关记录[0].挑战所用时间 + "]天";
        else
            关卡成绩.text = "道友没有有效记录";
    }
    public void 普通233关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.普通233关排行信息;
        if (玩家记录类.玩家普通233关记录.Count != 0)
            关卡成绩.text = "道友为:[" + 玩家记录类.玩家普通233关记录[0].挑战所用时间 + "]天";
        else
            关卡成绩.text = "道友没有有效记录";
    }
    public void 噩梦20关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦20关排行信息;
        if (玩家记录类.玩家噩梦20关记录.Count != 0)
            关卡成绩.text = "道友为:[" + 玩家记录类.玩家噩梦20关记录[0].挑战所用时间 + "]天";
        else
            关卡成绩.text = "道友没有有效记录";
    }
    public void 噩梦88关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦88关排行信息;
        if (玩家记录类.玩家噩梦88关记录.Count != 0)
            关卡成绩.text = "道友为:[" + 玩家记录类.玩家噩梦88关记录[0].挑战所用时间 + "]天";
        else
            关卡成绩.text = "道友没有有效记录";
    }
    public void 噩梦233关排行方法()
    {
        噩梦关卡排名显示.text = 网络类.本地客户端.噩梦233关排行信息;
        if (玩家记录类.玩家噩梦233关记录.Count != 0)
            关卡成绩.text = "道友为:[" + 玩家记录类.玩家噩梦233关记录[0].挑战所用时间 + "]天";
        else
            关卡成绩.text = "道友没有有效记录";
    }
}
