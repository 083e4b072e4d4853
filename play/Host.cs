// The host's part: keys held for frames, clicks (a UI button or an animation event calling a
// script's public method) and the status line read off the game's objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The running story scene (a builder's Story parameter) and the object the last build returned ($).</summary>
    public static Story story;
    static object built;

    /// <summary>Holds the keys ("S+Right") for that many frames, then releases them.</summary>
    public static void Keys(string keys, int frames = 1)
    {
        KeyCode[] codes = keys.Split('+').Select(Key).ToArray();
        foreach (KeyCode k in codes) Input.Press(k);
        Engine.Step(frames);
        foreach (KeyCode k in codes) Input.Release(k);
    }

    static KeyCode Key(string name) =>
        Enum.TryParse(name + "Arrow", true, out KeyCode arrow) ? arrow : Enum.Parse<KeyCode>(name, true);

    /// <summary>The first live behaviour of that class.</summary>
    public static MonoBehaviour Live(string type) =>
        Engine.Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.GetType().Name == type);

    /// <summary>The live behaviour that "Class.member" names, and the member's name.</summary>
    static (MonoBehaviour, string) Target(string target)
    {
        string[] parts = target.Split('.');
        return (Live(parts[0]) ?? throw new ArgumentException($"no live {parts[0]}"), parts[1]);
    }

    /// <summary>Calls "Class.Method" with its arguments on the live behaviour of that class.</summary>
    public static void Click(string target, params string[] args)
    {
        var (b, method) = Target(target);
        MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .First(x => x.Name == method && x.GetParameters().Count(p => !p.IsOptional) <= args.Length);
        object[] values = m.GetParameters().Select((p, i) => i < args.Length
            ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        m.Invoke(b, values);
    }

    /// <summary>Calls the builder Scene.Name (a generic one takes the class name first) with the typed arguments; "$" is the last build's object.</summary>
    public static object Build(string name, params string[] args)
    {
        MethodInfo m = typeof(Scene).GetMethods(BindingFlags.Static | BindingFlags.Public).FirstOrDefault(x => x.Name == name)
            ?? throw new ArgumentException($"no builder {name}");
        if (m.IsGenericMethodDefinition)
            m = m.MakeGenericMethod(typeof(PlayerStats).Assembly.GetType(args[0]) ?? throw new ArgumentException($"no class {args[0]}"));
        var typed = new Queue<string>(m.IsGenericMethod ? args.Skip(1) : args);
        object[] values = m.GetParameters().Select(p => p.ParameterType == typeof(Story) ? story
            : p.IsDefined(typeof(ParamArrayAttribute)) ? Rest(typed, p.ParameterType.GetElementType())
            : typed.Count == 0 ? (p.IsOptional ? p.DefaultValue : throw new ArgumentException($"{name} needs {p.Name}"))
            : Value(typed.Dequeue(), p.ParameterType)).ToArray();
        return built = m.Invoke(null, values);
    }

    /// <summary>The remaining words, typed, as the array a last params parameter takes.</summary>
    static Array Rest(Queue<string> words, Type type)
    {
        Array rest = Array.CreateInstance(type, words.Count);
        for (int i = 0; i < rest.Length; i++) rest.SetValue(Value(words.Dequeue(), type), i);
        return rest;
    }

    /// <summary>Sets a public field of the live behaviour of that class ("Class.field"), as the Inspector would.</summary>
    public static void Set(string target, string value)
    {
        var (b, field) = Target(target);
        FieldInfo f = b.GetType().GetField(field) ?? throw new ArgumentException($"no field {target}");
        f.SetValue(b, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
    }

    static object Value(string word, Type type)
    {
        if (word != "$") return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
        if (built is Component c && type == typeof(GameObject)) return c.gameObject;
        if (built is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
        return built;
    }

    /// <summary>The screen: a line for each live object whose name holds the text, with its tag, position, the text or fill it shows and the LP each of its scripts holds.</summary>
    public static string Look(string text = "") => string.Concat(Engine.Live().Where(g => g.name.Contains(text)).Select(Line));

    static string Line(GameObject g)
    {
        string line = $"{g.name} [{g.tag}] {g.transform.position}";
        if (g.GetComponent<Text>() is Text t) line += $" \"{t.text}\"";
        foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            if (b.GetType().GetField("LP") is FieldInfo lp && lp.FieldType == typeof(float))
                line += string.Format(CultureInfo.InvariantCulture, " {0} LP {1}", b.GetType().Name, lp.GetValue(b));
        if (g.GetComponent<Image>() is Image i) line += string.Format(CultureInfo.InvariantCulture, " fill {0:0.00}", i.fillAmount);
        return line + "\n";
    }

    /// <summary>Runs one typed command: keys [frames], "click Class.Method [arg]" or "build Name [args]" (then one frame), "set Class.field value" (no frame), "wait N" or "look [text]" (returns the screen).</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        if (words[0] == "look") return Look(words.Length > 1 ? words[1] : "");
        if (words[0] == "click")
        {
            Click(words[1], words.Skip(2).ToArray());
            Engine.Step();
        }
        else if (words[0] == "build")
        {
            Build(words[1], words.Skip(2).ToArray());
            Engine.Step();
        }
        else if (words[0] == "set") Set(words[1], words[2]);
        else if (words[0] == "wait") Engine.Step(int.Parse(words[1]));
        else Keys(words[0], words.Length > 1 ? int.Parse(words[1]) : 1);
        return null;
    }

    public static string Status()
    {
        PlayerStats p = PlayerStats.Instance;
        string player = p == null ? "no player" : string.Format(CultureInfo.InvariantCulture,
            "pos {0} vel {13} LP {1}/{2} st {3}/{4} ATK {5} DEF {6} doriki {7} money {8} bounty {9} faccion {10} estilo {11} akumaNoMi {12}",
            p.transform.position, p.LP, p.TotalLP, p.stamina, p.totalStamina, p.ATK, p.DEF, p.doriki, p.money, p.bounty,
            p.faccion, p.estiloDePelea, p.akumaNoMi, PlayerMove.Instance.rB2D.velocity);
        return $"frame {Engine.Frame} {player} scene {SceneManager.lastLoaded ?? "-"}";
    }
}
