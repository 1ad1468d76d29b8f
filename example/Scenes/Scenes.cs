using UnityEngine;

/// <summary>
/// The scenes' builders: each creates a scene's root objects with the components and references
/// that the scripts read, as the scene file would. Every scene holds the kept cores (Cores), which
/// are made once and then live on across loads.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        foreach (var map in new[] { "Map", "TutorialMap1", "TutorialMap2" }) { Engine.RegisterScene(map, Map); }
        Engine.RegisterScene("Start", Title);
        Engine.RegisterScene("AssetLoad", AssetLoad);
        Engine.RegisterScene("Collection", Collection);
        Engine.RegisterScene("Mission", Mission);
        Engine.RegisterScene("Shop", Shop);
        Engine.RegisterScene("ShopSpace", ShopSpace);
        Engine.RegisterScene("Gacha", Gacha);
        Engine.RegisterScene("Album", Album);
        Engine.RegisterScene("Ending", Ending);
        Engine.RegisterScene("Migration", Migration);
        foreach (var pond in new[] { "Pond", "TutorialPond1", "TutorialPond2" }) { Engine.RegisterScene(pond, PondScene); }
        Engine.RegisterScene("Frick", Frick);
        Engine.RegisterScene("TutorialFrick1", TutorialFrick1);
        Engine.RegisterScene("FrickPlayTest", FrickPlayTest);
        Engine.RegisterScene("Result", Result);
    }

    /// <summary> The scene's main camera (orthographic, tagged MainCamera). </summary>
    static Camera MainCamera()
    {
        var camera = Build.Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        return camera;
    }
}
