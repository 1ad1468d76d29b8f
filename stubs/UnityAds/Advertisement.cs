// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched or played. An ad is ready
// whenever none is showing; Show logs the request and, on the next frame (when the ad would have
// closed), reports to ShowOptions.resultCallback that it was watched to the end (Finished). A Show
// while another ad is showing reports Failed.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // The runner that will close the ad being shown; none (or a destroyed one) means no ad is showing.
        static Runner s_Showing;

        public static bool IsReady() { return s_Showing == null; }

        public static void Show(ShowOptions showOptions)
        {
            var callback = showOptions == null ? null : showOptions.resultCallback;
            var result = IsReady() ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log(result == ShowResult.Finished ? "[UnityAds] Show rewarded video" : "[UnityAds] Show asked while an ad is showing");
            var runner = Runner.Instance;
            if (result == ShowResult.Finished) { s_Showing = runner; }
            runner.StartCoroutine(Answer(callback, result));
        }

        static IEnumerator Answer(Action<ShowResult> callback, ShowResult result)
        {
            yield return null;
            if (result == ShowResult.Finished) { s_Showing = null; }
            Debug.Log("[UnityAds] Ad result: " + result);
            if (callback != null) { callback(result); }
        }

        /// <summary> The hidden object whose coroutines close the ads; kept across scene loads. </summary>
        sealed class Runner : MonoBehaviour
        {
            static Runner s_Instance;

            public static Runner Instance
            {
                get
                {
                    if (s_Instance == null)
                    {
                        var go = new GameObject("Unity Ads (stand-in)");
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent<Runner>();
                    }
                    return s_Instance;
                }
            }
        }
    }
}
