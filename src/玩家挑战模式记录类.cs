/*
 * Data shapes for challenge results. One record holds a 灵玉 count and three strings. Six static
 * lists, starting empty and shared across the program, hold records for normal and nightmare runs
 * of 20, 88 and 233 levels.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The attribute applies to 玩家挑战模式记录类 below; the blank line and comment in between do not detach
/// it.
/// </summary>
[System.Serializable]

//记录玩家成绩记录类
public class 玩家挑战模式记录类
{
    public int 玩家灵玉 { get; set; }
    public string 记录时间 { get; set; }
    public string 挑战所用时间 { get; set; }
    public string 使用的玩法 { get; set; }
}
//玩家记录类
[System.Serializable]
public class 玩家记录类
{
    public static List<玩家挑战模式记录类> 玩家普通20关记录 = new List<玩家挑战模式记录类>();
    public static List<玩家挑战模式记录类> 玩家普通88关记录 = new List<玩家挑战模式记录类>();
    public static List<玩家挑战模式记录类> 玩家普通233关记录 = new List<玩家挑战模式记录类>();
    public static List<玩家挑战模式记录类> 玩家噩梦20关记录 = new List<玩家挑战模式记录类>();
    public static List<玩家挑战模式记录类> 玩家噩梦88关记录 = new List<玩家挑战模式记录类>();
    public static List<玩家挑战模式记录类> 玩家噩梦233关记录 = new List<玩家挑战模式记录类>();
}
