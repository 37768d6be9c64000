// The game's start. With no Unity engine here, this program plays the engine's part: it registers
// the build's scenes (Scenes.cs), runs frames, and reads one command a line from standard input
// (see README.md): wait, press, touch, click, pointer, event, move, show, prefs, quit. Commands
// that act over time (wait, press, move) run frames.
// PlayerPrefs are kept in PlayerPrefs.json in the working directory.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main()
    {
        // This is set before any scene is registered or loaded, so every PlayerPrefs read and
        // write uses this file, the first scene's included.
        PlayerPrefs.FilePath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json");
        Scenes.Register();
        EngineHost.LoadFirstScene(0);
        string line;
        // QuitRequested is tested before reading, so no line is read after a quit. End of input
        // also ends the run.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are neither echoed nor run.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Game code reached through reflection throws inside a TargetInvocationException, so
            // the inner exception's message is the one that names the real cause. A failing
            // command is reported and the loop goes on.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        EngineHost.Shutdown();
        return 0;
    }

    static void Run(string[] w)
    {
        // The line is non-empty after trimming, so w[0] always exists. A missing argument throws
        // IndexOutOfRangeException, which Main reports as an error.
        switch (w[0])
        {
            case "wait": EngineHost.Run(Number(w[1])); break;
            // One frame runs after the press, so the game sees it within this command.
            case "press": EngineHost.PressButton(w[1]); EngineHost.Frame(); break;
            case "touch": EngineHost.SetTouchCount(int.Parse(w[1])); break;
            case "click": Click(Find(w[1]), w[2], w.Length > 3 ? w[3] : null); break;
            case "pointer": Pointer(w[1], Find(w[2])); break;
            case "event": Event(w[1], w.Skip(2).ToArray()); break;
            case "move": Move(Number(w[1])); break;
            case "show": Show(); break;
            case "prefs": foreach (var e in PlayerPrefs.Entries) Console.WriteLine(e.Key + " = " + Format(e.Value)); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    /// <summary>
    /// Invariant culture: "0.5" parses the same on any machine.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        // The search is depth-first over the roots in order, and the first active match wins. With
        // two objects of one name, the earlier one in the tree is chosen. An object under an
        // inactive parent is never found.
        return EngineHost.RootObjects().SelectMany(Tree).FirstOrDefault(go => go.name == name && go.activeInHierarchy)
            ?? throw new ArgumentException("no active object named " + name);
    }

    static System.Collections.Generic.IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (GameObject child in Tree(go.transform.GetChild(i).gameObject)) yield return child;
    }

    // A button press: the method runs on the button's object or the nearest parent that has it.
    static void Click(GameObject target, string method, string arg)
    {
        var button = target.GetComponent<Button>();
        // A disabled or non-interactable Button takes the click and nothing runs. An object
        // without a Button goes straight to the method search.
        if (button != null && (!button.interactable || !button.enabled))
        {
            Console.WriteLine(target.name + " does not respond");
            return;
        }
        // This walks from the target up to its root. It invokes the first component that has a
        // public instance method of that name taking zero parameters (no argument) or one (an
        // argument), and no other.
        for (Transform t = target.transform; t != null; t = t.parent)
            foreach (MonoBehaviour c in t.gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                if (m == null) continue;
                // Only one word is parsed here, so the method's parameter must be a type that
                // takes a single word.
                m.Invoke(c, arg == null ? null : new[] { Parse(new[] { arg }, m.GetParameters()[0].ParameterType, out _) });
                return;
            }
        Console.WriteLine("no " + method + " on " + target.name);
    }

    static void Pointer(string kind, GameObject target)
    {
        // Handlers are called on the target's own components only, never on its parents. An
        // unknown kind calls nothing.
        var data = new PointerEventData();
        foreach (Component c in target.GetComponents<Component>())
        {
            if (kind == "down" && c is IPointerDownHandler down) down.OnPointerDown(data);
            if (kind == "up" && c is IPointerUpHandler up) up.OnPointerUp(data);
            if (kind == "exit" && c is IPointerExitHandler exit) exit.OnPointerExit(data);
        }
    }

    // An EventManager call, as the missing player code makes it. The purchase events are the
    // store's answer to a paid purchase, which no command may give.
    static void Event(string name, string[] args)
    {
        if (name == "OnDisableAds" || name == "OnUnlockAllLevels") throw new ArgumentException(name + " comes only from the store after a paid purchase");
        MethodInfo m = typeof(EventManager).GetMethod(name, BindingFlags.Public | BindingFlags.Static)
            ?? throw new ArgumentException("no event " + name);
        var values = new object[m.GetParameters().Length];
        int next = 0;
        // Each parameter takes as many words as its type needs, in order. For (Vector3, int), the
        // words "1 2 3 4" give Vector3(1, 2, 3) and 4. Words left over are ignored, and too few
        // throw.
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = Parse(args.Skip(next).ToArray(), m.GetParameters()[i].ParameterType, out int used);
            next += used;
        }
        m.Invoke(null, values);
    }

    /// <summary>
    /// used is 1 for every single-word type, 3 for a Vector3 and 4 for a Color. Event advances by
    /// it to reach the next parameter's words.
    /// </summary>
    static object Parse(string[] words, Type type, out int used)
    {
        used = 1;
        if (type == typeof(int)) return int.Parse(words[0]);
        if (type == typeof(float)) return Number(words[0]);
        if (type == typeof(bool)) return bool.Parse(words[0]);
        if (type == typeof(string)) return words[0];
        if (type == typeof(GameObject)) return Find(words[0]);
        if (type.IsEnum) return Enum.Parse(type, words[0]);
        if (type == typeof(Vector3)) { used = 3; return new Vector3(Number(words[0]), Number(words[1]), Number(words[2])); }
        if (type == typeof(Color)) { used = 4; return new Color(Number(words[0]), Number(words[1]), Number(words[2]), Number(words[3])); }
        throw new ArgumentException("cannot pass a " + type.Name);
    }

    static void Move(float x)
    {
        // Only x changes; y and z stay. One frame then runs so the game sees the new position.
        // With no object tagged Player this throws, and the command reports an error.
        Transform player = GameObject.FindWithTag("Player").transform;
        player.position = new Vector3(x, player.position.y, player.position.z);
        EngineHost.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (GameObject root in EngineHost.RootObjects()) Print(root, 1);
    }

    static void Print(GameObject go, int depth)
    {
        // This tests activeSelf, so an inactive object and its whole subtree are left out of the
        // listing.
        if (!go.activeSelf) return;
        Console.WriteLine(new string(' ', depth * 2) + go.name + Describe(go));
        for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1);
    }

    // What an object shows: texts, images, controls, sound, 3D text and effects, and where the
    // player and the animated or placed things are.
    static string Describe(GameObject go)
    {
        var s = new StringBuilder();
        foreach (Component c in go.GetComponents<Component>())
        {
            // Only a Behaviour can be switched off. A Renderer reports its own state as shown or
            // hidden below.
            string off = c is Behaviour b && !b.enabled ? " (off)" : "";
            switch (c)
            {
                case Text t: s.Append(" text=\"" + t.text + "\"" + Tint(t.color) + (t.font != null ? " font=" + t.font.name : "") + off); break;
                case Image i: s.Append(" image=" + (i.sprite != null ? i.sprite.name : "none") + Tint(i.color) + off); break;
                case Scrollbar bar: s.Append(Format(" bar size={0:F2} value={1:F2}", bar.size, bar.value)); break;
                case Button button: s.Append(button.interactable ? "" : " not-interactable"); s.Append(off); break;
                case AudioSource a:
                    s.Append(" sound=" + (a.clip != null ? a.clip.name : "none") + (a.isPlaying ? " playing" : a.isPaused ? " paused" : " stopped")
                        + Format(" vol={0:F2} pitch={1:F2}", a.volume, a.pitch) + off);
                    break;
                case TextMesh mesh: s.Append(" text3d=\"" + mesh.text + "\"" + Tint(mesh.color)); break;
                case Renderer r: s.Append(r.enabled ? " shown" : " hidden"); break;
                case Camera cam: s.Append(Format(" camera fov={0:F1} rotation={1}", cam.fieldOfView, go.transform.localRotation.eulerAngles)); break;
                case Light l: s.Append(Format(" light={0:F2}", l.intensity)); break;
                case ParticleSystem p: s.Append(p.isPlaying ? " particles playing" : " particles idle"); break;
                case InputManager input: s.Append(" input=" + (input.input ? "on" : "off")); break;
            }
        }
        if (go.tag == "Player" || go.GetComponent<Renderer>() != null || go.GetComponent<IVisualizable>() != null
            || go.GetComponent<PlatformMove>() != null)
            s.Append(" at " + go.transform.position);
        if (go.GetComponent<RotateObject>() != null) s.Append(" rotation=" + go.transform.rotation.eulerAngles);
        if (go.GetComponent<IAnimatedUI>() != null)
            s.Append(" pos=" + go.transform.localPosition + " scale=" + go.transform.localScale + " rotation=" + go.transform.rotation.eulerAngles);
        return s.ToString();
    }

    static string Tint(Color c)
    {
        // Exact white at full alpha is left out, so only tints appear.
        return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " color=" + c;
    }

    /// <summary>
    /// Invariant culture makes numbers print with a dot on any machine, so the output reads the
    /// same everywhere.
    /// </summary>
    static string Format(string format, params object[] args) { return string.Format(CultureInfo.InvariantCulture, format, args); }

    static string Format(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
}
