using UnityEngine;

public static partial class Scenes
{
    /// <summary> The ending (scene Ending): its button goes on to the result. </summary>
    static void Ending()
    {
        Cores();
        MainCamera();
        var ending = Build.Add<EndingManager>("EndingManager", Build.Add<Canvas>("UICanvas").transform);
        Build.Button("Next", ending.transform, ending.NextScene);
    }
}
