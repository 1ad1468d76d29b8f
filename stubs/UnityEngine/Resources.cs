// Stand-in for Unity's Resources, Application, Screen, PlayerPrefs and Debug. Resources reads the
// project's Resources/ folder: a data asset is a JSON file of its serialized fields (its class
// named by "m_Script" where the load does not say it); any other file is a blank placeholder
// asset (sprite, texture or audio clip) made by its name. PlayerPrefs and persistentDataPath live
// in the folder that GAME_DATA_DIR names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static string s_Root;

        /// <summary> The Resources folder: GAME_RESOURCES_DIR, else the nearest Resources/ above the program. </summary>
        public static string RootPath
        {
            get
            {
                if (s_Root != null) { return s_Root; }
                s_Root = Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR");
                for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); s_Root == null && dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "Resources"))) { s_Root = Path.Combine(dir.FullName, "Resources"); }
                }
                return s_Root ?? "Resources";
            }
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            var file = Path.Combine(RootPath, path);
            var dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir)) { return null; }
            return Directory.GetFiles(dir, Path.GetFileName(file) + ".*")
                            .Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(file))
                            .Select(f => AssetFiles.Read(f, type, s_Cache)).FirstOrDefault(o => o != null);
        }

        /// <summary> The objects of a type the engine holds: game objects and their components (inactive ones too) and textures, until destroyed. </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            Texture.s_Made.RemoveAll(t => t.m_Destroyed);
            return Engine.LiveObjects().SelectMany(g => new Object[] { g }.Concat(g.m_Components.Where(c => !c.m_Destroyed)))
                         .Concat(Texture.s_Made).OfType<T>().ToArray();
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type type)
        {
            return AssetFiles.ReadFolder(Path.Combine(RootPath, path), type, s_Cache);
        }
    }

    /// <summary> Reads asset files (JSON data or placeholders) into objects; shared with the bundle stand-in. </summary>
    public static class AssetFiles
    {
        static readonly string[] s_Audio = { ".wav", ".mp3", ".ogg" };

        public static Object[] ReadFolder(string dir, Type type, Dictionary<string, Object> cache)
        {
            if (!Directory.Exists(dir)) { return new Object[0]; }
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                            .Select(f => Read(f, type, cache)).Where(o => o != null).ToArray();
        }

        /// <summary> The asset in the file when it is of the type asked for, else null; one object per file and type. </summary>
        public static Object Read(string file, Type type, Dictionary<string, Object> cache)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            var ext = Path.GetExtension(file).ToLowerInvariant();
            Type made;
            if (ext == ".json")
            {
                var json = JObject.Parse(File.ReadAllText(file));
                var script = (string)json["m_Script"];
                made = script == null ? type : FindType(script);
                if (made == null || !type.IsAssignableFrom(made) || !typeof(ScriptableObject).IsAssignableFrom(made)) { return null; }
                return Cached(cache, file, made, () => Populate(ScriptableObject.CreateInstance(made), json, name));
            }
            made = s_Audio.Contains(ext) ? typeof(AudioClip)
                 : type == typeof(Texture2D) || type == typeof(Texture) ? typeof(Texture2D) : typeof(Sprite);
            if (!type.IsAssignableFrom(made)) { return null; }
            return Cached(cache, file, made, () => Placeholder(made, name));
        }

        static Object Cached(Dictionary<string, Object> cache, string file, Type type, Func<Object> make)
        {
            var key = file + "|" + type.FullName;
            Object o;
            if (!cache.TryGetValue(key, out o) || o == null) { cache[key] = o = make(); }
            return o;
        }

        /// <summary> A blank sprite, texture or clip that carries only its name. </summary>
        public static Object Placeholder(Type type, string name)
        {
            Object o = type == typeof(Sprite) ? Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)
                     : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static Object Populate(ScriptableObject asset, JObject json, string name)
        {
            json.Remove("m_Script");
            JsonSerializer.Create(Settings).Populate(json.CreateReader(), asset);
            Cloner.FillDefaults(asset);
            asset.name = name;
            return asset;
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        /// <summary> Unity's serialization: public or [SerializeField] fields, no properties; engine objects by path or name. </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new ObjectReferenceConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var fields = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                     .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))));
                }
                return fields;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        /// <summary> A data asset's reference to another asset is written as its Resources path (or a placeholder's name). </summary>
        class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var path = reader.Value as string;
                if (string.IsNullOrEmpty(path)) { return null; }
                return Resources.Load(path, objectType) ?? (typeof(ScriptableObject).IsAssignableFrom(objectType) || objectType == typeof(GameObject)
                    ? null : Placeholder(objectType, Path.GetFileName(path)));
            }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(value == null ? null : ((Object)value).name);
            }
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        static string s_DataPath;

        /// <summary> The save folder: GAME_DATA_DIR, else ~/.local/share/pond-game. </summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    s_DataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(s_DataPath))
                    {
                        s_DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/pond-game");
                    }
                    Directory.CreateDirectory(s_DataPath);
                }
                return s_DataPath;
            }
        }
        /// <summary> Forgets the save folder so the next read takes GAME_DATA_DIR again (for tests). </summary>
        public static void ResetDataPath() { s_DataPath = null; PlayerPrefs.s_Values = null; }

        public static string version { get { return "1.0"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
        public static void Quit() { Engine.Quit(); }

        /// <summary> Writes a blank placeholder image where the screenshot would go. </summary>
        public static void CaptureScreenshot(string filename)
        {
            var path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 750;
        public static int height { get; private set; } = 1334;
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> s_Values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) { return s_Values; }
                var file = FilePath;
                s_Values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
                                             : new Dictionary<string, object>();
                return s_Values;
            }
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary> Sets the value and writes the file at once (Unity writes it on quit). </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        /// <summary> The exception and the line of code that threw it. </summary>
        public static void LogException(Exception exception)
        {
            var at = (exception.StackTrace ?? "").Split('\n').FirstOrDefault(l => !l.Trim().StartsWith("at System.")) ?? "";
            Console.WriteLine("[exception] " + exception.GetType().Name + ": " + exception.Message + " " + at.Trim());
        }
    }
}
