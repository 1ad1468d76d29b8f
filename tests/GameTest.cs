using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs on its own data folder and server store, with the engine emptied before and after.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string m_Dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(m_Dir, "data"));
        Environment.SetEnvironmentVariable("NCMB_STORE_DIR", Path.Combine(m_Dir, "ncmb"));
        Environment.SetEnvironmentVariable("BUNDLE_DIR", Path.Combine(m_Dir, "bundles"));
        Application.ResetDataPath();
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary> Starts the game at its title, as the player does, and returns the host that drives it. </summary>
    protected Host Launch()
    {
        return Host.Launch(TextWriter.Null);
    }

    /// <summary> Loads a scene through the host (its builder), then runs its first frame. </summary>
    protected Host Open(string _scene)
    {
        var host = Launch();
        if (_scene != "Start") { host.Execute("scene " + _scene); }
        return host;
    }

    /// <summary> Clicks a button as a tap would: only an interactable, active one runs its listeners. </summary>
    protected static void Click(UnityEngine.UI.Button _button)
    {
        _button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
        Engine.Frame();
    }

    /// <summary> Puts a server class's records (a JSON array, ' for ") in the local store. </summary>
    protected void ServerRecords(string _class, string _json)
    {
        Directory.CreateDirectory(Path.Combine(m_Dir, "ncmb"));
        File.WriteAllText(Path.Combine(m_Dir, "ncmb", _class + ".json"), _json.Replace('\'', '"'));
    }

    /// <summary> Puts bundles of the sample store (Bundles/ beside Resources/) in the download cache, as the start-up download leaves them. </summary>
    protected static void Downloaded(params string[] _bundles)
    {
        foreach (var bundle in _bundles)
        {
            Directory.CreateDirectory(Path.Combine(Caching.CachePath, bundle));
            foreach (var file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Resources.RootPath), "Bundles", bundle)))
            {
                File.Copy(file, Path.Combine(Caching.CachePath, bundle, Path.GetFileName(file)));
            }
        }
    }

    /// <summary> What the game printed (Debug.Log) while the action ran. </summary>
    protected static string Logged(Action _action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { _action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(m_Dir)) { Directory.Delete(m_Dir, true); }
    }
}
