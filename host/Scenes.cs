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
    /// <summary>
    /// Path to object for the scene being built; reset on every build.
    /// </summary>
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    /// <summary>
    /// Objects made by Placeholder; Fill never matches a reference by name to one of these.
    /// </summary>
    static HashSet<GameObject> placeholders = new HashSet<GameObject>();

    /// <summary>Starts the engine, loads 开始场景 and runs its first frame.</summary>
    public static void Start()
    {
        // Set before the load so LoadScene can build the scene.
        Engine.sceneBuilder = Build;
        Engine.Start(typeof(开始场景脚本).Assembly);
        SceneManager.LoadScene("开始场景");
        // One frame so the scene's Start methods run before the first command.
        Engine.RunFrames(1);
    }

    static void Build(string scene)
    {
        // Fresh maps, so name lookups never reach the previous scene's objects.
        made = new Dictionary<string, GameObject>();
        placeholders = new HashSet<GameObject>();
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
            // Only RectTransform goes in at creation; the loop below adds the rest and skips those
            // already present, so calling O again on a path adds only what is missing.
            o = new GameObject(path.Substring(slash + 1), components.Where(t => t == typeof(RectTransform)).ToArray());
            // Parents are made recursively; a path with no slash is a root.
            if (slash > 0) o.transform.SetParent(O(path.Substring(0, slash)).transform, false);
            made[path] = o;
        }
        foreach (var t in components)
            if (o.GetComponent(t) == null) o.AddComponent(t);
        return o;
    }

    static T C<T>(string path) where T : Component => O(path, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Fills the script's empty references: with the object of the field's name that the scene was
    /// built with, else with placeholders under `under`. Arrays get `counts[field]` elements; the
    /// fields named in `hidden` start hidden.
    /// </summary>
    static void Fill(Component script, string under, Dictionary<string, int> counts = null, params string[] hidden)
    {
        // Walks the script's classes up to MonoBehaviour; DeclaredOnly visits each field once.
        for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only fields the editor serializes: public, or marked SerializeField.
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
                if (f.FieldType.IsArray)
                {
                    // A non-empty array is kept; a null or empty one gets counts[field] elements,
                    // 0 when unlisted.
                    if (f.GetValue(script) is Array a && a.Length > 0) continue;
                    int n = counts != null && counts.TryGetValue(f.Name, out int c) ? c : 0;
                    var array = Array.CreateInstance(t, n);
                    for (int i = 0; i < n; i++)
                        array.SetValue(Placeholder($"{under}/{f.Name}/{i}", t, hidden.Contains(f.Name)), i);
                    f.SetValue(script, array);
                }
                else if (f.GetValue(script) == null)
                {
                    // A built object with the field's name takes precedence, e.g. field 游戏仙剑 gets
                    // the object made by O("游戏仙剑").
                    var existing = made.Values.FirstOrDefault(o => o.name == f.Name && !placeholders.Contains(o));
                    f.SetValue(script, existing != null ? Of(existing, t) : Placeholder($"{under}/{f.Name}", t, hidden.Contains(f.Name)));
                }
            }
    }

    /// <summary>n objects path0 .. path(n-1) with the given components; only the first shown when `firstShown`.</summary>
    static GameObject[] Many(string path, int n, bool firstShown, params Type[] components) =>
        Enumerable.Range(0, n).Select(i =>
        {
            var o = O(path + i, components);
            // With firstShown, element 0 stays active; every other element starts hidden.
            if (i > 0 || !firstShown) o.SetActive(false);
            return o;
        }).ToArray();

    static object Of(GameObject o, Type t) => t == typeof(GameObject) ? o : (object)(o.GetComponent(t) ?? o.AddComponent(t));

    static object Placeholder(string path, Type t, bool hidden)
    {
        var o = t == typeof(GameObject) ? O(path) : O(path, t);
        placeholders.Add(o);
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
        // 48 hidden entries; 玩家成就判定方法 shows them by index 0 to 47.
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
        // The maps, the enemy and its skills.
        var 地图 = C<地图坐标随机>("地图");
        地图.地图组 = Many("地图/地图", 4, true);
        var 敌人 = O("敌人", typeof(BoxCollider2D), typeof(敌人移动脚本));
        敌人.tag = "敌人1";
        敌人.transform.position = new Vector3(550, 1200, 0);
        var 敌人移动 = 敌人.GetComponent<敌人移动脚本>();
        敌人移动.敌人技能 = Many("敌人/敌人技能", 3, false, typeof(CircleCollider2D), typeof(怪物技能伤害脚本));
        敌人移动.敌人外观 = Many("敌人/敌人外观", 14, true);
        敌人移动.远程技能坐标组 = Enumerable.Range(0, 6).Select(i =>
        {
            var t = O("远程技能坐标组/坐标" + i).transform;
            // i = 0 gives (200, 900); i = 4 gives (760, 1100).
            t.position = new Vector3(200 + 140 * i, 900 + 200 * (i % 3), 0);
            return t;
        }).ToArray();
        Fill(敌人移动, "敌人", null, "无暴击", "暴击");
        var 技能模式 = C<敌人技能模式判定>("敌人技能模式判定");
        技能模式.绑定敌人位置 = 敌人;
        技能模式.transform.position = 敌人.transform.position;
        var 敌人飞剑 = new[] { "近程一号飞剑", "近程二号飞剑", "近程三号飞剑", "远程一号飞剑", "远程二号飞剑", "远程三号飞剑" };
        for (int i = 0; i < 6; i++)
        {
            var 飞剑 = O("敌人技能模式判定/" + 敌人飞剑[i], typeof(BoxCollider2D), typeof(AudioSource), typeof(技能伤害判定));
            // The first three swords sit on a radius-150 ring at 0, 120 and 240 degrees, e.g. i =
            // 1 gives about (-129.9, -75); the others sit at the centre.
            飞剑.transform.localPosition = i < 3 ? Quaternion.Euler(0, 0, 120 * i) * new Vector3(0, 150, 0) : Vector3.zero;
        }
        Fill(技能模式, "敌人技能模式判定");

        // The player: the sword body and the treasure body, with the swords, orbs and treasures.
        var 玩家 = O("玩家", typeof(玩家属性和操作脚本));
        玩家.transform.position = new Vector3(550, 500, 0);
        var 飞剑玩家 = O("玩家/飞剑玩家", typeof(BoxCollider2D));
        var 道宝玩家 = O("玩家/道宝玩家", typeof(CircleCollider2D));
        玩家.tag = 飞剑玩家.tag = 道宝玩家.tag = "玩家";
        飞剑玩家.SetActive(false);
        道宝玩家.SetActive(false);
        var 玩家操作 = 玩家.GetComponent<玩家属性和操作脚本>();
        玩家操作.玩家飞剑皮肤组 = Many("玩家/飞剑玩家/皮肤", 16, false);
        玩家操作.玩家道宝皮肤组 = Many("玩家/道宝玩家/皮肤", 16, false);
        Type[] 仙剑 = { typeof(BoxCollider2D), typeof(AudioSource), typeof(飞剑攻击模式), typeof(玩家仙剑攻击判定) };
        GameObject[] Swords(string group, bool firstShown)
        {
            var swords = Many($"玩家/飞剑玩家/{group}/{group.Replace("坐标", "")}", 8, firstShown, 仙剑);
            // Eight swords 45 degrees apart on a radius-80 ring: i = 2 gives (-80, 0).
            for (int i = 0; i < 8; i++) swords[i].transform.localPosition = Quaternion.Euler(0, 0, 45 * i) * new Vector3(0, 80, 0);
            return swords;
        }
        var 战斗 = C<游戏战斗场景脚本>("游戏战斗场景");
        战斗.近程仙剑 = Swords("近程仙剑坐标", true);
        战斗.远程仙剑 = Swords("远程仙剑坐标", true);
        战斗.近程技能 = Swords("近程技能坐标", false);
        战斗.远程技能 = Swords("远程技能坐标", false);
        // Adds the script to the parent that Swords already made.
        O("玩家/飞剑玩家/远程技能坐标", typeof(远程技能模式));
        战斗.法袍道宝 = Many("玩家/道宝玩家/法袍道宝坐标/法袍道宝", 8, true);
        for (int i = 0; i < 8; i++)
        {
            战斗.法袍道宝[i].transform.localPosition = Quaternion.Euler(0, 0, 45 * i) * new Vector3(0, 90, 0);
            O($"玩家/道宝玩家/法袍道宝坐标/法袍道宝{i}/道源", typeof(AudioSource), typeof(玩家道源攻击));
        }
        O("玩家/道宝玩家/道宝无伤判定", typeof(CircleCollider2D), typeof(道宝玩家无伤判定)).transform.localPosition = new Vector3(0, 120, 0);
        战斗.法袍技能 = Many("玩家/道宝玩家/法袍技能坐标/法袍技能", 8, false);
        O("玩家/道宝玩家/法袍技能坐标", typeof(CircleCollider2D), typeof(法袍神通脚本));
        战斗.雷霆道宝 = Many("玩家/道宝玩家/雷霆道宝坐标/雷霆道宝", 8, false, typeof(AudioSource), typeof(LineRenderer), typeof(雷霆道宝攻击));
        战斗.雷霆技能 = Many("玩家/道宝玩家/雷霆技能坐标/雷霆技能", 8, false, typeof(AudioSource), typeof(LineRenderer), typeof(雷霆道宝攻击));
        foreach (var 道宝 in 战斗.雷霆道宝.Concat(战斗.雷霆技能)) 道宝.GetComponent<雷霆道宝攻击>().StartPosition = 道宝.transform;
        var 增幅 = new[] { typeof(雷霆增幅1), typeof(雷霆增幅2), typeof(雷霆增幅3), typeof(雷霆增幅4), typeof(雷霆增幅5), typeof(雷霆增幅6) };
        for (int i = 0; i < 6; i++)
            O($"雷霆道宝伤害增幅/雷霆增幅{i + 1}", typeof(BoxCollider2D), 增幅[i]).transform.position = new Vector3(250 + 300 * (i % 3), 700 + 500 * (i / 3), 0);
        O("雷霆道宝伤害增幅").SetActive(false);

        // The joysticks, one shown by the player's Start as the settings say.
        var 固定摇杆 = C<FixedJoystick>("战斗界面/玩家移动摇杆/固定摇杆");
        固定摇杆.transform.position = new Vector3(250, 250, 0);
        var 跟随摇杆 = C<DynamicJoystick>("战斗界面/玩家移动摇杆/跟随摇杆");
        Fill(固定摇杆, "战斗界面/玩家移动摇杆/固定摇杆");
        Fill(跟随摇杆, "战斗界面/玩家移动摇杆/跟随摇杆");
        固定摇杆.gameObject.SetActive(false);
        跟随摇杆.gameObject.SetActive(false);
        // Set before Fill, which skips fields already set.
        玩家操作.固定摇杆 = 固定摇杆;
        玩家操作.跟随摇杆 = 跟随摇杆;
        玩家操作.固定摇杆显示 = 固定摇杆.gameObject;
        玩家操作.跟随摇杆显示 = 跟随摇杆.gameObject;
        Fill(玩家操作, "玩家", null, "无暴击", "暴击");

        // Three talismans, each with its red ring and its four kinds.
        战斗.灵符数组 = Many("灵符", 3, false, typeof(灵符移动));
        for (int i = 0; i < 3; i++)
        {
            var 灵符 = 战斗.灵符数组[i].GetComponent<灵符移动>();
            灵符.transform.position = new Vector3(300 + 200 * i, 900, 0);
            灵符.红圈显示 = O($"灵符{i}/灵符伤害圈", typeof(CircleCollider2D), typeof(灵符伤害圈));
            灵符.灵符组 = new[] { typeof(红色灵符), typeof(绿色灵符), typeof(蓝色灵符), typeof(金色灵符) }
                .Select(t => O($"灵符{i}/{t.Name}", typeof(CircleCollider2D), t)).ToArray();
        }

        // Chat: the window shown by the chat button; its script on the battle UI, always active.
        var 聊天 = C<聊天类>("战斗界面");
        聊天.玩家输入框 = C<InputField>("战斗界面/聊天窗口显示/玩家输入框");
        // The field and the input field's textComponent share one Text.
        聊天.玩家输入信息 = 聊天.玩家输入框.textComponent = C<Text>("战斗界面/聊天窗口显示/玩家输入框/玩家输入信息");
        C<Text>("战斗界面/战斗界面聊天信息");
        Fill(聊天, "战斗界面/聊天窗口显示");
        // Hidden after Fill so the objects exist before they are hidden.
        O("战斗界面/聊天窗口显示").SetActive(false);

        // The battle script and the scripts beside it.
        C<敌人属性和AI脚本>("游戏战斗场景");
        C<游戏存档>("游戏战斗场景");
        // Set before Fill, which skips fields already set; the hidden list therefore misses 玩家无敌盾,
        // so it is hidden at the end.
        战斗.游戏玩家 = 玩家;
        战斗.游戏敌人 = 敌人;
        战斗.玩家移动摇杆 = O("战斗界面/玩家移动摇杆");
        战斗.玩家无敌盾 = O("玩家无敌盾");
        Fill(战斗, "战斗界面", new Dictionary<string, int> { ["玩家属性显示"] = 4, ["灵珠切换开关"] = 10 },
            "挑战模式成功显示", "下一关按钮", "属性防御说明显示", "出现精英怪说明", "出现boss说明", "精英怪奖励面板", "boss奖励面板",
            "游戏暂停界面显示", "灵珠界面显示", "玩家胜利面板", "游戏属性界面显示", "玩家失败面板", "游戏商店面板", "红色防御显示",
            "金色防御显示", "黑色防御显示", "玩家无敌盾", "被击灵珠显示", "暴击灵珠显示", "稳定灵珠显示", "吸血灵珠显示", "减伤灵珠显示",
            "体魄灵珠显示", "战神灵珠显示", "本源灵珠显示", "金蝉灵珠显示", "轮回灵珠显示");
        战斗.玩家无敌盾.SetActive(false);
    }
}
