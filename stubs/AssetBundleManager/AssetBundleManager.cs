// Stand-in for the AssetBundleManager package (downloads asset bundles from a server and loads
// assets out of them). The server is a local bundle store: the folder that the environment
// variable BUNDLE_DIR names, else "Bundles" beside the Resources/ folder. Each bundle is a
// subfolder holding assets in the same form as Resources/ (JSON data assets with "m_Script",
// placeholder files for sprites and audio). The manifest is the list of the store's subfolders.
// Downloading copies a bundle's folder into the data folder's bundle cache
// (Caching.CachePath = persistentDataPath/bundles/NAME), one file per frame, reporting
// (progress of the bundle 0..1, bundle index, complete, error) to the callback; when every bundle is
// in, it reports (1, count, true, null). An error (store or bundle missing, copy failure) is
// reported once with the index of the failing bundle, and the download stops there.
// A downloaded bundle is marked in PlayerPrefs ("assetbundlecache_" + NAME = 1), as the game
// expects when it leaves cached bundles out of the download size it asks about.
// GetAllAssetBundleName lists the downloaded bundles; GetAsset loads from the downloaded copy.
// The base URL and version given to Initialize are only logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class AssetBundleManager
{
    static readonly Dictionary<string, UnityEngine.Object> s_Loaded = new Dictionary<string, UnityEngine.Object>();
    static string[] s_Requested;
    /// <summary> The PlayerPrefs key prefix that marks a bundle as downloaded (the game checks it before asking to download). </summary>
    const string CachedKey = "assetbundlecache_";

    /// <summary> The bundle store that stands in for the server. </summary>
    public static string StorePath
    {
        get
        {
            var dir = Environment.GetEnvironmentVariable("BUNDLE_DIR");
            if (!string.IsNullOrEmpty(dir)) { return dir; }
            var resources = Resources.RootPath.TrimEnd('/', '\\');
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(resources)), "Bundles");
        }
    }

    public static void Initialize(string baseURL, int version)
    {
        Debug.Log("[AssetBundleManager] Initialize " + baseURL + " (version " + version + "), store " + StorePath);
    }

    /// <summary> Forgets the assets loaded from bundles (the downloaded copies stay). </summary>
    public static void Unload()
    {
        s_Loaded.Clear();
    }

    /// <summary> Fetches the manifest, and remembers the bundles to download by StartDownloadAssetBundle. </summary>
    public static void StartDownloadAssetBundleManifest(string[] bundleNames, Action<float, int, bool, string> callback)
    {
        s_Requested = bundleNames == null ? new string[0] : bundleNames.ToArray();
        Runner.Instance.StartCoroutine(DownloadManifest(callback));
    }

    public static void StartDownloadAssetBundle(Action<float, int, bool, string> callback)
    {
        if (s_Requested == null)
        {
            Report(callback, 0f, 0, false, "The manifest has not been downloaded.");
            return;
        }
        DownloadAssetBundle(s_Requested, callback);
    }

    public static void DownloadAssetBundle(string[] bundleNames, Action<float, int, bool, string> callback)
    {
        Runner.Instance.StartCoroutine(Download(bundleNames == null ? new string[0] : bundleNames.ToArray(), callback));
    }

    /// <summary> The downloaded bundles, in name order. </summary>
    public static string[] GetAllAssetBundleName()
    {
        var cache = Caching.CachePath;
        if (!Directory.Exists(cache)) { return new string[0]; }
        return Directory.GetDirectories(cache).Select(Path.GetFileName).Where(n => !n.EndsWith(".part", StringComparison.Ordinal))
                        .OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    /// <summary> The asset of that name (file name without extension) and type in a downloaded bundle, else null. </summary>
    public static T GetAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        var dir = Path.Combine(Caching.CachePath, bundleName);
        if (!Directory.Exists(dir))
        {
            Debug.LogError("[AssetBundleManager] Bundle " + bundleName + " has not been downloaded.");
            return null;
        }
        var asset = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                             .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), assetName, StringComparison.OrdinalIgnoreCase))
                             .Select(f => AssetFiles.Read(f, typeof(T), s_Loaded)).FirstOrDefault(o => o != null);
        if (asset == null) { Debug.LogError("[AssetBundleManager] No asset " + assetName + " of type " + typeof(T).Name + " in bundle " + bundleName + "."); }
        return (T)asset;
    }

    static void Report(Action<float, int, bool, string> callback, float progress, int index, bool complete, string error)
    {
        if (error != null) { Debug.LogError("[AssetBundleManager] " + error); }
        if (callback != null) { callback(progress, index, complete, error); }
    }

    static IEnumerator DownloadManifest(Action<float, int, bool, string> callback)
    {
        yield return null;
        if (!Directory.Exists(StorePath))
        {
            Report(callback, 0f, 0, false, "Manifest download failed: no bundle store at " + StorePath + ".");
            yield break;
        }
        var manifest = Directory.GetDirectories(StorePath).Select(Path.GetFileName).ToArray();
        Debug.Log("[AssetBundleManager] Manifest: " + string.Join(", ", manifest));
        Report(callback, 1f, 0, false, null);
        Report(callback, 1f, 1, true, null);
    }

    static IEnumerator Download(string[] names, Action<float, int, bool, string> callback)
    {
        // As from a server, even a missing bundle is answered on a later frame, never within the call.
        yield return null;
        for (int i = 0; i < names.Length; i++)
        {
            var source = Path.Combine(StorePath, names[i]);
            var target = Path.Combine(Caching.CachePath, names[i]);
            var part = target + ".part";
            string[] files = null;
            string error = null;
            try
            {
                if (!Directory.Exists(source)) { throw new DirectoryNotFoundException("Bundle " + names[i] + " is not in the store " + StorePath + "."); }
                files = Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray();
                if (Directory.Exists(part)) { Directory.Delete(part, true); }
                Directory.CreateDirectory(part);
            }
            catch (Exception e) { error = e.Message; }
            if (error != null) { Report(callback, 0f, i, false, error); yield break; }

            for (int f = 0; f < files.Length; f++)
            {
                yield return null;
                try
                {
                    var copy = Path.Combine(part, files[f].Substring(source.Length).TrimStart('/', '\\'));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(files[f], copy, true);
                }
                catch (Exception e) { error = e.Message; }
                if (error != null) { Report(callback, (float)f / files.Length, i, false, error); yield break; }
                Report(callback, (float)(f + 1) / files.Length, i, false, null);
            }
            if (files.Length == 0) { Report(callback, 1f, i, false, null); }
            try
            {
                if (Directory.Exists(target)) { Directory.Delete(target, true); }
                Directory.Move(part, target);
            }
            catch (Exception e) { error = e.Message; }
            if (error != null) { Report(callback, 1f, i, false, error); yield break; }
            PlayerPrefs.SetInt(CachedKey + names[i], 1);
            Debug.Log("[AssetBundleManager] Downloaded " + names[i] + " (" + files.Length + " files)");
        }
        s_Loaded.Clear();
        Report(callback, 1f, names.Length, true, null);
    }

    /// <summary> The hidden object whose coroutines run the downloads; kept across scene loads. </summary>
    sealed class Runner : MonoBehaviour
    {
        static Runner s_Instance;

        public static Runner Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    var go = new GameObject("AssetBundleManager downloads (stand-in)");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<Runner>();
                }
                return s_Instance;
            }
        }
    }
}
