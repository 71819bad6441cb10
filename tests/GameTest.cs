using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new start of the program would: its own PlayerPrefs file, the scripts'
/// static fields back at their first values, a seeded Random and the host's scenes registered.
/// What the scripts print (Debug.Log, sounds, ads, analytics) is collected in Log.
/// </summary>
public abstract class GameTest : IDisposable
{
    static Dictionary<FieldInfo, object> firstStatics;
    static readonly TextWriter console = Console.Out;

    protected readonly StringWriter Log = new StringWriter();
    protected readonly Commands Host;

    protected GameTest()
    {
        if (firstStatics == null)
            firstStatics = Statics().ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> pair in firstStatics)
            pair.Key.SetValue(null, pair.Value);

        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
        Environment.SetEnvironmentVariable("http_proxy", null);
        DarkTonic.MasterAudio.MasterAudio.BusVolumes.Clear();
        DarkTonic.MasterAudio.MasterAudio.GroupVolumes.Clear();
        Console.SetOut(Log);
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Application.dataPath = Path.Combine(Program.FindRepo(AppContext.BaseDirectory), "src");
        Scenes.Register();
        Host = new Commands(Log);
    }

    /// <summary>
    /// The mutable statics of the game's scripts and of the outside code they keep state in.
    /// </summary>
    static IEnumerable<FieldInfo> Statics()
    {
        foreach (Assembly assembly in new[] { typeof(GameCore).Assembly, typeof(DarkTonic.MasterAudio.MasterAudio).Assembly })
        {
            foreach (Type type in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                if (assembly == typeof(Engine).Assembly && type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                        yield return field;
                }
            }
        }
    }

    /// <summary>Runs host commands, one a line, as a player types them.</summary>
    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
            Host.Run(line);
    }

    /// <summary>GamePlay loaded and its menu ready for Play (Play is ignored for 1 s).</summary>
    protected void LoadGamePlay()
    {
        Engine.LoadScene("GamePlay");
        Run("wait 1.2");
    }

    /// <summary>Play pressed and the jump into the car done: the run is under way.</summary>
    protected void StartRun()
    {
        LoadGamePlay();
        Run("click PlayButton", "wait 4");
    }

    protected static GameObject Find(string spec)
    {
        return Commands.Find(spec);
    }

    protected static T Get<T>(string spec) where T : Component
    {
        return Commands.Find(spec).GetComponent<T>();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Error:", Log.ToString());
    }
}
