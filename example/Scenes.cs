using UnityEngine;

/// <summary>
/// The scenes' builders: each creates a scene's root objects with the components and references
/// that the scripts read, as the scene file would.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Start", () => new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera");
    }
}
