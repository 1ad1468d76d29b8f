/*
 * Switches to the Result scene through SceneCore when NextScene is called.
 */
using UnityEngine;

//エンディングマネージャー
public class EndingManager : MonoBehaviour 
{
    public void NextScene()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Result);
    }
}
