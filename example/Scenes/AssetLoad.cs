using UnityEngine;

public static partial class Scenes
{
    /// <summary> The start-up content download (scene AssetLoad). </summary>
    static void AssetLoad()
    {
        Cores();
        MainCamera();
        Build.Fill(Build.Add<AssetBundleLoader>("AssetBundleLoader"));
    }
}
