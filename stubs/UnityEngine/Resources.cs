// Stand-in for the Unity engine (not Unity's code): Resources loading (text files of the build output, blank sprites, host-registered prefabs).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    public class Sprite : Object { }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".xml", ".bytes", ".csv" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            Object registered = Engine.Resource(path);
            if (registered != null && type.IsInstanceOfType(registered)) return registered;
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = textExtensions.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            // Any path gives a new blank Sprite, even one with no file, where Unity returns null
            // for a missing resource.
            if (type == typeof(Sprite)) return new Sprite { name = Path.GetFileName(path) };
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object => Engine.ResourcesIn(path).OfType<T>().ToArray();
    }
}
