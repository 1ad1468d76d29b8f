// Stand-in for the NCMB (NIFCLOUD mobile backend) server that the SDK talks to. The server is not
// rebuilt: a local folder plays its part. The folder is the one that the environment variable
// NCMB_STORE_DIR names, else "ncmb" beside the data folder (the parent of
// Application.persistentDataPath), so that two data folders (two devices) share one server.
//   <store>/<ClassName>.json  an array of records: objectId, createDate, updateDate and the fields
//   <store>/files/<FileName>  one file per NCMBFile
// Values are kept as the server keeps them: numbers, strings, bools, arrays, objects, and dates as
// {"__type":"Date","iso":"..."}. A request is answered on the next frame, as a reply would come:
// the work and the callback run then, in the order the requests were made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace NCMB.Internal
{
    internal static class NCMBStore
    {
        public const string DateFormat = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";

        public static string Root
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("NCMB_STORE_DIR");
                if (!string.IsNullOrEmpty(dir)) { return dir; }
                var data = Application.persistentDataPath.TrimEnd('/', '\\');
                return Path.Combine(Path.GetDirectoryName(data) ?? data, "ncmb");
            }
        }

        /// <summary> Runs the work on the next frame, as the server's reply arrives. </summary>
        public static void Reply(Action work)
        {
            Replies.Runner.StartCoroutine(NextFrame(work));
        }

        static IEnumerator NextFrame(Action work)
        {
            yield return null;
            work();
        }

        /// <summary> Runs the request; any failure of the store becomes the NCMBException the callback gets. </summary>
        public static NCMBException Try(Action request)
        {
            try { request(); return null; }
            catch (NCMBException e) { return e; }
            catch (Exception e) { return new NCMBException(e); }
        }

        static string CheckedName(string name, string what)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name == "." || name == "..")
            {
                throw new NCMBException("E400001", "Invalid " + what + ": '" + name + "'.");
            }
            return name;
        }

        /// <summary> The store folder; a store that is not a folder cannot be read. </summary>
        static string Folder()
        {
            var root = Root;
            if (File.Exists(root)) { throw new NCMBException("E500001", "The store " + root + " is not a folder."); }
            return root;
        }

        static string ClassPath(string className) { return Path.Combine(Folder(), CheckedName(className, "class name") + ".json"); }
        public static string FilePath(string fileName) { return Path.Combine(Folder(), "files", CheckedName(fileName, "file name")); }

        /// <summary> The class's records; an absent class has none. Throws when the store cannot be read. </summary>
        public static List<JObject> Load(string className)
        {
            var path = ClassPath(className);
            if (!File.Exists(path)) { return new List<JObject>(); }
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
            {
                JArray array;
                try { array = JArray.Load(reader); }
                catch (JsonException e) { throw new NCMBException("E500001", "The class file " + path + " is not a JSON array: " + e.Message); }
                return array.Select(t => t as JObject ?? new JObject()).ToList();
            }
        }

        public static void Save(string className, List<JObject> records)
        {
            var path = ClassPath(className);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, new JArray(records).ToString(Formatting.Indented));
        }

        public static string Now() { return DateTime.UtcNow.ToString(DateFormat, CultureInfo.InvariantCulture); }
        public static string NewObjectId() { return Guid.NewGuid().ToString("N").Substring(0, 16); }

        /// <summary> A value the game set, as the server stores it. </summary>
        public static JToken ToToken(object value)
        {
            if (value == null) { return JValue.CreateNull(); }
            if (value is DateTime)
            {
                var iso = ((DateTime)value).ToUniversalTime().ToString(DateFormat, CultureInfo.InvariantCulture);
                return new JObject { ["__type"] = "Date", ["iso"] = iso };
            }
            if (value is string) { return new JValue((string)value); }
            var dict = value as IDictionary;
            if (dict != null)
            {
                var o = new JObject();
                foreach (DictionaryEntry e in dict) { o[Convert.ToString(e.Key, CultureInfo.InvariantCulture)] = ToToken(e.Value); }
                return o;
            }
            var list = value as IEnumerable;
            if (list != null) { return new JArray(list.Cast<object>().Select(ToToken)); }
            return JToken.FromObject(value);
        }

        /// <summary> A stored value as the SDK hands it back: long, double, bool, string, DateTime, List, Dictionary. </summary>
        public static object FromToken(JToken token)
        {
            if (token == null) { return null; }
            switch (token.Type)
            {
                case JTokenType.Null: return null;
                case JTokenType.Integer: return token.Value<long>();
                case JTokenType.Float: return token.Value<double>();
                case JTokenType.Boolean: return token.Value<bool>();
                case JTokenType.String: return token.Value<string>();
                case JTokenType.Array: return token.Select(FromToken).ToList();
                case JTokenType.Object:
                    var o = (JObject)token;
                    DateTime date;
                    if ((string)o["__type"] == "Date" && DateTime.TryParseExact((string)o["iso"], DateFormat, CultureInfo.InvariantCulture,
                            DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out date))
                    {
                        return date;
                    }
                    return o.Properties().ToDictionary(p => p.Name, p => FromToken(p.Value));
                default: return token.ToString();
            }
        }

        // Sort order of kinds, as the server's database sorts mixed values: none, numbers, strings,
        // objects, arrays, bools, dates.
        static int Kind(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null) { return 0; }
            if (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) { return 1; }
            if (t.Type == JTokenType.String) { return 2; }
            if (t.Type == JTokenType.Object) { return (string)t["__type"] == "Date" ? 6 : 3; }
            if (t.Type == JTokenType.Array) { return 4; }
            return t.Type == JTokenType.Boolean ? 5 : 7;
        }

        public static int Compare(JToken a, JToken b)
        {
            int ka = Kind(a), kb = Kind(b);
            if (ka != kb) { return ka.CompareTo(kb); }
            switch (ka)
            {
                case 0: return 0;
                case 1: return a.Value<double>().CompareTo(b.Value<double>());
                case 2: return string.CompareOrdinal((string)a, (string)b);
                case 5: return a.Value<bool>().CompareTo(b.Value<bool>());
                case 6: return string.CompareOrdinal((string)a["iso"], (string)b["iso"]);
                default: return string.CompareOrdinal(a.ToString(Formatting.None), b.ToString(Formatting.None));
            }
        }
    }

    /// <summary> The hidden object whose coroutines deliver the replies; kept across scene loads. </summary>
    internal sealed class Replies : MonoBehaviour
    {
        static Replies s_Runner;

        public static Replies Runner
        {
            get
            {
                if (s_Runner == null)
                {
                    var go = new GameObject("NCMB replies (stand-in)");
                    DontDestroyOnLoad(go);
                    s_Runner = go.AddComponent<Replies>();
                }
                return s_Runner;
            }
        }
    }
}
