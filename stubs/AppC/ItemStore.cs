// Stand-in for the AppC item store (the diamond store). A billing stand-in: it answers unpaid.
// OpenItemStoreView opens nothing and buys nothing (it logs); counts change only through
// AddItemCount. Counts are kept in persistentDataPath/AppCItemStore.json, so they persist as the
// real store's do; the file is read on every call, so a test may switch GAME_DATA_DIR.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace AppC
{
    public static class ItemStore
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "AppCItemStore.json"); } }

        static Dictionary<string, int> Read()
        {
            var file = FilePath;
            return File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(file)) ?? new Dictionary<string, int>()
                                     : new Dictionary<string, int>();
        }

        public static int GetItemCount(string itemId)
        {
            int count;
            return Read().TryGetValue(itemId, out count) ? count : 0;
        }

        public static void AddItemCount(string itemId, int count)
        {
            var counts = Read();
            int now;
            counts.TryGetValue(itemId, out now);
            counts[itemId] = now + count;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(counts, Formatting.Indented));
            Debug.Log("[AppC] " + itemId + " " + now + " -> " + counts[itemId]);
        }

        public static void OpenItemStoreView()
        {
            Debug.Log("[AppC] OpenItemStoreView: the store stand-in sells nothing (unpaid)");
        }
    }
}
