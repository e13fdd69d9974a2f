// Stand-in for the localisation package's Language class: Get returns the text of a key from the
// game's strings file, Resources/Language.txt beside the build, one key=text line each.
using System;
using System.Collections.Generic;
using System.IO;

public static class Language {
    static Dictionary<string, string> texts;

    public static string Get(string key) {
        if (texts == null) {
            texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Language.txt"))) {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }
        return texts[key];
    }
}
