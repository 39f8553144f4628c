// The start: plays the engine's part for the game's scripts. It registers the scenes, loads build index 0 (Menu),
// then turns one typed command a line into frames and a player's input (see README.md for the commands).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Each typed line is run on its own. An exception from one, such as a missing argument or a
    /// number that won't parse, is printed, and reading continues until quit or end of input.
    /// </summary>
    public static void Main()
    {
        Host.UsePrefsFile("playerprefs.txt");
        Scenes.Register();
        Host.LoadScene(0);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { Commands.Run(line, Console.Out); }
            catch (Exception e) { Console.WriteLine("bad command: " + e.Message); }
        }
        PlayerPrefs.Save(); // as the engine does on a normal quit
    }
}

public static class Commands
{
    public static void Run(string line, TextWriter o)
    {
        // The line splits into at most three parts: command, first argument, and the rest kept
        // whole. For example, "touch 0 100 200" gives a[2] = "100 200".
        string[] a = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        string arg = a.Length > 1 ? a[1] : "";
        // The lookup runs for every command, but only send, destroy and show stop when it finds
        // nothing.
        GameObject go = Host.FindAny(arg);
        if (!go && (a[0] == "send" || a[0] == "destroy" || a[0] == "show"))
        {
            o.WriteLine("no object " + arg);
            return;
        }
        switch (a[0])
        {
            // Application.LoadLevel only records the pending index; one frame is then run.
            case "load": Application.LoadLevel(arg); Host.Frame(); break;
            case "wait": Host.Run(Number(arg)); break;
            // key holds for one sixtieth of a second, a single 60 fps frame.
            case "key": Host.Hold(arg, 1 / 60f); break;
            case "hold": Host.Hold(arg, Number(a[2])); break;
            case "touch":
                // The remainder is split again, so touch takes the first argument plus two more
                // numbers.
                string[] t = a[2].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Host.Touch(Number(arg), Number(t[0]), Number(t[1]));
                break;
            case "click":
                // Among objects of that name, the first that is active in the hierarchy and has an
                // enabled Button wins. Its listeners are invoked directly, and then one frame is
                // run.
                Button button = Host.Objects.Where(g => g.name == arg && g.activeInHierarchy).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b && b.enabled);
                if (!button) { o.WriteLine("no active, enabled button " + arg); return; }
                button.onClick.Invoke();
                Host.Frame();
                break;
            case "send": go.SendMessage(a[2]); Host.Frame(); break;
            case "destroy": Object.Destroy(go); Host.Frame(); break;
            // set, show, list, prefs, gui, quit and unknown commands return here without the
            // status line or a frame.
            case "set": Set(arg, a[2], o); return;
            case "show": Show(go, o); return;
            case "list": foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy)) o.WriteLine(g.name); return;
            case "prefs": foreach (var p in PlayerPrefs.All) o.WriteLine(p.Key + " = " + p.Value); return;
            case "gui": foreach (string d in Host.Drawn) o.WriteLine(d); return;
            case "platform": Host.Platform = Enum.Parse<RuntimePlatform>(arg); break;
            case "ads":
                // Any first argument other than unity switches AdMob, and any value other than on
                // turns the network off.
                if (arg == "unity") Host.UnityAdsReady = a[2] == "on";
                else Host.AdMobReady = a[2] == "on";
                break;
            case "app": Host.ApplicationPause(arg == "pause"); break;
            case "quit": Host.QuitRequested = true; return;
            default: o.WriteLine("unknown command " + a[0]); return;
        }
        // Prints a status line such as "[Level1 t=3.50]".
        o.WriteLine("[" + Application.loadedLevelName + " t=" + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "]");
    }

    /// <summary>
    /// The invariant culture keeps '.' as the decimal point whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // OBJECT.Component.member or Type.staticMember, as the inspector would set it.
    static void Set(string target, string value, TextWriter o)
    {
        string[] p = target.Split('.');
        // Three parts mean object.Component.member, with the component matched by its type name.
        // Otherwise p[0] is taken as a type in the game's assembly and p[^1] as a static member,
        // as in "Gun.gunIsZoomed".
        object owner = p.Length == 3 ? Host.FindAny(p[0])?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == p[1]) : null;
        Type type = owner?.GetType() ?? typeof(GameController).Assembly.GetType(p[0]);
        MemberInfo m = type?.GetMember(p[^1]).FirstOrDefault();
        Type valueType = (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType;
        if (valueType == null) { o.WriteLine("no member " + target); return; }
        // A Vector3 is written as "x,y,z". Other types go through Convert.ChangeType, so "true"
        // becomes a bool and "2.5" a float.
        object v = valueType == typeof(Vector3) ? Vector(value) : Convert.ChangeType(value, valueType, CultureInfo.InvariantCulture);
        if (m is FieldInfo f) f.SetValue(owner, v);
        else ((PropertyInfo)m).SetValue(owner, v);
        o.WriteLine(target + " = " + Format(v));
    }

    static Vector3 Vector(string s)
    {
        // Fewer than three comma-separated values throw, and Main reports it as a bad command.
        float[] f = s.Split(',').Select(Number).ToArray();
        return new Vector3(f[0], f[1], f[2]);
    }

    static void Show(GameObject go, TextWriter o)
    {
        o.WriteLine(go.name + ": activeSelf " + go.activeSelf + ", active " + go.activeInHierarchy + ", tag " + go.tag + ", position "
            + go.transform.position + ", localPosition " + go.transform.localPosition + ", rotation " + go.transform.eulerAngles + ", localScale " + go.transform.localScale);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            o.Write("  " + c.GetType().Name + ":");
            // Public members are collected level by level up the class chain, stopping before
            // Component. This way members declared on bases such as Behaviour are listed too.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    if (m is FieldInfo f) o.Write(" " + f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : c)));
                    else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) o.Write(" " + p.Name + "=" + Format(p.GetValue(c)));
            o.WriteLine();
        }
    }

    /// <summary>
    /// String must be matched before IEnumerable, or text would print as a list of characters.
    /// Lists are formatted recursively, and an Object that tests false prints as null.
    /// </summary>
    static string Format(object v) => v switch
    {
        null => "null",
        Object u => u ? u.name : "null",
        string s => s.Replace("\n", "\\n"),
        System.Collections.IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };
}
