// Stand-in for Unity's UnityEngine.SceneManagement: scenes are loaded at the end of the frame by
// the builder that the host registered for that name (see Engine).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly Engine.SceneSlot m_Slot;
        internal Scene(Engine.SceneSlot slot) { m_Slot = slot; }
        public string name { get { return m_Slot == null ? null : m_Slot.name; } }
        public int handle { get { return m_Slot == null ? 0 : m_Slot.handle; } }
        public bool isLoaded { get { return m_Slot != null; } }
        public bool IsValid() { return m_Slot != null; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene(Engine.ActiveSceneSlot); }
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestScene(sceneName); }

        internal static void ClearLoaded() { sceneLoaded = null; }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            if (sceneLoaded == null) { return; }
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
            {
                try { handler(scene, mode); }
                catch (System.Exception e) { Engine.Report(e); }
            }
        }
    }
}
