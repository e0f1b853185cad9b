using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace com.ralsabex.common
{
    /// <summary>
    /// Saved data is a "name.json" file in a folder; the bundled Resources text of the same name
    /// stands in until a save exists.
    /// </summary>
    public static class FileIO
    {
        public static string GetJSON(string name)
        {
            string path = FilePath(Application.persistentDataPath, name);
            if (File.Exists(path))
            {
                return File.ReadAllText(path);
            }
            return Resources.Load<TextAsset>(name).text;
        }

        public static string ReadFileAsString(string path, string name)
        {
            return File.ReadAllText(FilePath(path, name));
        }

        public static T DeserializeWithString<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data);
        }

        internal static string FilePath(string path, string name)
        {
            return Path.Combine(path, name + ".json");
        }
    }
}
