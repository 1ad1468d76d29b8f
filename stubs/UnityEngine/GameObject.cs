// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour, Transform and
// RectTransform: a hierarchy of objects with components (looked up also by interface), active
// state, and the lifecycle messages that the Engine class sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal object m_Scene;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) { AddComponent(t); }
        }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            m_IsAsset = Engine.BuildingAsset;
            Attach(new Transform());
            if (register)
            {
                m_Scene = Engine.ActiveSceneSlot;
                Engine.Register(this);
            }
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_IsAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public SceneManagement.Scene scene { get { return Engine.SceneOf(this); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) { return; }
            m_ActiveSelf = value;
            Engine.Refresh(this);
        }
        public bool CompareTag(string tag) { return this.tag == tag; }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            var t = c as Transform;
            if (t != null) { m_Transform = t; }
            m_Components.Add(c);
        }
        internal void ReplaceTransform(Transform t)
        {
            var old = m_Transform;
            m_Components.Remove(old);
            Attach(t);
            m_Components.Remove(t);
            m_Components.Insert(0, t);
            old.CopyTo(t);
            foreach (var child in old.m_Children.ToList()) { child.SetParentRaw(t); }
            if (old.parent != null)
            {
                var siblings = old.parent.m_Children;
                siblings[siblings.IndexOf(old)] = t;
                t.m_Parent = old.parent;
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(RectTransform).IsAssignableFrom(type) || Engine.NeedsRectTransform(type))
            {
                if (!(transform is RectTransform)) { ReplaceTransform(new RectTransform()); }
                if (type == typeof(RectTransform)) { return transform; }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Cloner.FillDefaults(c);
            Attach(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            return m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_Destroyed);
        }
        public T[] GetComponents<T>() { return m_Components.Where(c => c is T && !c.m_Destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            // As in Unity, an object that is inactive itself or under an inactive parent finds nothing unless includeInactive.
            for (var t = transform; t != null && !includeInactive; t = t.parent) { if (!t.gameObject.m_ActiveSelf) { return list.ToArray(); } }
            Collect(list, includeInactive);
            return list.ToArray();
        }
        /// <summary> This object and the children that are active under it (or all, with includeInactive). </summary>
        void Collect<T>(List<T> list, bool includeInactive)
        {
            list.AddRange(GetComponents<T>());
            foreach (var child in transform.m_Children)
            {
                if (includeInactive || child.gameObject.m_ActiveSelf) { child.gameObject.Collect(list, includeInactive); }
            }
        }
        /// <summary>
        /// Every object up the parent chain is searched whether it is active or not, unlike Unity,
        /// whose GetComponentInParent without includeInactive skips inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) { return c; }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                var root = Engine.LiveObjects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                var found = root == null ? null : root.transform.Find(parts[1]);
                return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
            }
            return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws;
        /// any string is accepted as a tag here.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_OnEnabled;
        internal bool m_Started;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) { return; }
                m_Enabled = value;
                if (gameObject != null) { Engine.Refresh(gameObject); }
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Invoke(this, methodName));
        }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.m_Root == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.m_Method == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal virtual void CopyTo(Transform t)
        {
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
        }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }
        public IEnumerator GetEnumerator() { return m_Children.ToList().GetEnumerator(); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.m_Children.FirstOrDefault(c => c.name == part);
                if (t == null) { return null; }
            }
            return t;
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var pos = position;
            var rot = rotation;
            var scale = lossyScale;
            bool wasRoot = m_Parent == null;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (p != null) { gameObject.m_Scene = null; }
            else if (!wasRoot) { gameObject.m_Scene = Engine.ActiveSceneSlot; }
            Engine.Refresh(gameObject);
        }
        internal void SetParentRaw(Transform p)
        {
            if (m_Parent != null) { m_Parent.m_Children.Remove(this); }
            m_Parent = p;
            if (p != null) { p.m_Children.Add(this); }
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        /// <summary>
        /// An object with no parent gives 0 here, unlike Unity, which gives its index among the
        /// root objects of its scene.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // An object with no parent keeps its place in this stub, unlike Unity, which reorders
            // it among the root objects of its scene.
            if (m_Parent == null) { return; }
            var list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void DetachChildren() { foreach (var c in m_Children.ToList()) { c.SetParent(null); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            p = localRotation * Vector3.Scale(p, localScale) + localPosition;
            return m_Parent == null ? p : m_Parent.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) { p = m_Parent.InverseTransformPoint(p); }
            p = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) { localRotation = localRotation * q; }
            else { rotation = q * rotation; }
        }
    }

    /// <summary> A UI transform: anchored position and size, with anchors and pivot kept as set. </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            // The anchored position is taken to be the local position no matter where the anchors
            // and pivot are. In Unity they match only when the anchors' reference point lies at
            // the parent's pivot.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        public Rect rect
        {
            // Only the pivot and sizeDelta are used, as if the anchors met at one point. Unity
            // also adds the parent's size across the anchor range; for example, stretched anchors
            // with a sizeDelta of (0, 0) give the parent's full size there, but a zero-size rect
            // here.
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        internal override void CopyTo(Transform t)
        {
            base.CopyTo(t);
            var r = t as RectTransform;
            if (r == null) { return; }
            r.sizeDelta = sizeDelta;
            r.anchorMin = anchorMin;
            r.anchorMax = anchorMax;
            r.pivot = pivot;
        }
    }
}
