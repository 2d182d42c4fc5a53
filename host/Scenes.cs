// Builds each scene when SceneManager.LoadScene names it: the objects at the paths that the
// scripts Find, each script on its object, and the references the editor would fill. A reference
// that is only shown, moved or toggled gets a blank placeholder with the component its type names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    /// <summary>Starts the engine, loads 开始场景 and runs its first frame.</summary>
    public static void Start()
    {
        Engine.sceneBuilder = Build;
        Engine.Start(typeof(开始场景脚本).Assembly);
        SceneManager.LoadScene("开始场景");
        Engine.RunFrames(1);
    }

    static void Build(string scene)
    {
        made = new Dictionary<string, GameObject>();
        switch (scene)
        {
            case "开始场景": 开始场景(); break;
            case "选择角色场景": 选择角色场景(); break;
            case "皮肤选择场景": 皮肤选择场景(); break;
            case "游戏战斗场景": 游戏战斗场景(); break;
            default: throw new ArgumentException("no scene " + scene);
        }
    }

    /// <summary>The object at path, made with its parents if missing, with the given components.</summary>
    static GameObject O(string path, params Type[] components)
    {
        if (!made.TryGetValue(path, out var o))
        {
            int slash = path.LastIndexOf('/');
            o = new GameObject(path.Substring(slash + 1), components.Where(t => t == typeof(RectTransform)).ToArray());
            if (slash > 0) o.transform.SetParent(O(path.Substring(0, slash)).transform);
            made[path] = o;
        }
        foreach (var t in components)
            if (o.GetComponent(t) == null) o.AddComponent(t);
        return o;
    }

    static T C<T>(string path) where T : Component => O(path, typeof(T)).GetComponent<T>();

    static GameObject Hidden(string path, params Type[] components)
    {
        var o = O(path, components);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Fills the script's empty references: with the scene's object of the field's name where there is
    /// one, else with placeholders under `under`. Arrays get `counts[field]` elements, hidden when the
    /// field is named in `hidden`.
    /// </summary>
    static void Fill(Component script, string under, Dictionary<string, int> counts = null, params string[] hidden)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
            if (f.FieldType.IsArray)
            {
                if (f.GetValue(script) is Array a && a.Length > 0) continue;
                int n = counts != null && counts.TryGetValue(f.Name, out int c) ? c : 0;
                var array = Array.CreateInstance(t, n);
                for (int i = 0; i < n; i++)
                    array.SetValue(Placeholder($"{under}/{f.Name}/{i}", t, hidden.Contains(f.Name)), i);
                f.SetValue(script, array);
            }
            else if (f.GetValue(script) == null)
            {
                var existing = made.Values.FirstOrDefault(o => o.name == f.Name);
                f.SetValue(script, existing != null ? Of(existing, t) : Placeholder($"{under}/{f.Name}", t, hidden.Contains(f.Name)));
            }
        }
    }

    static object Of(GameObject o, Type t) => t == typeof(GameObject) ? o : (object)(o.GetComponent(t) ?? o.AddComponent(t));

    static object Placeholder(string path, Type t, bool hidden)
    {
        var o = t == typeof(GameObject) ? O(path) : O(path, t);
        if (hidden) o.SetActive(false);
        return Of(o, t);
    }

    static void 开始场景()
    {
        const string ui = "开始界面/UI界面", 成就 = "开始界面/游戏成就界面", 设置 = "开始界面/游戏设置界面";
        foreach (var b in new[] { ui + "/开始游戏按钮", ui + "/成就打开按钮", 成就 + "/成就关闭按钮", ui + "/制作打开按钮", "开始界面/制作人员界面/制作关闭按钮",
                     ui + "/噩梦模式界面/噩梦普通切换", ui + "/设置打开按钮", 设置 + "/设置关闭按钮" })
            O(b, typeof(Button));
        O(ui + "/噩梦模式界面/噩梦开启界面");
        O(成就 + "/成就点数/成就点数标签", typeof(Text));
        O(设置 + "/玩家游戏记录标签", typeof(Text));
        O(设置 + "/玩家角色记录标签", typeof(Text));
        O(设置 + "/音量调节滑块", typeof(Slider));
        O(设置 + "/固定摇杆", typeof(Toggle));
        O(设置 + "/跟随手指", typeof(Toggle));
        O(ui + "/挑战模式界面/玩家挑战模式记录标签", typeof(Text));
        O("游戏仙剑");
        var 开始 = C<开始场景脚本>("开始界面");
        Fill(开始, 成就 + "/成就文字组", new Dictionary<string, int> { ["成就文字组"] = 48 }, "成就文字组");
        Fill(C<排行榜>("开始界面/排行榜界面"), "开始界面/排行榜界面");
        Fill(C<排行榜类>("开始界面/排行榜界面"), "开始界面/排行榜界面");
        C<游戏成就收集>(成就);
    }

    static void 选择角色场景()
    {
        const string 介绍 = "选择角色界面/1/2/3";
        foreach (var b in new[] { 介绍 + "/飞剑近程介绍/近程飞剑按钮", 介绍 + "/飞剑远程介绍/远程飞剑按钮", 介绍 + "/道宝雷霆介绍/道宝雷霆按钮",
                     介绍 + "/道宝法袍介绍/道宝法袍按钮", "选择角色界面/返回开始按钮", "选择角色界面/玩家皮肤按钮" })
            O(b, typeof(Button));
        C<选择角色场景脚本>("选择角色界面");
    }

    static void 皮肤选择场景()
    {
        var 皮肤 = C<玩家皮肤脚本>("皮肤选择界面");
        Fill(皮肤, "皮肤选择界面", new Dictionary<string, int> { ["玩家飞剑皮肤组"] = 16, ["玩家道宝皮肤组"] = 16 }, "玩家飞剑皮肤组", "玩家道宝皮肤组");
    }

    static void 游戏战斗场景()
    {
    }
}
