// The host's command interpreter: one typed command a line stands for the player's keys, touches
// and clicks, for the physics engine's contact messages, and for looking into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each text line becomes one action on the Engine followed by one result line, or one "error:"
/// line, written to the writer passed to the constructor. The only state kept between lines is that
/// writer. Commands that name objects resolve them through Find, so they share its matching rules.
/// </summary>
public class Commands
{
    /// <summary>
    /// One simulated frame lasts 1/60 s. wait divides by it to get a frame count, and Frames steps
    /// the engine by exactly this much each frame.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    /// <summary>
    /// The invariant culture makes "0.5" parse and print with a dot on every system locale, both
    /// for command arguments and for printed values.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    readonly TextWriter output;

    public Commands(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>
    /// Printed by help, after an unknown command, and at the end of every missing-argument error.
    /// </summary>
    public const string Help =
        "wait S | frames N | key K | swipe X0 Y0 X1 Y1 | click BUTTON | slide SLIDER V | send OBJECT METHOD [ARG]\n" +
        "trigger|untrigger|stay A B | collide|uncollide A B | show OBJECT|CLASS | tree | prefs | seed N | load SCENE | quit";

    /// <summary>Runs one command line; returns false for quit.</summary>
    public bool Run(string line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the empty
        // pieces that runs of spaces would leave. For example, "key   Space" gives two tokens, and
        // a[0] is always the command word.
        string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines, and lines whose first token starts with #, do nothing and keep the loop
        // going. This lets a piped script carry comments.
        if (a.Length == 0 || a[0].StartsWith("#"))
            return true;
        try
        {
            // Only the command word is lowercased. Arguments keep their case because object names
            // and paths are compared exactly.
            return Execute(a[0].ToLowerInvariant(), a);
        }
        catch (Exception e)
        {
            // A failing command becomes one error line and the interpreter carries on. Methods
            // called through reflection wrap their exception in TargetInvocationException, so the
            // inner one's message is shown instead of the wrapper's.
            output.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
            return true;
        }
    }

    /// <summary>
    /// Returns false only for quit. Unknown commands print the help text and still return true.
    /// </summary>
    bool Execute(string cmd, string[] a)
    {
        switch (cmd)
        {
            case "quit":
                output.WriteLine("bye");
                return false;
            case "wait":
                float seconds = Num(a, 1);
                // For example, wait 1 gives 1 / (1/60) = 60 frames, and wait 0.01 gives 0.6, which
                // rounds to 1. Wait 0.005 rounds to 0 and steps nothing, though it still prints
                // its line.
                int n = Mathf.RoundToInt(seconds / FrameTime);
                Frames(n);
                output.WriteLine("waited " + F(seconds) + " s (" + n + " frames)" + Now());
                break;
            case "frames":
                // The count is truncated, not rounded, so frames 2.9 runs 2 frames.
                Frames((int)Num(a, 1));
                output.WriteLine("ran " + (int)Num(a, 1) + " frames" + Now());
                break;
            case "key":
                KeyCode key;
                // The key name is matched case-insensitively against KeyCode, so "space" and
                // "Space" both work.
                if (!Enum.TryParse(Arg(a, 1), true, out key))
                    throw new Exception("unknown key '" + a[1] + "'; keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))));
                // The key is set, then exactly one frame is stepped, so scripts see it during a
                // single Update.
                Engine.PressKey(key);
                Frames(1);
                output.WriteLine("pressed " + key + " for one frame");
                break;
            case "swipe":
                // The four numbers are screen positions: the first pair is where the touch begins,
                // the second where it ends.
                Vector2 from = new Vector2(Num(a, 1), Num(a, 2)), to = new Vector2(Num(a, 3), Num(a, 4));
                // No Moved phase is sent. The only positions scripts see are Began at the start,
                // then Ended at the end one frame later.
                Engine.SetTouches(new Touch { phase = TouchPhase.Began, position = from });
                Frames(1);
                Engine.SetTouches(new Touch { phase = TouchPhase.Ended, position = to });
                Frames(1);
                output.WriteLine("swiped from " + F(from) + " to " + F(to) + " (Began, then Ended the next frame)");
                break;
            case "click":
                GameObject b = Target(a, 1);
                Button button = b.GetComponent<Button>();
                if (button == null)
                    throw new Exception(Path(b) + " has no Button");
                if (!b.activeInHierarchy)
                    throw new Exception(Path(b) + " is inactive: it cannot be clicked");
                // onClick runs straight away with no frame stepped. Effects that wait on later
                // frames or coroutines need a following wait or frames command.
                button.onClick.Invoke();
                output.WriteLine("clicked " + Path(b));
                break;
            case "slide":
                GameObject s = Target(a, 1);
                Slider slider = s.GetComponent<Slider>();
                if (slider == null)
                    throw new Exception(Path(s) + " has no Slider");
                // The printed value is read back from the slider after setting it, so the output
                // shows what the slider actually stored.
                slider.value = Num(a, 2);
                output.WriteLine("set " + Path(s) + " to " + F(slider.value));
                break;
            case "send":
                GameObject t = Target(a, 1);
                // Every token after the method name is joined with single spaces into one
                // argument, which ParseArg then types. For example, "send Car Foo hello   world"
                // sends the string "hello world", and "send Car Foo 3" sends the float 3.
                object arg = a.Length > 3 ? ParseArg(string.Join(" ", a.Skip(3))) : null;
                if (!t.activeInHierarchy)
                    throw new Exception(Path(t) + " is inactive: messages are not sent to inactive objects");
                // The receiver count is what Engine.Message reports. Zero means no script on the
                // object answered to that method name.
                int receivers = Engine.Message(t, Arg(a, 2), arg);
                output.WriteLine("sent " + a[2] + "(" + (arg == null ? "" : Format(arg, 1)) + ") to " + Path(t) + ": " + receivers + " receiver(s)");
                break;
            case "trigger":
            case "untrigger":
            case "stay":
                // The three trigger commands share one path and pass the other object's Collider.
                // The collision commands below pass a Collision instead.
                Contact(a, cmd == "trigger" ? "OnTriggerEnter" : cmd == "untrigger" ? "OnTriggerExit" : "OnTriggerStay", false);
                break;
            case "collide":
            case "uncollide":
                Contact(a, cmd == "collide" ? "OnCollisionEnter" : "OnCollisionExit", true);
                break;
            case "show":
                Show(Arg(a, 1));
                break;
            case "tree":
                // A line for every object: its path, "(inactive parent)" when it is active itself
                // but an ancestor is off, its component types except the leading Transform, and
                // its tag unless that tag is Untagged.
                foreach (GameObject go in Engine.AllObjects)
                    output.WriteLine(Path(go) + (go.activeInHierarchy ? "" : go.activeSelf ? " (inactive parent)" : " (inactive)") +
                        " [" + string.Join(", ", ComponentsOf(go).Skip(1).Select(c => c.GetType().Name)) + "]" + (go.tag != "Untagged" ? " tag " + go.tag : ""));
                break;
            case "prefs":
                Prefs();
                break;
            case "seed":
                // Seeding UnityEngine.Random makes the following random choices repeat from run to
                // run. The number is truncated to an int, so seed 3.7 seeds with 3.
                UnityEngine.Random.InitState((int)Num(a, 1));
                output.WriteLine("random seed " + (int)Num(a, 1));
                break;
            case "load":
                Engine.LoadScene(Arg(a, 1));
                // The name printed is the one Engine.ActiveScene reports after loading, not the
                // argument as typed.
                output.WriteLine("loaded " + Engine.ActiveScene);
                break;
            case "help":
                output.WriteLine(Help);
                break;
            default:
                output.WriteLine("unknown command '" + cmd + "'; commands: " + Help);
                break;
        }
        return true;
    }

    /// <summary>
    /// Runs n frames as fast as they go, except that while a coroutine waits for a WWW request
    /// (a real HTTP request, answered in real time) each frame takes its real 1/60 s, so the
    /// answer can arrive within the simulated wait.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            // Each frame steps first. The sleep of (int)(1000/60) = 16 ms follows only while a web
            // request is pending, so 60 such frames take about 0.96 s of real time. When n is zero
            // or negative, nothing runs.
            Engine.Step(FrameTime);
            if (Engine.WaitingForWeb)
                System.Threading.Thread.Sleep((int)(FrameTime * 1000f));
        }
    }

