using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace FenleRa.Utils
{
    /// <summary>
    /// Keeps one settings object per type, loaded from Settings/&lt;type&gt;.json beside the exe
    /// (a new object when the file is absent); callers change the object Get returns, then Save it.
    /// </summary>
    public class SerializeUtils
    {
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        private static string PathOf(Type type)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", type.FullName + ".json");
        }

        public static T Get<T>() where T : new()
        {
            lock (instances)
            {
                if (!instances.TryGetValue(typeof(T), out var instance))
                {
                    var path = PathOf(typeof(T));
                    instance = File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : new T();
                    instances[typeof(T)] = instance;
                }
                return (T)instance;
            }
        }

        public static void Save<T>() where T : new()
        {
            var path = PathOf(typeof(T));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(Get<T>(), Formatting.Indented));
        }
    }
}
