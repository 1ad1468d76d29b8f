// Stand-in for Unity's UnityEngine.Events: actions and events with listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary> Listeners wired in a scene or prefab and those added by code are kept alike. </summary>
    [System.Serializable]
    public abstract class UnityEventBase
    {
        internal List<System.Delegate> m_Calls = new List<System.Delegate>();
        public void RemoveAllListeners() { m_Calls.Clear(); }
        /// <summary>
        /// In this stub the count includes listeners added through AddListener, unlike Unity, where
        /// it counts only the persistent listeners wired in a scene or prefab.
        /// </summary>
        public int GetPersistentEventCount() { return m_Calls.Count; }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
        public void Invoke() { foreach (var call in m_Calls.ToArray()) { ((UnityAction)call)(); } }
    }

    [System.Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (var call in m_Calls.ToArray()) { ((UnityAction<T0>)call)(arg0); } }
    }
}
