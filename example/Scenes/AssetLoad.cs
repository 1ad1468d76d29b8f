using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The start-up content download (scene AssetLoad): the server's bundle list, its status texts,
    /// progress bar and the retry button shown when a download fails.
    /// </summary>
    static void AssetLoad()
    {
        Cores();
        MainCamera();
        var loader = Build.Add<AssetBundleLoader>("AssetBundleLoader");
        var retry = Build.Button("RetryButton", loader.transform, loader.Retry).gameObject;
        retry.SetActive(false);
        Build.Fill(Build.Set(loader, "retryBtn", retry, "m_IsAssetAlive", true));
    }
}