    string Now()
    {
        // Appended to the wait and frames results, so every time step also reports the scene and
        // whether time is paused or scaled.
        return "; scene " + Engine.ActiveScene + ", time scale " + F(Time.timeScale);
    }

    /// <summary>
    /// Sends a contact message to the scripts of both objects, each with the other's collider
    /// (triggers) or a Collision naming the other (collisions), as the physics engine would.
    /// </summary>
    void Contact(string[] a, string message, bool collision)
    {
        // Both names are resolved before anything is sent, so a bad second name fails without the
        // first object getting a message.
        GameObject first = Target(a, 1), second = Target(a, 2);
        // Both objects pass both checks before any message goes out, so a failed check never
        // leaves a one-sided contact.
        foreach (GameObject go in new[] { first, second })
        {
            if (!go.activeInHierarchy)
                throw new Exception(Path(go) + " is inactive: no contact");
            if (go.GetComponent<Collider>() == null)
                throw new Exception(Path(go) + " has no collider");
        }
        // The first object receives the second's collider, and then the second receives the
        // first's. Where an object has several colliders, GetComponent hands over just one of
        // them.
        int n1 = Engine.Message(first, message, collision ? new Collision(second) : (object)second.GetComponent<Collider>());
        int n2 = Engine.Message(second, message, collision ? new Collision(first) : (object)first.GetComponent<Collider>());
        output.WriteLine(message + ": " + Path(first) + " (" + n1 + " receiver(s)) and " + Path(second) + " (" + n2 + " receiver(s))");
    }

