using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: does the engine's part for the game's scripts. Loads "Main", then reads one command a line
/// until "quit" or the end of input, and saves PlayerPrefs to the save file.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the save file is "save.txt", resolved against the working directory.
        string save = args.Length > 0 ? args[0] : "save.txt";
        // A missing file is not an error: play starts from empty prefs, so every PrefsManager
        // getter returns its default.
        if (File.Exists(save)) PlayerPrefs.Load(save);
        // The builders must be registered before the first load, which asks for "Main".
        Scenes.Register();
        Commands.Run("load Main", Console.Out);
        string line;
        // Input ends at end of stream or on a line that trims to "quit". Both paths reach the save
        // below.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Commands.Run(line, Console.Out);
        PlayerPrefs.Save(save);
        Console.WriteLine("saved " + save);
    }
}

/// <summary>The typed commands: what a player, the inspector, a weapon hit or a camera would do.</summary>
public static class Commands
{
    /// <summary>
    /// Public instance members only, inherited ones included. Private [SerializeField] fields
    /// cannot be clicked, set or shown.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public;

    public static void Run(string line, TextWriter output)
    {
        // At most four words, and the last keeps its inner spaces, so "click Sign SetText hello
        // there" passes "hello there" as one argument.
        var word = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // A missing word throws IndexOutOfRangeException, which the catch below prints, and the
        // loop goes on.
        try
        {
            switch (word[0])
            {
                case "load":
                    Host.LoadScene(word[1]);
                    // Each command that changes the scene calls Host.Frame before it replies.
                    // Show, list and prefs do not.
                    Host.Frame();
                    output.WriteLine("scene " + Host.SceneName);
                    break;
                case "wait":
                    // Invariant culture, so "0.5" parses the same whatever the machine's locale.
                    Host.Wait(double.Parse(word[1], CultureInfo.InvariantCulture));
                    output.WriteLine("waited " + word[1] + " s");
                    break;
                case "click":
                    Click(Find(word[1]), word[2], word.Length > 3 ? word[3] : null);
                    Done(output, line);
                    break;
                case "enter":
                case "exit":
                    // Enter and exit share one path; the flag is true only for enter.
                    Host.Trigger(Find(word[1]), Find(word[2]), word[0] == "enter");
                    Done(output, line);
                    break;
                case "set":
                    Set(Find(word[1]), word[2], word[3]);
                    Done(output, line);
                    break;
                case "show":
                    Show(Find(word[1]), output);
                    break;
                case "list":
                    foreach (var o in Host.Objects)
                        output.WriteLine(o.name + (o.activeInHierarchy ? "" : " (inactive)"));
                    break;
                case "prefs":
                    foreach (var p in PlayerPrefs.Lines()) output.WriteLine(p);
                    break;
                default:
                    output.WriteLine("commands: load SCENE, wait SECONDS, click OBJECT METHOD [ARG], enter TRIGGER OBJECT, exit TRIGGER OBJECT, set OBJECT Component.member VALUE, show OBJECT, list, prefs, quit");
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps a script's exception in TargetInvocationException, so the inner
            // message is the useful one.
            output.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    static void Done(TextWriter output, string line)
    {
        Host.Frame();
        output.WriteLine("done: " + line.Trim());
    }

    /// <summary>
    /// The name is checked before anything runs, so an unknown object leaves the scene untouched.
    /// </summary>
    static GameObject Find(string name) => Host.Find(name) ?? throw new ArgumentException("no object " + name + " in the scene");

    /// <summary>Calls a public method of a component on the object, as a UI button does.</summary>
    static void Click(GameObject go, string method, string arg)
    {
        // Overloads are picked by parameter count alone. No argument means a parameterless method,
        // and one argument means a one-parameter method.
        int count = arg == null ? 0 : 1;
        // Components are tried in GetComponents order. The first one with a match is the only one
        // called.
        foreach (var c in go.GetComponents<Component>())
        {
            var m = c.GetType().GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            if (m == null) continue;
            // The text is converted to the parameter type, e.g. "3" to int or "true" to bool. A
            // type Convert cannot reach throws.
            m.Invoke(c, count == 0 ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
            return;
        }
        throw new ArgumentException("no method " + method + " on " + go.name);
    }

    static void Set(GameObject go, string path, string value)
    {
        // The path is "Component.member". A path with no dot throws, and anything after a second
        // dot is ignored.
        var part = path.Split('.');
        // The component is matched by its simple type name, and the first such component on the
        // object is used.
        var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == part[0]) ?? throw new ArgumentException("no " + part[0] + " on " + go.name);
        var field = c.GetType().GetField(part[1], Members);
        var property = c.GetType().GetProperty(part[1], Members);
        // A field is used before a property of the same name.
        var type = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException("no member " + path);
        object v = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        if (field != null) field.SetValue(c, v);
        else property.SetValue(c, v);
    }

    static void Show(GameObject go, TextWriter output)
    {
        // Three states: active, on itself but under an inactive parent, or switched off itself.
        output.WriteLine(go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent off)" : " inactive") + ", tag " + go.tag);
        foreach (var c in go.GetComponents<Component>())
        {
            var members = c.GetType().GetFields(Members)
                .Select(f => f.Name + "=" + Format(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(Members).Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)))
                .Select(p => p.Name + "=" + Format(p.GetValue(c))));
            output.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
        }
    }

    static string Format(object v)
    {
        // Order matters here. Component comes before UnityEngine.Object so a component prints its
        // object's name, and string comes before IEnumerable since a string is also a sequence of
        // chars.
        switch (v)
        {
            case null: return "null";
            // A destroyed Unity object tests false, so it prints "null" even though the reference
            // is not null.
            case Component c: return c ? c.gameObject.name : "null";
            case UnityEngine.Object o: return o ? o.name : "null";
            case string s: return "\"" + s + "\"";
            // This is recursive, so nested arrays print as nested brackets.
            case IEnumerable items: return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            // Invariant culture, so 1.5f prints "1.5" under any locale.
            case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
            default: return v.ToString();
        }
    }
}
