using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part of a run: it reads commands, loads scenes, runs frames, moves the pointer and
/// calls the methods that buttons and animation events would call.
/// </summary>
public class Host
{
    readonly TextWriter m_Out;

    public Host(TextWriter _out)
    {
        m_Out = _out;
    }

    /// <summary> Registers the scenes and loads the first one, as the player does at launch. </summary>
    public static Host Launch(TextWriter _out)
    {
        Scenes.Register();
        var host = new Host(_out);
        host.Execute("scene Start");
        return host;
    }

    public void Run(TextReader _in)
    {
        string line;
        while ((line = _in.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) { continue; }
            if (line == "quit") { break; }
            m_Out.WriteLine("> " + line);
            try { Execute(line); }
            catch (Exception e) { m_Out.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        Engine.Quit();
    }

    public void Execute(string _line)
    {
        var args = _line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var rest = args.Skip(1).ToArray();
        switch (args[0])
        {
            case "static":
                m_Out.WriteLine(CallStatic(rest[0], rest[1], rest.Skip(2).ToArray()) ?? "(done)");
                break;
            case "scene":
                SceneManager.LoadScene(rest[0]);
                Engine.Frame();
                Engine.Frame();
                break;
            case "tick":
                Engine.Tick(rest.Length > 0 ? F(rest[0]) : Engine.FrameSeconds);
                break;
            case "call":
                var result = Call(rest[0], rest[1], rest.Skip(2).ToArray());
                var list = result as System.Collections.IEnumerable;
                if (result != null) { m_Out.WriteLine(list != null && !(result is string) ? string.Join(", ", list.Cast<object>()) : result); }
                break;
            case "tap":
                Input.Press(new Vector2(F(rest[0]), F(rest[1])));
                Engine.Frame();
                Input.Release();
                Engine.Frame();
                break;
            case "drag":
                Drag(new Vector2(F(rest[0]), F(rest[1])), new Vector2(F(rest[2]), F(rest[3])), rest.Length > 4 ? F(rest[4]) : 0.5f);
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest[0]));
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "press":
                Press(string.Join(" ", rest));
                break;
            case "find":
                Find(string.Join(" ", rest));
                break;
            case "field":
                m_Out.WriteLine(rest[1] + " = " + JsonConvert.SerializeObject(Build.Get(Live(rest[0]), rest[1]), AssetFiles.Settings));
                break;
            case "set":
                var owner = Live(rest[0]);
                var field = owner.GetType().GetField(rest[1]);
                field.SetValue(owner, Convert(string.Join(" ", rest.Skip(2)), field.FieldType));
                break;
            default:
                throw new ArgumentException("unknown command " + args[0]);
        }
    }

    static float F(string _s)
    {
        return float.Parse(_s, CultureInfo.InvariantCulture);
    }

    /// <summary> Presses at one point, moves to another over the given seconds, and lifts. </summary>
    public static void Drag(Vector2 _from, Vector2 _to, float _seconds)
    {
        Input.Press(_from);
        Engine.Frame();
        int frames = Math.Max(1, (int)(_seconds / Engine.FrameSeconds));
        for (int i = 1; i <= frames; i++)
        {
            Input.Move(Vector2.Lerp(_from, _to, (float)i / frames));
            Engine.Frame();
        }
        Input.Release();
        Engine.Frame();
    }

    /// <summary>
    /// Calls a method (a private one too) on the live component of that type (an active one first),
    /// as a button's or an animation's event does; arguments are converted to the parameters' types.
    /// </summary>
    public static object Call(string _type, string _method, params string[] _args)
    {
        var target = Live(_type);
        return Invoke(target.GetType(), target, _method, _args);
    }

    /// <summary> Calls the method of that name whose parameters the arguments fit (public static when there is no target), then runs a frame. </summary>
    static object Invoke(Type _type, object _target, string _method, string[] _args)
    {
        var method = _type.GetMethods(BindingFlags.Public | (_target == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.NonPublic))
                          .Where(m => m.Name == _method && m.GetParameters().Length == _args.Length)
                          .OrderBy(m => Fits(m, _args) ? 0 : 1).FirstOrDefault();
        if (method == null) { throw new ArgumentException("no method " + _type.Name + "." + _method + " with " + _args.Length + " arguments"); }
        var values = method.GetParameters().Select((p, i) => Convert(_args[i], p.ParameterType)).ToArray();
        var result = method.Invoke(_target, values);
        Engine.Frame();
        return result;
    }

