// Stand-in for the Bad Word Filter package (Crosstales.BWF): a working replacement that checks a
// text against word lists kept as data, one file per source: Resources/BadWords/<source>.txt, one
// word per line (blank lines and lines starting with '#' are skipped). A word matches as a
// substring, ignoring case. An empty (or null) source list means every list. The shipped lists
// are made-up placeholder test entries, not real bad words (see their headers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Crosstales.BWF.Manager
{
    public static class BadWordManager
    {
        static string Folder { get { return Path.Combine(Resources.RootPath, "BadWords"); } }

        public static bool Contains(string text, params string[] sources)
        {
            if (string.IsNullOrEmpty(text)) { return false; }
            return Words(sources).Any(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static IEnumerable<string> Words(string[] sources)
        {
            IEnumerable<string> files;
            if (sources == null || sources.Length == 0)
            {
                files = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.txt").OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
            }
            else
            {
                files = sources.Select(s => Path.Combine(Folder, s + ".txt"));
            }
            foreach (var file in files)
            {
                if (!File.Exists(file))
                {
                    Debug.LogWarning("[BadWordFilter] No word list " + file);
                    continue;
                }
                foreach (var line in File.ReadAllLines(file))
                {
                    var word = line.Trim();
                    if (word.Length > 0 && !word.StartsWith("#", StringComparison.Ordinal)) { yield return word; }
                }
            }
        }
    }
}
