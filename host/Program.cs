// The start: plays Unity's part. It starts the engine stand-in, loads 开始场景, runs one frame, then
// carries out the player's commands from standard input, one a line, printing one line for each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // UTF-8 output so the Chinese scene and object names print intact.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // Only Main turns this on, so callers of Play that skip Main run frames without sleeping.
        realTime = true;
        Scenes.Start();
        Console.WriteLine("scene " + Engine.sceneName);
        string line;
        // Ends when a script quits the application or input runs out.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            // A failing command prints one error line and the loop goes on; a method invoked by
            // reflection reports its inner exception's message.
            try { Console.WriteLine(Play(line.Trim())); }
            catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message); }
        }
        // Quits once at the end unless a command already quit.
        if (!Application.isQuitting) Application.Quit();
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden target fails here.
    /// </summary>
    static GameObject Find(string path) => GameObject.Find(path) ?? throw new Exception("no active object " + path);

    static T Get<T>(string path) => Find(path).GetComponent<T>() ?? throw new Exception($"{path} has no {typeof(T).Name}");

    /// <summary>The scene's component whose class is named script.</summary>
    static Component Script(string script) =>
        Object.FindObjectsOfType(typeof(Component), true).Cast<Component>().FirstOrDefault(c => c.GetType().FullName == script)
        ?? throw new Exception("no script " + script);

    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    /// <summary>
    /// bool.Parse takes "true" or "false" in any case; numbers parse with the invariant culture, so
    /// "0.5" reads the same on every machine.
    /// </summary>
    static object Convert(string value, Type type) =>
        type == typeof(bool) ? bool.Parse(value) : type == typeof(string) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

    static PointerEventData Pointer(string x, string y) =>
        new PointerEventData(null) { position = new Vector2(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture)) };

    /// <summary>The start runs frames at the pace of the game, 0.02 s each; the tests run them at once.</summary>
    static bool realTime;

    /// <summary>
    /// Joysticks held down: the first drag presses, later drags move, and release clears the entry.
    /// </summary>
    static readonly System.Collections.Generic.HashSet<object> pressed = new System.Collections.Generic.HashSet<object>();

    /// <summary>Carries out one command; a scene it loads shows after its first frame, as in Unity.</summary>
    public static string Play(string line)
    {
        string scene = Engine.sceneName;
        try { return Run(line); }
        finally
        {
            // Runs in finally so a loaded scene still gets its first frame when the command throws
            // after loading.
            if (scene != Engine.sceneName && !Application.isQuitting) Engine.RunFrames(1);
        }
    }

    static string Run(string line)
    {
        // At most three parts, so the rest keeps its spaces: "type a/b hello world" gives ["type",
        // "a/b", "hello world"].
        var w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string a = w.Length > 1 ? w[1] : "", rest = w.Length > 2 ? w[2] : "";
        switch (w[0])
        {
            case "frames":
                // A missing count throws; zero or a negative count runs no frames.
                for (int i = int.Parse(a); i > 0; i--)
                {
                    Engine.RunFrames(1);
                    if (realTime) System.Threading.Thread.Sleep(20);
                }
                return $"ran {a} frames; scene {Engine.sceneName}";
            case "click":
                Get<Button>(a).onClick.Invoke();
                return $"clicked {a}; scene {Engine.sceneName}";
            case "call":
            {
                // Splits at the last dot: "N.C.M" gives class "N.C" and method "M"; with no dot,
                // Substring throws.
                int dot = a.LastIndexOf('.');
                var s = Script(a.Substring(0, dot));
                // Only public, parameterless instance methods.
                var m = s.GetType().GetMethod(a.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes) ?? throw new Exception("no public method " + a);
                m.Invoke(s, null);
                return $"called {a}; scene {Engine.sceneName}";
            }
            case "type":
                Get<InputField>(a).text = rest;
                // Reads the text back, so the reply shows what the field kept.
                return $"typed into {a}: {Get<InputField>(a).text}";
            case "set":
            {
                // Tries a slider, then a toggle, then a script field; a missing object falls
                // through to the field case.
                var o = GameObject.Find(a);
                if (o?.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(rest, CultureInfo.InvariantCulture);
                else if (o?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(rest);
                else
                {
                    int dot = a.LastIndexOf('.');
                    if (dot < 0) throw new Exception($"no slider, toggle or field {a}");
                    var s = Script(a.Substring(0, dot));
                    var f = s.GetType().GetField(a.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new Exception("no field " + a);
                    f.SetValue(s, Convert(rest, f.FieldType));
                }
                return $"set {a} to {rest}";
            }
            case "drag":
            {
                var j = Find(a).GetComponent<IDragHandler>() ?? throw new Exception(a + " is no joystick");
                var xy = rest.Split(' ');
                // HashSet.Add is true only the first time, so the first drag is a pointer down;
                // two numbers are required.
                if (pressed.Add(j)) ((IPointerDownHandler)j).OnPointerDown(Pointer(xy[0], xy[1]));
                else j.OnDrag(Pointer(xy[0], xy[1]));
                var js = (Joystick)j;
                return $"dragged {a}: horizontal {js.Horizontal:F2}, vertical {js.Vertical:F2}";
            }
            case "release":
            {
                var j = Find(a).GetComponent<IPointerUpHandler>() ?? throw new Exception(a + " is no joystick");
                // Cleared before OnPointerUp so the next drag presses again.
                pressed.Remove(j);
                j.OnPointerUp(Pointer("0", "0"));
                return $"released {a}";
            }
            case "touch":
            case "stay":
                return Engine.Contact(Find(a), Find(rest), w[0] == "stay") ? $"{w[0]} {a} {rest}" : $"no contact: {a} and {rest} need enabled colliders";
            case "show":
                if (a.Length > 0)
                {
                    // Tries the active object at the exact path first, then any object, hidden
                    // ones included, whose path ends with the text.
                    var o = GameObject.Find(a) ?? Object.FindObjectsOfType(typeof(GameObject), true).Cast<GameObject>().FirstOrDefault(g => Path(g).EndsWith(a))
                        ?? throw new Exception("no object " + a);
                    return $"{Path(o)}: active {o.activeSelf}, position {o.transform.position}, scale {o.transform.localScale}, text {o.GetComponent<Text>()?.text.Replace("\n", " | ")}";
                }
                return $"scene {Engine.sceneName}\n" + string.Join("\n", Object.FindObjectsOfType(typeof(Text), false).Cast<Text>()
                    .Select(t => $"  {Path(t.gameObject)}: {t.text.Replace("\n", " | ")}"));
            case "get":
            {
                string name = a, index = null;
                // "C.f[3]" reads element 3 of the array field C.f.
                if (a.EndsWith("]")) { index = a.Substring(a.IndexOf('[') + 1).TrimEnd(']'); name = a.Substring(0, a.IndexOf('[')); }
                int dot = name.LastIndexOf('.');
                string cls = name.Substring(0, dot), field = name.Substring(dot + 1);
                var type = typeof(开始场景脚本).Assembly.GetType(cls) ?? throw new Exception("no class " + cls);
                var f = type.GetField(field, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new Exception("no field " + a);
                // Static fields read with no instance; instance fields read from the scene's
                // component.
                object v = f.GetValue(f.IsStatic ? null : Script(cls));
                if (index != null) v = ((Array)v).GetValue(int.Parse(index));
                return $"{a} = {v}";
            }
            case "quit":
                Application.Quit();
                return "quit";
        }
        throw new Exception("unknown command " + w[0]);
    }
}