    static Type TypeOf(string _type)
    {
        var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(_type)).FirstOrDefault(t => t != null);
        if (type == null) { throw new ArgumentException("no type " + _type); }
        return type;
    }

    /// <summary>
    /// The live component of that type (an active one first); a core that makes itself when first
    /// used (a static Instance) is made so, as the game's first call to it would.
    /// </summary>
    static Component Live(string _type)
    {
        var type = TypeOf(_type);
        var target = Engine.LiveObjects().OrderBy(g => g.activeInHierarchy ? 0 : 1)
                           .Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        var instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        if (target == null && instance != null) { target = instance.GetValue(null) as Component; }
        if (target == null) { throw new ArgumentException("no live " + _type); }
        return target;
    }

    /// <summary> Whether every argument converts to its parameter's type (picks among overloads). </summary>
    static bool Fits(MethodInfo _method, string[] _args)
    {
        try { _method.GetParameters().Select((p, i) => Convert(_args[i], p.ParameterType)).ToList(); return true; }
        catch (Exception) { return false; }
    }

    static object Convert(string _s, Type _type)
    {
        if (_type.IsEnum) { return Enum.Parse(_type, _s); }
        if (_type == typeof(byte[])) { return System.Convert.FromBase64String(_s); }
        if (_type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>)) { return List(_s, _type); }
        return System.Convert.ChangeType(_s, _type, CultureInfo.InvariantCulture);
    }

    /// <summary> A list argument: items split by commas, each item's constructor arguments by colons (NA001:100,NA009:5). </summary>
    static object List(string _s, Type _type)
    {
        var list = (System.Collections.IList)Activator.CreateInstance(_type);
        foreach (var item in _s.Split(','))
        {
            var values = item.Split(':');
            var ctor = _type.GetGenericArguments()[0].GetConstructors().First(c => c.GetParameters().Length == values.Length);
            list.Add(ctor.Invoke(ctor.GetParameters().Select((p, i) => Convert(values[i], p.ParameterType)).ToArray()));
        }
        return list;
    }

    /// <summary> Prints the scene, the texts that are shown, the music playing and the open pop-ups. </summary>
    public void Show()
    {
        m_Out.WriteLine("scene: " + SceneManager.GetActiveScene().name + "  time: " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (var line in Texts()) { m_Out.WriteLine("  " + line); }
        foreach (var source in Engine.LiveObjects().SelectMany(g => g.GetComponents<AudioSource>()).Where(s => s.isPlaying && s.loop))
        {
            m_Out.WriteLine("  music: " + source.clip.name);
        }
        foreach (var source in Engine.LiveObjects().SelectMany(g => g.GetComponents<AudioSource>()).Where(s => !s.loop && s.Played.Count > 0))
        {
            m_Out.WriteLine("  sound: " + string.Join(", ", source.Played));
            source.Played.Clear();
        }
        foreach (var root in Engine.LiveObjects().Where(g => g.transform.parent == null && g.activeInHierarchy))
        {
            var sprites = root.GetComponentsInChildren<SpriteRenderer>().Where(r => r.sprite != null && r.enabled).Select(r => r.sprite.name).Take(8).ToList();
            if (sprites.Count > 0) { m_Out.WriteLine("  " + root.name + ": " + string.Join(", ", sprites)); }
        }
        foreach (var anim in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Animator>()))
        {
            var on = anim.Parameters.Where(p => true.Equals(p.Value)).Select(p => p.Key).ToList();
            if (on.Count > 0) { m_Out.WriteLine("  " + PathOf(anim.transform) + ": " + string.Join(", ", on)); }
        }
        foreach (var body in Engine.LiveObjects().Where(g => g.activeInHierarchy && g.GetComponent<SpriteRenderer>() != null && g.GetComponent<Collider2D>() != null))
        {
            var screen = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(body.transform.position);
            if (screen.x >= 0f && screen.x <= Screen.width && screen.y >= 0f && screen.y <= Screen.height)
            {
                m_Out.WriteLine("  " + body.name + " (" + body.GetComponent<SpriteRenderer>().sprite?.name + ") at screen " + (int)screen.x + " " + (int)screen.y);
            }
        }
    }

    /// <summary>
    /// Clicks the shown button named so or carrying that text (one that can be clicked first, then
    /// in screen order), as a person taps what they read.
    /// </summary>
    public static void Press(string _label)
    {
        var button = Shown().SelectMany(g => g.GetComponents<UnityEngine.UI.Button>())
                            .Where(b => b.name == _label || b.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == _label))
                            .OrderBy(b => b.interactable ? 0 : 1).FirstOrDefault();
        if (button == null) { throw new ArgumentException("no button " + _label); }
        button.OnPointerClick(null);
        Engine.Frame();
    }

    /// <summary> The shown objects in screen order: each root, then its children in sibling order. </summary>
    static IEnumerable<GameObject> Shown()
    {
        return Engine.LiveObjects().Where(g => g.transform.parent == null).SelectMany(Tree).Where(g => g != null && g.activeInHierarchy);
    }

    static IEnumerable<GameObject> Tree(GameObject _go)
    {
        return new[] { _go }.Concat(_go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
    }

    /// <summary> Prints each live object of that name: its path, whether it is shown, its screen point and its image's sprite. </summary>
    void Find(string _name)
    {
        foreach (var go in Engine.LiveObjects().Where(g => g.name == _name))
        {
            var image = go.GetComponent<UnityEngine.UI.Image>();
            m_Out.WriteLine("  " + PathOf(go.transform) + (go.activeInHierarchy ? ": shown" : ": hidden") + " at " + (int)go.transform.position.x + " " + (int)go.transform.position.y
                            + (image != null && image.sprite != null ? " sprite " + image.sprite.name : ""));
        }
    }

    /// <summary> "path: text" of every text shown on screen, in screen order. </summary>
    public static List<string> Texts()
    {
        var lines = new List<string>();
        foreach (var go in Shown())
        {
            var text = go.GetComponent<UnityEngine.UI.Text>();
            var tmp = go.GetComponent<TMPro.TextMeshProUGUI>();
            var value = text != null && text.enabled ? text.text : tmp != null && tmp.enabled ? tmp.text : null;
            if (!string.IsNullOrEmpty(value)) { lines.Add(PathOf(go.transform) + ": " + value.Replace("\n", " / ")); }
        }
        return lines;
    }

    public static string PathOf(Transform _t)
    {
        return _t.parent == null ? _t.name : PathOf(_t.parent) + "/" + _t.name;
    }

    /// <summary>
    /// Calls a public static method of a class that no object holds (e.g. AESCryption); byte arrays
    /// go in and come out as base64.
    /// </summary>
    public static object CallStatic(string _type, string _method, params string[] _args)
    {
        var result = Invoke(TypeOf(_type), null, _method, _args);
        return result is byte[] ? System.Convert.ToBase64String((byte[])result) : result;
    }
}
