// Stand-in for Unity's renderers, textures, materials, animation, particles and audio. Nothing is
// drawn or played: each keeps the values set on it (sprite, color, parameters, triggers, the clip
// played) so that a run can show them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4 }

    public class Texture : Object
    {
        /// <summary> The textures made, kept (as the engine keeps them) until they are destroyed. </summary>
        internal static readonly List<Texture> s_Made = new List<Texture>();
        protected Texture() { s_Made.Add(this); }
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        /// <summary> A 1x1 transparent PNG: every image this stand-in writes is this blank placeholder. </summary>
        static readonly byte[] s_BlankPng = System.Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public byte[] EncodeToPNG() { return (byte[])s_BlankPng.Clone(); }
        /// <summary> Takes the image's size from its PNG header, as loading it would. </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') { return false; }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class AudioClip : Object
    {
        /// <summary> Placeholder clips have no sound, so no length. </summary>
        public float length { get { return 0f; } }
    }

    /// <summary> Shader properties set by name, kept so they can be read back. </summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Material(Material source)
        {
            name = source.name;
            foreach (var pair in source.m_Values) { m_Values[pair.Key] = pair.Value; }
        }
        internal Material(string name) { this.name = name; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public float GetFloat(string name) { object v; return m_Values.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetInt(string name, int value) { m_Values[name] = value; }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public Color GetColor(string name) { object v; return m_Values.TryGetValue(name, out v) ? (Color)v : new Color(1f, 1f, 1f, 1f); }
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get; set; }
        /// <summary> This renderer's own copy of its material, made on first use. </summary>
        public Material material
        {
            get { return m_Material ?? (m_Material = sharedMaterial != null ? new Material(sharedMaterial) : new Material("Default")); }
            set { m_Material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value); }
        }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }

    /// <summary> Counts what it was asked to play or emit. </summary>
    public class ParticleSystem : Component
    {
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
        }

        MinMaxGradient m_StartColor;
        public MainModule main { get { return new MainModule(this); } }
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public float time { get; set; }
        public int particleCount { get; private set; }

        public void Play() { isPlaying = true; time = 0f; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { particleCount += count; }
        public bool IsAlive() { return isPlaying || particleCount > 0; }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; internal set; }
        public int fullPathHash { get { return nameHash; } }
    }

    /// <summary> Keeps parameters, triggers and the state last played; plays no clip and fires no event. </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        readonly List<string> m_Triggers = new List<string>();
        int m_StateHash;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public IEnumerable<KeyValuePair<string, object>> Parameters { get { return m_Parameters; } }
        /// <summary> Triggers set since the host last read them. </summary>
        public List<string> Triggers { get { return m_Triggers; } }

        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public void SetTrigger(string name) { m_Triggers.Add(name); }
        public void ResetTrigger(string name) { m_Triggers.Remove(name); }
        public void Play(string stateName) { Play(stateName.GetHashCode(), 0, 0f); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { m_StateHash = stateNameHash; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { nameHash = m_StateHash }; }
    }

    /// <summary> Plays nothing; a clip counts as playing until stopped or, unless looping, for its length. </summary>
    public class AudioSource : Behaviour
    {
        float m_EndTime;
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get { return m_Playing && clip != null && (loop || Time.time < m_EndTime); } }
        /// <summary> The clips this source started, in order. </summary>
        public readonly List<string> Played = new List<string>();

        public void Play()
        {
            m_Playing = true;
            m_EndTime = Time.time + (clip == null ? 0f : clip.length);
            if (clip != null) { Played.Add(clip.name); }
        }
        public void PlayOneShot(AudioClip clip) { if (clip != null) { Played.Add(clip.name); } }
        public void Stop() { m_Playing = false; }
    }

    public class Font : Object { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts { get; set; } = true;
        public float alpha { get; set; } = 1f;
    }

    /// <summary> Java classes exist only in an Android player; here a call is logged. </summary>
    public class AndroidJavaObject
    {
        readonly string m_ClassName;
        public AndroidJavaObject(string className) { m_ClassName = className; }
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("[Android] " + m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Caching
    {
        /// <summary> Bytes of downloaded content kept in the data folder's cache. </summary>
        public static long spaceOccupied
        {
            get
            {
                var dir = new System.IO.DirectoryInfo(CachePath);
                return dir.Exists ? dir.GetFiles("*", System.IO.SearchOption.AllDirectories).Sum(f => f.Length) : 0L;
            }
        }
        public static string CachePath { get { return System.IO.Path.Combine(Application.persistentDataPath, "bundles"); } }
        public static bool CleanCache()
        {
            if (System.IO.Directory.Exists(CachePath)) { System.IO.Directory.Delete(CachePath, true); }
            return true;
        }
    }
}
