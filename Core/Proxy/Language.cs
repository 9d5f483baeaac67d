using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Core.Proxy
{
    /// <summary>
    /// Texts of the program, read once from the language file and the settings file beside the exe
    /// (Resources/zh-CN.txt and Resources/Settings.txt, one key=value per line, # starts a comment).
    /// </summary>
    public class Language
    {
        private static Dictionary<string, string> texts;

        private static Dictionary<string, string> Texts
        {
            get
            {
                if (texts == null)
                {
                    var loaded = new Dictionary<string, string>();
                    foreach (var name in new[] { "zh-CN.txt", "Settings.txt" })
                    {
                        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", name);
                        foreach (var line in File.ReadAllLines(path))
                        {
                            int index = line.IndexOf('=');
                            if (line.StartsWith("#") || index < 0)
                            {
                                continue;
                            }
                            loaded[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                        }
                    }
                    texts = loaded;
                }
                return texts;
            }
        }

        /// <summary>
        /// The text of a key, or null when the key is unknown.
        /// </summary>
        public static string Get(string key)
        {
            return Texts.TryGetValue(key, out var text) ? text : null;
        }

        /// <summary>
        /// The text of a key with {0}, {1}... replaced by the texts of the argument keys.
        /// </summary>
        public static string Get(string key, params string[] argKeys)
        {
            return string.Format(Get(key), argKeys.Select(argKey => (object)Get(argKey)).ToArray());
        }

        /// <summary>
        /// The text of a key, or the key itself when it is unknown.
        /// </summary>
        public static string TryGet(string key)
        {
            return Get(key) ?? key;
        }
    }
}
