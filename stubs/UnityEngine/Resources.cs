// Stand-in for Unity's Resources: reads src/Assets/Resources, copied beside the built player.
// A .txt file is a TextAsset; a .prefab file is a prefab (see Prefab.cs). Loaded assets are kept, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(root, path) + Extension(typeof(T));
            return File.Exists(file) ? (T)LoadFile(file) : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(root, path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            List<string> files = new List<string>(Directory.GetFiles(folder, "*" + Extension(typeof(T)), SearchOption.AllDirectories));
            files.Sort((a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));
            return files.ConvertAll(f => (T)LoadFile(f)).ToArray();
        }

        private static string Extension(Type type)
        {
            // Only GameObject and TextAsset get their own extension, and any other type looks for
            // a .asset file. Unity's Resources.Load finds an asset by its path, whatever its file
            // extension, and also reads a TextAsset from files other than .txt.
            return type == typeof(GameObject) ? ".prefab" : type == typeof(TextAsset) ? ".txt" : ".asset";
        }

        private static Object LoadFile(string file)
        {
            Object asset;
            if (!loaded.TryGetValue(file, out asset))
            {
                string text = File.ReadAllText(file);
                asset = file.EndsWith(".prefab") ? (Object)Prefab.Read(text) : new TextAsset(text);
                asset.name = Path.GetFileNameWithoutExtension(file);
                loaded[file] = asset;
            }
            return asset;
        }
    }

    public class TextAsset : Object
    {
        private readonly string content;

        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }
    }
}
