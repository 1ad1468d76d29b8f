/*
 * Loads the configured scene asynchronously and shows its progress on the slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingPond : MonoBehaviour
{
    AsyncOperation async;//非同期
    [SerializeField]
    Image loadUI;

    [SerializeField]
    Slider slider;

    [SerializeField]
    string scenename;
    // Start is called before the first frame update
    void Start()
    {
        
    }


    //シーン遷移
    public void NextScene()
    {
        // The coroutine runs on this object, so the progress updates stop if this object is
        // destroyed before the load finishes.
        StartCoroutine(LoadData());
    }

    //データーの読み込み
    IEnumerator LoadData()
    {
        async = SceneManager.LoadSceneAsync(scenename);

        while (!async.isDone)
        {
            // Unity reports loading progress only up to 0.9, holding back the last part for scene
            // activation, so dividing by 0.9 maps loading onto 0..1. For example, 0.45 becomes
            // 0.5.
            var progressVal = Mathf.Clamp01(async.progress / 0.9f);
            slider.value = progressVal;
            yield return null;
        }
    }
}
