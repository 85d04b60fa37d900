using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new device: its own data folder, the example's scenes, the scripts' statics as a
/// launch leaves them, the ad settings server on 127.0.0.1 and the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    protected string StoredSettings => Data + "/" + AdInitializer.GetbundleIdentifier() + ".xml";

    // The scripts' static fields as a new process holds them.
    static readonly Dictionary<FieldInfo, object> FirstValues = typeof(AdInitializer).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected GameTest() { Launch(); }

    public void Dispose() { Directory.Delete(Data, true); }

    /// <summary>Starts the app again on the same device.</summary>
    protected void Launch()
    {
        foreach (var field in FirstValues) field.Key.SetValue(null, field.Value);
        Host.Reset(Data);
        Program.RegisterScenes();
        AdvertisementHandler.AdSettingsServerURL = "http://127.0.0.1:9/advertisement_settings/";
        Console.SetOut(Output);
    }

    protected static void Load(string scene) { Host.Load(scene); Host.Settle(); }

    /// <summary>Opens a scene after the main menu, which starts the ads, as the game does.</summary>
    protected static void Open(string scene) { Load("MainMenu"); Load(scene); }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected int Count(string line) { return Output.ToString().Split(Environment.NewLine).Count(l => l == line); }

    protected static string Event(string name, string type, int skip = 0)
    {
        return "<Advertisement Name=\"" + name + "\"><SkipCount>" + skip + "</SkipCount><AdvertisementType Name=\"" + type + "\"><Percentage>100</Percentage></AdvertisementType></Advertisement>";
    }

    protected static string Settings(string events, params string[] failureStack)
    {
        return "<Settings>" + events + "<FailureStack>" + string.Concat(failureStack.Select(t => "<AdvertisementType Name=\"" + t + "\"/>")) + "</FailureStack></Settings>";
    }
}
