// Stand-in for Unity's UnityEngine.Object, ScriptableObject and the inspector attributes: objects
// with Unity's null semantics (a destroyed object == null), Instantiate (a deep clone of a
// GameObject tree, references inside the clone pointing into the clone), Destroy at frame end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal bool m_Destroyed;
        internal bool m_DestroyPending;
        readonly int m_Id = ++s_NextId;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public int GetInstanceID() { return m_Id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return this == (other as Object) && (other == null || other is Object); }
        public override int GetHashCode() { return m_Id; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) { return IsNull(a) && IsNull(b); }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, true, Tuple.Create(position, rotation));
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate<Object>(original, position, rotation, null);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj) || obj.m_DestroyPending) { return; }
            obj.m_DestroyPending = true;
            Engine.QueueDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) { Engine.DestroyNow(obj); } }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity applies DontDestroyOnLoad only to a root GameObject or a component on one, and
            // warns otherwise; this stub moves the whole tree of the target's root into the kept
            // scene.
            if (go != null) { go.transform.root.gameObject.m_Scene = Engine.DontDestroyScene; }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        /// <summary>
        /// Only GameObjects and components in the live tree are searched here, so a loaded
        /// ScriptableObject is never found, whereas Unity's search also returns such instances.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) { continue; }
                if (type.IsInstanceOfType(go)) { found.Add(go); }
                found.AddRange(go.m_Components.Where(c => type.IsInstanceOfType(c) && !c.m_Destroyed));
            }
            return found.ToArray();
        }
    }

    /// <summary> A data asset; Resources.Load fills it from its JSON file. </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Cloner.FillDefaults(so);
            Engine.Invoke(so, "Awake");
            Engine.Invoke(so, "OnEnable");
            return so;
        }
    }

    /// <summary> Copies objects as Unity's Instantiate does: serialized fields, remapped references. </summary>
    static class Cloner
    {
        /// <summary>
        /// A null original fails here with a NullReferenceException from original.GetType(), where
        /// Unity throws an ArgumentException.
        /// </summary>
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> placement)
        {
            var map = new Dictionary<Object, Object>();
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var root = CloneTree(srcGo, map, srcGo.activeSelf);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform)) { CopyFields(pair.Key, pair.Value, map); }
            }
            root.name = srcGo.name + "(Clone)";
            root.transform.SetParent(parent, worldPositionStays);
            if (placement != null)
            {
                root.transform.position = placement.Item1;
                root.transform.rotation = placement.Item2;
            }
            root.m_Scene = parent != null ? parent.root.gameObject.m_Scene : Engine.ActiveSceneSlot;
            Engine.Register(root);
            Engine.Refresh(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, bool active)
        {
            var go = new GameObject(src.name, false);
            go.m_ActiveSelf = active;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            if (src.transform is RectTransform) { go.ReplaceTransform(new RectTransform()); }
            src.transform.CopyTo(go.transform);
            map[src.transform] = go.transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) { continue; }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = copy;
                go.Attach(copy);
            }
            foreach (var child in src.transform.m_Children)
            {
                var cgo = CloneTree(child.gameObject, map, child.gameObject.activeSelf);
                cgo.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                   && t != typeof(Object) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) { continue; }
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || IsEngineOwned(t)) { yield return f; }
                }
            }
        }

        /// <summary> The engine's own components keep every field (Unity serializes their state natively). </summary>
        static bool IsEngineOwned(Type t) { return t.Assembly == typeof(Object).Assembly; }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                var v = CloneValue(f.GetValue(src), map, IsEngineOwned(f.DeclaringType));
                if (v != Skip) { f.SetValue(dst, v); }
            }
            var b = src as Behaviour;
            if (b != null) { ((Behaviour)dst).enabled = b.enabled; }
        }

        /// <summary> A value Unity does not serialize: the copy keeps its own initial value. </summary>
        static readonly object Skip = new object();

        static object CloneValue(object v, Dictionary<Object, Object> map, bool engineOwned)
        {
            // Unity's serializer gives a copied null string, array, list or serializable-class
            // field an empty value; here a null field stays null in the copy.
            if (v == null) { return null; }
            var o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) { return v; }
            var del = v as Delegate;
            // Unity does not serialize delegate fields, so its copy keeps its own initial value;
            // this stub copies them, retargeted into the clone.
            if (del != null) { return Remap(del, map); }
            var arr = v as Array;
            if (arr != null)
            {
                var copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    var e = CloneValue(arr.GetValue(i), map, engineOwned);
                    copy.SetValue(e == Skip ? null : e, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v)
                {
                    var c = CloneValue(e, map, engineOwned);
                    list.Add(c == Skip ? null : c);
                }
                return list;
            }
            // Any struct is copied whole here, with Object references inside it left pointing at
            // the original; Unity copies only a serializable struct, only its serialized fields,
            // and remaps those references like any other.
            if (t.IsValueType) { return v; }
            if (t.IsDefined(typeof(SerializableAttribute), false) || engineOwned || t.Assembly == typeof(Object).Assembly)
            {
                var copy = New(t);
                CopyFields(v, copy, map);
                return copy;
            }
            return engineOwned ? v : Skip;
        }

        /// <summary>
        /// As Unity's serializer leaves them: serialized strings, arrays, lists and serializable
        /// class values are never null (nested up to a depth of 7).
        /// </summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            if (depth > 7) { return; }
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (IsEngineOwned(f.DeclaringType)) { continue; }
                var t = f.FieldType;
                var v = f.GetValue(target);
                if (v == null)
                {
                    if (t == typeof(string)) { v = ""; }
                    else if (t.IsArray) { v = Array.CreateInstance(t.GetElementType(), 0); }
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { v = Activator.CreateInstance(t); }
                    else if (IsSerializableClass(t)) { v = New(t); }
                    if (v != null) { f.SetValue(target, v); }
                }
                if (v != null && IsSerializableClass(v.GetType())) { FillDefaults(v, depth + 1); }
                var items = v as IList;
                if (items == null) { continue; }
                foreach (var e in items) { if (e != null && IsSerializableClass(e.GetType())) { FillDefaults(e, depth + 1); } }
            }
        }

        /// <summary> As Unity's serializer does, a class without a parameterless constructor is made without calling one. </summary>
        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !t.IsGenericType;
        }

        /// <summary> A listener wired to an object of the original points at its copy. </summary>
        static Delegate Remap(Delegate del, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (var d in del.GetInvocationList())
            {
                var target = d.Target as Object;
                Object mapped;
                var copy = target != null && map.TryGetValue(target, out mapped)
                    ? Delegate.CreateDelegate(d.GetType(), mapped, d.Method) : d;
                result = Delegate.Combine(result, copy);
            }
            return result;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// Unity's RangeAttribute keeps min and max in fields; this stub drops its arguments, as
        /// its TooltipAttribute and HeaderAttribute do, so nothing can read them back from the
        /// attribute.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TextAreaAttribute : PropertyAttribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Unity's RequireComponent stores the required types; this one keeps neither argument.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { }
    }
}
