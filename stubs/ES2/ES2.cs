// Stand-in for Easy Save 2 (ES2): a working save store. A path is "FILE?tag=TAG&option=...": the
// file part names a file in Application.persistentDataPath (or an absolute path), the tag names a
// value in it; other options (encrypt, encryptiontype, password) are ignored. A file holds JSON:
// { "TAG": { "type": "<.NET type>", "value": <value> }, ... }. Like ES2, loading a tag that is
// absent, or loading it as a type other than the one saved, throws. LoadRaw/SaveRaw read and write
// the whole file's bytes, so a save moved that way keeps all its tags. The file is read again when
// it changed on disk (or the data folder moved), so a test may switch GAME_DATA_DIR.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ES2
{
    class Cached
    {
        public DateTime written;
        public long length;
        public JObject tags;
    }

    static readonly Dictionary<string, Cached> s_Files = new Dictionary<string, Cached>();

    static readonly JsonSerializer s_Json = JsonSerializer.Create(new JsonSerializerSettings
    {
        DateParseHandling = DateParseHandling.None,
        DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
    });

    static void Parse(string path, out string file, out string tag)
    {
        var q = path.IndexOf('?');
        var name = q < 0 ? path : path.Substring(0, q);
        file = Path.IsPathRooted(name) ? name : Path.Combine(Application.persistentDataPath, name);
        tag = null;
        if (q < 0) { return; }
        foreach (var option in path.Substring(q + 1).Split('&'))
        {
            if (option.StartsWith("tag=", StringComparison.Ordinal)) { tag = option.Substring(4); }
        }
    }

    /// <summary> The tags of a file (empty when it does not exist), read again if the file changed. </summary>
    static JObject Read(string file)
    {
        var info = new FileInfo(file);
        if (!info.Exists)
        {
            s_Files.Remove(file);
            return new JObject();
        }
        Cached c;
        if (s_Files.TryGetValue(file, out c) && c.written == info.LastWriteTimeUtc && c.length == info.Length) { return c.tags; }
        JObject tags;
        try
        {
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(file))) { DateParseHandling = DateParseHandling.None })
            {
                tags = JObject.Load(reader);
            }
        }
        catch (JsonException e)
        {
            throw new IOException("Easy Save 2 Error: " + file + " is not an Easy Save file: " + e.Message, e);
        }
        s_Files[file] = new Cached { written = info.LastWriteTimeUtc, length = info.Length, tags = tags };
        return tags;
    }

    static void Write(string file, JObject tags)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, tags.ToString(Formatting.Indented));
        var info = new FileInfo(file);
        s_Files[file] = new Cached { written = info.LastWriteTimeUtc, length = info.Length, tags = tags };
    }

    /// <summary> With a tag: whether the file holds it; without: whether the file exists. </summary>
    public static bool Exists(string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        if (tag == null) { return File.Exists(file); }
        return Read(file)[tag] != null;
    }

    public static void Save<T>(T data, string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        if (tag == null) { throw new ArgumentException("Easy Save 2 Error: no tag in the path '" + path + "'."); }
        var tags = (JObject)Read(file).DeepClone();
        var value = data == null ? JValue.CreateNull() : JToken.FromObject(data, s_Json);
        tags[tag] = new JObject { ["type"] = typeof(T).ToString(), ["value"] = value };
        Write(file, tags);
    }

    public static T Load<T>(string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        var entry = tag == null ? null : Read(file)[tag] as JObject;
        if (entry == null)
        {
            throw new IOException("Easy Save 2 Error: the data, tag, file or folder you are looking for does not exist: '" + path + "'.");
        }
        var saved = (string)entry["type"];
        if (saved != typeof(T).ToString())
        {
            throw new InvalidCastException("Easy Save 2 Error: the tag '" + tag + "' holds a " + saved + ", not a " + typeof(T).ToString() + ".");
        }
        return entry["value"].ToObject<T>(s_Json);
    }

    /// <summary> With a tag: removes that tag; without: removes the file. </summary>
    public static void Delete(string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        if (tag == null)
        {
            if (File.Exists(file)) { File.Delete(file); }
            s_Files.Remove(file);
            return;
        }
        var tags = Read(file);
        if (tags[tag] == null) { return; }
        tags = (JObject)tags.DeepClone();
        tags.Remove(tag);
        Write(file, tags);
    }

    public static byte[] LoadRaw(string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        if (!File.Exists(file))
        {
            throw new IOException("Easy Save 2 Error: the file you are looking for does not exist: '" + path + "'.");
        }
        return File.ReadAllBytes(file);
    }

    public static void SaveRaw(byte[] bytes, string path)
    {
        string file, tag;
        Parse(path, out file, out tag);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, bytes);
        s_Files.Remove(file);
    }
}