    static object ParseArg(string text)
    {
        // Only the exact lowercase words become booleans, so "True" stays a string. Any number
        // becomes a float; "3" sends 3f and "1e3" sends 1000f. Anything else is sent as the raw
        // string.
        if (text == "true" || text == "false")
            return text == "true";
        float f;
        if (float.TryParse(text, NumberStyles.Float, Inv, out f))
            return f;
        return text;
    }

    static string Arg(string[] a, int i)
    {
        // The index counts tokens with the command word as 0. For example, "click" alone reports
        // missing argument 1 to click.
        if (i >= a.Length)
            throw new Exception("missing argument " + i + " to " + a[0] + "; commands: " + Help);
        return a[i];
    }

    static float Num(string[] a, int i)
    {
        // A token that is not a number throws a FormatException here, and Run turns it into an
        // error line.
        return float.Parse(Arg(a, i), NumberStyles.Float, Inv);
    }

    GameObject Target(string[] a, int i)
    {
        string error;
        // Find's message, either "no object" or the list of ambiguous matches, becomes the
        // exception text.
        GameObject go = Find(Arg(a, i), out error);
        if (go == null)
            throw new Exception(error);
        return go;
    }

    // ---- finding objects ----

    public static string Path(GameObject go)
    {
        Transform parent = go.transform.parent;
        // Names are joined from the root down with "/". For example, a PlayButton under MainMenu
        // under Canvas gives "Canvas/MainMenu/PlayButton".
        return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
    }

    /// <summary>
    /// OBJECT is a path from a root (A/B/C; its last parts are enough) or a name; inactive objects
    /// count. When several match,
    /// the only active one is taken, or NAME[i] picks the i-th match (0-based, creation order).
    /// </summary>
    public static GameObject Find(string spec)
    {
        string error;
        return Find(spec, out error);
    }

    public static GameObject Find(string spec, out string error)
    {
        error = null;
        int index = -1;
        // A trailing bracketed number is split off as an index: "Coin[2]" becomes spec "Coin" with
        // index 2. Brackets holding anything but digits stay part of the name.
        Match m = Regex.Match(spec, @"^(.*)\[(\d+)\]$");
        if (m.Success)
        {
            spec = m.Groups[1].Value;
            index = int.Parse(m.Groups[2].Value, Inv);
        }
        bool byPath = spec.Contains("/");
        // A spec with "/" matches a whole path, or a path ending in "/" plus the spec. So
        // "MainMenu/PlayButton" matches "Canvas/MainMenu/PlayButton" but not
        // "Canvas/XMainMenu/PlayButton". A spec without "/" must equal the object's name.
        List<GameObject> all = Engine.AllObjects.Where(go => byPath ? (Path(go) == spec || Path(go).EndsWith("/" + spec)) : go.name == spec).ToList();
        // The templates under Prefabs stand for Unity's prefab assets: a bare name means a scene object.
        if (!byPath && all.Any(go => !Path(go).StartsWith(Scenes.PrefabsRoot + "/")))
            all = all.Where(go => !Path(go).StartsWith(Scenes.PrefabsRoot + "/")).ToList();
        // A valid index wins whatever the activity of the objects. An index past the end falls
        // through to the "no object" error.
        if (index >= 0 && index < all.Count)
            return all[index];
        if (index < 0 && all.Count == 1)
            return all[0];
        // Only reached with no index and several matches, or with none. A single active match
        // among inactive ones is picked.
        List<GameObject> active = all.Where(go => go.activeInHierarchy).ToList();
        if (index < 0 && active.Count == 1)
            return active[0];
        // The ambiguous message lists each match with its index and marks the active ones, so the
        // command can be retyped as NAME[i].
        error = all.Count == 0 || index >= 0 ? "no object '" + spec + (index >= 0 ? "[" + index + "]" : "") + "'"
            : "'" + spec + "' is ambiguous: " + string.Join(", ", all.Select((go, i) => Path(go) + "[" + i + "]" + (go.activeInHierarchy ? " (active)" : "")));
        return null;
    }

    /// <summary>The object's components, its Transform first.</summary>
    public static List<Component> ComponentsOf(GameObject go)
    {
        return new List<Component>(go.GetComponents<Component>());
    }

    // ---- show ----

    void Show(string spec)
    {
        string error;
        GameObject go = Find(spec, out error);
        if (go == null)
        {
            // A spec that names no object is tried as a public class name, searching the game's
            // assembly before Unity's, so a game class wins over a Unity class of the same name.
            // If neither matches, the object error is thrown.
            Type type = typeof(GameCore).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
                .FirstOrDefault(t => t.Name == spec && t.IsPublic);
            if (type == null)
                throw new Exception(error);
            output.WriteLine("class " + type.Name + " (statics)");
            Members(type, null, "  ");
            return;
        }
        output.WriteLine(Path(go) + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent inactive)" : "inactive") +
            ", tag " + go.tag + ", position " + F(go.transform.position));
        Transform tr = go.transform;
        output.WriteLine("  Transform: localPosition " + F(tr.localPosition) + ", eulerAngles " + F(tr.eulerAngles) +
            ", localScale " + F(tr.localScale) + ", parent " + (tr.parent == null ? "none" : tr.parent.name) + ", children " +
            string.Join(", ", tr.Cast<Transform>().Select(c => c.name)));
        // Skip(1) drops the Transform, which was already printed in the line above.
        foreach (Component c in ComponentsOf(go).Skip(1))
        {
            output.WriteLine("  " + c.GetType().Name);
            Members(c.GetType(), c, "    ");
        }
    }

    /// <summary>Public fields and properties, statics included, of the type and its bases below Unity's base classes.</summary>
    void Members(Type type, object instance, string indent)
    {
        // Statics are always listed, instance members only when there is an instance. DeclaredOnly
        // makes each type in the chain give just its own members while the loop walks down
        // BaseType.
        BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly | (instance != null ? BindingFlags.Instance : 0);
        // The walk stops at the first Unity base type, so inherited members such as name, tag and
        // transform are not dumped for every component.
        for (Type t = type; t != null && !IsBase(t); t = t.BaseType)
        {
            foreach (MemberInfo member in t.GetMembers(flags))
            {
                FieldInfo f = member as FieldInfo;
                PropertyInfo p = member as PropertyInfo;
                // Methods, events and nested types are skipped, and so are properties that are
                // write-only, indexed, or lack a public getter.
                if (f == null && (p == null || !p.CanRead || p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null))
                    continue;
                if (typeof(Delegate).IsAssignableFrom(f != null ? f.FieldType : p.PropertyType))
                    continue;
                bool isStatic = f != null ? f.IsStatic : p.GetGetMethod().IsStatic;
                string value;
                try
                {
                    // A static member is read with a null target, so the same code serves the
                    // class listing, where instance is null.
                    value = Format(f != null ? f.GetValue(isStatic ? null : instance) : p.GetValue(isStatic ? null : instance), 0);
                }
                catch (Exception e)
                {
                    // A getter that throws shows as its exception's type name in parentheses
                    // instead of ending the listing. The inner exception is used because
                    // reflection wraps the getter's own exception.
                    value = "(" + (e.InnerException ?? e).GetType().Name + ")";
                }
                output.WriteLine(indent + (isStatic ? "static " : "") + member.Name + " = " + value);
            }
        }
        // enabled is declared on Behaviour, where the walk stops, so it is added here by hand.
        if (instance is Behaviour)
            output.WriteLine(indent + "enabled = " + ((Behaviour)instance).enabled.ToString().ToLowerInvariant());
    }

    static bool IsBase(Type t)
    {
        return t == typeof(object) || t == typeof(UnityEngine.Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
    }

    /// <summary>A value as text: Unity objects by name, vectors by their numbers, lists by their items, plain objects by their public members (one level).</summary>
    static string Format(object v, int depth)
    {
        // Unity's == treats a destroyed object as null, while "is null" checks the real reference.
        // This tells a true null from a destroyed object that still has a managed reference.
        if (v is UnityEngine.Object && (UnityEngine.Object)v == null)
            return v is null ? "null" : "null (destroyed)";
        if (v == null)
            return "null";
        if (v is string)
            return "\"" + v + "\"";
        if (v is bool)
            return v.ToString().ToLowerInvariant();
        // Doubles are narrowed to float and printed like floats, with at most three decimals.
        if (v is float || v is double)
            return F(Convert.ToSingle(v));
        if (v is Vector3)
            return F((Vector3)v);
        if (v is Vector2)
            return F((Vector2)v);
        if (v is Quaternion)
            return "euler " + F(((Quaternion)v).eulerAngles);
        if (v is Color)
        {
            Color c = (Color)v;
            return "RGBA(" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ", " + F(c.a) + ")";
        }
        if (v is GameObject)
            return ((GameObject)v).name;
        if (v is Component)
            return ((Component)v).name + " (" + v.GetType().Name + ")";
        // Other Unity objects, such as materials and sprites, print as name and type.
        // ScriptableObjects fall through and have their members listed.
        if (v is UnityEngine.Object && !(v is ScriptableObject))
            return ((UnityEngine.Object)v).name + " (" + v.GetType().Name + ")";
        Type type = v.GetType();
        if (type.IsPrimitive || type.IsEnum || v is decimal)
            return Convert.ToString(v, Inv);
        // Strings were handled above, so they are never listed character by character. List items
        // keep the same depth, so nesting lists does not use up expansion levels.
        if (v is IEnumerable)
            return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(x => Format(x, depth))) + "]";
        // Show starts at depth 0 and send at depth 1, and members are formatted at depth + 1. So
        // from Show an object and its member objects are expanded, while deeper ones print with
        // ToString. A type that overrides ToString uses its own text, except a ScriptableObject.
        if (depth > 1 || !IsPlainToString(type.GetMethod("ToString", Type.EmptyTypes).DeclaringType) && !(v is ScriptableObject))
            return v.ToString();
        List<string> parts = new List<string>();
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            parts.Add(f.Name + "=" + Format(f.GetValue(v), depth + 1));
        foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // Properties declared on Unity's base types are left out, as in Members.
            if (p.GetIndexParameters().Length == 0 && p.CanRead && !IsBase(p.DeclaringType))
                parts.Add(p.Name + "=" + Format(p.GetValue(v), depth + 1));
        }
        return type.Name + " {" + string.Join(", ", parts) + "}";
    }

    static bool IsPlainToString(Type declaring)
    {
        return declaring == typeof(object) || declaring == typeof(ValueType);
    }

    static string F(float f)
    {
        // At most three decimals, with trailing zeros dropped: 1.5f prints "1.5", 2f prints "2",
        // and 0.12345f prints "0.123".
        return f.ToString("0.###", Inv);
    }

    static string F(Vector3 v)
    {
        return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
    }

    static string F(Vector2 v)
    {
        return "(" + F(v.x) + ", " + F(v.y) + ")";
    }

    // ---- prefs ----

    /// <summary>Prints the PlayerPrefs file (what Save last wrote), key by key.</summary>
    void Prefs()
    {
        // The environment variable chooses the file. A relative path is resolved against the
        // current directory, as the full path printed below shows.
        string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";
        if (!File.Exists(path))
        {
            output.WriteLine("no PlayerPrefs saved yet (" + System.IO.Path.GetFullPath(path) + ")");
            return;
        }
        output.WriteLine("PlayerPrefs in " + System.IO.Path.GetFullPath(path) + ":");
        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
        {
            List<string> lines = new List<string>();
            // The root is read as an object of kinds, each an object of key–value pairs. Values
            // print as their raw JSON text.
            foreach (JsonProperty kind in doc.RootElement.EnumerateObject())
            {
                foreach (JsonProperty entry in kind.Value.EnumerateObject())
                    lines.Add("  " + entry.Name + " = " + entry.Value.GetRawText() + " (" + kind.Name.TrimEnd('s') + ")");
            }
            // Sorting by the whole line with ordinal comparison orders the entries by key across
            // all kinds. The output is then the same whatever order the file lists them in.
            lines.Sort(StringComparer.Ordinal);
            foreach (string l in lines)
                output.WriteLine(l);
        }
    }
}
